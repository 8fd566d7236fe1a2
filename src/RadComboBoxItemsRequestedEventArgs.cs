using System;

namespace Telerik.WebControls
{
	/// <summary>
	/// Contains data for the ItemsRequested RadComboBox event.
	/// </summary>
	public class RadComboBoxItemsRequestedEventArgs : EventArgs
	{
		/// <summary>
		/// The text typed in the RadComboBox.
		/// </summary>
		public string Text;

		/// <summary>
		/// The number of items the client already holds (more than zero when the next items are asked for).
		/// </summary>
		public int NumberOfItems;
	}

}
