using System.Linq;
using System.Windows.Forms;
using NORSALIO.ColorTab;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public class DemoTests
	{
		[Fact]
		public void StartShowsThreePagesWithIconsAndSettingsSelected()
		{
			using (var form = new ColorTabDemo.Form1())
			{
				form.Show();
				Application.DoEvents();
				var tab = form.Controls.OfType<ColorTab>().Single();
				var pages = Enumerable.Range(0, tab.ColorTabPages.Count).Select(i => tab.ColorTabPages[i]).ToList();
				Assert.Equal(new[] { "Colors", "Settings", "About" }, pages.Select(p => p.TabText));
				Assert.All(pages, p => Assert.Equal(16, p.Icon.Width));
				Assert.Equal("Settings", tab.SelectedTab.TabText);
				Assert.Equal(ColorTabPosition.Bottom, tab.ColorTabPosition);
			}
		}
	}
}
