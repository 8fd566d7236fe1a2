/*
 * Checks load on demand: the raw script sent back for an items request, and, in a browser, the
 * drop-down filling as the user types.
 */
using System;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;
using Xunit;

namespace Telerik.WebControls.Tests
{
	public class LoadOnDemandTests
	{
		[Fact]
		public void ItemsRequestAnswersWithTheMatchingItemsScript()
		{
			// A matching rcbID makes OnLoad send back only the items script and end the response;
			// items with no value serialize as ''.
			Assert.Equal("RadComboItemsArrayOnDemand = new Array(2);RadComboItemsArrayOnDemand[0]=['Belgium',''];RadComboItemsArrayOnDemand[1]=['Bulgaria',''];",
				Site.Get("Default.aspx?rcbID=Countries&text=b&itemCount=0"));
			Assert.Equal("RadComboItemsArrayOnDemand = new Array(0);", Site.Get("Default.aspx?rcbID=Countries&text=x&itemCount=0"));
			// Item indexes start again at 0 in each answer, whatever itemCount is.
			Assert.StartsWith("RadComboItemsArrayOnDemand = new Array(3);RadComboItemsArrayOnDemand[0]=['Denmark',''];",
				Site.Get("Default.aspx?rcbID=Countries&text=&itemCount=3"));
		}

		[Fact]
		public void TypingShowsTheMatchingItems()
		{
			Assert.Contains("window[\"Countries\"].LoadingMessage = 'Loading the world\\'s countries...';", Site.Get("Default.aspx"));
			using (ChromeDriver browser = Site.OpenBrowser("Default.aspx"))
			{
				IWebElement dropDown = browser.FindElement(By.Id("Countries_DropDown"));
				browser.FindElement(By.Id("Countries_Input")).SendKeys("b");
				// Polls because the request waits out the key delay and then the server round
				// trip.
				new WebDriverWait(browser, TimeSpan.FromSeconds(10)).Until(delegate(IWebDriver driver)
				{
					return dropDown.Text == "Belgium\nBulgaria\nMore results...";
				});
			}
		}
	}
}
