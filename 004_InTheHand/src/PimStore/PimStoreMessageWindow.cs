/*
 * Receives native change notifications on a hidden window and raises them as ItemAdded,
 * ItemChanged and ItemDeleted events for a PoomStore. When Utilities.IsMagneto is false, the
 * constructor opens the contacts database with a notification request aimed at this window and
 * maps its oid to the contact folder. Other databases are named on their first notification and
 * cached. WndProc splits messages into database notifications, whose folder comes from that table,
 * and PIM_ITEM_* codes, which carry the folder in LParam and can mark a change as local.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;
using InTheHand.WindowsCE;
using InTheHand.WindowsMobile.PocketOutlook;

namespace InTheHand.PimStore
{
	/// <summary>
	/// Summary description for PimStoreMessageWindow.
	/// </summary>
	internal class PimStoreMessageWindow : MessageWindow, IDisposable
	{
		/// <summary>
		/// The DB_CEOID_* codes are database notifications, and each PIM_ITEM_* code pairs created,
		/// deleted or changed with a local or remote origin. WndProc treats every code from
		/// PIM_ITEM_CREATED_LOCAL upward as the PIM_ITEM_* kind.
		/// </summary>
		private const int DB_CEOID_CREATED = 0x0401,
		DB_CEOID_RECORD_DELETED = 0x0403,
		DB_CEOID_CHANGED = 0x0406,
		PIM_ITEM_CREATED_LOCAL = 0x8100,
		PIM_ITEM_DELETED_LOCAL = 0x8101,
		PIM_ITEM_CHANGED_LOCAL = 0x8102,
		PIM_ITEM_CREATED_REMOTE = 0x8105,
		PIM_ITEM_DELETED_REMOTE = 0x8106,
		PIM_ITEM_CHANGED_REMOTE = 0x8107;


		[DllImport("coredll.dll", SetLastError=true)]
		private static extern uint CeOpenDatabaseEx(CEGuid pceguid, out int oidDbase, string tableName, uint sortProperty, int flags, byte[] notification);

		[DllImport("coredll.dll", SetLastError = true)]
		private static extern int CeOidGetInfoEx(CEGuid guid, int oid, byte[] poidInfo);

		[DllImport("coredll.dll", SetLastError = true)]
		private static extern int CloseHandle(uint hObject);

		private PoomStore parent;
		
		/// <summary>
		/// Handle returned by CeOpenDatabaseEx. It stays zero when IsMagneto is true, and Dispose
		/// closes it only when it is nonzero.
		/// </summary>
		private uint contactsHandle;
		/// <summary>
		/// Maps a database oid, the LParam of a database notification, to the FolderType that
		/// database holds.
		/// </summary>
		private System.Collections.Hashtable tables;

		private PimItemEventHandler _ItemAdded;
		private PimItemEventHandler _ItemChanged;
		private PimItemEventHandler _ItemDeleted;

		public PimStoreMessageWindow(InTheHand.WindowsMobile.PocketOutlook.PoomStore parent)
		{
			this.parent = parent;
			if(!Utilities.IsMagneto)
			{
				tables = new System.Collections.Hashtable();
				int contactsHandleOid;
				// Notification request for CeOpenDatabaseEx. Bytes 0-3 hold 24, bytes 4-7 hold
				// this window's handle, and the remaining twelve bytes stay zero.
				byte []buffer = new byte[20];
				BitConverter.GetBytes(24).CopyTo(buffer, 0);
				BitConverter.GetBytes((int)(this.Hwnd)).CopyTo(buffer, 4);
				this.contactsHandle = CeOpenDatabaseEx(parent.volume.Guid, out contactsHandleOid, "Contacts Database", 0, 0, buffer);
				tables.Add(contactsHandleOid, FolderType.Contact);
			}
			Text = "   ";
		}

		public new string Text
		{
			get
			{
				// Holds 64 UTF-16 characters. GetWindowText returns a character count, so a
				// 3-character title decodes 6 bytes.
				byte[] buffer = new byte[128];
				int length = NativeMethods.GetWindowText(Hwnd, buffer, 64);

				return System.Text.Encoding.Unicode.GetString(buffer, 0, length * 2);
			}
			set
			{
				NativeMethods.SetWindowText(Hwnd, value);
			}
		}
		

		protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message m)
		{
			if (m.Msg > NativeMethods.WM_USER)
			{
				// In this range WParam is the record oid and LParam is the oid of the database the
				// record belongs to.
				if (m.Msg < PIM_ITEM_CREATED_LOCAL)
				{
					PimItemEventArgs args = new PimItemEventArgs((int)m.WParam, 0);
					byte[] buffer = new byte[128];
					int hdbase = m.LParam.ToInt32();
					// A database not yet in the table is named once through CeOidGetInfoEx and
					// cached, so later notifications from it skip the native call.
					if (!tables.ContainsKey(hdbase))
					{
						CeOidGetInfoEx(parent.volume.Guid, ((int)m.LParam), buffer);

						// The name is read as 32 UTF-16 characters starting at byte 8 of the info
						// buffer, then cut at the first null character.
						string c = System.Text.Encoding.Unicode.GetString(buffer, 8, 64);
						c = c.Substring(0, c.IndexOf('\0'));
						// Only the appointments and tasks databases are added here; any other name
						// leaves the oid without an entry.
						switch (c)
						{
							case "Appointments Database":
								tables.Add(hdbase, InTheHand.WindowsMobile.PocketOutlook.FolderType.Calendar);
								break;
							case "Tasks Database":
								tables.Add(hdbase, InTheHand.WindowsMobile.PocketOutlook.FolderType.Task);
								break;
						}
					}
					args.folder = (InTheHand.WindowsMobile.PocketOutlook.FolderType)tables[hdbase];
					switch (m.Msg)
					{
						case DB_CEOID_CREATED:
							OnItemAdded(args);
							break;
						case DB_CEOID_CHANGED:
							OnItemChanged(args);
							break;
						case DB_CEOID_RECORD_DELETED:
							OnItemDeleted(args);
							break;
						default:
							break;
					}
				}
				else
				{
					// For PIM_ITEM_* codes the folder is the low 16 bits of LParam, cast through
					// short; for example, an LParam of 0x00010003 gives folder value 3. Local
					// codes set args.local and then raise the same event as the matching remote
					// code.
					PimItemEventArgs args = new PimItemEventArgs((int)m.WParam, (FolderType)(short)m.LParam.ToInt32());
					switch (m.Msg)
					{
						case PIM_ITEM_CREATED_LOCAL:
							args.local = true;
							OnItemAdded(args);
							break;
						case PIM_ITEM_CREATED_REMOTE:
							OnItemAdded(args);
							break;
						case PIM_ITEM_CHANGED_LOCAL:
							args.local = true;
							OnItemChanged(args);
							break;
						case PIM_ITEM_CHANGED_REMOTE:
							OnItemChanged(args);
							break;
						case PIM_ITEM_DELETED_LOCAL:
							args.local = true;
							OnItemDeleted(args);
							break;
						case PIM_ITEM_DELETED_REMOTE:
							OnItemDeleted(args);
							break;
						default:
							break;
					}
				}
			}
			base.WndProc (ref m);
		}

		/// <summary>
		/// Raises the <see cref="E:ItemAdded"/> event.
		/// </summary>
		/// <param name="e">The <see cref="InTheHand.WindowsMobile.PocketOutlook.PimItemEventArgs"/> instance containing the event data.</param>
		protected void OnItemAdded(PimItemEventArgs e)
		{
			if (_ItemAdded != null)
			{
				_ItemAdded(this, e);
			}
		}

		/// <summary>
		/// Raises the <see cref="E:ItemChanged"/> event.
		/// </summary>
		/// <param name="e">The <see cref="InTheHand.WindowsMobile.PocketOutlook.PimItemEventArgs"/> instance containing the event data.</param>
		protected void OnItemChanged(PimItemEventArgs e)
		{
			if (_ItemChanged != null)
			{
				_ItemChanged(this, e);
			}
		}

		/// <summary>
		/// Raises the <see cref="E:ItemDeleted"/> event.
		/// </summary>
		/// <param name="e">The <see cref="InTheHand.WindowsMobile.PocketOutlook.PimItemEventArgs"/> instance containing the event data.</param>
		protected void OnItemDeleted(PimItemEventArgs e)
		{
			if (_ItemDeleted != null)
			{
				_ItemDeleted(this, e);
			}
		}

		public event PimItemEventHandler ItemAdded
		{
			add
			{
				lock (this)
				{
					this._ItemAdded = (InTheHand.WindowsMobile.PocketOutlook.PimItemEventHandler)Delegate.Combine(this._ItemAdded, value);
				}
			}
			remove
			{
				lock (this)
				{
					_ItemAdded = (InTheHand.WindowsMobile.PocketOutlook.PimItemEventHandler)Delegate.Remove(this._ItemAdded, value);
				}
			}
		}

		public event PimItemEventHandler ItemChanged
		{
			add
			{
				lock (this)
				{
					this._ItemChanged = (InTheHand.WindowsMobile.PocketOutlook.PimItemEventHandler)Delegate.Combine(this._ItemChanged, value);
				}
			}
			remove
			{
				lock (this)
				{
					this._ItemChanged = (InTheHand.WindowsMobile.PocketOutlook.PimItemEventHandler)Delegate.Remove(this._ItemChanged, value);
				}
			}
		}

		public event PimItemEventHandler ItemDeleted
		{
			add
			{
				lock (this)
				{
					this._ItemDeleted = (InTheHand.WindowsMobile.PocketOutlook.PimItemEventHandler)Delegate.Combine(this._ItemDeleted, value);
				}
			}
			remove
			{
				lock (this)
				{
					this._ItemDeleted = (InTheHand.WindowsMobile.PocketOutlook.PimItemEventHandler)Delegate.Remove(this._ItemDeleted, value);
				}
			}
		}

		/// <summary>
		/// Dispose
		/// </summary>
		public new void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases unmanaged resources and performs other cleanup operations before the
		/// <see cref="PimStoreMessageWindow"/> is reclaimed by garbage collection.
		/// </summary>
		~PimStoreMessageWindow()
		{
			Dispose(false);
		}

		/// <summary>
		/// Dispose
		/// </summary>
		protected void Dispose (bool disposing) 
		{
			// The handle is zeroed after closing, so a repeated Dispose does not close it twice.
			// base.Dispose runs on every call, whatever the value of disposing.
			if (contactsHandle != 0) 
			{
				CloseHandle(contactsHandle);
				contactsHandle = 0;
			}
			base.Dispose();
		}
	}
}
