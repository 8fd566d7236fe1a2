/*
 * Defines the handler signature, taking the sender and RadComboBoxItemsRequestedEventArgs data.
 */
namespace Telerik.WebControls
{
	public delegate void RadComboBoxItemsRequestedEventHandler(object o, RadComboBoxItemsRequestedEventArgs e);
}
