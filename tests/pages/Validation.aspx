<%@ Page Language="C#" %>
<html>
<body>
	<form id="form1" runat="server">
		<asp:TextBox ID="Name" runat="server" />
		<asp:RequiredFieldValidator ID="NameRequired" runat="server" ControlToValidate="Name" ValidationGroup="Order" ErrorMessage="*" />
		<rad:RadComboBox ID="Combo" runat="server" AutoPostBack="true" CausesValidation="true" ValidationGroup="Order" PostBackUrl="~/Default.aspx" />
	</form>
</body>
</html>
