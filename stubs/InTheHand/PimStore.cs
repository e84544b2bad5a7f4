// Stand-ins for InTheHand.PimStore's Pocket Outlook interfaces, with the members the library
// calls; the device stand-in (InTheHand.Device) implements them.
using System;
using InTheHand.WindowsMobile.PocketOutlook;

namespace InTheHand.PimStore
{
	internal interface IRecurrencePattern
	{
		void get_RecurrenceType(out RecurrenceType pRecType);
		void put_RecurrenceType(RecurrenceType recType);
		void get_PatternStartDateTime(out DateTime pst);
		void put_PatternStartDateTime(DateTime st);
		void get_PatternEndDateTime(out DateTime pst);
		void put_PatternEndDateTime(DateTime st);
		void get_NoEndDateTime(out bool pfNoEndDate);
		void put_NoEndDateTime(bool fNoEndDate);
		void get_Occurrences(out int plOccurrences);
		void put_Occurrences(int lOccurrences);
		void get_Interval(out int plInterval);
		void put_Interval(int lInterval);
		void get_DayOfWeekMask(out DaysOfWeek plMask);
		void put_DayOfWeekMask(DaysOfWeek lMask);
		void get_DayOfMonth(out int plDay);
		void put_DayOfMonth(int lDay);
		void get_Instance(out WeekOfMonth plInstance);
		void put_Instance(WeekOfMonth lInstance);
		void get_MonthOfYear(out Month plMonth);
		void put_MonthOfYear(Month lMonth);
		void get_StartTime(out DateTime pst);
		void put_StartTime(DateTime st);
		void get_EndTime(out DateTime pst);
		void put_EndTime(DateTime st);
		void get_Duration(out int plDuration);
		void put_Duration(int lDuration);
		void GetOccurrence(DateTime date, out IAppointment ppAppt);
		void get_Exceptions(out IExceptions ppExceptions);
	}

	internal interface IExceptions
	{
		void get_Count(out int pnCount);
		void Item(int iIndex, out IAppointment ppAppt);
	}

	/// <summary>
	/// Empty here, unlike the Pocket Outlook interface, which can count, add, read and remove
	/// recipients.
	/// </summary>
	public interface IRecipients
	{
	}
}
