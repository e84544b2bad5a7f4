// Stand-in for the device's Pocket Outlook store: items kept in memory under their oids, change
// notifications (0x8100 added, 0x8101 deleted, 0x8102 changed; WParam = oid, LParam = folder
// type) sent to each logged-on window, and Pocket Outlook's context menu, which hands the
// selected items to the extensions registered for it. Tests and the example play the device's
// part through it.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Message = Microsoft.WindowsCE.Forms.Message;
using MessageWindow = Microsoft.WindowsCE.Forms.MessageWindow;
using InTheHand.Win32;
using InTheHand.WindowsCE;
using InTheHand.WindowsMobile.PocketOutlook;
using InTheHand.WindowsMobile.PocketOutlook.ContextMenus;

namespace InTheHand.Device
{
	public static class PimDatabase
	{
		private static ArrayList records = new ArrayList();
		private static ArrayList sessions = new ArrayList();
		private static int nextOid = 0;

		internal static void Logon(IntPtr hwnd)
		{
			lock (sessions) sessions.Add(hwnd);
		}

		internal static void Logoff(IntPtr hwnd)
		{
			lock (sessions) sessions.Remove(hwnd);
		}

		internal static PimRecord Find(int oid)
		{
			lock (records)
				foreach (PimRecord r in records)
					if (r.oid == oid) return r;
			return null;
		}

		internal static ArrayList Items(ItemType type)
		{
			ArrayList found = new ArrayList();
			lock (records)
				foreach (PimRecord r in records)
					if (r.type == type) found.Add(r);
			return found;
		}

		internal static void Save(PimRecord r)
		{
			int msg = 0x8102;
			lock (records)
			{
				if (!records.Contains(r))
				{
					r.oid = ++nextOid;
					records.Add(r);
					msg = 0x8100;
				}
			}
			Notify(msg, r);
		}

		internal static void Delete(PimRecord r)
		{
			lock (records)
			{
				if (!records.Contains(r)) return;
				records.Remove(r);
			}
			Notify(0x8101, r);
		}

		private static void Notify(int msg, PimRecord r)
		{
			FolderType folder = r.type == ItemType.Appointment ? FolderType.Calendar : r.type == ItemType.Contact ? FolderType.Contact : FolderType.Task;
			foreach (IntPtr hwnd in (ArrayList)sessions.Clone())
			{
				Message m = Message.Create(hwnd, msg, new IntPtr(r.oid), new IntPtr((int)folder));
				MessageWindow.SendMessage(ref m);
			}
		}

		/// <summary>
		/// The user chooses the menu item with this text in the context menu of the given items:
		/// each extension registered for that menu with that text gets WM_COPYDATA (dwData = item
		/// type, 8 bytes an item, the oid at offset 4; 0 for a null item) in its window. Returns
		/// how many windows.
		/// </summary>
		public static int ChooseContextMenuItem(ExtensibleMenu menu, string text, params ItemId[] items)
		{
			int reached = 0;
			RegistryKey root = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\InTheHand\MenuExtensions");
			if (root == null) return 0;
			foreach (string id in root.GetSubKeyNames())
			{
				RegistryKey ext = root.OpenSubKey(id);
				bool match = object.Equals(ext.GetValue("Menu"), (int)menu) && object.Equals(ext.GetValue(""), text);
				ext.Close();
				if (!match) continue;
				foreach (IntPtr hwnd in NativeMethods.FindWindows("MenuExtension_" + id, true))
				{
					byte[] data = new byte[items.Length * 8];
					for (int i = 0; i < items.Length; i++)
						BitConverter.GetBytes(items[i] == null ? 0 : items[i].oid).CopyTo(data, i * 8 + 4);
					SendCopyData(hwnd, (int)menu, data);
					reached++;
				}
			}
			root.Close();
			return reached;
		}

		internal static void SendCopyData(IntPtr hwnd, int dwData, byte[] data)
		{
			NativeMethods.COPYDATASTRUCT cds = new NativeMethods.COPYDATASTRUCT();
			cds.dwData = dwData;
			cds.cbData = data.Length;
			cds.lpData = Marshal.AllocHGlobal(Math.Max(1, data.Length));
			IntPtr pcds = Marshal.AllocHGlobal(Marshal.SizeOf(cds));
			try
			{
				Marshal.Copy(data, 0, cds.lpData, data.Length);
				Marshal.StructureToPtr(cds, pcds, false);
				Message m = Message.Create(hwnd, NativeMethods.WM_COPYDATA, IntPtr.Zero, pcds);
				MessageWindow.SendMessage(ref m);
			}
			finally
			{
				Marshal.FreeHGlobal(cds.lpData);
				Marshal.FreeHGlobal(pcds);
			}
		}
	}
}
