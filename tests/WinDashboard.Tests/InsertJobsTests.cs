/*
 * Drives every insert handler of the ribbon on one form in edit mode. It checks that each handler
 * adds exactly one object of its expected type to the active page's model, and a control for it to
 * the page's panel, matched through its Id. The Inserts table pairs a handler name with the
 * expected ObjectType and, for some gauges, the expected AddScale value. Its rows run in order
 * against the same page, so each count is taken relative to what earlier rows left. Picture
 * insertion is checked separately through its factory. Boxes answers every message box with OK and
 * records its text, so none may appear.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using Xunit;

namespace WinDashboard.Tests
{
    /// <summary>
    /// Job 3: each insert button of the ribbon puts its kind of object on the page.
    /// </summary>
    public class InsertJobsTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the plain start runs before every test in
        /// this class.
        /// </summary>
        public InsertJobsTests()
        {
            Program.StartWithoutHost();
        }

        /// <summary>
        /// Rows are either {handler name, expected ObjectType} or {handler name, expected
        /// ObjectType, expected AddScale}, and only the third item switches on the gauge checks in
        /// the loop. Several handlers share a type; for example, five rows expect Line.
        /// </summary>
        private static readonly object[][] Inserts =
        {
            new object[] { "RibbonButton9_Click", ObjectType.Textbox }, new object[] { "RibbonButton10_Click", ObjectType.Label },
            new object[] { "RibbonButton33_Click", ObjectType.LTLcontainer }, new object[] { "RibbonButton35_Click", ObjectType.LNLcontainer },
            new object[] { "RibbonButton11_Click", ObjectType.Line }, new object[] { "RibbonButton12_Click", ObjectType.Line },
            new object[] { "RibbonButton17_Click", ObjectType.Line }, new object[] { "RibbonButton18_Click", ObjectType.Line },
            new object[] { "RibbonSplitButton4_Click", ObjectType.Line }, new object[] { "RibbonButton13_Click", ObjectType.Rectangle },
            new object[] { "RibbonButton15_Click", ObjectType.Circle }, new object[] { "RibbonButton34_Click", ObjectType.Rhombus },
            new object[] { "RibbonButton68_Click", ObjectType.Gauge10 },
            new object[] { "RibbonButton70_Click", ObjectType.Gauge1, false }, new object[] { "RibbonButton71_Click", ObjectType.Gauge1, true },
            new object[] { "RibbonSplitButton7_Click", ObjectType.Gauge1, true },
            new object[] { "RibbonButton42_Click", ObjectType.Gauge2, false }, new object[] { "RibbonButton73_Click", ObjectType.Gauge2, true },
            new object[] { "RibbonButton43_Click", ObjectType.Gauge7, false }, new object[] { "RibbonButton74_Click", ObjectType.Gauge7, true },
            new object[] { "RibbonSplitButton1_Click", ObjectType.Gauge7, true },
            new object[] { "RibbonButton44_Click", ObjectType.Gauge5, false }, new object[] { "RibbonButton72_Click", ObjectType.Gauge5, true },
            new object[] { "RibbonButton45_Click", ObjectType.Gauge4, false }, new object[] { "RibbonButton52_Click", ObjectType.Gauge4, false },
            new object[] { "RibbonButton57_Click", ObjectType.Gauge4, false }, new object[] { "RibbonButton58_Click", ObjectType.Gauge4, false },
            new object[] { "RibbonButton76_Click", ObjectType.Gauge4, true }, new object[] { "RibbonSplitButton2_Click", ObjectType.Gauge4, true },
            new object[] { "RibbonButton53_Click", ObjectType.Gauge3, false }, new object[] { "RibbonButton54_Click", ObjectType.Gauge3, false },
            new object[] { "RibbonButton55_Click", ObjectType.Gauge3, false }, new object[] { "RibbonButton75_Click", ObjectType.Gauge3, true },
            new object[] { "RibbonSplitButton3_Click", ObjectType.Gauge3, true },
            new object[] { "RibbonButton51_Click", ObjectType.Gauge9 }, new object[] { "RibbonButton22_Click", ObjectType.Gauge6 },
            new object[] { "RibbonButton20_Click", ObjectType.BulbImage },
            new object[] { "RibbonButton23_Click", ObjectType.Listbox }, new object[] { "RibbonButton24_Click", ObjectType.Combobox },
            new object[] { "RibbonButton25_Click", ObjectType.Checkbox }, new object[] { "RibbonButton26_Click", ObjectType.OnOff },
            new object[] { "RibbonButton27_Click", ObjectType.NumericUpDown }, new object[] { "RibbonButton46_Click", ObjectType.Button },
            new object[] { "RibbonButton47_Click", ObjectType.FlowLayoutPanel },
        };

        [Fact]
        public void EachInsertButton_PutsItsObjectOnThePageModelAndPanel()
        {
            using (var boxes = new Ui.Boxes(DialogResult.OK))
            using (DashboardForm form = Ui.NewForm())
            {
                // Pressing the toggle and then calling its click handler is how Ui.SetEditMode
                // enters edit mode, so every insert below runs with edit mode on.
                Ui.Field<C1.Win.C1Ribbon.RibbonToggleButton>(form, "ribbonToggleButton1").Pressed = true;
                Ui.Call(form, "RibbonToggleButton1_Click");
                Pages page = Global.ActivePage;
                // The panel is looked up once, and every inserted control in the loop is checked
                // against this one panel.
                Control panel = form.o.FindPanelofPage(page.Id);
                var tree = Ui.Field<TreeView>(form, "treeView1");
                foreach (object[] insert in Inserts)
                {
                    // Counting before and after each call catches a handler that adds nothing or
                    // more than one object.
                    int before = Functions.GetDashObjects(page).Count();
                    Ui.Call(form, (string)insert[0]);
                    // Last with a type filter picks the newest object of the expected type; if the
                    // handler added none of that type, Last throws and the test fails there.
                    DashObject added = Functions.GetDashObjects(page).Last(d => d.Type == (ObjectType)insert[1]);
                    Assert.True(before + 1 == Functions.GetDashObjects(page).Count(), (string)insert[0]);
                    // A control is matched to its model object when its Tag equals the object's
                    // Id.
                    Assert.True(Functions.GetControlbyTag(added.Id, panel) != null, (string)insert[0]);
                    // Only rows with a third item get the cast to GaugeObject, so gauge rows
                    // without an AddScale value skip these checks.
                    if (insert.Length > 2)
                    {
                        Assert.True((bool)insert[2] == ((GaugeObject)added).AddScale, (string)insert[0]);
                        // An unbound gauge is listed in the tree of unbound elements, also from a split button.
                        Assert.True(tree.Nodes.Find(added.Name, true).Length == 1, (string)insert[0]);
                    }
                }

                // The picture button asks for the file, then hands it to this factory.
                string file = Path.Combine(Global.TempFolder, "picture.png");
                // A blank 8 by 8 bitmap is enough to give the factory a real image file to load.
                using (var bitmap = new System.Drawing.Bitmap(8, 8))
                    bitmap.Save(file);
                // Calling the factory directly means no file dialog is shown.
                Control image = new SetControls.Image().Create(form.o, file);
                // Single also proves that the page holds exactly one image after the factory call.
                Assert.Equal(image.Tag, page.Images.Single().Id);
                Assert.Same(panel, image.Parent);
                // Any message box raised during the whole run would have left its text here and
                // failed the test.
                Assert.Empty(boxes.Texts);
            }
        }
    }
}
