/*
 * Checks the postback path: picking or typing in Cities reaches LoadPostData, and the change
 * events that follow are reported in the Result element.
 */
using System;
using System.Collections.Specialized;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;
using Xunit;

namespace Telerik.WebControls.Tests
{
	public class PostBackTests
	{
		[Fact]
		public void PickingAnItemInTheBrowserPostsBackAndRaisesSelectedIndexChanged()
		{
			using (ChromeDriver browser = Site.OpenBrowser("Default.aspx"))
			{
				IWebElement dropDown = browser.FindElement(By.Id("Cities_DropDown"));
				browser.FindElement(By.Id("Cities_Image")).Click();
				Assert.True(dropDown.Displayed);
				// Each item renders as a div, so index 2 is the third item.
				IWebElement sofia = dropDown.FindElements(By.TagName("div"))[2];
				new OpenQA.Selenium.Interactions.Actions(browser).MoveToElement(sofia).Perform();
				// The class is ItemCssClassHoverPrefix, then "_", then the Default skin.
				Assert.Equal("ComboBoxItemHover_Default", sofia.GetAttribute("class"));
				sofia.Click();

				WebDriverWait wait = new WebDriverWait(browser, TimeSpan.FromSeconds(30));
				// The postback replaces the page, so stale elements are retried instead of failing
				// the wait.
				wait.IgnoreExceptionTypes(typeof(StaleElementReferenceException));
				wait.Until(delegate(IWebDriver driver)
				{
					return driver.FindElement(By.Id("Result")).Text.Length > 0;
				});
				// Both the index and the text changed, so RaisePostDataChangedEvent raises
				// SelectedIndexChanged before TextChanged.
				Assert.Equal("SelectedIndexChanged: Berlin -> Sofia. TextChanged: Berlin -> Sofia.", browser.FindElement(By.Id("Result")).Text);
				Assert.Equal("Sofia", browser.FindElement(By.Id("Cities_Input")).GetAttribute("value"));
			}
		}

		[Fact]
		public void CustomTextRaisesTextChangedOnly()
		{
			NameValueCollection fields = new NameValueCollection();
			// Only the text posted under the UniqueID differs; with the index unchanged, only
			// TextChanged fires.
			fields["Cities"] = "Lisbon";
			string html = Site.PostBack("Default.aspx", Site.Get("Default.aspx"), fields);
			Assert.Contains("<span id=\"Result\">TextChanged: Berlin -> Lisbon. </span>", html);
		}

		[Fact]
		public void PostBackReferenceCarriesTheValidationGroupAndThePostBackUrl()
		{
			string html = Site.Get("Validation.aspx");
			// The escaped reference names the validation group Order and the target Default.aspx.
			Assert.Contains("window[\"Combo\"].PostBackReference = \"WebForm_DoPostback(\\\"Combo\\\",\\\"TextChange\\\",\\\"Default.aspx\\\",false,true,false,true,\\\"Order\\\")\";", html);
		}
	}
}
