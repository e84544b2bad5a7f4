using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

namespace DorsaVia.Windows.Forms.PPC
{
	/// <summary>
	/// Texts of the shared forms. Five parallel tables (EN;DE;NL;IT;ES); the English text is the
	/// lookup key, and the language is passed in by the calling form.
	/// </summary>
	public class LanguageManagerClass
	{
		private static ArrayList langEN = new ArrayList();
		private static ArrayList langDE = new ArrayList();
		private static ArrayList langNL = new ArrayList();
		private static ArrayList langIT = new ArrayList();
		private static ArrayList langES = new ArrayList();

		public static bool LoadLocalizations()
		{
			bool success = true;
			langEN = new ArrayList();
			langDE = new ArrayList();
			langNL = new ArrayList();
			langIT = new ArrayList();
			langES = new ArrayList();
			try
			{
				StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("DorsaVia.Windows.Forms.PPC.localizations.csv"), System.Text.Encoding.UTF8);
				string line;
				string[] entry = null;
				while ((line = reader.ReadLine()) != null)
				{
					entry = line.Split(';');
					langEN.Add(entry[0]);
					langDE.Add(entry[1]);
					langNL.Add(entry[2]);
					langIT.Add(entry[3]);
					langES.Add(entry[4]);
				}
				reader.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error loading localization! Please contact us at www.dorsavia.com!\n" + ex.ToString());
				success = false;
			}
			return success;
		}

		/// <summary>
		/// Returns the English text for EN, an unknown language or text, or a blank translation.
		/// </summary>
		public static string GetText(string lang, string englishtext)
		{
			string textback = englishtext;
			int found = (lang.CompareTo("EN") == 0) ? -1 : langEN.IndexOf(englishtext);
			if (found == -1)
				return englishtext;
			if (lang.CompareTo("DE") == 0) textback = (string)langDE[found];
			if (lang.CompareTo("NL") == 0) textback = (string)langNL[found];
			if (lang.CompareTo("IT") == 0) textback = (string)langIT[found];
			if (lang.CompareTo("ES") == 0) textback = (string)langES[found];
			if (textback.Trim().Length == 0)
				return englishtext;
			return textback;
		}

		public static string GetWebsite(string lang)
		{
			if (lang.CompareTo("DE") == 0)
				return "www.DorsaVia.de";
			else
				return "www.DorsaVia.com";
		}
	}
}
