/*
 * Exercises the ColorTab control through mouse and key messages and pixel reads. It covers
 * selection by click, index and arrow keys, and page layout above or below the strip. It also
 * covers the clamping of style and separator sizes, the drawing of separators, tab images, page
 * backgrounds and icons, and the selector button in its drop-down list and scrollable styles. Tab
 * builds the 200x200 control with the requested pages, 60-pixel tabs and selector mode, and
 * selects page 0 before the control is shown. Pixels come from Paint for OnPaint output and from
 * Screen where a change must be redrawn on the screen.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NORSALIO.ColorTab;
using Xunit;

namespace Tests
{
	/// <summary>
	/// A 200x200 ColorTab with pages 60 pixels wide and a strip 20 high: at Top the tabs are at
	/// x 0, 60, 120, ... and y 0 to 20.
	/// </summary>
	public class ColorTabTests
	{
		/// <summary>
		/// The selector mode defaults to Never, so no selector button takes strip space unless a
		/// test asks for it.
		/// </summary>
		static ColorTab Tab(int pages, ColorTabSelectorShowMode selector = ColorTabSelectorShowMode.Never)
		{
			var tab = new ColorTab { Size = new Size(200, 200), ColorTabPosition = ColorTabPosition.Top };
			for (int i = 0; i < pages; i++)
				tab.ColorTabPages.Add(new ColorTabPage { TabText = "Page " + i });
			// Set after the pages are added, on the style object that the control owns.
			tab.ColorTabStyle.Width = 60;
			tab.ColorTabSelector.ShowTabSelector = selector;
			// Every test starts with page 0 selected.
			tab.SelectedIndex = 0;
			return tab;
		}

		static ColorTabPage Page(ColorTab tab, int i) { return tab.ColorTabPages[i]; }

		[Fact]
		public void ClickingATabSelectsIt()
		{
			var tab = Tab(3);
			using (var form = Ui.Show(tab))
			{
				object sender = null;
				tab.SelectedTabChanged += (s, e) => sender = s;
				// x 130 falls in the third tab, which spans 120 to 180, so index 2 is selected.
				Ui.Click(tab, 130, 10);
				Assert.Equal(2, tab.SelectedIndex);
				Assert.Same(Page(tab, 2), tab.SelectedTab);
				// SelectedTabChanged is raised with the ColorTab itself as sender.
				Assert.Same(tab, sender);
			}
		}

		/// <summary>
		/// -1 and 3 are outside the three pages, and 1 is the index already selected; none of them
		/// changes the selection or raises the event.
		/// </summary>
		[Theory]
		[InlineData(-1)]
		[InlineData(3)]
		[InlineData(1)]
		public void SelectedIndexIgnoresOutOfRangeAndUnchangedValues(int index)
		{
			var tab = Tab(3);
			using (var form = Ui.Show(tab))
			{
				tab.SelectedIndex = 1;
				int changes = 0;
				tab.SelectedTabChanged += (s, e) => changes++;
				tab.SelectedIndex = index;
				Assert.Equal(1, tab.SelectedIndex);
				Assert.Equal(0, changes);
			}
		}

		/// <summary>
		/// At Top the page starts at y 21, just below the 20-pixel strip; at Bottom it starts at y
		/// 2, above the strip. Either way it is 2 pixels in from the left and 196 by 177.
		/// </summary>
		[Theory]
		[InlineData(ColorTabPosition.Top, 21)]
		[InlineData(ColorTabPosition.Bottom, 2)]
		public void OnlyTheSelectedPageIsShownAboveOrBelowTheStrip(ColorTabPosition position, int top)
		{
			var tab = Tab(3);
			using (var form = Ui.Show(tab))
			{
				tab.ColorTabPosition = position;
				tab.SelectedIndex = 1;
				// Lets the relayout caused by the two setters run before the bounds are read.
				Application.DoEvents();
				Assert.Equal(new Rectangle(2, top, 196, 177), Page(tab, 1).Bounds);
				Assert.True(Page(tab, 1).Enabled);
				foreach (var i in new[] { 0, 2 })
				{
					// Unselected pages are collapsed to zero width and disabled, not just hidden
					// behind the selected page.
					Assert.Equal(0, Page(tab, i).Width);
					Assert.False(Page(tab, i).Enabled);
				}
			}
		}

		[Fact]
		public void StyleChangesRelayoutAndRedrawTheStrip()
		{
			var tab = Tab(3);
			using (var form = Ui.Show(tab))
			{
				// With the gradient off, the selected tab is a flat fill of BackColorSelected.
				tab.ColorTabStyle.ShowGradient = false;
				Application.DoEvents();
				tab.ColorTabStyle.BackColorSelected = Color.Red;
				// (57, 3) lies inside selected tab 0, near its right edge; it is read from the
				// screen, so the setter alone must bring about the redraw.
				Assert.Equal(Color.Red.ToArgb(), Ui.Screen(tab).GetPixel(57, 3).ToArgb());

				tab.ColorTabSeparator.StartColor = Color.Lime;
				// x 119 lies between tabs 1 and 2, where the only separator is drawn while tab 0
				// is selected.
				Assert.Equal(Color.Lime.ToArgb(), Ui.Screen(tab).GetPixel(119, 8).ToArgb());

				tab.ColorTabStyle.Height = 30;
				Application.DoEvents();
				// The page top follows the strip height: a 30-pixel strip puts it at 31.
				Assert.Equal(31, Page(tab, 0).Top);

				tab.ColorTabStyle.Width = 40;
				Application.DoEvents();
				// With 40-pixel tabs the three tabs end at x 120, so a click at 150 hits no tab
				// and the selection stays at 0.
				Ui.Click(tab, 150, 10);
				Assert.Equal(0, tab.SelectedIndex);
				Ui.Click(tab, 50, 10);
				Assert.Equal(1, tab.SelectedIndex);

				// A style given to the control through the property drives it in the same way.
				tab.ColorTabStyle = Tab(1).ColorTabStyle;
				Application.DoEvents();
				tab.ColorTabStyle.Height = 25;
				Application.DoEvents();
				// A height change on the newly assigned style still moves the page, now to 26, so
				// the control follows the style object it was given.
				Assert.Equal(26, Page(tab, 1).Top);
			}
		}

		[Fact]
		public void StyleAndSeparatorSizesClamp()
		{
			// Not shown: clamping happens in the setters themselves.
			var tab = Tab(1);
			tab.ColorTabStyle.Height = -5;
			tab.ColorTabStyle.Width = -5;
			Assert.Equal(0, tab.ColorTabStyle.Height);
			Assert.Equal(0, tab.ColorTabStyle.Width);

			var separator = tab.ColorTabSeparator;
			separator.Height = -5;
			// The separator height has a minimum of 1, while the style sizes clamp to 0.
			Assert.Equal(1, separator.Height);
			separator.Width = 1;
			separator.Style = ColorTabSeparatorStyle.Style3D;
			// The 3D style raises a width of 1 to 2 and keeps 2 as its floor even when 0 is set
			// afterwards.
			Assert.Equal(2, separator.Width);
			separator.Width = 0;
			Assert.Equal(2, separator.Width);
		}

		/// <summary>
		/// Page 0 selected: one separator, between the unselected tabs 1 and 2, around x 119 to 121
		/// and y 3 to 16.
		/// </summary>
		[Theory]
		[InlineData(ColorTabSeparatorStyle.StyleFlat, false)]
		[InlineData(ColorTabSeparatorStyle.Style3D, true)]
		[InlineData(ColorTabSeparatorStyle.StyleGradient, true)]
		public void SeparatorsAreDrawnBetweenUnselectedTabsOnly(ColorTabSeparatorStyle style, bool showsEnd)
		{
			var tab = Tab(3);
			// Gradients and borders are off, so red and blue pixels can only come from the
			// separator.
			tab.ColorTabStyle.ShowGradient = false;
			tab.ColorTabStyle.TabStripShowGradient = false;
			tab.ColorTabStyle.ShowBorder = false;
			tab.ColorTabSeparator.StartColor = Color.Red;
			tab.ColorTabSeparator.EndColor = Color.Blue;
			tab.ColorTabSeparator.Style = style;
			using (var form = Ui.Show(tab))
			{
				var strip = Ui.Paint(tab);
				Func<int, int, Color> at = (x, y) => strip.GetPixel(x, y);
				var between = Enumerable.Range(117, 6).ToArray();
				// The start colour shows near the top of the separator, at y 3.
				Assert.Contains(between, x => at(x, 3).ToArgb() == Color.Red.ToArgb());
				// Blue near the bottom, at y 16, is expected only from the 3D and gradient styles;
				// the flat style must show no end colour there.
				Assert.Equal(showsEnd, between.Any(x => at(x, 16).B > 200 && at(x, 16).R < 40));
				// No separator is drawn between the selected tab 0 and tab 1, around x 56 to 61.
				Assert.DoesNotContain(Enumerable.Range(56, 6), x => at(x, 8).ToArgb() == Color.Red.ToArgb());
			}
		}

		[Fact]
		public void The3DSeparatorHalvesAbutWithSpacing()
		{
			var tab = Tab(3);
			tab.ColorTabStyle.Spacing = 6;
			tab.ColorTabSeparator.Style = ColorTabSeparatorStyle.Style3D;
			tab.ColorTabSeparator.Width = 4;
			tab.ColorTabSeparator.StartColor = Color.Red;
			tab.ColorTabSeparator.EndColor = Color.Blue;
			using (var form = Ui.Show(tab))
			{
				var strip = Ui.Paint(tab);
				int red = Enumerable.Range(100, 60).First(x => strip.GetPixel(x, 10).ToArgb() == Color.Red.ToArgb());
				// Width 4 splits into two red columns and then two blue columns right next to each
				// other, even with a spacing of 6.
				Assert.Equal(new[] { Color.Red.ToArgb(), Color.Blue.ToArgb(), Color.Blue.ToArgb() },
					new[] { red + 1, red + 2, red + 3 }.Select(x => strip.GetPixel(x, 10).ToArgb()));
			}
		}
		[Fact]
		public void TabImagesReplaceTabBackgroundsAndThePageImageIsCentred()
		{
			var tab = Tab(2);
			tab.Location = new Point(10, 10);
			Page(tab, 0).TabImageSelected = Ui.Solid(Color.Lime, 60, 20);
			Page(tab, 1).TabImage = Ui.Solid(Color.Yellow, 60, 20);
			Page(tab, 0).BackgroundImage = Ui.Solid(Color.Blue, 20, 20);
			using (var form = Ui.Show(tab))
			{
				var strip = Ui.Paint(tab);
				// Tab images replace the tab background: selected tab 0 shows its TabImageSelected
				// in lime at x 57, and unselected tab 1 shows its TabImage in yellow at x 117.
				Assert.Equal(Color.Lime.ToArgb(), strip.GetPixel(57, 2).ToArgb());
				Assert.Equal(Color.Yellow.ToArgb(), strip.GetPixel(117, 2).ToArgb());
				// The control's last column and last row are black; they lie outside the page
				// area, which ends at 197.
				Assert.Equal(Color.Black.ToArgb(), strip.GetPixel(199, 100).ToArgb());
				Assert.Equal(Color.Black.ToArgb(), strip.GetPixel(100, 199).ToArgb());

				// The 196x177 page centres a 20x20 image at x 88 to 107.
				var page = Ui.Paint(Page(tab, 0));
				// Row 85 lies inside the image rows: (177 - 20) / 2 = 78, so the image covers rows
				// 78 to 97.
				Func<int, int> at = x => page.GetPixel(x, 85).ToArgb();
				Assert.Equal(new[] { false, true, true, false }, new[] { 87, 88, 107, 108 }.Select(x => at(x) == Color.Blue.ToArgb()));

				// A wider image shows its middle: its red half ends at the page's centre.
				var wide = Ui.Solid(Color.Blue, 300, 20);
				using (var g = Graphics.FromImage(wide))
					g.FillRectangle(Brushes.Red, 0, 0, 150, 20);
				Page(tab, 0).BackgroundImage = wide;
				page = Ui.Paint(Page(tab, 0));
				// The 300-wide image is offset by (196 - 300) / 2 = -52, so its red columns 0 to
				// 149 land on page x -52 to 97, and x 98 is blue.
				Assert.Equal(new[] { Color.Red.ToArgb(), Color.Blue.ToArgb() }, new[] { at(97), at(98) });
			}
		}

		/// <summary>
		/// With no text, the 16-pixel icon sits at the 5-pixel left padding, is centred with the
		/// text around the middle, or ends 3 pixels before the text at the right padding.
		/// </summary>
		[Fact]
		public void IconsFollowTheAlignment()
		{
			var tab = Tab(1);
			Page(tab, 0).TabText = "";
			Page(tab, 0).Icon = Ui.Solid(Color.Red, 16, 16);
			tab.ColorTabStyle.ShowGradient = false;
			var left = new List<int>();
			using (var form = Ui.Show(tab))
			{
				foreach (var align in new[] { ColorTabAlign.Left, ColorTabAlign.Center, ColorTabAlign.Right })
				{
					tab.ColorTabStyle.Align = align;
					var strip = Ui.Paint(tab);
					// The first red column in row 10 of the 60-pixel tab gives where the icon
					// starts for each alignment.
					left.Add(Enumerable.Range(0, 60).First(x => strip.GetPixel(x, 10).ToArgb() == Color.Red.ToArgb()));
				}
				Assert.Equal(new[] { 4, 19, 35 }, left);
			}
		}

		[Fact]
		public void SelectorListShowsOnTheFirstClickAndARowSelectsItsTab()
		{
			var tab = Tab(3, ColorTabSelectorShowMode.Always);
			tab.ColorTabSelector.Style = ColorTabSelectorStyle.DropDownList;
			using (var form = Ui.Show(tab))
			{
				// (186, 9) hits the selector button at the right end of the strip.
				Ui.Click(tab, 186, 9);
				var list = tab.ColorTabSelector;
				Assert.True(list.Visible);
				// The list is 100 by 70, placed under the strip and right-aligned with the tab
				// area, since 98 + 100 = 198.
				Assert.Equal(new Rectangle(98, 20, 100, 70), list.Bounds);
				// y 60 lies in the list's third row, so page 2 is selected and the list hides.
				Ui.Click(list, 50, 60);
				Assert.Equal(2, tab.SelectedIndex);
				Assert.False(list.Visible);
			}
		}

		[Fact]
		public void SelectorGivenThroughThePropertySelectsAndHides()
		{
			var tab = Tab(3, ColorTabSelectorShowMode.Always);
			// The selector is taken from another control, yet it must show for this tab and select
			// among this tab's pages.
			tab.ColorTabSelector = Tab(1, ColorTabSelectorShowMode.Always).ColorTabSelector;
			using (var form = Ui.Show(tab))
			{
				var list = tab.ColorTabSelector;
				Ui.Click(tab, 186, 9);
				Assert.True(list.Visible);
				Ui.Click(list, 50, 44);
				Assert.Equal(1, tab.SelectedIndex);
				Assert.False(list.Visible);
			}
		}

		[Fact]
		public void ScrollButtonsMoveTheStripButNeverLeftOfTheFirstTab()
		{
			var tab = Tab(4, ColorTabSelectorShowMode.Always);
			tab.ColorTabSelector.Style = ColorTabSelectorStyle.Scrollable;
			tab.ColorTabStyle.Width = 80;
			tab.ColorTabStyle.LockScroll = true;
			using (var form = Ui.Show(tab))
			{
				// (188, 9) scrolls the four 80-pixel tabs. Afterwards x 60, which was inside tab
				// 0, lands on tab 1, so the strip has moved left by more than 20 pixels.
				Ui.Click(tab, 188, 9);
				Ui.Click(tab, 60, 10);
				Assert.Equal(1, tab.SelectedIndex);
				Ui.Click(tab, 172, 9);
				// Two clicks back at (172, 9) return the strip to the first tab and no further, so
				// x 10 is tab 0 again.
				Ui.Click(tab, 172, 9);
				Ui.Click(tab, 10, 10);
				Assert.Equal(0, tab.SelectedIndex);
			}
		}

		/// <summary>
		/// Automatic shows the button only when the 80-pixel tabs overflow the 200-pixel strip: two
		/// tabs use 160 and fit, four use 320 and do not.
		/// </summary>
		[Theory]
		[InlineData(ColorTabSelectorShowMode.Always, 2, true)]
		[InlineData(ColorTabSelectorShowMode.Automatic, 2, false)]
		[InlineData(ColorTabSelectorShowMode.Automatic, 4, true)]
		[InlineData(ColorTabSelectorShowMode.Never, 4, false)]
		public void SelectorButtonShowsAlwaysOrWhenTabsOverflow(ColorTabSelectorShowMode mode, int pages, bool shown)
		{
			var tab = Tab(pages, mode);
			tab.ColorTabStyle.Width = 80;
			using (var form = Ui.Show(tab))
			{
				// The click lands where the selector button would be; the list becomes visible
				// only if the button is there.
				Ui.Click(tab, 186, 9);
				Assert.Equal(shown, tab.ColorTabSelector.Visible);
			}
		}

		[Fact]
		public void RightAndLeftOnAFocusedPageSelectTheNextAndPreviousTab()
		{
			var tab = Tab(3);
			var other = new TextBox { Location = new Point(0, 250) };
			using (var form = Ui.Show(tab, other))
			{
				// A click on tab 0 puts the focus inside the tab control, so Ui.Key sends the
				// arrow keys there and not to the text box.
				Ui.Click(tab, 10, 10);
				var seen = new List<int>();
				foreach (var key in new[] { Keys.Right, Keys.Right, Keys.Left })
				{
					Ui.Key(form, key);
					seen.Add(tab.SelectedIndex);
				}
				Assert.Equal(new[] { 1, 2, 1 }, seen);
			}
		}
	}
}
