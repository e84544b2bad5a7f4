/*
 * Tests the PIM wrapper library on the device: menu extensions registered in the registry,
 * appointment recurrence patterns, session change notifications and SMS interception. The tests
 * create tasks and appointments in the shared store; most delete them again, and the menu tests
 * dispose their extensions so that registry entries do not carry over. Value reads one registry
 * value of a registered extension so the tests can check what registration wrote.
 * ChooseContextMenuItem and ReceiveSms stand in for the user picking a menu item and for a message
 * arriving, and their return values show whether a handler was reached.
 */
using System;
using System.Collections.Generic;
using InTheHand.Device;
using InTheHand.WindowsMobile.PocketOutlook;
using InTheHand.WindowsMobile.PocketOutlook.ContextMenus;
using InTheHand.WindowsMobile.PocketOutlook.MessageInterception;
using InTheHand.Win32;
using Xunit;

namespace CheckList.Tests
{
	public class MenuExtensionTests
	{
		const string Base = @"SOFTWARE\InTheHand\MenuExtensions\";

		/// <summary>
		/// Returns null when no key exists for the id, and closes the key after reading.
		/// </summary>
		static object Value(string id, string name)
		{
			RegistryKey k = Registry.LocalMachine.OpenSubKey(Base + id);
			if (k == null) return null;
			object value = k.GetValue(name);
			k.Close();
			return value;
		}

		[Fact]
		public void ClickRaisesTheSelectedItemsAndRemovingTheHandlerUnregisters()
		{
			OutlookSession session = new OutlookSession();
			Task task = session.Tasks.Items.AddNew();
			task.Subject = "Milk";
			task.Update();
			// Subscribing Click is what registers the extension under a generated launch id.
			MenuExtension ext = new MenuExtension("Copy to list", ExtensibleMenu.Task);
			List<PimItem[]> clicks = new List<PimItem[]>();
			MenuExtensionEventHandler handler = delegate (object s, MenuExtensionEventArgs e) { Assert.Same(ext, s); clicks.Add(e.SelectedItems); };
			ext.Click += handler;
			string id = ext.ApplicationLaunchId;
			// Menu holds the number of the extended menu and the default value holds the item
			// text.
			Assert.Equal(3, Value(id, "Menu"));
			Assert.Equal("Copy to list", Value(id, ""));

			// Choosing the item raises Click once, with the chosen task followed by a null slot in
			// the selected items.
			Assert.Equal(1, PimDatabase.ChooseContextMenuItem(ExtensibleMenu.Task, "Copy to list", task.ItemId, null));
			Assert.Single(clicks);
			Assert.Equal("Milk", ((Task)clicks[0][0]).Subject);
			Assert.Null(clicks[0][1]);
			// The same text on the Contact menu reaches no Task extension.
			Assert.Equal(0, PimDatabase.ChooseContextMenuItem(ExtensibleMenu.Contact, "Copy to list", task.ItemId));

			// Removing the last handler unregisters the id, so choosing the item no longer reaches
			// it; a second removal is harmless.
			ext.Click -= handler;
			Assert.False(MenuExtension.IsApplicationLauncherEnabled(id));
			Assert.Equal(0, PimDatabase.ChooseContextMenuItem(ExtensibleMenu.Task, "Copy to list", task.ItemId));
			ext.Click -= handler;
			ext.Dispose();
			task.Delete();
		}

		[Fact]
		public void EnabledUnderAnIdWithCapitalsAndDisabledTheMenuItemStillClicks()
		{
			Task task = new OutlookSession().Tasks.Items.AddNew();
			task.Subject = "Bread";
			task.Update();
			MenuExtension ext = new MenuExtension("Add to list", ExtensibleMenu.Task);
			List<string> clicks = new List<string>();
			ext.Click += delegate (object s, MenuExtensionEventArgs e) { clicks.Add(((Task)e.SelectedItems[0]).Subject); };
			// The launch id given here may contain capitals.
			ext.EnableApplicationLauncher("CL", @"\Program Files\CheckList.exe");
			Assert.Equal(1, PimDatabase.ChooseContextMenuItem(ExtensibleMenu.Task, "Add to list", task.ItemId));
			ext.DisableApplicationLauncher();
			// After disabling, choosing the item still raises Click, so both clicks are recorded.
			Assert.Equal(1, PimDatabase.ChooseContextMenuItem(ExtensibleMenu.Task, "Add to list", task.ItemId));
			Assert.Equal(new[] { "Bread", "Bread" }, clicks);
			ext.Dispose();
			task.Delete();
		}

		[Fact]
		public void ApplicationLauncherIsRegisteredLoadedAndDisabled()
		{
			MenuExtension ext = new MenuExtension("Open list", ExtensibleMenu.Contact);
			// Enabling writes the command and its parameters under the given id.
			ext.EnableApplicationLauncher("CheckListTest", @"\Program Files\CheckList.exe", "-open");
			Assert.True(MenuExtension.IsApplicationLauncherEnabled("CheckListTest"));
			Assert.Equal(@"\Program Files\CheckList.exe", Value("CheckListTest", "Command"));
			Assert.Equal("-open", Value("CheckListTest", "Params"));

			// Building an extension from an existing id loads its text and arguments from the
			// registry.
			MenuExtension loaded = new MenuExtension("CheckListTest");
			Assert.Equal("Open list", loaded.Text);
			Assert.Equal("-open", loaded.ApplicationArguments);
			// Enabling it again keeps the Contact menu number.
			loaded.EnableApplicationLauncher("CheckListTest", @"\Program Files\CheckList.exe", "-open");
			Assert.Equal((int)ExtensibleMenu.Contact, Value("CheckListTest", "Menu"));
			// Disposing the loaded instance leaves the registration in place.
			loaded.Dispose();
			Assert.True(MenuExtension.IsApplicationLauncherEnabled("CheckListTest"));

			// Disabling removes the named id but leaves the extension registered under a new
			// generated id, which disposing removes.
			ext.DisableApplicationLauncher();
			Assert.False(MenuExtension.IsApplicationLauncherEnabled("CheckListTest"));
			string transient = ext.ApplicationLaunchId;
			Assert.True(MenuExtension.IsApplicationLauncherEnabled(transient));
			ext.Dispose();
			Assert.False(MenuExtension.IsApplicationLauncherEnabled(transient));
			// Loading an id that is no longer registered throws.
			Assert.Throws<ApplicationLauncherEnableException>(() => new MenuExtension("CheckListTest"));
		}
	}

	public class RecurrenceTests
	{
		/// <summary>
		/// The last appointment is kept so a test can read its pattern again after changing it.
		/// </summary>
		static Appointment appointment;

		static AppointmentRecurrence NewPattern(RecurrenceType type)
		{
			// The start falls on a Monday, which the occurrence test relies on.
			Appointment a = appointment = new OutlookSession().Appointments.Items.AddNew();
			a.Subject = "Meeting";
			a.Start = new DateTime(2026, 12, 14, 9, 30, 0);
			a.Update();
			AppointmentRecurrence r = a.RecurrencePattern;
			r.RecurrenceType = type;
			return r;
		}

		[Fact]
		public void PropertiesAreWrittenAndReadWithTheirEvents()
		{
			AppointmentRecurrence r = NewPattern(RecurrenceType.MonthByNumber);
			List<string> changed = new List<string>();
			r.IntervalChanged += delegate { changed.Add("Interval"); };
			r.DaysOfWeekMaskChanged += delegate { changed.Add("Mask"); };
			r.InstanceChanged += delegate { changed.Add("Instance"); };
			r.OccurrencesChanged += delegate { changed.Add("Occurrences"); };
			r.NoEndDateChanged += delegate { changed.Add("NoEnd"); };
			r.PatternEndDateChanged += delegate { changed.Add("End"); };
			r.DurationChanged += delegate { changed.Add("Duration"); };
			r.PatternStartTimeChanged += delegate { changed.Add("StartTime"); };
			r.Interval = 2;
			r.DaysOfWeekMask = DaysOfWeek.Friday;
			r.Instance = WeekOfMonth.Last;
			r.Occurrences = 6;
			r.NoEndDate = false;
			r.PatternEndDate = new DateTime(2027, 6, 30);
			r.Duration = TimeSpan.FromMinutes(90.9);
			r.PatternStartTime = new DateTime(2026, 12, 14, 10, 0, 0);
			// Each setter raises its own changed event once, in the order of the assignments.
			Assert.Equal(new[] { "Interval", "Mask", "Instance", "Occurrences", "NoEnd", "End", "Duration", "StartTime" }, changed);
			Assert.Equal(2, r.Interval);
			Assert.Equal(DaysOfWeek.Friday, r.DaysOfWeekMask);
			Assert.Equal(WeekOfMonth.Last, r.Instance);
			Assert.Equal(6, r.Occurrences);
			Assert.False(r.NoEndDate);
			// 90.9 minutes reads back as 90, so the duration keeps whole minutes.
			Assert.Equal(TimeSpan.FromMinutes(90), r.Duration);

			// Month and day of month apply only after switching to Yearly.
			r.RecurrenceType = RecurrenceType.Yearly;
			r.MonthOfYear = Month.March;
			r.DayOfMonth = 31;
			Assert.Equal(Month.March, r.MonthOfYear);
			Assert.Equal(31, r.DayOfMonth);
		}

		[Fact]
		public void TypeAndRangeChecks()
		{
			AppointmentRecurrence r = NewPattern(RecurrenceType.Yearly);
			// Yearly refuses the interval and the weekday fields; Daily refuses the month fields.
			Assert.Throws<NotSupportedException>(() => r.Interval);
			Assert.Throws<NotSupportedException>(() => r.Interval = 2);
			Assert.Throws<NotSupportedException>(() => r.DaysOfWeekMask);
			Assert.Throws<NotSupportedException>(() => r.Instance = WeekOfMonth.First);
			r.RecurrenceType = RecurrenceType.Daily;
			Assert.Throws<NotSupportedException>(() => r.DayOfMonth);
			Assert.Throws<NotSupportedException>(() => r.DayOfMonth = 3);
			Assert.Throws<NotSupportedException>(() => r.MonthOfYear);
			// The interval must lie between 1 and 999 and the day of month between 1 and 31.
			Assert.Throws<ArgumentOutOfRangeException>(() => r.Interval = 0);
			Assert.Throws<ArgumentOutOfRangeException>(() => r.Interval = 1000);
			Assert.Throws<ArgumentOutOfRangeException>(() => r.DayOfMonth = 32);
			r.RecurrenceType = RecurrenceType.Yearly;
			// Even under Yearly an interval of 0 throws out of range rather than not supported, so
			// the range check runs before the type check.
			Assert.Throws<ArgumentOutOfRangeException>(() => r.Interval = 0);
		}

		[Fact]
		public void OccurrencesExceptionsAndClear()
		{
			AppointmentRecurrence r = NewPattern(RecurrenceType.Weekly);
			r.DaysOfWeekMask = DaysOfWeek.Monday | DaysOfWeek.Wednesday;
			// With Monday and Wednesday, the day after the Monday start gives null, and so does a
			// day a week before the start.
			Appointment wednesday = r.GetOccurrence(new DateTime(2026, 12, 16));
			Assert.Equal(new DateTime(2026, 12, 16, 9, 30, 0), wednesday.Start);
			Assert.Equal("Meeting", wednesday.Subject);
			Assert.Null(r.GetOccurrence(new DateTime(2026, 12, 15)));
			Assert.Null(r.GetOccurrence(new DateTime(2026, 12, 7)));

			Assert.Equal(0, r.Exceptions.Count);
			wednesday.Subject = "Moved";
			wednesday.Update();
			// Changing and saving one occurrence turns it into an exception of the pattern.
			Assert.Equal(1, r.Exceptions.Count);
			Assert.Equal("Moved", r.Exceptions[0].Subject);

			bool typeChanged = false;
			r.RecurrenceTypeChanged += delegate { typeChanged = true; };
			r.Clear();
			Assert.True(typeChanged);
			// Clear raises the type event and resets the stored pattern to Daily, as read back
			// from the appointment.
			Assert.Equal(RecurrenceType.Daily, appointment.RecurrencePattern.RecurrenceType);
		}
	}

	public class PimNotificationTests
	{
		[Fact]
		public void AddedChangedAndDeletedAreRaisedAsLocal()
		{
			OutlookSession session = new OutlookSession();
			List<string> events = new List<string>();
			session.ItemAdded += delegate (object s, PimItemEventArgs e) { events.Add("added " + e.ItemId + " " + e.Local); };
			session.ItemChanged += delegate (object s, PimItemEventArgs e) { events.Add("changed " + e.ItemId + " " + e.Local); };
			session.ItemDeleted += delegate (object s, PimItemEventArgs e) { events.Add("deleted " + e.ItemId + " " + e.Local); };
			Task task = session.Tasks.Items.AddNew();
			task.Update();
			string id = task.ItemId.ToString();
			task.Complete = true;
			task.Update();
			task.Delete();
			Appointment a = session.Appointments.Items.AddNew();
			a.Update();
			// After Dispose the session raises no more events, so the appointment's deletion is
			// not recorded.
			session.Dispose();
			a.Delete();
			// Every event reports the item's id and marks the change as local.
			Assert.Equal(new[] { "added " + id + " True", "changed " + id + " True", "deleted " + id + " True", "added " + a.ItemId + " True" }, events);
		}
	}

	public class MessagingTests
	{
		[Fact]
		public void AnArrivingSmsIsInterceptedAndStoredInTheAccountsInbox()
		{
			Account sms = null;
			foreach (Account account in new OutlookSession().EmailAccounts)
				if (account.Name == "SMS") sms = account;
			InboxFolder inbox = new InboxFolder(sms);
			int before = inbox.Count;
			ItemId folderId = inbox.ItemId;

			MessageInterceptor interceptor = new MessageInterceptor();
			List<SmsMessage> received = new List<SmsMessage>();
			interceptor.MessageReceived += delegate (object s, MessageInterceptorEventArgs e) { received.Add((SmsMessage)e.Message); };
			// An intercepted message is counted once, reaches the handler and is also stored in
			// the account's inbox.
			Assert.Equal(1, MessagingStore.ReceiveSms("+49 170 1", "Add bread"));
			Assert.Equal("Add bread", received[0].Body);
			Assert.Equal("+49 170 1", received[0].From);
			Assert.Equal(before + 1, inbox.Count);
			// The inbox keeps the same id when opened again.
			Assert.Equal(folderId, new InboxFolder(sms).ItemId);

			interceptor.Dispose();
			// After disposing the interceptor no handler is reached and nothing more is received.
			Assert.Equal(0, MessagingStore.ReceiveSms("+49 170 1", "Later"));
			Assert.Single(received);
		}
	}
}
