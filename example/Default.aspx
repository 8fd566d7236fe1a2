<%@ Page Language="C#" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="Telerik.WebControls" %>
<script runat="server">
	void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			DataSet data = new DataSet();
			DataTable colors = data.Tables.Add("Colors");
			colors.Columns.Add("Name");
			colors.Columns.Add("Code");
			colors.Rows.Add("Green", "#080");
			colors.Rows.Add("Red", "#c00");
			colors.Rows.Add("Blue", "#00c");
			Colors.DataSource = data;
			Colors.DataBind();
		}
	}

	void Colors_ItemDataBound(object o, RadComboBoxItemDataBoundEventArgs e)
	{
		e.Item.Text += " (" + DataBinder.Eval(e.Item.DataItem, "Code") + ")";
	}

	static readonly string[] CountryNames = { "Austria", "Belgium", "Bulgaria", "Denmark", "France", "Germany", "Greece", "Netherlands" };

	void Countries_ItemsRequested(object o, RadComboBoxItemsRequestedEventArgs e)
	{
		int matches = 0;
		foreach (string name in CountryNames)
		{
			if (name.StartsWith(e.Text, StringComparison.OrdinalIgnoreCase) && matches++ >= e.NumberOfItems && Countries.Items.Count < 3)
			{
				RadComboBoxItem item = new RadComboBoxItem();
				item.Text = name;
				Countries.Items.Add(item);
			}
		}
	}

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
			Color:
			<rad:RadComboBox ID="Colors" runat="server" DataMember="Colors" DataTextField="Name" DataValueField="Code"
				SelectedIndex="0" Sort="Descending" HighlightTemplatedItems="true" OnItemDataBound="Colors_ItemDataBound">
				<ItemTemplate>
					<b style="color:<%# DataBinder.Eval(Container.DataItem, "Code") %>"><%# DataBinder.Eval(Container.DataItem, "Name") %></b>
				</ItemTemplate>
			</rad:RadComboBox>
			Country:
			<rad:RadComboBox ID="Countries" runat="server" EnableLoadOnDemand="true" ShowMoreResultsBox="true" LoadingMessage="Loading the world's countries..."
				OnItemsRequested="Countries_ItemsRequested" />
			<asp:Button ID="Submit" runat="server" Text="Submit" />
		</div>
		<p><asp:Label ID="Result" runat="server" EnableViewState="false" /></p>
	</form>
</body>
</html>
