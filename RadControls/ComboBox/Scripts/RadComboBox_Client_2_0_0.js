/* r.a.d.combobox client script.
 * The server writes "new RadComboBox(id, clientId, uniqueId)", sets the properties of
 * RadComboBoxPreRenderer.BuildClientInitScript, then calls Initialize with the items array.
 * RadComboBoxImagePosition, CausesValidation and Skin are applied by the server: in the
 * rendering and in PostBackReference. */
function RadComboBox(id, clientId, uniqueId)
{
	this.ID = id;
	this.ClientID = clientId;
	this.UniqueID = uniqueId;
	this.Items = [];
	this.Enabled = true;
}

RadComboBox.prototype.Initialize = function (itemsData)
{
	var combo = this;
	this.Element = document.getElementById(this.ClientID);
	this.Input = document.getElementById(this.ClientID + "_Input");
	this.Image = document.getElementById(this.ClientID + "_Image");
	this.IndexField = document.getElementById(this.ClientID + "_Index");
	this.DropDown = document.getElementById(this.ClientID + "_DropDown");
	this.Element.style.position = "relative";
	this.DropDown.style.left = "0px";
	this.DropDown.style.top = "100%";
	if (this.Overlay)
	{
		this.DropDown.style.zIndex = 10000;
	}
	for (var i = 0; i < itemsData.length; i++)
	{
		this.AddItem(itemsData[i], this.DropDown.children[i]);
	}
	if (!this.Enabled)
	{
		this.Input.disabled = true;
		this.Image.src = this.ScrollDownImageDisabled;
		return;
	}
	this.Image.src = this.ScrollDownImage;
	this.Hover(this.Input, this.InputCssClass, this.InputCssClassHover);
	this.Hover(this.Image, this.ImageCssClass, this.ImageCssClassHover);
	this.Input.onclick = this.Image.onclick = function () { combo.Toggle(); };
	this.Input.onkeydown = function (e) { combo.Fire(combo.OnClientKeyPressing, e); };
	this.Input.oninput = function (e) { combo.OnInput(e); };
	this.Input.onchange = function () { combo.CheckText(); };
	document.addEventListener("mousedown", function (e)
	{
		if (!combo.Element.contains(e.target))
		{
			combo.Close();
		}
	});
	if (this.ShowMoreResultsBox)
	{
		this.MoreResultsBox = document.createElement("div");
		this.MoreResultsBox.className = this.ItemCssClass;
		this.MoreResultsBox.appendChild(document.createTextNode("More results..."));
		this.MoreResultsBox.onclick = function () { combo.LoadItems(true); };
		this.DropDown.appendChild(this.MoreResultsBox);
	}
	if (this.OpenDropDownOnLoad)
	{
		this.Open();
	}
};

/* Calls the client handler of the given name, if any, with the combo box and the argument. */
RadComboBox.prototype.Fire = function (handlerName, argument)
{
	return handlerName ? window[handlerName](this, argument) : true;
};

RadComboBox.prototype.Hover = function (element, cssClass, hoverCssClass)
{
	element.onmouseover = function () { element.className = hoverCssClass; };
	element.onmouseout = function () { element.className = cssClass; };
};

/* Adds an item from its data [text, value]; without an element of the server, writes one. */
RadComboBox.prototype.AddItem = function (data, element)
{
	var combo = this;
	var item = { Text: data[0], Value: data[1], Index: this.Items.length, Element: element };
	if (!element)
	{
		item.Element = element = document.createElement("div");
		element.appendChild(document.createTextNode(item.Text));
		this.DropDown.insertBefore(element, this.MoreResultsBox || null);
	}
	element.className = this.Enabled ? this.ItemCssClass : this.ItemCssClassDisabled;
	if (this.Enabled)
	{
		element.onmouseover = function () { combo.Highlight(item); };
		element.onclick = function () { combo.Select(item); };
	}
	this.Items.push(item);
};

/* Marks the item under the mouse or found by MarkFirstMatch. */
RadComboBox.prototype.Highlight = function (item)
{
	if (this.IsTemplated && !this.HighlightTemplatedItems)
	{
		return;
	}
	if (this.HighlightedItem)
	{
		this.HighlightedItem.Element.className = this.ItemCssClass;
	}
	item.Element.className = this.ItemCssClassHover;
	this.HighlightedItem = item;
};

RadComboBox.prototype.SetIndex = function (index)
{
	this.SelectedIndex = index;
	this.IndexField.value = index;
};

RadComboBox.prototype.Select = function (item)
{
	if (this.Fire(this.OnClientSelectedIndexChanging, item) === false)
	{
		return;
	}
	this.Input.value = item.Text;
	this.SetIndex(item.Index);
	this.Close();
	if (this.AutoPostBack)
	{
		eval(this.PostBackReference);
	}
};

RadComboBox.prototype.Open = function ()
{
	var dropDown = this.DropDown;
	if (this.IsOpen || this.Fire(this.OnClientDropDownOpening) === false)
	{
		return;
	}
	dropDown.style.display = "block";
	dropDown.style.minWidth = this.Element.offsetWidth + "px";
	if (this.ExpandEffectString)
	{
		/* the filters of Internet Explorer are gone: every effect fades in */
		dropDown.style.opacity = 0;
		dropDown.style.transition = "opacity 0.2s";
		setTimeout(function () { dropDown.style.opacity = 1; }, 0);
	}
	this.IsOpen = true;
};

RadComboBox.prototype.Close = function ()
{
	if (!this.IsOpen || this.Fire(this.OnClientDropDownClosing) === false)
	{
		return;
	}
	this.DropDown.style.display = "none";
	this.IsOpen = false;
};

RadComboBox.prototype.Toggle = function ()
{
	if (this.IsOpen)
	{
		this.Close();
	}
	else
	{
		this.Open();
	}
};

RadComboBox.prototype.Compared = function (text)
{
	return this.IsCaseSensitive ? text : text.toLowerCase();
};

RadComboBox.prototype.OnInput = function (e)
{
	var combo = this;
	this.Open();
	if (this.EnableLoadOnDemand)
	{
		clearTimeout(this.RequestTimer);
		this.RequestTimer = setTimeout(function () { combo.LoadItems(); }, this.ItemRequestTimeout);
	}
	if (!this.MarkFirstMatch || e.inputType != "insertText")
	{
		return;
	}
	var text = this.Input.value;
	var typed = this.Compared(text.substring(this.AutoCompleteSeparator ? text.lastIndexOf(this.AutoCompleteSeparator) + 1 : 0));
	for (var i = 0; typed && i < this.Items.length; i++)
	{
		var item = this.Items[i];
		if (this.Compared(item.Text).indexOf(typed) == 0)
		{
			this.Highlight(item);
			this.SetIndex(i);
			this.Input.value = text + item.Text.substring(typed.length);
			this.Input.setSelectionRange(text.length, this.Input.value.length);
			return;
		}
	}
};

/* Without AllowCustomText, the text stays one of the items' texts. */
RadComboBox.prototype.CheckText = function ()
{
	if (this.AllowCustomText)
	{
		return;
	}
	for (var i = 0; i < this.Items.length; i++)
	{
		if (this.Items[i].Text == this.Input.value)
		{
			this.SetIndex(i);
			return;
		}
	}
	var selected = this.Items[this.SelectedIndex];
	this.Input.value = selected ? selected.Text : "";
};

/* Asks LoadOnDemandUrl for the items of the typed text and shows them;
   with more, asks for the items after those shown and adds them. */
RadComboBox.prototype.LoadItems = function (more)
{
	var combo = this, text = this.Input.value, url = this.LoadOnDemandUrl;
	if (this.Fire(this.OnClientItemsRequesting, text) === false)
	{
		return;
	}
	if (!more)
	{
		while (this.Items.length > 0)
		{
			this.DropDown.removeChild(this.Items.pop().Element);
		}
		this.HighlightedItem = null;
	}
	var loading = document.createElement("div");
	loading.className = this.LoadingMessageCssClass;
	loading.appendChild(document.createTextNode(this.LoadingMessage));
	this.DropDown.insertBefore(loading, this.MoreResultsBox || null);
	var request = new XMLHttpRequest();
	request.open("GET", url + (url.indexOf("?") < 0 ? "?" : "&") + "rcbID=" + encodeURIComponent(this.UniqueID)
		+ "&text=" + encodeURIComponent(text) + "&itemCount=" + this.Items.length);
	request.onload = function ()
	{
		eval(request.responseText);
		combo.DropDown.removeChild(loading);
		for (var i = 0; i < RadComboItemsArrayOnDemand.length; i++)
		{
			combo.AddItem(RadComboItemsArrayOnDemand[i]);
		}
		combo.Fire(combo.OnClientItemsRequested, text);
	};
	request.send();
};
