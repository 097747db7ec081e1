/*
 * Compares four ways of painting a two-colour gradient on the same bitmaps:
 * NORSALIO.Draw.Gradient, NORSALIO.Gradient.Draw, and NORSALIO.ColorTab.Gradient.FillRectangle
 * given either a direction number or Style.Automatic. Paint picks the painter by name, so each
 * theory applies the same pixel checks to each one. A tall rectangle is paired with direction 0
 * and a wide one with direction 1. The checks cover the colour steps, empty rectangles and the
 * exact area filled.
 */
using System;
using System.Drawing;
using System.Linq;
using Xunit;
using TabGradient = NORSALIO.ColorTab.Gradient;

namespace Tests
{
	public class GradientTests
	{
		/// <summary>
		/// Red and green trade 200 between the ends while blue stays at 100, so every band's step
		/// can be checked on its own channel.
		/// </summary>
		static readonly Color Start = Color.FromArgb(200, 0, 100), End = Color.FromArgb(0, 200, 100);

		/// <summary>Bands along a 20-pixel axis, read across the middle of a 10-pixel side.</summary>
		[Theory]
		[InlineData("Draw", true)]
		[InlineData("Draw", false)]
		[InlineData("Gradient", true)]
		[InlineData("Gradient", false)]
		[InlineData("ColorTab", true)]
		[InlineData("ColorTab", false)]
		[InlineData("Automatic", true)]
		[InlineData("Automatic", false)]
		public void BandsRunFromStartTowardsEndInEqualSteps(string painter, bool vertical)
		{
			var rect = vertical ? new Rectangle(0, 0, 10, 20) : new Rectangle(0, 0, 20, 10);
			// Direction 0 bands a tall rectangle from top to bottom and 1 bands a wide one from
			// left to right; Automatic gets no number and must still give the same bands.
			int direction = vertical ? 0 : 1;
			var bmp = new Bitmap(rect.Width + 2, rect.Height + 2);
			using (var g = Graphics.FromImage(bmp))
				Paint(painter, g, rect, direction);
			var bands = Enumerable.Range(0, 20).Select(i => vertical ? bmp.GetPixel(5, i) : bmp.GetPixel(i, 5)).ToList();

			// Each band moves a twentieth of the way: 10 per band, from 200 down and from 0 up.
			for (int i = 0; i < 20; i++)
			{
				// Band i has red 200 - 10i and green 10i, each allowing one for rounding; band 5,
				// for example, has red 150 or 149 and green 50 or 51.
				Assert.InRange(bands[i].R, 199 - 10 * i, 200 - 10 * i);
				Assert.InRange(bands[i].G, 10 * i, 10 * i + 1);
				Assert.Equal(100, bands[i].B);
			}
		}

		[Theory]
		[InlineData("Draw")]
		[InlineData("Gradient")]
		[InlineData("ColorTab")]
		public void GradientsDrawNothingInAnEmptyRectangle(string painter)
		{
			var bmp = new Bitmap(10, 10);
			using (var g = Graphics.FromImage(bmp))
				for (int direction = 0; direction < 2; direction++)
					Paint(painter, g, new Rectangle(0, 0, 10 * (1 - direction), 10 * direction), direction);
			// A pixel with ARGB 0 is still the bitmap's fresh transparent value, so nothing was
			// drawn.
			Assert.Equal(0, bmp.GetPixel(5, 0).ToArgb());
		}

		/// <summary>
		/// Draw and ColorTab.Gradient fill the given 10x10 rectangle at (5,5); Gradient uses only
		/// its size and fills from the origin.
		/// </summary>
		[Theory]
		[InlineData("Draw", 0, 5)]
		[InlineData("Draw", 1, 5)]
		[InlineData("Gradient", 0, 0)]
		[InlineData("ColorTab", 0, 5)]
		public void GradientsFillExactlyTheirRectangle(string painter, int direction, int left)
		{
			var bmp = new Bitmap(20, 20);
			using (var g = Graphics.FromImage(bmp))
				Paint(painter, g, new Rectangle(5, 5, 10, 10), direction);
			// Reads across row left + 5, the middle of the expected fill: y 10 for a fill at (5,
			// 5), or y 5 for a fill from the origin.
			var filled = Enumerable.Range(0, 20).Where(x => bmp.GetPixel(x, left + 5).A != 0).ToList();
			Assert.Equal(Enumerable.Range(left, 10), filled);
			// (left + 5, left + 10) is the first row below the 10-pixel-high fill, and it must
			// stay transparent.
			Assert.Equal(0, bmp.GetPixel(left + 5, left + 10).A);
		}

		static void Paint(string painter, Graphics g, Rectangle r, int direction)
		{
			if (painter == "Draw")
				NORSALIO.Draw.Gradient(g, r, Start, End, direction, 0);
			else if (painter == "Gradient")
				NORSALIO.Gradient.Draw(g, r, Start, End, direction, 0);
			else if (painter == "ColorTab")
				TabGradient.FillRectangle(g, r, Start, End, direction);
			else
				TabGradient.FillRectangle(g, r, Start, End, TabGradient.Style.Automatic);
		}
	}
}
