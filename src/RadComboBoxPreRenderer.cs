/*
 * Produces the client-side output for one combo box. RegisterClientScript adds the shared script
 * file to the page once, after checking that it exists on disk. BuildClientInitScript builds an
 * inline block that creates a window-level client object keyed by ClientID and assigns its
 * settings. Optional settings are written only when their condition holds. Other methods add a
 * per-control LoadItems startup call, an items array sized for load on demand, and a postback
 * reference. The owner control comes from the constructor and is read on every call, so its Page
 * must be available when these methods run.
 */
using System;
using System.Text;
using System.IO;
using System.Web.UI;

namespace Telerik.WebControls
{
	#region RadComboBoxPreRenderer Class
	/// <summary>
	/// Handles Rendering behavior on PreRender for the combo box
	/// </summary>
	public class RadComboBoxPreRenderer {
		
		/// <summary>
		/// RadComboBox
		/// </summary>
		private RadComboBox _owner;

		/// <summary>
		/// The owner's ExpandEffect numeric value selects the entry, so reordering either this
		/// array or the enum changes which filter a page receives. The chosen string is sent to the
		/// client as ExpandEffectString.
		/// </summary>
		internal string[] expandEffectStrings= {
													  "progid:DXImageTransform.Microsoft.Barn( motion=out,orientation=vertical,duration=0.2)",
													  "progid:DXImageTransform.Microsoft.Blinds( Bands=10,direction=up,duration=0.2)",
													  "progid:DXImageTransform.Microsoft.Checkerboard( Direction=right,SquaresX=2,SquaresY=2,duration=0.2)",
													  "progid:DXImageTransform.Microsoft.Fade(Overlap=1.00,duration=0.2)",
													  "progid:DXImageTransform.Microsoft.GradientWipe(GradientSize=0.25,wipestyle=0,motion=forward,duration=0.2)",
													  "progid:DXImageTransform.Microsoft.Inset(duration=0.2)",
													  "progid:DXImageTransform.Microsoft.Iris(irisstyle=PLUS,motion=out,duration=0.2)",
													  "progid:DXImageTransform.Microsoft.Pixelate(MaxSquare=50,duration=0.2)",
													  "progid:DXImageTransform.Microsoft.RadialWipe(wipestyle=CLOCK,duration=0.2)",
													  "progid:DXImageTransform.Microsoft.RandomBars(duration=0.2)",
													  "progid:DXImageTransform.Microsoft.RandomDissolve(duration=0.2)",
													  "progid:DXImageTransform.Microsoft.Slide(slidestyle=HIDE,Bands=1,duration=0.2)",
													  "progid:DXImageTransform.Microsoft.Spiral(GridSizeX=16,GridSizeY=16,duration=0.2)",
													  "progid:DXImageTransform.Microsoft.Stretch(stretchstyle=SPIN,duration=0.2)",
													  "progid:DXImageTransform.Microsoft.Strips(motion=leftdown,duration=0.2)",
													  "progid:DXImageTransform.Microsoft.Wheel(spokes=4,duration=0.2)",
													  "progid:DXImageTransform.Microsoft.Zigzag(GridSizeX=16,GridSizeY=16,duration=0.2)"
												  };

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="comboBox"></param>
		public RadComboBoxPreRenderer(RadComboBox comboBox)
		{
			// Every later call reads its settings from this control.
			_owner = comboBox;
		}

		/// <summary>
		/// registers the main client script
		/// </summary>
		internal void RegisterClientScript()
		{
			// The fixed key means the first combo box on a page registers the script, and the
			// others reuse that one tag.
			if (!_owner.Page.IsClientScriptBlockRegistered("RadComboBoxJavaScript"))
			{
				// The file name embeds RadControlsVer: a version V gives RadControlsDir plus
				// ComboBox/Scripts/RadComboBox_Client_V.js.
				string scriptPath = _owner.RadControlsDir + "ComboBox/Scripts/RadComboBox_Client_" + _owner.RadControlsVer + ".js";
				// MapPath turns the virtual path into a server file path. A missing file throws
				// and stops the request instead of rendering a control without its script.
				if (!File.Exists(_owner.Page.Server.MapPath(scriptPath)))
				{
					throw new Exception("You need to copy the RadControls folder to the root of your web application. r.a.d.combobox " + 
						_owner.DisplayVersion + " requires the client-script file RadComboBox_Client_" + 
						_owner.RadControlsVer + ".js located in ~/RadControls/ComboBox/Scripts (~/ being the root of your web-app)");
				}				
				string scriptBlock = string.Format(
					"<script type=\"text/javascript\" src=\"{0}\"></script>",				
					_owner.ResolveUrl(scriptPath)); 
				_owner.Page.RegisterClientScriptBlock("RadComboBoxJavaScript", scriptBlock);
			}
		}

		/// <summary>
		/// Generates the javascript which is required for RadComboBox to work.
		/// </summary>
		/// <returns></returns>
		internal string BuildClientInitScript()
		{
			StringBuilder sb =new StringBuilder();

			sb.Append("<script type=\"text/javascript\">");
			sb.Append("/*<![CDATA[*/");
			// Constructor arguments are ID, ClientID and UniqueID in that order. The object is
			// stored on window under ClientID, which every following line and the LoadItems call
			// use to reach it.
			sb.AppendFormat("window[\"{0}\"] = new RadComboBox('{1}','{0}', '{2}' );", _owner.ClientID, _owner.ID, _owner.UniqueID);
			// Each CSS class joins a prefix and the skin with an underscore. For example, prefix P
			// and skin S give 'P_S'.
			sb.AppendFormat("window[\"{0}\"].ItemCssClass = '{1}_{2}';", _owner.ClientID, _owner.ItemCssClassPrefix, _owner.Skin);
			sb.AppendFormat("window[\"{0}\"].ItemCssClassHover = '{1}_{2}';", _owner.ClientID, _owner.ItemCssClassHoverPrefix, _owner.Skin);
			sb.AppendFormat("window[\"{0}\"].ItemCssClassDisabled = '{1}_{2}';", _owner.ClientID, _owner.ItemCssClassDisabledPrefix, _owner.Skin);
			sb.AppendFormat("window[\"{0}\"].ImageCssClass = '{1}_{2}';", _owner.ClientID, _owner.ImageCssClassPrefix, _owner.Skin);
			sb.AppendFormat("window[\"{0}\"].ImageCssClassHover = '{1}_{2}';", _owner.ClientID, _owner.ImageCssClassHoverPrefix, _owner.Skin);
			sb.AppendFormat("window[\"{0}\"].InputCssClass = '{1}_{2}';", _owner.ClientID, _owner.InputCssClassPrefix, _owner.Skin);
			sb.AppendFormat("window[\"{0}\"].InputCssClassHover = '{1}_{2}';", _owner.ClientID, _owner.InputCssClassHoverPrefix, _owner.Skin);
			sb.AppendFormat("window[\"{0}\"].LoadingMessageCssClass = '{1}_{2}';", _owner.ClientID, _owner.LoadingMessageCssClassPrefix, _owner.Skin);
			// Escaped because it sits inside single quotes in the generated code.
			sb.AppendFormat("window[\"{0}\"].LoadOnDemandUrl = '{1}';", _owner.ClientID, this.EscapeJavaScriptString(_owner.LoadOnDemandServicePath));
			// Written inside quotes, so the client receives it as a string rather than a number.
			sb.AppendFormat("window[\"{0}\"].ItemRequestTimeout = '{1}';", _owner.ClientID, _owner.ItemRequestTimeout);
			// Lowercasing turns .NET's True/False into the JavaScript literals true/false.
			sb.AppendFormat("window[\"{0}\"].EnableLoadOnDemand = {1};", _owner.ClientID,  _owner.EnableLoadOnDemand.ToString().ToLower());
			sb.AppendFormat("window[\"{0}\"].Overlay = {1};", _owner.ClientID, _owner.Overlay.ToString().ToLower());
			sb.AppendFormat("window[\"{0}\"].AllowCustomText = {1};", _owner.ClientID, _owner.AllowCustomText.ToString().ToLower());
			sb.AppendFormat("window[\"{0}\"].SelectedIndex = {1};",_owner.ClientID, _owner.SelectedIndex.ToString());
				
			// The postback flag and reference are written only when AutoPostBack is on.
			if(_owner.AutoPostBack)
			{
				sb.AppendFormat("window[\"{0}\"].AutoPostBack = {1};",_owner.ClientID, _owner.AutoPostBack.ToString().ToLower());
				// GetPostBackReference has already escaped the reference for placement between
				// these double quotes.
				sb.AppendFormat("window[\"{0}\"].PostBackReference = \"{1}\";", _owner.ClientID, GetPostBackReference());
			}

			if(_owner.OpenDropDownOnLoad)
			{
				sb.AppendFormat("window[\"{0}\"].OpenDropDownOnLoad = {1};",_owner.ClientID, _owner.OpenDropDownOnLoad.ToString().ToLower());
			}
			sb.AppendFormat("window[\"{0}\"].LoadingMessage = '{1}';", _owner.ClientID, this.EscapeJavaScriptString(_owner.LoadingMessage));
			// Image URLs join the resolved RadControlsDir with the skin folder, e.g. skin S gives
			// .../ComboBox/Skins/S/ScrollDown.gif.
			sb.AppendFormat("window[\"{0}\"].ScrollDownImage = '{1}';", _owner.ClientID, _owner.Page.ResolveUrl(_owner.RadControlsDir) + "ComboBox/Skins/" + _owner.Skin + "/ScrollDown.gif");
			sb.AppendFormat("window[\"{0}\"].ScrollDownImageDisabled = '{1}';", _owner.ClientID, _owner.Page.ResolveUrl(_owner.RadControlsDir) + "ComboBox/Skins/" + _owner.Skin + "/ScrollDownDisabled.gif");
			sb.AppendFormat("window[\"{0}\"].ShowMoreResultsBox = {1};", _owner.ClientID, _owner.ShowMoreResultsBox.ToString().ToLower());

			// Each client event handler name is written only when non-empty and is inserted inside
			// single quotes without escaping.
			if(_owner.OnClientSelectedIndexChanging != String.Empty)
			{
				sb.AppendFormat("window[\"{0}\"].OnClientSelectedIndexChanging = '{1}';", _owner.ClientID, _owner.OnClientSelectedIndexChanging);
			}
			
			if(_owner.OnClientDropDownOpening != String.Empty)
			{
				sb.AppendFormat("window[\"{0}\"].OnClientDropDownOpening = '{1}';",_owner.ClientID, _owner.OnClientDropDownOpening);
			}
			if(_owner.OnClientDropDownClosing != String.Empty)
			{
				sb.AppendFormat("window[\"{0}\"].OnClientDropDownClosing = '{1}';", _owner.ClientID, _owner.OnClientDropDownClosing);
			}
			if(_owner.OnClientItemsRequesting != String.Empty)
			{
				sb.AppendFormat("window[\"{0}\"].OnClientItemsRequesting = '{1}';", _owner.ClientID, _owner.OnClientItemsRequesting);
			}
			if(_owner.OnClientItemsRequested != String.Empty)
			{
				sb.AppendFormat("window[\"{0}\"].OnClientItemsRequested = '{1}';", _owner.ClientID, _owner.OnClientItemsRequested);
			}
			
			if (_owner.OnClientKeyPressing != String.Empty) 
			{
				sb.AppendFormat("window[\"{0}\"].OnClientKeyPressing = '{1}';", _owner.ClientID, _owner.OnClientKeyPressing);
			}
			// Any position other than Right is sent as Left.
			if (_owner.RadComboBoxImagePosition != RadComboBoxImagePosition.Right) 
			{
				sb.AppendFormat("window[\"{0}\"].RadComboBoxImagePosition = 'Left';", _owner.ClientID);
			}
			
			if (_owner.MarkFirstMatch)
			{				
				sb.AppendFormat("window[\"{0}\"].MarkFirstMatch = {1};", _owner.ClientID, _owner.MarkFirstMatch.ToString().ToLower());
			}

			if (_owner.ItemTemplate != null)
			{	
				sb.AppendFormat("window[\"{0}\"].IsTemplated = true;", _owner.ClientID);
			}

			if (!_owner.Enabled) 
			{				
				sb.AppendFormat("window[\"{0}\"].Enabled = false;", _owner.ClientID);
			}
			if (_owner.AutoCompleteSeparator != String.Empty)
			{
				sb.AppendFormat("window[\"{0}\"].AutoCompleteSeparator = '{1}';", _owner.ClientID, _owner.AutoCompleteSeparator);
			}
			
			if (_owner.IsCaseSensitive)
			{
				sb.AppendFormat("window[\"{0}\"].IsCaseSensitive = true;", _owner.ClientID);
			}
			
			if (_owner.ExpandEffect != RadComboBoxExpandEffect.None)
			{
				// The effect's numeric value picks the entry in expandEffectStrings; None writes
				// nothing.
				sb.AppendFormat("window[\"{0}\"].ExpandEffectString = '{1}';", _owner.ClientID, expandEffectStrings[(int) _owner.ExpandEffect]);				
			}
			
			if(_owner.HighlightTemplatedItems)
			{
				sb.AppendFormat("window[\"{0}\"].HighlightTemplatedItems = {1};", _owner.ClientID, _owner.HighlightTemplatedItems.ToString().ToLower());				
			}
			
			if(_owner.CausesValidation)
			{
				sb.AppendFormat("window[\"{0}\"].CausesValidation = {1};", this._owner.ClientID, this._owner.CausesValidation.ToString().ToLower());				
			}
			sb.AppendFormat("window[\"{0}\"].Skin = '{1}';", _owner.ClientID, _owner.Skin);

			sb.Append("/*]]>*/");
			sb.Append("</script>");
			return sb.ToString();
		}
				
		/// <summary>
		/// Returns the PostBackEvenReference needed to post data back on the server
		/// </summary>
		/// <returns>String contains postback reference or text-change postback</returns>
		internal string GetPostBackReference()
		{
			// Uses the options-based reference first, so validation and PostBackUrl settings
			// apply. If that returns null, it falls back to a plain "TextChange" reference. The
			// result is escaped for embedding in a JavaScript string.
			string reference = _owner.Page.ClientScript.GetPostBackEventReference(this.GetPostBackOptions());
			if(reference==null)
			{
				reference = _owner.Page.ClientScript.GetPostBackEventReference(_owner, "TextChange");
			}
			return EscapeJavaScriptString(reference);
		}

		/// <summary>
		/// The event argument is always "TextChange". Validation is requested only when
		/// CausesValidation is on and the page has validators in the control's ValidationGroup. A
		/// non-empty PostBackUrl is resolved, path-encoded and used as the action URL.
		/// </summary>
		protected virtual PostBackOptions GetPostBackOptions()
		{
			PostBackOptions options = new PostBackOptions(_owner, "TextChange");
			options.ClientSubmit = true;

			if (_owner.Page != null)
			{
				if (_owner.CausesValidation && _owner.Page.GetValidators(_owner.ValidationGroup).Count > 0)
				{
					options.PerformValidation = true;
					options.ValidationGroup = _owner.ValidationGroup;
				}
					
				if ((_owner.PostBackUrl != null) && (_owner.PostBackUrl.Length > 0))
				{
					options.ActionUrl = System.Web.HttpUtility.UrlPathEncode(
						_owner.ResolveClientUrl(_owner.PostBackUrl));
				}
			}
			return options;
		}

		/// <summary>
		/// The key is built from ClientID, so each combo box gets its own startup call. Repeat
		/// calls for the same control share the key and register once.
		/// </summary>
		internal void RegisterLoadItemsScript()
		{			
			string script = string.Format(
				"<script type=\"text/javascript\">{0}.LoadItems();</script>", _owner.ClientID);
			_owner.Page.RegisterStartupScript(_owner.ClientID + "_LoadItems", script);
		}

		/// <summary>
		/// Emits a global array sized by Items.GetArrayCount(); a count of 3 gives
		/// "RadComboItemsArrayOnDemand = new Array(3);".
		/// </summary>
		internal string BuildItemsOnDemandScript()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("RadComboItemsArrayOnDemand = new Array({0});", _owner.Items.GetArrayCount());
			return sb.ToString();
		}

		
		/// <summary>
		/// Escapes a string for use inside a JavaScript string literal.
		/// </summary>
		/// <param name="text">The text string to escape. </param>
		/// <returns>The escaped text.</returns>
		internal string EscapeJavaScriptString(string text)
		{
			// Capacity starts at the input length and grows as escapes add characters. Length is
			// read first, so text must not be null.
			StringBuilder sb = new StringBuilder(text.Length);

			for (int i=0; i <text.Length; i++)
			{
				// Double quotes, single quotes and backslashes get a leading backslash, so the
				// result can sit inside either quote style. Tab, CR and LF become escape
				// sequences, keeping the literal on one line, and all other characters pass
				// through unchanged. For example, it's becomes it\'s.
				switch(text[i])
				{
					case '"':
						sb.Append("\\\"");
						break;
					case '\\':
						sb.Append("\\\\");
						break;
					case '\'':
						sb.Append("\\'");
						break;
					case '\t':
						sb.Append("\\t");
						break;
					case '\r':
						sb.Append("\\r");
						break;
					case '\n':
						sb.Append("\\n");
						break;
					default:
						sb.Append(text[i]);
						break;
				}
			}
			return sb.ToString();
		}
	}
	#endregion
}
