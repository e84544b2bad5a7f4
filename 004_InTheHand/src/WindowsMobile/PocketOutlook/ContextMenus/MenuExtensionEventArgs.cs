/*
 * Builds the SelectedItems array for a context-menu click from object ids that all share one item
 * type. Appointments, contacts and tasks are constructed directly; any other type goes through
 * PimItem.FromItemId.
 */
using System;

namespace InTheHand.WindowsMobile.PocketOutlook.ContextMenus
{
	/// <summary>
	/// Event arguments for an <see cref="MenuExtension"/> event.
	/// </summary>
	public class MenuExtensionEventArgs : EventArgs
	{
		private PimItem[] items;


		internal MenuExtensionEventArgs(int[] oids, ItemType type)
		{
			items = new PimItem[oids.Length];
			for (int i = 0; i < items.Length; i++) 
			{
				// A zero id leaves a null entry, so the array keeps one slot per id given.
				if (oids[i] != 0) 
				{
					switch (type) 
					{
						case ItemType.Appointment:	
							items[i] = new Appointment(new ItemId(oids[i]));
							break;
						case ItemType.Contact:
							items[i] = new Contact(new ItemId(oids[i]));
							break;
						case ItemType.Task:	
							items[i] = new Task(new ItemId(oids[i]));
							break;
						default:
							items[i] = PimItem.FromItemId(new ItemId(oids[i]));
							break;
					}
				}
			}
		}

		/// <summary>
		/// Gets the item selected.
		/// </summary>
		/// <value>The selected items.</value>
		public PimItem[] SelectedItems
		{
			get
			{
				return items;
			}
		}
	}
}
