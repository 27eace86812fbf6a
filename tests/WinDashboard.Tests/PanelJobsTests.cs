/*
 * Checks the side panels and ribbon of the main window. The tree of unbound elements lists a new
 * textbox as without parameter, and lists it as faulty once rebuilt after the textbox is bound to
 * a parameter number the test treats as absent. Choosing its node selects the element, and a
 * ribbon button brings the hidden tree tab back. The ribbon minimizes and restores, and the lock
 * toggle switches its caption through a fake host delegate. Ui.NewForm starts the program when no
 * host has, so this class needs no constructor.
 */
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1Ribbon;
using WinDashboard.Dashboard;
using Xunit;

namespace WinDashboard.Tests
{
    public class PanelJobsTests
    {
        [Fact]
        public void UnboundTree_ListsNewAndFaultyItems_ItsNodeSelectsTheItem_AndItsTabComesBack()
        {
            using (DashboardForm form = Ui.NewForm())
            {
                var tree = Ui.Field<TreeView>(form, "treeView1");
                var treeTab = Ui.Field<C1DockingTabPage>(form, "c1DockingTabPage3");
                Ui.SetEditMode(form, true);
                try
                {
                    Ui.Call(form, "RibbonButton9_Click");
                    Pages page = Global.ActivePage;
                    Textbox box = page.Textboxes.Last();
                    // Nodes are keyed first by page name, then by element name, and a node's Tag
                    // holds the element's Id.
                    TreeNode node = tree.Nodes[page.Name].Nodes[box.Name];
                    Assert.Equal(box.Id, node.Tag);
                    Assert.Equal(Dashboard.Enums.ItemStatus.WithoutParameter.ToString(), node.ToolTipText);

                    // Bound to a parameter the device does not have: listed as faulty once the
                    // tree is built anew, as entering edit mode does.
                    box.Parameter = new HwParameters.Parameter { lNumber = 987654 };
                    // Leaving and re-entering edit mode rebuilds the tree, and only then is the
                    // new binding seen.
                    Ui.SetEditMode(form, false);
                    Ui.SetEditMode(form, true);
                    node = tree.Nodes[page.Name].Nodes[box.Name];
                    Assert.Equal(Dashboard.Enums.ItemStatus.ParameterNotExist.ToString(), node.ToolTipText);

                    // The handler is invoked directly with the tree as sender and real event args,
                    // because Ui.Call always passes a null sender.
                    form.GetType().GetMethod("TreeView1_AfterSelect", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(form, new object[] { tree, new TreeViewEventArgs(node, TreeViewAction.ByMouse) });
                    Assert.Equal(box.Id, (string)Global.SelectedControls.Single().Tag);

                    // Hiding the tab is expected to clear the visibility flag, and the ribbon
                    // button to restore both the tab and the flag.
                    treeTab.TabVisible = false;
                    Assert.False(Global.bBoundVisible);
                    Ui.Call(form, "RibbonButton37_Click");
                    Assert.True(treeTab.TabVisible);
                    Assert.True(Global.bBoundVisible);
                }
                finally
                {
                    // Runs even when an assertion fails, so the form is disposed outside edit
                    // mode.
                    Ui.SetEditMode(form, false);
                }
            }
        }

        [Fact]
        public void RibbonMinimizeRestore_AndLockUnlockThroughTheHost()
        {
            long handle = 0;
            // The fake host flips the handle on each call: the first call sets it to 7 and the
            // second back to 0, so the two clicks see opposite results.
            Global.MainParameters.LockUnlockWindow = (Form f, out long h, string section) => h = handle = handle == 0 ? 7 : 0;
            try
            {
                using (DashboardForm form = Ui.NewForm())
                {
                    var ribbon = Ui.Field<C1Ribbon>(form, "c1Ribbon1");
                    Ui.Call(form, "RibbonButton32_Click");
                    Assert.True(ribbon.Minimized);
                    Ui.Call(form, "RibbonButton31_Click");
                    Assert.False(ribbon.Minimized);

                    var lockButton = Ui.Field<RibbonToggleButton>(form, "ribbonToggleButton8");
                    // The lock toggle is expected to be visible because a LockUnlockWindow
                    // delegate is set before the form is built.
                    Assert.True(lockButton.Visible);
                    Ui.Call(form, "RibbonToggleButton8_Click");
                    Assert.Equal(Global.sLanguage[1520], lockButton.Text);
                    Ui.Call(form, "RibbonToggleButton8_Click");
                    Assert.Equal(Global.sLanguage[1521], lockButton.Text);
                }
            }
            finally
            {
                // Clearing the delegate keeps later tests from seeing this fake host.
                Global.MainParameters.LockUnlockWindow = null;
            }
        }
    }
}
