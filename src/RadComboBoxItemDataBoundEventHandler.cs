namespace Telerik.WebControls
{
	/// <summary>
	/// Represents the method that handles the OnItemDataBound event of a RadComboBox component.
	/// </summary>
	/// <param name="o">The source of the event.</param>
	/// <param name="e">A RadComboBoxItemDataBoundEventArgs object that contains the event data.</param>
	public delegate void RadComboBoxItemDataBoundEventHandler(object o, RadComboBoxItemDataBoundEventArgs e);
}
