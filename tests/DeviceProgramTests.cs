/*
 * Drives the device program through its forms as a user would, asserting on the controls and on
 * the static DataManager and ConfigManager state. NewMain resets language, view mode and
 * remembered selection, empties the data and shows a fresh main form. Dialog clicks a menu item,
 * then fills the modal form that opens from name and value pairs and presses its Save item;
 * WithList builds a list named Shop with entries this way. Entries renders the list view as one
 * string, marking checked entries with "+". Tests that change the language, user name or config
 * file put them back at the end because that state is shared.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CheckList_core;
using CheckList_WM;
using InTheHand.WindowsMobile.PocketOutlook;
using Xunit;

namespace CheckList.Tests
{
	/// <summary>The device program, driven through its forms as a user does (unregistered).</summary>
	public class DeviceProgramTests
	{
		/// <summary>
		/// The config file is read from the folder of the assembly that holds ConfigManager.
		/// </summary>
		static readonly string ConfigFile = Path.Combine(Path.GetDirectoryName(typeof(ConfigManager).Assembly.Location), "CheckList.cfg");

		static MainForm NewMain()
		{
			CheckList_WM.LanguageManager.LoadLocalizations();
			ConfigManager.lang = "EN";
			ConfigManager.viewmode_showchecked = true;
			// Clearing the remembered selection makes the form open on the empty category with no
			// list chosen.
			ConfigManager.main_selectedcategory = ConfigManager.main_selectedlist = ConfigManager.main_selecteditem = "";
			DataManagerTests.Empty();
			MainForm form = new MainForm();
			form.Show();
			return form;
		}

		/// <summary>Clicks the menu item; the dialog it opens gets its fields filled and Save.</summary>
		static void Dialog(MainForm form, string menuItem, params string[] fields)
		{
			UI.Handling(f =>
			{
				// Fields come in pairs of control name and text, so an odd count reads past the
				// end.
				for (int i = 0; i < fields.Length; i += 2)
					UI.Get<TextBox>(f, fields[i]).Text = fields[i + 1];
				UI.Click(f, "MI_action1");
			}, () => UI.Click(form, menuItem));
		}

		static ComboBox Categories(MainForm f) { return UI.Get<ComboBox>(f, "CB_category"); }
		static object[] Items(ComboBox c) { object[] a = new object[c.Items.Count]; c.Items.CopyTo(a, 0); return a; }
		static ComboBox Lists(MainForm f) { return UI.Get<ComboBox>(f, "CB_list"); }

		static string Entries(MainForm f)
		{
			string s = "";
			foreach (ListViewItem i in UI.Get<ListView>(f, "LV_entries").Items)
				s += (s.Length > 0 ? " " : "") + (i.ImageIndex == 1 ? "+" : "") + i.Text;
			return s;
		}

		static void Select(MainForm f, string entry)
		{
			foreach (ListViewItem i in UI.Get<ListView>(f, "LV_entries").Items)
				i.Selected = i.Text == entry;
		}

		static MainForm WithList(params string[] entries)
		{
			MainForm form = NewMain();
			// The list is added under the current category, which NewMain left empty.
			Dialog(form, "MI_list_add", "TB_listname", "Shop", "TB_desc", "weekly");
			foreach (string e in entries)
				Dialog(form, "MI_entry_add", "TB_name", e);
			return form;
		}

		[Fact]
		public void StartAsksTheLanguageFirstAndKeepsTheSettings()
		{
			// Without a config file the start behaves as a first run.
			File.Delete(ConfigFile);
			// Main is a non-public static method, so it is reached by reflection.
			MethodInfo main = typeof(MainForm).Assembly.GetType("CheckList_WM.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
			Action<Form> user = f =>
			{
				// The simulated user picks German, closes the main form and confirms any other
				// box.
				if (f is LanguageChooserForm) UI.Get<Button>(f, "BTN_DE").PerformClick();
				else if (f is MainForm) f.Close();
				else UI.Answer(f, DialogResult.OK);
			};
			var shown = UI.Handling(user, () => main.Invoke(null, null));
			// The first run shows three forms; the notice already appears in German because the
			// chosen language applies at once.
			Assert.Equal(new[] { "CheckList", "Unregistrierte Version", "CheckList" }, shown);
			Assert.Equal("DE", ConfigManager.lang);
			Assert.Contains("<language>DE</language>", File.ReadAllText(ConfigFile));

			// The in-memory language is reset to English to prove that the second run reads German
			// back from the config file.
			ConfigManager.lang = "EN";
			shown = UI.Handling(user, () => main.Invoke(null, null));
			// With the language stored, the chooser is skipped and only two forms appear.
			Assert.Equal(new[] { "Unregistrierte Version", "CheckList" }, shown);
			Assert.Equal("DE", ConfigManager.lang);
			ConfigManager.lang = "EN";
			File.Delete(ConfigFile);
		}

		[Fact]
		public void CategoriesAreAddedRenamedAndRemoved()
		{
			MainForm form = NewMain();
			// The name is trimmed, and a name of only spaces adds nothing.
			Dialog(form, "MI_category_add", "TB_catname", " Home ");
			Dialog(form, "MI_category_add", "TB_catname", "  ");
			Assert.Equal(new object[] { "", "Home" }, Items(Categories(form)));
			Categories(form).SelectedItem = "Home";
			Dialog(form, "MI_list_add", "TB_listname", "Shop");
			Dialog(form, "MI_category_rename", "TB_catname", "House");
			// A blank new name leaves the category unchanged.
			Dialog(form, "MI_category_rename", "TB_catname", " ");
			Assert.Equal(new object[] { "", "House" }, Items(Categories(form)));
			Categories(form).SelectedItem = "House";
			// The list followed its category through the rename.
			Assert.Equal("Shop", Lists(form).SelectedItem);
			UI.Click(form, "MI_category_remove");
			Assert.Equal(new object[] { "" }, Items(Categories(form)));
			// Removing the category removes its lists too.
			Assert.Equal(0, DataManager.GetNumberOfLists());
			form.Close();
		}

		[Fact]
		public void ListsAreAddedEditedDuplicatedAndRemoved()
		{
			MainForm form = WithList("Milk");
			Assert.Equal("weekly", DataManager.GetList("Shop", "").notes);
			// A blank list name is refused, so the count stays 1.
			Dialog(form, "MI_list_add", "TB_listname", " ");
			Assert.Equal(1, DataManager.GetNumberOfLists());
			Dialog(form, "MI_list_edit", "TB_listname", "Market", "TB_desc", "daily");
			Assert.Equal("daily", DataManager.GetList("Market", "").notes);
			// An empty name on edit leaves the list as it was.
			Dialog(form, "MI_list_edit", "TB_listname", "");
			Assert.NotNull(DataManager.GetList("Market", ""));
			Lists(form).SelectedItem = "Market";
			UI.Click(form, "MI_list_duplicate");
			// The second click duplicates the first copy, which shows that the form selects each
			// new duplicate; the entries are copied with it.
			UI.Click(form, "MI_list_duplicate");
			Assert.Equal(new object[] { "Market", "Market (Duplicate)", "Market (Duplicate) (Duplicate)" }, Items(Lists(form)));
			Lists(form).SelectedItem = "Market (Duplicate) (Duplicate)";
			Assert.Equal("Milk", Entries(form));
			Lists(form).SelectedItem = "Market (Duplicate)";
			Assert.Equal("Milk", Entries(form));
			// This removes the selected list, "Market (Duplicate)".
			UI.Click(form, "MI_list_remove");
			Assert.Equal(new object[] { "Market", "Market (Duplicate) (Duplicate)" }, Items(Lists(form)));
			form.Close();
		}

		[Fact]
		public void EntriesAreAddedEditedCheckedMovedAndRemoved()
		{
			// The blank entry is refused, so three entries remain.
			MainForm form = WithList("Milk", "Bread", "Eggs", " ");
			Assert.Equal("Milk Bread Eggs", Entries(form));
			Select(form, "Bread");
			UI.Click(form, "MI_check");
			Assert.Equal("Milk +Bread Eggs", Entries(form));
			UI.Click(form, "MI_entry_up");
			Assert.Equal("+Bread Milk Eggs", Entries(form));
			// A second move up at the top changes nothing; the two moves down then carry Bread
			// from first to last.
			UI.Click(form, "MI_entry_up");
			UI.Click(form, "MI_entry_down");
			UI.Click(form, "MI_entry_down");
			Assert.Equal("Milk Eggs +Bread", Entries(form));
			// The edit dialog opens filled from the selected entry, and clearing its box unchecks
			// the entry.
			UI.Handling(f =>
			{
				Assert.Equal("Bread", UI.Get<TextBox>(f, "TB_name").Text);
				Assert.True(UI.Get<CheckBox>(f, "ischecked_checkbox").Checked);
				UI.Get<TextBox>(f, "TB_name").Text = "Rye bread";
				UI.Get<CheckBox>(f, "ischecked_checkbox").Checked = false;
				UI.Click(f, "MI_action1");
			}, () => UI.Click(form, "MI_entry_edit"));
			Assert.Equal("Milk Eggs Rye bread", Entries(form));
			Select(form, "Eggs");
			UI.Click(form, "MI_entry_remove");
			Assert.Equal("Milk Rye bread", Entries(form));
			form.Close();
		}

		[Fact]
		public void ListResetCheckAllRemoveCheckedDeleteContentAndHideChecked()
		{
			MainForm form = WithList("A", "B", "C");
			UI.Click(form, "MI_list_checkall");
			Assert.Equal("+A +B +C", Entries(form));
			UI.Click(form, "MI_list_reset");
			Assert.Equal("A B C", Entries(form));
			Select(form, "B");
			UI.Click(form, "MI_check");
			// Turning checked entries off hides B and is stored in ConfigManager; turning it on
			// shows B again.
			UI.Click(form, "MI_showchecked");
			Assert.Equal("A C", Entries(form));
			Assert.False(ConfigManager.viewmode_showchecked);
			UI.Click(form, "MI_showchecked");
			Assert.Equal("A +B C", Entries(form));
			// Only B is checked, so only B is removed.
			UI.Click(form, "MI_list_removechecked");
			Assert.Equal("A C", Entries(form));
			UI.Click(form, "MI_list_deletecontent");
			Assert.Equal("", Entries(form));
			form.Close();
		}

		[Fact]
		public void BackupShowsTheNoticeAndRestoreLoadsTheChosenFile()
		{
			MainForm form = WithList("A");
			string backup = Path.Combine(DataManagerTests.Personal, "restore.dbb");
			UI.Get<SaveFileDialog>(form, "SFD_backup").FileName = backup;
			// An unregistered backup shows the notice and writes no file.
			var shown = UI.Answering(() => UI.Click(form, "MI_backup"));
			Assert.Contains("Unregistered version", shown);
			Assert.False(File.Exists(backup));

			// Restoring replaces the data with the file's content, so only the file's category and
			// list remain.
			File.WriteAllText(backup, "'DorsaVia CheckList','5','0'\n'LISTCATEGORY','Trips'\n'LIST','Packing','Trips',''\n'LISTITEM','Packing','Trips','Tent','','1'\n");
			UI.Get<OpenFileDialog>(form, "OFD_restore").FileName = backup;
			UI.Answering(() => UI.Click(form, "MI_restore"));
			Assert.Equal(new object[] { "", "Trips" }, Items(Categories(form)));
			Categories(form).SelectedItem = "Trips";
			Assert.Equal("+Tent", Entries(form));
			form.Close();
		}

		[Fact]
		public void AboutRefusesAWrongKey()
		{
			MainForm form = NewMain();
			// A user name makes the About form show the owner and offer key entry.
			ConfigManager.username = "Max Muster";
			string owner = null;
			var shown = UI.Handling(f =>
			{
				if (f is DorsaVia.Windows.Forms.PPC.AboutForm)
				{
					owner = UI.Get<Label>(f, "ownername_label").Text;
					// The key entry is on the second tab.
					UI.Get<TabControl>(f, "tabControl1").SelectedIndex = 1;
					UI.Get<TextBox>(f, "regcode_textbox").Text = "abcde";
					UI.Get<Button>(f, "register_button").PerformClick();
					f.Close();
				}
				else UI.Answer(f, DialogResult.OK);
			}, () => UI.Click(form, "MI_about"));
			// The About form's caption comes first, then the box for the refused key.
			Assert.Equal(new[] { "CheckList", "Failed!" }, shown);
			Assert.Equal("Max Muster", owner);
			Assert.False(ConfigManager.IsRegistered);
			ConfigManager.username = "";
			File.Delete(ConfigFile);
			form.Close();
		}

		[Fact]
		public void ExportsToTasksAndToANoteAndImportsANote()
		{
			MainForm form = NewMain();
			Dialog(form, "MI_category_add", "TB_catname", "Home");
			Categories(form).SelectedItem = "Home";
			Dialog(form, "MI_list_add", "TB_listname", "Shop");
			UI.Handling(f =>
			{
				UI.Get<TextBox>(f, "TB_name").Text = "Milk";
				UI.Get<TextBox>(f, "TB_desc").Text = "2 litres";
				UI.Get<CheckBox>(f, "ischecked_checkbox").Checked = true;
				UI.Click(f, "MI_action1");
			}, () => UI.Click(form, "MI_entry_add"));
			Dialog(form, "MI_entry_add", "TB_name", "Bread");

			// The task store persists between runs, so new tasks are counted from the earlier
			// total.
			TaskCollection tasks = new OutlookSession().Tasks.Items;
			int before = tasks.Count;
			UI.Click(form, "MI_list_exporttasks");
			Assert.Equal(before + 2, tasks.Count);
			Task milk = tasks[before];
			// Each entry becomes a task in order: text as subject, notes as body, the check as
			// completion and the category as the task's categories.
			Assert.Equal(new object[] { "Milk", "2 litres", true, "Home" }, new object[] { milk.Subject, milk.Body, milk.Complete, milk.Categories });
			Assert.False(tasks[before + 1].Complete);

			// Old exports are deleted so the only match is the note exported here.
			foreach (string old in Directory.GetFiles(DataManagerTests.Personal, "*.pwi")) File.Delete(old);
			UI.Click(form, "MI_list_exportnote");
			string note = Directory.GetFiles(DataManagerTests.Personal, "Shop*.pwi")[0];
			// The file name is the list name, then 14 more characters, then ".pwi".
			Assert.Equal(4 + 14 + 4, Path.GetFileName(note).Length);

			Dialog(form, "MI_list_add", "TB_listname", "Imported");
			Lists(form).SelectedItem = "Imported";
			UI.Get<OpenFileDialog>(form, "OFD_note").FileName = note;
			UI.Answering(() => UI.Click(form, "MI_list_importnote"));
			// Each line of the note becomes an entry of the selected list, which still sits under
			// Home.
			Assert.Equal(new[] { "Shop", "(Category: Home)", "[X] Milk", "[ ] Bread", "(DorsaVia CheckList Export)" }, DataManager.GetListItems("Imported", "Home"));
			form.Close();
		}

		[Fact]
		public void LanguageSwitchesTheTextsAndOnlyGermanAndEnglishAreOffered()
		{
			MainForm form = NewMain();
			UI.Handling(f =>
			{
				// Only the German and English buttons stay visible.
				foreach (string hidden in new[] { "BTN_ES", "BTN_FR", "BTN_IT", "BTN_NL" })
					Assert.False(UI.Get<Button>(f, hidden).Visible);
				UI.Get<Button>(f, "BTN_DE").PerformClick();
			}, () => UI.Click(form, "MI_language"));
			Assert.Equal("DE", ConfigManager.lang);
			// The menu texts of the open form change at once.
			Assert.Equal("Liste hinzufügen", UI.Get<MenuItem>(form, "MI_list_add").Text);
			ConfigManager.lang = "EN";
			form.Close();
		}
	}
}
