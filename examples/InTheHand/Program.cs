// One short tour of the InTheHand library: each job once through its public API. The device's
// part (a tap in Pocket Outlook's context menu, an arriving SMS) is played by the stand-ins in
// InTheHand.Device.
using System;
using InTheHand.Device;
using InTheHand.WindowsMobile.PocketOutlook;
using InTheHand.WindowsMobile.PocketOutlook.ContextMenus;
using InTheHand.WindowsMobile.PocketOutlook.MessageInterception;

class Program
{
	static void Main()
	{
		OutlookSession session = new OutlookSession();

		// PIM change notifications.
		session.ItemAdded += delegate (object s, PimItemEventArgs e) { Console.WriteLine("ItemAdded: item " + e.ItemId + ", local " + e.Local); };
		session.ItemChanged += delegate (object s, PimItemEventArgs e) { Console.WriteLine("ItemChanged: item " + e.ItemId); };
		session.ItemDeleted += delegate (object s, PimItemEventArgs e) { Console.WriteLine("ItemDeleted: item " + e.ItemId); };
		Task task = session.Tasks.Items.AddNew();
		task.Subject = "Buy milk";
		// The first Update stores a new task, which the device store reports as an addition; the
		// second Update, after Complete changes, reaches an item already stored and is reported as
		// a change, so both handlers above print.
		task.Update();
		task.Complete = true;
		task.Update();

		// Context-menu extension: registered, then chosen in the task's context menu.
		MenuExtension menu = new MenuExtension("Copy to CheckList", ExtensibleMenu.Task);
		menu.Click += delegate (object s, MenuExtensionEventArgs e) { Console.WriteLine("Click: " + ((Task)e.SelectedItems[0]).Subject); };
		Console.WriteLine("Registered as " + menu.ApplicationLaunchId + ": " + MenuExtension.IsApplicationLauncherEnabled(menu.ApplicationLaunchId));
		// The text must match the one the extension was registered with, since only extensions
		// under this menu with equal text receive the copy data. The send is synchronous, so Click
		// has printed before this call returns.
		PimDatabase.ChooseContextMenuItem(ExtensibleMenu.Task, "Copy to CheckList", task.ItemId);
		menu.EnableApplicationLauncher("CheckListExample", @"\Program Files\CheckList\CheckList_WM.exe", "-import");
		// A second extension built from the id alone reads back what EnableApplicationLauncher
		// stored.
		Console.WriteLine("Launcher loaded by id: " + new MenuExtension("CheckListExample").ApplicationToLaunch);
		menu.DisableApplicationLauncher();
		menu.Dispose();
		Console.WriteLine("After Disable: " + MenuExtension.IsApplicationLauncherEnabled("CheckListExample"));
		// The task is deleted only after the menu choice, so the item id sent to Click still names
		// an existing task.
		task.Delete();

		// Appointment recurrence.
		Appointment meeting = session.Appointments.Items.AddNew();
		meeting.Subject = "Team meeting";
		meeting.Start = new DateTime(2026, 12, 14, 9, 0, 0);
		meeting.Update();
		AppointmentRecurrence pattern = meeting.RecurrencePattern;
		pattern.RecurrenceType = RecurrenceType.Weekly;
		pattern.DaysOfWeekMask = DaysOfWeek.Monday | DaysOfWeek.Wednesday;
		// The pattern is weekly on Monday and Wednesday, so a Wednesday yields an occurrence,
		// while the Tuesday in the next line yields null and prints "none".
		Appointment wednesday = pattern.GetOccurrence(new DateTime(2026, 12, 16));
		Console.WriteLine("Occurrence on Wednesday: " + wednesday.Start + "; on Tuesday: " + (pattern.GetOccurrence(new DateTime(2026, 12, 15)) == null ? "none" : "one"));
		try { pattern.DayOfMonth = 3; }
		catch (NotSupportedException) { Console.WriteLine("DayOfMonth on a weekly pattern: NotSupportedException"); }
		// Saving an occurrence records it as an exception of the pattern rather than adding a new
		// item, so the count printed next is 1.
		wednesday.Subject = "Team meeting (moved)";
		wednesday.Update();
		Console.WriteLine("Exceptions: " + pattern.Exceptions.Count);

		// SMS interception, then the account and its inbox.
		MessageInterceptor interceptor = new MessageInterceptor();
		interceptor.MessageReceived += delegate (object s, MessageInterceptorEventArgs e) { Console.WriteLine("SMS from " + ((SmsMessage)e.Message).From + ": " + e.Message.Body); };
		// The SMS is stored in the SMS account's inbox, and MessageReceived runs during this call,
		// before the interceptor is disposed.
		MessagingStore.ReceiveSms("+49 170 0000000", "Add bread");
		interceptor.Dispose();
		foreach (Account account in session.EmailAccounts)
		{
			InboxFolder inbox = new InboxFolder(account);
			// The inbox of the SMS account includes the message received above.
			Console.WriteLine("Account " + account.Name + ": inbox " + inbox.ItemId + " holds " + inbox.Count);
		}
		session.Dispose();
	}
}
