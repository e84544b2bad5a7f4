// Stand-in for the Compact Framework's soft input panel (the device's on-screen keyboard).
// The desktop has no such panel: Enabled only records whether it was asked to show.
namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel : System.ComponentModel.Component
	{
		private bool enabled = false;

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}
	}
}
