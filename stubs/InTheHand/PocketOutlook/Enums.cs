// Stand-ins for InTheHand.WindowsMobile.PocketOutlook's enumerations (Pocket Outlook's values).
using System;

namespace InTheHand.WindowsMobile.PocketOutlook
{
	public enum ItemType
	{
		Appointment = 1,
		Contact = 2,
		Task = 3,
	}

	public enum FolderType
	{
		Calendar = 9,
		Contact = 10,
		Task = 13,
	}

	public enum RecurrenceType
	{
		Daily = 0,
		Weekly = 1,
		Monthly = 2,
		MonthByNumber = 3,
		Yearly = 5,
		YearByNumber = 6,
	}

	[Flags]
	public enum DaysOfWeek
	{
		None = 0,
		Sunday = 1,
		Monday = 2,
		Tuesday = 4,
		Wednesday = 8,
		Thursday = 16,
		Friday = 32,
		Saturday = 64,
	}

	public enum WeekOfMonth
	{
		First = 1,
		Second = 2,
		Third = 3,
		Fourth = 4,
		Last = 5,
	}

	public enum Month
	{
		January = 1, February, March, April, May, June, July, August, September, October, November, December,
	}

	public enum BusyStatus
	{
		Free = 0,
		Tentative = 1,
		Busy = 2,
		OutOfOffice = 3,
	}

	public enum Sensitivity
	{
		Normal = 0,
		Personal = 1,
		Private = 2,
		Confidential = 3,
	}

	public enum MeetingStatus
	{
		NotMeeting = 0,
		Meeting = 1,
		Received = 3,
		Canceled = 5,
	}

	[Flags]
	public enum ReminderOptions
	{
		None = 0,
		Sound = 1,
		Vibrate = 2,
		Dialog = 4,
		Led = 8,
		Repeat = 16,
	}
}
