// Stand-in for OpenNETCF.Environment2 (the device's special folders): handed on to the runtime,
// so the Personal folder is the desktop user's (HOME under Mono).
namespace OpenNETCF
{
	public static class Environment2
	{
		public enum SpecialFolder
		{
			Personal = System.Environment.SpecialFolder.Personal,
		}

		public static string GetFolderPath(SpecialFolder folder)
		{
			return System.Environment.GetFolderPath((System.Environment.SpecialFolder)folder);
		}
	}
}
