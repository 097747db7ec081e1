/*
 * Checks the NORSALIO ProgressBar: how far the bar fills for a value, its border, the range checks
 * on Value, Minimum and Maximum, and filling from an ImageList image. Bar gives a bar with a plain
 * red fill, a white background and a black border, with range 20 to 100 and value 60. Pixels come
 * from Ui.Paint, the control's own OnPaint output.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ProgressBar = NORSALIO.ProgressBar.ProgressBar;
using Xunit;

namespace Tests
{
	/// <summary>A 160x16 bar: from 20 to 100 each unit of value fills 2 pixels.</summary>
	public class ProgressBarTests
	{
		static ProgressBar Bar()
		{
			var bar = new ProgressBar { ShowGradient = false, BarColor = Color.Red, BackColor = Color.White, ForeColor = Color.Black };
			bar.Minimum = 20;
			bar.Value = 60;
			return bar;
		}

		[Fact]
		public void FillsValueInProportionWithABorder()
		{
			var bar = Bar();
			using (var form = Ui.Show(bar))
			{
				var paint = Ui.Paint(bar);
				// Value 60 is 40 above the minimum, so the fill covers about 80 pixels: x 78 is
				// red, and x 83 is past the fill and white.
				Assert.Equal(Color.Red.ToArgb(), paint.GetPixel(78, 8).ToArgb());
				Assert.Equal(Color.White.ToArgb(), paint.GetPixel(83, 8).ToArgb());
				// The top row is the black border, even above the unfilled part of the bar.
				Assert.Equal(Color.Black.ToArgb(), paint.GetPixel(100, 0).ToArgb());
			}
		}

		[Theory]
		[InlineData(19)]
		[InlineData(101)]
		public void ValueOutOfRangeThrows(int value)
		{
			var bar = Bar();
			Assert.ThrowsAny<Exception>(() => bar.Value = value);
			// A rejected value leaves the previous 60 in place.
			Assert.Equal(60, bar.Value);
		}

		[Fact]
		public void MinimumOrMaximumThatWouldCrossIsIgnored()
		{
			var bar = Bar();
			// Maximum 20 would not be above Minimum 20, and Minimum 100 would not be below Maximum
			// 100, so both setters leave their values as they were.
			bar.Maximum = 20;
			bar.Minimum = 100;
			Assert.Equal(100, bar.Maximum);
			Assert.Equal(20, bar.Minimum);
		}

		[Theory]
		[InlineData(0, -16711936)]  // the image, lime
		[InlineData(3, -65536)]     // no such image: the bar colour, red
		public void ImageFillsUpToTheValueOrFallsBackToColour(int index, int filled)
		{
			// The image is the same size as the bar, so it can be drawn over the filled part
			// unscaled.
			var images = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(160, 16) };
			images.Images.Add(Ui.Solid(Color.Lime, 160, 16));
			var bar = Bar();
			bar.ImageList = images;
			bar.ImageIndex = index;
			using (var form = Ui.Show(bar))
			{
				var paint = Ui.Paint(bar);
				// x 70 is inside the 80-pixel fill, and x 90 is past it and keeps the background
				// colour.
				Assert.Equal(filled, paint.GetPixel(70, 8).ToArgb());
				Assert.Equal(Color.White.ToArgb(), paint.GetPixel(90, 8).ToArgb());
			}
		}
	}
}
