/*
 * Drives ColorPicker and its ColorPickerPopup by sending mouse messages at fixed pixel positions
 * in the popup. The tests open the popup under the picker, pick from the palette grid, the
 * custom-colour slots and the chart, and check the picked colour, the events and the popup
 * heights. Open clicks the picker and finds the popup that the top-level control holds.
 * PickFromChart presses and releases on the chart and returns the expected colour, read from the
 * same pixel of the embedded palette.png. The last tests build a popup directly from a ten-entry
 * colour array to check how grid positions map to entries and how the heights add up.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NORSALIO.ColorPicker;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Office palette popup, full open: cells 13x9 every 15x11 from (2,2); the five custom slots,
	/// the add button and the view box follow the 40 cells on row 5 (y 57); the chart toggle is at
	/// (109,58), and the open chart at (3,69).
	/// </summary>
	public class ColorPickerTests
	{
		/// <summary>
		/// All three sit on row 5 at y 61, four pixels into that row, spaced 15 apart like the
		/// cells.
		/// </summary>
		static readonly Point AddButton = new Point(82, 61), ViewBox = new Point(97, 61), Toggle = new Point(113, 61);
		/// <summary>
		/// Centre of custom slot i; slot 1, for example, is at (22, 61).
		/// </summary>
		static Point Slot(int i) { return new Point(7 + 15 * i, 61); }
		/// <summary>
		/// A point six and four pixels into cell (row, col), whose corner is at (2 + 15col, 2 +
		/// 11row); Cell(2, 3) is (53, 28), the same point DemoTests clicks.
		/// </summary>
		static Point Cell(int row, int col) { return new Point(8 + 15 * col, 6 + 11 * row); }

		static ColorPickerPopup Open(ColorPicker picker)
		{
			Ui.Click(picker, 5, 5);
			// The popup is added to the top-level control, not to the picker; Single also fails if
			// opening again created a second popup.
			return picker.TopLevelControl.Controls.OfType<ColorPickerPopup>().Single();
		}

		static Color PickFromChart(ColorPickerPopup popup, int x, int y)
		{
			Ui.Press(popup, 3 + x, 69 + y);
			Ui.Release(popup, 3 + x, 69 + y);
			// The chart is expected to show the resource bitmap unscaled from its origin at (3,
			// 69), so the pixel at (x, y) of the resource is the colour picked.
			return Palette().GetPixel(x, y);
		}

		static Bitmap Palette()
		{
			// Loads the chart image embedded in the ColorPicker assembly under this resource name.
			return new Bitmap(typeof(ColorPicker).Assembly.GetManifestResourceStream("NORSALIO.ColorPicker.palette.png"));
		}

		[Fact]
		public void ClickOpensPopupUnderButtonAndPressingACellPicksItsColour()
		{
			var picker = new ColorPicker { Palette = ColorPalette.Office, Location = new Point(20, 30) };
			var other = new TextBox { Location = new Point(20, 250) };
			using (var form = Ui.Show(picker, other))
			{
				var senders = new List<object>();
				int closed = 0;
				picker.ColorChanged += (s, e) => senders.Add(s);
				picker.CloseUp += (s, e) => closed++;

				var popup = Open(picker);
				Assert.True(popup.Visible);
				// The popup opens left-aligned with the picker, one pixel below its bottom edge.
				Assert.Equal(new Point(picker.Left, picker.Bottom + 1), popup.Location);

				// Pressing alone already sets the colour, and every ColorChanged is raised with
				// the picker as sender, not the popup.
				Ui.Press(popup, Cell(2, 3).X, Cell(2, 3).Y);
				Assert.Equal(Color.FromArgb(51, 153, 102), picker.Color);
				Assert.NotEmpty(senders);
				Assert.All(senders, s => Assert.Same(picker, s));
				// The release on the cell closes the popup and raises CloseUp exactly once.
				Ui.Release(popup, Cell(2, 3).X, Cell(2, 3).Y);
				Assert.False(popup.Visible);
				Assert.Equal(1, closed);

				picker.OpenPopUp();
				Assert.True(popup.Visible);
				picker.ClosePopUp();
				Assert.False(popup.Visible);

				picker.OpenPopUp();
				picker.Focus();
				other.Focus();
				Application.DoEvents();
				// Moving the focus to another control closes an open popup; DoEvents lets the
				// focus messages be handled first.
				Assert.False(popup.Visible);
			}
		}

		[Fact]
		public void FullOpenChartPicksIntoViewBoxAddStoresItAndViewBoxPicksAndCloses()
		{
			var picker = new ColorPicker { Palette = ColorPalette.Office, Location = new Point(20, 30) };
			using (var form = Ui.Show(picker))
			{
				var popup = Open(picker);
				// The toggle does not close the popup; it opens the chart and grows the popup to
				// 136 pixels.
				Ui.Click(popup, Toggle.X, Toggle.Y);
				Assert.True(popup.Visible);
				Assert.Equal(136, popup.Height);

				var chart = PickFromChart(popup, 30, 20);
				Assert.Equal(chart, picker.Color);
				// The chart pick sets the picker's colour and shows it in the view box at once, on
				// the screen.
				Assert.Equal(chart, Ui.Screen(popup).GetPixel(ViewBox.X, ViewBox.Y));

				Ui.Click(popup, AddButton.X, AddButton.Y);
				// With every slot still empty, Add stores the colour as an ARGB int in slot 0.
				Assert.Equal(chart.ToArgb(), picker.CustomColors[0]);

				// Clicking the view box picks the colour it shows and closes the popup.
				Ui.Click(popup, ViewBox.X, ViewBox.Y);
				Assert.False(popup.Visible);
				Assert.Equal(chart, picker.Color);

				picker.CustomColors = new[] { Color.Red.ToArgb(), Color.Blue.ToArgb() };
				Open(picker);
				// The same popup instance is reopened; a click on a filled slot picks its colour
				// and closes the popup.
				Ui.Click(popup, Slot(1).X, Slot(1).Y);
				Assert.False(popup.Visible);
				Assert.Equal(Color.Blue.ToArgb(), picker.Color.ToArgb());

				picker.AllowFullOpen = false;
				// Without full open there is no toggle row, and the popup is only 58 pixels high.
				Assert.Equal(58, Open(picker).Height);
			}
		}

		/// <summary>A negative entry of expected stands for the colour of that addition: -1 the first.</summary>
		[Theory]
		[InlineData(new[] { 1, 2, 0, 0, 0 }, new[] { -4, 2, -1, -2, -3 })]
		[InlineData(new[] { 1, 2, 3, 4, 5 }, new[] { -1, 2, 3, 4, 5 })]
		public void AddFillsTheFirstEmptySlotThenTheNextAndOverwritesFromTheFirst(int[] slots, int[] expected)
		{
			var picker = new ColorPicker { Palette = ColorPalette.Office, Location = new Point(20, 30) };
			using (var form = Ui.Show(picker))
			{
				picker.CustomColors = slots;
				var popup = Open(picker);
				Ui.Click(popup, Toggle.X, Toggle.Y);
				var added = new List<int>();
				// The number of additions is minus the smallest expected entry. In the first case,
				// -4 means four additions: they fill the empty slots 2, 3 and 4, and the fourth,
				// with no empty slot left, overwrites slot 0, giving {-4, 2, -1, -2, -3}. In the
				// second case one addition overwrites slot 0.
				for (int i = 0; i < -expected.Min(); i++)
				{
					// Chart points at x 10, 35, 60 and 85 on row 30, so each addition has its own
					// colour.
					added.Add(PickFromChart(popup, 10 + 25 * i, 30).ToArgb());
					Ui.Click(popup, AddButton.X, AddButton.Y);
				}
				Assert.Equal(expected.Select(e => e < 0 ? added[-e - 1] : e), picker.CustomColors);
			}
		}

		/// <summary>Only the cell under the mouse keeps the white frame; the top-left corner of cell (0, c) is (2 + 15c, 2).</summary>
		[Fact]
		public void DraggingOverTheGridMovesTheHighlight()
		{
			var picker = new ColorPicker { Palette = ColorPalette.Office, Location = new Point(20, 30) };
			using (var form = Ui.Show(picker))
			{
				var popup = Open(picker);
				Ui.Press(popup, Cell(0, 0).X, Cell(0, 0).Y);
				Ui.Drag(popup, Cell(0, 1).X, Cell(0, 1).Y);
				Ui.Drag(popup, Cell(0, 2).X, Cell(0, 2).Y);
				var screen = Ui.Screen(popup);
				// Press on cell 0, then drag over cell 1 to cell 2: the corners at x 2 and 17 are
				// black again, and only cell 2's corner at x 32 is white.
				Assert.Equal(new[] { Color.Black.ToArgb(), Color.Black.ToArgb(), Color.White.ToArgb() },
					new[] { 2, 17, 32 }.Select(x => screen.GetPixel(x, 2).ToArgb()));
			}
		}

		/// <summary>Ten entries: two rows, the second with two cells.</summary>
		static ColorPickerPopup TenEntryPopup(bool allowFullOpen)
		{
			// Entry i is red i*20 with green and blue zero, so popup.Color shows which entry was
			// picked.
			var colours = new int[10, 3];
			for (int i = 0; i < 10; i++)
				colours[i, 0] = i * 20;
			return new ColorPickerPopup(colours, allowFullOpen);
		}

		/// <summary>
		/// Column is (x - 2) / 15 and row is (y - 2) / 11, and the entry is row*8 + column. For
		/// (23, 16) that is 1*8 + 1 = 9. For (83, 16) it is 8 + 5 = 13, past the last entry, so it
		/// clamps to 9.
		/// </summary>
		[Theory]
		[InlineData(120, 5, 7)]   // the grid's last pixels clamp to column 7
		[InlineData(23, 16, 9)]   // row 1, column 1
		[InlineData(83, 16, 9)]   // past the last entry clamps to it
		public void PressOnTheGridPicksRowTimesEightPlusColumn(int x, int y, int entry)
		{
			var popup = TenEntryPopup(false);
			using (var form = Ui.Show(popup))
			{
				Ui.Press(popup, x, y);
				Assert.Equal(Color.FromArgb(entry * 20, 0, 0), popup.Color);
			}
		}

		[Fact]
		public void RowsRoundUpAndHeightsAddTheToggleAndTheChart()
		{
			// Ten entries round up to two rows of eight, 25 pixels high. Full open adds an
			// 11-pixel toggle row, making 36, and the open chart adds 67 more, making 103.
			Assert.Equal(25, TenEntryPopup(false).Height);
			var popup = TenEntryPopup(true);
			using (var form = Ui.Show(popup))
			{
				Assert.Equal(36, popup.Height);
				Ui.Click(popup, Toggle.X, 28);
				Assert.Equal(103, popup.Height);
				TenEntryPopup(true);
				// A second click on the toggle closes the chart, and the height is back to 36.
				Ui.Click(popup, Toggle.X, 28);
				Assert.Equal(36, popup.Height);
			}
		}
	}
}
