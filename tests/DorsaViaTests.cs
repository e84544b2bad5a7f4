/*
 * Tests the About form, the reverse Polish code evaluator and the language manager's texts. Open
 * builds an About form at full screen size for a given owner and lets it lay out; the tests then
 * read its labels and try a wrong key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorsaVia;
using DorsaVia.Windows.Forms.PPC;
using Xunit;

namespace CheckList.Tests
{
	public class AboutFormTests
	{
		static AboutForm Open(string owner)
		{
			AboutForm form = new AboutForm("CheckList", "2008 (5.0) [PL]", new Bitmap(32, 32), "PL", "21417", "1 2 +", "EN", owner);
			form.Show();
			// Full-screen, as the device shows every form.
			form.Size = Screen.PrimaryScreen.WorkingArea.Size;
			// Pending messages are processed so the resize and layout take effect before controls
			// are read.
			Application.DoEvents();
			return form;
		}

		[Fact]
		public void ShowsProductVersionAndOwnerAndRefusesAWrongKey()
		{
			AboutForm form = Open("Erika Muster");
			Assert.Equal("CheckList", UI.Get<Label>(form, "product_label").Text);
			Assert.Equal("2008 (5.0) [PL]", UI.Get<Label>(form, "version_label").Text);
			Assert.Equal("Erika Muster", UI.Get<Label>(form, "ownername_label").Text);
			Assert.Equal("Restricted Demo Version", UI.Get<Label>(form, "register_label").Text);
			Assert.NotNull(UI.Get<PictureBox>(form, "toplogo_image").Image);

			UI.Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
			UI.Get<TextBox>(form, "regcode_textbox").Text = "abcde";
			// A wrong key shows one "Failed!" box, clears the text box and leaves RegCode empty.
			var boxes = UI.Answering(() => UI.Get<Button>(form, "register_button").PerformClick());
			Assert.Equal(new[] { "Failed!" }, boxes);
			Assert.Equal("", UI.Get<TextBox>(form, "regcode_textbox").Text);
			Assert.Equal("", form.RegCode);
			form.Close();
		}

		[Fact]
		public void WithoutOwnerNameTheKeyEntryIsHidden()
		{
			AboutForm form = Open("");
			Assert.False(UI.Get<TextBox>(form, "regcode_textbox").Visible);
			Assert.False(UI.Get<Button>(form, "register_button").Visible);
			Assert.Equal("OWNERINFORMATION NOT SET!", UI.Get<Label>(form, "ownername_label").Text);
			Assert.StartsWith("For registrating this product", UI.Get<Label>(form, "infotext_label").Text);
			form.Close();
		}
	}

	public class RPNCodeEvaluatorTests
	{
		[Fact]
		public void EvaluatesEachCharacterSumsTheResultsAndKeepsFiveDigits()
		{
			// "ab": c = 2; key 97 at i 0 and 98 at i 1.
			Assert.Equal("00004", RPNCodeEvaluator.CalculateCode("ab", "c"));
			// For 97 at i 0: 97*2 = 194 and 0-5 = -5, so 194-(-5) = 199; for 98 at i 1: 196-(-4) =
			// 200; the sum 399 is padded to five digits.
			Assert.Equal("00399", RPNCodeEvaluator.CalculateCode("ab", "key 2 * i 5 - -"));
			// Only the last five digits of a longer result are kept.
			Assert.Equal("23456", RPNCodeEvaluator.CalculateCode("a", "123456"));
			// Empty text throws instead of giving a code.
			Assert.Throws<ArgumentException>(() => RPNCodeEvaluator.CalculateCode("", "1"));
		}
	}

	public class LanguageManagerClassTests
	{
		[Fact]
		public void GivesTheTextOfTheLanguage()
		{
			LanguageManagerClass.LoadLocalizations();
			Assert.Equal("Freischalten", LanguageManagerClass.GetText("DE", "Unlock"));
			// An unknown key comes back unchanged.
			Assert.Equal("No such text", LanguageManagerClass.GetText("DE", "No such text"));
			Assert.Equal("www.DorsaVia.de", LanguageManagerClass.GetWebsite("DE"));
		}
	}
}
