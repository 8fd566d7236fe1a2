using System;

using System.Web;
using System.Web.UI;

namespace Telerik.WebControls
{
	/// <summary>
	/// Contains data for the TextChanged RadComboBox event.
	/// </summary>
	public class RadComboBoxTextChangedEventArgs: EventArgs
	{
        /// <summary>
        /// The new Text of the RadComboBox;
        /// </summary>
        public string Text;

        /// <summary>
        /// The Text of the RadComboBox before the change occured.
        /// </summary>
        public string OldText;
	}

}
