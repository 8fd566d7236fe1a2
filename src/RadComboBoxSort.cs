namespace Telerik.WebControls
{
	/// <summary>
	/// Specifies the sort order of the items in the rad combo box
	/// </summary>
	public enum RadComboBoxSort
	{
		/// <summary>
		/// None is zero, so a default-initialized value means no sorting.
		/// </summary>
		None = 0,
		Ascending = 1,
		Descending = 2
	}
}
