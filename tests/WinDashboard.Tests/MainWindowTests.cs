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
        public void Start_ThenInsertGaugeFromTheRibbon_PutsItOnThePage()
        {
            using (DashboardForm form = Ui.NewForm())
            {
                Pages page = Global.ActivePage;
                Assert.NotNull(page);
                Assert.Equal("Open", Ui.Field<C1.Win.C1Ribbon.RibbonButton>(form, "ribbonButton2").Text);
                // The side panels: the overview page and the default tab group.
                Assert.Single(form.c1DockingTab2.TabPages);
                Assert.Equal("Default", form.c1FlexGrid1[0, 0]);

                Ui.Call(form, "RibbonButton70_Click");

                Assert.Single(page.Gauge1s);
                var panel = form.o.FindPanelofPage(page.Id);
                Assert.Contains(panel.Controls.Cast<System.Windows.Forms.Control>(), c => c is UserControls.Gauge1 && (string)c.Tag == page.Gauge1s[0].Id);
            }
        }
    }
}
