using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using OpenQA.Selenium.Chrome;

namespace Telerik.WebControls.Tests
{
	/// <summary>
	/// The example site with the test pages, as tests/run.sh serves it.
	/// </summary>
	internal static class Site
	{
		/// <summary>
		/// SITE_URL overrides the address. It must end with a slash, because page names are
		/// appended directly.
		/// </summary>
		public static readonly string Url = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8089/";

		public static string Get(string page)
		{
			using (WebClient client = new WebClient())
			{
				client.Encoding = Encoding.UTF8;
				return client.DownloadString(Url + page);
			}
		}

		/// <summary>
		/// Returns the body of an error answer.
		/// </summary>
		public static string GetError(string page)
		{
			// WebClient throws on an error status, so the body is read from the response attached
			// to the exception.
			WebException e = Xunit.Assert.Throws<WebException>(delegate { Get(page); });
			return new StreamReader(e.Response.GetResponseStream()).ReadToEnd();
		}

		/// <summary>
		/// Posts the form of a page back as a browser does: its inputs, with the given fields changed.
		/// </summary>
		public static string PostBack(string page, string html, NameValueCollection fields)
		{
			NameValueCollection form = new NameValueCollection();
			// Only input tags are copied, so select and textarea fields are not posted. An input
			// without a value posts an empty string.
			foreach (Match input in Regex.Matches(html, "<input [^>]*>"))
			{
				Match name = Regex.Match(input.Value, " name=\"([^\"]*)\"");
				Match value = Regex.Match(input.Value, " value=\"([^\"]*)\"");
				if (name.Success)
				{
					// Values are HTML-decoded as a browser would decode them. A later input with
					// the same name overwrites an earlier one.
					form[name.Groups[1].Value] = WebUtility.HtmlDecode(value.Groups[1].Value);
				}
			}
			foreach (string key in fields)
			{
				// The given fields replace or add to the copied ones.
				form[key] = fields[key];
			}
			using (WebClient client = new WebClient())
			{
				return Encoding.UTF8.GetString(client.UploadValues(Url + page, form));
			}
		}

		public static ChromeDriver OpenBrowser(string page)
		{
			ChromeOptions options = new ChromeOptions();
			// These paths expect chromium and chromedriver in /usr/bin.
			options.BinaryLocation = "/usr/bin/chromium";
			options.AddArguments("--headless", "--no-sandbox", "--disable-gpu", "--disable-background-networking", "--no-first-run");
			// The caller owns the returned driver and must dispose of it, as the tests do with
			// using.
			ChromeDriver browser = new ChromeDriver(ChromeDriverService.CreateDefaultService("/usr/bin", "chromedriver"), options);
			browser.Navigate().GoToUrl(Url + page);
			return browser;
		}
	}
}
