/*
 * Internal contract for objects that produce a string form through Serialize.
 */
namespace Telerik.WebControls.Serialization.ComboBox
{
	internal interface IClientObject
	{
		string Serialize();
	}
}
