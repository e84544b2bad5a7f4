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
		Monday = 2,
		Wednesday = 8,
		Friday = 32,
	}

	public enum WeekOfMonth
	{
		First = 1,
		Last = 5,
	}

	public enum Month
	{
		January = 1,
		March = 3,
	}

	/// <summary>
	/// Empty here, as are the three below, unlike the library's enumerations, which name their
	/// values.
	/// </summary>
	public enum BusyStatus
	{
	}

	public enum Sensitivity
	{
	}

	public enum MeetingStatus
	{
	}

	[Flags]
	public enum ReminderOptions
	{
	}
}
