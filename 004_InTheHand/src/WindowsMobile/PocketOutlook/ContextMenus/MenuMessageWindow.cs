/*
 * Hidden window that receives context-menu selections through WM_COPYDATA and raises MenuClicked
 * with the selected items. WndProc copies the ids and item type into a per-window queue, then
 * posts WM_APP + 1 to itself; handling that message dequeues them and raises the event. Create
 * builds the window either on the calling thread or on one shared pump thread. The first
 * custom-pump call starts that thread, later calls request windows with WM_APP + 2, and disposing
 * the last pumped window stops the thread.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections;
using Microsoft.WindowsCE.Forms;
using InTheHand.WindowsCE;

namespace InTheHand.WindowsMobile.PocketOutlook.ContextMenus
{
	internal class MenuMessageWindow : InTheHand.WindowsCE.Forms.MessageWindow2, IDisposable
	{
		internal const string WindowPrefix = "MenuExtension_";
		private const int WM_APP = 0x8000;
		private static bool pumping = false;
		/// <summary>
		/// Holds handles of pumped windows only. The first handle is the target for WM_APP + 2 and
		/// WM_QUIT.
		/// </summary>
		private static ArrayList windows = new ArrayList();
		/// <summary>
		/// Hand-off slot: Create clears it, the pump thread fills it, and Create polls every 100 ms
		/// until it is set.
		/// </summary>
		private static MenuMessageWindow newWindow;
		private static Thread pumpThread;
		protected Queue messageQueue;
		
		private MenuExtensionEventHandler _MenuClicked;

		/// <summary>
		/// Initializes a new instance of the <see cref="MenuMessageWindow"/> class.
		/// </summary>
		public MenuMessageWindow()
		{
			messageQueue = new Queue();			
		}

		/// <summary>
		/// Creates the MessageWindow
		/// </summary>
		public static MenuMessageWindow Create(bool useCustomMessagePump)
		{
			lock(typeof(MenuMessageWindow))
			{
				MenuMessageWindow returnValue;
				if (!useCustomMessagePump)
				{
					returnValue = new MenuMessageWindow();
				}
				else
				{
					newWindow = null;
					if(pumpThread == null)
					{
						pumpThread = new Thread(new ThreadStart(MessagePump));
						pumpThread.Start();
						while (newWindow == null)
						{
							Thread.Sleep(100);
						}
						returnValue = newWindow;
					}
					else
					{
						Microsoft.WindowsCE.Forms.Message msg = new Microsoft.WindowsCE.Forms.Message();
						msg.Msg = WM_APP + 2;
						msg.HWnd = (IntPtr)windows[0];
						MessageWindow.PostMessage(ref msg);
						while (newWindow == null)
						{
							Thread.Sleep(100);
						}
						returnValue = newWindow;
					}
					newWindow = null;
				}
				return returnValue;
			}			
		}
		
		#region IDisposable Members

		/// <summary>
		/// Dispose
		/// </summary>
		public new void Dispose()
		{
			// StopMessagePump posts to windows[0], which is this window when it is the last one,
			// so it must run before the removal. Windows created on the caller's thread are not in
			// the list.
			if(windows.Contains(this.Hwnd))
			{
				if(windows.Count == 1)
				{
					MenuMessageWindow.StopMessagePump();
				}
				windows.Remove(this.Hwnd);				
			}
			base.Dispose();
			GC.SuppressFinalize(this);
		}        

		#endregion

		private static void MessagePump()
		{
			newWindow = new MenuMessageWindow();
			windows.Add(newWindow.Hwnd);
			NativeMethods.MSG m;			
			pumping = true;
			while (NativeMethods.GetMessage(out m, IntPtr.Zero, 0, 0))
			{
				// WM_APP + 2 is taken before dispatch so the new window is created on this thread.
				if(m.message == WM_APP + 2)
				{
					newWindow = new MenuMessageWindow();
					windows.Add(newWindow.Hwnd);
				}
				else
				{
					NativeMethods.DispatchMessage(ref m);
				}
				Thread.Sleep(500);
			}
			pumping = false;
		}

		protected static void StopMessagePump()
		{
			if(pumping)
			{
				
				Microsoft.WindowsCE.Forms.Message msg = new Microsoft.WindowsCE.Forms.Message();
				msg.HWnd = (IntPtr)windows[0];
				msg.Msg = NativeMethods.WM_QUIT;
				MessageWindow.PostMessage(ref msg);
				while(pumping)
				{
					Thread.Sleep(100);
				}
				pumpThread = null;
			}			
		}

		/// <summary>
		/// WndProc
		/// </summary>
		protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message msg)
		{
			int Msg = msg.Msg;
			if (Msg != NativeMethods.WM_COPYDATA)
			{
				if(Msg == WM_APP + 1)
				{
					if (messageQueue.Count > 0) 
					{
						int[] oids = ((int[])messageQueue.Dequeue());
						ItemType type = (ItemType)messageQueue.Dequeue();
						if (this._MenuClicked != null)
						{
							this._MenuClicked(this, new MenuExtensionEventArgs(oids, type));
						}
					}
				}
			}
			else
			{
				try
				{
					NativeMethods.COPYDATASTRUCT data = (NativeMethods.COPYDATASTRUCT)(System.Runtime.InteropServices.Marshal.PtrToStructure((System.IntPtr)(msg.LParam), typeof(NativeMethods.COPYDATASTRUCT)));
					// Each selected item takes 8 bytes, and its id is the int at offset 4. For
					// example, cbData 24 gives three ids read at offsets 4, 12 and 20. The data is
					// copied out here because a copy-data block is valid only while its message is
					// handled.
					int[] oids = new int[data.cbData / 8];
					for(int i = 0; i < oids.Length; i++)
					{
						oids[i] = Marshal.ReadInt32(data.lpData, i * 8 + 4);
					}
					ItemType type = (ItemType)data.dwData;
					// Each selection adds two entries, ids then type, and WM_APP + 1 dequeues them
					// in that order.
					messageQueue.Enqueue(oids);
					messageQueue.Enqueue(type);
					Microsoft.WindowsCE.Forms.Message m = Microsoft.WindowsCE.Forms.Message.Create(this.Hwnd, WM_APP + 1, IntPtr.Zero, IntPtr.Zero);
					MenuMessageWindow.PostMessage(ref m);
				}
				catch ( Exception ex)
				{
					System.Diagnostics.Debug.WriteLine(ex.Message);
				}
			}
			base.WndProc(ref msg);
		}

		public event MenuExtensionEventHandler MenuClicked
		{
			add
			{
				lock (this)
				{
					this._MenuClicked = (MenuExtensionEventHandler)Delegate.Combine(this._MenuClicked, value);
				}
			}
			remove
			{
				lock (this)
				{
					this._MenuClicked = (MenuExtensionEventHandler)Delegate.Remove(this._MenuClicked, value);
				}
			}
		}
	}
}
