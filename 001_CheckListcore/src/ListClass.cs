/*
 * Represents one checklist: a name, category, notes and an ordered list of items matched by exact
 * item name. Most operations that change it call DataManager.SaveAllData at once, so the whole
 * database is rewritten after each one. The constructors save too, but that writes nothing while
 * LoadAllData runs because it suppresses saving. Reordering with MoveItemUp and MoveItemDown does
 * not save.
 */
using System;
using System.Collections.Generic;


namespace CheckList_core
{
    public class ListClass
    {
        private List<ListItemClass> mylistitems;

        private string listname;
        public string notes;
        public string category;

        /// <summary>
        /// Returns the live list, so changes made through it bypass the duplicate check and are not
        /// saved.
        /// </summary>
        public List<ListItemClass> Items
        {
            get
            {
                return mylistitems;
            }
        }

        public string Name
        {
            get
            {
                return listname;
            }
            set
            {
                listname = value;
            }
        }	// property Name



        public ListClass(string listname, string notes)
        {
            Name = listname;
            this.notes = notes;
            this.category = "";
            mylistitems = new List<ListItemClass>();
            DataManager.SaveAllData();
        }

        public ListClass(string listname, string category, string notes)
        {
            Name = listname;
            this.notes = notes;
            this.category = category;
            mylistitems = new List<ListItemClass>();
            DataManager.SaveAllData();
        }




        public void Reset()
        {
            for (int i = 0; i < mylistitems.Count; i++)
            {
                ((ListItemClass)mylistitems[i]).ischecked = false;
            }
            DataManager.SaveAllData();
        }


        public void CheckAll()
        {
            for (int i = 0; i < mylistitems.Count; i++)
            {
                ((ListItemClass)mylistitems[i]).ischecked = true;
            }
            DataManager.SaveAllData();
        }


        /// <summary>
        /// Replaces the list object, so a reference taken earlier from Items no longer reflects
        /// this list.
        /// </summary>
        public void DeleteContent()
        {
            mylistitems = new List<ListItemClass>();
            DataManager.SaveAllData();
        }


        /// <summary>
        /// Names are compared exactly. A duplicate is skipped and nothing is saved, yet true is
        /// returned in every case.
        /// </summary>
        public bool AddListItem(ListItemClass itemtoadd)
        {
            bool exists = false;

            for (int i = 0; i < mylistitems.Count; i++)
            {
                if (((ListItemClass)mylistitems[i]).itemname.CompareTo(itemtoadd.itemname) == 0)
                {
                    exists = true;
                    break;
                }
            }

            if (!exists)
            {
                mylistitems.Add(itemtoadd);
                DataManager.SaveAllData();

            }
            return true;

        }




        /// <summary>
        /// Removes the first item with that name and saves; returns false when none matches.
        /// </summary>
        public bool RemoveListItem(string itemname)
        {

            for (int i = 0; i < mylistitems.Count; i++)
            {
                if (((ListItemClass)mylistitems[i]).itemname.CompareTo(itemname) == 0)
                {
                    mylistitems.RemoveAt(i);
                    i = mylistitems.Count;
                    DataManager.SaveAllData();
                    return true;
                }
            }
            return false;
        }


        public int GetNumberOfListItems()
        {
            return mylistitems.Count;
        }


        public int GetNumberOfUncheckedListItems()
        {
            int unchecked2 = 0;
            for (int i = 0; i < mylistitems.Count; i++)
            {
                if (!((ListItemClass)mylistitems[i]).ischecked) unchecked2++;
            }

            return unchecked2;

        }



        /// <summary>
        /// Each checked item found is removed, and the method recurses to rescan from the start
        /// because RemoveAt shifts the indices. For items a (checked), b, c (checked), the first
        /// call removes a, the nested call removes c and a third call finds none; each removal
        /// saves. When a nested call returns no checked items remain, so the outer loop ends
        /// without further removals.
        /// </summary>
        public void RemoveCheckedItems()
        {
            for (int i = 0; i < mylistitems.Count; i++)
            {
                if (((ListItemClass)mylistitems[i]).ischecked)
                {

                    RemoveListItem(((ListItemClass)mylistitems[i]).itemname);

                    RemoveCheckedItems();
                }
            }

        }




        /// <summary>
        /// Returns the first item with that exact name, or null.
        /// </summary>
        public ListItemClass GetListItem(string itemname)
        {
            ListItemClass temp = null;
            for (int i = 0; i < mylistitems.Count; i++)
            {
                temp = ((ListItemClass)mylistitems[i]);
                if (temp.itemname.CompareTo(itemname) == 0) return temp;
            }
            return null;

        }




        public string[] GetListItems()
        {
            string[] items2 = new string[mylistitems.Count];
            for (int i = 0; i < mylistitems.Count; i++)
            {
                items2[i] = ((ListItemClass)mylistitems[i]).itemname;
            }
            return items2;
        }

        public string[] GetUncheckedListItems()
        {

            // Sized by counting the unchecked items first; the names keep their list order.
            string[] items2 = new string[GetNumberOfUncheckedListItems()];
            int avail = 0;
            for (int i = 0; i < mylistitems.Count; i++)
            {
                if (!((ListItemClass)mylistitems[i]).ischecked)
                {
                    items2[avail] = ((ListItemClass)mylistitems[i]).itemname;
                    avail++;
                }
            }
            return items2;
        }






        /// <summary>
        /// Swaps the item with its predecessor by removing it and inserting a new ListItemClass
        /// with the same name, notes and checked state. For example, [a, b, c] with c gives [a, c,
        /// b]. The first item or an unknown name returns false. Callers holding the old item object
        /// must look it up again.
        /// </summary>
        public bool MoveItemUp(string itemname)
        {

            for (int i = 0; i < mylistitems.Count; i++)
            {
                if (((ListItemClass)mylistitems[i]).itemname.CompareTo(itemname) == 0)
                {
                    if (i > 0)
                    {
                        string tmpnotes = ((ListItemClass)mylistitems[i]).notes;
                        bool tmpchecked = ((ListItemClass)mylistitems[i]).ischecked;

                        mylistitems.RemoveAt(i);
                        mylistitems.Insert(i - 1, new ListItemClass(itemname, tmpnotes, tmpchecked));

                        return true;
                    }
                    else i = mylistitems.Count;
                }
            }
            return false;
        }


        /// <summary>
        /// Mirrors MoveItemUp. After RemoveAt the item is inserted at its old index plus one, so
        /// [a, b, c] with a gives [b, a, c]. The last item returns false.
        /// </summary>
        public bool MoveItemDown(string itemname)
        {
            for (int i = 0; i < mylistitems.Count; i++)
            {
                if (((ListItemClass)mylistitems[i]).itemname.CompareTo(itemname) == 0)
                {
                    if (i + 1 < mylistitems.Count)
                    {
                        string tmpnotes = ((ListItemClass)mylistitems[i]).notes;
                        bool tmpchecked = ((ListItemClass)mylistitems[i]).ischecked;

                        mylistitems.RemoveAt(i);

                        mylistitems.Insert(i + 1, new ListItemClass(itemname, tmpnotes, tmpchecked));

                        return true;
                    }
                    else i = mylistitems.Count;
                }
            }
            return false;
        }

    }
}
