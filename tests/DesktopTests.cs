/*
 * Tests the desktop companion's data manager and main form against a device folder of the test's
 * own. Connect writes a device database file from the given lines, points the CHECKLIST_DEVICE
 * environment variable at the device folder and loads the English texts; each test calls it before
 * LoadAllData. OnDevice reads the file back so assertions can check that edits reach it. The data
 * manager is static, so each test replaces the whole device state through Connect rather than
 * relying on what an earlier test left.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DorsaVia.Products.CheckList.PC;
using Xunit;

namespace CheckList.Tests
{
	/// <summary>The desktop companion with a device folder of the test's own.</summary>
	public class DesktopTests
	{
		/// <summary>
		/// The device folder sits under the personal folder shared with DataManagerTests, and the
		/// database lives in its My Documents subfolder.
		/// </summary>
		static readonly string Device = Path.Combine(DataManagerTests.Personal, "device");
		static readonly string DeviceFile = Path.Combine(Device, "My Documents", "CheckListDB.dbM");

		static void Connect(params string[] lines)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(DeviceFile));
			File.WriteAllLines(DeviceFile, lines);
			// The data manager finds the device through this variable; the last test points it at
			// a missing folder to make load and save fail.
			Environment.SetEnvironmentVariable("CHECKLIST_DEVICE", Device);
			LanguageManagerClass.LoadLocalizations();
			// The language is English so message box captions compare against "Caution!".
			DataManagerClass.lang = "EN";
		}

		static string OnDevice()
		{
			// Carriage returns are removed so every assertion can expect lines ending in a bare
			// "\n".
			return File.ReadAllText(DeviceFile).Replace("\r", "");
		}

		[Fact]
		public void LoadsFromTheDeviceAndEveryEditReachesIt()
		{
			// The item line uses the file's escapes, which the assertions below show decoding to a
			// comma, an apostrophe and a newline, and its last field '1' marks it checked.
			Connect("'DorsaVia CheckList','0','0'", "'LISTCATEGORY','Home'", "'NEWRECORD','x'", "'LIST','Shop','Home',''", "'LISTITEM','Shop','Home','Milk<comma> cold','it<highcomma>s<n>fresh','1'");
			Assert.True(DataManagerClass.LoadAllData());
			// The first category name is the empty one for lists without a category.
			Assert.Equal(new[] { "", "Home" }, DataManagerClass.GetCategoryNames());
			Assert.Equal("it's\nfresh", DataManagerClass.GetListItem("Shop", "Home", "Milk, cold").notes);
			Assert.True(DataManagerClass.IsItemChecked("Shop", "Home", "Milk, cold"));

			DataManagerClass.AddListItem("Shop", "Home", "Bread", "", false);
			// A new item is appended as the last line with its checked field '0', and the existing
			// escaped line is written back unchanged.
			Assert.EndsWith("'LISTITEM','Shop','Home','Bread','','0'\n", OnDevice());
			Assert.Contains("'LISTITEM','Shop','Home','Milk<comma> cold','it<highcomma>s<n>fresh','1'", OnDevice());
			DataManagerClass.ToggleCheckedState("Shop", "Home", "Bread");
			Assert.EndsWith("'Bread','','1'\n", OnDevice());
			DataManagerClass.MoveItemUp("Shop", "Home", "Bread");
			// The test saves explicitly after the move, then expects Milk's line last because
			// Bread now comes first.
			DataManagerClass.SaveAllData();
			Assert.EndsWith("'Milk<comma> cold','it<highcomma>s<n>fresh','1'\n", OnDevice());
			DataManagerClass.ToggleCheckedState("Shop", "Home", "Bread");
			// Bread was toggled back to unchecked, so only Milk is removed.
			DataManagerClass.RemoveCheckedItems("Shop", "Home");
			Assert.DoesNotContain("Milk", OnDevice());
			DataManagerClass.RemoveListItem("Shop", "Home", "Bread");
			Assert.DoesNotContain("Bread", OnDevice());
			DataManagerClass.AddListItem("Shop", "Home", "Eggs", "", false);
			DataManagerClass.DeleteListContent("Shop", "Home");
			Assert.DoesNotContain("Eggs", OnDevice());
			DataManagerClass.AddCategory("Work");
			DataManagerClass.AddList("Tools", "Work", "");
			Assert.Contains("'LIST','Tools','Work',''", OnDevice());
			DataManagerClass.RemoveList("Tools", "Work");
			Assert.DoesNotContain("Tools", OnDevice());
			DataManagerClass.ChangeCategoryName("Home", "House");
			// Renaming the category rewrites the category field of its lists.
			Assert.Contains("'LIST','Shop','House',''", OnDevice());
			DataManagerClass.RemoveCategory("House");
			// Removing House removes its list as well, leaving only the header and the Work
			// category.
			Assert.Equal("'DorsaVia CheckList','0','0'\n'LISTCATEGORY','Work'\n", OnDevice());
		}

		[Fact]
		public void TheMainFormsCheckBoxTogglesAnEntry()
		{
			Connect("'DorsaVia CheckList','0','0'", "'LIST','Packing','',''", "'LISTITEM','Packing','','Tent','','0'");
			DataManagerClass.LoadAllData();
			MainForm form = new MainForm();
			form.Show();
			// Three levels down: the first top node, its first list, then that list's first entry.
			TreeNode tent = UI.Get<TreeView>(form, "TV_lists").Nodes[0].Nodes[0].Nodes[0];
			Assert.Equal("Tent", tent.Text);
			Assert.False(tent.Checked);
			// Setting the node's Checked state alone must update the data and the device file.
			tent.Checked = true;
			Assert.True(DataManagerClass.IsItemChecked("Packing", "", "Tent"));
			Assert.EndsWith("'Tent','','1'\n", OnDevice());
			form.Close();
		}

		[Fact]
		public void EditsActOnTheNodeShownAsChosen()
		{
			Connect("'DorsaVia CheckList','0','0'", "'LIST','Packing','',''", "'LIST','Tools','',''");
			DataManagerClass.LoadAllData();
			MainForm form = new MainForm();
			form.Show();
			TreeView tree = UI.Get<TreeView>(form, "TV_lists");
			// The list node is chosen before adding, so each entry goes to Packing.
			tree.SelectedNode = tree.Nodes[0].Nodes[0];
			foreach (string entry in new[] { "Tent", "Stove" })
			{
				UI.Get<TextBox>(form, "TB_name").Text = entry;
				UI.Click(form, "MI_entry_add");
				// The selection must stay on the list node after each add, or the second entry
				// would go elsewhere.
				Assert.Same(tree.Nodes[0].Nodes[0], tree.SelectedNode);
			}
			Assert.Equal(new[] { "Tent", "Stove" }, DataManagerClass.GetListItems("Packing", ""));
			form.Close();
		}

		[Fact]
		public void WithoutTheDeviceOrWithAWrongFileTheUserIsTold()
		{
			// A header naming another program makes loading fail with a single caution box.
			Connect("'Other program','1'");
			var shown = UI.Answering(() => Assert.False(DataManagerClass.LoadAllData()));
			Assert.Equal(new[] { "Caution!" }, shown);

			Connect("'DorsaVia CheckList','0','0'");
			DataManagerClass.LoadAllData();
			Environment.SetEnvironmentVariable("CHECKLIST_DEVICE", Path.Combine(Device, "gone"));
			bool saved = true;
			// Answering No to the caution box leaves SaveAllData returning false.
			shown = UI.Answering(DialogResult.No, () => saved = DataManagerClass.SaveAllData());
			Assert.False(saved);
			Assert.Equal(new[] { "Caution!" }, shown);
			shown = UI.Answering(() => Assert.False(DataManagerClass.LoadAllData()));
			Assert.Equal(new[] { "Caution!" }, shown);
			// The variable is cleared so the missing folder does not leak into later tests.
			Environment.SetEnvironmentVariable("CHECKLIST_DEVICE", null);
		}
	}
}
