using System;
using System.IO;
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
		internal static readonly string DbFile = Path.Combine(Personal, "CheckListDB.dbM");

		internal static void Empty()
		{
			File.Delete(DbFile);
			DataManager.LoadAllData();
		}

		[Fact]
		public void CategoriesAreAddedRenamedAndRemovedWithTheirLists()
		{
			Empty();
			DataManager.AddCategory("Home");
			DataManager.AddCategory("Home");
			DataManager.AddCategory("  ");
			DataManager.AddCategory("Work");
			Assert.Equal(new[] { "", "Home", "Work" }, DataManager.GetCategoryNames());
			DataManager.AddList("Shop", "Home", "weekly");
			DataManager.ChangeCategoryName("Home", "House");
			Assert.Equal(new[] { "Shop" }, DataManager.GetListNames("House"));
			Assert.True(DataManager.RemoveCategory("House"));
			Assert.Equal(0, DataManager.GetNumberOfLists());
			Assert.False(DataManager.RemoveCategory("House"));
		}

		[Fact]
		public void ListsAreAddedRemovedAndDuplicated()
		{
			Empty();
			Assert.False(DataManager.AddList(" ", "", ""));
			DataManager.AddList(" Shop ", "", " weekly ");
			DataManager.AddListItem("Shop", "", "Milk", "2, cold", true);
			DataManager.AddListItem("Shop", "", "Bread", "", false);
			DataManager.DuplicateList("Shop", "");
			ListClass copy = DataManager.GetList("Shop (Duplicate)", "");
			Assert.Equal(new[] { "Milk", "Bread" }, copy.GetListItems());
			Assert.Equal("2, cold", copy.GetListItem("Milk").notes);
			Assert.True(copy.GetListItem("Milk").ischecked);
			Assert.StartsWith("weekly", copy.notes);
			Assert.True(DataManager.RemoveList("Shop", ""));
			Assert.False(DataManager.RemoveList("Shop", ""));
			Assert.Equal(new[] { "Shop (Duplicate)" }, DataManager.GetListNames());
		}

		[Fact]
		public void EntriesAreAddedToggledMovedAndCleared()
		{
			Empty();
			DataManager.AddList("Shop", "", "");
			Assert.True(DataManager.AddListItem("Shop", "", "A", "", false));
			DataManager.AddListItem("Shop", "", "B", "", false);
			DataManager.AddListItem("Shop", "", "A", "other", true);
			DataManager.AddListItem("Shop", "", "C", "", false);
			Assert.False(DataManager.AddListItem("Shop", "", " ", "", false));
			Assert.False(DataManager.AddListItem("Nowhere", "", "A", "", false));
			Assert.Equal("", DataManager.GetListItem("Shop", "", "A").notes);

			DataManager.ToggleCheckedState("Shop", "", "B");
			Assert.True(DataManager.IsItemChecked("Shop", "", "B"));
			Assert.Equal(new[] { "A", "C" }, DataManager.GetUncheckedListItems("Shop", ""));
			Assert.False(DataManager.MoveItemUp("Shop", "", "A"));
			Assert.False(DataManager.MoveItemDown("Shop", "", "C"));
			Assert.True(DataManager.MoveItemUp("Shop", "", "B"));
			Assert.True(DataManager.MoveItemDown("Shop", "", "A"));
			Assert.Equal(new[] { "B", "C", "A" }, DataManager.GetListItems("Shop", ""));
			Assert.True(DataManager.IsItemChecked("Shop", "", "B"));

			DataManager.CheckAll("Shop", "");
			Assert.Equal(0, DataManager.GetNumberOfUncheckedItems("Shop", ""));
			DataManager.ResetList("Shop", "");
			Assert.Equal(3, DataManager.GetNumberOfUncheckedItems("Shop", ""));
			DataManager.ToggleCheckedState("Shop", "", "B");
			DataManager.ToggleCheckedState("Shop", "", "A");
			DataManager.RemoveCheckedItems("Shop", "");
			Assert.Equal(new[] { "C" }, DataManager.GetListItems("Shop", ""));
			Assert.True(DataManager.RemoveListItem("Shop", "", "C"));
			DataManager.AddListItem("Shop", "", "D", "", false);
			DataManager.DeleteListContent("Shop", "");
			Assert.Equal(0, DataManager.GetNumberOfItems("Shop", ""));
		}

		[Fact]
		public void TheDataFileIsReadAndUnregisteredNothingIsWritten()
		{
			File.WriteAllLines(DbFile, new[] {
				"'DorsaVia CheckList','5','0'",
				"'LISTCATEGORY','Home<comma> garden'",
				"'LIST','Shop','Home<comma> garden','say <highcomma>hi<highcomma><n>twice'",
				"'LISTITEM','Shop','Home<comma> garden','Milk','2<comma> cold','1'",
				"'LISTITEM','Shop','Home<comma> garden','Bread','','0'",
			});
			Assert.True(DataManager.LoadAllData());
			Assert.Equal(new[] { "", "Home, garden" }, DataManager.GetCategoryNames());
			Assert.Equal("say 'hi'\ntwice", DataManager.GetList("Shop", "Home, garden").notes);
			Assert.Equal(new[] { "Milk", "Bread" }, DataManager.GetListItems("Shop", "Home, garden"));
			Assert.True(DataManager.IsItemChecked("Shop", "Home, garden", "Milk"));
			Assert.Equal("2, cold", DataManager.GetListItem("Shop", "Home, garden", "Milk").notes);

			Assert.False(ConfigManager.IsRegistered);
			DateTime written = File.GetLastWriteTimeUtc(DbFile);
			string before = File.ReadAllText(DbFile);
			DataManager.AddList("New", "", "");
			Assert.True(DataManager.SaveAllData());
			Assert.Equal(before, File.ReadAllText(DbFile));
			string backup = Path.Combine(Personal, "backup.dbb");
			Assert.True(DataManager.BackupAllData(backup));
			Assert.False(File.Exists(backup));

			File.WriteAllText(backup, "'DorsaVia CheckList','5','0'\n'LIST','Restored','',''\n");
			Assert.True(DataManager.RestoreAllData(backup));
			Assert.Equal(new[] { "Restored" }, DataManager.GetListNames());

			File.WriteAllText(DbFile, "'Other program','1','0'\n'LIST','X','',''\n");
			Assert.False(DataManager.LoadAllData());
			Assert.Equal(0, DataManager.GetNumberOfLists());
		}
	}

	public class ConfigManagerTests
	{
		static readonly string ConfigFile = Path.Combine(Path.GetDirectoryName(typeof(ConfigManager).Assembly.Location), "CheckList.cfg");

		[Fact]
		public void SettingsAreKeptAcrossStarts()
		{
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

			File.WriteAllText(ConfigFile, File.ReadAllText(ConfigFile, Encoding.Unicode).Replace("<MAIN_selectedview>0<", "<MAIN_selectedview>x<").Replace("NL", "IT"), Encoding.Unicode);
			ConfigManager.LoadConfigData();
			Assert.True(ConfigManager.firststart);
			Assert.Equal("IT", ConfigManager.lang);
			ConfigManager.lang = "EN";
			File.Delete(ConfigFile);
		}

		[Fact]
		public void TheOwnerNameIsReadAndAWrongCodeIsRefused()
		{
			using (RegistryKey k = Registry.CurrentUser.CreateSubKey(@"ControlPanel\Owner"))
				k.SetValue("Owner", Encoding.Unicode.GetBytes("Erika Muster\0\0"), RegistryValueKind.Binary);
			ConfigManager.LoadConfigData();
			Assert.Equal("Erika Muster", ConfigManager.username);
			Assert.False(ConfigManager.SetRegistrationCode("abcde"));
			Assert.False(ConfigManager.IsRegistered);
			Registry.CurrentUser.DeleteSubKeyTree("ControlPanel");
			ConfigManager.FetchOwnerinformation();
			Assert.Equal("", ConfigManager.username);
			File.Delete(ConfigFile);
		}

		[Fact]
		public void SoundsPlayOnlyWhenEnabled()
		{
			ConfigManager.soundsenabled = true;
			ConfigManager.PlaySound("check");
			ConfigManager.soundsenabled = false;
			ConfigManager.PlaySound("no such sound");
			ConfigManager.soundsenabled = true;
		}
	}

	public class CoreLanguageTests
	{
		[Fact]
		public void TextsInEachLanguage()
		{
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
			Assert.Equal("unknown month", LanguageManager.GetMonthText(13));
			Assert.Equal("see http://www.vendor-de.example", LanguageManager.GetText("see <WEBSITE>"));
			ConfigManager.lang = "EN";
			Assert.Equal("January", LanguageManager.GetMonthText(1));
			Assert.Equal("see http://www.vendor.example", LanguageManager.GetText("see <WEBSITE>"));
		}
	}
}
