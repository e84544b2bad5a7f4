// Stand-in for InTheHand.Win32: the device registry, handed on to Microsoft.Win32 (Mono keeps
// it in files). The device's LocalMachine is the key Device\LocalMachine of the user's own
// CurrentUser, which every user may write. Keys are opened writable, as the device's are.
namespace InTheHand.Win32
{
	public sealed class Registry
	{
		public static readonly RegistryKey LocalMachine = new RegistryKey(Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Device\LocalMachine"));
		public static readonly RegistryKey CurrentUser = new RegistryKey(Microsoft.Win32.Registry.CurrentUser);
	}

	public sealed class RegistryKey
	{
		private Microsoft.Win32.RegistryKey key;

		internal RegistryKey(Microsoft.Win32.RegistryKey key)
		{
			this.key = key;
		}

		private static string Path(string name)
		{
			return name.Trim('\\');
		}

		public RegistryKey OpenSubKey(string name)
		{
			Microsoft.Win32.RegistryKey sub = key.OpenSubKey(Path(name), true);
			return sub == null ? null : new RegistryKey(sub);
		}

		public RegistryKey CreateSubKey(string name)
		{
			return new RegistryKey(key.CreateSubKey(Path(name)));
		}

		public void SetValue(string name, object value)
		{
			key.SetValue(name, value);
		}

		public object GetValue(string name)
		{
			return key.GetValue(name);
		}

		public string[] GetSubKeyNames()
		{
			return key.GetSubKeyNames();
		}

		public void DeleteSubKey(string name, bool throwOnMissingSubKey)
		{
			key.DeleteSubKey(Path(name), throwOnMissingSubKey);
		}

		public void Close()
		{
			key.Close();
		}
	}
}
