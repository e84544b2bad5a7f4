/*
 * Keeps the whole checklist data set, a list of category names and a list of ListClass objects, in
 * static fields, and mirrors it to a text file that is copied to and from a connected mobile
 * device through OpenNETCF RAPI. LoadAllData must run before any other member, because it creates
 * both collections. It pulls the device copy into the program folder, parses it line by line and
 * rebuilds the data through the same Add methods the forms use. Many mutating methods then call
 * SaveAllData, which rewrites the whole file and pushes it back to the device. The preventsaving
 * flag holds those saves off while a load is in progress.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using OpenNETCF.Desktop.Communication;

namespace DorsaVia.Products.CheckList.PC {

	public class DataManagerClass {
		/// <summary>
		/// Read by LanguageManagerClass.GetText: with "EN" it skips the lookup and returns the
		/// English text, and with "DE" it returns the German entry.
		/// </summary>
		public static string lang="EN";
		public static string major="1";
		public static string minor="2";
		/// <summary>
		/// ListClass objects, null until LoadAllData runs; a list is found by its name and category
		/// together, so one name can exist in several categories.
		/// </summary>
		private static ArrayList mylists=null;
		/// <summary>
		/// Category names, kept free of duplicates by AddCategory; a list's category does not have
		/// to appear here.
		/// </summary>
		private static ArrayList mycats=null;
		/// <summary>
		/// Folder of the running assembly's first module plus a trailing backslash, so the local
		/// copy of the database sits next to the executable.
		/// </summary>
		private static string homepath=Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\";
		private static string dbfile="CheckListDB.dbM";
		/// <summary>
		/// Set during LoadAllData so the AddCategory, AddList and AddListItem calls that rebuild
		/// the data don't each rewrite the file and copy a partly loaded set to the device.
		/// </summary>
		private static bool preventsaving=false;

		/// <summary>
		/// Returns true when saving is suppressed or the copy succeeds, and false when the user
		/// declines to exit, when connecting fails, or when any exception occurs; the exception
		/// itself is swallowed.
		/// </summary>
		public static bool SaveAllData(){
			try{
				string s="";
				if (preventsaving)
					return true;
				// save in file
				StreamWriter sw=new StreamWriter(homepath+dbfile);
				// Header line; LoadAllData compares only its first field.
				s="'DorsaVia CheckList','0','0'";
				sw.WriteLine(s);
				for (int i=0; i < mycats.Count; i++)
				{
					s="'LISTCATEGORY','"+PrepareForSave((string)mycats[i])+"'";
					sw.WriteLine(s);
				}
				// Each LIST line is written before its LISTITEM lines, because on load AddListItem
				// finds the list with GetList and drops items whose list does not exist yet.
				for (int i=0; i < mylists.Count; i++)
				{
					// Every field goes through PrepareForSave, so a note such as "a,b" is stored
					// as 'a<comma>b' and the comma split on load still yields exactly four fields.
					s="'LIST','"+PrepareForSave(((ListClass)mylists[i]).listname)+"','"+PrepareForSave(((ListClass)mylists[i]).category)+"','"+PrepareForSave(((ListClass)mylists[i]).notes)+"'";
					sw.WriteLine(s);
					string[] ss=GetListItems(((ListClass)mylists[i]).listname, ((ListClass)mylists[i]).category);
					for (int j=0; j < ss.Length; j++)
					{
						ListClass l=(ListClass)mylists[i];
						// Item record: 'LISTITEM','list','category','item','notes','1' or '0', six
						// fields, with the check flag last.
						s="'LISTITEM','"+PrepareForSave(l.listname)+"','"+PrepareForSave(l.category)+"','"+PrepareForSave(ss[j])+"','"+PrepareForSave(l.GetListItem(ss[j]).notes)+"','";
						if (IsItemChecked(l.listname, l.category, ss[j]))
							s+="1'";
						else
							s+="0'";
						sw.WriteLine(s);
					}
				}
				// The writer is closed before the copy so that the whole content is on disk when
				// RAPI reads the file.
				sw.Close();

				// transfer file to device
				RAPI rapi = new RAPI();
				// The local file has already been rewritten at this point, so a missing device
				// affects only the copy to the device.
				if (! rapi.DevicePresent)
				{
					rapi.Dispose();
					DialogResult d=MessageBox.Show(LanguageManagerClass.GetText("Data saving error! Please keep your device connected! Do you want to exit?"), LanguageManagerClass.GetText("Caution!"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (d == DialogResult.Yes)
						Application.Exit();
					else
						return false;
				}
				else
				{
					// The copy overwrites any existing file in the device's My Documents folder.
					rapi.Connect();
					if (rapi.Connected)
						// copy the file to My Documents
						rapi.CopyFileToDevice(homepath+dbfile, rapi.GetDeviceSystemFolderPath(SystemFolders.MyDocuments)+"\\"+dbfile, true);
					else
					{
						MessageBox.Show(LanguageManagerClass.GetText("Error connecting to device! Exiting..."), LanguageManagerClass.GetText("Caution!"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						rapi.Dispose();
						Application.Exit();
						return false;
					}
					rapi.Dispose();
				}
			}
			catch(Exception){
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns false when no device is present or the connection fails. If the device has no
		/// database file, the local file from an earlier run is parsed instead; if neither exists,
		/// the StreamReader throws, an error is shown, and false is returned.
		/// </summary>
		public static bool LoadAllData(){
			RAPI rapi = new RAPI();
			if (! rapi.DevicePresent)
			{
				MessageBox.Show(LanguageManagerClass.GetText("Before starting this desktop program, please connect your device via Microsoft Active Sync."), LanguageManagerClass.GetText("Caution!"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				rapi.Dispose();
				return false;
			}
			else
			{
				rapi.Connect();
				if (rapi.Connected)
				{
					if (rapi.DeviceFileExists(rapi.GetDeviceSystemFolderPath(SystemFolders.MyDocuments)+"\\"+dbfile))
						rapi.CopyFileFromDevice(homepath+dbfile, rapi.GetDeviceSystemFolderPath(SystemFolders.MyDocuments)+"\\"+dbfile, true);
				}
				else
				{
					MessageBox.Show(LanguageManagerClass.GetText("Error connecting to device! Exiting..."), LanguageManagerClass.GetText("Caution!"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					rapi.Dispose();
					return false;
				}
				rapi.Dispose();
			}

			bool success=true;

			// Both collections are replaced before parsing, so loading twice does not duplicate
			// entries.
			preventsaving=true;
			mylists=new ArrayList();
			mycats=new ArrayList();

			// read new file
			StreamReader f=null;
			try{
				// open the file in the program directory
				f=new StreamReader(homepath+dbfile);

				// create a String array to split the lines into tokens. MDB tables use a ',' as default split character
				string splitc=",";
				string []stra=null;
				string s;
				// For an empty file the header check is skipped and nothing is read, so the load
				// succeeds with no data.
				if ((s=f.ReadLine())!=null)
				{
					stra=s.Split(splitc.ToCharArray());
					// Trim strips the surrounding single quotes; a field can't contain a raw quote
					// or comma because both are encoded on save.
					if (stra[0].Trim(new char[]{'\''}).CompareTo("DorsaVia CheckList") == 0)
						success=true;
					else
					{
						f.Close();
						preventsaving=false;
						MessageBox.Show(LanguageManagerClass.GetText("Error reading database from device!"), LanguageManagerClass.GetText("Caution!"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
				while ((s=f.ReadLine())!=null)
				{
					stra=s.Split(splitc.ToCharArray());
					// Unknown record types fall through to the default case and are ignored.
					switch (stra[0].Trim(new char[]{'\''}))
					{
						case "LISTCATEGORY":
							AddCategory(PrepareFromLoad(stra[1].Trim(new char[]{'\''})));
							break;
						case "LIST":
							string listname=PrepareFromLoad(stra[1].Trim(new char[]{'\''}));
							string category=PrepareFromLoad(stra[2].Trim(new char[]{'\''}));
							string notes=PrepareFromLoad(stra[3].Trim(new char[]{'\''}));
							AddList(listname, category, notes);
							break;
						case "LISTITEM":
							string lname=PrepareFromLoad(stra[1].Trim(new char[]{'\''}));
							string lcat=PrepareFromLoad(stra[2].Trim(new char[]{'\''}));
							string itemname=PrepareFromLoad(stra[3].Trim(new char[]{'\''}));
							string itemnotes=PrepareFromLoad(stra[4].Trim(new char[]{'\''}));
							// Only "1" marks an item checked; any other value loads it unchecked.
							string ischecked=PrepareFromLoad(stra[5].Trim(new char[]{'\''}));
							if (ischecked.CompareTo("1") == 0)
								AddListItem(lname, lcat, itemname, itemnotes, true);
							else
								AddListItem(lname, lcat, itemname, itemnotes, false);
							break;
						default:
							break;
					}
				}
				f.Close();
			}
			catch(Exception ex){
				// A line with too few fields, such as a LIST record with three, throws
				// IndexOutOfRangeException here; whatever was parsed before that line stays
				// loaded.
				if (f != null) f.Close();
				MessageBox.Show(LanguageManagerClass.GetText("Error ready database from device!\n"+ex.ToString()), LanguageManagerClass.GetText("Caution!"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				success = false;
			}
			// Saves are switched back on only after parsing ends; the header-mismatch path resets
			// the flag itself before returning early.
			preventsaving=false;
			return success;
		}

		/// <summary>
		/// "&lt;" is encoded first so that markers added by the later replacements are not escaped
		/// again. For example, "a&lt;b,c" becomes "a&lt;lt&gt;b&lt;comma&gt;c", and a user-typed
		/// "&lt;comma&gt;" becomes "&lt;lt&gt;comma&gt;", which PrepareFromLoad turns back into
		/// "&lt;comma&gt;".
		/// </summary>
		public static string PrepareForSave(string str){
			str=str.Replace("<", "<lt>");
			str=str.Replace("\r", "<r>");
			str=str.Replace("\n", "<n>");
			str=str.Replace("'", "<highcomma>");
			str=str.Replace(",", "<comma>");
			return str;
		}

		/// <summary>
		/// Reverses PrepareForSave, decoding &lt;lt&gt; last so a marker typed as text comes back
		/// as typed; the quote trimming on load happens before this, so restored quotes are kept.
		/// </summary>
		public static string PrepareFromLoad(string str){
			str=str.Replace("<r>", "\r");
			str=str.Replace("<n>", "\n");
			str=str.Replace("<highcomma>", "'");
			str=str.Replace("<comma>", ",");
			str=str.Replace("<lt>", "<");
			return str;
		}

		/// <summary>
		/// Duplicates are detected with CompareTo and not added again, but the data is saved in
		/// either case.
		/// </summary>
		public static void AddCategory(string name){
			bool exists=false;
			for (int i=0; i < mycats.Count; i++)
			{
				if (((string)mycats[i]).CompareTo(name) == 0)
				{
					exists=true;
					i=mycats.Count;
				}
			}
			if (! exists)
				mycats.Add(name);
			SaveAllData();
		}

		/// <summary>
		/// Also removes every list in the category, then saves; returns whether the category
		/// existed.
		/// </summary>
		public static bool RemoveCategory(string cat){
			bool found=false;
			for (int i=0; i < mycats.Count; i++)
			{
				if (((string)mycats[i]).CompareTo(cat) == 0)
				{
					mycats.RemoveAt(i);
					RemoveLists(cat);
					i=mycats.Count;
					found=true;
				}
			}
			SaveAllData();
			return found;
		}

		/// <summary>
		/// Renames the entry and moves the lists that carried the old name over to the new one
		/// through ChangeCategoryNames.
		/// </summary>
		public static void ChangeCategoryName(string cat, string newname){
			for (int i=0; i < mycats.Count; i++)
			{
				if (((string)mycats[i]).CompareTo(cat) == 0)
				{
					mycats[i]=newname;
					ChangeCategoryNames(cat, newname);
					SaveAllData();
					i=mycats.Count;
				}
			}
			SaveAllData();
		}

		/// <summary>
		/// Renames the category on every list that has it, whether or not the name is in mycats.
		/// </summary>
		public static void ChangeCategoryNames(string category, string newname){
			for (int i=0; i < mylists.Count; i++)
			{
				if (((ListClass)mylists[i]).category.CompareTo(category) == 0)
				{
					((ListClass)mylists[i]).category=newname;
				}
			}
			SaveAllData();
		}

		/// <summary>
		/// After each removal, the recursive call restarts the scan and the current loop ends, so
		/// the index shift caused by RemoveAt never skips an adjacent match; the recursion gets one
		/// level deeper for each matching list.
		/// </summary>
		public static void RemoveLists(string category){
			for (int i=0; i < mylists.Count; i++)
			{
				if (((ListClass)mylists[i]).category.CompareTo(category) == 0)
				{
					mylists.RemoveAt(i);
					RemoveLists(category);
					i=mylists.Count;
				}
			}
			SaveAllData();
		}

		/// <summary>
		/// Only shows a notice; no data or setting is changed.
		/// </summary>
		public static void ShowUnregRestrictionMessageBox(){
			MessageBox.Show(LanguageManagerClass.GetText("Your are using the restriced unregistered version of this product. Only 3 items allowed and saving is disabled. To unlock restrictions, get a registration code at www.DorsaVia.com."), LanguageManagerClass.GetText("Notice:"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// This and the wrappers below assume the list exists; GetList returns null for an unknown
		/// name and category pair, which makes the call throw NullReferenceException.
		/// </summary>
		public static int GetNumberOfItems(string listname, string category){
			return GetList(listname, category).GetNumberOfListItems();
		}

		public static int GetNumberOfUncheckedItems(string listname, string category){
			return GetList(listname, category).GetNumberOfUncheckedListItems();
		}

		public static void RemoveCheckedItems(string listname, string category){
			GetList(listname, category).RemoveCheckedItems();
		}

		public static int GetNumberOfLists()
		{
			return mylists.Count;
		}

		/// <summary>
		/// The name is trimmed and a blank name is rejected; an existing list with the same pair is
		/// not checked for, and GetList will return the first one.
		/// </summary>
		public static bool AddList(string listname, string category, string notes){
			// check if empty
			if (listname.Trim().Length > 0)
			{
				mylists.Add(new ListClass(listname.Trim(), category.Trim(), notes.Trim()));
				SaveAllData();
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Removes only the first match. The return value is the save result, so false can mean the
		/// device was missing even though the list was removed.
		/// </summary>
		public static bool RemoveList(string listname, string category){
			for (int i=0; i < mylists.Count; i++)
			{
				if (((ListClass)mylists[i]).listname.CompareTo(listname)==0 && ((ListClass)mylists[i]).category.CompareTo(category)==0)
				{
					mylists.RemoveAt(i);
					i=mylists.Count;
				}
			}
			return SaveAllData();
		}

		/// <summary>
		/// The item name is trimmed but the notes are kept as given; the call fails when the list
		/// doesn't exist.
		/// </summary>
		public static bool AddListItem(string listname, string category, string itemname, string notes, bool ischecked){
			// check if empty or if list exists
			if (listname.Trim().Length > 0 && itemname.Trim().Length > 0)
			{
				ListClass l=GetList(listname, category);
				if (l != null)
				{
					l.AddListItem(new ListItemClass(itemname.Trim(), notes, ischecked));
					SaveAllData();
					return true;
				}
				else
					return false;
			}
			else
				return false;
		}

		/// <summary>
		/// Returns whether an item was removed. The data is saved both here and inside
		/// ListClass.RemoveListItem.
		/// </summary>
		public static bool RemoveListItem(string listname, string category, string itemname){
			// check if empty or if list exists
			if (listname.Trim().Length > 0 && itemname.Trim().Length > 0)
			{
				ListClass l=GetList(listname, category);
				if (l != null)
				{
					bool b =l.RemoveListItem(itemname);
					SaveAllData();
					return b;
				}
				else
					return false;
			}
			else
				return false;
		}

		/// <summary>
		/// Also used by GetListNames to size its result array exactly.
		/// </summary>
		public static int GetNumberOfLists(string category){
			int j=0;
			for (int i=0; i < mylists.Count; i++)
			{
				ListClass l=(ListClass)mylists[i];
				if (l.category.CompareTo(category) == 0)
					j++;
			}
			return j;
		}

		/// <summary>
		/// Covers all categories, so the same name can appear more than once.
		/// </summary>
		public static string[] GetListNames(){
			string[] s=new string[mylists.Count];
			for (int i=0; i < mylists.Count; i++)
			{
				s[i]=((ListClass)mylists[i]).listname;
			}
			Array.Sort(s);
			return s;
		}

		public static string[] GetListNames(string category){
			string[] s=new string[GetNumberOfLists(category)];
			int j=0;
			for (int i=0; i < mylists.Count; i++)
			{
				if (((ListClass)mylists[i]).category.CompareTo(category) == 0)
				{
					s[j]=((ListClass)mylists[i]).listname;
					j++;
				}
			}
			Array.Sort(s);
			return s;
		}

		public static string[] GetCategoryNames(){
			// One extra slot holds an empty entry, which sorts first; categories {"Work","Home"}
			// give ["", "Home", "Work"].
			string[] s=new string[mycats.Count+1];
			for (int i=0; i < mycats.Count; i++)
			{
				s[i]=(string)mycats[i];
			}
			s[mycats.Count]="";
			Array.Sort(s);
			return s;
		}

		/// <summary>
		/// Both the category and the name must match; the first match wins, and null is returned
		/// when nothing matches.
		/// </summary>
		public static ListClass GetList(string listname, string category){
			ListClass l=null;
			for (int i=0; i < mylists.Count; i++)
			{
				l=(ListClass)mylists[i];
				if (l.category.CompareTo(category) == 0)
					if (l.listname.CompareTo(listname) == 0)
						return l;
			}
			return null;
		}

		public static ListItemClass GetListItem(string listname, string category, string itemname){
			return GetList(listname, category).GetListItem(itemname);
		}

		public static string[] GetListItems(string listname, string category){
			return GetList(listname, category).GetListItems();
		}

		public static string[] GetUncheckedListItems(string listname, string category){
			return GetList(listname, category).GetUncheckedListItems();
		}

		/// <summary>
		/// Throws when the list or the item does not exist.
		/// </summary>
		public static bool IsItemChecked(string listname, string category, string itemname){
			ListClass l =GetList(listname, category);
			ListItemClass li=l.GetListItem(itemname);
			return li.ischecked;
		}

		/// <summary>
		/// ListItemClass.ToggleChecked saves the data itself.
		/// </summary>
		public static void ToggleCheckedState(string listname, string category, string itemname){
			GetList(listname, category).GetListItem(itemname).ToggleChecked();
		}

		/// <summary>
		/// Reordering is not saved here; the new order reaches the file with the next SaveAllData.
		/// </summary>
		public static bool MoveItemUp(string listname, string category, string itemname){
			return GetList(listname, category).MoveItemUp(itemname);
		}

		public static bool MoveItemDown(string listname, string category, string itemname){
			return GetList(listname, category).MoveItemDown(itemname);
		}

		/// <summary>
		/// Replaces the item collection with an empty one and saves.
		/// </summary>
		public static void DeleteListContent(string listname, string category){
			GetList(listname, category).DeleteContent();
		}
	}
}
