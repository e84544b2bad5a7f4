using System;
using InTheHand.PimStore;

namespace InTheHand.WindowsMobile.PocketOutlook
{
    /// <summary>
    ///   Class which represents the recurrence pattern
    ///   for a pocket outlook item.  Inherited by the
    ///   appointment recurrence class
    /// </summary>
    /// <seealso cref="AppointmentRecurrence"/>
    public class Recurrence
    {
        #region Instance variables

        /// <summary>
        /// Owning item; Clear goes through it because the pattern object itself has no clear
        /// operation here.
        /// </summary>
        internal PimItem parent;
        /// <summary>
        /// Raw pattern every property reads and writes; it is null after Dispose, so any property
        /// access after that throws NullReferenceException.
        /// </summary>
        internal IRecurrencePattern recurrencePattern;

        #endregion

        #region Constructors

        /// <summary>
        ///   Internal constructor to be used by the recurrence classes
        /// </summary>
        /// <param name="item">
        ///   The parent item for the recurrence pattern
        /// </param>
        /// <param name="recurrence">
        ///   The raw IRecurrencePattern representing the recurrence pattern
        /// </param>
        /// <returns>
        ///   Nothing
        /// </returns>
        internal Recurrence(PimItem item, IRecurrencePattern recurrence)
        {
            parent = item;
            recurrencePattern = recurrence;
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Releases the pattern's COM reference once; a second call finds it null and does nothing
        /// else. The parent item is not released here.
        /// </summary>
        internal void Dispose()
        {
            if (recurrencePattern != null)
            {
                InTheHand.Runtime.InteropServices.Marshal2.ReleaseComObject(recurrencePattern);
                recurrencePattern = null;
            }
            // Suppresses finalization of this wrapper even though it declares no finalizer here.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Methods

        /// <summary>
        ///   Clears the existing recurrence pattern from the parent item
        /// </summary>
        /// <returns>
        ///   Nothing
        /// </returns>
        public void Clear()
        {
            // Clears on the parent item, which leaves this wrapper's recurrencePattern field
            // unchanged.
            parent.ClearRecurrencePattern();
            //Raise events for every property
            if (RecurrenceTypeChanged != null)
            {
                RecurrenceTypeChanged(this, new EventArgs());
            }
            if (OccurrencesChanged != null)
            {
                OccurrencesChanged(this, new EventArgs());
            }
            if (IntervalChanged != null)
            {
                IntervalChanged(this, new EventArgs());
            }
            if (DaysOfWeekMaskChanged != null)
            {
                DaysOfWeekMaskChanged(this, new EventArgs());
            }
            if (DayOfMonthChanged != null)
            {
                DayOfMonthChanged(this, new EventArgs());
            }
            if (MonthOfYearChanged != null)
            {
                MonthOfYearChanged(this, new EventArgs());
            }
            if (InstanceChanged != null)
            {
                InstanceChanged(this, new EventArgs());
            }
            if (PatternStartDateChanged != null)
            {
                PatternStartDateChanged(this, new EventArgs());
            }
            if (PatternEndDateChanged != null)
            {
                PatternEndDateChanged(this, new EventArgs());
            }
            if (NoEndDateChanged != null)
            {
                NoEndDateChanged(this, new EventArgs());
            }
        }

        #endregion

        #region Properties
        /// <summary>
        ///   Sets or gets the recurrence type -- daily, weekly, monthly, monthByNumber, yearly, yearByNumber.
        /// </summary>
        /// <returns>
        ///   The enumerated recurrence type
        /// </returns>
        public RecurrenceType RecurrenceType
        {
            // Every typed property below reads this first, so changing it decides which of them
            // are allowed to be read or set.
            get
            {
                RecurrenceType recType;
                recurrencePattern.get_RecurrenceType(out recType);
                return recType;
            }
            set
            {
                // Changing the type does not reset or validate dependent fields, and it raises
                // only RecurrenceTypeChanged.
                recurrencePattern.put_RecurrenceType(value);
                //Raise event
                if (RecurrenceTypeChanged != null)
                {
                    RecurrenceTypeChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        ///   Occurs when the item's recurrence type changes
        /// </summary>
        /// <returns>
        ///   The event
        /// </returns>
        public event EventHandler RecurrenceTypeChanged;

        /// <summary>
        ///   Sets or gets the pattern-start-date as a <see cref="DateTime" /> object
        /// </summary>
        /// <returns>
        ///   The date
        /// </returns>
        public DateTime PatternStartDate
        {
            get
            {
                DateTime startDate;
                recurrencePattern.get_PatternStartDateTime(out startDate);
                return startDate;
            }
            set
            {
                // Passed straight through with no check against PatternEndDate or the appointment
                // start.
                recurrencePattern.put_PatternStartDateTime(value);
                //Raise event
                if (PatternStartDateChanged != null)
                {
                    PatternStartDateChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        ///   Occurs when the recurrence pattern start date changes
        /// </summary>
        /// <returns>
        ///   The event
        /// </returns>
        public event EventHandler PatternStartDateChanged;

        /// <summary>
        ///   Sets or gets the pattern-end-date as a <see cref="DateTime" /> object
        /// </summary>
        /// <returns>
        ///   The date
        /// </returns>
        public DateTime PatternEndDate
        {
            get
            {
                DateTime endDate;
                recurrencePattern.get_PatternEndDateTime(out endDate);
                return endDate;
            }
            set
            {
                // Not checked against PatternStartDate or NoEndDate; the native store decides how
                // they interact.
                recurrencePattern.put_PatternEndDateTime(value);
                //Raise event
                if (PatternEndDateChanged != null)
                {
                    PatternEndDateChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        ///   Occurs when the recurrence pattern end date changes
        /// </summary>
        /// <returns>
        ///   The event
        /// </returns>
        public event EventHandler PatternEndDateChanged;

        /// <summary>
        ///   Sets or gets a boolean value indicating whether recurrence pattern has no end.
        /// </summary>
        /// <value>
        ///   True if the recurrence pattern has no end</value>
        public bool NoEndDate
        {
            get
            {
                bool noEndDate;
                recurrencePattern.get_NoEndDateTime(out noEndDate);
                return noEndDate;
            }
            set
            {
                // Only NoEndDateChanged is raised, even if the native store also alters end date
                // or occurrences.
                recurrencePattern.put_NoEndDateTime(value);
                //Raise event
                if (NoEndDateChanged != null)
                {
                    NoEndDateChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        ///   Occurs when the item's no-end-date property of it's recurrence pattern changes
        /// </summary>
        /// <returns>
        ///   The event
        /// </returns>
        public event EventHandler NoEndDateChanged;

        /// <summary>
        ///   Sets or gets the number of occurrences in the recurrence pattern
        /// </summary>
        /// <returns>
        ///   The number of occurrences
        /// </returns>
        public int Occurrences
        {
            get
            {
                int occ;
                recurrencePattern.get_Occurrences(out occ);
                return occ;
            }
            set
            {
                // No range check is made here; an invalid count is left to the native store to
                // accept or reject.
                recurrencePattern.put_Occurrences(value);
                //Raise event
                if (OccurrencesChanged != null)
                {
                    OccurrencesChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        ///   Occurs when the item's occurrences property of it's recurrence pattern changes
        /// </summary>
        /// <returns>
        ///   The event
        /// </returns>
        public event EventHandler OccurrencesChanged;

        /// <summary>
        ///   Sets or gets the interval between recurring items.
        ///   Applies to Daily, Monthly, MonthByNumber and Weekly recurrence patterns
        /// </summary>
        /// <returns>
        ///   The interval between occurrences
        /// </returns>
        public int Interval
        {
            get
            {
                // The type check runs before the native call, so reading Interval on Yearly or
                // YearByNumber throws instead of returning a value.
                switch (RecurrenceType)
                {
                    case RecurrenceType.Daily:
                    case RecurrenceType.Monthly:
                    case RecurrenceType.MonthByNumber:
                    case RecurrenceType.Weekly:
                        break;
                    default:
                        throw new NotSupportedException("Interval can only be read on " +
                            "Daily, Monthly, MonthNth and Weekly recurrence patterns. Change the " +
                            "RecurrenceType property first.");
                }
                int interval;
                recurrencePattern.get_Interval(out interval);
                return interval;
            }
            set
            {
                // Range is checked before the type, so an out-of-range value throws
                // ArgumentOutOfRangeException even on an unsupported type. Both ends are
                // inclusive: 1 and 999 pass, 0 and 1000 throw.
                if (value < 1 || value > 999)
                {
                    // This overload takes the parameter name, so the message text lands in
                    // ParamName, not Message.
                    throw new ArgumentOutOfRangeException("Interval must be between 1 and 999");
                }
                switch (RecurrenceType)
                {
                    case RecurrenceType.Daily:
                    case RecurrenceType.Monthly:
                    case RecurrenceType.MonthByNumber:
                    case RecurrenceType.Weekly:
                        break;
                    default:
                        throw new NotSupportedException("Interval can only be set on " +
                            "Daily, Monthly, MonthByNumber and Weekly recurrence patterns. Change the " +
                            "RecurrenceType property first.");
                }
                // The event fires only after the native write returns; a failing write raises no
                // event.
                recurrencePattern.put_Interval(value);
                //Raise event
                if (IntervalChanged != null)
                {
                    IntervalChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        ///   Occurs when the item's interval property of it's recurrence pattern changes.
        /// </summary>
        /// <returns>
        ///   The event
        /// </returns>
        public event EventHandler IntervalChanged;

        /// <summary>
        /// Sets or gets an enumerated mask of the days of the week.  Applies to the 
        /// MonthByNumber, YearByNumber, and Weekly recurrence patterns
        /// </summary>
        /// <returns>
        /// An enumeration of bitwise values to indicate days of the week
        /// in the recurrence pattern
        /// </returns>
        /// <exception cref="System.NotSupportedException">
        /// Thrown when the recurrence type is set to any except MonthByNumber, YearByNumber,
        /// or Weekly because the day of week can no longer be set.  
        /// </exception>
        public DaysOfWeek DaysOfWeekMask
        {
            get
            {
                // Mask is only meaningful for patterns that choose weekdays; the type check
                // prevents reading a stale mask.
                switch (RecurrenceType)
                {
                    case RecurrenceType.MonthByNumber:
                    case RecurrenceType.YearByNumber:
                    case RecurrenceType.Weekly:
                        break;
                    default:
                        throw new NotSupportedException("DayOfWeek can only be read on " +
                            "MonthByNumber, YearByNumber, and Weekly recurrence patterns. Change the " +
                            "RecurrenceType property first.");
                }
                DaysOfWeek dayMask;
                recurrencePattern.get_DayOfWeekMask(out dayMask);
                return dayMask;
            }
            set
            {
                switch (RecurrenceType)
                {
                    case RecurrenceType.MonthByNumber:
                    case RecurrenceType.YearByNumber:
                    case RecurrenceType.Weekly:
                        break;
                    default:
                        throw new NotSupportedException("DayOfWeek can only be set on " +
                            "MonthByNumber, YearByNumber, and Weekly recurrence patterns. Change the " +
                            "RecurrenceType property first.");
                }
                // Mask is passed as-is; no check that at least one day is set.
                recurrencePattern.put_DayOfWeekMask(value);
                //Raise event
                if (DaysOfWeekMaskChanged != null)
                {
                    DaysOfWeekMaskChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        ///   Occurs when the item's dayOfWeekMask property of it's recurrence pattern changes
        /// </summary>
        /// <returns>
        ///   The event
        /// </returns>
        public event EventHandler DaysOfWeekMaskChanged;

        /// <summary>
        /// Sets or gets an integer value of the day of the month.  Applies to the
        /// Monthly and Yearly recurrence patterns.
        /// </summary>
        /// <returns>
        /// Integer value of the day of the month.
        /// </returns>
        /// <exception cref="System.NotSupportedException">
        /// Thrown when the recurrence type is set to any except Monthly or Yearly
        /// because the day of month can no longer be set.  
        /// </exception>
        public int DayOfMonth
        {
            get
            {
                // The read happens inside the switch, so the return exists only on the allowed
                // branch.
                switch (RecurrenceType)
                {
                    case RecurrenceType.Monthly:
                    case RecurrenceType.Yearly:
                        int dayOfMonth;
                        recurrencePattern.get_DayOfMonth(out dayOfMonth);
                        return dayOfMonth;
                    default:
                        throw new NotSupportedException("DayOfMonth can only be " +
                            "read on Monthly and Yearly recurrence patterns. Change the " +
                            "RecurrenceType property first.");
                }
            }
            set
            {
                // Only 1-31 is checked; a day such as 31 in a 30-day month is left to the native
                // store.
                if (value < 1 || value > 31)
                {
                    throw new ArgumentOutOfRangeException("DayOfMonth must be between 1 and 31");
                }

                // A value of 0 throws ArgumentOutOfRangeException before the type check, whatever
                // the type.
                switch (RecurrenceType)
                {
                    case RecurrenceType.Monthly:
                    case RecurrenceType.Yearly:
                        recurrencePattern.put_DayOfMonth(value);
                        //Raise event
                        if (DayOfMonthChanged != null)
                        {
                            DayOfMonthChanged(this, EventArgs.Empty);
                        }
                        return;
                    default:
                        throw new NotSupportedException("DayOfMonth can only be " +
                            "set on Monthly and Yearly recurrence patterns. Change the " +
                            "RecurrenceType property first.");
                }
            }
        }
        /// <summary>
        ///   Occurs when the item's dayOfMonth property of it's recurrence pattern changes
        /// </summary>
        /// <returns>
        ///   The event
        /// </returns>
        public event EventHandler DayOfMonthChanged;

        /// <summary>
        /// Sets or gets an enumerated value of the instance of the month (e.g.
        /// First, Second ... Last).  Applies to the MonthByNumber and YearByNumber
        /// recurrence patterns
        /// </summary>
        /// <returns>
        /// Enumerated value of the instance of the month.
        /// </returns>
        /// <exception cref="System.NotSupportedException">
        /// Thrown when the recurrence type is set to any except MonthbyNumber or YearbyNumber
        /// because the instance of the month can no longer be set.  
        /// </exception>
        public WeekOfMonth Instance
        {
            get
            {
                // Instance, such as First or Last, pairs with DaysOfWeekMask for the "by number"
                // patterns.
                switch (RecurrenceType)
                {
                    case RecurrenceType.MonthByNumber:
                    case RecurrenceType.YearByNumber:
                        WeekOfMonth inst;
                        recurrencePattern.get_Instance(out inst);
                        return inst;
                    default:
                        throw new NotSupportedException("Instance can only be read on " +
                                   "MonthByNumber and YearByNumber recurrence patterns. Change the " +
                                   "RecurrenceType property first.");
                }
            }
            set
            {
                switch (RecurrenceType)
                {
                    case RecurrenceType.MonthByNumber:
                    case RecurrenceType.YearByNumber:
                        // The enum value is not range-checked before the native call.
                        recurrencePattern.put_Instance(value);
                        //Raise event
                        if (InstanceChanged != null)
                        {
                            InstanceChanged(this, EventArgs.Empty);
                        }
                        return;
                    default:
                        throw new NotSupportedException("Instance can only be set on " +
                                   "MonthByNumber and YearByNumber recurrence patterns. Change the " +
                                   "RecurrenceType property first.");
                }
            }
        }
        /// <summary>
        ///   Occurs when the item's instance property of it's recurrence pattern changes
        /// </summary>
        /// <returns>
        ///   The event
        /// </returns>
        public event EventHandler InstanceChanged;

        /// <summary>
        /// Sets or gets an enumerated value representing the month of the year.  Applies
        /// to the YearByNumber and Yearly recurrence patterns
        /// </summary>
        /// <returns>
        /// Enumerated value of the month.
        /// </returns>
        /// <exception cref="System.NotSupportedException">
        /// Thrown when the recurrence type is set to any except Yearly or YearbyNumber
        /// because the month of year can no longer be set.  
        /// </exception>
        public Month MonthOfYear
        {
            get
            {
                // Monthly patterns have no month, so only the yearly types pass.
                switch (RecurrenceType)
                {
                    case RecurrenceType.Yearly:
                    case RecurrenceType.YearByNumber:
                        Month moy;
                        recurrencePattern.get_MonthOfYear(out moy);
                        return moy;
                    default:
                        throw new NotSupportedException("MonthOfYear can only be read on " +
                            "Yearly and YearByNumber recurrence patterns. Change the " +
                            "RecurrenceType property first.");
                }
            }
            set
            {
                switch (RecurrenceType)
                {
                    case RecurrenceType.Yearly:
                    case RecurrenceType.YearByNumber:
                        recurrencePattern.put_MonthOfYear(value);
                        //Raise event
                        if (MonthOfYearChanged != null)
                        {
                            MonthOfYearChanged(this, EventArgs.Empty);
                        }
                        return;
                    default:
                        throw new NotSupportedException("MonthOfYear can only be set on " +
                            "Yearly and YearByNumber recurrence patterns. Change the " +
                            "RecurrenceType property first.");
                }
            }
        }
        /// <summary>
        ///   Occurs when the item's monthOfYear property of it's recurrence pattern changes
        /// </summary>
        /// <returns>
        ///   The event
        /// </returns>
        public event EventHandler MonthOfYearChanged;

        #endregion
    }
}
