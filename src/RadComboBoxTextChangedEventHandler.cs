#region

using System;

#endregion

namespace Telerik.WebControls
{
	/// <summary>
	/// Represents the method that handles the OnTextChanged event of a RadComboBox component.
	/// </summary>
	/// <param name="o">The source of the event.</param>
	/// <param name="e">An EventArgs object that contains the event data.</param>
	public delegate void RadComboBoxTextChangedEventHandler(object o, EventArgs e);
}
