/*
 * Opens the scale, parameter-replace and control-conditions dialogs directly, without the main
 * form. They run against state the constructor builds: a Parameters set holding 5 and 9, a Main
 * dashboard with one page, and a DBPanel tagged with that page's id. xUnit makes a new instance
 * for each test, so this state is rebuilt every time. Dispose puts back only the
 * Global.MainParameters captured when the instance was made. Dialog fields are read by reflection
 * through Field and grid cells are typed through Edit, then each test checks the dialog's effect
 * on the control, the page model and the delegates it replaced.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HwParameters;
using WinDashboard.Dashboard;
using WinDashboard.PropertyForms;
using WinDashboard.UserControls;
using Xunit;
using Button = System.Windows.Forms.Button;
using NumericUpDown = System.Windows.Forms.NumericUpDown;

namespace WinDashboard.Tests
{
    public class PropertyDialogTests : System.IDisposable
    {
        private readonly Pages page = new Pages { Id = "page1", ControlName = "Page1" };
        private readonly DBPanel panel;
        /// <summary>
        /// Read by the field initializer, which runs before the constructor body replaces the
        /// global.
        /// </summary>
        private readonly Parameters before = Global.MainParameters;

        public PropertyDialogTests()
        {
            Global.sLanguage = LanguageTable.Load();
            // The dialogs' host: its parameters, and values kept as entered.
            Global.MainParameters = new Parameters { ConvertValueToOrigin = (value, number) => value };
            Global.MainParameters.ParameterCollection.Add(new Parameter { lNumber = 5, sName = "Speed", sFormat = "0", fNk = 1, fParMax = 100 });
            Global.MainParameters.ParameterCollection.Add(new Parameter { lNumber = 9, sName = "Torque", sFormat = "0", fNk = 1, fParMax = 100 });
            Global.MainDashboard = new Main();
            Global.MainDashboard.PageList.Add(page);
            // The panel carries the page id in its Tag; the conditions test puts it on a shown
            // form.
            panel = new DBPanel { Tag = page.Id };
        }

        public void Dispose()
        {
            Global.MainParameters = before;
        }

        [Fact]
        public void ScaleDialog_AppliesNewMinMaxToTheGaugeItsModelAndTheHostRegistry()
        {
            // Tag "g1" matches the model's Id, and the dialog is asserted to update both.
            var gauge = new UserControls.Gauge1 { Tag = "g1", CalcMaxValue = 100, IntervalLabel = 10, IntervalMarks1 = 10, IntervalMarks2 = 1 };
            panel.Controls.Add(gauge);
            var model = new Dashboard.Gauge1 { Id = "g1", Name = "Gauge1" };
            page.Gauge1s.Add(model);
            object stored = null;
            // Captures what the dialog stores instead of writing to the registry: name and value
            // joined by "=", the key ignored, success returned.
            Global.MainParameters.SetRegistry = (string key, string name, ref object value) => { stored = name + "=" + value; return true; };

            using (var dialog = new ConfigScala { CurrentObject = gauge, ShowInTaskbar = false })
            {
                dialog.Show();
                // numericUpDown2 takes the minimum and numericUpDown3 the maximum, as the asserts
                // show; c1Button2 applies them.
                Field<NumericUpDown>(dialog, "numericUpDown2").Value = 20;
                Field<NumericUpDown>(dialog, "numericUpDown3").Value = 180;
                Field<Button>(dialog, "c1Button2").PerformClick();
            }

            Assert.Equal(new[] { 20.0, 180.0 }, new[] { gauge.CalcMinValue, gauge.CalcMaxValue });
            Assert.Equal(new[] { 20.0, 180.0 }, new[] { model.CalcMinValue, model.CalcMaxValue });
            // The stored name Gauge1(g1) is the model's Name followed by its Id; the value lists
            // min and max, then the three interval settings, separated by semicolons.
            Assert.Equal("Gauge1(g1)=20;180;10;1;10", stored);

            // A minimum above the maximum is refused with a box, and the dialog stays open.
            using (var boxes = new Ui.Boxes(DialogResult.OK))
            using (var dialog = new ConfigScala { CurrentObject = gauge, ShowInTaskbar = false })
            {
                dialog.Show();
                Field<NumericUpDown>(dialog, "numericUpDown2").Value = 150;
                Field<NumericUpDown>(dialog, "numericUpDown3").Value = 120;
                Field<Button>(dialog, "c1Button2").PerformClick();
                Assert.True(dialog.Visible);
                Assert.Single(boxes.Texts);
            }
            // The refused entry changes neither the gauge nor what was stored by the first apply.
            Assert.Equal(new[] { 20.0, 180.0 }, new[] { gauge.CalcMinValue, gauge.CalcMaxValue });
            Assert.Equal("Gauge1(g1)=20;180;10;1;10", stored);
        }

        [Fact]
        public void ReplaceDialog_RebindsOnlyTheElementsThatShowedTheParameter()
        {
            // Only label a shows parameter 5, through a copy of its entry; label b is bound to 7,
            // a number not in the set.
            var speed = new Dashboard.Label { Id = "a", Parameter = Global.MainParameters.Get(5).Copy() };
            var other = new Dashboard.Label { Id = "b", Parameter = new Parameter { lNumber = 7 } };
            page.Labels.Add(speed);
            page.Labels.Add(other);
            // Parameter 5 is registered in the page's ParamNumbers before the dialog runs, so its
            // removal can be checked afterwards.
            page.AddParams(5);
            speed.AddParametersToPage(page.Id, priorityType.Standart);

            using (var dialog = new FrmParameterReplce(page) { ShowInTaskbar = false })
            {
                dialog.Show();
                Field<NumericUpDown>(dialog, "numericUpDown1").Value = 5;
                Field<NumericUpDown>(dialog, "numericUpDown2").Value = 9;
                Field<Button>(dialog, "cmdOk").PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }

            Assert.Equal(9, speed.Parameter.lNumber);
            // Both the bound parameter object and the ParameterNumber text move to 9.
            Assert.Equal("9", speed.ParameterNumber);
            Assert.Equal(7, other.Parameter.lNumber);
            Assert.False(page.ParamNumbers.ContainsKey(5));
            Assert.Equal(1, page.ParamNumbers[9]);
        }

        [Fact]
        public void ConditionsDialog_StoresARuleThatHidesTheControlWhenTheParameterMeetsIt()
        {
            var label = new UserControls.Label { Tag = "l1" };
            panel.Controls.Add(label);
            page.Labels.Add(new Dashboard.Label { Id = "l1", ControlName = "Label1" });
            page.ControlNames.Add("Label1");
            // Returns the smallest parameter number above n, whichever direction is asked: with 5,
            // 9 and 7 present, n = 5 gives 7 and n = 7 gives 9.
            Global.MainParameters.SearchNextNumber = (int n, bool up, out bool back, short mask) =>
            {
                back = false;
                return Global.MainParameters.ParameterCollection.Select(p => p.lNumber).Where(x => x > n).Min();
            };

            // The bit parameter is added after the search delegate is set, but the delegate reads
            // the collection at call time, so 7 is found too.
            Global.MainParameters.ParameterCollection.Add(new Parameter { lNumber = 7, sName = "Motor", sFormat = "0", fNk = 1, fParMax = 1, bBit = true });
            // Formats every value as its plain ToString text.
            Global.MainParameters.GetParamFormat = (n, v, clearText) => v.ToString();

            using (var boxes = new Ui.Boxes(DialogResult.OK))
            using (var form = new Form { ShowInTaskbar = false })
            using (var dialog = new FrmControlConditions(page, "l1") { ShowInTaskbar = false })
            {
                // Label l1 sits on the panel, on a form that is shown before the dialog opens.
                form.Controls.Add(panel);
                form.Show();
                dialog.Show();
                Field<C1.Win.C1List.C1Combo>(dialog, "c1Combo2").Text = "Visible";
                // Row 1 reads: parameter 5, >, 10, set Visible to False.
                Edit(dialog.c1FlexGrid1, "ParamNumber", "5");
                Edit(dialog.c1FlexGrid1, "Sign", ">");
                Edit(dialog.c1FlexGrid1, "ParamValue", "10");
                Edit(dialog.c1FlexGrid1, "PropValue", "False");
                // The row copied onto the entry row; a bit rule given its property value before
                // its value gets its partner row, and both values are typed then.
                dialog.c1FlexGrid1.Select(1, 0, 1, dialog.c1FlexGrid1.Cols.Count - 1);
                Ui.Call(dialog, "menuItemCopy_Click");
                dialog.c1FlexGrid1.Select(2, 0, 2, dialog.c1FlexGrid1.Cols.Count - 1);
                Ui.Call(dialog, "menuItemPaste_Click");
                // Row 3 gets bit parameter 7 and its property value before any value; the partner
                // row 4 appears then and is checked next.
                Edit(dialog.c1FlexGrid1, "ParamNumber", "7", 3);
                Edit(dialog.c1FlexGrid1, "PropValue", "True", 3);
                Assert.Equal(new object[] { "Visible", "False" }, new[] { dialog.c1FlexGrid1[4, "ControlProperty"], dialog.c1FlexGrid1[4, "PropValue"] });
                // Rows 3 and 4 take the two bit values, 1 and 0.
                Edit(dialog.c1FlexGrid1, "ParamValue", "1", 3);
                Edit(dialog.c1FlexGrid1, "ParamValue", "0", 4);
                Field<Button>(dialog, "cmdOk").PerformClick();

                // A single head is made for Label1.Visible, and all four rules carry its Hid.
                ConditionHead head = page.ConditionHeads.Single();
                Assert.Equal(new[] { "Label1", "Visible" }, new[] { head.ControlName, head.ControlProperty });
                // Four rules in grid order: row 1, its pasted copy, and the bit pair.
                Assert.Equal(new[] { "5>10", "5>10", "7=1", "7=0" }, page.Conditions.Select(c => c.ParamNumber + c.Sign + c.ConvertParamValue));
                Assert.All(page.Conditions, rule => Assert.Equal(head.Hid, rule.Hid));
                Assert.Empty(boxes.Texts);

                // With 7 at 1 and 5 at 10, the rule 5 > 10 fails and the label stays visible; with
                // 5 at 11 the rule is met and the label is hidden.
                Global.MainParameters.Get(7).fValue = 1;
                Global.MainParameters.Get(5).fValue = 10;
                new Conditions().SetConditions(panel, page);
                Assert.True(label.Visible);
                Global.MainParameters.Get(5).fValue = 11;
                new Conditions().SetConditions(panel, page);
                Assert.False(label.Visible);
            }
        }

        /// <summary>
        /// Edits the cell in the named column of the given row (1 is the first row under the
        /// header). A ComboBox editor takes the text as its selected item, so the text must equal
        /// one of the items; any other editor takes it as text. FinishEditing commits the cell.
        /// </summary>
        private static void Edit(C1.Win.C1FlexGrid.C1FlexGrid grid, string column, string text, int row = 1)
        {
            grid.StartEditing(row, grid.Cols[column].Index);
            var combo = grid.Editor as ComboBox;
            if (combo != null)
                combo.SelectedItem = text;
            else
                grid.Editor.Text = text;
            grid.FinishEditing();
        }

        private static T Field<T>(Form form, string name)
        {
            // Reads a non-public instance field by name; an unknown name makes GetField return
            // null so GetValue throws NullReferenceException, and a field of another type fails
            // the cast.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }
    }
}
