namespace Telerik.WebControls
{
	/// <summary>
	/// Specifies the position of the combobox item image in the rad combo box
	/// </summary>
	public enum RadComboBoxImagePosition
	{
		/// <summary>
		/// Right is zero; any other value makes the client script receive 'Left'.
		/// </summary>
		Right = 0,
		Left = 1
	}
}
