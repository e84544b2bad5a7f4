using System.Drawing;
using System.Windows.Forms;

namespace CheckList_WM
{
	/// <summary>
	/// Custom control class.
	/// Creating a new set of classes which will only be used as substitutions to standard message boxes allow multilingual user interface for
	/// those standard windows.
	/// </summary>
	public class DialogHeader : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label LB_Message;
		
		public DialogHeader()
		{
			// This call is required by the Win Form Designer.
			InitializeComponent();
		}
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.LB_Message = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LB_Message
            // 
            this.LB_Message.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.LB_Message.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LB_Message.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.LB_Message.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LB_Message.Location = new System.Drawing.Point(0, 0);
            this.LB_Message.Name = "LB_Message";
            this.LB_Message.Size = new System.Drawing.Size(556, 16);
            // 
            // DialogHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.LB_Message);
            this.Name = "DialogHeader";
            this.Size = new System.Drawing.Size(556, 16);
            this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Routes Text to the inner label so that assigning it, as the language dialog does, shows
		/// the string in the header bar; the base Text is never stored.
		/// </summary>
		public override string Text
		{
			get { return LB_Message.Text; }
			set { LB_Message.Text = value; }
		}
	}
}
