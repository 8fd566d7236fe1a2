using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.WebControls.Design;
using Telerik.WebControls.Serialization.ComboBox;

namespace Telerik.WebControls
{
	#region RadComboBox Class
	/// <summary>
	/// r.a.d.combobox: a text input with a drop-down list of items.
	/// </summary>
	[ParseChildren(true), PersistChildren(false)]
	[Designer(typeof(RadComboBoxDesigner))]
	public class RadComboBox : DataBoundControl, INamingContainer, IPostBackDataHandler, IPostBackEventHandler
	{
		#region Private Fields

		/// <summary>
		/// Created on the first access through Items, so Items never returns null.
		/// </summary>
		private RadComboBoxItemCollection _items;
		private ITemplate _itemTemplate;
		private RadComboBoxPreRenderer _preRenderer;
		private string _oldText;
		private int _oldSelectedIndex;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the items of the combo box.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RadComboBoxItemCollection Items
		{
			get
			{
				if (_items == null)
				{
					_items = new RadComboBoxItemCollection(this);
				}
				return _items;
			}
		}

		/// <summary>
		/// Gets or sets the template of the items.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(RadComboBoxItem)), Browsable(false)]
		public ITemplate ItemTemplate
		{
			get { return _itemTemplate; }
			set { _itemTemplate = value; }
		}

		/// <summary>
		/// Gets the version in the name of the client script file.
		/// </summary>
		public string RadControlsVer
		{
			// Used in the client script file name and in the design-time placeholder.
			// DisplayVersion is the dotted form of the same version.
			get { return "2_0_0"; }
		}

		/// <summary>
		/// Gets the version of r.a.d.combobox.
		/// </summary>
		public string DisplayVersion
		{
			get { return "2.0.0"; }
		}

		/// <summary>
		/// Gets or sets the text of the combo box; the text of the selected item by default.
		/// </summary>
		public string Text
		{
			// Text stored in view state wins. Otherwise this is the selected item's text when
			// SelectedIndex is inside Items, else an empty string. After LoadPostData sets Text,
			// the item text no longer shows through.
			get
			{
				object text = ViewState["Text"];
				if (text == null && SelectedIndex >= 0 && SelectedIndex < Items.Count)
				{
					text = Items[SelectedIndex].Text;
				}
				return (text == null) ? String.Empty : (string)text;
			}
			set { ViewState["Text"] = value; }
		}

		/// <summary>
		/// Gets or sets the field of the data items that gives the text of the items.
		/// </summary>
		public string DataTextField
		{
			get { return GetViewStateValue("DataTextField", String.Empty); }
			set { ViewState["DataTextField"] = value; }
		}

		/// <summary>
		/// Gets or sets the field of the data items that gives the value of the items.
		/// </summary>
		public string DataValueField
		{
			get { return GetViewStateValue("DataValueField", String.Empty); }
			set { ViewState["DataValueField"] = value; }
		}

		/// <summary>
		/// Gets or sets the URL that answers the load on demand requests; the page itself by default.
		/// </summary>
		public string LoadOnDemandServicePath
		{
			// The default is the current request path, so reading this needs a live Page and
			// Request.
			get { return GetViewStateValue("LoadOnDemandServicePath", Page.Request.Path); }
			set { ViewState["LoadOnDemandServicePath"] = value; }
		}

		/// <summary>
		/// Gets or sets the folder of the RadControls (client scripts and skins).
		/// </summary>
		public string RadControlsDir
		{
			get { return GetViewStateValue("RadControlsDir", "~/RadControls/"); }
			set { ViewState["RadControlsDir"] = value; }
		}

		/// <summary>
		/// Gets or sets the skin of the combo box: the folder under RadControls/ComboBox/Skins and the suffix of its CSS classes.
		/// </summary>
		public string Skin
		{
			get { return GetViewStateValue("Skin", "Default"); }
			set { ViewState["Skin"] = value; }
		}

		/// <summary>
		/// Gets or sets the prefix of the CSS class of the items.
		/// </summary>
		public string ItemCssClassPrefix
		{
			get { return GetViewStateValue("ItemCssClassPrefix", "ComboBoxItem"); }
			set { ViewState["ItemCssClassPrefix"] = value; }
		}

		/// <summary>
		/// Gets or sets the prefix of the CSS class of the item under the mouse.
		/// </summary>
		public string ItemCssClassHoverPrefix
		{
			get { return GetViewStateValue("ItemCssClassHoverPrefix", "ComboBoxItemHover"); }
			set { ViewState["ItemCssClassHoverPrefix"] = value; }
		}

		/// <summary>
		/// Gets or sets the prefix of the CSS class of the items of a disabled combo box.
		/// </summary>
		public string ItemCssClassDisabledPrefix
		{
			get { return GetViewStateValue("ItemCssClassDisabledPrefix", "ComboBoxItemDisabled"); }
			set { ViewState["ItemCssClassDisabledPrefix"] = value; }
		}

		/// <summary>
		/// Gets or sets the prefix of the CSS class of the drop-down image.
		/// </summary>
		public string ImageCssClassPrefix
		{
			get { return GetViewStateValue("ImageCssClassPrefix", "ComboBoxImage"); }
			set { ViewState["ImageCssClassPrefix"] = value; }
		}

		/// <summary>
		/// Gets or sets the prefix of the CSS class of the drop-down image under the mouse.
		/// </summary>
		public string ImageCssClassHoverPrefix
		{
			get { return GetViewStateValue("ImageCssClassHoverPrefix", "ComboBoxImageHover"); }
			set { ViewState["ImageCssClassHoverPrefix"] = value; }
		}

		/// <summary>
		/// Gets or sets the prefix of the CSS class of the text input.
		/// </summary>
		public string InputCssClassPrefix
		{
			get { return GetViewStateValue("InputCssClassPrefix", "ComboBoxInput"); }
			set { ViewState["InputCssClassPrefix"] = value; }
		}

		/// <summary>
		/// Gets or sets the prefix of the CSS class of the text input under the mouse.
		/// </summary>
		public string InputCssClassHoverPrefix
		{
			get { return GetViewStateValue("InputCssClassHoverPrefix", "ComboBoxInputHover"); }
			set { ViewState["InputCssClassHoverPrefix"] = value; }
		}

		/// <summary>
		/// Gets or sets the prefix of the CSS class of the loading message.
		/// </summary>
		public string LoadingMessageCssClassPrefix
		{
			get { return GetViewStateValue("LoadingMessageCssClassPrefix", "ComboBoxLoadingMessage"); }
			set { ViewState["LoadingMessageCssClassPrefix"] = value; }
		}

		/// <summary>
		/// Gets or sets the delay in milliseconds between the last key and the load on demand request.
		/// </summary>
		public int ItemRequestTimeout
		{
			get { return GetViewStateValue("ItemRequestTimeout", 300); }
			set { ViewState["ItemRequestTimeout"] = value; }
		}

		/// <summary>
		/// Gets or sets whether the items are requested from the server as the user types.
		/// </summary>
		public bool EnableLoadOnDemand
		{
			get { return GetViewStateValue("EnableLoadOnDemand", false); }
			set { ViewState["EnableLoadOnDemand"] = value; }
		}

		/// <summary>
		/// Gets or sets whether the drop-down is shown above the other (windowed) elements of the page.
		/// </summary>
		public bool Overlay
		{
			get { return GetViewStateValue("Overlay", false); }
			set { ViewState["Overlay"] = value; }
		}

		/// <summary>
		/// Gets or sets whether the user may type a text that is not the text of an item.
		/// </summary>
		public bool AllowCustomText
		{
			get { return GetViewStateValue("AllowCustomText", false); }
			set { ViewState["AllowCustomText"] = value; }
		}

		/// <summary>
		/// Gets or sets the index of the selected item.
		/// </summary>
		public int SelectedIndex
		{
			get { return GetViewStateValue("SelectedIndex", -1); }
			set { ViewState["SelectedIndex"] = value; }
		}

		/// <summary>
		/// Gets or sets whether picking an item posts the page back.
		/// </summary>
		public bool AutoPostBack
		{
			get { return GetViewStateValue("AutoPostBack", false); }
			set { ViewState["AutoPostBack"] = value; }
		}

		/// <summary>
		/// Gets or sets whether the drop-down is open when the page loads.
		/// </summary>
		public bool OpenDropDownOnLoad
		{
			get { return GetViewStateValue("OpenDropDownOnLoad", false); }
			set { ViewState["OpenDropDownOnLoad"] = value; }
		}

		/// <summary>
		/// Gets or sets the message shown while the items are requested.
		/// </summary>
		public string LoadingMessage
		{
			get { return GetViewStateValue("LoadingMessage", "Loading..."); }
			set { ViewState["LoadingMessage"] = value; }
		}

		/// <summary>
		/// Gets or sets whether a box under the items asks for the next items.
		/// </summary>
		public bool ShowMoreResultsBox
		{
			get { return GetViewStateValue("ShowMoreResultsBox", false); }
			set { ViewState["ShowMoreResultsBox"] = value; }
		}

		/// <summary>
		/// Gets or sets the client function called before an item is picked; it may return false to cancel.
		/// </summary>
		public string OnClientSelectedIndexChanging
		{
			get { return GetViewStateValue("OnClientSelectedIndexChanging", String.Empty); }
			set { ViewState["OnClientSelectedIndexChanging"] = value; }
		}

		/// <summary>
		/// Gets or sets the client function called before the drop-down opens; it may return false to cancel.
		/// </summary>
		public string OnClientDropDownOpening
		{
			get { return GetViewStateValue("OnClientDropDownOpening", String.Empty); }
			set { ViewState["OnClientDropDownOpening"] = value; }
		}

		/// <summary>
		/// Gets or sets the client function called before the drop-down closes; it may return false to cancel.
		/// </summary>
		public string OnClientDropDownClosing
		{
			get { return GetViewStateValue("OnClientDropDownClosing", String.Empty); }
			set { ViewState["OnClientDropDownClosing"] = value; }
		}

		/// <summary>
		/// Gets or sets the client function called before the items are requested; it may return false to cancel.
		/// </summary>
		public string OnClientItemsRequesting
		{
			get { return GetViewStateValue("OnClientItemsRequesting", String.Empty); }
			set { ViewState["OnClientItemsRequesting"] = value; }
		}

		/// <summary>
		/// Gets or sets the client function called after the requested items are shown.
		/// </summary>
		public string OnClientItemsRequested
		{
			get { return GetViewStateValue("OnClientItemsRequested", String.Empty); }
			set { ViewState["OnClientItemsRequested"] = value; }
		}

		/// <summary>
		/// Gets or sets the client function called when a key is pressed in the text input.
		/// </summary>
		public string OnClientKeyPressing
		{
			get { return GetViewStateValue("OnClientKeyPressing", String.Empty); }
			set { ViewState["OnClientKeyPressing"] = value; }
		}

		/// <summary>
		/// Gets or sets the side of the text input the drop-down image stands on.
		/// </summary>
		public RadComboBoxImagePosition RadComboBoxImagePosition
		{
			get { return GetViewStateValue("RadComboBoxImagePosition", RadComboBoxImagePosition.Right); }
			set { ViewState["RadComboBoxImagePosition"] = value; }
		}

		/// <summary>
		/// Gets or sets whether typing marks and completes the first item that starts with the text.
		/// </summary>
		public bool MarkFirstMatch
		{
			get { return GetViewStateValue("MarkFirstMatch", false); }
			set { ViewState["MarkFirstMatch"] = value; }
		}

		/// <summary>
		/// Gets or sets the separator of several texts in the input; MarkFirstMatch completes the last one.
		/// </summary>
		public string AutoCompleteSeparator
		{
			get { return GetViewStateValue("AutoCompleteSeparator", String.Empty); }
			set { ViewState["AutoCompleteSeparator"] = value; }
		}

		/// <summary>
		/// Gets or sets whether MarkFirstMatch compares texts case-sensitively.
		/// </summary>
		public bool IsCaseSensitive
		{
			get { return GetViewStateValue("IsCaseSensitive", false); }
			set { ViewState["IsCaseSensitive"] = value; }
		}

		/// <summary>
		/// Gets or sets the transition effect of the drop-down.
		/// </summary>
		public RadComboBoxExpandEffect ExpandEffect
		{
			get { return GetViewStateValue("ExpandEffect", RadComboBoxExpandEffect.None); }
			set { ViewState["ExpandEffect"] = value; }
		}

		/// <summary>
		/// Gets or sets whether templated items are highlighted under the mouse.
		/// </summary>
		public bool HighlightTemplatedItems
		{
			get { return GetViewStateValue("HighlightTemplatedItems", false); }
			set { ViewState["HighlightTemplatedItems"] = value; }
		}

		/// <summary>
		/// Gets or sets whether a postback of the combo box validates the ValidationGroup.
		/// </summary>
		public bool CausesValidation
		{
			get { return GetViewStateValue("CausesValidation", false); }
			set { ViewState["CausesValidation"] = value; }
		}

		/// <summary>
		/// Gets or sets the group of validators validated on postback.
		/// </summary>
		public string ValidationGroup
		{
			get { return GetViewStateValue("ValidationGroup", String.Empty); }
			set { ViewState["ValidationGroup"] = value; }
		}

		/// <summary>
		/// Gets or sets the URL of the page to post to.
		/// </summary>
		public string PostBackUrl
		{
			get { return GetViewStateValue("PostBackUrl", String.Empty); }
			set { ViewState["PostBackUrl"] = value; }
		}

		/// <summary>
		/// Gets or sets the order of the items by their text.
		/// </summary>
		public RadComboBoxSort Sort
		{
			get { return GetViewStateValue("Sort", RadComboBoxSort.None); }
			set { ViewState["Sort"] = value; }
		}

		/// <summary>
		/// Returns the default when the key is absent. A stored value of another type fails the
		/// cast with InvalidCastException.
		/// </summary>
		private T GetViewStateValue<T>(string name, T defaultValue)
		{
			object value = ViewState[name];
			return (value == null) ? defaultValue : (T)value;
		}

		#endregion

		#region Events

		/// <summary>
		/// Occurs on postback when the user picked another item.
		/// </summary>
		public event RadComboBoxSelectedIndexChangedEventHandler SelectedIndexChanged;

		/// <summary>
		/// Occurs on postback when the text of the combo box changed.
		/// </summary>
		public event RadComboBoxTextChangedEventHandler TextChanged;

		/// <summary>
		/// Occurs when an item is bound to its data item.
		/// </summary>
		public event RadComboBoxItemDataBoundEventHandler ItemDataBound;

		/// <summary>
		/// Occurs when the client script asks for the items of the typed text (load on demand).
		/// </summary>
		public event RadComboBoxItemsRequestedEventHandler ItemsRequested;

		#endregion

		#region Data binding and view state

		/// <summary>
		/// Items are cleared after the base call and rebuilt from data. Null data leaves Items
		/// empty.
		/// </summary>
		protected override void PerformDataBinding(IEnumerable data)
		{
			base.PerformDataBinding(data);
			Items.Clear();
			if (data != null)
			{
				CreateItems(data, true);
			}
		}

		/// <summary>
		/// Makes an item, with the ItemTemplate in it, for each data item;
		/// with useData, binds the item to its data item.
		/// </summary>
		private void CreateItems(IEnumerable data, bool useData)
		{
			// The template is instantiated before the item is added and bound, so its controls
			// exist when ItemDataBound runs and are bound after it.
			foreach (object dataItem in data)
			{
				RadComboBoxItem item = new RadComboBoxItem();
				if (ItemTemplate != null)
				{
					ItemTemplate.InstantiateIn(item);
				}
				Items.Add(item);
				if (useData)
				{
					// Without DataTextField or DataValueField, text and value both come from
					// dataItem.ToString(). For example, a list of strings gives items whose text
					// and value are equal.
					item.Text = (DataTextField.Length > 0) ? DataBinder.GetPropertyValue(dataItem, DataTextField, null) : dataItem.ToString();
					item.Value = (DataValueField.Length > 0) ? DataBinder.GetPropertyValue(dataItem, DataValueField, null) : dataItem.ToString();
					item.DataItem = dataItem;
					if (ItemDataBound != null)
					{
						// Handlers run after Text, Value and DataItem are set and before
						// item.DataBind, so they can read the data item and adjust the item first.
						ItemDataBound(this, new RadComboBoxItemDataBoundEventArgs(item));
					}
					item.DataBind();
				}
			}
		}

		/// <summary>
		/// Recreates the items, which then load their own view state.
		/// </summary>
		protected override void LoadViewState(object savedState)
		{
			// The base state loads first so ItemCount can be read. The items are recreated in the
			// saved number so each one can take its own view state. With useData false, only the
			// number of elements matters.
			base.LoadViewState(savedState);
			Items.Clear();
			CreateItems(new PlaceholderCollection((int)ViewState["ItemCount"]), false);
		}

		protected override object SaveViewState()
		{
			// Recorded just before saving, so LoadViewState knows how many items to recreate on
			// the next postback.
			ViewState["ItemCount"] = Items.Count;
			return base.SaveViewState();
		}

		#endregion

		#region Postback

		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			// The old values are kept for RaisePostDataChangedEvent, which compares against them.
			_oldText = Text;
			_oldSelectedIndex = SelectedIndex;
			// The text input is named UniqueID and the hidden index is named UniqueID + "_Index",
			// matching what RenderContents writes.
			Text = postCollection[postDataKey];
			SelectedIndex = Int32.Parse(postCollection[postDataKey + "_Index"]);
			// Returning true makes the page call RaisePostDataChangedEvent later.
			return (Text != _oldText) || (SelectedIndex != _oldSelectedIndex);
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
			// SelectedIndexChanged is raised before TextChanged, and both can fire on the same
			// postback.
			if (SelectedIndex != _oldSelectedIndex && SelectedIndexChanged != null)
			{
				RadComboBoxSelectedIndexChangedEventArgs args = new RadComboBoxSelectedIndexChangedEventArgs();
				args.Text = Text;
				args.OldText = _oldText;
				SelectedIndexChanged(this, args);
			}
			if (Text != _oldText && TextChanged != null)
			{
				RadComboBoxTextChangedEventArgs args = new RadComboBoxTextChangedEventArgs();
				args.Text = Text;
				args.OldText = _oldText;
				TextChanged(this, args);
			}
		}

		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
		{
			// Validates only when CausesValidation is set. An empty ValidationGroup validates the
			// validators that have no group.
			if (CausesValidation)
			{
				Page.Validate(ValidationGroup);
			}
		}

		#endregion

		#region Load on demand

		/// <summary>
		/// Answers a load on demand request of the client script with the script of the requested items.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Only the combo box whose UniqueID matches rcbID answers. That request gets the items
			// script instead of the page.
			if (Page.Request.QueryString["rcbID"] == UniqueID)
			{
				RadComboBoxItemsRequestedEventArgs args = new RadComboBoxItemsRequestedEventArgs();
				args.Text = Page.Request.QueryString["text"];
				args.NumberOfItems = Int32.Parse(Page.Request.QueryString["itemCount"]);
				// Cleared so the response holds only the items that ItemsRequested adds.
				Items.Clear();
				if (ItemsRequested != null)
				{
					ItemsRequested(this, args);
				}
				Page.Response.Write(BuildItemsScript());
				// Response.End stops the page here, so nothing else of the page is written. In
				// ASP.NET it ends the request by throwing ThreadAbortException.
				Page.Response.End();
			}
		}

		#endregion

		#region Rendering

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			// Sorting runs in PreRender, after postback events and data binding, so rendering sees
			// the sorted order.
			if (Sort != RadComboBoxSort.None)
			{
				SortItems();
			}
			// RenderContents uses this pre-renderer, so rendering depends on OnPreRender having
			// run first.
			_preRenderer = new RadComboBoxPreRenderer(this);
			_preRenderer.RegisterClientScript();
			if (EnableLoadOnDemand)
			{
				_preRenderer.RegisterLoadItemsScript();
			}
		}

		/// <summary>
		/// Writes the text input, the drop-down image, the index of the selected item,
		/// the drop-down with the items and the client scripts.
		/// </summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			// The image goes before the input for Left and after it for Right; the input sits
			// between the two checks either way.
			if (RadComboBoxImagePosition == RadComboBoxImagePosition.Left)
			{
				RenderImage(writer);
			}
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_Input");
			// The name is UniqueID so the posted text arrives under the postDataKey that
			// LoadPostData reads.
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
			// The class is the prefix, an underscore and the skin; with the defaults that is
			// "ComboBoxInput_Default".
			writer.AddAttribute(HtmlTextWriterAttribute.Class, InputCssClassPrefix + "_" + Skin);
			writer.AddAttribute(HtmlTextWriterAttribute.AutoComplete, "off");
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			if (RadComboBoxImagePosition == RadComboBoxImagePosition.Right)
			{
				RenderImage(writer);
			}

			// This hidden field carries SelectedIndex back on postback, where LoadPostData parses
			// it with Int32.Parse.
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_Index");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID + "_Index");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, SelectedIndex.ToString());
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();

			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_DropDown");
			// The drop-down starts hidden and absolutely positioned, and the client script shows
			// it.
			writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			RenderChildren(writer);
			writer.RenderEndTag();

			writer.Write(_preRenderer.BuildClientInitScript());
			// {0} is the items script and {1} is the ClientID. The items array is filled before
			// Initialize receives it.
			writer.Write("<script type=\"text/javascript\">{0}window[\"{1}\"].Initialize(RadComboItemsArrayOnDemand);</script>",
				BuildItemsScript(), ClientID);
		}

		/// <summary>
		/// Orders the items by their text; SelectedIndex stays on the same item.
		/// </summary>
		private void SortItems()
		{
			// The selected item is kept by reference across the reorder. For example, items B, A,
			// C with index 0 on B become A, B, C with index 1.
			RadComboBoxItem selected = (SelectedIndex >= 0 && SelectedIndex < Items.Count) ? Items[SelectedIndex] : null;
			RadComboBoxItem[] items = new RadComboBoxItem[Items.Count];
			((ICollection)Items).CopyTo(items, 0);
			// String.Compare uses the current culture. Descending negates the result.
			Array.Sort(items, delegate(RadComboBoxItem x, RadComboBoxItem y)
			{
				int order = String.Compare(x.Text, y.Text);
				return (Sort == RadComboBoxSort.Descending) ? -order : order;
			});
			Items.Clear();
			foreach (RadComboBoxItem item in items)
			{
				Items.Add(item);
			}
			if (selected != null)
			{
				SelectedIndex = Items.IndexOf(selected);
			}
		}

		private void RenderImage(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_Image");
			// With the defaults and ResolveUrl this ends in
			// RadControls/ComboBox/Skins/Default/ScrollDown.gif, so RadControlsDir must end with a
			// slash.
			writer.AddAttribute(HtmlTextWriterAttribute.Src, ResolveUrl(RadControlsDir) + "ComboBox/Skins/" + Skin + "/ScrollDown.gif");
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, String.Empty);
			writer.AddAttribute(HtmlTextWriterAttribute.Class, ImageCssClassPrefix + "_" + Skin);
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
		}

		/// <summary>
		/// Returns the script that fills the client-side items array RadComboItemsArrayOnDemand.
		/// </summary>
		private string BuildItemsScript()
		{
			// Starts from the pre-renderer's on-demand script and appends each item's serialized
			// form in Items order.
			System.Text.StringBuilder sb = new System.Text.StringBuilder(new RadComboBoxPreRenderer(this).BuildItemsOnDemandScript());
			foreach (IClientObject item in Items)
			{
				sb.Append(item.Serialize());
			}
			return sb.ToString();
		}

		#endregion
	}
	#endregion
}
