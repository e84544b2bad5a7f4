// Stand-ins for InTheHand.WindowsCE: the Windows CE calls the library makes (window text,
// message pump) working on the MessageWindow stand-in, and the CE data types it passes.
using System;
using System.Collections;
using System.Text;
using Microsoft.WindowsCE.Forms;

namespace InTheHand.WindowsCE
{
	internal static class NativeMethods
	{
		public const int WM_COPYDATA = 0x004A;
		public const int WM_QUIT = 0x0012;
		public const int WM_USER = 0x0400;

		private static Hashtable titles = new Hashtable();

		public struct MSG
		{
			public IntPtr hwnd;
			public int message;
			public IntPtr wParam;
			public IntPtr lParam;
		}

		public struct COPYDATASTRUCT
		{
			public int dwData;
			public int cbData;
			public IntPtr lpData;
		}

		/// <summary>Waits for a message posted to a window of this thread; false on WM_QUIT.</summary>
		public static bool GetMessage(out MSG msg, IntPtr hwnd, int min, int max)
		{
			Message m = MessageWindow.WaitMessage();
			msg.hwnd = m.HWnd;
			msg.message = m.Msg;
			msg.wParam = m.WParam;
			msg.lParam = m.LParam;
			return m.Msg != WM_QUIT;
		}

		public static void DispatchMessage(ref MSG msg)
		{
			Message m = Message.Create(msg.hwnd, msg.message, msg.wParam, msg.lParam);
			MessageWindow.SendMessage(ref m);
		}

		public static int GetWindowText(IntPtr hwnd, byte[] buffer, int maxCount)
		{
			string text;
			lock (titles) text = (string)titles[hwnd] ?? "";
			if (text.Length > maxCount - 1) text = text.Substring(0, maxCount - 1);
			Encoding.Unicode.GetBytes(text, 0, text.Length, buffer, 0);
			return text.Length;
		}

		public static bool SetWindowText(IntPtr hwnd, string text)
		{
			lock (titles) titles[hwnd] = text;
			return true;
		}

		/// <summary>
		/// Handles of the windows whose title is the given one, compared without regard to case
		/// (whole), or starts with it.
		/// </summary>
		internal static ArrayList FindWindows(string title, bool whole)
		{
			ArrayList found = new ArrayList();
			lock (titles)
				foreach (DictionaryEntry e in titles)
					if ((whole ? string.Compare((string)e.Value, title, true) == 0 : ((string)e.Value).StartsWith(title)) && MessageWindow.Find((IntPtr)e.Key) != null)
						found.Add(e.Key);
			return found;
		}
	}

	/// <summary>Identifies a CE database volume.</summary>
	public struct CEGuid
	{
		public int Data1, Data2, Data3, Data4;
	}

	/// <summary>A CE binary value: its length and the address of its bytes.</summary>
	public struct CEBlob
	{
		public int dwCount;
		public IntPtr lpb;
	}

	/// <summary>The object store volume that holds the PIM databases.</summary>
	internal class CEVolume
	{
		public CEGuid Guid;
	}
}

namespace InTheHand.WindowsCE.Forms
{
	/// <summary>A MessageWindow with a title, by which other programs find it.</summary>
	public class MessageWindow2 : MessageWindow
	{
		public string Text
		{
			get
			{
				byte[] buffer = new byte[512];
				int length = InTheHand.WindowsCE.NativeMethods.GetWindowText(Hwnd, buffer, 256);
				return Encoding.Unicode.GetString(buffer, 0, length * 2);
			}
			set
			{
				InTheHand.WindowsCE.NativeMethods.SetWindowText(Hwnd, value);
			}
		}
	}
}
