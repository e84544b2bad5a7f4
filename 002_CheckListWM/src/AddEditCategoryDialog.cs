/*
 * Provides one form both for adding a category and for renaming an existing one. The catname field
 * selects the mode: the parameterless constructor leaves it empty, so Save adds a category, while
 * the string constructor stores the old name, so Save renames it. Each constructor builds the
 * controls, localizes the labels and menu items, and then sets the header text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CheckList_WM
{
	public class AddEditCategoryDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem MI_action1;
		private System.Windows.Forms.MenuItem MI_action2;
		private DialogHeader DH;
		private System.Windows.Forms.Label LBL_catname;
		private System.Windows.Forms.TextBox TB_catname;
		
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
			this.MI_action1 = new System.Windows.Forms.MenuItem();
			this.MI_action2 = new System.Windows.Forms.MenuItem();
			this.DH = new CheckList_WM.DialogHeader();
			this.LBL_catname = new System.Windows.Forms.Label();
			this.TB_catname = new System.Windows.Forms.TextBox();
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
			// LBL_catname
			// 
			this.LBL_catname.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right)));
			this.LBL_catname.Location = new System.Drawing.Point(3, 43);
			this.LBL_catname.Name = "LBL_catname";
			this.LBL_catname.Size = new System.Drawing.Size(234, 20);
			this.LBL_catname.Text = "Name of category";
			// 
			// TB_catname
			// 
			this.TB_catname.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right)));
			this.TB_catname.Location = new System.Drawing.Point(3, 61);
			this.TB_catname.Name = "TB_catname";
			this.TB_catname.Size = new System.Drawing.Size(234, 21);
			this.TB_catname.TabIndex = 2;
			// 
			// AddEditCategoryDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(200)), ((System.Byte)(200)));
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.TB_catname);
			this.Controls.Add(this.LBL_catname);
			this.Controls.Add(this.DH);
			this.Menu = this.mainMenu1;
			this.Name = "AddEditCategoryDialog";
			this.Text = "CheckList";
			this.ResumeLayout(false);
		}
		#endregion
		
		#region fields
		private System.ComponentModel.IContainer components = null;
		#endregion
		
		#region methods
		
		public AddEditCategoryDialog()
		{
			InitializeComponent();
			LocalizeForm();
			DH.Text = LanguageManager.GetText("Add category database");
		}
		
		/// <summary>
		/// Passing an empty string leaves catname empty, so the dialog then adds a category rather
		/// than renaming one.
		/// </summary>
		public AddEditCategoryDialog(string cana)
		{
			InitializeComponent();
			LocalizeForm();
			catname = cana;
			TB_catname.Text = cana;
			DH.Text = LanguageManager.GetText("Rename category");
		}
		
		void LocalizeForm()
		{
			LBL_catname.Text = LanguageManager.GetText("Name of category");
			
			MI_action1.Text = LanguageManager.GetText("Save");
			MI_action2.Text = LanguageManager.GetText("Cancel");
		}
		#endregion
		
		#region eventhandler
		
		void MI_action1_Click(object sender, System.EventArgs e)
		{
			// The entered name is trimmed, and a blank or whitespace-only name saves nothing, yet
			// the form still closes.
			if (catname.Length == 0)
			{
				if (TB_catname.Text.Trim().Length > 0)
					CheckList_core.DataManager.AddCategory(TB_catname.Text.Trim());
			}
			else
			{
				if (TB_catname.Text.Trim().Length > 0)
					CheckList_core.DataManager.ChangeCategoryName(catname, TB_catname.Text.Trim());
			}
			
			this.Close();
		}
		
		/// <summary>
		/// Empty means add mode; only the renaming constructor sets it.
		/// </summary>
		String catname = "";
		
		void MI_action2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		
		#endregion
	}
}
