/*
 * Shows a modal dialog with two tabs, one with product details and one for entering an unlock key,
 * laid out for portrait, landscape or square screens. The constructor stores the product data and
 * builds the portrait layout. The resize handler then sorts the screen into one of the three
 * shapes, tears the controls down and rebuilds them with the matching layout method, then fills
 * them through RedesignForm, which ends by calling RearrangeForm. RearrangeForm also runs on every
 * focus gain and sets up the registration tab according to whether RPN is null. A matching key
 * stores the accepted code in RegCode, clears RPN and redraws that tab, so the caller can read
 * RegCode after ShowDialog returns.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DorsaVia.Windows.Forms.PPC
{
	/// <summary>
	/// Summary description for AboutForm.
	/// </summary>
	public class AboutForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every layout method replaces this with a new menu that has no items and assigns it to
		/// Menu; the resize handler disposes the previous one before the rebuild.
		/// </summary>
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label copyright_label;
		private System.Windows.Forms.Label product_label;
		/// <summary>
		/// Index 0 is the about page and index 1 the registration page, in the order every layout
		/// adds them; RedesignForm relies on that order for the tab captions and for removing the
		/// registration tab.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage about_page;
		private System.Windows.Forms.TabPage registration_page;
		private System.Windows.Forms.PictureBox toplogo_image;
		private System.Windows.Forms.Label version_label;
		private System.Windows.Forms.Label infotext_label;
		/// <summary>
		/// Each layout limits this box to 5 characters; the click handler trims its text before
		/// checking it.
		/// </summary>
		private System.Windows.Forms.TextBox regcode_textbox;
		private System.Windows.Forms.Label register_label;
		private System.Windows.Forms.Button register_button;
		/// <summary>
		/// After a successful unlock the click handler turns this input panel off if it is enabled.
		/// </summary>
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		private System.Windows.Forms.Panel reg_panel;
		private System.Windows.Forms.Label ownername_label;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Loaded from the form's resources and hidden by every layout; RedesignForm shows it only
		/// for the PL_OTA variant, where it replaces customversion_label.
		/// </summary>
		private System.Windows.Forms.PictureBox PB_pllogo;
		private System.Windows.Forms.Label customversion_label;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox producticon_image;

		/// <summary>
		/// Constructor arguments kept so that RedesignForm can refill the newly created controls
		/// after each rebuild.
		/// </summary>
		private System.Drawing.Image prodiconimage;
		private string version;
		private string prodname;
		private string customversion;

		/// <summary>
		/// Null marks the product as unlocked: RearrangeForm then shows the registered state, and a
		/// successful unlock sets this to null. A non-null value is passed with username to
		/// RPNCodeEvaluator.CalculateCode to get the expected key.
		/// </summary>
		private string RPN;
		/// <summary>
		/// Appended to the buy link, and only for the PL variant.
		/// </summary>
		private string PL_id;
		/// <summary>
		/// Language code used for every text lookup; for the PL variant it also picks the buy link
		/// by ES, IT, NL or FR, and any other value keeps the default link.
		/// </summary>
		private string lang;
		/// <summary>
		/// Shown on the registration tab and fed into the key calculation; an empty string hides
		/// key entry and shows the owner-information prompt instead.
		/// </summary>
		private string username;
		
		/// <summary>
		/// 0 matches none of the values the resize handler computes (1 to 3), so the handler's
		/// first call always rebuilds and runs RedesignForm, even though the constructor has
		/// already built the portrait layout.
		/// </summary>
		private int orientation = 0;
		
		/// <summary>
		/// The register code is accessable from outside the class.
		/// After calling the ShowDialog (Modal-Dialog)-method it
		/// can be checked, if the right code was entered right now.
		/// </summary>
		public string RegCode = "";

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Stores the arguments, loads the localizations before any text lookup, then builds the
		/// portrait layout. The labels keep the layout's initial texts at this point; they are
		/// filled only when the resize handler runs RedesignForm.
		/// </summary>
		public AboutForm(string productname, string version_long, System.Drawing.Image iconimage, string customversion, string PL_id, string RPN, string lang, string username)
		{
			prodiconimage = iconimage;
			prodname = productname;
			version = version_long;
			this.RPN = RPN;
			this.lang = lang;
			this.username = username;
			this.PL_id = PL_id;
			this.customversion = customversion;
			LanguageManagerClass.LoadLocalizations();
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent_PORTRAIT();

			// Set after the layout call, because that call assigns its own caption.
			this.Text = prodname;
		}
		
		/// <summary>
		/// Rearranges labels in the about-page an registration tab.
		/// </summary>
		private void RedesignForm()
		{
			//about page labels
			product_label.Text = prodname;
			version_label.Text = version;
			// The banner comes from GraphicsManagerClass by key, while the PL logo comes from the
			// form's resources.
			toplogo_image.Image = GraphicsManagerClass.GetImage("AboutForm.about_topimage");
			producticon_image.Image = prodiconimage;
			// The colon is added outside the lookup, so each translation holds only the bare
			// words.
			label1.Text = LanguageManagerClass.GetText(this.lang, "Unlock key") + ":";
			register_button.Text = LanguageManagerClass.GetText(this.lang, "Unlock");
			
			//tabs
			tabControl1.TabPages[0].Text = LanguageManagerClass.GetText(this.lang, "About");
			// Must run before RemoveAt(1) below: once the page is removed, index 1 no longer
			// exists for the PL_OTA variant.
			tabControl1.TabPages[1].Text = LanguageManagerClass.GetText(this.lang, "Registration");
			
			// The year range ends at the current year from the device clock, read on each
			// redesign; the second line is the translated rights notice.
			this.copyright_label.Text = "Copyright 2005-" + System.DateTime.Today.Year + " DorsaVia\n" + LanguageManagerClass.GetText(lang, "All rights reserved.");
			// The PL_OTA variant drops the registration tab and shows the logo in place of the
			// website text; every other value, including PL, keeps both tabs and gets the website
			// text.
			if ( customversion.CompareTo("PL_OTA") == 0 )
			{
				// The removed page is not disposed here, so its controls still exist and
				// RearrangeForm below can still set them, although they are no longer shown.
				tabControl1.TabPages.RemoveAt(1);

				this.customversion_label.Visible = false;
				this.PB_pllogo.Visible = true;
			}
			else
			{
				// Two lines: a translated prefix, then the website that LanguageManagerClass
				// returns for the language.
				customversion_label.Text = LanguageManagerClass.GetText(lang, "Visit us at") + "\n" + LanguageManagerClass.GetWebsite(this.lang);
			}
			
			// Runs last so that the registration texts use the same language; it is also the only
			// part that runs again on a focus gain.
			this.RearrangeForm();
		}

		/// <summary>
		/// Rearranges labels in the about-page an registration tab.
		/// </summary>
		private void RearrangeForm()
		{
			// Set before the branch so that the owner name shows in both states; the
			// empty-username case below overwrites it with a warning.
			this.ownername_label.Text = this.username;
			
			// Null RPN is the unlocked state: the entry controls are hidden and the status line
			// says full version, except for PL_OTA, which shows a fixed web address instead.
			if (this.RPN == null)
			{
				if ( customversion.CompareTo("PL_OTA") == 0 )
				{
					this.register_label.Text = "http://reseller-de.example";
				}
				else
				{
					this.register_label.Text = LanguageManagerClass.GetText(this.lang, "Unlocked Full Version");
				}
				this.label2.Text = LanguageManagerClass.GetText(this.lang, "This product is registered for");
				this.register_label.ForeColor = Color.FromArgb(175, 175, 175);
				// After these four lines only the header and the owner name stay visible on the
				// registration tab; the panel remains but all its children are hidden.
				infotext_label.Visible = false;
				this.register_button.Visible = false;
				this.regcode_textbox.Visible = false;
				this.label1.Visible = false;
			}
			else
			{
				if ( customversion.CompareTo("PL_OTA") == 0 )
				{
					this.register_label.Text = "http://reseller-de.example";
				}
				else
				{
					this.register_label.Text = LanguageManagerClass.GetText(this.lang, "Restricted Demo Version");
					this.register_label.ForeColor = Color.Red;
				}
				
				// The demo header uses future tense, while the unlocked branch uses past tense on
				// the same label.
				this.label2.Text = LanguageManagerClass.GetText(lang, "This product will be registered for");
				this.infotext_label.Visible = true;
				// Break between the instruction and the buy line: one line break on square screens
				// such as 240x240, and two on any other shape, landscape included.
				String temp_infotext = "\n\n";
				
				if (Screen.PrimaryScreen.Bounds.Width == Screen.PrimaryScreen.Bounds.Height)
					temp_infotext = "\n";
				

				// Only the PL variant builds a reseller link ending in PL_id. The language checks
				// are separate ifs, but lang can equal at most one code, so at most one of them
				// replaces the default. Example: lang IT gives the Italian base plus PL_id, while
				// EN keeps the default base.
				if ( customversion.CompareTo("PL") == 0 )
				{
					string accessoriesurl = "http://reseller-de.example/" + this.PL_id;
					if (lang.CompareTo("ES") == 0)
						accessoriesurl = "http://reseller-es.example/" + this.PL_id;
					if (lang.CompareTo("IT") == 0)
						accessoriesurl = "http://reseller-it.example/" + this.PL_id;
					if (lang.CompareTo("NL") == 0)
						accessoriesurl = "http://reseller-nl.example/" + this.PL_id;
					if (lang.CompareTo("FR") == 0)
						accessoriesurl = "http://reseller-fr.example/" + this.PL_id;

					this.infotext_label.Text = LanguageManagerClass.GetText(this.lang, "Please enter the acquired unlock key and approve your input with the unlock-button.") + temp_infotext + LanguageManagerClass.GetText(this.lang, "Buy at") + " " + accessoriesurl;
				}
				else
				{
					// Every other variant, PL_OTA included, points buyers to the website for the
					// language.
					this.infotext_label.Text = LanguageManagerClass.GetText(this.lang, "Please enter the acquired unlock key and approve your input with the unlock-button.") + temp_infotext + LanguageManagerClass.GetText(this.lang, "Buy at") + " " + LanguageManagerClass.GetWebsite(this.lang);
				}

				// Runs after the info text is built and replaces it; without an owner name no key
				// entry is offered, and the click handler derives the expected key from username.
				if ( this.username.CompareTo("") == 0 )
				{
					this.label2.Visible = false;
					this.regcode_textbox.Visible = false;
					this.label1.Visible = false;
					this.register_button.Visible = false;
					this.ownername_label.Text = LanguageManagerClass.GetText(this.lang, "OWNERINFORMATION NOT SET!");
					this.infotext_label.Text = LanguageManagerClass.GetText(this.lang, "For registrating this product, you need to set your owner information. You can set this data at \"Start->Settings->Personal->Owner Information\".");
				}
				else
				{
					// All four are set visible explicitly, so that their state depends only on the
					// current username and not on an earlier pass.
					this.label2.Visible = true;
					this.regcode_textbox.Visible = true;
					this.label1.Visible = true;
					this.register_button.Visible = true;
				}

			}
		}



		/// <summary>
		/// Re-applies only the registration state on each focus gain, not the full redesign, so the
		/// texts set by RedesignForm stay as they are.
		/// </summary>
		private void AboutForm_GotFocus(object sender, System.EventArgs e)
		{
			RearrangeForm();
		}

		/// <summary>
		/// Blank or whitespace-only input does nothing. Otherwise the trimmed text must equal the
		/// code computed from username and RPN. A mismatch clears the box for another try; a match
		/// stores the code, clears RPN and redraws the tab in the unlocked state, which hides this
		/// button.
		/// </summary>
		private void register_button_Click(object sender, System.EventArgs e)
		{
			if ( this.regcode_textbox.Text.Trim().Length > 0 )
			{
				// Computed on each click rather than kept in a field, so the expected key is never
				// stored on the form until it has been matched.
				string calculatedcode = RPNCodeEvaluator.CalculateCode(this.username, this.RPN);
				// Only the input is trimmed; the computed code is compared exactly as returned.
				if ( this.regcode_textbox.Text.Trim().CompareTo(calculatedcode) != 0 )
				{
					MessageBox.Show(LanguageManagerClass.GetText(this.lang, "You entered key is invalid! Please try again."), LanguageManagerClass.GetText(this.lang, "Failed!"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					
					// Clearing and refocusing lets the user type the key again straight away.
					this.regcode_textbox.Text = "";
					this.regcode_textbox.Focus();
				}
				else
				{
					//Registrierungsinfo
					MessageBox.Show(LanguageManagerClass.GetText(this.lang, "Thank you for registering this product!"), LanguageManagerClass.GetText(this.lang, "Thank you!"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					
					// Storing the computed value, which here equals the trimmed input, is what the
					// caller reads after ShowDialog; RegCode stays empty when no key matched.
					this.RegCode = calculatedcode;

					//Registrierung im Programm (dieser Instanz) aufheben
					this.RPN = null;

					//pruefen ob eine SIP aktiv und diese deaktivieren (falls nicht OWNER)
					try
					{
						// Any exception from the input panel is swallowed, so the unlock still
						// completes and the tab is still redrawn.
						if (this.inputPanel1.Enabled == true)
							this.inputPanel1.Enabled = false;
					}
					catch (Exception)
					{
					}

					//Gibt die Formulare im Registrierungs-Tab neu aus
					this.RearrangeForm();
				}
			}
		}

		/// <summary>
		/// Sorts the screen, not the form, by PrimaryScreen bounds: equal sides give 3, wider than
		/// high gives 2, and anything else gives 1. Example: 240x320 gives 1, 320x240 gives 2 and
		/// 240x240 gives 3. When the shape class has not changed, the current controls are left as
		/// they are.
		/// </summary>
		private void AboutForm_Resize(object sender, System.EventArgs e)
		{
			int new_orientation = 0;
			
			if (Screen.PrimaryScreen.Bounds.Width == Screen.PrimaryScreen.Bounds.Height)
			{
				new_orientation = 3;
			}
			else if (Screen.PrimaryScreen.Bounds.Width > Screen.PrimaryScreen.Bounds.Height)
			{
				new_orientation = 2;
			}
			else
			{
				new_orientation = 1;
			}

			// This comparison keeps repeated Resize events for the same shape from rebuilding the
			// form every time.
			if (new_orientation != this.orientation)
			{
				// Every layout method creates a fresh instance of each control and adds new ones
				// to the form, so the old tab control and top image must be removed first or both
				// sets would sit on the form at once. Anything typed or selected in the old
				// controls is lost at this point. The old controls, menu and input panel are
				// disposed, and the form's handlers detached, since the layout attaches them again.
				this.Resize -= new System.EventHandler(this.AboutForm_Resize);
				this.GotFocus -= new System.EventHandler(this.AboutForm_GotFocus);
				this.tabControl1.Dispose();
				this.toplogo_image.Dispose();
				this.mainMenu1.Dispose();
				this.inputPanel1.Dispose();
				this.Controls.Clear();
				// The checks above yield only 1, 2 or 3 and each has a case, so exactly one layout
				// runs.
				switch (new_orientation)
				{
					case 1:
						InitializeComponent_PORTRAIT();
						break;
					case 2:
						InitializeComponent_LANDSCAPE();
						break;
					case 3:
						InitializeComponent_SQUARE();
						break;
				}
				
				// Stored only after the rebuild, so later comparisons test against the layout that
				// was actually applied.
				orientation = new_orientation;
				// The rebuild set the caption back to the designer's "AboutForm".
				this.Text = prodname;
				// The logo docks to the bottom, so docking sets its width from the page and only
				// the 31-pixel height takes effect.
				this.PB_pllogo.Size = new Size(0, 31);
				// Example: on a 240-wide screen the 74x20 button becomes 74x21; screens 320 or
				// more wide keep 20.
				if ( Screen.PrimaryScreen.Bounds.Width < 320 )
				{
					//fix for 240x240
					register_button.Size = new System.Drawing.Size(register_button.Size.Width, register_button.Size.Height + 1);
				}

				// Fills the new controls last, after the sizes are final; without this call they
				// would keep the layout's initial texts.
				RedesignForm();
			}

		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on explicit disposal; base.Dispose runs in both cases.
			if( disposing )
			{
				// The field starts as null, so the check protects the call when no container was
				// assigned.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
			this.copyright_label = new System.Windows.Forms.Label();
			this.product_label = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.about_page = new System.Windows.Forms.TabPage();
			this.producticon_image = new System.Windows.Forms.PictureBox();
			this.customversion_label = new System.Windows.Forms.Label();
			this.PB_pllogo = new System.Windows.Forms.PictureBox();
			this.register_label = new System.Windows.Forms.Label();
			this.version_label = new System.Windows.Forms.Label();
			this.registration_page = new System.Windows.Forms.TabPage();
			this.infotext_label = new System.Windows.Forms.Label();
			this.reg_panel = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.regcode_textbox = new System.Windows.Forms.TextBox();
			this.register_button = new System.Windows.Forms.Button();
			this.ownername_label = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.toplogo_image = new System.Windows.Forms.PictureBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.tabControl1.SuspendLayout();
			this.about_page.SuspendLayout();
			this.registration_page.SuspendLayout();
			this.reg_panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// copyright_label
			// 
			this.copyright_label.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.copyright_label.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.copyright_label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(175)), ((System.Byte)(175)));
			this.copyright_label.Location = new System.Drawing.Point(0, 173);
			this.copyright_label.Name = "copyright_label";
			this.copyright_label.Size = new System.Drawing.Size(240, 28);
			this.copyright_label.Text = "(C)2005-2006 DorsaVia Erika Muster - Alle Rechte vorbehalten";
			this.copyright_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// product_label
			// 
			this.product_label.BackColor = System.Drawing.Color.White;
			this.product_label.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.product_label.ForeColor = System.Drawing.Color.Black;
			this.product_label.Location = new System.Drawing.Point(5, 7);
			this.product_label.Name = "product_label";
			this.product_label.Size = new System.Drawing.Size(240, 20);
			this.product_label.Text = "PRODUCT";
			this.product_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.about_page);
			this.tabControl1.Controls.Add(this.registration_page);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 44);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(240, 224);
			this.tabControl1.TabIndex = 8;
			// 
			// about_page
			// 
			this.about_page.BackColor = System.Drawing.Color.White;
			this.about_page.Controls.Add(this.producticon_image);
			this.about_page.Controls.Add(this.customversion_label);
			this.about_page.Controls.Add(this.PB_pllogo);
			this.about_page.Controls.Add(this.register_label);
			this.about_page.Controls.Add(this.copyright_label);
			this.about_page.Controls.Add(this.version_label);
			this.about_page.Controls.Add(this.product_label);
			this.about_page.Location = new System.Drawing.Point(0, 0);
			this.about_page.Name = "about_page";
			this.about_page.Size = new System.Drawing.Size(240, 201);
			this.about_page.Text = "Über";
			// 
			// producticon_image
			// 
			this.producticon_image.Location = new System.Drawing.Point(109, 52);
			this.producticon_image.Name = "producticon_image";
			this.producticon_image.Size = new System.Drawing.Size(32, 32);
			this.producticon_image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			// 
			// customversion_label
			// 
			this.customversion_label.BackColor = System.Drawing.Color.White;
			this.customversion_label.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.customversion_label.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.customversion_label.ForeColor = System.Drawing.Color.Black;
			this.customversion_label.Location = new System.Drawing.Point(0, 97);
			this.customversion_label.Name = "customversion_label";
			this.customversion_label.Size = new System.Drawing.Size(240, 30);
			this.customversion_label.Text = "CUSTOM VERSION LABEL";
			this.customversion_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// PB_pllogo
			// 
			this.PB_pllogo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.PB_pllogo.Image = ((System.Drawing.Image)(resources.GetObject("PB_pllogo.Image")));
			this.PB_pllogo.Location = new System.Drawing.Point(0, 127);
			this.PB_pllogo.Name = "PB_pllogo";
			this.PB_pllogo.Size = new System.Drawing.Size(240, 31);
			this.PB_pllogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.PB_pllogo.Visible = false;
			// 
			// register_label
			// 
			this.register_label.BackColor = System.Drawing.Color.White;
			this.register_label.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.register_label.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.register_label.ForeColor = System.Drawing.Color.Black;
			this.register_label.Location = new System.Drawing.Point(0, 158);
			this.register_label.Name = "register_label";
			this.register_label.Size = new System.Drawing.Size(240, 15);
			this.register_label.Text = "Freigeschaltete Vollversion";
			this.register_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// version_label
			// 
			this.version_label.BackColor = System.Drawing.Color.White;
			this.version_label.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.version_label.ForeColor = System.Drawing.Color.Black;
			this.version_label.Location = new System.Drawing.Point(5, 27);
			this.version_label.Name = "version_label";
			this.version_label.Size = new System.Drawing.Size(240, 26);
			this.version_label.Text = "VERSION";
			this.version_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// registration_page
			// 
			this.registration_page.BackColor = System.Drawing.Color.White;
			this.registration_page.Controls.Add(this.infotext_label);
			this.registration_page.Controls.Add(this.reg_panel);
			this.registration_page.Controls.Add(this.ownername_label);
			this.registration_page.Controls.Add(this.label2);
			this.registration_page.Location = new System.Drawing.Point(0, 0);
			this.registration_page.Name = "registration_page";
			this.registration_page.Size = new System.Drawing.Size(312, 118);
			this.registration_page.Text = "Registrierung";
			// 
			// infotext_label
			// 
			this.infotext_label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.infotext_label.Location = new System.Drawing.Point(0, 62);
			this.infotext_label.Name = "infotext_label";
			this.infotext_label.Size = new System.Drawing.Size(312, 56);
			this.infotext_label.Text = "Infotext";
			this.infotext_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// reg_panel
			// 
			this.reg_panel.Controls.Add(this.label1);
			this.reg_panel.Controls.Add(this.regcode_textbox);
			this.reg_panel.Controls.Add(this.register_button);
			this.reg_panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.reg_panel.Location = new System.Drawing.Point(0, 30);
			this.reg_panel.Name = "reg_panel";
			this.reg_panel.Size = new System.Drawing.Size(312, 32);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(110, 19);
			this.label1.Text = "Freischaltschlüssel:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// regcode_textbox
			// 
			this.regcode_textbox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.regcode_textbox.Location = new System.Drawing.Point(113, 5);
			this.regcode_textbox.MaxLength = 5;
			this.regcode_textbox.Name = "regcode_textbox";
			this.regcode_textbox.Size = new System.Drawing.Size(49, 21);
			this.regcode_textbox.TabIndex = 1;
			// 
			// register_button
			// 
			this.register_button.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(175)), ((System.Byte)(175)));
			this.register_button.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.register_button.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(25)), ((System.Byte)(25)));
			this.register_button.Location = new System.Drawing.Point(161, 5);
			this.register_button.Name = "register_button";
			this.register_button.Size = new System.Drawing.Size(74, 20);
			this.register_button.TabIndex = 2;
			this.register_button.Text = "Freischalten";
			this.register_button.Click += new System.EventHandler(this.register_button_Click);
			// 
			// ownername_label
			// 
			this.ownername_label.Dock = System.Windows.Forms.DockStyle.Top;
			this.ownername_label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.ownername_label.Location = new System.Drawing.Point(0, 15);
			this.ownername_label.Name = "ownername_label";
			this.ownername_label.Size = new System.Drawing.Size(312, 15);
			this.ownername_label.Text = "Erika Muster";
			this.ownername_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(312, 15);
			this.label2.Text = "Dieses Produkt wird registriert für:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// toplogo_image
			// 
			this.toplogo_image.Dock = System.Windows.Forms.DockStyle.Top;
			this.toplogo_image.Location = new System.Drawing.Point(0, 0);
			this.toplogo_image.Name = "toplogo_image";
			this.toplogo_image.Size = new System.Drawing.Size(240, 44);
			// 
			// AboutForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(225)), ((System.Byte)(225)));
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.toplogo_image);
			this.Menu = this.mainMenu1;
			this.Name = "AboutForm";
			this.Text = "AboutForm";
			this.Resize += new System.EventHandler(this.AboutForm_Resize);
			this.GotFocus += new System.EventHandler(this.AboutForm_GotFocus);
			this.tabControl1.ResumeLayout(false);
			this.about_page.ResumeLayout(false);
			this.registration_page.ResumeLayout(false);
			this.reg_panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
											
		#region QVGA-Hack
		/// <summary>
		/// Builds the 240x188 layout for square screens. The product icon sits at the top right
		/// (203 + 32 = 235, five pixels from the edge) instead of centred, and the about page is
		/// 121 high instead of 201. Like the other layout methods, it creates a new instance of
		/// every control, the menu and the input panel, wires the click, resize and focus handlers,
		/// and leaves the texts for RedesignForm to replace.
		/// </summary>
		private void InitializeComponent_SQUARE()
		{
			// Used only to load the PL logo image from the form's resources.
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
			this.copyright_label = new System.Windows.Forms.Label();
			this.product_label = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.about_page = new System.Windows.Forms.TabPage();
			this.producticon_image = new System.Windows.Forms.PictureBox();
			this.customversion_label = new System.Windows.Forms.Label();
			this.PB_pllogo = new System.Windows.Forms.PictureBox();
			this.register_label = new System.Windows.Forms.Label();
			this.version_label = new System.Windows.Forms.Label();
			this.registration_page = new System.Windows.Forms.TabPage();
			this.infotext_label = new System.Windows.Forms.Label();
			this.reg_panel = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.regcode_textbox = new System.Windows.Forms.TextBox();
			this.register_button = new System.Windows.Forms.Button();
			this.ownername_label = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.toplogo_image = new System.Windows.Forms.PictureBox();
			// A new menu and input panel on every build; the resize handler disposes the previous
			// ones before calling this.
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			// Layout is suspended on each container while the docking properties are set, and
			// resumed at the end without forcing an immediate pass.
			this.tabControl1.SuspendLayout();
			this.about_page.SuspendLayout();
			this.registration_page.SuspendLayout();
			this.reg_panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// copyright_label
			// 
			this.copyright_label.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.copyright_label.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.copyright_label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(175)), ((System.Byte)(175)));
			this.copyright_label.Location = new System.Drawing.Point(0, 93);
			this.copyright_label.Name = "copyright_label";
			this.copyright_label.Size = new System.Drawing.Size(240, 28);
			// Initial text only; RedesignForm replaces it, as it does every other text in this
			// layout.
			this.copyright_label.Text = "(C)2005-2006 DorsaVia Erika Muster - Alle Rechte vorbehalten";
			this.copyright_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// product_label
			// 
			this.product_label.BackColor = System.Drawing.Color.White;
			this.product_label.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.product_label.ForeColor = System.Drawing.Color.Black;
			this.product_label.Location = new System.Drawing.Point(0, 0);
			this.product_label.Name = "product_label";
			this.product_label.Size = new System.Drawing.Size(240, 20);
			this.product_label.Text = "PRODUCT";
			this.product_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.about_page);
			this.tabControl1.Controls.Add(this.registration_page);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 44);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 144 = 188 client height minus the 44-pixel top image; Fill docking gives the tabs
			// whatever the image leaves.
			this.tabControl1.Size = new System.Drawing.Size(240, 144);
			this.tabControl1.TabIndex = 8;
			// 
			// about_page
			// 
			this.about_page.BackColor = System.Drawing.Color.White;
			this.about_page.Controls.Add(this.producticon_image);
			this.about_page.Controls.Add(this.customversion_label);
			this.about_page.Controls.Add(this.PB_pllogo);
			this.about_page.Controls.Add(this.register_label);
			this.about_page.Controls.Add(this.copyright_label);
			this.about_page.Controls.Add(this.version_label);
			this.about_page.Controls.Add(this.product_label);
			this.about_page.Location = new System.Drawing.Point(0, 0);
			this.about_page.Name = "about_page";
			// 23 pixels less than the tab control, as in every layout (121 of 144 here, 201 of 224
			// in portrait).
			this.about_page.Size = new System.Drawing.Size(240, 121);
			this.about_page.Text = "Über";
			// 
			// producticon_image
			// 
			this.producticon_image.Location = new System.Drawing.Point(203, 5);
			this.producticon_image.Name = "producticon_image";
			this.producticon_image.Size = new System.Drawing.Size(32, 32);
			this.producticon_image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			// 
			// customversion_label
			// 
			this.customversion_label.BackColor = System.Drawing.Color.White;
			this.customversion_label.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.customversion_label.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.customversion_label.ForeColor = System.Drawing.Color.Black;
			this.customversion_label.Location = new System.Drawing.Point(0, 9);
			this.customversion_label.Name = "customversion_label";
			this.customversion_label.Size = new System.Drawing.Size(240, 30);
			this.customversion_label.Text = "CUSTOM VERSION LABEL";
			this.customversion_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// PB_pllogo
			// 
			this.PB_pllogo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.PB_pllogo.Image = ((System.Drawing.Image)(resources.GetObject("PB_pllogo.Image")));
			this.PB_pllogo.Location = new System.Drawing.Point(0, 47);
			this.PB_pllogo.Name = "PB_pllogo";
			this.PB_pllogo.Size = new System.Drawing.Size(240, 31);
			this.PB_pllogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			// Hidden here in every layout; RedesignForm shows it only for PL_OTA.
			this.PB_pllogo.Visible = false;
			// 
			// register_label
			// 
			this.register_label.BackColor = System.Drawing.Color.White;
			this.register_label.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.register_label.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.register_label.ForeColor = System.Drawing.Color.Black;
			this.register_label.Location = new System.Drawing.Point(0, 78);
			this.register_label.Name = "register_label";
			this.register_label.Size = new System.Drawing.Size(240, 15);
			this.register_label.Text = "Freigeschaltete Vollversion";
			this.register_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// version_label
			// 
			this.version_label.BackColor = System.Drawing.Color.White;
			this.version_label.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.version_label.ForeColor = System.Drawing.Color.Black;
			this.version_label.Location = new System.Drawing.Point(0, 20);
			this.version_label.Name = "version_label";
			this.version_label.Size = new System.Drawing.Size(240, 20);
			this.version_label.Text = "VERSION";
			this.version_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// registration_page
			// 
			this.registration_page.BackColor = System.Drawing.Color.White;
			this.registration_page.Controls.Add(this.infotext_label);
			this.registration_page.Controls.Add(this.reg_panel);
			this.registration_page.Controls.Add(this.ownername_label);
			this.registration_page.Controls.Add(this.label2);
			this.registration_page.Location = new System.Drawing.Point(0, 0);
			this.registration_page.Name = "registration_page";
			// 232 wide here, against 312 in the other two layouts; Fill docking sizes the page
			// from the tab control anyway.
			this.registration_page.Size = new System.Drawing.Size(232, 118);
			this.registration_page.Text = "Registrierung";
			// 
			// infotext_label
			// 
			this.infotext_label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.infotext_label.Location = new System.Drawing.Point(0, 62);
			this.infotext_label.Name = "infotext_label";
			this.infotext_label.Size = new System.Drawing.Size(232, 56);
			this.infotext_label.Text = "Infotext";
			this.infotext_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// reg_panel
			// 
			this.reg_panel.Controls.Add(this.label1);
			this.reg_panel.Controls.Add(this.regcode_textbox);
			this.reg_panel.Controls.Add(this.register_button);
			// Top-docked controls on this page stack from the top in the reverse of their add
			// order: label2 takes 0 to 15, the owner name 15 to 30, this panel 30 to 62, and the
			// Fill info text takes 62 to 118.
			this.reg_panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.reg_panel.Location = new System.Drawing.Point(0, 30);
			this.reg_panel.Name = "reg_panel";
			this.reg_panel.Size = new System.Drawing.Size(232, 32);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(110, 19);
			this.label1.Text = "Freischaltschlüssel:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// regcode_textbox
			// 
			this.regcode_textbox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.regcode_textbox.Location = new System.Drawing.Point(113, 5);
			// At most 5 characters can be typed, so a key typed by hand is never longer than that.
			this.regcode_textbox.MaxLength = 5;
			this.regcode_textbox.Name = "regcode_textbox";
			this.regcode_textbox.Size = new System.Drawing.Size(49, 21);
			this.regcode_textbox.TabIndex = 1;
			// 
			// register_button
			// 
			this.register_button.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(175)), ((System.Byte)(175)));
			this.register_button.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.register_button.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(25)), ((System.Byte)(25)));
			this.register_button.Location = new System.Drawing.Point(161, 5);
			this.register_button.Name = "register_button";
			this.register_button.Size = new System.Drawing.Size(74, 20);
			this.register_button.TabIndex = 2;
			this.register_button.Text = "Freischalten";
			// Attached to the newly created button on every build, so unlocking still works after
			// a rotation.
			this.register_button.Click += new System.EventHandler(this.register_button_Click);
			// 
			// ownername_label
			// 
			this.ownername_label.Dock = System.Windows.Forms.DockStyle.Top;
			this.ownername_label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.ownername_label.Location = new System.Drawing.Point(0, 15);
			this.ownername_label.Name = "ownername_label";
			this.ownername_label.Size = new System.Drawing.Size(232, 15);
			this.ownername_label.Text = "Erika Muster";
			this.ownername_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(232, 15);
			this.label2.Text = "Dieses Produkt wird registriert für:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// toplogo_image
			// 
			this.toplogo_image.Dock = System.Windows.Forms.DockStyle.Top;
			this.toplogo_image.Location = new System.Drawing.Point(0, 0);
			this.toplogo_image.Name = "toplogo_image";
			this.toplogo_image.Size = new System.Drawing.Size(240, 44);
			// 
			// AboutForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(225)), ((System.Byte)(225)));
			this.ClientSize = new System.Drawing.Size(240, 188);
			// The Fill control is added before the Top-docked image, so the image takes its 44
			// pixels first and the tabs fill the rest.
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.toplogo_image);
			this.Menu = this.mainMenu1;
			this.Name = "AboutForm";
			this.Text = "AboutForm";
			// These subscriptions depend on the resize handler removing the old ones first;
			// otherwise every rotation would add one more call per event.
			this.Resize += new System.EventHandler(this.AboutForm_Resize);
			this.GotFocus += new System.EventHandler(this.AboutForm_GotFocus);
			this.tabControl1.ResumeLayout(false);
			this.about_page.ResumeLayout(false);
			this.registration_page.ResumeLayout(false);
			this.reg_panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Builds the 320x188 layout for screens wider than high. The control tree is the same as
		/// in the square layout, but the about page uses 320-pixel widths, the icon sits at 282 so
		/// its 32 pixels end 6 from the right edge, and the version label is 26 high instead of 20.
		/// </summary>
		private void InitializeComponent_LANDSCAPE()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
			this.copyright_label = new System.Windows.Forms.Label();
			this.product_label = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.about_page = new System.Windows.Forms.TabPage();
			this.producticon_image = new System.Windows.Forms.PictureBox();
			this.customversion_label = new System.Windows.Forms.Label();
			this.PB_pllogo = new System.Windows.Forms.PictureBox();
			this.register_label = new System.Windows.Forms.Label();
			this.version_label = new System.Windows.Forms.Label();
			this.registration_page = new System.Windows.Forms.TabPage();
			this.infotext_label = new System.Windows.Forms.Label();
			this.reg_panel = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.regcode_textbox = new System.Windows.Forms.TextBox();
			this.register_button = new System.Windows.Forms.Button();
			this.ownername_label = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.toplogo_image = new System.Windows.Forms.PictureBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.tabControl1.SuspendLayout();
			this.about_page.SuspendLayout();
			this.registration_page.SuspendLayout();
			this.reg_panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// copyright_label
			// 
			this.copyright_label.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.copyright_label.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.copyright_label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(175)), ((System.Byte)(175)));
			this.copyright_label.Location = new System.Drawing.Point(0, 93);
			this.copyright_label.Name = "copyright_label";
			this.copyright_label.Size = new System.Drawing.Size(320, 28);
			this.copyright_label.Text = "(C)2005-2006 DorsaVia Erika Muster - Alle Rechte vorbehalten";
			this.copyright_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// product_label
			// 
			this.product_label.BackColor = System.Drawing.Color.White;
			this.product_label.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.product_label.ForeColor = System.Drawing.Color.Black;
			this.product_label.Location = new System.Drawing.Point(0, 6);
			this.product_label.Name = "product_label";
			this.product_label.Size = new System.Drawing.Size(320, 20);
			this.product_label.Text = "PRODUCT";
			this.product_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.about_page);
			this.tabControl1.Controls.Add(this.registration_page);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 44);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 320x144: the 188 client height minus the 44-pixel banner, as in the square layout.
			this.tabControl1.Size = new System.Drawing.Size(320, 144);
			this.tabControl1.TabIndex = 8;
			// 
			// about_page
			// 
			this.about_page.BackColor = System.Drawing.Color.White;
			this.about_page.Controls.Add(this.producticon_image);
			this.about_page.Controls.Add(this.customversion_label);
			this.about_page.Controls.Add(this.PB_pllogo);
			this.about_page.Controls.Add(this.register_label);
			this.about_page.Controls.Add(this.copyright_label);
			this.about_page.Controls.Add(this.version_label);
			this.about_page.Controls.Add(this.product_label);
			this.about_page.Location = new System.Drawing.Point(0, 0);
			this.about_page.Name = "about_page";
			this.about_page.Size = new System.Drawing.Size(320, 121);
			this.about_page.Text = "Über";
			// 
			// producticon_image
			// 
			this.producticon_image.Location = new System.Drawing.Point(282, 6);
			this.producticon_image.Name = "producticon_image";
			this.producticon_image.Size = new System.Drawing.Size(32, 32);
			this.producticon_image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			// 
			// customversion_label
			// 
			this.customversion_label.BackColor = System.Drawing.Color.White;
			this.customversion_label.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.customversion_label.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.customversion_label.ForeColor = System.Drawing.Color.Black;
			this.customversion_label.Location = new System.Drawing.Point(0, 9);
			this.customversion_label.Name = "customversion_label";
			this.customversion_label.Size = new System.Drawing.Size(320, 30);
			this.customversion_label.Text = "CUSTOM VERSION LABEL";
			this.customversion_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// PB_pllogo
			// 
			this.PB_pllogo.Dock = System.Windows.Forms.DockStyle.Bottom;
			// Same resource key as in the other layouts, so all three show the same logo.
			this.PB_pllogo.Image = ((System.Drawing.Image)(resources.GetObject("PB_pllogo.Image")));
			this.PB_pllogo.Location = new System.Drawing.Point(0, 47);
			this.PB_pllogo.Name = "PB_pllogo";
			this.PB_pllogo.Size = new System.Drawing.Size(320, 31);
			this.PB_pllogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.PB_pllogo.Visible = false;
			// 
			// register_label
			// 
			this.register_label.BackColor = System.Drawing.Color.White;
			this.register_label.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.register_label.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.register_label.ForeColor = System.Drawing.Color.Black;
			this.register_label.Location = new System.Drawing.Point(0, 78);
			this.register_label.Name = "register_label";
			this.register_label.Size = new System.Drawing.Size(320, 15);
			this.register_label.Text = "Freigeschaltete Vollversion";
			this.register_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// version_label
			// 
			this.version_label.BackColor = System.Drawing.Color.White;
			this.version_label.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.version_label.ForeColor = System.Drawing.Color.Black;
			this.version_label.Location = new System.Drawing.Point(0, 26);
			this.version_label.Name = "version_label";
			this.version_label.Size = new System.Drawing.Size(320, 26);
			this.version_label.Text = "VERSION";
			this.version_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// registration_page
			// 
			this.registration_page.BackColor = System.Drawing.Color.White;
			this.registration_page.Controls.Add(this.infotext_label);
			this.registration_page.Controls.Add(this.reg_panel);
			this.registration_page.Controls.Add(this.ownername_label);
			this.registration_page.Controls.Add(this.label2);
			this.registration_page.Location = new System.Drawing.Point(0, 0);
			this.registration_page.Name = "registration_page";
			// The registration page and its children use 312 widths here, as in portrait; Fill and
			// Top docking stretch them to the actual page.
			this.registration_page.Size = new System.Drawing.Size(312, 118);
			this.registration_page.Text = "Registrierung";
			// 
			// infotext_label
			// 
			this.infotext_label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.infotext_label.Location = new System.Drawing.Point(0, 62);
			this.infotext_label.Name = "infotext_label";
			this.infotext_label.Size = new System.Drawing.Size(312, 56);
			this.infotext_label.Text = "Infotext";
			this.infotext_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// reg_panel
			// 
			this.reg_panel.Controls.Add(this.label1);
			this.reg_panel.Controls.Add(this.regcode_textbox);
			this.reg_panel.Controls.Add(this.register_button);
			this.reg_panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.reg_panel.Location = new System.Drawing.Point(0, 30);
			this.reg_panel.Name = "reg_panel";
			this.reg_panel.Size = new System.Drawing.Size(312, 32);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(110, 19);
			this.label1.Text = "Freischaltschlüssel:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// regcode_textbox
			// 
			this.regcode_textbox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.regcode_textbox.Location = new System.Drawing.Point(113, 5);
			this.regcode_textbox.MaxLength = 5;
			this.regcode_textbox.Name = "regcode_textbox";
			this.regcode_textbox.Size = new System.Drawing.Size(49, 21);
			this.regcode_textbox.TabIndex = 1;
			// 
			// register_button
			// 
			this.register_button.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(175)), ((System.Byte)(175)));
			this.register_button.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.register_button.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(25)), ((System.Byte)(25)));
			this.register_button.Location = new System.Drawing.Point(161, 5);
			this.register_button.Name = "register_button";
			this.register_button.Size = new System.Drawing.Size(74, 20);
			this.register_button.TabIndex = 2;
			this.register_button.Text = "Freischalten";
			// Rewired for the new button, as in every layout.
			this.register_button.Click += new System.EventHandler(this.register_button_Click);
			// 
			// ownername_label
			// 
			this.ownername_label.Dock = System.Windows.Forms.DockStyle.Top;
			this.ownername_label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.ownername_label.Location = new System.Drawing.Point(0, 15);
			this.ownername_label.Name = "ownername_label";
			this.ownername_label.Size = new System.Drawing.Size(312, 15);
			this.ownername_label.Text = "Erika Muster";
			this.ownername_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(312, 15);
			this.label2.Text = "Dieses Produkt wird registriert für:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// toplogo_image
			// 
			this.toplogo_image.Dock = System.Windows.Forms.DockStyle.Top;
			this.toplogo_image.Location = new System.Drawing.Point(0, 0);
			this.toplogo_image.Name = "toplogo_image";
			this.toplogo_image.Size = new System.Drawing.Size(320, 44);
			// 
			// AboutForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(225)), ((System.Byte)(225)));
			// 320 wide to match the landscape screen class; the resize handler runs this only when
			// width is greater than height.
			this.ClientSize = new System.Drawing.Size(320, 188);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.toplogo_image);
			this.Menu = this.mainMenu1;
			this.Name = "AboutForm";
			this.Text = "AboutForm";
			this.Resize += new System.EventHandler(this.AboutForm_Resize);
			this.GotFocus += new System.EventHandler(this.AboutForm_GotFocus);
			this.tabControl1.ResumeLayout(false);
			this.about_page.ResumeLayout(false);
			this.registration_page.ResumeLayout(false);
			this.reg_panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Builds the 240x268 layout that the constructor uses and that the resize handler picks
		/// for screens higher than wide. The icon is centred below the title at (109, 52), the tab
		/// control gets 224 = 268 - 44 pixels, and the about page gets 201. Its customversion label
		/// is 50 high, against 30 in the other layouts.
		/// </summary>
		private void InitializeComponent_PORTRAIT()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
			this.copyright_label = new System.Windows.Forms.Label();
			this.product_label = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.about_page = new System.Windows.Forms.TabPage();
			this.producticon_image = new System.Windows.Forms.PictureBox();
			this.customversion_label = new System.Windows.Forms.Label();
			this.PB_pllogo = new System.Windows.Forms.PictureBox();
			this.register_label = new System.Windows.Forms.Label();
			this.version_label = new System.Windows.Forms.Label();
			this.registration_page = new System.Windows.Forms.TabPage();
			this.infotext_label = new System.Windows.Forms.Label();
			this.reg_panel = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.regcode_textbox = new System.Windows.Forms.TextBox();
			this.register_button = new System.Windows.Forms.Button();
			this.ownername_label = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.toplogo_image = new System.Windows.Forms.PictureBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.tabControl1.SuspendLayout();
			this.about_page.SuspendLayout();
			this.registration_page.SuspendLayout();
			this.reg_panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// copyright_label
			// 
			this.copyright_label.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.copyright_label.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.copyright_label.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(175)), ((System.Byte)(175)));
			this.copyright_label.Location = new System.Drawing.Point(0, 173);
			this.copyright_label.Name = "copyright_label";
			this.copyright_label.Size = new System.Drawing.Size(240, 28);
			this.copyright_label.Text = "(C)2005-2006 DorsaVia Erika Muster - Alle Rechte vorbehalten";
			this.copyright_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// product_label
			// 
			this.product_label.BackColor = System.Drawing.Color.White;
			this.product_label.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.product_label.ForeColor = System.Drawing.Color.Black;
			this.product_label.Location = new System.Drawing.Point(5, 7);
			this.product_label.Name = "product_label";
			this.product_label.Size = new System.Drawing.Size(240, 20);
			this.product_label.Text = "PRODUCT";
			this.product_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.about_page);
			this.tabControl1.Controls.Add(this.registration_page);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 44);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 224 = 268 client height minus the 44-pixel banner.
			this.tabControl1.Size = new System.Drawing.Size(240, 224);
			this.tabControl1.TabIndex = 8;
			// 
			// about_page
			// 
			this.about_page.BackColor = System.Drawing.Color.White;
			this.about_page.Controls.Add(this.producticon_image);
			this.about_page.Controls.Add(this.customversion_label);
			this.about_page.Controls.Add(this.PB_pllogo);
			this.about_page.Controls.Add(this.register_label);
			this.about_page.Controls.Add(this.copyright_label);
			this.about_page.Controls.Add(this.version_label);
			this.about_page.Controls.Add(this.product_label);
			this.about_page.Location = new System.Drawing.Point(0, 0);
			this.about_page.Name = "about_page";
			this.about_page.Size = new System.Drawing.Size(240, 201);
			this.about_page.Text = "Über";
			// 
			// producticon_image
			// 
			this.producticon_image.Location = new System.Drawing.Point(109, 52);
			this.producticon_image.Name = "producticon_image";
			this.producticon_image.Size = new System.Drawing.Size(32, 32);
			this.producticon_image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			// 
			// customversion_label
			// 
			this.customversion_label.BackColor = System.Drawing.Color.White;
			this.customversion_label.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.customversion_label.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.customversion_label.ForeColor = System.Drawing.Color.Black;
			this.customversion_label.Location = new System.Drawing.Point(0, 97);
			this.customversion_label.Name = "customversion_label";
			// The only height that differs from the other layouts for this label, giving its
			// two-line website text more room in portrait.
			this.customversion_label.Size = new System.Drawing.Size(240, 50);
			this.customversion_label.Text = "CUSTOM VERSION LABEL";
			this.customversion_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// PB_pllogo
			// 
			this.PB_pllogo.Dock = System.Windows.Forms.DockStyle.Bottom;
			// Loaded again on each portrait build, because the resize handler disposes the old
			// controls before rebuilding.
			this.PB_pllogo.Image = ((System.Drawing.Image)(resources.GetObject("PB_pllogo.Image")));
			this.PB_pllogo.Location = new System.Drawing.Point(0, 127);
			this.PB_pllogo.Name = "PB_pllogo";
			this.PB_pllogo.Size = new System.Drawing.Size(240, 31);
			this.PB_pllogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.PB_pllogo.Visible = false;
			// 
			// register_label
			// 
			this.register_label.BackColor = System.Drawing.Color.White;
			this.register_label.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.register_label.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.register_label.ForeColor = System.Drawing.Color.Black;
			this.register_label.Location = new System.Drawing.Point(0, 158);
			this.register_label.Name = "register_label";
			this.register_label.Size = new System.Drawing.Size(240, 15);
			this.register_label.Text = "Freigeschaltete Vollversion";
			this.register_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// version_label
			// 
			this.version_label.BackColor = System.Drawing.Color.White;
			this.version_label.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.version_label.ForeColor = System.Drawing.Color.Black;
			this.version_label.Location = new System.Drawing.Point(5, 27);
			this.version_label.Name = "version_label";
			this.version_label.Size = new System.Drawing.Size(240, 26);
			this.version_label.Text = "VERSION";
			this.version_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// registration_page
			// 
			this.registration_page.BackColor = System.Drawing.Color.White;
			this.registration_page.Controls.Add(this.infotext_label);
			this.registration_page.Controls.Add(this.reg_panel);
			this.registration_page.Controls.Add(this.ownername_label);
			this.registration_page.Controls.Add(this.label2);
			this.registration_page.Location = new System.Drawing.Point(0, 0);
			this.registration_page.Name = "registration_page";
			this.registration_page.Size = new System.Drawing.Size(312, 118);
			this.registration_page.Text = "Registrierung";
			// 
			// infotext_label
			// 
			this.infotext_label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.infotext_label.Location = new System.Drawing.Point(0, 62);
			this.infotext_label.Name = "infotext_label";
			this.infotext_label.Size = new System.Drawing.Size(312, 56);
			this.infotext_label.Text = "Infotext";
			this.infotext_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// reg_panel
			// 
			this.reg_panel.Controls.Add(this.label1);
			this.reg_panel.Controls.Add(this.regcode_textbox);
			this.reg_panel.Controls.Add(this.register_button);
			this.reg_panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.reg_panel.Location = new System.Drawing.Point(0, 30);
			this.reg_panel.Name = "reg_panel";
			this.reg_panel.Size = new System.Drawing.Size(312, 32);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(110, 19);
			this.label1.Text = "Freischaltschlüssel:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// regcode_textbox
			// 
			this.regcode_textbox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.regcode_textbox.Location = new System.Drawing.Point(113, 5);
			this.regcode_textbox.MaxLength = 5;
			this.regcode_textbox.Name = "regcode_textbox";
			this.regcode_textbox.Size = new System.Drawing.Size(49, 21);
			this.regcode_textbox.TabIndex = 1;
			// 
			// register_button
			// 
			this.register_button.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(175)), ((System.Byte)(175)));
			this.register_button.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.register_button.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(25)), ((System.Byte)(25)));
			this.register_button.Location = new System.Drawing.Point(161, 5);
			this.register_button.Name = "register_button";
			this.register_button.Size = new System.Drawing.Size(74, 20);
			this.register_button.TabIndex = 2;
			this.register_button.Text = "Freischalten";
			// Rewired for the new button, so the handler works after the constructor build and
			// after any later rebuild.
			this.register_button.Click += new System.EventHandler(this.register_button_Click);
			// 
			// ownername_label
			// 
			this.ownername_label.Dock = System.Windows.Forms.DockStyle.Top;
			this.ownername_label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.ownername_label.Location = new System.Drawing.Point(0, 15);
			this.ownername_label.Name = "ownername_label";
			this.ownername_label.Size = new System.Drawing.Size(312, 15);
			this.ownername_label.Text = "Erika Muster";
			this.ownername_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(312, 15);
			this.label2.Text = "Dieses Produkt wird registriert für:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// toplogo_image
			// 
			this.toplogo_image.Dock = System.Windows.Forms.DockStyle.Top;
			this.toplogo_image.Location = new System.Drawing.Point(0, 0);
			this.toplogo_image.Name = "toplogo_image";
			this.toplogo_image.Size = new System.Drawing.Size(240, 44);
			// 
			// AboutForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(225)), ((System.Byte)(225)));
			this.ClientSize = new System.Drawing.Size(240, 268);
			// Same add order as in the other layouts, so the banner docks first and the tabs fill
			// below it.
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.toplogo_image);
			this.Menu = this.mainMenu1;
			this.Name = "AboutForm";
			this.Text = "AboutForm";
			// The constructor path attaches these for the first time; on later rebuilds the resize
			// handler has removed the earlier ones.
			this.Resize += new System.EventHandler(this.AboutForm_Resize);
			this.GotFocus += new System.EventHandler(this.AboutForm_GotFocus);
			this.tabControl1.ResumeLayout(false);
			this.about_page.ResumeLayout(false);
			this.registration_page.ResumeLayout(false);
			this.reg_panel.ResumeLayout(false);
			// Resumes without an immediate layout pass; on the resize path the handler then
			// adjusts the logo and button sizes before RedesignForm fills the texts.
			this.ResumeLayout(false);

		}
		#endregion
	}
}
