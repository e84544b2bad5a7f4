/*
 * Moves list data between the app, the device's Outlook task store and note files. AddTask copies
 * one item into a new, saved task. ExportToNote and ImportFromNote both use a task that is never
 * updated as a text-to-ink converter. Export writes the list as text into the task body and saves
 * the BodyInk bytes to a file in the Personal folder. Import loads those bytes back into BodyInk
 * and reads the text out, one item per line. Errors are shown in a message box, not thrown.
 */
using System;
using CheckList_core;
using System.IO;
using System.Windows.Forms;
using InTheHand.WindowsMobile.PocketOutlook;
using OpenNETCF;

namespace CheckList_WM
{
    public sealed class PODataManagerClass
    {
        #region WM

        /// <summary>
        /// Maps the item's name to the subject, its notes to the body, its checked state to
        /// completion and cat to the category string. The session is disposed only when every step
        /// succeeds.
        /// </summary>
        public static void AddTask(ListItemClass lic, string cat)
        {
            try
            {
                OutlookSession ss = new OutlookSession();
                Task t = ss.Tasks.Items.AddNew();
                t.Subject = lic.itemname;
                t.Body = lic.notes;
                t.Complete = lic.ischecked;
                t.Categories = cat;
                t.Update();
                ss.Dispose();
            }
            catch(Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        public static string GetTimestamp()
        {
            // Builds a 14-digit string in year, month, day, hour, minute, second order,
            // zero-padding each part below 10; for example, hour 9, minute 5 and second 30 end it
            // with 090530.
            string returndate = "";
            if (DateTime.Now.Year < 10)
                returndate += "0" + DateTime.Now.Year;
            else
                returndate += "" + DateTime.Now.Year;
            if (DateTime.Now.Month < 10)
                returndate += "0" + DateTime.Now.Month;
            else
                returndate += "" + DateTime.Now.Month;
            if (DateTime.Now.Day < 10)
                returndate += "0" + DateTime.Now.Day;
            else
                returndate += "" + DateTime.Now.Day;
            if (DateTime.Now.Hour < 10)
                returndate += "0" + DateTime.Now.Hour;
            else
                returndate += "" + DateTime.Now.Hour;
            if (DateTime.Now.Minute < 10)
                returndate += "0" + DateTime.Now.Minute;
            else
                returndate += "" + DateTime.Now.Minute;
            if (DateTime.Now.Second < 10)
                returndate += "0" + DateTime.Now.Second;
            else
                returndate += "" + DateTime.Now.Second;
            return returndate;
        }

        public static void ExportToNote(ListClass list)
        {
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
            try
            {
                string filename = "";
                // The list name is cut to 26 characters, so a file name is at most 26 characters
                // plus 14 timestamp digits plus the .pwi extension.
                if (list.Name.Length > 26)
                    filename = list.Name.Substring(0, 26) + GetTimestamp() + ".pwi";
                else
                    filename = list.Name + GetTimestamp() + ".pwi";
                OutlookSession ss = new OutlookSession();
                Task t = ss.Tasks.Items.AddNew();
                // Body layout: the name, a category line, a blank line, one line per item marked
                // [X] or [ ] by its checked state, and a closing tag line.
                string body = list.Name+"\r\n("+LanguageManager.GetText("Category") + ": "+list.category+")"+"\r\n\r\n";
                string ch = "";
                string[] items = list.GetListItems();
                for(int i = 0; i < items.Length; i++)
                {
                    if (DataManager.IsItemChecked(list.Name, list.category, items[i]))
                        ch = "[X] ";
                    else
                        ch = "[ ] ";
                    body += ch + items[i] + "\r\n";
                }
                body += "\r\n(DorsaVia CheckList Export)";
                t.Body = body;
                FileStream zielFile = System.IO.File.Create(Environment2.GetFolderPath(Environment2.SpecialFolder.Personal)+"\\"+filename);
                // Reading BodyInk after setting Body gives the ink-note bytes for the text, and
                // these are written to the file one byte at a time.
                byte[] zielBuffer = t.BodyInk;
                for (int i = 0; i < zielBuffer.Length; i++)
                {
                    zielFile.WriteByte(zielBuffer[i]);
                }
                zielFile.Close();
                ss.Dispose();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            // The cursor is reset after both success and failure, because the catch does not
            // rethrow.
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
        }

        public static void ImportFromNote(string listname, string catname, string filename)
        {
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
            FileStream ds = null;
            try
            {
                string body = "";
                OutlookSession ss = new OutlookSession();
                Task t = ss.Tasks.Items.AddNew();
                ds = File.OpenRead(filename);
                // The buffer is sized to the file length. If ReadByte reaches the end early, i
                // jumps to Length and the loop stops, leaving the remaining bytes zero.
                byte[] data = new byte[ds.Length];
                for (long i = 0; i < ds.Length; i++)
                {
                    int newbyte = ds.ReadByte();
                    if (newbyte > -1)
                        data[i] = (byte)newbyte;
                    else
                        i = ds.Length;
                }
                // Assigning the bytes to BodyInk and reading Body back turns the note into plain
                // text.
                t.BodyInk = data;
                body = t.Body;
                ds.Close();
                ss.Dispose();
                // Splits the text at each CRLF and adds every piece as an unchecked item with
                // empty notes. For example, Milk, CRLF, Bread adds Milk and then Bread; an empty
                // line adds an item with an empty name, and a trailing CRLF adds nothing more.
                while (body.Length > 0)
                {
                    if (body.IndexOf("\r\n") >= 0)
                    {
                        DataManager.AddListItem(listname, catname, body.Substring(0, body.IndexOf("\r\n")), "", false);
                        body = body.Substring(body.IndexOf("\r\n") + 2);
                    }
                    else
                    {
                        DataManager.AddListItem(listname, catname, body, "", false);
                        body = "";
                    }
                }
            }
            catch (Exception e)
            {
                // Closes the file if it was opened. Items added before the failure stay in the
                // list.
                if (ds != null) ds.Close();
                MessageBox.Show(e.ToString());
            }
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
        }

        #endregion
    }
}
