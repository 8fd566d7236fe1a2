/* r.a.d.combobox client script */
function RadComboBox(id, clientId, uniqueId)
{
	this.ID = id;
	this.ClientID = clientId;
	this.UniqueID = uniqueId;
	this.Items = [];
}

RadComboBox.prototype.Initialize = function (itemsData)
{
	this.Items = itemsData;
};
