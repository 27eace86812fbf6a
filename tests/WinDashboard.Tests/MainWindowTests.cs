using System;
using System.IO;
using System.Linq;
using WinDashboard.Dashboard;
using Xunit;

namespace WinDashboard.Tests
{
    public class MainWindowTests
    {
        public MainWindowTests()
        {
            Program.StartWithoutHost();
        }

        [Fact]
        public void Start_ShowsThePageTheSidePanelsAndTheCaptionsOfTheLanguageTable()
        {
            using (DashboardForm form = Ui.NewForm())
            {
                Assert.NotNull(Global.ActivePage);
                // Open's caption is line 851 of Languages/English.txt beside the program.
                string line = File.ReadLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages", "English.txt")).Single(l => l.StartsWith("851\t"));
                Assert.Equal(line.Substring(4), Ui.Field<C1.Win.C1Ribbon.RibbonButton>(form, "ribbonButton2").Text);
                // The side panels: the overview page and the default tab group.
                Assert.Single(form.c1DockingTab2.TabPages);
                Assert.Equal("Default", form.c1FlexGrid1[0, 0]);
            }
        }
    }
}
