// Stand-in for OpenNETCF.Desktop.Communication (ActiveSync's remote API). The connected device
// is a folder named by the environment variable CHECKLIST_DEVICE; a device path such as
// \My Documents\CheckListDB.dbM is that path inside the folder.
using System;
using System.IO;

namespace OpenNETCF.Desktop.Communication
{
	public enum SystemFolders
	{
		MyDocuments = 5,
	}

	public class RAPI : IDisposable
	{
		private string device = Environment.GetEnvironmentVariable("CHECKLIST_DEVICE");
		private bool connected = false;

		public bool DevicePresent
		{
			get { return device != null && device.Length > 0 && Directory.Exists(device); }
		}

		public bool Connected
		{
			get { return connected && DevicePresent; }
		}

		public void Connect()
		{
			connected = DevicePresent;
		}

		public string GetDeviceSystemFolderPath(SystemFolders folder)
		{
			return @"\My Documents";
		}

		private string OnDesktop(string devicePath)
		{
			return Path.Combine(device, devicePath.Replace('\\', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar));
		}

		public bool DeviceFileExists(string devicePath)
		{
			return Connected && File.Exists(OnDesktop(devicePath));
		}

		public void CopyFileToDevice(string localFile, string devicePath, bool overwrite)
		{
			string target = OnDesktop(devicePath);
			Directory.CreateDirectory(Path.GetDirectoryName(target));
			File.Copy(localFile, target, overwrite);
		}

		public void CopyFileFromDevice(string localFile, string devicePath, bool overwrite)
		{
			File.Copy(OnDesktop(devicePath), localFile, overwrite);
		}

		public void Dispose()
		{
			connected = false;
		}
	}
}
