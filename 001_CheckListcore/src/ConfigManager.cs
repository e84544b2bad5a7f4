/*
 * Keeps the application's settings and registration state in static fields and stores them as a
 * flat XML file beside the executable. LoadConfigData first reads the owner name from the registry
 * through FetchOwnerinformation. It then walks the XML and copies each element's text into the
 * matching field. A regcode element is routed through SetRegistrationCode, which derives the
 * expected key from the owner name and the RPN template and sets IsRegistered. SaveConfigData
 * writes the fields back and is also run by SetRegistrationCode, while DataManager.SaveAllData
 * reads IsRegistered to decide whether list data is written at all.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using System.Xml.XPath;

using System.IO;
using DorsaVia;
using System.Reflection;
using InTheHand.Win32;

using OpenNETCF;




namespace CheckList_core
{
    public class ConfigManager
    {
        public static string lang = "EN";
        public static string regcode = "";
        public static string username = "";

        /// <summary>
        /// Folder of the running program's first module with a trailing backslash, so the config
        /// file sits beside the executable; SaveConfigData and LoadConfigData both append dbfile to
        /// it.
        /// </summary>
        private static string homepath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\";
        private static string dbfile = "CheckList.cfg";


        public static bool viewmode_showchecked = true;
        public static bool viewmode_showselentry = true;
        public static bool viewmode_showscrollb = true;



        public static string settings_backupfile = "CheckListBackupDB.dbb";


        public static string main_selectedlist = "";
        public static string main_selecteditem = "";
        public static string main_selectedcategory = "";
        public static int main_selectedview = 0;

        /// <summary>
        /// Colours are held as ARGB integers so SaveConfigData can write them as decimal text and
        /// LoadConfigData can read them back with Int32.Parse.
        /// </summary>
        public static int viewmode_bgcolor = Color.Yellow.ToArgb();
        public static int viewmode_forecolor = Color.Black.ToArgb();

        public static bool nopen_mode = false;
        
        public static bool showtray = true;
        

        /// <summary>
        /// Only SetRegistrationCode changes this. It starts false, so until a stored code is
        /// validated DataManager.SaveAllData writes nothing.
        /// </summary>
        private static bool isregistered = false;

        /// <summary>
        /// A non-empty customversion adds a bracketed tag to both version strings and selects the
        /// shorter unregistered message; the value "PL" also makes ProductID carry the _PL suffix.
        /// </summary>
        public const string customversion = "PL";
        public const string yearversion = "2008";
        public const string prodid = "4983";
        public const string prodid_PL = "21417";
        public const string major = "5";
        public const string minor = "0";

        public static bool autoupdate = true;

        public static bool soundsenabled = true;
        /// <summary>
        /// Template for the key formula handed to RPNCodeEvaluator; the RPN property substitutes
        /// the major version for each M and the product id for each P before use.
        /// </summary>
        private const string RPNstring = "M M * M M c * * + c c * + i key * + P P * + M P M * * + M M * +";

        /// <summary>
        /// Cleared only when LoadConfigData reads the whole config file without an exception, and
        /// set back to true when reading fails.
        /// </summary>
        public static bool firststart = true;



        /// <summary>
        /// Does nothing while soundsenabled is false. The name maps to an embedded resource:
        /// filename "click" opens "CheckList_core._sounds.click.wav".
        /// </summary>
        public static void PlaySound(string filename)
        {
            // loadsound from internal resource, then play it
            if (soundsenabled)
            {
                DorsaVia.Sound act = new Sound(
                    Assembly.GetExecutingAssembly().GetManifestResourceStream("CheckList_core._sounds." + filename + ".wav")
                    );
                act.Play();
            }
        }

        public static string ProductID
        {
            get
            {
                // With customversion "PL" this returns "4983_PL"; with any other customversion it
                // returns "4983".
                if (customversion.CompareTo("PL") == 0) return prodid + "_PL"; else return prodid;
            }
        }


        public static void ShowUnregRestrictionMessageBox()
        {
            if (!IsRegistered)
            {
                // Registered users see nothing. Both texts go through LanguageManager.GetText, so
                // the notice appears in the current language when the localization table holds it.
                if (customversion.Length > 0) MessageBox.Show(LanguageManager.GetText("You are using the unregistered version! Saving is disabled."), LanguageManager.GetText("Unregistered version"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                else MessageBox.Show(LanguageManager.GetText("You are using the unregistered version! Saving is disabled. You can get a valid key at www.DorsaVia.com."), LanguageManager.GetText("Unregistered version"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

            }
        }

        public static string version_short
        {
            get
            {
                // With major "5", minor "0" and customversion "PL" this gives "V5.0 [PL]"; an
                // empty customversion gives "V5.0".
                if (customversion.Length > 0) return "V" + major + "." + minor + " [" + customversion + "]";
                else return "V" + major + "." + minor;
            }
        }

        public static string version_long
        {
            get
            {
                // Same parts as version_short, but led by the year constant and with the version
                // in parentheses, such as the year followed by " (5.0) [PL]".
                if (customversion.Length > 0) return yearversion + " (" + major + "." + minor + ") [" + customversion + "]";
                else return yearversion + " (" + major + "." + minor + ")";
            }
        }



        public static void VIEWMODE_ToggleShowCheckedState()
        {
            // Flips the flag in memory only; the change reaches the file at the next
            // SaveConfigData call.
            if (viewmode_showchecked) viewmode_showchecked = false; else viewmode_showchecked = true;
        }


         public static bool IsRegistered
        {
             get
             {
                 return isregistered;
             }

        }


         public static string RPN
         {
             get
             {
                 // M is replaced before P. Both substituted values are digits, so the second
                 // Replace cannot alter text inserted by the first.
                 return RPNstring.Replace("M", major).Replace("P", prodid);
             }
         }


         /// <summary>
         /// The code is stored even when it does not match, so the last entered code is kept and
         /// checked again later. The expected key depends on username, so FetchOwnerinformation
         /// must run first; under a different owner name the same code fails. An exception returns
         /// false and leaves isregistered unchanged.
         /// </summary>
         public static bool SetRegistrationCode(string code)
         {

             try
             {
                 regcode = code;
                 string key = DorsaVia.RPNCodeEvaluator.CalculateCode(username, RPN);

                 if (regcode == key)
                 {
                     isregistered = true;
                 }
                 else
                 {
                     isregistered = false;
                 }

                 // Runs on every completed check, so both valid and invalid codes are written to
                 // the config file.
                 SaveConfigData();

                 return isregistered;
             }
             catch (Exception)
             {

                 return false;
             }
         }


         public static void SetLanguage(string lang)
        {
            ConfigManager.lang = lang;
        }



         /// <summary>
         /// Overwrites the whole file in UTF-16 with one root element and one child per setting.
         /// Booleans are written as "1" or "0" and integers as decimal text. Element names must
         /// match the case labels in LoadConfigData. Any failure, such as an unwritable folder, is
         /// swallowed, so callers get no signal.
         /// </summary>
         public static void SaveConfigData()
         {
             try
             {
                 XmlTextWriter xmldoc = new XmlTextWriter(homepath + dbfile, Encoding.Unicode);

                 xmldoc.WriteStartElement("DORSAVIA_CheckList_Config");

                 xmldoc.WriteElementString("language", lang);
                 xmldoc.WriteElementString("regcode", regcode);


                 xmldoc.WriteElementString("VERSION_major", major);
                 xmldoc.WriteElementString("VERSION_minor", minor);








                 if (viewmode_showchecked) xmldoc.WriteElementString("VIEWMODE_showchecked", "1"); else xmldoc.WriteElementString("VIEWMODE_showchecked", "0");
                 if (viewmode_showselentry) xmldoc.WriteElementString("VIEWMODE_showselentry", "1"); else xmldoc.WriteElementString("VIEWMODE_showselentry", "0");
                 if (viewmode_showscrollb) xmldoc.WriteElementString("VIEWMODE_sb", "1"); else xmldoc.WriteElementString("VIEWMODE_sb", "0");

                 if (autoupdate) xmldoc.WriteElementString("autoupdate", "1"); else xmldoc.WriteElementString("autoupdate", "0");
                 if (nopen_mode) xmldoc.WriteElementString("nopen_mode", "1"); else xmldoc.WriteElementString("nopen_mode", "0");
                 if (showtray) xmldoc.WriteElementString("showtray", "1"); else xmldoc.WriteElementString("showtray", "0");

                 if (soundsenabled) xmldoc.WriteElementString("soundsenabled", "1"); else xmldoc.WriteElementString("soundsenabled", "0");


                 xmldoc.WriteElementString("MAIN_selectedlist", main_selectedlist);
                 xmldoc.WriteElementString("MAIN_selectedcategory", main_selectedcategory);
                 xmldoc.WriteElementString("MAIN_selecteditem", main_selecteditem);
                 xmldoc.WriteElementString("MAIN_selectedview", "" + main_selectedview + "");


                 xmldoc.WriteElementString("VIEWMODE_bgcolor", "" + viewmode_bgcolor);
                 xmldoc.WriteElementString("VIEWMODE_forecolor", "" + viewmode_forecolor + "");

                 xmldoc.WriteEndElement();
                 xmldoc.Close();
             }
             catch (Exception)
             {

             }

         }



         /// <summary>
         /// Builds username from the registry's owner value. Each non-zero byte becomes one
         /// character and single zero bytes are skipped. Reading stops at the first pair of zero
         /// bytes or after 73 bytes. For bytes 'A',0,'B',0,0,0 the loop yields "AB". Any failure,
         /// including an array that ends before a double zero or index 72, leaves username empty.
         /// </summary>
         public static void FetchOwnerinformation()
         {
             username = "";

             try
             {
                 Byte[] kk;
                 string data = "";
                 kk = (Byte[])InTheHand.Win32.Registry.CurrentUser.OpenSubKey(@"ControlPanel\Owner").GetValue("Owner");
                 if (kk != null)
                 {
                     bool looping = true;
                     int index = 0;
                     bool previouspklt = false;
                     while (looping)
                     {
                         if (index > 72)
                         {
                             looping = false;
                         }
                         else
                         {

                             if (kk[index] == 0 && previouspklt)
                             {
                                 looping = false;
                             }
                             else
                             {
                                 // A single zero is remembered rather than ended on, so a zero
                                 // between characters is skipped and only two zeros in a row end
                                 // the name.
                                 if (kk[index] == 0) previouspklt = true;
                                 else
                                 {
                                     previouspklt = false;
                                     data += (char)kk[index];
                                 }
                             }

                         }

                         index++;
                     }

                     username = data.Trim();
                     // The expected key depends on username, so a stored code is validated again
                     // now that the name is known.
                     if (regcode.Trim().Length > 0) SetRegistrationCode(regcode);
                 }

             }
             catch (Exception)
             {
                 username = "";
             }
         }



        /// <summary>
        /// Reads the owner name first so that SetRegistrationCode can check the stored code when
        /// the regcode element is reached. A missing or unreadable file, or a number that
        /// Int32.Parse rejects, stops loading at that point with firststart set to true. Fields
        /// read before the failure keep their new values.
        /// </summary>
        public static void LoadConfigData()
        {
            FetchOwnerinformation();
            XmlTextReader loader = null;

            try
            {
                
                loader = new XmlTextReader(homepath + dbfile);
                // A null XmlResolver stops the reader from resolving external resources referenced
                // by the file.
                loader.XmlResolver = null;

                // Holds the name of the previous node. For <language>DE</language> the start
                // element sets lastname to "language". The following text node, with Value "DE",
                // is then matched against it. Element nodes have an empty Value and are skipped.
                string lastname = "-";

                while (loader.Read())
                {
                    // An element with no text yields no node with a value, so an empty saved value
                    // leaves the field at its current value.
                    if (loader.Value.Length > 0)
                    {
                        switch (lastname)
                        {
                            case "language":
                                lang = loader.Value;
                                break;
                            
                            case "regcode":
                                // Routed through SetRegistrationCode rather than assigned, so
                                // IsRegistered is set while loading; that call also runs
                                // SaveConfigData.
                                SetRegistrationCode(loader.Value);
                                break;


                            
                                
                            
                            case "VIEWMODE_showchecked":
                                if (loader.Value.Trim().CompareTo("1") == 0) viewmode_showchecked = true; else viewmode_showchecked = false;
                                break;

                            case "VIEWMODE_showselentry":
                                if (loader.Value.Trim().CompareTo("1") == 0) viewmode_showselentry = true; else viewmode_showselentry = false;
                                break;

                            case "VIEWMODE_sb":
                                if (loader.Value.Trim().CompareTo("1") == 0) viewmode_showscrollb = true; else viewmode_showscrollb = false;
                                break;

                            
                            case "autoupdate":
                                if (loader.Value.Trim().CompareTo("1") == 0) autoupdate = true; else autoupdate = false;
                                break;

                            
                            case "nopen_mode":
                                if (loader.Value.Trim().CompareTo("1") == 0) nopen_mode = true; else nopen_mode = false;
                                break;


                            
                            case "showtray":
                                if (loader.Value.Trim().CompareTo("1") == 0) showtray = true; else showtray = false;
                                break;


                            case "soundsenabled":
                                if (loader.Value.Trim().CompareTo("1") == 0) soundsenabled = true; else soundsenabled = false;
                                break;





                            case "MAIN_selectedlist":
                                main_selectedlist = loader.Value;
                                break;

                            case "MAIN_selectedcategory":
                                main_selectedcategory = loader.Value;
                                break;

                            case "MAIN_selecteditem":
                                main_selecteditem = loader.Value;
                                break;
                            
                            case "MAIN_selectedview":
                                // A non-numeric value throws here, which ends the rest of the load
                                // and leaves firststart true; the same holds for the two colour
                                // fields below.
                                main_selectedview = Int32.Parse( loader.Value  );
                                break;
                            
                            case "VIEWMODE_bgcolor":
                                viewmode_bgcolor = Int32.Parse(loader.Value);
                                break;

                            case "VIEWMODE_forecolor":
                                viewmode_forecolor = Int32.Parse(loader.Value);
                                break;





                        }
                        
                     



                    }
                    // Updated for every node. A text node's name is empty, so only the text
                    // directly inside an element is matched to that element.
                    lastname = loader.Name;
                }

                firststart = false;

                loader.Close();

            }
            catch(Exception)
            {
                firststart = true;
                if (loader != null) loader.Close();
               
            }
        }




    }
}
