/*
 * Converts pixel sizes laid out at 96 DPI to the DPI of the given Graphics, truncating the result,
 * so 20 at 144 DPI becomes 30. Rectangle scales only the size and leaves the position unchanged.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NORSALIO.Scaleing
{
	internal static class ManualScale
	{
		internal static int Height(Graphics g, int height)
		{
			return (int)((float)height * (float)g.DpiY/96f);
		}

		internal static int Width(Graphics g, int width)
		{
			return (int)((float)width * (float)g.DpiX / 96f);
		}

		internal static Rectangle Rectangle(Graphics g, Rectangle r)
		{
			r.Height = Height(g, r.Height);
			r.Width  = Width(g, r.Width);

			return r;
		}
	}
}
