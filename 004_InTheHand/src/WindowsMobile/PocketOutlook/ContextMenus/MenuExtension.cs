using System;
using System.Runtime.InteropServices;
using InTheHand.Reflection;
using InTheHand.Win32;

namespace InTheHand.WindowsMobile.PocketOutlook.ContextMenus
{
	/// <summary>
	/// Represents a custom context-menu that is displayed when a contact is selected.
	/// </summary>
	/// <example>Context Menus
	/// <code>
	/// [MTAThread]
	/// static void Main()
	/// {	
	/// MenuExtension _Ext;
	/// _Ext = new MenuExtension("My Context Menu", ExtensibleMenu.Contact);
	/// _Ext.Click += new MenuExtensionEventHandler(_Ext_Click);
	/// }
	/// 
	/// static void _Ext_Click(object sender, MenuExtensionEventArgs e)
	/// {
	/// 	Contact _c =  (Contact)(e.SelectedItems[0]);
	/// 	Contact _c2 = new Contact();
	/// 	_c2.Birthday = _c.Birthday;
	/// 	_c2.Anniversary = _c.Anniversary;
	/// 	_c2.Categories = _c.Categories;
	/// 	_c2.Children = _c.Children;
	/// 	_c2.Close = _c.Close;
	/// 	_c2.Department = _c.Department;
	/// 	_c2.EmailAddress = _c.EmailAddress;
	/// 	_c2.EmailAddress2 = _c.EmailAddress2;
	/// 	_c2.EmailAddress3 = _c.EmailAddress3;
	/// 	_c2.Gender = _c.Gender;
	/// 	_c2.Hobbies = _c.Hobbies;
	/// 	_c2.HomeAddress = _c.HomeAddress;
	/// 	_c2.HomeFax = _c.HomeFax;
	/// 	_c2.HomeTelephoneNumber = _c.HomeTelephoneNumber;
	/// 	_c2.MailingAddression = _c.MailingAddress;
	/// 	_c2.Personal = _c.Personal;
	/// 	_c2.Spouse = _c.Spouse;
	/// 	_c2.Yomifirstname = _c.Yomifirstname;
	/// 	_c2.Yomilastname = _c.Yomilastname;
	/// 	_c2.City = _c.City;
	/// 	_c2.Company = _c.Company;
	/// 	_c2.PersonalWebPage = _c.PersonalWebPage;
	/// 	_c2.CellTelephoneNumber = _c.CellTelephoneNumber;
	/// 	_c2.Save();
	/// 	MessageBox.Show("Contact duplicated successfully", "Contact Duplicator");
	/// }
	/// </code>
	/// </example>
	public class MenuExtension : IApplicationLauncher, IDisposable
	{
		/// <summary>
		/// Each extension is a subkey of this HKLM key, named by its launch id: a GUID for
		/// transient registrations or the caller's id for persistent ones.
		/// </summary>
		const string registryBase = @"SOFTWARE\InTheHand\MenuExtensions\";

		private ExtensibleMenu menu;
		private MenuMessageWindow messageWindow;
		private MenuExtensionEventHandler _Click;
		private string applicationLaunchId;
		/// <summary>
		/// Set only by Construct. When true, the message window is created on a shared background
		/// pump thread instead of the calling thread.
		/// </summary>
		private bool useCustomMessagePump = false;
		/// <summary>
		/// A persistent key outlives this object. A transient key is deleted when the last Click
		/// handler is removed or on disposal.
		/// </summary>
		private bool persistent = false;
		private string applicationToLaunch;
		private string applicationArguments = "";
		private string text;

		/// <summary>
		/// Initializes a new instance of the <see cref="MenuExtension"/> class.
		/// </summary>
		public MenuExtension()
		{
			text = string.Empty;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="MenuExtension"/> class.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="menu">The menu.</param>
		public MenuExtension(string text, ExtensibleMenu menu)
		{
			this.text = text;
			this.menu = menu;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MenuExtension"/> class.
		/// </summary>
		/// <param name="applicationLaunchId">The application launch id.</param>
		public MenuExtension(string applicationLaunchId)
		{
			applicationArguments = "";
			Construct(applicationLaunchId, true);
		} 

		/// <summary>
		/// Raises the <see cref="E:Click"/> event.
		/// </summary>
		/// <param name="e">The <see cref="InTheHand.WindowsMobile.PocketOutlook.ContextMenus.MenuExtensionEventArgs"/> instance containing the event data.</param>
		protected void OnClick(MenuExtensionEventArgs e)
		{
			if (_Click != null)
			{
				_Click(this, e);
			}
		}

		/// <summary>
		/// Occurs when a user has selected this custom context-menu.
		/// </summary>
		public event MenuExtensionEventHandler Click
		{
			// The window and the transient registration are created only on the first
			// subscription, so an extension with no handlers never appears in the menu.
			add
			{
				_Click += value;
				
				if (this.messageWindow == null)
				{
					messageWindow = MenuMessageWindow.Create(useCustomMessagePump);
					messageWindow.MenuClicked += new MenuExtensionEventHandler(this.MessageWindow_MenuClicked);
					// RegisterTransient must run before the title is set, because it is what
					// assigns applicationLaunchId.
					if (!persistent)
					{
						this.RegisterTransient();
					}
					// The title is MenuMessageWindow.WindowPrefix followed by the launch id, so
					// each registration maps to exactly one window.
					messageWindow.Text = "MenuExtension_" + applicationLaunchId;
				}
			}
			remove
			{
				_Click -= value;

				// Once the last handler is gone, the window is released and a transient
				// registration is deleted. Persistent keys stay.
				if (_Click == null && messageWindow != null)
				{
					messageWindow.Dispose();
					messageWindow = null;

					if (!persistent && this.ApplicationLaunchId != null)
					{
						Unregister(applicationLaunchId);
						applicationLaunchId = null;
					}
				}
			}
		}
		
		#region IApplicationLauncher Members

		/// <summary>
		/// Disables the application launcher.
		/// </summary>
		public void DisableApplicationLauncher()
		{
			// Only applies when an id exists. The persistent key is replaced by a transient one
			// under a new GUID, so ApplicationLaunchId changes.
			if (this.applicationLaunchId != null)
			{
				Unregister(this.applicationLaunchId);
				this.RegisterTransient();
				if (this.messageWindow != null)
				{
					this.messageWindow.Text = "MenuExtension_" + applicationLaunchId;
				}
			}			
		}

		/// <summary>
		/// Enables the application launcher.
		/// </summary>
		/// <param name="applicationLaunchId">The application launch id.</param>
		public void EnableApplicationLauncher(string applicationLaunchId)
		{
			// The command written is the CodeBase of the entry assembly.
			this.EnableApplicationLauncher(applicationLaunchId, Assembly2.GetEntryAssembly().GetName().CodeBase, string.Empty);
		}

		/// <summary>
		/// Enables the application launcher.
		/// </summary>
		/// <param name="applicationLaunchId">The application launch id.</param>
		/// <param name="applicationFileName">Name of the application file.</param>
		public void EnableApplicationLauncher(string applicationLaunchId, string applicationFileName)
		{
			this.EnableApplicationLauncher(applicationLaunchId, applicationFileName, string.Empty);
		}

		/// <summary>
		/// Enables the application launcher.
		/// </summary>
		/// <param name="applicationLaunchId">The application launch id.</param>
		/// <param name="applicationFileName">Name of the application file.</param>
		/// <param name="arguments">The arguments.</param>
		public void EnableApplicationLauncher(string applicationLaunchId, string applicationFileName, string arguments)
		{
			if (applicationLaunchId == null)
			{
				throw new ArgumentNullException("applicationLaunchId", "applicationLaunchId cannot be null.");
			}
			
			// The old and target keys are deleted first, so RegisterPersistent writes into an
			// empty key and no stale Command or Params value survives. Unregister throws
			// ApplicationLauncherEnableException if a deletion fails.
			if (!this.persistent && this.ApplicationLaunchId != null && MenuExtension.IsApplicationLauncherEnabled(this.ApplicationLaunchId))
			{
				Unregister(this.ApplicationLaunchId);
			}
			
			if (MenuExtension.IsApplicationLauncherEnabled(this.ApplicationLaunchId))
			{
				Unregister(this.ApplicationLaunchId);
			}
			
			if (MenuExtension.IsApplicationLauncherEnabled(applicationLaunchId))
			{
				Unregister(applicationLaunchId);
			}
			
			this.RegisterPersistent(applicationLaunchId, applicationFileName, arguments);
			if (this.messageWindow != null)
			{
				this.messageWindow.Text = "MenuExtension_" + applicationLaunchId;
			}
		}

		/// <summary>
		/// Determines whether the application launcher is enabled.
		/// </summary>
		/// <param name="applicationLaunchId">The application launch id.</param>
		/// <returns>
		/// 	<c>true</c> if [is application launcher enabled] [the specified application launch id]; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsApplicationLauncherEnabled(string applicationLaunchId)
		{
			// A null id returns false. Only the key's existence is checked, not its values.
			if (applicationLaunchId != null)
			{
				RegistryKey reg = Registry.LocalMachine.OpenSubKey(MenuExtension.registryBase + applicationLaunchId);
				if (reg != null)
				{
					reg.Close();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Gets the application arguments.
		/// </summary>
		/// <value>The application arguments.</value>
		public string ApplicationArguments
		{
			get
			{
				return applicationArguments;
			}
		}

		/// <summary>
		/// Gets the application launch id.
		/// </summary>
		/// <value>The application launch id.</value>
		public string ApplicationLaunchId
		{
			get
			{
				return applicationLaunchId;
			}
		}

		/// <summary>
		/// Gets the application to launch.
		/// </summary>
		/// <value>The application to launch.</value>
		public string ApplicationToLaunch
		{
			get
			{
				return applicationToLaunch;
			}
		}

		/// <summary>
		/// Gets or sets the text.
		/// </summary>
		/// <value>The text.</value>
		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		} 
		#endregion
		
		/// <summary>
		/// The key passed in is closed here, so callers must not use it afterwards. A null or empty
		/// file name or argument string leaves Command or Params unwritten and the matching field
		/// unchanged. The menu text goes into the key's default value.
		/// </summary>
		private void Register(RegistryKey root, string applicationFileName, string arguments)
		{
			if (root != null)
			{
				if (applicationFileName != null && applicationFileName.Length != 0)
				{
					this.applicationToLaunch = applicationFileName;
					root.SetValue("Command", applicationFileName);
				}
				root.SetValue("Menu", (int)(menu));
				root.SetValue(string.Empty, text);
				if (arguments != null && arguments.Length != 0)
				{
					this.applicationArguments = arguments;
					root.SetValue("Params", arguments);
				}
				root.Close();
			}
		}

		/// <summary>
		/// The id and the persistent flag are set before the values are written, so they stay set
		/// even if writing fails.
		/// </summary>
		private void RegisterPersistent(string applicationLaunchId, string applicationFileName, string arguments)
		{
			RegistryKey root = Registry.LocalMachine.CreateSubKey(registryBase);
			this.applicationLaunchId = applicationLaunchId;
			RegistryKey app = root.CreateSubKey(applicationLaunchId);
			this.persistent = true;
			this.Register(app, applicationFileName, arguments);
			root.Close();
		}
		
		/// <summary>
		/// Every call uses a new GUID, so a transient id is never reused across registrations.
		/// </summary>
		private void RegisterTransient()
		{
			RegistryKey root = Registry.LocalMachine.CreateSubKey(registryBase);
			Guid launchId = Guid2.NewGuid();
			this.applicationLaunchId = launchId.ToString();
			RegistryKey app = root.CreateSubKey(applicationLaunchId);
			this.persistent = false;
			this.Register(app, null, null);
			root.Close();
		}

		private void Construct(string applicationLaunchId)
		{
			this.Construct(applicationLaunchId, true);
		}

		/// <summary>
		/// Throws when no key exists for the id. Marking the object persistent means disposing it
		/// leaves the existing key in place.
		/// </summary>
		private void Construct(string applicationLaunchId, bool useFormThread)
		{
			this.useCustomMessagePump = !useFormThread;
			if (!MenuExtension.IsApplicationLauncherEnabled(applicationLaunchId))
			{
				throw new ApplicationLauncherEnableException();
			}
			this.Load(applicationLaunchId);
			this.persistent = true;
		}

		/// <summary>
		/// Values missing from the key keep their current field values. The id is stored only if
		/// the key could be opened.
		/// </summary>
		private void Load(string applicationLaunchId)
		{
			RegistryKey app = Registry.LocalMachine.OpenSubKey(registryBase + applicationLaunchId);
			if (app != null)
			{
				object s = app.GetValue("Command");
				if (s != null)
				{
					this.applicationToLaunch = (string)s;
				}
				s = app.GetValue("Params");
				if (s != null)
				{
					this.applicationArguments = (string)s;
				}
				s = app.GetValue("");
				if (s != null)
				{
					this.text = s.ToString();
				}
				s = app.GetValue("Menu");
				if (s != null)
				{
					this.menu = (ExtensibleMenu)(int)s;
				}
				app.Close();
				this.applicationLaunchId = applicationLaunchId;
			}
		}

		/// <summary>
		/// Any exception while opening the root or deleting the subkey surfaces as
		/// ApplicationLauncherEnableException.
		/// </summary>
		private static void Unregister(string applicationLaunchId)
		{
			RegistryKey root = null;
			try
			{
				root = Registry.LocalMachine.OpenSubKey(registryBase);
				root.DeleteSubKey(applicationLaunchId, true);
				root.Close();
			}
			catch (Exception)
			{
				if (root != null) root.Close();
				throw new ApplicationLauncherEnableException();
			}
		}

		/// <summary>
		/// Re-raises the window's event with this extension as the sender.
		/// </summary>
		private void MessageWindow_MenuClicked(object sender, MenuExtensionEventArgs e)
		{
			if (_Click != null)
			{
				_Click(this, e);
			}
		}
		
		#region IDisposable Members

		/// <summary>
		/// Releases unmanaged resources and performs other cleanup operations before the
		/// <see cref="MenuExtension"/> is reclaimed by garbage collection.
		/// </summary>
		~MenuExtension()
		{
			// The finalizer also deletes a transient registry key, so an undisposed transient
			// extension is removed on collection.
			this.Dispose(false);
		}

		/// <summary>
		/// Dispose
		/// </summary>
		protected void Dispose(bool disposing)
		{
			// Persistent registrations are intentionally kept. Only transient ones are removed.
			if (!persistent && this.ApplicationLaunchId != null)
			{
				Unregister(this.applicationLaunchId);
			}
			if (messageWindow != null)
			{
				messageWindow.Dispose();
			}
		}


		/// <summary>
		/// Removes a transient registration and releases the message window.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);	
			System.GC.SuppressFinalize(this);
		}		

		#endregion
	}
}
