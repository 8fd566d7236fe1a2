<%@ Page Language="C#" %>
<%@ Import Namespace="Telerik.WebControls" %>
<script runat="server">
	void Cities_SelectedIndexChanged(object o, RadComboBoxSelectedIndexChangedEventArgs e)
	{
		Result.Text += "SelectedIndexChanged: " + e.OldText + " -> " + e.Text + ". ";
	}

	void Cities_TextChanged(object o, EventArgs e)
	{
		RadComboBoxTextChangedEventArgs args = (RadComboBoxTextChangedEventArgs)e;
		Result.Text += "TextChanged: " + args.OldText + " -> " + args.Text + ". ";
	}
</script>
<!DOCTYPE html>
<html>
<head runat="server">
	<title>r.a.d.combobox example</title>
	<link rel="stylesheet" type="text/css" href="RadControls/ComboBox/Skins/Default/Styles.css" />
</head>
<body>
	<form id="form1" runat="server">
		<div>City:
			<rad:RadComboBox ID="Cities" runat="server" Width="180px" SelectedIndex="1" AutoPostBack="true"
				AllowCustomText="true" MarkFirstMatch="true" ExpandEffect="Fade"
				OnSelectedIndexChanged="Cities_SelectedIndexChanged" OnTextChanged="Cities_TextChanged">
				<Items>
					<rad:RadComboBoxItem Text="Amsterdam" Value="NL" />
					<rad:RadComboBoxItem Text="Berlin" Value="DE" />
					<rad:RadComboBoxItem Text="Sofia" Value="BG" />
					<rad:RadComboBoxItem Text="Vienna" Value="AT" />
				</Items>
			</rad:RadComboBox>
			<asp:Button ID="Submit" runat="server" Text="Submit" />
		</div>
		<p><asp:Label ID="Result" runat="server" EnableViewState="false" /></p>
	</form>
</body>
</html>
