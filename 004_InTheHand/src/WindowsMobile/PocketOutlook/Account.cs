using System;
using InTheHand.MAPI;
using InTheHand.Runtime.InteropServices;

namespace InTheHand.WindowsMobile.PocketOutlook
{
    /// <summary>
    /// Provides access to a mail account.
    /// </summary>
    public class Account : IDisposable
    {
        internal IMAPIProp store;

        /// <summary>
        /// The account takes ownership of msgStore and releases it when disposed or finalized.
        /// </summary>
        internal Account(IMAPIProp msgStore)
        {
            store = msgStore;
        }

        /// <summary>
        /// Gets the name of the account.
        /// </summary>
        public string Name {
            get {
                // PR_DISPLAY_NAME
                return (string)MAPIUtilities.GetSingleProperty(store, 0x3001001Fu);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Releases all resources used by the account.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (store != null)
            {
                Marshal2.ReleaseComObject(store);
                // Clearing the field makes later Dispose calls and the finalizer do nothing, so
                // the store is released only once.
                store = null;
            }
        }

        /// <summary>
        /// Releases the resources used by the account.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The store is already released, so finalization is unnecessary.
            GC.SuppressFinalize(this);
        }

        ~Account()
        {
            Dispose(false);
        }

        #endregion
    }
}
