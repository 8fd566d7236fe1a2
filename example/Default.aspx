<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head runat="server">
	<title>r.a.d.combobox example</title>
	<link rel="stylesheet" type="text/css" href="RadControls/ComboBox/Skins/Default/Styles.css" />
</head>
<body>
	<form id="form1" runat="server">
		<p>City:
			<rad:RadComboBox ID="Cities" runat="server" Width="180px" MarkFirstMatch="true" ExpandEffect="Fade">
				<Items>
					<rad:RadComboBoxItem Text="Amsterdam" Value="NL" />
					<rad:RadComboBoxItem Text="Berlin" Value="DE" />
					<rad:RadComboBoxItem Text="Sofia" Value="BG" />
					<rad:RadComboBoxItem Text="Vienna" Value="AT" />
				</Items>
			</rad:RadComboBox>
		</p>
	</form>
</body>
</html>
