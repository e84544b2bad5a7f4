namespace DorsaVia.Products.CheckList.PC
{
	/// <summary>
	/// One entry of a list; the name identifies it within its list, so duplicate names make later
	/// ones unreachable by name.
	/// </summary>
	public class ListItemClass
	{
		public string itemname;
		public string notes;
		public bool ischecked=false;

		public ListItemClass(string itemname, string notes)
		{
			this.itemname=itemname;
			this.notes=notes;
		}

		public ListItemClass(string itemname, string notes, bool ischecked)
		{
			this.itemname=itemname;
			this.notes=notes;
			this.ischecked=ischecked;
		}

		public void ToggleChecked(){
			ischecked=! ischecked;
			// Changes are saved each time to make sure data can't go lost when the application is closed really fast
			// on devices that are too slow for the saving operation
			DataManagerClass.SaveAllData();
		}
	}
}
