using System;

using System.Web;
using System.Web.UI;

namespace Telerik.WebControls
{
	/// <summary>
	/// Contains data for the SelectedIndexChanged RadComboBox event.
	/// </summary>
	public class RadComboBoxSelectedIndexChangedEventArgs : EventArgs
	{
        /// <summary>
        /// The Text of the new selected item.
        /// </summary>
        public string Text;

        /// <summary>
        /// The Text of the previously selected item.
        /// </summary>
        public string OldText;
	}

}
