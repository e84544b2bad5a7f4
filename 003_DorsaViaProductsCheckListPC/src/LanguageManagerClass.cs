/*
 * Translates English interface strings using an embedded resource whose lines pair an English text
 * with a German one, separated by ';'. LoadLocalizations fills two parallel lists that share
 * indexes. GetText uses DataManagerClass.lang to decide whether to look up the German entry, and
 * falls back to the English text when there is no usable translation.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace DorsaVia.Products.CheckList.PC {

	public class LanguageManagerClass {
		public LanguageManagerClass() {
		}
		private static ArrayList langEN=new ArrayList();
		private static ArrayList langDE=new ArrayList();

		/// <summary>
		/// Both lists are replaced first, so a reload does not duplicate entries. A line without
		/// ';' throws on stra[1], which keeps the lines read so far and returns false.
		/// </summary>
		public static bool LoadLocalizations(){
			bool success=true;
			langEN=new ArrayList();
			langDE=new ArrayList();
			StreamReader sr=null;
			try
			{
				sr=new StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("DorsaVia.Products.CheckList.PC.localizations.csv"), System.Text.Encoding.Default);
				string s;
				string splitc=";";
				string[] stra=null;
				while ((s=sr.ReadLine())!=null)
				{
					stra=s.Split(splitc.ToCharArray());
					langEN.Add(stra[0]);
					langDE.Add(stra[1]);
				}
				sr.Close();
			}
			catch(Exception ex)
			{
				if (sr != null) sr.Close();
				MessageBox.Show("Error loading localization! Please contact us at www.dorsavia.com!\n"+ex.ToString());
				success=false;
			}
			return success;
		}

		/// <summary>
		/// Example: with lang "DE" and a matching entry whose German text is blank, the English
		/// text is returned. With any language other than "EN" or "DE", the lookup runs but
		/// textback stays English.
		/// </summary>
		public static string GetText(string englishtext){
			string textback=englishtext;
			try
			{
				int c=-1;
				if (DataManagerClass.lang.CompareTo("EN") != 0)
				{
					for (int i=0; i < langEN.Count; i++)
					{
						if ( ((string)langEN[i]).CompareTo(englishtext) == 0 )
						{
							c=i;
							i=langEN.Count;
						}
					}
				}
				if (c==-1)
					return englishtext;
				if (DataManagerClass.lang.CompareTo("DE") == 0)
					textback =(string)langDE[c];
			}
			catch(Exception){
				return englishtext;
			}
			if (textback.Trim().Length == 0)
				return englishtext;
			else
				return textback;
		}

		/// <summary>
		/// Only the numbers 1 to 12 are translated; any other value returns a fixed English string.
		/// </summary>
		public static string GetMonthText(int month){
			switch (month)
			{
				case 1:
					return GetText("January");
				case 2:
					return GetText("February");
				case 3:
					return GetText("March");
				case 4:
					return GetText("April");
				case 5:
					return GetText("May");
				case 6:
					return GetText("June");
				case 7:
					return GetText("July");
				case 8:
					return GetText("August");
				case 9:
					return GetText("September");
				case 10:
					return GetText("October");
				case 11:
					return GetText("November");
				case 12:
					return GetText("December");
				default:
					return "unknown month";
			}
		}

		public static string GetWebsite(){
			if (DataManagerClass.lang.CompareTo("DE") == 0)
				return "www.DorsaVia.de";
			else
				return "www.DorsaVia.com";
		}
	}
}
