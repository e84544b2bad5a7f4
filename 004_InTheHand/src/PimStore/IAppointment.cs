/*
 * Exposes a calendar appointment held behind a COM pointer as ordinary C# methods, on top of the
 * ComObject base. Readers call PropertyGet with a fixed number and a VarEnum tag and cast the
 * boxed result to the out type. Writers and actions such as Save, Send, Delete and Display call
 * Invoke with their own number and, for writers, the value. Members that return another COM object
 * check the returned pointer and, if it is nonzero, wrap it through
 * Marshal2.GetTypedObjectForIUnknown. BodyInk passes a CEBlob through a GCHandle that is freed in
 * a finally block.
 */
using System;
using InTheHand.WindowsCE;
using InTheHand.PimStore;
using InTheHand.Runtime.InteropServices;
using InTheHand.WindowsMobile.PocketOutlook;

namespace InTheHand.PimStore
{
    /// <summary>
    /// Holds no fields of its own; every call goes through the inherited Invoke and PropertyGet, so
    /// the only state is the COM pointer kept by ComObject.
    /// </summary>
    class IAppointment : ComObject
    {
        public void ClearRecurrencePattern()
        {
            this.Invoke(32);
        }

        /// <summary>
        /// Reports a missing pattern as a null out value rather than throwing, so callers must test
        /// ppRecPattern before use.
        /// </summary>
        public void GetRecurrencePattern(out IRecurrencePattern ppRecPattern)
        {
            IntPtr ret = (IntPtr)this.PropertyGet(28, InTheHand.Runtime.InteropServices.VarEnum.VT_UNKNOWN);
            if (ret != IntPtr.Zero)
                ppRecPattern = (IRecurrencePattern)Marshal2.GetTypedObjectForIUnknown(ret, typeof(IRecurrencePattern));
            else
                ppRecPattern = null;
        }

        public void get_IsRecurring(out bool pfIsRecurring)
        {
            // The unboxing cast needs PropertyGet to return a boxed bool for VT_BOOL; any other
            // boxed type throws InvalidCastException here.
            pfIsRecurring = (bool)this.PropertyGet(36, VarEnum.VT_BOOL);
        }

        public void get_Subject(out string ppwsz)
        {
            ppwsz = (string)this.PropertyGet(40, VarEnum.VT_BSTR);
        }

        public void get_Location(out string ppwsz)
        {
            ppwsz = (string)this.PropertyGet(44, VarEnum.VT_BSTR);
        }

        public void get_Categories(out string ppwsz)
        {
            ppwsz = (string)this.PropertyGet(48, VarEnum.VT_BSTR);
        }

        public void get_Start(out DateTime pst)
        {
            pst = (DateTime)this.PropertyGet(52, VarEnum.VT_DATE);
        }

        public void get_Duration(out int pnLen)
        {
            pnLen = (int)this.PropertyGet(56, VarEnum.VT_I4);
        }

        public void get_End(out DateTime pst)
        {
            pst = (DateTime)this.PropertyGet(60, VarEnum.VT_DATE);
        }

        public void get_AllDayEvent(out bool pfAllDay)
        {
            pfAllDay = (bool)this.PropertyGet(64, VarEnum.VT_BOOL);
        }

        public void get_BusyStatus(out BusyStatus pnState)
        {
            // BusyStatus is read as a VT_I4 integer and cast to the enum, so a value outside the
            // declared members still comes back as an unnamed BusyStatus.
            pnState = (BusyStatus)this.PropertyGet(68, VarEnum.VT_I4);
        }

        public void get_Sensitivity(out Sensitivity plSensitivity)
        {
            plSensitivity = (Sensitivity)this.PropertyGet(72, VarEnum.VT_I4);
        }

        public void get_Body(out string pwsz)
        {
            pwsz = (string)this.PropertyGet(76, VarEnum.VT_BSTR);
        }

        public void get_Recipients(out IRecipients pRecipients)
        {
            IntPtr ret = (IntPtr)this.PropertyGet(80, InTheHand.Runtime.InteropServices.VarEnum.VT_UNKNOWN);
            if (ret != IntPtr.Zero)
                pRecipients = (IRecipients)Marshal2.GetTypedObjectForIUnknown(ret, typeof(IRecipients));
            else
                pRecipients = null;
        }

        public void get_MeetingStatus(out MeetingStatus pnStatus)
        {
            pnStatus = (MeetingStatus)this.PropertyGet(84, VarEnum.VT_I4);
        }

        public void get_ReminderSet(out bool pfReminderSet)
        {
            pfReminderSet = (bool)this.PropertyGet(88, VarEnum.VT_BOOL);
        }

        public void get_ReminderSoundFile(out string ppwsz)
        {
            ppwsz = (string)this.PropertyGet(92, VarEnum.VT_BSTR);
        }

        public void get_ReminderMinutesBeforeStart(out int plMinutes)
        {
            plMinutes = (int)this.PropertyGet(96, VarEnum.VT_I4);
        }

        public void get_ReminderOptions(out ReminderOptions pdwOptions)
        {
            pdwOptions = (ReminderOptions)this.PropertyGet(100, VarEnum.VT_I4);
        }

        public void put_Subject(string pwsz)
        {
            // Each setter's number differs from its getter's, for example 40 to read Subject and
            // 104 to write it, so the two numbers of one property must stay matched.
            this.Invoke(104, pwsz);
        }

        public void put_Location(string pwsz)
        {
            this.Invoke(108, pwsz);
        }

        public void put_Categories(string pwsz)
        {
            this.Invoke(112, pwsz);
        }

        public void put_Start(DateTime st)
        {
            this.Invoke(116, st);
        }

        public void put_Duration(int nLen)
        {
            this.Invoke(120, nLen);
        }

        public void put_End(DateTime st)
        {
            this.Invoke(124, st);
        }

        public void put_AllDayEvent(bool fAllDay)
        {
            this.Invoke(128, fAllDay);
        }

        public void put_BusyStatus(BusyStatus nState)
        {
            // Enum arguments are cast to int before Invoke, which mirrors the VT_I4 read in
            // get_BusyStatus; put_Sensitivity and put_ReminderOptions do the same.
            this.Invoke(132, (int)nState);
        }

        public void put_Sensitivity(Sensitivity lSensitivity)
        {
            this.Invoke(136, (int)lSensitivity);
        }

        public void put_Body(string pwsz)
        {
            this.Invoke(140, pwsz);
        }

        public void put_ReminderSet(bool fReminderSet)
        {
            this.Invoke(144, fReminderSet);
        }

        public void put_ReminderSoundFile(string pwsz)
        {
            this.Invoke(148, pwsz);
        }

        public void put_ReminderMinutesBeforeStart(int lMinutes)
        {
            this.Invoke(152, lMinutes);
        }

        public void put_ReminderOptions(ReminderOptions dwOptions)
        {
            this.Invoke(156, (int)dwOptions);
        }

        public void Save()
        {
            this.Invoke(160);
        }

        public void Send()
        {
            this.Invoke(164);
        }

        public void Delete()
        {
            this.Invoke(168);
        }

        public void Cancel()
        {
            this.Invoke(172);
        }

        /// <summary>
        /// Copy fetches the new object through PropertyGet with VT_UNKNOWN instead of Invoke, and
        /// wraps the pointer as another IAppointment, or returns null when the pointer is zero.
        /// </summary>
        public void Copy(out IAppointment ppolCopy)
        {
            IntPtr ret = (IntPtr)this.PropertyGet(176, InTheHand.Runtime.InteropServices.VarEnum.VT_UNKNOWN);
            if (ret != IntPtr.Zero)
                ppolCopy = (IAppointment)Marshal2.GetTypedObjectForIUnknown(ret, typeof(IAppointment));
            else
                ppolCopy = null;
        }

        public void Display()
        {
            this.Invoke(180);
        }

        public void get_Oid(out int poid)
        {
            poid = (int)this.PropertyGet(184, VarEnum.VT_I4);
        }

        public void put_BodyInk(ref CEBlob pcebl)
        {
            // The blob is handed over through a GCHandle instead of a raw pointer; the finally
            // block frees the handle even when Invoke throws.
            System.Runtime.InteropServices.GCHandle h1 = InTheHand.Runtime.InteropServices.GCHandleHelper.Alloc(pcebl);
            try
            {
                this.Invoke(188, h1);
            }
            finally
            {
                h1.Free();
            }
        }

        public void get_BodyInk(out CEBlob pcebl)
        {
            // A fresh empty CEBlob is given a handle so the call has a target to fill, and the
            // result is read back from h.Target after Invoke returns.
            System.Runtime.InteropServices.GCHandle h = InTheHand.Runtime.InteropServices.GCHandleHelper.Alloc(new CEBlob());
            try
            {
                this.Invoke(192, h);
                // If Invoke throws, pcebl is never assigned and the handle is still freed in the
                // finally block.
                pcebl = (CEBlob)h.Target;
            }
            finally
            {
                h.Free();
            }
        }
    }
}
