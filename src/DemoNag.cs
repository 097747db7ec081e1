/*
 * Draws two bold 12-point Arial lines in the given colour, horizontally centred on the width of
 * bounds. The first ends at the vertical midpoint and the second starts there. bounds.X and
 * bounds.Y are not used, so positions are relative to the Graphics origin.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORSALIO
{
	internal static class DemoNag
	{

		internal static void Draw(Rectangle bounds, Color c, Graphics g)
		{
			string s1 = "Example Vendor";
			string s2 = "DEMO";
			Font f = new Font("Arial", 12.0F, FontStyle.Bold);

			g.DrawString(s1,
				f,
				new SolidBrush(c),
				Convert.ToInt32(bounds.Width-(bounds.Width/2)-(g.MeasureString(s1,f).Width/2)),
				Convert.ToInt32(bounds.Height/2-(g.MeasureString(s1,f).Height)));
			g.DrawString(s2,
				f,
				new SolidBrush(c),
				Convert.ToInt32(bounds.Width-(bounds.Width/2)-(g.MeasureString(s2,f).Width/2)),
				Convert.ToInt32(bounds.Height/2));
      
		}

	}
}
