using System;
using System.Windows.Forms;

namespace DorsaVia.Products.CheckList.PC {

	public class Program {
		/// <summary>
		/// Loads the texts, then the data from the connected device; without it the program ends
		/// after the notice.
		/// </summary>
		[STAThread]
		public static void Main(){
			LanguageManagerClass.LoadLocalizations();
			if (DataManagerClass.LoadAllData())
				Application.Run(new MainForm());
		}
	}
}
