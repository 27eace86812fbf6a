/*
 * Walks one form through page and tab-group work in a single test. It adds, shows and deletes a
 * page from the ribbon, then adds, renames, moves and deletes a group in the group grid and
 * switches between groups. Finally it starts a new dashboard while declining to save. Every step
 * shares the form and the global dashboard, so each assertion depends on the state the earlier
 * steps left. Boxes answers Yes to every box until it is switched to No just before the new
 * dashboard.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using WinDashboard.Dashboard;
using Xunit;

namespace WinDashboard.Tests
{
    /// <summary>
    /// Job 2: new dashboard, pages and tab groups, through the ribbon and the group panel.
    /// </summary>
    public class PageJobsTests
    {
        public PageJobsTests()
        {
            Program.StartWithoutHost();
        }

        [Fact]
        public void PagesAndTabGroups_AddEditDeleteMoveSwitch_ThenNewDashboard()
        {
            using (var boxes = new Ui.Boxes(DialogResult.Yes))
            using (DashboardForm form = Ui.NewForm())
            {
                Ui.Field<C1.Win.C1Ribbon.RibbonToggleButton>(form, "ribbonToggleButton1").Pressed = true;
                Ui.Call(form, "RibbonToggleButton1_Click");
                Pages first = Global.ActivePage;

                // The new page becomes the active page, which is why it is read from
                // Global.ActivePage right after the call.
                Ui.Call(form, "RibbonButton6_Click");
                Pages added = Global.ActivePage;
                Assert.Equal(new[] { first, added }, StandardPages());
                // Page tabs carry the page Id in their Tag, which is how tabs are matched to pages
                // here and below.
                Assert.Equal(added.Id, form.c1DockingTab1.SelectedTab.Tag);
                Ui.Call(form, "RibbonButton7_Click");
                Assert.Same(added, form.userPropertyGrid.propertyGrid1.SelectedObject);
                // With Yes answered, deleting removes both the page model and its tab.
                Ui.Call(form, "RibbonButton8_Click");
                Assert.Equal(new[] { first }, StandardPages());
                Assert.DoesNotContain(Tabs(form), t => (string)t.Tag == added.Id);

                // A group is added on top, renamed in place, moved down and up with its row.
                C1FlexGrid grid = form.c1FlexGrid1;
                // The added group is expected at index 0, ahead of the default group.
                Ui.Call(form, "toolStripButton3_Click");
                Group group = Global.MainDashboard.TabGroups[0];
                Assert.False(group.IsDefault);
                Ui.Call(form, "toolStripButton5_Click");
                ((TextBox)grid.Editor).Text = "Pumps";
                // Return in the cell editor commits the typed name, and the grid then shows it
                // followed by the group's control name in brackets.
                Ui.Call(form, "C1FlexGrid1_KeyDownEdit", new KeyEditEventArgs(0, 0, Keys.Return));
                Assert.Equal("Pumps", group.English);
                Assert.Equal("Pumps [" + group.ControlName + "]", grid[0, 0]);
                // Moving down swaps the group with the row below it, and the grid selection
                // follows the group to row 1.
                Ui.Call(form, "toolStripButton2_Click");
                Assert.Same(group, Global.MainDashboard.TabGroups[1]);
                Assert.Equal(1, grid.RowSel);
                Ui.Call(form, "toolStripButton1_Click");
                Assert.Same(group, Global.MainDashboard.TabGroups[0]);
                Assert.Equal(0, grid.RowSel);
                // A rename ended by a click on another row keeps the typed name as well.
                C1DockingTab side = Ui.Field<C1DockingTab>(form, "c1DockingTab3");
                // The groups tab is clicked at a point 5 pixels inside its header rectangle, which
                // is read from the docking tab's private tab map.
                System.Drawing.Rectangle groupsTab = Ui.Field<Dictionary<C1DockingTabPage, System.Drawing.Rectangle>>(side, "_tabs")[Ui.Field<C1DockingTabPage>(form, "c1DockingTabPage5")];
                Edit.Press(side, groupsTab.Location + new Size(5, 5), 1, false);
                // Finds the first y inside row r by scanning down the grid's height with HitTest,
                // then adds 3 pixels to keep off the row's top edge.
                Func<int, Point> rowPoint = r => new Point(5, Enumerable.Range(0, grid.Height).First(y => grid.HitTest(5, y).Row == r) + 3);
                Edit.Press(grid, rowPoint(0), 1, false);
                Ui.Call(form, "toolStripButton5_Click");
                Edit.Keys("fans");
                // Clicking row 1 ends the edit without Return; the group still at row 0 must hold
                // the typed name.
                Edit.Press(grid, rowPoint(1), 1, false);
                Assert.Equal("fans", group.English);
                Assert.Equal("fans [" + group.ControlName + "]", grid[0, 0]);

                // Switching shows each group's pages, also on coming back to one.
                C1DockingTabPage firstTab = Tabs(form).Single(t => (string)t.Tag == first.Id);
                // Row 1 holds the default group here, so the first page's tab is visible only
                // there; the order 1, 0, 1, 0 checks that coming back to a group shows its pages
                // again.
                foreach (int row in new[] { 1, 0, 1, 0 })
                {
                    grid.Row = row;
                    // DoEvents lets the row-change handling run before visibility is checked.
                    Application.DoEvents();
                    Assert.Equal(row == 1, firstTab.TabVisible);
                }
                // Afterwards only the default group is expected to remain.
                Ui.Call(form, "toolStripButton4_Click");
                Assert.True(Global.MainDashboard.TabGroups.Single().IsDefault);

                // New, unsaved changes left unsaved: one page, one overview page, the default group.
                Ui.Call(form, "toolStripButton3_Click");
                Ui.Call(form, "RibbonButton6_Click");
                // No declines saving, so the added group and page are discarded by the new
                // dashboard.
                boxes.Answer = DialogResult.No;
                Ui.Call(form, "RibbonButton38_Click");
                Assert.Single(StandardPages());
                Assert.Single(Global.MainDashboard.PageList, p => p.PageType == Dashboard.Enums.PageType.Overview);
                Assert.True(Global.MainDashboard.TabGroups.Single().IsDefault);
                // Two tabs in all are expected: one standard page tab and one tab in the overview
                // panel.
                Assert.Equal(2, Tabs(form).Count() + form.c1DockingTab2.TabPages.Count);
                // Every box was answered, and only one whose text mentions an exception fails the
                // test here.
                Assert.DoesNotContain(boxes.Texts, t => t.Contains("Exception"));
            }
        }

        /// <summary>
        /// Overview pages are left out, so the comparisons see only standard pages.
        /// </summary>
        private static List<Pages> StandardPages()
        {
            return Global.MainDashboard.PageList.Where(p => p.PageType == Dashboard.Enums.PageType.Standard).ToList();
        }

        private static IEnumerable<C1DockingTabPage> Tabs(DashboardForm form)
        {
            return form.c1DockingTab1.TabPages.Cast<C1DockingTabPage>();
        }
    }
}
