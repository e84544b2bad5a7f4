// Stand-in for the device's messaging store: accounts (with PR_DISPLAY_NAME), their inbox with a
// contents table, and the arrival of an SMS, which is stored in the SMS account's inbox and whose
// entry id is sent by WM_COPYDATA to every window titled MAPIMessageIntercept_<id>. Tests and the
// example play the device's part through it.
using System;
using System.Collections;
using InTheHand.MAPI;
using InTheHand.WindowsCE;

namespace InTheHand.Device
{
	public static class MessagingStore
	{
		private static int nextEntry = 0;
		private static Hashtable entries = new Hashtable();
		internal static ArrayList Accounts = new ArrayList(new object[] { new MessagingAccount("SMS") });

		internal static byte[] NewEntryId(object o)
		{
			byte[] id = BitConverter.GetBytes(0x4D415049L + ((long)++nextEntry << 32));
			lock (entries) entries[Convert.ToBase64String(id)] = o;
			return id;
		}

		internal static IMAPIProp Open(byte[] entryId)
		{
			lock (entries) return (IMAPIProp)entries[Convert.ToBase64String(entryId)];
		}

		/// <summary>An SMS arrives: it is stored, then the interceptors are told. Returns how many.</summary>
		public static int ReceiveSms(string from, string body)
		{
			MessageRecord message = new MessageRecord(from, body);
			((MessagingAccount)Accounts[0]).Inbox.messages.Add(message);
			ArrayList windows = NativeMethods.FindWindows("MAPIMessageIntercept_", false);
			foreach (IntPtr hwnd in windows)
				PimDatabase.SendCopyData(hwnd, 0, message.entryId);
			return windows.Count;
		}
	}

	internal class MessagingAccount : IMAPIProp
	{
		private string name;
		public FolderRecord Inbox;

		public MessagingAccount(string name)
		{
			this.name = name;
			Inbox = new FolderRecord();
		}

		public object GetProp(uint tag)
		{
			return tag == PropertyTags.PR_DISPLAY_NAME ? name : null;
		}
	}

	internal class FolderRecord : IMAPIFolder, IMAPITable
	{
		private byte[] entryId;
		public ArrayList messages = new ArrayList();

		public FolderRecord()
		{
			entryId = MessagingStore.NewEntryId(this);
		}

		public object GetProp(uint tag)
		{
			return tag == PropertyTags.PR_ENTRYID ? entryId : null;
		}

		public void GetContentsTable(uint flags, out IntPtr table)
		{
			table = InTheHand.Runtime.InteropServices.Marshal2.GetIUnknownForObject(this);
		}

		public void GetRowCount(uint flags, out uint count)
		{
			count = (uint)messages.Count;
		}
	}

	internal class MessageRecord : IMAPIProp
	{
		public byte[] entryId;
		private string from, body;

		public MessageRecord(string from, string body)
		{
			this.from = from;
			this.body = body;
			entryId = MessagingStore.NewEntryId(this);
		}

		public object GetProp(uint tag)
		{
			if (tag == PropertyTags.PR_BODY) return body;
			return tag == PropertyTags.PR_SENDER_NAME ? from : null;
		}
	}
}
