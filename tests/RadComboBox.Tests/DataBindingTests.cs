/*
 * Checks, through the rendered page markup, that items bound from data keep their template and
 * client array across a postback that does not rebind, and that a descending Sort orders them and
 * keeps the selection.
 */
using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using Xunit;

namespace Telerik.WebControls.Tests
{
	public class DataBindingTests
	{
		/// <summary>
		/// Spans the last item entries and the start of the Initialize call, so it matches only
		/// when the Colors array ends with these three items in descending text order.
		/// </summary>
		private const string BoundItems = "RadComboItemsArrayOnDemand = new Array(3);RadComboItemsArrayOnDemand[0]=['Red (#c00)','#c00'];"
			+ "RadComboItemsArrayOnDemand[1]=['Green (#080)','#080'];RadComboItemsArrayOnDemand[2]=['Blue (#00c)','#00c'];window[\"Colors\"].Initialize";

		[Fact]
		public void BoundItemsRenderTheirTemplateAndSurviveAPostBackWithoutRebinding()
		{
			string html = Site.Get("Default.aspx");
			Assert.Contains(BoundItems, html);
			Assert.Contains("<b style=\"color:#080\">Green</b>", html);

			NameValueCollection fields = new NameValueCollection();
			fields["Submit"] = "Submit";
			// On postback, LoadViewState recreates ItemCount items and instantiates the template
			// again, so the items and the template markup come back without binding.
			html = Site.PostBack("Default.aspx", html, fields);
			Assert.Contains(BoundItems, html);
			Assert.Contains("<b style=\"color:#080\">Green</b>", html);
			Assert.Contains("RadComboItemsArrayOnDemand[3]=['Vienna','AT'];", html);
		}

		[Fact]
		public void SortDescendingRendersTheItemsInThatOrderAndKeepsTheSelectedItem()
		{
			string html = Site.Get("Default.aspx");
			Assert.Equal(new string[] { "Red", "Green", "Blue" }, Texts(html));
			Assert.Contains("window[\"Colors\"].SelectedIndex = 1;", html);
			Assert.Contains("name=\"Colors\" value=\"Green (#080)\"", html);
		}

		private static string[] Texts(string html)
		{
			// The "#..." pattern takes exactly three characters after the hash, as in #080, and
			// captures the name in the template's bold element.
			MatchCollection matches = Regex.Matches(html, "<b style=\"color:#...\">(\\w+)</b>");
			string[] texts = new string[matches.Count];
			for (int i = 0; i < matches.Count; i++)
			{
				texts[i] = matches[i].Groups[1].Value;
			}
			return texts;
		}
	}
}
