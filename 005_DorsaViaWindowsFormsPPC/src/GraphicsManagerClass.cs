using System.Drawing;
using System.Reflection;

namespace DorsaVia.Windows.Forms.PPC
{
	/// <summary>
	/// Images shipped inside this library, looked up by the name they are embedded under.
	/// </summary>
	public class GraphicsManagerClass
	{
		public static Image GetImage(string name)
		{
			return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream(name));
		}
	}
}
