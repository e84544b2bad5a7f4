/*
 * Shows a language-selection dialog with a prompt header and up to six flag buttons, each of which
 * passes a language code to ConfigManager.SetLanguage and then closes the form. The constructor
 * needs InitializeComponent to run first, because it creates the header and buttons that the
 * constructor then sets text on and hides. The form sets no DialogResult, so callers read the
 * chosen language from ConfigManager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CheckList_WM
{
	public class LanguageChooserForm : System.Windows.Forms.Form
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public LanguageChooserForm()
		{
			// This call is required by the Win Form Designer.
			InitializeComponent();
			// The prompt goes through LanguageManager.GetText, so its wording follows whatever
			// language is active when the form is built.
			DH.Text = LanguageManager.GetText("Please choose your language:");
			// Only the product matching prodid_PL offers all six languages. Every other
			// product keeps just German and English, whose buttons sit in the top row.
			if (! CheckList_core.ConfigManager.ProductID.Equals(CheckList_core.ConfigManager.prodid_PL)){
				BTN_ES.Visible = false;
				BTN_FR.Visible = false;
				BTN_IT.Visible = false;
				BTN_NL.Visible = false;
			}
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanguageChooserForm));
            this.BTN_DE = new OpenNETCF.Windows.Forms.Button2();
            this.IL_flags = new System.Windows.Forms.ImageList();
            this.BTN_EN = new OpenNETCF.Windows.Forms.Button2();
            this.BTN_FR = new OpenNETCF.Windows.Forms.Button2();
            this.BTN_ES = new OpenNETCF.Windows.Forms.Button2();
            this.BTN_IT = new OpenNETCF.Windows.Forms.Button2();
            this.BTN_NL = new OpenNETCF.Windows.Forms.Button2();
            this.DH = new CheckList_WM.DialogHeader();
            this.SuspendLayout();
            // 
            // BTN_DE
            // 
            this.BTN_DE.BackColor = System.Drawing.Color.White;
            this.BTN_DE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.BTN_DE.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BTN_DE.ImageAlign = OpenNETCF.Drawing.ContentAlignment2.BottomLeft;
            this.BTN_DE.ImageIndex = 0;
            this.BTN_DE.ImageList = this.IL_flags;
            this.BTN_DE.Location = new System.Drawing.Point(5, 30);
            this.BTN_DE.Name = "BTN_DE";
            this.BTN_DE.Size = new System.Drawing.Size(110, 42);
            this.BTN_DE.TabIndex = 1;
            this.BTN_DE.TabStop = false;
            this.BTN_DE.Text = "Deutsch";
            this.BTN_DE.TextAlign = OpenNETCF.Drawing.ContentAlignment2.TopLeft;
            this.BTN_DE.Click += new System.EventHandler(this.BTN_DE_Click);
            // 
            // IL_flags
            // 
            this.IL_flags.ImageSize = new System.Drawing.Size(33, 20);
            this.IL_flags.Images.Clear();
            this.IL_flags.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.IL_flags.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.IL_flags.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            this.IL_flags.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
            this.IL_flags.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
            this.IL_flags.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
            // 
            // BTN_EN
            // 
            this.BTN_EN.BackColor = System.Drawing.Color.White;
            this.BTN_EN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.BTN_EN.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BTN_EN.ImageAlign = OpenNETCF.Drawing.ContentAlignment2.BottomRight;
            this.BTN_EN.ImageIndex = 1;
            this.BTN_EN.ImageList = this.IL_flags;
            this.BTN_EN.Location = new System.Drawing.Point(127, 30);
            this.BTN_EN.Name = "BTN_EN";
            this.BTN_EN.Size = new System.Drawing.Size(110, 42);
            this.BTN_EN.TabIndex = 2;
            this.BTN_EN.TabStop = false;
            this.BTN_EN.Text = "English";
            this.BTN_EN.TextAlign = OpenNETCF.Drawing.ContentAlignment2.TopRight;
            this.BTN_EN.Click += new System.EventHandler(this.BTN_EN_Click);
            // 
            // BTN_FR
            // 
            this.BTN_FR.BackColor = System.Drawing.Color.White;
            this.BTN_FR.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.BTN_FR.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BTN_FR.ImageAlign = OpenNETCF.Drawing.ContentAlignment2.BottomLeft;
            this.BTN_FR.ImageIndex = 2;
            this.BTN_FR.ImageList = this.IL_flags;
            this.BTN_FR.Location = new System.Drawing.Point(5, 99);
            this.BTN_FR.Name = "BTN_FR";
            this.BTN_FR.Size = new System.Drawing.Size(110, 42);
            this.BTN_FR.TabIndex = 3;
            this.BTN_FR.TabStop = false;
            this.BTN_FR.Text = "Francais";
            this.BTN_FR.TextAlign = OpenNETCF.Drawing.ContentAlignment2.TopLeft;
            this.BTN_FR.Click += new System.EventHandler(this.BTN_FR_Click);
            // 
            // BTN_ES
            // 
            this.BTN_ES.BackColor = System.Drawing.Color.White;
            this.BTN_ES.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.BTN_ES.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BTN_ES.ImageAlign = OpenNETCF.Drawing.ContentAlignment2.BottomRight;
            this.BTN_ES.ImageIndex = 3;
            this.BTN_ES.ImageList = this.IL_flags;
            this.BTN_ES.Location = new System.Drawing.Point(130, 99);
            this.BTN_ES.Name = "BTN_ES";
            this.BTN_ES.Size = new System.Drawing.Size(110, 42);
            this.BTN_ES.TabIndex = 4;
            this.BTN_ES.TabStop = false;
            this.BTN_ES.Text = "Espanol";
            this.BTN_ES.TextAlign = OpenNETCF.Drawing.ContentAlignment2.TopRight;
            this.BTN_ES.Click += new System.EventHandler(this.BTN_ES_Click);
            // 
            // BTN_IT
            // 
            this.BTN_IT.BackColor = System.Drawing.Color.White;
            this.BTN_IT.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.BTN_IT.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BTN_IT.ImageAlign = OpenNETCF.Drawing.ContentAlignment2.BottomLeft;
            this.BTN_IT.ImageIndex = 4;
            this.BTN_IT.ImageList = this.IL_flags;
            this.BTN_IT.Location = new System.Drawing.Point(5, 168);
            this.BTN_IT.Name = "BTN_IT";
            this.BTN_IT.Size = new System.Drawing.Size(110, 42);
            this.BTN_IT.TabIndex = 5;
            this.BTN_IT.TabStop = false;
            this.BTN_IT.Text = "Italiano";
            this.BTN_IT.TextAlign = OpenNETCF.Drawing.ContentAlignment2.TopLeft;
            this.BTN_IT.Click += new System.EventHandler(this.BTN_IT_Click);
            // 
            // BTN_NL
            // 
            this.BTN_NL.BackColor = System.Drawing.Color.White;
            this.BTN_NL.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.BTN_NL.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BTN_NL.ImageAlign = OpenNETCF.Drawing.ContentAlignment2.BottomRight;
            this.BTN_NL.ImageIndex = 5;
            this.BTN_NL.ImageList = this.IL_flags;
            this.BTN_NL.Location = new System.Drawing.Point(127, 168);
            this.BTN_NL.Name = "BTN_NL";
            this.BTN_NL.Size = new System.Drawing.Size(110, 42);
            this.BTN_NL.TabIndex = 6;
            this.BTN_NL.TabStop = false;
            this.BTN_NL.Text = "Netherlands";
            this.BTN_NL.TextAlign = OpenNETCF.Drawing.ContentAlignment2.TopRight;
            this.BTN_NL.Click += new System.EventHandler(this.BTN_NL_Click);
            // 
            // DH
            // 
            this.DH.Dock = System.Windows.Forms.DockStyle.Top;
            this.DH.Location = new System.Drawing.Point(0, 0);
            this.DH.Name = "DH";
            this.DH.Size = new System.Drawing.Size(240, 25);
            this.DH.TabIndex = 1;
            // 
            // LanguageChooserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 214);
            this.ControlBox = false;
            this.Controls.Add(this.BTN_DE);
            this.Controls.Add(this.BTN_EN);
            this.Controls.Add(this.DH);
            this.Controls.Add(this.BTN_FR);
            this.Controls.Add(this.BTN_ES);
            this.Controls.Add(this.BTN_IT);
            this.Controls.Add(this.BTN_NL);
            this.Name = "LanguageChooserForm";
            this.Text = "CheckList";
            this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// InitializeComponent assigns these fields; the buttons' ImageIndex values 0 to 5 pick
		/// flags from IL_flags in the order DE, EN, FR, ES, IT, NL.
		/// </summary>
		private OpenNETCF.Windows.Forms.Button2 BTN_NL;
		private System.Windows.Forms.ImageList IL_flags;
		private OpenNETCF.Windows.Forms.Button2 BTN_EN;
		private OpenNETCF.Windows.Forms.Button2 BTN_FR;
		private OpenNETCF.Windows.Forms.Button2 BTN_ES;
		private OpenNETCF.Windows.Forms.Button2 BTN_IT;
		private OpenNETCF.Windows.Forms.Button2 BTN_DE;
		private DialogHeader DH;
		
		/// <summary>
		/// Each handler stores its two-letter code and closes at once; hidden buttons cannot be
		/// clicked, so other products can only set DE or EN.
		/// </summary>
		private void BTN_DE_Click(object sender, System.EventArgs e)
		{
			CheckList_core.ConfigManager.SetLanguage("DE");
			Close();
		}
		
		private void BTN_EN_Click(object sender, System.EventArgs e)
		{
			CheckList_core.ConfigManager.SetLanguage("EN");
			Close();
		}
		private void BTN_FR_Click(object sender, System.EventArgs e)
		{
			CheckList_core.ConfigManager.SetLanguage("FR");
			Close();
		}
		
		private void BTN_ES_Click(object sender, System.EventArgs e)
		{
			CheckList_core.ConfigManager.SetLanguage("ES");
			Close();
		}
		
		private void BTN_IT_Click(object sender, System.EventArgs e)
		{
			CheckList_core.ConfigManager.SetLanguage("IT");
			Close();
		}
		
		private void BTN_NL_Click(object sender, System.EventArgs e)
		{
			CheckList_core.ConfigManager.SetLanguage("NL");
			Close();
		}
	}
}
