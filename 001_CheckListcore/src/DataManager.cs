/*
 * Holds every category and checklist in two static lists and stores them as a line-based text file
 * in the user's Personal folder. LoadAllData must run before the other methods, since both lists
 * are null until it creates them. Most changes alter the in-memory lists and then call
 * SaveAllData, which rewrites the whole file; the call is made either directly or through
 * ListClass, whose constructors and item methods save too. Lists are addressed by the pair of name
 * and category through GetList. Backup and restore reuse the same save and load code by swapping
 * the target path for one call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DorsaVia;
using System.IO;
using System.Windows.Forms;
using OpenNETCF;


namespace CheckList_core
{
    public class DataManager
    {
        /// <summary>
        /// Null until LoadAllData runs; the other methods assume it has been called.
        /// </summary>
        private static List<ListClass> mylists = null;
        private static List<string> mycats = null;

        private static string oldpath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\";
        /// <summary>
        /// Location of the data file in the user's Personal folder. BackupAllData and
        /// RestoreAllData set it to empty for one call so that the given file name is used as the
        /// whole path.
        /// </summary>
        private static string homepath = Environment2.GetFolderPath(Environment2.SpecialFolder.Personal) + "\\";
        private static string dbfile = "CheckListDB.dbM";

        /// <summary>
        /// True while LoadAllData runs, so the SaveAllData calls made by AddCategory, AddList and
        /// the ListClass constructor during loading do not rewrite the half-built file.
        /// </summary>
        private static bool preventsaving = false;

        public static List<ListClass> Lists
        {
            get
            {
                return mylists;
            }
        }

        public static List<string> Categories
        {
            get
            {
                return mycats;
            }
        }

        /// <summary>
        /// SaveAllData reads homepath and dbfile, so they point at tofile for one call and are then
        /// restored. SaveAllData catches its own exceptions, which lets the restore lines run. As
        /// with any save, nothing is written while unregistered, yet true is still returned.
        /// </summary>
        public static bool BackupAllData(string tofile)
        {
            string actpath = homepath;
            string actfile = dbfile;

            homepath = "";
            dbfile = tofile;
            bool returnval = SaveAllData();
            homepath = actpath;
            dbfile = actfile;

            return returnval;
        }


        /// <summary>
        /// LoadAllData clears the current data first, so after a failed restore the normal database
        /// file is read again. A successful restore is written back to the normal database file.
        /// </summary>
        public static bool RestoreAllData(string fromfile)
        {
            string actpath = homepath;
            string actfile = dbfile;

            // With homepath empty, fromfile alone names the file, so it must be a full path or one
            // relative to the working directory.
            homepath = "";
            dbfile = fromfile;
            bool returnval = LoadAllData();
            homepath = actpath;
            dbfile = actfile;
            // The fields are already restored at this point, so this save or reload uses the
            // normal database file.
            if (returnval) SaveAllData(); else LoadAllData();

            return returnval;
        }



        /// <summary>
        /// Writes a header line holding the major and minor version, then one line per category,
        /// list and item. Each field is escaped by PrepareForSave, wrapped in single quotes and
        /// separated by commas. For example, list "Trip" in "Home" with empty notes becomes
        /// 'LIST','Trip','Home',''. Item lines carry the list name, category, item name, notes and
        /// '1' or '0' for checked. Unregistered or suppressed saves write nothing and return true;
        /// any exception returns false.
        /// </summary>
        public static bool SaveAllData()
        {
            if (ConfigManager.IsRegistered)
            {
                try
                {

                    string line = "";
                    if (!preventsaving)
                    {
                        StreamWriter writer = new StreamWriter(homepath + dbfile);
                        line = "'DorsaVia CheckList','" + ConfigManager.major + "','" + ConfigManager.minor + "'";
                        writer.WriteLine(line);

                        // write Categories
                        for (int i = 0; i < mycats.Count; i++)
                        {
                            line = "'LISTCATEGORY','" + PrepareForSave(mycats[i]) + "'";
                            writer.WriteLine(line);
                        }


                        // write lists
                        for (int i = 0; i < mylists.Count; i++)
                        {
                            line = "'LIST','" + PrepareForSave(((ListClass)mylists[i]).Name) + "','" + PrepareForSave(mylists[i].category) + "','" + PrepareForSave(mylists[i].notes) + "'";
                            writer.WriteLine(line);
                            // Items are written in list order and LoadAllData adds them back in
                            // sequence, so the order set by MoveItemUp and MoveItemDown survives a
                            // save and load.
                            string[] tempitems = GetListItems(((ListClass)mylists[i]).Name, mylists[i].category);
                            for (int j = 0; j < tempitems.Length; j++)
                            {
                                ListClass tmplist = ((ListClass)mylists[i]);
                                line = "'LISTITEM','" + PrepareForSave(tmplist.Name) + "','" + PrepareForSave(tmplist.category) + "','" + PrepareForSave(tempitems[j]) + "','" + PrepareForSave(tmplist.GetListItem(tempitems[j]).notes) + "','";
                                if (IsItemChecked(tmplist.Name, tmplist.category, tempitems[j])) line += "1'"; else line += "0'";
                                writer.WriteLine(line);
                            }
                        }
                        writer.Close();
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return true;
        }



        /// <summary>
        /// Replaces both lists with empty ones before opening the file, so after any failure the
        /// data in memory is empty or partly loaded and false is returned. The first line must
        /// start with the header marker; otherwise the method returns false at once. Each later
        /// line is split on commas, which relies on PrepareForSave having escaped commas inside
        /// values. A line with too few fields throws and ends the load, and unknown record types
        /// are skipped.
        /// </summary>
        public static bool LoadAllData()
        {
            bool returnval = true;
            preventsaving = true;


            mylists = new List<ListClass>();
            mycats = new List<string>();

            try
            {

                StreamReader reader = new StreamReader(homepath + dbfile);
                string ln;
                string delimiterchar = ",";
                string[] entry = null;


                // first read versionnumbers:
                ln = reader.ReadLine();
                if (ln != null)
                {
                    entry = ln.Split(delimiterchar.ToCharArray());
                    if (entry[0].Trim('\'').CompareTo("DorsaVia CheckList") == 0) returnval = true;
                    else
                    {
                        reader.Close();
                        preventsaving = false;
                        return false;
                    }
                }
                else returnval = false;


                string action;
                string c_listname, c_category;
                string c_itemname, c_notes, c_ischecked;


                // Records must come in dependency order. An item whose list has not been added yet
                // is dropped, because AddListItem returns false when GetList finds nothing.
                while ((ln = reader.ReadLine()) != null)
                {
                    entry = ln.Split(delimiterchar.ToCharArray());
                    action = entry[0].Trim('\'');

                    switch (action)
                    {
                        case "LISTCATEGORY":
                            AddCategory(PrepareFromLoad(entry[1].Trim('\'')));
                            break;

                        case "LIST":
                            c_listname = PrepareFromLoad(entry[1].Trim('\''));
                            c_category = PrepareFromLoad(entry[2].Trim('\''));
                            c_notes = PrepareFromLoad(entry[3].Trim('\''));

                            AddList(c_listname, c_category, c_notes);

                            break;

                        case "LISTITEM":
                            c_listname = PrepareFromLoad(entry[1].Trim('\''));
                            c_category = PrepareFromLoad(entry[2].Trim('\''));
                            c_itemname = PrepareFromLoad(entry[3].Trim('\''));
                            c_notes = PrepareFromLoad(entry[4].Trim('\''));
                            c_ischecked = PrepareFromLoad(entry[5].Trim('\''));
                            if (c_ischecked.CompareTo("1") == 0)
                            {
                                AddListItem(c_listname, c_category, c_itemname, c_notes, true);
                            }
                            else AddListItem(c_listname, c_category, c_itemname, c_notes, false);

                            break;

                    }
                }

                reader.Close();


            }
            catch (Exception)
            {
                returnval = false;
            }

            preventsaving = false;
            return returnval;
        }


        /// <summary>
        /// The copy is named "&lt;name&gt; (Duplicate)", with the word translated. Items keep their
        /// notes and checked state. AddList does not check names, so the word is added again until
        /// the name is free: duplicating twice gives "&lt;name&gt; (Duplicate) (Duplicate)".
        /// </summary>
        public static void DuplicateList(string listname, string catname)
        {
            string newname = listname + " (" + LanguageManager.GetText("Duplicate") + ")";
            while (GetList(newname, catname) != null) newname += " (" + LanguageManager.GetText("Duplicate") + ")";
            AddList(newname, catname, GetList(listname, catname).notes + "\n (" + LanguageManager.GetText("Duplicate") + ")");
            ListClass tmplist = GetList(listname, catname);

            for (int i = 0; i < tmplist.GetListItems().Length; i++)
            {
                ListItemClass tmpitem = tmplist.GetListItem(tmplist.GetListItems()[i]);
                AddListItem(newname, catname, tmpitem.itemname, tmpitem.notes, tmpitem.ischecked);
            }
        }



        /// <summary>
        /// Replacing "&lt;" first protects user text that already looks like a marker: "&lt;n&gt;"
        /// becomes "&lt;lt&gt;n&gt;", which PrepareFromLoad does not read as a newline. Commas and
        /// quotes are encoded because LoadAllData splits on commas and trims quotes, so "a,b" is
        /// saved as "a&lt;comma&gt;b".
        /// </summary>
        public static string PrepareForSave(string str)
        {
            str = str.Replace("<", "<lt>");
            str = str.Replace("\r", "<r>");
            str = str.Replace("\n", "<n>");
            str = str.Replace("'", "<highcomma>");
            str = str.Replace(",", "<comma>");
            return str;
        }

        /// <summary>
        /// Decodes the markers in reverse of PrepareForSave and turns "&lt;lt&gt;" back last, so
        /// "&lt;lt&gt;n&gt;" ends as the literal text "&lt;n&gt;" rather than a newline.
        /// </summary>
        public static string PrepareFromLoad(string str)
        {
            str = str.Replace("<r>", "\r");
            str = str.Replace("<n>", "\n");
            str = str.Replace("<highcomma>", "'");
            str = str.Replace("<comma>", ",");
            str = str.Replace("<lt>", "<");
            return str;
        }




        /// <summary>
        /// Blank names are ignored. An existing name is not added twice, but the data is saved
        /// either way.
        /// </summary>
        public static void AddCategory(string name)
        {
            if (name.Trim().Length > 0)
            {
                bool exists = false;
                for (int i = 0; i < mycats.Count; i++)
                {
                    if (((string)mycats[i]).CompareTo(name) == 0)
                    {
                        exists = true;
                        // Setting i to Count ends the loop after the first match; the same idiom
                        // recurs in the methods below.
                        i = mycats.Count;
                    }
                }
                if (!exists) mycats.Add(name);
                SaveAllData();
            }
        }


        /// <summary>
        /// Removes the first matching category together with every list filed under it. The data is
        /// saved even when nothing matched, and the result says whether the category existed.
        /// </summary>
        public static bool RemoveCategory(string cat)
        {
            bool found = false;
            for (int i = 0; i < mycats.Count; i++)
            {

                if (((string)mycats[i]).CompareTo(cat) == 0)
                {
                    mycats.RemoveAt(i);
                    RemoveLists(cat);
                    i = mycats.Count;
                    found = true;
                }
            }
            SaveAllData();
            return found;
        }



        /// <summary>
        /// Renames the first matching category and moves every list in it to the new name, so those
        /// lists keep a category that GetCategoryNames still returns.
        /// </summary>
        public static void ChangeCategoryName(string cat, string newname)
        {
            for (int i = 0; i < mycats.Count; i++)
            {

                if (((string)mycats[i]).CompareTo(cat) == 0)
                {
                    mycats[i] = newname;
                    for (int j = 0; j < mylists.Count; j++)
                    {
                        if (((ListClass)mylists[j]).category.CompareTo(cat) == 0)
                        {
                            ((ListClass)mylists[j]).category = newname;
                        }
                    }
                    i = mycats.Count;
                }
            }
            SaveAllData();
        }

        /// <summary>
        /// Each call removes the first list in the category and recurses to rescan from the start,
        /// since RemoveAt shifts the later entries; setting i to Count then ends the outer loop.
        /// Three lists in a category give three removing calls plus one that finds none. It does
        /// not save; RemoveCategory saves afterwards.
        /// </summary>
        public static void RemoveLists(string category)
        {
            for (int i = 0; i < mylists.Count; i++)
            {
                if (((ListClass)mylists[i]).category.CompareTo(category) == 0)
                {
                    mylists.RemoveAt(i);
                    RemoveLists(category);
                    i = mylists.Count;
                }
            }
        }


        /// <summary>
        /// The list must exist. GetList returns null otherwise, and this call and the similar
        /// one-line wrappers below then throw NullReferenceException.
        /// </summary>
        public static int GetNumberOfItems(string listname, string category)
        {
            return GetList(listname, category).GetNumberOfListItems();
        }

        public static int GetNumberOfUncheckedItems(string listname, string category)
        {
            return GetList(listname, category).GetNumberOfUncheckedListItems();
        }

        public static void RemoveCheckedItems(string listname, string category)
        {
            GetList(listname, category).RemoveCheckedItems();
        }

        public static int GetNumberOfLists()
        {
            return mylists.Count;
        }

        /// <summary>
        /// All three strings are trimmed and must not be null. Returns false only for a blank name;
        /// the ListClass constructor performs the save.
        /// </summary>
        public static bool AddList(string listname, string category, string notes)
        {
            if (listname.Trim().Length > 0)
            {
                mylists.Add(new ListClass(listname.Trim(), category.Trim(), notes.Trim()));
                return true;
            }
            else return false;
        }


        /// <summary>
        /// Removes only the first list with a matching name and category, and saves only when one
        /// was removed.
        /// </summary>
        public static bool RemoveList(string listname, string category)
        {
            bool returnval = false;
            for (int i = 0; i < mylists.Count; i++)
            {
                if (((ListClass)mylists[i]).Name.CompareTo(listname) == 0
            && ((ListClass)mylists[i]).category.CompareTo(category) == 0)
                {
                    mylists.RemoveAt(i);
                    i = mylists.Count;
                    SaveAllData();
                    returnval = true;
                }
            }
            return returnval;
        }


        /// <summary>
        /// Item names are trimmed but notes are kept as given. True is also returned when the list
        /// already holds an item of that name, since ListClass.AddListItem skips the duplicate and
        /// still reports success. False means a blank name or a missing list.
        /// </summary>
        public static bool AddListItem(string listname, string category, string itemname, string notes, bool ischecked)
        {
            if (listname.Trim().Length > 0 && itemname.Trim().Length > 0)
            {
                ListClass temp = GetList(listname, category);
                if (temp != null)
                {
                    temp.AddListItem(new ListItemClass(itemname.Trim(), notes, ischecked));
                    return true;
                }
                else return false;
            }
            else return false;
        }


        public static bool RemoveListItem(string listname, string category, string itemname)
        {
            if (listname.Trim().Length > 0 && itemname.Trim().Length > 0)
            {
                ListClass temp = GetList(listname, category);
                if (temp != null)
                {
                    bool returnval = temp.RemoveListItem(itemname);
                    return returnval;
                }
                else return false;
            }
            else return false;
        }


        public static int GetNumberOfLists(string category)
        {
            int count = 0;
            for (int i = 0; i < mylists.Count; i++)
            {
                ListClass tmplist = (ListClass)mylists[i];
                if (tmplist.category.CompareTo(category) == 0) count++;
            }
            return count;
        }

        public static List<ListClass> GetAllLists()
        {
            return mylists;
        }


        /// <summary>
        /// Returns a sorted array of all list names; a name used in several categories appears once
        /// for each.
        /// </summary>
        public static string[] GetListNames()
        {
            string[] listnames = new string[mylists.Count];
            for (int i = 0; i < mylists.Count; i++)
            {
                listnames[i] = ((ListClass)mylists[i]).Name;
            }
            Array.Sort(listnames);
            return listnames;
        }

        public static string[] GetListNames(string category)
        {
            // Sized by a counting pass first, so the second pass fills it exactly before sorting.
            string[] listnames = new string[GetNumberOfLists(category)];
            int avail = 0;
            for (int i = 0; i < mylists.Count; i++)
            {
                if (((ListClass)mylists[i]).category.CompareTo(category) == 0)
                {
                    listnames[avail] = ((ListClass)mylists[i]).Name;
                    avail++;
                }
            }
            Array.Sort(listnames);
            return listnames;
        }



        /// <summary>
        /// Adds an empty entry that stands for lists filed with an empty category. After sorting it
        /// comes first, so categories Work and Home give "", "Home", "Work".
        /// </summary>
        public static string[] GetCategoryNames()
        {
            string[] catnames = new string[mycats.Count + 1];
            for (int i = 0; i < mycats.Count; i++)
            {
                catnames[i] = mycats[i];
            }
            catnames[mycats.Count] = "";
            Array.Sort(catnames);
            return catnames;
        }


        /// <summary>
        /// Matches category and name exactly and returns the first hit, or null when none matches.
        /// </summary>
        public static ListClass GetList(string listname, string category)
        {
            ListClass temp = null;
            for (int i = 0; i < mylists.Count; i++)
            {
                temp = (ListClass)mylists[i];
                if (temp.category.CompareTo(category) == 0)
                {
                    if (temp.Name.CompareTo(listname) == 0) return temp;
                }
            }
            return null;
        }




        /// <summary>
        /// Throws when the list does not exist; returns null when the list exists but the item does
        /// not.
        /// </summary>
        public static ListItemClass GetListItem(string listname, string category, string itemname)
        {
            return GetList(listname, category).GetListItem(itemname);
        }

        public static string[] GetListItems(string listname, string category)
        {
            return GetList(listname, category).GetListItems();
        }

        public static string[] GetUncheckedListItems(string listname, string category)
        {
            return GetList(listname, category).GetUncheckedListItems();
        }

        /// <summary>
        /// Both the list and the item must exist, or the property access throws.
        /// </summary>
        public static bool IsItemChecked(string listname, string category, string itemname)
        {
            return GetListItem(listname, category, itemname).ischecked;
        }



        /// <summary>
        /// Flips the flag without calling SaveAllData, so the change is written only by the next
        /// save.
        /// </summary>
        public static void ToggleCheckedState(string listname, string category, string itemname)
        {
            GetList(listname, category).GetListItem(itemname).ToggleChecked();
        }

        public static void ResetList(string listname, string category)
        {
            GetList(listname, category).Reset();
        }

        public static void CheckAll(string listname, string category)
        {
            GetList(listname, category).CheckAll();
        }


        public static bool MoveItemUp(string listname, string category, string itemname)
        {
            return GetList(listname, category).MoveItemUp(itemname);
        }

        public static bool MoveItemDown(string listname, string category, string itemname)
        {
            return GetList(listname, category).MoveItemDown(itemname);
        }





        /// <summary>
        /// Clears every item of an existing list through ListClass.DeleteContent, which saves.
        /// </summary>
        public static void DeleteListContent(string listname, string category)
        {
            GetList(listname, category).DeleteContent();
        }




    }
}
