<%@ Page Language="C#" %>
<html>
<body>
	<form id="form1" runat="server">
		<rad:RadComboBox ID="Combo" runat="server" RadControlsDir="~/Nowhere/" />
	</form>
</body>
</html>
