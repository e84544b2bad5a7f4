/*
 * Shows a checklist store as three linked views: a category drop-down, a list drop-down for the
 * chosen category, and the entries of the chosen list with check-box images. The chosen category,
 * list and entry are kept in ConfigManager, so every handler looks them up again instead of
 * holding its own copies. Choosing a category refills the lists, and choosing a list refills the
 * entries, through the boxes' SelectedIndexChanged events. Each menu handler calls DataManager or
 * a dialog, then refreshes from the highest level the change can touch.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CheckList_core;
using CheckList_WM.Properties;
using DorsaVia.Windows.Forms.PPC;
using OpenNETCF;

namespace CheckList_WM
{
	/// <summary>
	/// The main window: the categories, the lists of the chosen category and the entries of the
	/// chosen list with their checked state. Every job is a menu item that calls the core.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem MI_check;
		private System.Windows.Forms.MenuItem MI_menu;
		private System.Windows.Forms.MenuItem MI_category;
		private System.Windows.Forms.MenuItem MI_category_add;
		private System.Windows.Forms.MenuItem MI_category_rename;
		private System.Windows.Forms.MenuItem MI_category_remove;
		private System.Windows.Forms.MenuItem MI_list;
		private System.Windows.Forms.MenuItem MI_list_add;
		private System.Windows.Forms.MenuItem MI_list_edit;
		private System.Windows.Forms.MenuItem MI_list_remove;
		private System.Windows.Forms.MenuItem MI_list_duplicate;
		private System.Windows.Forms.MenuItem MI_list_reset;
		private System.Windows.Forms.MenuItem MI_list_checkall;
		private System.Windows.Forms.MenuItem MI_list_removechecked;
		private System.Windows.Forms.MenuItem MI_list_deletecontent;
		private System.Windows.Forms.MenuItem MI_list_exporttasks;
		private System.Windows.Forms.MenuItem MI_list_exportnote;
		private System.Windows.Forms.MenuItem MI_list_importnote;
		private System.Windows.Forms.MenuItem MI_entry;
		private System.Windows.Forms.MenuItem MI_entry_add;
		private System.Windows.Forms.MenuItem MI_entry_edit;
		private System.Windows.Forms.MenuItem MI_entry_remove;
		private System.Windows.Forms.MenuItem MI_entry_up;
		private System.Windows.Forms.MenuItem MI_entry_down;
		private System.Windows.Forms.MenuItem MI_showchecked;
		private System.Windows.Forms.MenuItem MI_language;
		private System.Windows.Forms.MenuItem MI_backup;
		private System.Windows.Forms.MenuItem MI_restore;
		private System.Windows.Forms.MenuItem MI_about;
		private System.Windows.Forms.MenuItem MI_exit;
		/// <summary>
		/// Holds the category names from DataManager; the empty name stands for the lists without a
		/// category.
		/// </summary>
		private System.Windows.Forms.ComboBox CB_category;
		private System.Windows.Forms.ComboBox CB_list;
		private System.Windows.Forms.ListView LV_entries;
		private System.Windows.Forms.ColumnHeader CH_entry;
		/// <summary>
		/// Image 0 is the unchecked box and image 1 the checked box, the order the constructor adds
		/// them in and RefreshEntries relies on.
		/// </summary>
		private System.Windows.Forms.ImageList IL_checkbox;
		/// <summary>
		/// Limited to .pwi notes, which Import note reads into the chosen list.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog OFD_note;
		private System.Windows.Forms.OpenFileDialog OFD_restore;
		/// <summary>
		/// Its file name starts as the backup file from the settings, so a backup can overwrite the
		/// last one.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog SFD_backup;
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.MI_check = new System.Windows.Forms.MenuItem();
			this.MI_menu = new System.Windows.Forms.MenuItem();
			this.MI_category = new System.Windows.Forms.MenuItem();
			this.MI_category_add = new System.Windows.Forms.MenuItem();
			this.MI_category_rename = new System.Windows.Forms.MenuItem();
			this.MI_category_remove = new System.Windows.Forms.MenuItem();
			this.MI_list = new System.Windows.Forms.MenuItem();
			this.MI_list_add = new System.Windows.Forms.MenuItem();
			this.MI_list_edit = new System.Windows.Forms.MenuItem();
			this.MI_list_remove = new System.Windows.Forms.MenuItem();
			this.MI_list_duplicate = new System.Windows.Forms.MenuItem();
			this.MI_list_reset = new System.Windows.Forms.MenuItem();
			this.MI_list_checkall = new System.Windows.Forms.MenuItem();
			this.MI_list_removechecked = new System.Windows.Forms.MenuItem();
			this.MI_list_deletecontent = new System.Windows.Forms.MenuItem();
			this.MI_list_exporttasks = new System.Windows.Forms.MenuItem();
			this.MI_list_exportnote = new System.Windows.Forms.MenuItem();
			this.MI_list_importnote = new System.Windows.Forms.MenuItem();
			this.MI_entry = new System.Windows.Forms.MenuItem();
			this.MI_entry_add = new System.Windows.Forms.MenuItem();
			this.MI_entry_edit = new System.Windows.Forms.MenuItem();
			this.MI_entry_remove = new System.Windows.Forms.MenuItem();
			this.MI_entry_up = new System.Windows.Forms.MenuItem();
			this.MI_entry_down = new System.Windows.Forms.MenuItem();
			this.MI_showchecked = new System.Windows.Forms.MenuItem();
			this.MI_language = new System.Windows.Forms.MenuItem();
			this.MI_backup = new System.Windows.Forms.MenuItem();
			this.MI_restore = new System.Windows.Forms.MenuItem();
			this.MI_about = new System.Windows.Forms.MenuItem();
			this.MI_exit = new System.Windows.Forms.MenuItem();
			this.CB_category = new System.Windows.Forms.ComboBox();
			this.CB_list = new System.Windows.Forms.ComboBox();
			this.LV_entries = new System.Windows.Forms.ListView();
			this.CH_entry = new System.Windows.Forms.ColumnHeader();
			this.IL_checkbox = new System.Windows.Forms.ImageList();
			this.OFD_note = new System.Windows.Forms.OpenFileDialog();
			this.OFD_restore = new System.Windows.Forms.OpenFileDialog();
			this.SFD_backup = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.MI_check);
			this.mainMenu1.MenuItems.Add(this.MI_menu);
			// 
			// MI_check
			// 
			this.MI_check.Text = "Check";
			this.MI_check.Click += new System.EventHandler(this.MI_check_Click);
			// 
			// MI_menu
			// 
			this.MI_menu.MenuItems.Add(this.MI_category);
			this.MI_menu.MenuItems.Add(this.MI_list);
			this.MI_menu.MenuItems.Add(this.MI_entry);
			this.MI_menu.MenuItems.Add(this.MI_showchecked);
			this.MI_menu.MenuItems.Add(this.MI_language);
			this.MI_menu.MenuItems.Add(this.MI_backup);
			this.MI_menu.MenuItems.Add(this.MI_restore);
			this.MI_menu.MenuItems.Add(this.MI_about);
			this.MI_menu.MenuItems.Add(this.MI_exit);
			this.MI_menu.Text = "Menu";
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
			this.MI_list.MenuItems.Add(this.MI_list_edit);
			this.MI_list.MenuItems.Add(this.MI_list_remove);
			this.MI_list.MenuItems.Add(this.MI_list_duplicate);
			this.MI_list.MenuItems.Add(this.MI_list_reset);
			this.MI_list.MenuItems.Add(this.MI_list_checkall);
			this.MI_list.MenuItems.Add(this.MI_list_removechecked);
			this.MI_list.MenuItems.Add(this.MI_list_deletecontent);
			this.MI_list.MenuItems.Add(this.MI_list_exporttasks);
			this.MI_list.MenuItems.Add(this.MI_list_exportnote);
			this.MI_list.MenuItems.Add(this.MI_list_importnote);
			this.MI_list.Text = "List";
			// 
			// MI_list_add
			// 
			this.MI_list_add.Text = "Add list";
			this.MI_list_add.Click += new System.EventHandler(this.MI_list_add_Click);
			// 
			// MI_list_edit
			// 
			this.MI_list_edit.Text = "Edit list";
			this.MI_list_edit.Click += new System.EventHandler(this.MI_list_edit_Click);
			// 
			// MI_list_remove
			// 
			this.MI_list_remove.Text = "Remove list";
			this.MI_list_remove.Click += new System.EventHandler(this.MI_list_remove_Click);
			// 
			// MI_list_duplicate
			// 
			this.MI_list_duplicate.Text = "Duplicate list";
			this.MI_list_duplicate.Click += new System.EventHandler(this.MI_list_duplicate_Click);
			// 
			// MI_list_reset
			// 
			this.MI_list_reset.Text = "Reset list";
			this.MI_list_reset.Click += new System.EventHandler(this.MI_list_reset_Click);
			// 
			// MI_list_checkall
			// 
			this.MI_list_checkall.Text = "Check all";
			this.MI_list_checkall.Click += new System.EventHandler(this.MI_list_checkall_Click);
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
			// MI_list_exporttasks
			// 
			this.MI_list_exporttasks.Text = "Export to tasks";
			this.MI_list_exporttasks.Click += new System.EventHandler(this.MI_list_exporttasks_Click);
			// 
			// MI_list_exportnote
			// 
			this.MI_list_exportnote.Text = "Export to note";
			this.MI_list_exportnote.Click += new System.EventHandler(this.MI_list_exportnote_Click);
			// 
			// MI_list_importnote
			// 
			this.MI_list_importnote.Text = "Import note";
			this.MI_list_importnote.Click += new System.EventHandler(this.MI_list_importnote_Click);
			// 
			// MI_entry
			// 
			this.MI_entry.MenuItems.Add(this.MI_entry_add);
			this.MI_entry.MenuItems.Add(this.MI_entry_edit);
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
			// MI_entry_edit
			// 
			this.MI_entry_edit.Text = "Edit entry";
			this.MI_entry_edit.Click += new System.EventHandler(this.MI_entry_edit_Click);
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
			// MI_showchecked
			// 
			this.MI_showchecked.Text = "Show checked entries";
			this.MI_showchecked.Click += new System.EventHandler(this.MI_showchecked_Click);
			// 
			// MI_language
			// 
			this.MI_language.Text = "Language";
			this.MI_language.Click += new System.EventHandler(this.MI_language_Click);
			// 
			// MI_backup
			// 
			this.MI_backup.Text = "Backup";
			this.MI_backup.Click += new System.EventHandler(this.MI_backup_Click);
			// 
			// MI_restore
			// 
			this.MI_restore.Text = "Restore";
			this.MI_restore.Click += new System.EventHandler(this.MI_restore_Click);
			// 
			// MI_about
			// 
			this.MI_about.Text = "About";
			this.MI_about.Click += new System.EventHandler(this.MI_about_Click);
			// 
			// MI_exit
			// 
			this.MI_exit.Text = "Exit";
			this.MI_exit.Click += new System.EventHandler(this.MI_exit_Click);
			// 
			// CB_category
			// 
			this.CB_category.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right)));
			this.CB_category.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB_category.Location = new System.Drawing.Point(3, 3);
			this.CB_category.Name = "CB_category";
			this.CB_category.Size = new System.Drawing.Size(234, 22);
			this.CB_category.TabIndex = 0;
			this.CB_category.SelectedIndexChanged += new System.EventHandler(this.CB_category_SelectedIndexChanged);
			// 
			// CB_list
			// 
			this.CB_list.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right)));
			this.CB_list.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB_list.Location = new System.Drawing.Point(3, 29);
			this.CB_list.Name = "CB_list";
			this.CB_list.Size = new System.Drawing.Size(234, 22);
			this.CB_list.TabIndex = 1;
			this.CB_list.SelectedIndexChanged += new System.EventHandler(this.CB_list_SelectedIndexChanged);
			// 
			// CH_entry
			// 
			this.CH_entry.Width = 210;
			// 
			// IL_checkbox
			// 
			this.IL_checkbox.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// LV_entries
			// 
			this.LV_entries.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right)));
			this.LV_entries.Columns.Add(this.CH_entry);
			this.LV_entries.FullRowSelect = true;
			this.LV_entries.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.LV_entries.Location = new System.Drawing.Point(3, 55);
			this.LV_entries.MultiSelect = false;
			this.LV_entries.Name = "LV_entries";
			this.LV_entries.Size = new System.Drawing.Size(234, 210);
			this.LV_entries.SmallImageList = this.IL_checkbox;
			this.LV_entries.TabIndex = 2;
			this.LV_entries.View = System.Windows.Forms.View.Details;
			this.LV_entries.SelectedIndexChanged += new System.EventHandler(this.LV_entries_SelectedIndexChanged);
			this.LV_entries.ItemActivate += new System.EventHandler(this.MI_check_Click);
			// 
			// OFD_note
			// 
			this.OFD_note.Filter = "Notes (*.pwi)|*.pwi";
			// 
			// OFD_restore
			// 
			this.OFD_restore.Filter = "CheckList backup (*.dbb)|*.dbb|*.*|*.*";
			// 
			// SFD_backup
			// 
			this.SFD_backup.Filter = "CheckList backup (*.dbb)|*.dbb";
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.LV_entries);
			this.Controls.Add(this.CB_list);
			this.Controls.Add(this.CB_category);
			this.Menu = this.mainMenu1;
			this.Name = "MainForm";
			this.Text = "CheckList";
			this.ResumeLayout(false);
		}
		#endregion
		
		#region fields
		private System.ComponentModel.IContainer components = null;
		#endregion
		
		#region methods
		
		public MainForm()
		{
			InitializeComponent();
			// Replaces the designer's English texts with the chosen language's texts before the
			// form is shown.
			LocalizeForm();
			// The yellow check boxes match the default background.
			if (ConfigManager.viewmode_bgcolor == Color.Yellow.ToArgb())
			{
				// Each pair is added unchecked first, then checked, to match the image indexes
				// used in RefreshEntries.
				IL_checkbox.Images.Add(Resources.checkbox_unchecked_yellowbg_VGA);
				IL_checkbox.Images.Add(Resources.checkbox_checked_yellowbg_VGA);
			}
			else
			{
				IL_checkbox.Images.Add(Resources.checkbox_unchecked_VGA);
				IL_checkbox.Images.Add(Resources.checkbox_checked_VGA);
			}
			// The list colours come from the settings, so the image choice above has to follow the
			// same background value.
			LV_entries.BackColor = Color.FromArgb(ConfigManager.viewmode_bgcolor);
			LV_entries.ForeColor = Color.FromArgb(ConfigManager.viewmode_forecolor);
			string personal = Environment2.GetFolderPath(Environment2.SpecialFolder.Personal);
			OFD_note.InitialDirectory = personal;
			OFD_restore.InitialDirectory = personal;
			SFD_backup.InitialDirectory = personal;
			// Comes last because it fills the boxes, which in turn fills the lists and entries,
			// and those need the images and colours already set.
			SFD_backup.FileName = ConfigManager.settings_backupfile;
			RefreshCategories();
		}
		
		void LocalizeForm()
		{
			// Also called again after the language chooser, so every text set here follows a
			// language change without rebuilding the form.
			MI_check.Text = LanguageManager.GetText("Check");
			MI_menu.Text = LanguageManager.GetText("Menu");
			MI_category.Text = LanguageManager.GetText("Category");
			MI_category_add.Text = LanguageManager.GetText("Add category");
			MI_category_rename.Text = LanguageManager.GetText("Rename category");
			MI_category_remove.Text = LanguageManager.GetText("Remove category");
			MI_list.Text = LanguageManager.GetText("List");
			MI_list_add.Text = LanguageManager.GetText("Add list");
			MI_list_edit.Text = LanguageManager.GetText("Edit list");
			MI_list_remove.Text = LanguageManager.GetText("Remove list");
			MI_list_duplicate.Text = LanguageManager.GetText("Duplicate list");
			MI_list_reset.Text = LanguageManager.GetText("Reset list");
			MI_list_checkall.Text = LanguageManager.GetText("Check all");
			MI_list_removechecked.Text = LanguageManager.GetText("Remove checked entries");
			MI_list_deletecontent.Text = LanguageManager.GetText("Delete content");
			MI_list_exporttasks.Text = LanguageManager.GetText("Export to tasks");
			MI_list_exportnote.Text = LanguageManager.GetText("Export to note");
			MI_list_importnote.Text = LanguageManager.GetText("Import note");
			MI_entry.Text = LanguageManager.GetText("Entry");
			MI_entry_add.Text = LanguageManager.GetText("Add entry");
			MI_entry_edit.Text = LanguageManager.GetText("Edit entry");
			MI_entry_remove.Text = LanguageManager.GetText("Remove entry");
			MI_entry_up.Text = LanguageManager.GetText("Move up");
			MI_entry_down.Text = LanguageManager.GetText("Move down");
			MI_showchecked.Text = LanguageManager.GetText("Show checked entries");
			MI_language.Text = LanguageManager.GetText("Language");
			MI_backup.Text = LanguageManager.GetText("Backup");
			MI_restore.Text = LanguageManager.GetText("Restore");
			MI_about.Text = LanguageManager.GetText("About");
			MI_exit.Text = LanguageManager.GetText("Exit");
			// Keeps the menu check mark in step with the stored view mode, since this runs at
			// start and after each language change.
			MI_showchecked.Checked = ConfigManager.viewmode_showchecked;
		}
		
		/// <summary>
		/// Fills the category box and chooses the remembered category; the empty name holds the
		/// lists without a category.
		/// </summary>
		void RefreshCategories()
		{
			string selected = ConfigManager.main_selectedcategory;
			CB_category.Items.Clear();
			CB_category.Items.AddRange(DataManager.GetCategoryNames());
			// IndexOf gives -1 when the remembered category is gone, and Math.Max turns that into
			// 0, the first category. Clearing resets the selection, so setting the index raises
			// CB_category_SelectedIndexChanged, which stores the name and refills the lists.
			CB_category.SelectedIndex = Math.Max(0, CB_category.Items.IndexOf(selected));
		}
		
		void RefreshLists()
		{
			string selected = ConfigManager.main_selectedlist;
			CB_list.Items.Clear();
			CB_list.Items.AddRange(DataManager.GetListNames(ConfigManager.main_selectedcategory));
			// With lists present, setting the index raises CB_list_SelectedIndexChanged, which
			// refills the entries; a remembered list that is gone falls back to the first one.
			if (CB_list.Items.Count > 0)
				CB_list.SelectedIndex = Math.Max(0, CB_list.Items.IndexOf(selected));
			else
			{
				// With no lists, no selection event fires, so the remembered list is cleared and
				// the entries are refreshed directly to empty the view.
				ConfigManager.main_selectedlist = "";
				RefreshEntries();
			}
		}
		
		/// <summary>
		/// Shows the entries of the chosen list, without the checked ones when they are hidden.
		/// </summary>
		void RefreshEntries()
		{
			// Read before Clear: the selection handler keeps the stored entry when nothing is
			// selected, so the name survives the refill and can be chosen again.
			string selected = ConfigManager.main_selecteditem;
			LV_entries.Items.Clear();
			if (SelectedList == null)
				return;
			string[] items;
			if (ConfigManager.viewmode_showchecked)
				items = DataManager.GetListItems(SelectedList.Name, SelectedList.category);
			else
				items = DataManager.GetUncheckedListItems(SelectedList.Name, SelectedList.category);
			foreach (string item in items)
			{
				// Image index 1 is the checked box and 0 the unchecked one. An entry that is shown
				// while checked entries are hidden is always unchecked.
				ListViewItem lvi = new ListViewItem(item, DataManager.IsItemChecked(SelectedList.Name, SelectedList.category, item) ? 1 : 0);
				LV_entries.Items.Add(lvi);
				// Selecting the item raises LV_entries_SelectedIndexChanged, which stores the same
				// name back.
				if (item == selected)
					lvi.Selected = true;
			}
		}
		
		ListClass SelectedList
		{
			// Looked up fresh on every read, so it is null once the remembered list was removed or
			// none is chosen; handlers test it before use.
			get { return DataManager.GetList(ConfigManager.main_selectedlist, ConfigManager.main_selectedcategory); }
		}
		
		string SelectedEntry
		{
			// MultiSelect is off, so at most one item is selected; null means none.
			get { return LV_entries.SelectedItems.Count > 0 ? LV_entries.SelectedItems[0].Text : null; }
		}
		
		void ShowDialogAndRefresh(Form dialog)
		{
			dialog.ShowDialog();
			dialog.Dispose();
			// Refreshes from the categories down, since a category or list dialog may add or
			// rename either one.
			RefreshCategories();
		}
		#endregion
		
		#region eventhandler
		
		void CB_category_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// DropDownList style means the selected item is always one of the stored names.
			ConfigManager.main_selectedcategory = (string)CB_category.SelectedItem;
			RefreshLists();
		}
		
		void CB_list_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ConfigManager.main_selectedlist = (string)CB_list.SelectedItem;
			RefreshEntries();
		}
		
		void LV_entries_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Ignores the moment when nothing is selected, for example while the list is cleared,
			// so the remembered entry is kept.
			if (SelectedEntry != null)
				ConfigManager.main_selecteditem = SelectedEntry;
		}
		
		void MI_check_Click(object sender, System.EventArgs e)
		{
			// Also runs on ItemActivate, so activating an entry toggles it as the Check menu does.
			if (SelectedList == null || SelectedEntry == null)
				return;
			DataManager.ToggleCheckedState(SelectedList.Name, SelectedList.category, SelectedEntry);
			// Saved at once, unlike most other edits here. With checked entries hidden, a newly
			// checked entry vanishes on the refresh.
			DataManager.SaveAllData();
			ConfigManager.PlaySound("check");
			RefreshEntries();
		}
		
		void MI_category_add_Click(object sender, System.EventArgs e)
		{
			ShowDialogAndRefresh(new AddEditCategoryDialog());
		}
		
		void MI_category_rename_Click(object sender, System.EventArgs e)
		{
			// The empty category holds the lists without one and cannot be renamed.
			if (ConfigManager.main_selectedcategory.Length > 0)
				ShowDialogAndRefresh(new AddEditCategoryDialog(ConfigManager.main_selectedcategory));
		}
		
		void MI_category_remove_Click(object sender, System.EventArgs e)
		{
			// The empty category holds the lists without one and is never removed. Afterwards the
			// remembered category is gone, so RefreshCategories falls back to the first one.
			if (ConfigManager.main_selectedcategory.Length > 0)
				DataManager.RemoveCategory(ConfigManager.main_selectedcategory);
			RefreshCategories();
		}
		
		void MI_list_add_Click(object sender, System.EventArgs e)
		{
			// The new list goes into the chosen category.
			ShowDialogAndRefresh(new AddEditListDialog(ConfigManager.main_selectedcategory));
		}
		
		void MI_list_edit_Click(object sender, System.EventArgs e)
		{
			if (SelectedList != null)
				ShowDialogAndRefresh(new AddEditListDialog(SelectedList.Name, SelectedList.category));
		}
		
		void MI_list_remove_Click(object sender, System.EventArgs e)
		{
			if (SelectedList != null)
				DataManager.RemoveList(SelectedList.Name, SelectedList.category);
			// The removed list was the remembered one, so RefreshLists selects the first list
			// left, or clears the choice when none is left.
			RefreshLists();
		}
		
		void MI_list_duplicate_Click(object sender, System.EventArgs e)
		{
			if (SelectedList != null)
				DataManager.DuplicateList(SelectedList.Name, SelectedList.category);
			// RefreshLists keeps the remembered list selected, so the copy appears in the box but
			// is not chosen.
			RefreshLists();
		}
		
		void MI_list_reset_Click(object sender, System.EventArgs e)
		{
			if (SelectedList != null)
				DataManager.ResetList(SelectedList.Name, SelectedList.category);
			// Only the entries change, so there is no need to refill the boxes.
			RefreshEntries();
		}
		
		void MI_list_checkall_Click(object sender, System.EventArgs e)
		{
			if (SelectedList != null)
				DataManager.CheckAll(SelectedList.Name, SelectedList.category);
			RefreshEntries();
		}
		
		void MI_list_removechecked_Click(object sender, System.EventArgs e)
		{
			if (SelectedList != null)
				DataManager.RemoveCheckedItems(SelectedList.Name, SelectedList.category);
			RefreshEntries();
		}
		
		void MI_list_deletecontent_Click(object sender, System.EventArgs e)
		{
			if (SelectedList != null)
				DataManager.DeleteListContent(SelectedList.Name, SelectedList.category);
			RefreshEntries();
		}
		
		void MI_list_exporttasks_Click(object sender, System.EventArgs e)
		{
			if (SelectedList == null)
				return;
			// Each entry becomes one task, filed under the list's category.
			foreach (string item in SelectedList.GetListItems())
				PODataManagerClass.AddTask(SelectedList.GetListItem(item), SelectedList.category);
		}
		
		void MI_list_exportnote_Click(object sender, System.EventArgs e)
		{
			if (SelectedList != null)
				PODataManagerClass.ExportToNote(SelectedList);
		}
		
		void MI_list_importnote_Click(object sender, System.EventArgs e)
		{
			if (SelectedList != null && OFD_note.ShowDialog() == DialogResult.OK)
				PODataManagerClass.ImportFromNote(SelectedList.Name, SelectedList.category, OFD_note.FileName);
			// Runs even when the file dialog is cancelled; then it only redraws the same entries.
			RefreshEntries();
		}
		
		void MI_entry_add_Click(object sender, System.EventArgs e)
		{
			if (SelectedList == null)
				return;
			// The dialog adds to the list given by name and category; the entries are reread
			// afterwards to show the result.
			AddEditEntryDialog dialog = new AddEditEntryDialog(SelectedList.Name, SelectedList.category);
			dialog.ShowDialog();
			dialog.Dispose();
			RefreshEntries();
		}
		
		void MI_entry_edit_Click(object sender, System.EventArgs e)
		{
			if (SelectedList == null || SelectedEntry == null)
				return;
			// The entry's text is passed as its key; if the edit renames it, the old name stays
			// remembered and no entry comes back selected.
			AddEditEntryDialog dialog = new AddEditEntryDialog(SelectedList.Name, SelectedList.category, SelectedEntry);
			dialog.ShowDialog();
			dialog.Dispose();
			RefreshEntries();
		}
		
		void MI_entry_remove_Click(object sender, System.EventArgs e)
		{
			if (SelectedList != null && SelectedEntry != null)
				DataManager.RemoveListItem(SelectedList.Name, SelectedList.category, SelectedEntry);
			RefreshEntries();
		}
		
		void MI_entry_up_Click(object sender, System.EventArgs e)
		{
			// Moving does not save by itself.
			if (SelectedList != null && SelectedEntry != null && DataManager.MoveItemUp(SelectedList.Name, SelectedList.category, SelectedEntry))
				DataManager.SaveAllData();
			RefreshEntries();
		}
		
		void MI_entry_down_Click(object sender, System.EventArgs e)
		{
			// Saves only when the move call returns true; RefreshEntries reselects the entry by
			// name at its new place.
			if (SelectedList != null && SelectedEntry != null && DataManager.MoveItemDown(SelectedList.Name, SelectedList.category, SelectedEntry))
				DataManager.SaveAllData();
			RefreshEntries();
		}
		
		void MI_showchecked_Click(object sender, System.EventArgs e)
		{
			// Toggles the stored view mode, then copies it to the menu check mark and refills the
			// entries with or without the checked ones.
			ConfigManager.VIEWMODE_ToggleShowCheckedState();
			MI_showchecked.Checked = ConfigManager.viewmode_showchecked;
			RefreshEntries();
		}
		
		void MI_language_Click(object sender, System.EventArgs e)
		{
			LanguageChooserForm chooser = new LanguageChooserForm();
			chooser.ShowDialog();
			chooser.Dispose();
			// The chooser sets the language; this rereads every text, while the boxes keep their
			// data.
			LocalizeForm();
		}
		
		void MI_backup_Click(object sender, System.EventArgs e)
		{
			if (SFD_backup.ShowDialog() == DialogResult.OK)
			{
				// The chosen path goes straight to DataManager.
				DataManager.BackupAllData(SFD_backup.FileName);
				// Unregistered, nothing was written; the notice says so.
				ConfigManager.ShowUnregRestrictionMessageBox();
			}
		}
		
		void MI_restore_Click(object sender, System.EventArgs e)
		{
			if (OFD_restore.ShowDialog() == DialogResult.OK)
			{
				// After a restore the categories, lists and entries are all refilled, whether or
				// not it worked, starting from the categories.
				if (!DataManager.RestoreAllData(OFD_restore.FileName))
					MessageBox.Show(LanguageManager.GetText("The backup could not be read."), "CheckList");
				RefreshCategories();
			}
		}
		
		void MI_about_Click(object sender, System.EventArgs e)
		{
			// The registration number is passed only while unregistered; a registered copy gets
			// null instead.
			AboutForm about = new AboutForm("CheckList", ConfigManager.version_long, Resources.dorsaviaicon_VGA, ConfigManager.customversion, ConfigManager.prodid_PL, ConfigManager.IsRegistered ? null : ConfigManager.RPN, ConfigManager.lang, ConfigManager.username);
			// Full-screen, as the device shows every form: the about form lays itself out and fills in
			// its texts on this first resize.
			about.Size = Screen.PrimaryScreen.WorkingArea.Size;
			about.ShowDialog();
			// A code typed in the about form is handed to ConfigManager; an empty code changes
			// nothing.
			if (about.RegCode.Length > 0)
				ConfigManager.SetRegistrationCode(about.RegCode);
			about.Dispose();
		}
		
		void MI_exit_Click(object sender, System.EventArgs e)
		{
			// Closing ends Application.Run in Program.Main, which then saves the settings.
			this.Close();
		}
		
		#endregion
	}
}
