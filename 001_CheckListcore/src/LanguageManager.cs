/*
 * Translates the program's English UI strings into the language code held in ConfigManager.lang,
 * using a semicolon-separated table embedded in the assembly. LoadLocalizations fills five
 * parallel ArrayLists, one per column, so a row's index in langEN selects the same row in the
 * others. GetText searches the English column and picks the current language's column. It falls
 * back to the English input when the code is EN or unknown, the text is absent or the translation
 * is blank. In every case it replaces the <WEBSITE> placeholder.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using DorsaVia;

namespace CheckList_core
{
    public class LanguageManager
    {
        static ArrayList langEN = new ArrayList();
        static ArrayList langDE = new ArrayList();
        static ArrayList langIT = new ArrayList();
        static ArrayList langNL = new ArrayList();
        static ArrayList langES = new ArrayList();
        
        /// <summary>
        /// Columns are read in the order EN, DE, NL, IT, ES. A line with fewer than five fields
        /// throws partway through a row, leaving the lists with unequal lengths. The error is shown
        /// in a message box and false is returned.
        /// </summary>
        public static bool LoadLocalizations()
        {
            bool returnval = true;
            langEN = new ArrayList();
            langDE = new ArrayList();
            langNL = new ArrayList();
            langIT = new ArrayList();
            langES = new ArrayList();
            try
            {
                StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("CheckList_core.localizations.csv"), System.Text.Encoding.Default);
                string ln;
                string delimiterchar = ";";
                string[] entry = null;

                while ((ln = reader.ReadLine()) != null)
                {
                    entry = ln.Split(delimiterchar.ToCharArray());
                    langEN.Add(entry[0]);
                    langDE.Add(entry[1]);
                    langNL.Add(entry[2]);
                    langIT.Add(entry[3]);
                    langES.Add(entry[4]);
                }
                reader.Close();
            }
            catch (Exception efex)
            {
                MessageBox.Show("Error loading localization! Please contact us at www.vendor.example!\n" + efex.ToString());
                returnval = false;
            }
            return returnval;

        }

        public static string GetText(string englishtext)
        {
            string toreturn = englishtext;

            try
            {
                int foundindex = -1;
                // For EN the search is skipped, so foundindex stays -1 and the input comes back
                // unchanged apart from the placeholder.
                if (ConfigManager.lang.CompareTo("EN") != 0)
                {
                    for (int i = 0; i < langEN.Count; i++)
                    {
                        if (((string)langEN[i]).CompareTo(englishtext) == 0)
                        {
                            foundindex = i;
                            i = langEN.Count;
                        }
                    }
                }
                if (foundindex == -1) return englishtext.Replace("<WEBSITE>", LanguageManager.GetWebsite());
                else
                {
                    // A code with no matching branch leaves toreturn as the English text. An index
                    // missing from the chosen column throws, and the catch returns the English
                    // text.
                    if (ConfigManager.lang.CompareTo("DE") == 0) toreturn = (string)langDE[foundindex];

                    if (ConfigManager.lang.CompareTo("NL") == 0) toreturn = (string)langNL[foundindex];

                    if (ConfigManager.lang.CompareTo("IT") == 0) toreturn = (string)langIT[foundindex];
                    if (ConfigManager.lang.CompareTo("ES") == 0) toreturn = (string)langES[foundindex];
                }
            }
            catch (Exception)
            {
                return englishtext.Replace("<WEBSITE>", LanguageManager.GetWebsite());
            }


            // A blank translation cell falls back to the English text.
            if (toreturn.Trim().Length == 0) return englishtext.Replace("<WEBSITE>", LanguageManager.GetWebsite());
            else return toreturn.Replace("<WEBSITE>", LanguageManager.GetWebsite());
        }


        /// <summary>
        /// Months 1 to 12 map to translated names; any other value returns the untranslated text
        /// "unknown month".
        /// </summary>
        public static string GetMonthText(int month)
        {
            switch (month)
            {
                case 1:
                    return LanguageManager.GetText("January");

                case 2:
                    return LanguageManager.GetText("February");

                case 3:
                    return LanguageManager.GetText("March");

                case 4:
                    return LanguageManager.GetText("April");

                case 5:
                    return LanguageManager.GetText("May");

                case 6:
                    return LanguageManager.GetText("June");

                case 7:
                    return LanguageManager.GetText("July");

                case 8:
                    return LanguageManager.GetText("August");

                case 9:
                    return LanguageManager.GetText("September");

                case 10:
                    return LanguageManager.GetText("October");

                case 11:
                    return LanguageManager.GetText("November");

                case 12:
                    return LanguageManager.GetText("December");
                default:
                    return "unknown month";

            }

        }


        /// <summary>
        /// DE gets its own address, and every other language code gets the default one.
        /// </summary>
        public static string GetWebsite()
        {
            if (ConfigManager.lang.CompareTo("DE") == 0) return "http://www.vendor-de.example";
            else return "http://www.vendor.example";
        }



    }

}
