/*
 * Shows every category, list and entry at once as a three-level tree, with the entries' checked
 * state on the tree's check boxes. Each node's Tag holds its path as a string array: {category},
 * {category, list} or {category, list, entry}. The menu handlers read the path of the chosen node,
 * call DataManagerClass with the name from the text box where one is needed, and then rebuild the
 * whole tree. RefreshTree chooses the same path again after the rebuild, and the filling flag
 * keeps the check boxes it sets from being taken as user clicks.
 */
using System;
using System.Windows.Forms;

namespace DorsaVia.Products.CheckList.PC {

	/// <summary>
	/// The desktop window: a tree of the categories, their lists and their entries, whose check
	/// boxes check the entries; the name box holds the name to add or rename to.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form {
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem MI_category;
		private System.Windows.Forms.MenuItem MI_category_add;
		private System.Windows.Forms.MenuItem MI_category_rename;
		private System.Windows.Forms.MenuItem MI_category_remove;
		private System.Windows.Forms.MenuItem MI_list;
		private System.Windows.Forms.MenuItem MI_list_add;
		private System.Windows.Forms.MenuItem MI_list_remove;
		private System.Windows.Forms.MenuItem MI_list_removechecked;
		private System.Windows.Forms.MenuItem MI_list_deletecontent;
		private System.Windows.Forms.MenuItem MI_entry;
		private System.Windows.Forms.MenuItem MI_entry_add;
		private System.Windows.Forms.MenuItem MI_entry_remove;
		private System.Windows.Forms.MenuItem MI_entry_up;
		private System.Windows.Forms.MenuItem MI_entry_down;
		private System.Windows.Forms.MenuItem MI_language;
		private System.Windows.Forms.MenuItem MI_english;
		private System.Windows.Forms.MenuItem MI_deutsch;
		private System.Windows.Forms.MenuItem MI_help;
		private System.Windows.Forms.MenuItem MI_restrictions;
		private System.Windows.Forms.TreeView TV_lists;
		private System.Windows.Forms.TextBox TB_name;
		private System.ComponentModel.IContainer components=null;
		/// <summary>
		/// Set while the tree is refilled, so the check boxes set from the data toggle nothing.
		/// </summary>
		private bool filling=false;

		public MainForm(){
			// The tree is filled only after the texts are localized, since the label of the empty
			// category is a localized text.
			InitializeComponent();
			LocalizeForm();
			RefreshTree();
		}

		protected override void Dispose(bool disposing){
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent(){
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.MI_category = new System.Windows.Forms.MenuItem();
			this.MI_category_add = new System.Windows.Forms.MenuItem();
			this.MI_category_rename = new System.Windows.Forms.MenuItem();
			this.MI_category_remove = new System.Windows.Forms.MenuItem();
			this.MI_list = new System.Windows.Forms.MenuItem();
			this.MI_list_add = new System.Windows.Forms.MenuItem();
			this.MI_list_remove = new System.Windows.Forms.MenuItem();
			this.MI_list_removechecked = new System.Windows.Forms.MenuItem();
			this.MI_list_deletecontent = new System.Windows.Forms.MenuItem();
			this.MI_entry = new System.Windows.Forms.MenuItem();
			this.MI_entry_add = new System.Windows.Forms.MenuItem();
			this.MI_entry_remove = new System.Windows.Forms.MenuItem();
			this.MI_entry_up = new System.Windows.Forms.MenuItem();
			this.MI_entry_down = new System.Windows.Forms.MenuItem();
			this.MI_language = new System.Windows.Forms.MenuItem();
			this.MI_english = new System.Windows.Forms.MenuItem();
			this.MI_deutsch = new System.Windows.Forms.MenuItem();
			this.MI_help = new System.Windows.Forms.MenuItem();
			this.MI_restrictions = new System.Windows.Forms.MenuItem();
			this.TV_lists = new System.Windows.Forms.TreeView();
			this.TB_name = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.MI_category);
			this.mainMenu1.MenuItems.Add(this.MI_list);
			this.mainMenu1.MenuItems.Add(this.MI_entry);
			this.mainMenu1.MenuItems.Add(this.MI_language);
			this.mainMenu1.MenuItems.Add(this.MI_help);
			// 
			// MI_category
			// 
			this.MI_category.MenuItems.Add(this.MI_category_add);
			this.MI_category.MenuItems.Add(this.MI_category_rename);
			this.MI_category.MenuItems.Add(this.MI_category_remove);
			this.MI_category.Text = "Category";
			// 
			// MI_category_add
			// 
			this.MI_category_add.Text = "Add category";
			this.MI_category_add.Click += new System.EventHandler(this.MI_category_add_Click);
			// 
			// MI_category_rename
			// 
			this.MI_category_rename.Text = "Rename category";
			this.MI_category_rename.Click += new System.EventHandler(this.MI_category_rename_Click);
			// 
			// MI_category_remove
			// 
			this.MI_category_remove.Text = "Remove category";
			this.MI_category_remove.Click += new System.EventHandler(this.MI_category_remove_Click);
			// 
			// MI_list
			// 
			this.MI_list.MenuItems.Add(this.MI_list_add);
			this.MI_list.MenuItems.Add(this.MI_list_remove);
			this.MI_list.MenuItems.Add(this.MI_list_removechecked);
			this.MI_list.MenuItems.Add(this.MI_list_deletecontent);
			this.MI_list.Text = "List";
			// 
			// MI_list_add
			// 
			this.MI_list_add.Text = "Add list";
			this.MI_list_add.Click += new System.EventHandler(this.MI_list_add_Click);
			// 
			// MI_list_remove
			// 
			this.MI_list_remove.Text = "Remove list";
			this.MI_list_remove.Click += new System.EventHandler(this.MI_list_remove_Click);
			// 
			// MI_list_removechecked
			// 
			this.MI_list_removechecked.Text = "Remove checked entries";
			this.MI_list_removechecked.Click += new System.EventHandler(this.MI_list_removechecked_Click);
			// 
			// MI_list_deletecontent
			// 
			this.MI_list_deletecontent.Text = "Delete content";
			this.MI_list_deletecontent.Click += new System.EventHandler(this.MI_list_deletecontent_Click);
			// 
			// MI_entry
			// 
			this.MI_entry.MenuItems.Add(this.MI_entry_add);
			this.MI_entry.MenuItems.Add(this.MI_entry_remove);
			this.MI_entry.MenuItems.Add(this.MI_entry_up);
			this.MI_entry.MenuItems.Add(this.MI_entry_down);
			this.MI_entry.Text = "Entry";
			// 
			// MI_entry_add
			// 
			this.MI_entry_add.Text = "Add entry";
			this.MI_entry_add.Click += new System.EventHandler(this.MI_entry_add_Click);
			// 
			// MI_entry_remove
			// 
			this.MI_entry_remove.Text = "Remove entry";
			this.MI_entry_remove.Click += new System.EventHandler(this.MI_entry_remove_Click);
			// 
			// MI_entry_up
			// 
			this.MI_entry_up.Text = "Move up";
			this.MI_entry_up.Click += new System.EventHandler(this.MI_entry_up_Click);
			// 
			// MI_entry_down
			// 
			this.MI_entry_down.Text = "Move down";
			this.MI_entry_down.Click += new System.EventHandler(this.MI_entry_down_Click);
			// 
			// MI_language
			// 
			this.MI_language.MenuItems.Add(this.MI_english);
			this.MI_language.MenuItems.Add(this.MI_deutsch);
			this.MI_language.Text = "Language";
			// 
			// MI_english
			// 
			this.MI_english.Text = "English";
			this.MI_english.Click += new System.EventHandler(this.MI_english_Click);
			// 
			// MI_deutsch
			// 
			this.MI_deutsch.Text = "Deutsch";
			this.MI_deutsch.Click += new System.EventHandler(this.MI_deutsch_Click);
			// 
			// MI_help
			// 
			this.MI_help.MenuItems.Add(this.MI_restrictions);
			this.MI_help.Text = "Help";
			// 
			// MI_restrictions
			// 
			this.MI_restrictions.Text = "Restrictions";
			this.MI_restrictions.Click += new System.EventHandler(this.MI_restrictions_Click);
			// 
			// TB_name
			// 
			this.TB_name.Dock = System.Windows.Forms.DockStyle.Top;
			this.TB_name.Location = new System.Drawing.Point(0, 0);
			this.TB_name.Name = "TB_name";
			this.TB_name.Size = new System.Drawing.Size(320, 20);
			this.TB_name.TabIndex = 0;
			// 
			// TV_lists
			// 
			this.TV_lists.CheckBoxes = true;
			this.TV_lists.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TV_lists.HideSelection = false;
			this.TV_lists.Location = new System.Drawing.Point(0, 20);
			this.TV_lists.Name = "TV_lists";
			this.TV_lists.Size = new System.Drawing.Size(320, 380);
			this.TV_lists.TabIndex = 1;
			this.TV_lists.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TV_lists_AfterCheck);
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(320, 400);
			this.Controls.Add(this.TV_lists);
			this.Controls.Add(this.TB_name);
			this.Menu = this.mainMenu1;
			this.Name = "MainForm";
			this.Text = "DorsaVia CheckList";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Replaces the designer's texts; the English and Deutsch items keep their own names in
		/// every language.
		/// </summary>
		private void LocalizeForm(){
			MI_category.Text=LanguageManagerClass.GetText("Category");
			MI_category_add.Text=LanguageManagerClass.GetText("Add category");
			MI_category_rename.Text=LanguageManagerClass.GetText("Rename category");
			MI_category_remove.Text=LanguageManagerClass.GetText("Remove category");
			MI_list.Text=LanguageManagerClass.GetText("List");
			MI_list_add.Text=LanguageManagerClass.GetText("Add list");
			MI_list_remove.Text=LanguageManagerClass.GetText("Remove list");
			MI_list_removechecked.Text=LanguageManagerClass.GetText("Remove checked entries");
			MI_list_deletecontent.Text=LanguageManagerClass.GetText("Delete content");
			MI_entry.Text=LanguageManagerClass.GetText("Entry");
			MI_entry_add.Text=LanguageManagerClass.GetText("Add entry");
			MI_entry_remove.Text=LanguageManagerClass.GetText("Remove entry");
			MI_entry_up.Text=LanguageManagerClass.GetText("Move up");
			MI_entry_down.Text=LanguageManagerClass.GetText("Move down");
			MI_language.Text=LanguageManagerClass.GetText("Language");
			MI_help.Text=LanguageManagerClass.GetText("Help");
			MI_restrictions.Text=LanguageManagerClass.GetText("Restrictions");
		}

		/// <summary>
		/// Refills the tree from the data: categories (the empty one holds the lists without a
		/// category), their lists and the lists' entries with their checked state. The node with
		/// the path chosen before is chosen again, or none when it is gone.
		/// </summary>
		private void RefreshTree(){
			// The chosen path is flattened to one string to compare by value after the nodes are
			// rebuilt; {"Home","Shopping","Milk"} becomes "Home\nShopping\nMilk".
			string chosen=TV_lists.SelectedNode == null ? null : String.Join("\n", (string[])TV_lists.SelectedNode.Tag);
			// Set before any node changes, so the Checked values set below do not toggle entries
			// through TV_lists_AfterCheck.
			filling=true;
			TV_lists.BeginUpdate();
			TV_lists.Nodes.Clear();
			foreach (string cat in DataManagerClass.GetCategoryNames())
			{
				// The empty category gets a readable label, but its Tag keeps the empty name so
				// that data calls use the real key.
				TreeNode catnode=TV_lists.Nodes.Add(cat.Length > 0 ? cat : LanguageManagerClass.GetText("(no category)"));
				catnode.Tag=new string[]{cat};
				foreach (string list in DataManagerClass.GetListNames(cat))
				{
					TreeNode listnode=catnode.Nodes.Add(list);
					listnode.Tag=new string[]{cat, list};
					foreach (string item in DataManagerClass.GetListItems(list, cat))
					{
						TreeNode itemnode=listnode.Nodes.Add(item);
						itemnode.Tag=new string[]{cat, list, item};
						// Only entry nodes get a checked state; category and list nodes are always
						// unchecked after a refill.
						itemnode.Checked=DataManagerClass.IsItemChecked(list, cat, item);
					}
				}
			}
			TV_lists.ExpandAll();
			// Find gives null when the path is gone, which leaves no node chosen.
			TV_lists.SelectedNode=Find(TV_lists.Nodes, chosen);
			TV_lists.EndUpdate();
			filling=false;
		}

		/// <summary>
		/// Searches depth first, each node before its children. With a null path nothing matches,
		/// since the joined Tag is never null.
		/// </summary>
		private static TreeNode Find(TreeNodeCollection nodes, string path){
			foreach (TreeNode node in nodes)
			{
				if (String.Join("\n", (string[])node.Tag) == path)
					return node;
				TreeNode found=Find(node.Nodes, path);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// The chosen node's path: category, then list, then entry, as far as it goes.
		/// </summary>
		private string[] Selected(int depth){
			if (TV_lists.SelectedNode == null)
				return null;
			// An entry's path also has the category and list at indexes 0 and 1, so Selected(2)
			// with an entry chosen yields its list, and Selected(1) with any node chosen yields
			// its category.
			string[] path=(string[])TV_lists.SelectedNode.Tag;
			if (path.Length < depth)
				return null;
			return path;
		}

		private string NewName{
			// Trimmed, so a name of only spaces counts as empty where a handler checks the length.
			get { return TB_name.Text.Trim(); }
		}

		private void TV_lists_AfterCheck(object sender, TreeViewEventArgs e){
			if (filling)
				return;
			string[] path=(string[])e.Node.Tag;
			// Only entry nodes stand for stored state. A check on a category or list node is
			// undone by the refill, which leaves those nodes unchecked.
			if (path.Length == 3)
				DataManagerClass.ToggleCheckedState(path[1], path[0], path[2]);
			else
				RefreshTree();
		}

		private void MI_category_add_Click(object sender, EventArgs e){
			// An empty name adds nothing, but the tree is still refilled.
			if (NewName.Length > 0)
				DataManagerClass.AddCategory(NewName);
			RefreshTree();
		}

		private void MI_category_rename_Click(object sender, EventArgs e){
			string[] path=Selected(1);
			// The empty category holds the lists without one and is never renamed.
			if (path != null && path[0].Length > 0 && NewName.Length > 0)
				DataManagerClass.ChangeCategoryName(path[0], NewName);
			RefreshTree();
		}

		private void MI_category_remove_Click(object sender, EventArgs e){
			string[] path=Selected(1);
			if (path != null && path[0].Length > 0)
				DataManagerClass.RemoveCategory(path[0]);
			RefreshTree();
		}

		private void MI_list_add_Click(object sender, EventArgs e){
			string[] path=Selected(1);
			// With no node chosen, the list goes into the empty category, which holds the lists
			// without a category.
			DataManagerClass.AddList(NewName, path == null ? "" : path[0], "");
			RefreshTree();
		}

		private void MI_list_remove_Click(object sender, EventArgs e){
			string[] path=Selected(2);
			if (path != null)
				DataManagerClass.RemoveList(path[1], path[0]);
			RefreshTree();
		}

		private void MI_list_removechecked_Click(object sender, EventArgs e){
			string[] path=Selected(2);
			if (path != null)
				DataManagerClass.RemoveCheckedItems(path[1], path[0]);
			RefreshTree();
		}

		private void MI_list_deletecontent_Click(object sender, EventArgs e){
			string[] path=Selected(2);
			if (path != null)
				DataManagerClass.DeleteListContent(path[1], path[0]);
			RefreshTree();
		}

		private void MI_entry_add_Click(object sender, EventArgs e){
			string[] path=Selected(2);
			if (path != null)
				DataManagerClass.AddListItem(path[1], path[0], NewName, "", false);
			RefreshTree();
		}

		private void MI_entry_remove_Click(object sender, EventArgs e){
			string[] path=Selected(3);
			if (path != null)
				DataManagerClass.RemoveListItem(path[1], path[0], path[2]);
			RefreshTree();
		}

		private void MI_entry_up_Click(object sender, EventArgs e){
			string[] path=Selected(3);
			// Moving does not save by itself.
			if (path != null && DataManagerClass.MoveItemUp(path[1], path[0], path[2]))
				DataManagerClass.SaveAllData();
			RefreshTree();
		}

		private void MI_entry_down_Click(object sender, EventArgs e){
			string[] path=Selected(3);
			// Saves only when the move call returns true; RefreshTree chooses the entry again by
			// its unchanged path.
			if (path != null && DataManagerClass.MoveItemDown(path[1], path[0], path[2]))
				DataManagerClass.SaveAllData();
			RefreshTree();
		}

		private void MI_english_Click(object sender, EventArgs e){
			DataManagerClass.lang="EN";
			LocalizeForm();
			// The tree is refilled as well as the menus, because the empty category's label is
			// localized.
			RefreshTree();
		}

		private void MI_deutsch_Click(object sender, EventArgs e){
			DataManagerClass.lang="DE";
			LocalizeForm();
			RefreshTree();
		}

		private void MI_restrictions_Click(object sender, EventArgs e){
			DataManagerClass.ShowUnregRestrictionMessageBox();
		}
	}
}
