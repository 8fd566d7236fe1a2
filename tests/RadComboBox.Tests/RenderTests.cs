/*
 * Checks the control's output in two ways. Two tests fetch pages from the running example site
 * through Site and look for exact fragments in the returned HTML or error body. The third test
 * saves the view state of a data-mapping collection and loads it into a new instance. The site
 * tests need the site served at Site.Url.
 */
using System;
using System.Web.UI;
using Xunit;

namespace Telerik.WebControls.Tests
{
	public class RenderTests
	{
		[Fact]
		public void ExamplePageRegistersTheClientScriptAndWritesTheControl()
		{
			string html = Site.Get("Default.aspx");
			Assert.Contains("<script type=\"text/javascript\" src=\"/RadControls/ComboBox/Scripts/RadComboBox_Client_2_0_0.js\"></script>", html);
			Assert.Contains("<input type=\"text\" id=\"Cities_Input\" name=\"Cities\"", html);
			Assert.Contains("<img id=\"Cities_Image\" src=\"/RadControls/ComboBox/Skins/Default/ScrollDown.gif\"", html);
			// Carriage returns are removed first, so the item markup matches whether the page uses
			// CRLF or LF line endings.
			Assert.Contains("<div class=\"ComboBoxItem_Default\">\n\t\tSofia", html.Replace("\r", ""));
			Assert.Contains("window[\"Cities\"] = new RadComboBox('Cities','Cities', 'Cities' );", html);
			Assert.Contains("window[\"Cities\"].MarkFirstMatch = true;", html);
			Assert.Contains("window[\"Cities\"].ExpandEffectString = 'progid:DXImageTransform.Microsoft.Fade(", html);
		}

		[Fact]
		public void PageWithoutTheClientScriptAnswersWithTheRadControlsError()
		{
			Assert.Contains("You need to copy the RadControls folder to the root of your web application. r.a.d.combobox 2.0.0 requires the client-script file RadComboBox_Client_2_0_0.js", Site.GetError("MissingScript.aspx"));
		}

		[Fact]
		public void DataMappingsSurviveAViewStateRoundTrip()
		{
			RadComboBoxDataMappingCollection mappings = new RadComboBoxDataMappingCollection();
			mappings.Add(new RadComboBoxDataMapping());
			mappings.Add(new RadComboBoxDataMapping());
			((IStateManager)mappings).TrackViewState();
			object state = ((IStateManager)mappings).SaveViewState();

			RadComboBoxDataMappingCollection loaded = new RadComboBoxDataMappingCollection();
			((IStateManager)loaded).LoadViewState(state);
			// Two mappings were added before saving, so the loaded collection should also hold
			// two, with index 1 being the second.
			Assert.Equal(2, loaded.Count);
			Assert.NotNull(loaded[1]);
		}
	}
}
