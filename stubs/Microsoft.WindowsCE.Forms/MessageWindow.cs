// Stand-in for the Compact Framework's MessageWindow: a window that only receives messages.
// Handles are numbers of this process. SendMessage delivers at once; PostMessage delivers
// right after the delivery under way on this thread ends (at once when none is), or to the
// queue of a thread that pumps messages (GetMessage in InTheHand.WindowsCE.NativeMethods).
using System;
using System.Collections;
using System.Threading;

namespace Microsoft.WindowsCE.Forms
{
	public class MessageWindow : IDisposable
	{
		private static int nextHandle = 0x10000;
		private static Hashtable windows = new Hashtable();
		private static Hashtable pumpQueues = new Hashtable();
		[ThreadStatic] private static int depth;
		[ThreadStatic] private static Queue posted;

		private IntPtr hwnd;
		private int thread;

		public MessageWindow()
		{
			hwnd = new IntPtr(Interlocked.Increment(ref nextHandle));
			thread = Thread.CurrentThread.ManagedThreadId;
			lock (windows) windows[hwnd] = this;
		}

		public IntPtr Hwnd
		{
			get { return hwnd; }
		}

		protected virtual void WndProc(ref Message m)
		{
		}

		internal static MessageWindow Find(IntPtr hwnd)
		{
			lock (windows) return (MessageWindow)windows[hwnd];
		}

		public static void SendMessage(ref Message m)
		{
			MessageWindow w = Find(m.HWnd);
			if (w != null) Deliver(w, ref m);
		}

		public static bool PostMessage(ref Message m)
		{
			MessageWindow w = Find(m.HWnd);
			if (w == null) return false;
			Queue pump;
			lock (pumpQueues) pump = (Queue)pumpQueues[w.thread];
			if (pump != null && w.thread != Thread.CurrentThread.ManagedThreadId)
			{
				lock (pump) { pump.Enqueue(m); Monitor.Pulse(pump); }
			}
			else if (depth > 0)
			{
				if (posted == null) posted = new Queue();
				posted.Enqueue(m);
			}
			else Deliver(w, ref m);
			return true;
		}

		internal static void Deliver(MessageWindow w, ref Message m)
		{
			depth++;
			try { w.WndProc(ref m); }
			finally { depth--; }
			while (depth == 0 && posted != null && posted.Count > 0)
			{
				Message next = (Message)posted.Dequeue();
				MessageWindow target = Find(next.HWnd);
				if (target != null) Deliver(target, ref next);
			}
		}

		/// <summary>Waits for the next message posted to a window of the calling thread.</summary>
		internal static Message WaitMessage()
		{
			int id = Thread.CurrentThread.ManagedThreadId;
			Queue q;
			lock (pumpQueues)
			{
				q = (Queue)pumpQueues[id];
				if (q == null) pumpQueues[id] = q = new Queue();
			}
			lock (q)
			{
				while (q.Count == 0) Monitor.Wait(q);
				return (Message)q.Dequeue();
			}
		}

		public void Dispose()
		{
			lock (windows) windows.Remove(hwnd);
		}
	}
}
