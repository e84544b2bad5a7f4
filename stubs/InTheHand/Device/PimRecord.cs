// Stand-in for the device's Pocket Outlook items: one item's properties, its recurrence pattern
// and the COM slots that InTheHand.PimStore.IAppointment calls.
using System;
using System.Collections;
using InTheHand.PimStore;
using InTheHand.Runtime.InteropServices;
using InTheHand.WindowsMobile.PocketOutlook;

namespace InTheHand.Device
{
	internal class PimRecord : IComSlots
	{
		public int oid;
		public ItemType type;
		public Hashtable props = new Hashtable();
		public RecurrencePatternRecord pattern;
		/// <summary>For an occurrence: the pattern it belongs to; saving it makes an exception.</summary>
		public RecurrencePatternRecord occurrenceOf;

		public PimRecord(ItemType type)
		{
			this.type = type;
		}

		public object Get(string name, object empty)
		{
			return props.ContainsKey(name) ? props[name] : empty;
		}

		public void Set(string name, object value)
		{
			props[name] = value;
		}

		public void Save()
		{
			if (occurrenceOf != null) occurrenceOf.AddException(this);
			else PimDatabase.Save(this);
		}

		public object Call(int slot, object[] args)
		{
			switch (slot)
			{
				case 28:
					if (pattern == null) pattern = new RecurrencePatternRecord(this);
					return pattern;
				case 32:
					pattern = null;
					return null;
				case 52:
					return Get("Start", DateTime.Today);
				case 116:
					Set("Start", args[0]);
					return null;
				case 160:
					Save();
					return null;
			}
			// Only the five slots in the switch answer, and any other IAppointment call throws
			// here. A real Pocket Outlook appointment carries out every method of the interface.
			throw new NotSupportedException("IAppointment slot " + slot + " is not supported by the device stand-in.");
		}
	}

	/// <summary>A recurrence pattern: its fields, its occurrences and its exceptions.</summary>
	internal class RecurrencePatternRecord : IRecurrencePattern, IExceptions
	{
		private PimRecord item;
		private RecurrenceType type = RecurrenceType.Daily;
		private DateTime patternStart, patternEnd, startTime, endTime;
		private bool noEnd = true;
		private int occurrences = 0, interval = 1, dayOfMonth = 1, duration = 0;
		private DaysOfWeek mask = DaysOfWeek.None;
		private WeekOfMonth instance = WeekOfMonth.First;
		private Month monthOfYear = Month.January;
		private ArrayList exceptions = new ArrayList();

		public RecurrencePatternRecord(PimRecord item)
		{
			this.item = item;
			DateTime start = (DateTime)item.Get("Start", DateTime.Today);
			patternStart = patternEnd = start.Date;
			startTime = start;
			duration = (int)item.Get("Duration", 0);
			endTime = start.AddMinutes(duration);
		}

		public void get_RecurrenceType(out RecurrenceType v) { v = type; }
		public void put_RecurrenceType(RecurrenceType v) { type = v; }
		public void get_PatternStartDateTime(out DateTime v) { v = patternStart; }
		public void put_PatternStartDateTime(DateTime v) { patternStart = v; }
		public void get_PatternEndDateTime(out DateTime v) { v = patternEnd; }
		public void put_PatternEndDateTime(DateTime v) { patternEnd = v; noEnd = false; }
		public void get_NoEndDateTime(out bool v) { v = noEnd; }
		public void put_NoEndDateTime(bool v) { noEnd = v; }
		public void get_Occurrences(out int v) { v = occurrences; }
		public void put_Occurrences(int v) { occurrences = v; }
		public void get_Interval(out int v) { v = interval; }
		public void put_Interval(int v) { interval = v; }
		public void get_DayOfWeekMask(out DaysOfWeek v) { v = mask; }
		public void put_DayOfWeekMask(DaysOfWeek v) { mask = v; }
		public void get_DayOfMonth(out int v) { v = dayOfMonth; }
		public void put_DayOfMonth(int v) { dayOfMonth = v; }
		public void get_Instance(out WeekOfMonth v) { v = instance; }
		public void put_Instance(WeekOfMonth v) { instance = v; }
		public void get_MonthOfYear(out Month v) { v = monthOfYear; }
		public void put_MonthOfYear(Month v) { monthOfYear = v; }
		public void get_StartTime(out DateTime v) { v = startTime; }
		public void put_StartTime(DateTime v) { startTime = v; }
		public void get_EndTime(out DateTime v) { v = endTime; }
		public void put_EndTime(DateTime v) { endTime = v; }
		public void get_Duration(out int v) { v = duration; }
		public void put_Duration(int v) { duration = v; }

		public void GetOccurrence(DateTime date, out IAppointment appt)
		{
			appt = null;
			if (!Occurs(date.Date)) return;
			PimRecord occurrence = new PimRecord(ItemType.Appointment);
			foreach (DictionaryEntry e in item.props) occurrence.props[e.Key] = e.Value;
			occurrence.props["Start"] = date.Date + startTime.TimeOfDay;
			occurrence.props["Duration"] = duration;
			occurrence.occurrenceOf = this;
			appt = new IAppointment();
			appt.target = occurrence;
		}

		private bool Occurs(DateTime d)
		{
			DateTime start = patternStart.Date;
			if (d < start || (!noEnd && d > patternEnd.Date)) return false;
			int months = (d.Year - start.Year) * 12 + d.Month - start.Month;
			bool weekday = (mask & (DaysOfWeek)(1 << (int)d.DayOfWeek)) != 0;
			bool nth = weekday && (instance == WeekOfMonth.Last ? d.AddDays(7).Month != d.Month : (d.Day - 1) / 7 + 1 == (int)instance);
			switch (type)
			{
				case RecurrenceType.Daily:
					return (d - start).Days % interval == 0;
				case RecurrenceType.Weekly:
					int weeks = (d.AddDays(-(int)d.DayOfWeek) - start.AddDays(-(int)start.DayOfWeek)).Days / 7;
					return weekday && weeks % interval == 0;
				case RecurrenceType.Monthly:
					return d.Day == dayOfMonth && months % interval == 0;
				case RecurrenceType.MonthByNumber:
					return nth && months % interval == 0;
				case RecurrenceType.Yearly:
					return d.Month == (int)monthOfYear && d.Day == dayOfMonth;
				case RecurrenceType.YearByNumber:
					return d.Month == (int)monthOfYear && nth;
			}
			return false;
		}

		public void get_Exceptions(out IExceptions v) { v = this; }
		public void get_Count(out int v) { v = exceptions.Count; }

		public void Item(int index, out IAppointment appt)
		{
			appt = new IAppointment();
			appt.target = (PimRecord)exceptions[index];
		}

		/// <summary>A changed occurrence replaces the pattern's one on that day.</summary>
		public void AddException(PimRecord occurrence)
		{
			DateTime day = ((DateTime)occurrence.props["Start"]).Date;
			foreach (PimRecord r in exceptions.ToArray())
				if (r == occurrence || ((DateTime)r.props["Start"]).Date == day) exceptions.Remove(r);
			exceptions.Add(occurrence);
		}
	}
}
