// Stand-ins for InTheHand.WindowsMobile.PocketOutlook's messages and their interception,
// read from the messaging stand-in (InTheHand.Device.MessagingStore).
using System;
using InTheHand.Device;
using InTheHand.MAPI;

namespace InTheHand.WindowsMobile.PocketOutlook
{
	public abstract class Message
	{
		internal IMAPIProp message;

		internal Message(ItemId id)
		{
			message = MessagingStore.Open(id.entryId);
			if (message == null) throw new ArgumentException("No such message.", "id");
		}

		/// <summary>
		/// Read-only here, unlike the library's Message.Body, which can also be set.
		/// </summary>
		public string Body
		{
			get { return (string)MAPIUtilities.GetSingleProperty(message, PropertyTags.PR_BODY); }
		}
	}

	public class SmsMessage : Message
	{
		internal SmsMessage(ItemId id, bool received) : base(id)
		{
		}

		public string From
		{
			get { return (string)MAPIUtilities.GetSingleProperty(message, PropertyTags.PR_SENDER_NAME); }
		}
	}
}

namespace InTheHand.WindowsMobile.PocketOutlook.MessageInterception
{
	public delegate void MessageInterceptorEventHandler(object sender, MessageInterceptorEventArgs e);

	public class MessageInterceptorEventArgs : EventArgs
	{
		private Message message;

		internal MessageInterceptorEventArgs(Message message)
		{
			this.message = message;
		}

		public Message Message
		{
			get { return message; }
		}
	}

	/// <summary>Raises MessageReceived for each SMS that arrives while a handler is attached.</summary>
	public class MessageInterceptor : IDisposable
	{
		private MessagingMessageWindow window;
		private MessageInterceptorEventHandler received;

		public event MessageInterceptorEventHandler MessageReceived
		{
			add
			{
				received += value;
				if (window == null)
				{
					window = MessagingMessageWindow.Create(false);
					window.MessageReceived += new MessageInterceptorEventHandler(Window_MessageReceived);
					window.Text = MessagingMessageWindow.WindowPrefix + Guid.NewGuid().ToString();
				}
			}
			remove
			{
				received -= value;
				if (received == null) Dispose();
			}
		}

		private void Window_MessageReceived(object sender, MessageInterceptorEventArgs e)
		{
			if (received != null) received(this, e);
		}

		public void Dispose()
		{
			if (window != null) window.Dispose();
			window = null;
		}
	}
}

namespace InTheHand.WindowsMobile.PocketOutlook.ContextMenus
{
	public delegate void MenuExtensionEventHandler(object sender, MenuExtensionEventArgs e);

	/// <summary>The Pocket Outlook context menus that take extensions.</summary>
	public enum ExtensibleMenu
	{
		Contact = 2,
		Task = 3,
	}

	public interface IApplicationLauncher
	{
		void DisableApplicationLauncher();
		void EnableApplicationLauncher(string applicationLaunchId);
		void EnableApplicationLauncher(string applicationLaunchId, string applicationFileName);
		void EnableApplicationLauncher(string applicationLaunchId, string applicationFileName, string arguments);
		string ApplicationArguments { get; }
		string ApplicationLaunchId { get; }
		string ApplicationToLaunch { get; }
	}

	public class ApplicationLauncherEnableException : Exception
	{
		public ApplicationLauncherEnableException() : base("The application launcher could not be enabled.")
		{
		}
	}
}
