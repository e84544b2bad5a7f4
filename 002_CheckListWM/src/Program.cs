using System;
using System.Windows.Forms;
using CheckList_core;

namespace CheckList_WM
{
	static class Program
	{
		/// <summary>
		/// Loads the texts and settings, asks the language at the first start, loads the data,
		/// shows the unregistered notice, runs the main window and saves the settings after it.
		/// </summary>
		[STAThread]
		static void Main()
		{
			LanguageManager.LoadLocalizations();
			CheckList_core.LanguageManager.LoadLocalizations();
			ConfigManager.LoadConfigData();
			if (ConfigManager.firststart)
			{
				LanguageChooserForm chooser = new LanguageChooserForm();
				chooser.ShowDialog();
				chooser.Dispose();
			}
			DataManager.LoadAllData();
			if (!ConfigManager.IsRegistered)
				ConfigManager.ShowUnregRestrictionMessageBox();
			Application.Run(new MainForm());
			ConfigManager.SaveConfigData();
		}
	}
}
