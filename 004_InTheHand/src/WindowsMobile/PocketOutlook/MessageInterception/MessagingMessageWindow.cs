/*
 * Hidden window that receives intercepted message ids through WM_COPYDATA and raises
 * MessageReceived with an SmsMessage built from each id. WndProc copies the payload into an
 * ItemId, queues it, and posts WM_APP + 1 to itself; handling that message dequeues one id and
 * raises the event. Windows are created on the calling thread or on one shared pump thread. Extra
 * windows are requested through newWindow and WM_APP + 2, and WM_QUIT ends the pump when the last
 * pumped window is disposed.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections;
using Microsoft.WindowsCE.Forms;
using InTheHand.WindowsCE;

namespace InTheHand.WindowsMobile.PocketOutlook.MessageInterception
{
	internal class MessagingMessageWindow : InTheHand.WindowsCE.Forms.MessageWindow2, IDisposable
	{
		internal const string WindowPrefix = "MAPIMessageIntercept_";
		private const int WM_APP = 0x8000;
		private static bool pumping = false;
		private static ArrayList windows = new ArrayList();
		private static MessagingMessageWindow newWindow;
		private static Thread pumpThread;
		protected Queue messageQueue;
		
		private MessageInterceptorEventHandler _MessageReceived;

		/// <summary>
		/// Initializes a new instance of the <see cref="MessagingMessageWindow"/> class.
		/// </summary>
		public MessagingMessageWindow()
		{
			messageQueue = new Queue();			
		}

		/// <summary>
		/// Creates the MessageWindow
		/// </summary>
		public static MessagingMessageWindow Create(bool useCustomMessagePump)
		{
			lock(typeof(MessagingMessageWindow))
			{
				MessagingMessageWindow returnValue;
				if (!useCustomMessagePump)
				{
					returnValue = new MessagingMessageWindow();
				}
				else
				{
					// The type lock is held for the whole hand-off, so only one request is
					// outstanding, and newWindow is polled every 100 ms until the pump thread sets
					// it.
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
						// Later windows are requested by posting WM_APP + 2 to the first pumped
						// window, because the pump loop intercepts that message before dispatch.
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
			if(windows.Contains(this.Hwnd))
			{
				// StopMessagePump posts WM_QUIT to windows[0], which is this window when it is the
				// only one left, so it runs before the removal.
				if(windows.Count == 1)
				{
					MessagingMessageWindow.StopMessagePump();
				}
				windows.Remove(this.Hwnd);				
			}
			base.Dispose();
			GC.SuppressFinalize(this);
		}        

		#endregion

		private static void MessagePump()
		{
			newWindow = new MessagingMessageWindow();
			windows.Add(newWindow.Hwnd);
			NativeMethods.MSG m;			
			pumping = true;
			// GetMessage returns false on WM_QUIT, which ends the loop and clears pumping;
			// StopMessagePump waits on that flag.
			while (NativeMethods.GetMessage(out m, IntPtr.Zero, 0, 0))
			{
				if(m.message == WM_APP + 2)
				{
					newWindow = new MessagingMessageWindow();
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
					// The id is dequeued even when no handler is attached, so it is dropped rather
					// than kept for a later subscriber.
					if (messageQueue.Count > 0) 
					{
						ItemId messageId= ((ItemId)messageQueue.Dequeue());
						if (this._MessageReceived != null)
						{
							Message interceptedMessage = null;
							// If no SmsMessage can be built from the id, the exception is
							// swallowed and no event is raised.
							try
							{
								interceptedMessage = new SmsMessage(messageId,true);
							}
							catch (Exception)
							{
								interceptedMessage = null;
							}
							if(interceptedMessage != null)
							{
								this._MessageReceived(this, new MessageInterceptorEventArgs(interceptedMessage));
							}
						}
					}
				}
			}
			else
			{
				try
				{
					NativeMethods.COPYDATASTRUCT data = (NativeMethods.COPYDATASTRUCT)(System.Runtime.InteropServices.Marshal.PtrToStructure((System.IntPtr)(msg.LParam), typeof(NativeMethods.COPYDATASTRUCT)));
					// All cbData bytes become the ItemId. They are copied here because the
					// copy-data block is valid only during this message.
					byte[] oidArray = new byte[data.cbData];
					Marshal.Copy(data.lpData,oidArray,0,oidArray.Length);
					ItemId messageId = new ItemId(oidArray);
					messageQueue.Enqueue(messageId);
					Microsoft.WindowsCE.Forms.Message m = Microsoft.WindowsCE.Forms.Message.Create(this.Hwnd, WM_APP + 1, IntPtr.Zero, IntPtr.Zero);
					MessagingMessageWindow.PostMessage(ref m);
				}
				catch ( Exception ex)
				{
					// A failure here is only written to debug output; nothing is queued and WM_APP
					// + 1 is not posted.
					System.Diagnostics.Debug.WriteLine(ex.Message);
				}
			}
			base.WndProc(ref msg);
		}

		public event MessageInterceptorEventHandler MessageReceived
		{
			add
			{
				lock (this)
				{
					this._MessageReceived = (MessageInterceptorEventHandler)Delegate.Combine(this._MessageReceived, value);
				}
			}
			remove
			{
				lock (this)
				{
					this._MessageReceived = (MessageInterceptorEventHandler)Delegate.Remove(this._MessageReceived, value);
				}
			}
		}
	}
}
