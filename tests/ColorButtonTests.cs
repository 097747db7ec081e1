/*
 * Checks two ColorButton controls by their pixels. The NORSALIO.ColorButton one is read through
 * Ui.Paint, its OnPaint output, in the colour, gradient and image faces. The NORSALIO.ColorPicker
 * one is read from the screen through Ui.Screen, so its pressed and released faces must reach the
 * screen as soon as the mouse message is handled. Face samples one pixel of whatever face is
 * drawn.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
	public class ColorButtonTests
	{
		/// <summary>
		/// Samples (40, 3), well away from the corner pixel that Ui.Solid marks in magenta, so the
		/// value read is the fill colour of the face or image.
		/// </summary>
		static int Face(Bitmap face) { return face.GetPixel(40, 3).ToArgb(); }

		[Fact]
		public void PaintsColourOrImageFaceAndThePressedLookOnMouseDown()
		{
			var button = new NORSALIO.ColorButton.ColorButton { BackColor = Color.Red, BackDownColor = Color.Blue, Location = new Point(50, 40) };
			using (var form = Ui.Show(button))
			{
				Assert.Equal(Color.Red.ToArgb(), Face(Ui.Paint(button)));
				Ui.Press(button, 5, 5);
				Assert.Equal(Color.Blue.ToArgb(), Face(Ui.Paint(button)));
				// Released first, so the gradient below is drawn with the button up.
				Ui.Release(button, 5, 5);

				// The gradient runs from BackDownColor at the top to BackColor at the bottom.
				button.DrawGradient = true;
				var gradient = Ui.Paint(button);
				Color top = gradient.GetPixel(40, 2), bottom = gradient.GetPixel(40, 17);
				// Thresholds, not exact colours, because rows 2 and 17 lie one or two blend steps
				// in from the gradient's ends.
				Assert.True(top.B > 200 && top.R < 50 && bottom.R > 200 && bottom.B < 50);
				// Turned off again so the image faces below are not drawn over a gradient.
				button.DrawGradient = false;

				button.ImageUp = Ui.Solid(Color.Lime, 8, 8);
				button.ImageDown = Ui.Solid(Color.Yellow, 8, 8);
				Assert.Equal(Color.Lime.ToArgb(), Face(Ui.Paint(button)));
				Ui.Press(button, 5, 5);
				Assert.Equal(Color.Yellow.ToArgb(), Face(Ui.Paint(button)));
			}
		}

		/// <summary>
		/// Return and Space show the pressed face while down and raise one Click on release; any
		/// other key, here A, does neither.
		/// </summary>
		[Theory]
		[InlineData(Keys.Return, true)]
		[InlineData(Keys.Space, true)]
		[InlineData(Keys.A, false)]
		public void OnlyReturnAndSpacePressAndClick(Keys key, bool presses)
		{
			var button = new NORSALIO.ColorButton.ColorButton { BackColor = Color.Red, BackDownColor = Color.Blue };
			int clicks = 0;
			button.Click += (s, e) => clicks++;
			using (var form = Ui.Show(button))
			{
				// The button needs the focus so that the key messages go through its own
				// PreProcessMessage and WndProc.
				button.Focus();
				Ui.KeyDown(button, key);
				Assert.Equal(presses ? Color.Blue.ToArgb() : Color.Red.ToArgb(), Face(Ui.Paint(button)));
				Ui.KeyUp(button, key);
				// Whichever key was used, the face is back to BackColor once the key is up.
				Assert.Equal(Color.Red.ToArgb(), Face(Ui.Paint(button)));
				Assert.Equal(presses ? 1 : 0, clicks);
			}
		}

		[Fact]
		public void PickerButtonDrawsOnScreenAndPressedAtOnce()
		{
			// The picker's button is checked with Screen instead of Paint because it draws its
			// faces directly on the screen.
			var button = new NORSALIO.ColorPicker.ColorButton { BackColor = Color.Red, BackDownColor = Color.Blue };
			using (var form = Ui.Show(button))
			{
				Assert.Equal(Color.Red.ToArgb(), Face(Ui.Screen(button)));
				Ui.Press(button, 5, 5);
				Assert.Equal(Color.Blue.ToArgb(), Face(Ui.Screen(button)));
				Ui.Release(button, 5, 5);
				Assert.Equal(Color.Red.ToArgb(), Face(Ui.Screen(button)));
			}
		}
	}
}
