/*
 * Translates English UI strings into the configured language, using a table read from an embedded
 * CSV resource. LoadLocalizations must run first to fill parallel lists in which one index holds
 * the same phrase in each language. GetText finds the index of the English phrase and returns the
 * entry at that index for ConfigManager.lang. A failed lookup or a blank translation falls back to
 * the English text. Every result has its <WEBSITE> placeholder replaced by the address from
 * GetWebsite.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using CheckList_core;

namespace CheckList_WM
{
    public class LanguageManager
    {
        /// <summary>
        /// These are parallel lists: index i in each one holds the same phrase in a different
        /// language, so they must be filled in step.
        /// </summary>
        private static ArrayList langEN = new ArrayList();
        private static ArrayList langDE = new ArrayList();
        private static ArrayList langIT = new ArrayList();
        private static ArrayList langNL = new ArrayList();
        private static ArrayList langES = new ArrayList();

        public static bool LoadLocalizations()
        {
            bool back = true;
            langEN = new ArrayList();
            langDE = new ArrayList();
            langNL = new ArrayList();
            langIT = new ArrayList();
            langES = new ArrayList();
            StreamReader strr = null;
            try
            {
                // Each line is split on ';' into columns, English first and German second. Only
                // those two columns are stored, so the other language lists stay empty after the
                // reset above.
                strr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("CheckList_WM.localizations.csv"), Encoding.Default);
                string text = "";
                string split = ";";
                string[] parts = null;
                while ((text = strr.ReadLine()) != null)
                {
                    // A line with fewer than two columns throws. Loading then ends in the catch
                    // and returns false, and lines read before it stay loaded.
                    parts = text.Split(split.ToCharArray());
                    langEN.Add(parts[0]);
                    langDE.Add(parts[1]);
                }
                strr.Close();
            }
            catch (Exception e)
            {
                if (strr != null) strr.Close();
                MessageBox.Show("Error loading localization! Please contact us at www.checklist-maker.example!\n" + e.ToString());
                back = false;
            }
            return back;
        }

        public static string GetText(string englishtext)
        {
            string outtext = englishtext;
            try
            {
                int code = -1;
                // For English no search is done, so code stays -1 and the input is returned with
                // only the placeholder replaced.
                if (ConfigManager.lang.CompareTo("EN") != 0)
                {
                    for(int i =0;i<langEN.Count;i++)
                    {
                        if((langEN[i] as string).CompareTo(englishtext)==0)
                        {
                            code = i;
                            // Setting i to Count ends the loop at the first match, so a duplicated
                            // English phrase maps to its first row.
                            i = langEN.Count;
                        }
                    }
                }
                if (code == -1)
                    return englishtext.Replace("<WEBSITE>", LanguageManager.GetWebsite());
                // A language code that matches none of these checks leaves outtext as the English
                // input.
                if(ConfigManager.lang.CompareTo("DE")==0)
                    outtext = langDE[code] as string;
                if (ConfigManager.lang.CompareTo("NL") == 0)
                    outtext = langNL[code] as string;
                if (ConfigManager.lang.CompareTo("IT") == 0)
                    outtext = langIT[code] as string;
                if (ConfigManager.lang.CompareTo("ES") == 0)
                    outtext = langES[code] as string;
            }
            catch (Exception)
            {
                // Any exception falls back to English, including an index past the end of a
                // language list that was never filled.
                return englishtext.Replace("<WEBSITE>", LanguageManager.GetWebsite());
            }
            // A blank cell counts as untranslated: for example, an empty German column gives back
            // the English text.
            if (outtext.Trim().Length == 0)
                return englishtext.Replace("<WEBSITE>", LanguageManager.GetWebsite());
            return outtext.Replace("<WEBSITE>", LanguageManager.GetWebsite());
        }

        public static string GetMonthText(int month)
        {
            // Maps 1 to 12 to translated month names. Any other value returns a fixed English
            // string that is not translated.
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
            }
            return "unknown month";
        }

        public static string GetWebsite()
        {
            if (ConfigManager.lang.CompareTo("DE") == 0)
                return "http://www.checklist-maker-de.example";
            return "http://www.checklist-maker.example";
        }

    }
}
