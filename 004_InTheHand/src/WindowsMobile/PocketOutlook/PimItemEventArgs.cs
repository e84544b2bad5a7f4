using System;

namespace InTheHand.WindowsMobile.PocketOutlook
{
	/// <summary>
	/// Provides data for a PimStore event.
	/// </summary>
	public class PimItemEventArgs : EventArgs
	{
		private int oid;
		internal FolderType folder;
		/// <summary>
		/// Set to true only by PimStoreMessageWindow, for the *_LOCAL notifications.
		/// </summary>
		internal bool local = false;


		/// <summary>
		/// Initializes a new instance of the <see cref="PimItemEventArgs"/> class.
		/// </summary>
		/// <param name="oid">The oid.</param>
		/// <param name="folder">The folder.</param>
		internal PimItemEventArgs(int oid, FolderType folder)
		{
			this.oid = oid;
			this.folder = folder;
		}


		/// <summary>
		/// Gets the id of the PIM item that triggered the event.
		/// </summary>
		/// <value>The ItemId.</value>
		public ItemId ItemId
		{
			// Returns a new ItemId wrapping the oid on every read.
			get
			{
				return new ItemId(oid);
			}
		}		

		/// <summary>
		/// True if the PimItem was changed locally.
		/// </summary>
		public bool Local
		{
			get
			{
				return local;
			}
		}
	}
}
