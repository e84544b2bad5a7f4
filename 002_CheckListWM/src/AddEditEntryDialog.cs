/*
 * Shows a form for creating or editing a single item in one category of a named list. The
 * constructor that is called sets the mode: the three-argument one loads the item's current name,
 * notes and checked state through DataManager. The Save handler later reads the non-empty entry
 * name as the cue to update the item in place rather than add a new one. Save writes the trimmed
 * fields back, stores all data with SaveAllData and closes; Cancel just closes.
 */
using System;
using System.Windows.Forms;
using CheckList_core;
using System.Drawing;

namespace CheckList_WM
{
    public class AddEditEntryDialog : Form
    {
        private MainMenu mainMenu1;
        private MenuItem MI_action1;
        private MenuItem MI_action2;
        private DialogHeader DH;
        private TextBox TB_desc;
        private Label LBL_desc;
        private TextBox TB_name;
        private Label LBL_name;
        private CheckBox ischecked_checkbox;

        /// <summary>
        /// Keys used to look the item up in DataManager. myentry stays empty in add mode, and the
        /// Save handler uses that to tell the two modes apart.
        /// </summary>
        private string mylist = "";
        private string mycat = "";
        private string myentry = "";

        private System.ComponentModel.IContainer components = null;

        #region STANDARD stuff

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.MI_action1 = new MenuItem();
            this.MI_action2 = new MenuItem();
            this.DH = new DialogHeader();
            this.TB_desc = new TextBox();
            this.LBL_desc = new Label();
            this.TB_name = new TextBox();
            this.LBL_name = new Label();
            this.ischecked_checkbox = new CheckBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.MI_action1);
            this.mainMenu1.MenuItems.Add(this.MI_action2);
            // 
            // MI_action1
            // 
            this.MI_action1.Text = "Save";
            this.MI_action1.Click += new System.EventHandler(this.MI_action1_Click);
            // 
            // MI_action2
            // 
            this.MI_action2.Text = "Cancel";
            this.MI_action2.Click += new System.EventHandler(this.MI_action2_Click);
            // 
            // DH
            // 
            this.DH.Dock = System.Windows.Forms.DockStyle.Top;
            this.DH.Location = new System.Drawing.Point(0, 0);
            this.DH.Name = "DH";
            this.DH.Size = new System.Drawing.Size(240, 25);
            this.DH.TabIndex = 0;
            //// 
			//// TB_desc
			//// 
			this.TB_desc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.TB_desc.Location = new System.Drawing.Point(3, 84);
			this.TB_desc.Multiline = true;
			this.TB_desc.Name = "TB_desc";
			this.TB_desc.Size = new System.Drawing.Size(234, 181);
			this.TB_desc.TabIndex = 8;
			// 
			// LBL_desc
			// 
			this.LBL_desc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.LBL_desc.Location = new System.Drawing.Point(3, 66);
			this.LBL_desc.Name = "LBL_desc";
			this.LBL_desc.Size = new System.Drawing.Size(234, 20);
			this.LBL_desc.Text = "Description";
			// 
			// TB_name
			// 
			this.TB_name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.TB_name.Location = new System.Drawing.Point(27, 44);
			this.TB_name.Name = "TB_name";
			this.TB_name.Size = new System.Drawing.Size(210, 21);
			this.TB_name.TabIndex = 7;
			// 
			// LBL_name
			// 
			this.LBL_name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.LBL_name.Location = new System.Drawing.Point(3, 26);
			this.LBL_name.Name = "LBL_name";
			this.LBL_name.Size = new System.Drawing.Size(234, 20);
			this.LBL_name.Text = "Name of list";
			// 
			// ischecked_checkbox
			// 
			this.ischecked_checkbox.Location = new System.Drawing.Point(3, 44);
			this.ischecked_checkbox.Name = "ischecked_checkbox";
			this.ischecked_checkbox.Size = new System.Drawing.Size(32, 20);
			this.ischecked_checkbox.TabIndex = 11;
			// 
			// AddEditEntryDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.TB_name);
			this.Controls.Add(this.ischecked_checkbox);
			this.Controls.Add(this.TB_desc);
			this.Controls.Add(this.LBL_desc);
			this.Controls.Add(this.LBL_name);
			this.Controls.Add(this.DH);
			this.Menu = this.mainMenu1;
			this.Name = "AddEditEntryDialog";
			this.Text = "CheckList";
			this.ResumeLayout(false);

        }

        #endregion

        public AddEditEntryDialog(string listname, string catname)
        {
            InitializeComponent();
            LocalizeForm();
            DH.Text = LanguageManager.GetText("Add new list entry");
            mylist = listname;
            mycat = catname;
        }

        /// <summary>
        /// Edit mode: the item must already exist under these keys when the dialog is built, since
        /// its notes and checked state are read at once.
        /// </summary>
        public AddEditEntryDialog(string listname, string catname, string entrymame)
        {
            InitializeComponent();
            LocalizeForm();
            DH.Text = LanguageManager.GetText("Edit list entry");
            mylist = listname;
            mycat = catname;
            myentry = entrymame;
            TB_name.Text = entrymame;
            // The item is looked up twice, once for its notes and once for its checked state.
            TB_desc.Text = DataManager.GetListItem(mylist, mycat, myentry).notes;
            ischecked_checkbox.Checked = DataManager.GetListItem(mylist, mycat, myentry).ischecked;
        }

        private void LocalizeForm()
        {
            LBL_desc.Text = LanguageManager.GetText("Description")+":";
            LBL_name.Text = LanguageManager.GetText("Name of entry") + ":";
            MI_action1.Text = LanguageManager.GetText("Save");
            MI_action2.Text = LanguageManager.GetText("Cancel");
        }

        #region CLICK EVENTS
        private void MI_action1_Click(object sender, EventArgs e)
        {
            // In edit mode every lookup uses the original name kept in myentry, and the new name
            // is assigned last.
            if (myentry.Length > 0)
            {
                DataManager.GetListItem(mylist, mycat, myentry).ischecked = ischecked_checkbox.Checked;
                DataManager.GetListItem(mylist, mycat, myentry).notes = TB_desc.Text.Trim();
                DataManager.GetListItem(mylist, mycat, myentry).itemname = TB_name.Text.Trim();
            }
            else
            {
                // Add mode. The name is not checked for emptiness here, so a blank name is passed
                // on as it stands.
                DataManager.AddListItem(mylist, mycat, TB_name.Text.Trim(), TB_desc.Text.Trim(), ischecked_checkbox.Checked);
            }
            // Data is persisted in both modes before the form closes.
            DataManager.SaveAllData();
            Close();
        }

        private void MI_action2_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
    }
}
