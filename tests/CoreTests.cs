/*
 * Tests the CheckList core through its real files: the data file in the Personal folder, the
 * configuration file beside the core assembly, and the owner name under ControlPanel\Owner in
 * CurrentUser. DataManagerTests writes data files by hand and checks what DataManager parses from
 * them and what it refuses. ConfigManagerTests saves settings, changes them in memory and loads
 * them back from the file. CoreLanguageTests switches ConfigManager.lang and checks
 * LanguageManager's texts. DataManager and ConfigManager are static, so every test sets up the
 * state it needs first, and several tests put lang back to EN or delete the configuration file
 * when they finish.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using CheckList_core;
using Microsoft.Win32;
using Xunit;

namespace CheckList.Tests
{
	/// <summary>The core's data, as the device program uses it: unregistered, so nothing is saved.</summary>
	public class DataManagerTests
	{
		internal static readonly string Personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
		/// <summary>
		/// The tests write, delete and compare this file directly; the asserts expect DataManager
		/// to load from it and save to it.
		/// </summary>
		internal static readonly string DbFile = Path.Combine(Personal, "CheckListDB.dbM");

		/// <summary>
		/// Deleting the file and loading again leaves DataManager with no lists, so each check
		/// starts from a known, empty state.
		/// </summary>
		internal static void Empty()
		{
			File.Delete(DbFile);
			DataManager.LoadAllData();
		}

		[Fact]
		public void RulesTheFormsDontReach()
		{
			Empty();
			// A name made only of spaces adds nothing new: afterwards the only category is the one
			// with the empty name "".
			DataManager.AddCategory("  ");
			Assert.Equal(new[] { "" }, DataManager.GetCategoryNames());
			// A list name of one space is refused.
			Assert.False(DataManager.AddList(" ", "", ""));
			DataManager.AddList("Shop", "", "");
			// Adding "A" a second time with other notes and checked set doesn't replace it:
			// GetListItems still lists A once, and its notes stay "".
			DataManager.AddListItem("Shop", "", "A", "", false);
			DataManager.AddListItem("Shop", "", "A", "other", true);
			// An item with a blank name is refused with false, and so is an item for a list that
			// doesn't exist.
			Assert.False(DataManager.AddListItem("Shop", "", " ", "", false));
			Assert.False(DataManager.AddListItem("Nowhere", "", "A", "", false));
			DataManager.AddListItem("Shop", "", "B", "", false);
			Assert.Equal(new[] { "A", "B" }, DataManager.GetListItems("Shop", ""));
			Assert.Equal("", DataManager.GetListItem("Shop", "", "A").notes);
			// The first item can't move up and the last can't move down; both calls fail and the
			// order stays A, B.
			Assert.False(DataManager.MoveItemUp("Shop", "", "A"));
			Assert.False(DataManager.MoveItemDown("Shop", "", "B"));
			Assert.Equal(new[] { "A", "B" }, DataManager.GetListItems("Shop", ""));
		}

		[Fact]
		public void TheDataFileIsReadAndUnregisteredNothingIsWritten()
		{
			// Each record is a line of quoted, comma-separated fields, and the first line is the
			// header. The asserts decode the field marks: <comma> is a comma, <highcomma> a single
			// quote and <n> a newline. The last LISTITEM field is the check mark, so Milk's '1'
			// reads as checked.
			File.WriteAllLines(DbFile, new[] {
				"'DorsaVia CheckList','5','0'",
				"'LISTCATEGORY','Home<comma> garden'",
				"'LIST','Shop','Home<comma> garden','say <highcomma>hi<highcomma><n>twice'",
				"'LISTITEM','Shop','Home<comma> garden','Milk','2<comma> cold','1'",
				"'LISTITEM','Shop','Home<comma> garden','Bread','','0'",
			});
			Assert.True(DataManager.LoadAllData());
			// The empty-named category comes first, then the file's category.
			Assert.Equal(new[] { "", "Home, garden" }, DataManager.GetCategoryNames());
			Assert.Equal("say 'hi'\ntwice", DataManager.GetList("Shop", "Home, garden").notes);
			// Items keep the order of the file, so Milk comes before Bread.
			Assert.Equal(new[] { "Milk", "Bread" }, DataManager.GetListItems("Shop", "Home, garden"));
			Assert.True(DataManager.IsItemChecked("Shop", "Home, garden", "Milk"));
			Assert.Equal("2, cold", DataManager.GetListItem("Shop", "Home, garden", "Milk").notes);

			Assert.False(ConfigManager.IsRegistered);
			// While unregistered, SaveAllData and BackupAllData report success but write nothing.
			// The data file keeps its text although the list New was added, and no backup file
			// appears.
			DateTime written = File.GetLastWriteTimeUtc(DbFile);
			string before = File.ReadAllText(DbFile);
			DataManager.AddList("New", "", "");
			Assert.True(DataManager.SaveAllData());
			Assert.Equal(before, File.ReadAllText(DbFile));
			string backup = Path.Combine(Personal, "backup.dbb");
			Assert.True(DataManager.BackupAllData(backup));
			Assert.False(File.Exists(backup));

			// A file with the same header is restored, and its lists replace the loaded ones, here
			// leaving Restored alone.
			File.WriteAllText(backup, "'DorsaVia CheckList','5','0'\n'LIST','Restored','',''\n");
			Assert.True(DataManager.RestoreAllData(backup));
			Assert.Equal(new[] { "Restored" }, DataManager.GetListNames());
			// A header naming another program is refused. The lists then match the data file on
			// disk, which is Shop alone: neither Restored nor the unsaved New remains.
			File.WriteAllText(backup, "'Other program','1','0'\n");
			Assert.False(DataManager.RestoreAllData(backup));
			Assert.Equal(new[] { "Shop" }, DataManager.GetListNames());

			// A data file with a foreign header fails to load and leaves no lists. The private
			// static field preventsaving is read by reflection to check that it is still false
			// after that failure.
			File.WriteAllText(DbFile, "'Other program','1','0'\n'LIST','X','',''\n");
			Assert.False(DataManager.LoadAllData());
			Assert.Equal(0, DataManager.GetNumberOfLists());
			Assert.False((bool)typeof(DataManager).GetField("preventsaving", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
		}
	}

	public class ConfigManagerTests
	{
		/// <summary>
		/// The settings file sits in the directory of the assembly that holds ConfigManager, not in
		/// the Personal folder.
		/// </summary>
		static readonly string ConfigFile = Path.Combine(Path.GetDirectoryName(typeof(ConfigManager).Assembly.Location), "CheckList.cfg");

		[Fact]
		public void SettingsAreKeptAcrossStarts()
		{
			// With no file, loading falls back to defaults and marks a first start.
			File.Delete(ConfigFile);
			ConfigManager.LoadConfigData();
			Assert.True(ConfigManager.firststart);

			ConfigManager.SetLanguage("NL");
			ConfigManager.viewmode_showchecked = false;
			ConfigManager.main_selectedcategory = "Home";
			ConfigManager.main_selectedlist = "Shop";
			ConfigManager.main_selecteditem = "Milk";
			ConfigManager.viewmode_bgcolor = System.Drawing.Color.LightBlue.ToArgb();
			ConfigManager.SaveConfigData();
			// These fields are changed in memory after saving, so the asserts below prove that
			// LoadConfigData restores each one from the file.
			ConfigManager.lang = "EN";
			ConfigManager.viewmode_showchecked = true;
			ConfigManager.main_selectedlist = "";
			ConfigManager.viewmode_bgcolor = 0;

			ConfigManager.LoadConfigData();
			Assert.False(ConfigManager.firststart);
			Assert.Equal("NL", ConfigManager.lang);
			Assert.False(ConfigManager.viewmode_showchecked);
			Assert.Equal("Home", ConfigManager.main_selectedcategory);
			Assert.Equal("Shop", ConfigManager.main_selectedlist);
			Assert.Equal("Milk", ConfigManager.main_selecteditem);
			Assert.Equal(System.Drawing.Color.LightBlue.ToArgb(), ConfigManager.viewmode_bgcolor);

			// The file is UTF-16 text with values between tags such as <MAIN_selectedview>.
			// Turning that number into x makes the load count as a first start again, yet the
			// language from the same file still comes through as IT.
			File.WriteAllText(ConfigFile, File.ReadAllText(ConfigFile, Encoding.Unicode).Replace("<MAIN_selectedview>0<", "<MAIN_selectedview>x<").Replace("NL", "IT"), Encoding.Unicode);
			ConfigManager.LoadConfigData();
			Assert.True(ConfigManager.firststart);
			Assert.Equal("IT", ConfigManager.lang);
			// Puts the shared static lang back to EN and removes the file, which a later load
			// would otherwise read.
			ConfigManager.lang = "EN";
			File.Delete(ConfigFile);
		}

		[Fact]
		public void TheOwnerNameIsReadAndAWrongCodeIsRefused()
		{
			// The owner name is stored as binary UTF-16 with trailing NUL characters, and the
			// username read from it must not include them.
			using (RegistryKey k = Registry.CurrentUser.CreateSubKey(@"ControlPanel\Owner"))
				k.SetValue("Owner", Encoding.Unicode.GetBytes("Erika Muster\0\0"), RegistryValueKind.Binary);
			ConfigManager.LoadConfigData();
			Assert.Equal("Erika Muster", ConfigManager.username);
			// A wrong code is refused, and the program stays unregistered.
			Assert.False(ConfigManager.SetRegistrationCode("abcde"));
			Assert.False(ConfigManager.IsRegistered);
			// Once the ControlPanel key is removed, FetchOwnerinformation clears the username
			// instead of keeping the name it had.
			Registry.CurrentUser.DeleteSubKeyTree("ControlPanel");
			ConfigManager.FetchOwnerinformation();
			Assert.Equal("", ConfigManager.username);
			File.Delete(ConfigFile);
		}
	}

	public class CoreLanguageTests
	{
		[Fact]
		public void TextsInEachLanguage()
		{
			// GetText looks up a phrase by its English text in the language named by
			// ConfigManager.lang, which each pass of the loop sets first.
			LanguageManager.LoadLocalizations();
			string[] langs = { "DE", "NL", "IT", "ES", "EN" };
			string[] expected = { "Unregistrierte Version", "Niet-geregistreerde versie", "Versione non registrata", "Versión no registrada", "Unregistered version" };
			for (int i = 0; i < langs.Length; i++)
			{
				ConfigManager.lang = langs[i];
				Assert.Equal(expected[i], LanguageManager.GetText("Unregistered version"));
			}
			ConfigManager.lang = "DE";
			Assert.Equal("Februar", LanguageManager.GetMonthText(2));
			Assert.Equal("Dezember", LanguageManager.GetMonthText(12));
			// A month number outside 1 to 12 gives an English fallback text, even when the
			// language is German.
			Assert.Equal("unknown month", LanguageManager.GetMonthText(13));
			// The <WEBSITE> placeholder is replaced by an address that differs between German and
			// English.
			Assert.Equal("see http://www.vendor-de.example", LanguageManager.GetText("see <WEBSITE>"));
			ConfigManager.lang = "EN";
			Assert.Equal("January", LanguageManager.GetMonthText(1));
			Assert.Equal("see http://www.vendor.example", LanguageManager.GetText("see <WEBSITE>"));
		}
	}
}
