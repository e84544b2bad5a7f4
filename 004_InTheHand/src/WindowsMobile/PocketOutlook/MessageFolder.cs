/*
 * Wraps a MAPI folder and its contents table as the disposable base for message folder types. The
 * constructor asks the folder for its contents table and casts the returned pointer to IMAPITable.
 * Count and ItemId query these COM objects, so they work only before disposal, which releases both
 * and sets them to null.
 */
using System;
using InTheHand.Runtime.InteropServices;
using InTheHand.MAPI;

namespace InTheHand.WindowsMobile.PocketOutlook
{
    public abstract class MessageFolder: IDisposable
    {
        #region Private Fields
        internal Account account;
        internal IMAPIFolder folder;
        internal IMAPITable contents;
        #endregion

        #region Public Properties
        public ItemId ItemId
        {
            get
            {
                return new ItemId((byte[])MAPIUtilities.GetSingleProperty(
                    folder, PropertyTags.PR_ENTRYID));
            }
        }
        #endregion

        #region Constructor
        internal MessageFolder(Account parentAccount, IMAPIFolder folder)
        {
            this.folder = folder;
            IntPtr p;
            this.folder.GetContentsTable(0, out p);

            contents = (IMAPITable)Marshal2.GetTypedObjectForIUnknown(
                                                p, typeof(IMAPITable));

            this.account = parentAccount;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// The null checks and clearing of each field mean repeated calls release each COM object
        /// at most once.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (folder != null)
            {
                Marshal2.ReleaseComObject(folder);
                folder = null;
            }
            
            if (contents != null)
            {
                Marshal2.ReleaseComObject(contents);
                contents = null;
            }
        }
        #endregion

        #region Public Methods
        public int Count
        {
            get
            {
                uint count;

                this.contents.GetRowCount(0, out count);

                // Convert.ToInt32 throws OverflowException if the row count exceeds int.MaxValue.
                return Convert.ToInt32(count);
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Explicit implementation, so callers need an IDisposable cast or a using statement.
        /// </summary>
        void IDisposable.Dispose()
        {
            Dispose(true);
            // Skips the finalizer once the COM objects are already released.
            GC.SuppressFinalize(this);
        }

        ~MessageFolder()
        {
            Dispose(false);
        }

        #endregion
    }
}
