/*
 * Runs the demo Form1 end to end. The tests check its three pages at start, the settings controls
 * that write into the tab's style, each ColorPicker on the Colors page setting one style colour,
 * and the About page. Start shows the form, lets pending messages settle and finds the ColorTab by
 * name. Parallel test runs are turned off for the whole assembly, so tests that move focus and
 * read screen pixels do not run at the same time.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NORSALIO.ColorTab;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public class DemoTests
	{
		static ColorTabDemo.Form1 Start(out ColorTab tab)
		{
			var form = new ColorTabDemo.Form1();
			form.Show();
			Ui.Settle();
			// Find searches all nested controls by name and needs exactly one match.
			tab = Ui.Find<ColorTab>(form, "colorTab1");
			return form;
		}

		[Fact]
		public void StartShowsThreePagesWithIconsAndSettingsSelected()
		{
			using (var form = Start(out var tab))
			{
				var pages = Enumerable.Range(0, tab.ColorTabPages.Count).Select(i => tab.ColorTabPages[i]).ToList();
				Assert.Equal(new[] { "Colors", "Settings", "About" }, pages.Select(p => p.TabText));
				Assert.All(pages, p => Assert.Equal(16, p.Icon.Width));
				Assert.Equal("Settings", tab.SelectedTab.TabText);
				Assert.Equal(ColorTabPosition.Bottom, tab.ColorTabPosition);
			}
		}

		[Fact]
		public void SettingsChangeTheStyleAndTheStripRedraws()
		{
			using (var form = Start(out var tab))
			{
				var style = tab.ColorTabStyle;
				// Each click toggles a control once from its starting state; the asserts below
				// give the state each toggle must reach.
				Ui.Click(Ui.Find<RadioButton>(form, "rbPosTop"), 5, 5);
				Ui.Click(Ui.Find<CheckBox>(form, "cbShowSelectedBorder"), 5, 5);
				Ui.Click(Ui.Find<CheckBox>(form, "cbShowNonSelectedBorder"), 5, 5);
				Ui.Click(Ui.Find<CheckBox>(form, "cbShowRoundEdges"), 5, 5);
				Ui.Click(Ui.Find<CheckBox>(form, "cbShowGradient"), 5, 5);
				Ui.Click(Ui.Find<CheckBox>(form, "cbShowTabStripGradient"), 5, 5);
				Ui.Find<NumericUpDown>(form, "nudSpacing").Value = 4;
				Ui.Find<NumericUpDown>(form, "nudWidth").Value = 70;

				Assert.Equal(ColorTabPosition.Top, tab.ColorTabPosition);
				Assert.False(style.ShowBorder);
				Assert.True(style.ShowBorderNonSelected);
				Assert.Equal(ColorTabEdgeStyle.Square, style.EdgeStyle);
				Assert.False(style.ShowGradient);
				Assert.False(style.TabStripShowGradient);
				Assert.Equal(4, style.Spacing);
				Assert.Equal(70, style.Width);
				// Three tabs of 70 with spacing 4 end at 218; the plain strip is now at the top.
				Assert.Equal(Color.Cornsilk.ToArgb(), Ui.Screen(tab).GetPixel(230, 5).ToArgb());
			}
		}

		[Theory]
		[InlineData("colorPicker1", "GradientStartColor")]
		[InlineData("colorPicker2", "GradientEndColor")]
		[InlineData("colorPicker4", "GradientStartColorSelected")]
		[InlineData("colorPicker3", "GradientEndColorSelected")]
		[InlineData("colorPicker5", "BackColorSelected")]
		[InlineData("colorPicker6", "BackColor")]
		[InlineData("colorPicker8", "ForeColorSelected")]
		[InlineData("colorPicker7", "ForeColor")]
		public void EachColorPickerSetsItsStyleColour(string picker, string styleColour)
		{
			using (var form = Start(out var tab))
			{
				// The strip is at the bottom, so a click 10 pixels above the bottom edge, near the
				// left, hits the first tab, Colors.
				Ui.Click(tab, 10, tab.Height - 10);
				Assert.Equal("Colors", tab.SelectedTab.TabText);

				Ui.Click(Ui.Find<NORSALIO.ColorPicker.ColorPicker>(form, picker), 5, 5);
				// The picker's popup is added to the form itself, and only the popup that has just
				// opened is visible.
				var popup = form.Controls.OfType<NORSALIO.ColorPicker.ColorPickerPopup>().Single(p => p.Visible);
				Ui.Click(popup, 53, 28); // Office palette, row 2, column 3
				Assert.False(popup.Visible);
				// The style colour is read by property name through reflection, so each data row
				// names the property its picker sets.
				Assert.Equal(Color.FromArgb(51, 153, 102), typeof(ColorTabStyle).GetProperty(styleColour).GetValue(tab.ColorTabStyle));
			}
		}

		[Fact]
		public void AboutPageShowsItsLabels()
		{
			using (var form = Start(out var tab))
			{
				tab.SelectedIndex = 2;
				var about = tab.SelectedTab;
				Assert.Equal("About", about.TabText);
				Assert.True(about.Enabled);
				// The selected page is 2 pixels in from each side.
				Assert.Equal(tab.Width - 4, about.Width);
				// Collects the labels directly on the page and those one level down inside a
				// container.
				var labels = about.Controls.Cast<Control>().SelectMany(c => c is Label ? new[] { c } : c.Controls.Cast<Control>()).ToList();
				Assert.Equal(6, labels.Count);
				Assert.All(labels, l => Assert.NotEmpty(l.Text));
				Assert.Contains(labels, l => l.Text == "June 2007");
			}
		}
	}
}
