/*
 * Shows a form for creating a new list in a category, or for changing the name and notes of an
 * existing one. The one-argument constructor leaves listname empty, and the Save handler reads
 * that as add mode. The two-argument constructor preloads the list's notes through DataManager.
 * Save leaves the data untouched when the trimmed name is empty and closes the form in every case;
 * it does not call a storage save itself.
 */
using System;
using System.Windows.Forms;
using CheckList_core;
using System.Drawing;

namespace CheckList_WM
{
    public class AddEditListDialog : Form
    {
        private MainMenu mainMenu1;
        private MenuItem MI_action1;
        private MenuItem MI_action2;
        private DialogHeader DH;
        private Label LBL_listname;
        private TextBox TB_listname;
        private TextBox TB_desc;
        private Label LBL_desc;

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
            this.LBL_listname = new Label();
            this.TB_listname = new TextBox();
            this.TB_desc = new TextBox();
            this.LBL_desc = new Label();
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
			// 
			// LBL_listname
			// 
			this.LBL_listname.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right)));
			this.LBL_listname.Location = new System.Drawing.Point(3, 26);
			this.LBL_listname.Name = "LBL_listname";
			this.LBL_listname.Size = new System.Drawing.Size(234, 20);
			this.LBL_listname.Text = "Name of list";
			// 
			// TB_listname
			// 
			this.TB_listname.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right)));
			this.TB_listname.Location = new System.Drawing.Point(3, 44);
			this.TB_listname.Name = "TB_listname";
			this.TB_listname.Size = new System.Drawing.Size(234, 21);
			this.TB_listname.TabIndex = 2;
			// 
			// TB_desc
			// 
			this.TB_desc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
								| System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right)));
			this.TB_desc.Location = new System.Drawing.Point(3, 84);
			this.TB_desc.Multiline = true;
			this.TB_desc.Name = "TB_desc";
			this.TB_desc.Size = new System.Drawing.Size(234, 181);
			this.TB_desc.TabIndex = 4;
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
			// AddEditListDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.TB_desc);
			this.Controls.Add(this.LBL_desc);
			this.Controls.Add(this.TB_listname);
			this.Controls.Add(this.LBL_listname);
			this.Controls.Add(this.DH);
			this.Menu = this.mainMenu1;
			this.Name = "AddEditListDialog";
			this.Text = "CheckList";
			this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// An empty listname marks add mode. catname is set by both constructors and is used as the
        /// category key on save.
        /// </summary>
        private string listname = "";
        private string catname = "";

        public AddEditListDialog(string cana)
        {
            InitializeComponent();
            LocalizeForm();
            catname = cana;
            DH.Text = LanguageManager.GetText("Add list to database");
        }

        /// <summary>
        /// Edit mode: the list must exist under these keys, because its notes are read straight
        /// away.
        /// </summary>
        public AddEditListDialog(string lina, string cana)
        {
            InitializeComponent();
            LocalizeForm();
            listname = lina;
            catname = cana;
            DH.Text = LanguageManager.GetText("Edit existing list");
            TB_listname.Text = lina;
            TB_desc.Text = DataManager.GetList(listname,cana).notes;
        }

        private void LocalizeForm()
        {
            LBL_desc.Text = LanguageManager.GetText("Description") + ":";
            LBL_listname.Text = LanguageManager.GetText("Name of list") + ":";
            MI_action1.Text = LanguageManager.GetText("Save");
            MI_action2.Text = LanguageManager.GetText("Cancel");
        }

        #region CLICK EVENTS
        private void MI_action1_Click(object sender, EventArgs e)
        {
            if (listname.Length == 0)//new list
            {
                // A blank or whitespace-only name is ignored, and the dialog simply closes.
                if (TB_listname.Text.Trim().Length > 0)
                    DataManager.AddList(TB_listname.Text.Trim(), catname, TB_desc.Text.Trim());
            }
            else
            {
                if (TB_listname.Text.Trim().Length > 0)
                {
                    // The notes are set before the rename, because both lookups use the original
                    // listname.
                    DataManager.GetList(listname, catname).notes = TB_desc.Text.Trim();
                    DataManager.GetList(listname, catname).Name = TB_listname.Text.Trim();
                }
            }
            Close();
        }

        private void MI_action2_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

    }
}
