/*
 * Holds one checklist: its name, category, notes and ordered ListItemClass entries, where item
 * lookups by name return the first match. Adding, removing and clearing items call
 * DataManagerClass.SaveAllData directly, so each such edit rewrites and transfers the whole data
 * file; the two move methods do not save.
 */
using System;
using System.Collections;

namespace DorsaVia.Products.CheckList.PC
{
	public class ListClass
	{
		/// <summary>
		/// The order here is both the display order and the order written to the file.
		/// </summary>
		private ArrayList mylistitems;
		public string listname;
		public string notes;
		public string category;

		/// <summary>
		/// A list built this way gets the empty category.
		/// </summary>
		public ListClass(string listname, string notes)
		{
			this.listname=listname;
			this.notes=notes;
			this.category="";
			this.mylistitems = new ArrayList();
		}

		public ListClass(string listname, string category, string notes)
		{
			this.listname=listname;
			this.notes=notes;
			this.category=category;

			this.mylistitems = new ArrayList();
		}

		public void DeleteContent(){
			this.mylistitems = new ArrayList();
			DataManagerClass.SaveAllData();
		}

		public bool AddListItem(ListItemClass itemtoadd){
			mylistitems.Add(itemtoadd);
			return DataManagerClass.SaveAllData();
		}

		/// <summary>
		/// Removes only the first item with the name, then saves and returns true; returns false
		/// when there is no such item.
		/// </summary>
		public bool RemoveListItem(string itemname){
			for (int i=0; i < mylistitems.Count; i++)
			{
				if (((ListItemClass)mylistitems[i]).itemname.CompareTo(itemname) == 0)
				{
					mylistitems.RemoveAt(i);
					i=mylistitems.Count;
					DataManagerClass.SaveAllData();
					return true;
				}
			}
			return false;
		}

		public int GetNumberOfListItems(){
			return mylistitems.Count;
		}

		public int GetNumberOfUncheckedListItems(){
			int i=0;
			for (int j=0; j < mylistitems.Count; j++)
			{
				if (! ((ListItemClass)mylistitems[j]).ischecked)
					i++;
			}
			return i;
		}

		/// <summary>
		/// Each removal goes through DataManagerClass.RemoveListItem, which finds this list again
		/// by name and category and saves. The recursive call restarts the scan, so the shift
		/// caused by RemoveAt doesn't skip the next item.
		/// </summary>
		public void RemoveCheckedItems(){
			for (int i=0; i < mylistitems.Count; i++)
			{
				if (((ListItemClass)mylistitems[i]).ischecked)
				{
					DataManagerClass.RemoveListItem(listname, category, ((ListItemClass)mylistitems[i]).itemname);
					RemoveCheckedItems();
				}
			}
		}

		public ListItemClass GetListItem(string itemname){
			ListItemClass l=null;
			for (int i=0; i < mylistitems.Count; i++)
			{
				l=(ListItemClass)mylistitems[i];
				if (l.itemname.CompareTo(itemname) == 0)
					return l;
			}
			return null;
		}

		public string[] GetListItems(){
			string[] s=new string[mylistitems.Count];
			for (int i=0; i < mylistitems.Count; i++)
			{
				s[i]=((ListItemClass)mylistitems[i]).itemname;
			}
			return s;
		}

		/// <summary>
		/// The array is sized by a first counting pass, so it has no empty slots.
		/// </summary>
		public string[] GetUncheckedListItems(){
			string[] s=new string[GetNumberOfUncheckedListItems()];
			int j=0;
			for (int i=0; i < mylistitems.Count; i++)
			{
				if (! ((ListItemClass)mylistitems[i]).ischecked)
				{
					s[j]=((ListItemClass)mylistitems[i]).itemname;
					j++;
				}
			}
			return s;
		}

		/// <summary>
		/// The item is replaced by a new ListItemClass copy, so a reference someone else holds to
		/// the old object no longer belongs to the list. For example, moving C in [A,B,C] gives
		/// [A,C,B]; for the first item or an unknown name, false is returned.
		/// </summary>
		public bool MoveItemUp(string itemname){
			for (int i=0; i < mylistitems.Count; i++)
			{
				if (((ListItemClass)mylistitems[i]).itemname.CompareTo(itemname) == 0)
				{
					if (i > 0)
					{
						string n=((ListItemClass)mylistitems[i]).notes;
						bool c=((ListItemClass)mylistitems[i]).ischecked;
						mylistitems.RemoveAt(i);
						mylistitems.Insert(i-1, new ListItemClass(itemname, n, c));
						return true;
					}
					else
						i=mylistitems.Count;
				}
			}
			return false;
		}

		/// <summary>
		/// Mirrors MoveItemUp: moving A in [A,B,C] gives [B,A,C], and the last item stays in place
		/// and returns false.
		/// </summary>
		public bool MoveItemDown(string itemname){
			for (int i=0; i < mylistitems.Count; i++)
			{
				if (((ListItemClass)mylistitems[i]).itemname.CompareTo(itemname)==0)
				{
					if (i+1 < mylistitems.Count)
					{
						string n=((ListItemClass)mylistitems[i]).notes;
						bool c=((ListItemClass)mylistitems[i]).ischecked;
						mylistitems.RemoveAt(i);
						mylistitems.Insert(i+1, new ListItemClass(itemname, n, c));
						return true;
					}
					else
						i=mylistitems.Count;
				}
			}
			return false;
		}
	}
}
