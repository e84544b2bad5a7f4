// Stand-ins for InTheHand.WindowsMobile.PocketOutlook's session, its change notifications
// (PoomStore, through 004's PimStoreMessageWindow) and its mail accounts, over the device
// stand-ins (InTheHand.Device).
using System;
using System.Collections;
using InTheHand.Device;
using InTheHand.PimStore;
using InTheHand.WindowsCE;

namespace InTheHand.WindowsMobile.PocketOutlook
{
	public delegate void PimItemEventHandler(object sender, PimItemEventArgs e);

	public static class Utilities
	{
		/// <summary>True: the stand-in device is a Windows Mobile 5 device.</summary>
		public static bool IsMagneto
		{
			get { return true; }
		}
	}

	/// <summary>Logs on to the Pocket Outlook store with a window that receives its changes.</summary>
	internal class PoomStore : IDisposable
	{
		internal CEVolume volume = new CEVolume();
		private PimStoreMessageWindow window;

		public PoomStore()
		{
			window = new PimStoreMessageWindow(this);
			PimDatabase.Logon(window.Hwnd);
		}

		public PimStoreMessageWindow Window
		{
			get { return window; }
		}

		public void Dispose()
		{
			PimDatabase.Logoff(window.Hwnd);
			window.Dispose();
		}
	}

	public class OutlookSession : IDisposable
	{
		private TaskFolder tasks = new TaskFolder();
		private AppointmentFolder appointments = new AppointmentFolder();
		private PoomStore store;

		public TaskFolder Tasks
		{
			get { return tasks; }
		}

		public AppointmentFolder Appointments
		{
			get { return appointments; }
		}

		public EmailAccountCollection EmailAccounts
		{
			get { return new EmailAccountCollection(); }
		}

		private PimStoreMessageWindow Store
		{
			get
			{
				if (store == null) store = new PoomStore();
				return store.Window;
			}
		}

		public event PimItemEventHandler ItemAdded
		{
			add { Store.ItemAdded += value; }
			remove { Store.ItemAdded -= value; }
		}

		public event PimItemEventHandler ItemChanged
		{
			add { Store.ItemChanged += value; }
			remove { Store.ItemChanged -= value; }
		}

		public event PimItemEventHandler ItemDeleted
		{
			add { Store.ItemDeleted += value; }
			remove { Store.ItemDeleted -= value; }
		}

		public void Dispose()
		{
			if (store != null) store.Dispose();
			store = null;
		}
	}

	/// <summary>The mail accounts of the messaging store.</summary>
	public class EmailAccountCollection : IEnumerable
	{
		public int Count
		{
			get { return MessagingStore.Accounts.Count; }
		}

		public Account this[int index]
		{
			get { return new Account((MessagingAccount)MessagingStore.Accounts[index]); }
		}

		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < Count; i++) yield return this[i];
		}
	}

	/// <summary>The inbox of an account.</summary>
	public class InboxFolder : MessageFolder
	{
		public InboxFolder(Account account) : base(account, ((MessagingAccount)account.store).Inbox)
		{
		}
	}
}
