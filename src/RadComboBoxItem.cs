using System;
using System.ComponentModel;
using System.Web.UI;
using Telerik.WebControls.Serialization.ComboBox;

namespace Telerik.WebControls
{
	/// <summary>
	/// Represents an item of a RadComboBox; it is also the container of the ItemTemplate.
	/// </summary>
	[ToolboxItem(false)]
	public class RadComboBoxItem : Control, INamingContainer, IClientObject
	{
		private object _dataItem;

		#region Properties
		/// <summary>
		/// Gets or sets the text of the item.
		/// </summary>
		public string Text
		{
			get
			{
				object text = ViewState["Text"];
				// An unset text reads as the empty string, never null; Value below behaves the
				// same.
				return (text == null) ? String.Empty : (string)text;
			}
			set { ViewState["Text"] = value; }
		}

		/// <summary>
		/// Gets or sets the value of the item.
		/// </summary>
		public string Value
		{
			get
			{
				object value = ViewState["Value"];
				return (value == null) ? String.Empty : (string)value;
			}
			set { ViewState["Value"] = value; }
		}

		/// <summary>
		/// Gets or sets the data item the item was bound to.
		/// </summary>
		[Browsable(false)]
		public object DataItem
		{
			get { return _dataItem; }
			set { _dataItem = value; }
		}
		#endregion

		/// <summary>
		/// Keeps the text and the value in the view state even when they were set before tracking.
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			// Marking the whole bag dirty keeps Text and Value that were set before tracking
			// began, so such items come back after a postback.
			ViewState.SetDirty(true);
		}

		/// <summary>
		/// Renders the item: its template when it has one, else its text.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			// The parent must be a RadComboBox. The class is the owner's prefix, an underscore and
			// the skin, e.g. ComboBoxItem_Default.
			RadComboBox owner = (RadComboBox)Parent;
			writer.AddAttribute(HtmlTextWriterAttribute.Class, owner.ItemCssClassPrefix + "_" + owner.Skin);
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			if (HasControls())
			{
				RenderChildren(writer);
			}
			else
			{
				// Plain text is HTML-encoded here, while template content is written as the child
				// controls render it.
				writer.WriteEncodedText(Text);
			}
			writer.RenderEndTag();
		}

		#region IClientObject Members
		/// <summary>
		/// Returns the script that puts the item's text and value in the client-side items array.
		/// </summary>
		string IClientObject.Serialize()
		{
			RadComboBox owner = (RadComboBox)Parent;
			RadComboBoxPreRenderer preRenderer = new RadComboBoxPreRenderer(owner);
			// The slot is the item's position in the owner's Items, so it falls within the array
			// that BuildItemsOnDemandScript sizes from the same collection.
			return String.Format("RadComboItemsArrayOnDemand[{0}]=['{1}','{2}'];", owner.Items.IndexOf(this),
				preRenderer.EscapeJavaScriptString(Text), preRenderer.EscapeJavaScriptString(Value));
		}
		#endregion
	}
}
