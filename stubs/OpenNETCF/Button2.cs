// Stand-in for OpenNETCF's Button2 (a device button with an image from an ImageList), built on
// the desktop Button.
using System.Drawing;
using System.Windows.Forms;

namespace OpenNETCF.Drawing
{
	/// <summary>
	/// Only the four corners here, unlike OpenNETCF's ContentAlignment2, which also names the
	/// centre and middle positions.
	/// </summary>
	public enum ContentAlignment2
	{
		TopLeft = ContentAlignment.TopLeft,
		TopRight = ContentAlignment.TopRight,
		BottomLeft = ContentAlignment.BottomLeft,
		BottomRight = ContentAlignment.BottomRight,
	}
}

namespace OpenNETCF.Windows.Forms
{
	public class Button2 : Button
	{
		private BorderStyle borderStyle = BorderStyle.FixedSingle;

		public new OpenNETCF.Drawing.ContentAlignment2 ImageAlign
		{
			get { return (OpenNETCF.Drawing.ContentAlignment2)base.ImageAlign; }
			set { base.ImageAlign = (ContentAlignment)value; }
		}

		public new OpenNETCF.Drawing.ContentAlignment2 TextAlign
		{
			get { return (OpenNETCF.Drawing.ContentAlignment2)base.TextAlign; }
			set { base.TextAlign = (ContentAlignment)value; }
		}

		public BorderStyle BorderStyle
		{
			get { return borderStyle; }
			set
			{
				borderStyle = value;
				FlatStyle = value == BorderStyle.None ? FlatStyle.Flat : FlatStyle.Standard;
				FlatAppearance.BorderSize = value == BorderStyle.None ? 0 : 1;
			}
		}
	}
}
