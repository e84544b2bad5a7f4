using System;
using InTheHand.PimStore;

namespace InTheHand.WindowsMobile.PocketOutlook
{
    /// <summary>
    /// Class which extends the item Recurrence class to work with
    /// appointments.
    /// </summary>
    public class AppointmentRecurrence : Recurrence
    {
        #region Constructors
        /// <summary>
        /// Constructor which takes a passed in appointment and raw COM
        /// recurrence pattern.  This constructor should only be called
        /// internally
        /// </summary>
        /// <param name="item">
        /// The appointment the recurrence pattern pertains to
        /// </param>
        /// <param name="pattern">
        /// The raw recurrence patern from the pocket outlook object model
        /// </param>
        /// <returns>
        /// Nothing
        /// </returns>
        /// <seealso cref="Appointment"/>
        internal AppointmentRecurrence(Appointment item,IRecurrencePattern pattern) 
            : base(item,pattern)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Sets or gets a <see cref="DateTime"/> object regarding the pattern start time.
        /// </summary>
        public DateTime PatternStartTime
        {
            // The time of day each occurrence starts, as distinct from PatternStartDate in the
            // base class.
            get
            {
                DateTime startTime;
                recurrencePattern.get_StartTime(out startTime);
                return startTime;
            }
            set
            {
                // Not checked against PatternEndTime or Duration; the native store decides how
                // they stay consistent.
                recurrencePattern.put_StartTime(value);
                //Raise event
                if (PatternStartTimeChanged != null)
                {
                    PatternStartTimeChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        ///   Occurs when the item's pattern start time event changes
        /// </summary>
        /// <returns>
        ///   The event
        /// </returns>
        public event EventHandler PatternStartTimeChanged;

        /// <summary>
        /// Sets or gets a <see cref="DateTime"/> object regarding the pattern end time.
        /// </summary>
        public DateTime PatternEndTime
        {
            get
            {
                DateTime endTime;
                recurrencePattern.get_EndTime(out endTime);
                return endTime;
            }
            set
            {
                recurrencePattern.put_EndTime(value);
                //Raise event
                if (PatternEndTimeChanged != null)
                {
                    PatternEndTimeChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        ///   Occurs when the item's pattern end time event changes
        /// </summary>
        /// <returns>
        ///   The event
        /// </returns>
        public event EventHandler PatternEndTimeChanged;

        /// <summary>
        /// Sets or gets a <see cref="TimeSpan"/> representing the duration of the item.
        /// </summary>
        public TimeSpan Duration
        {
            // The native value is whole minutes, for example 90 becomes 1 hour 30 minutes.
            get
            {
                int duration;
                recurrencePattern.get_Duration(out duration);
                return TimeSpan.FromMinutes(duration);
            }
            set
            {
                // The cast truncates toward zero: 90.9 minutes is stored as 90, so seconds are
                // lost and a round trip can differ from the value set.
                recurrencePattern.put_Duration((int)value.TotalMinutes);
                //Raise event
                if (DurationChanged != null)
                {
                    DurationChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        ///   Occurs when the item's duration changes
        /// </summary>
        /// <returns>
        ///   The event
        /// </returns>
        public event EventHandler DurationChanged;

        #endregion

        #region Methods

        /// <summary>Returns an <see cref="Appointment" /> object based on the date of occurrence within the pattern.</summary>
        /// <param name="dateOfOccurrence">A Date value specifying the requested occurrence of the specified appointment. </param>
        /// <value><para>When <paramref name="dateOfOccurrence" /> falls on a non-occuring period, the GetOccurence method returns null.</para></value>
        public Appointment GetOccurrence(DateTime dateOfOccurrence)
        {
            IAppointment appt;
            // A date with no occurrence yields a null appt, which is returned as null rather than
            // thrown.
            recurrencePattern.GetOccurrence(dateOfOccurrence,out appt);
            if(appt != null)
            {
                // Each call builds a new wrapper, so two calls for the same date return different
                // objects.
                return new Appointment(appt);
            }
            return null;
        }
        #endregion

        #region Properties
        /// <summary>
        /// A reference to the <see cref="RecurrenceExceptionCollection" />
        /// </summary>
        /// <value>
        /// <para>
        /// Use the Exceptions property to retrieve the exceptions collection
        /// of the recurring <see cref="Appointment" />.</para></value>
        public RecurrenceExceptionCollection Exceptions
        {
            // Each read builds a new collection over a freshly fetched native object.
            get
            {
                IExceptions ies;
                recurrencePattern.get_Exceptions(out ies);
                // The cast assumes the parent is an Appointment; the constructor only ever
                // supplies one.
                return new RecurrenceExceptionCollection((Appointment)parent,ies);
            }
        }
        #endregion
    }
}
