namespace Telerik.WebControls
{
	/// <summary>
	/// Represents the method that handles the <see cref="Telerik.WebControls.RadComboBox.SelectedIndexChanged"/>
	/// event of a <see cref="Telerik.WebControls.RadComboBox"/>.
	/// </summary>
	public delegate void RadComboBoxSelectedIndexChangedEventHandler(object o, RadComboBoxSelectedIndexChangedEventArgs e);
}
