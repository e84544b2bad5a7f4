/*
 * Holds one checklist entry: its name, notes and checked flag, which defaults to false. ListClass
 * matches entries by exact itemname, and ToggleChecked flips the flag without saving.
 */
namespace CheckList_core
{
    public class ListItemClass
    {
        public string itemname;
        public string notes;
        public bool ischecked = false;


        public ListItemClass(string itemname, string notes)
        {
            this.itemname = itemname;
            this.notes = notes;
        }

        public ListItemClass(string itemname, string notes, bool ischecked)
        {
            this.itemname = itemname;
            this.notes = notes;
            this.ischecked = ischecked;
        }

        public void ToggleChecked()
        {
            ischecked = !ischecked;

        }

    }
}
