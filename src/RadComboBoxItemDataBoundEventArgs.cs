using System;

using System.Web;
using System.Web.UI;

namespace Telerik.WebControls
{
	/// <summary>
	/// Contains data for the ItemDataBound event.
	/// </summary>
	public class RadComboBoxItemDataBoundEventArgs : EventArgs
	{
		/// <summary>
		/// Holds the item passed to the constructor until a handler assigns another one; nothing
		/// here checks either value for null.
		/// </summary>
		RadComboBoxItem _item;

        /// <summary>
        /// Creates a new instance of RadComboBoxItemDataBoundEventArgs
        /// </summary>
        /// <param name="item">The item being bound.</param>
        public RadComboBoxItemDataBoundEventArgs(RadComboBoxItem item)
		{
			_item = item;
		}

		/// <summary>
		/// Gets or sets the item for the item being databound.
		/// </summary>
		public RadComboBoxItem Item
		{
			get
			{
				return _item;
			}
			set
			{
				_item = value;
			}
		}
	}

}
