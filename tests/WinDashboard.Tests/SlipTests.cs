/*
 * Each test follows one editing or runtime path of the dashboard and asserts its outcome. The
 * paths cover Ctrl-click selection across pages, condition heads reapplied on a parameter change,
 * and grouping, moving and copying rows in the conditions dialogs. They also cover hex error rows,
 * scale and resize limits, paste and drag on scrolled pages, group deletion, undo, and a combo box
 * disabled by a condition. Most tests create a DashboardForm, call ribbon click handlers by name
 * and take the new element from Global.SelectedControls[0], while the dialog tests build a page in
 * code instead. Private handlers are invoked by reflection, and Keys writes held modifier and
 * button state into the platform driver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using Xunit;

namespace WinDashboard.Tests
{
    /// <summary>
    /// First-commit slips seen to give a wrong result on a job's path.
    /// </summary>
    public class SlipTests
    {
        [Fact]
        public void CtrlClickOnAnotherPage_WhileAGroupIsSelected_SelectsThatControl()
        {
            using (var boxes = new Ui.Boxes(DialogResult.OK))
            using (DashboardForm form = Ui.NewForm())
            {
                // A label on a second page, then two labels on the first page selected as a group.
                Ui.Call(form, "RibbonButton6_Click");
                // The label inserted here, after button 6, is the one on the second page.
                Ui.Call(form, "RibbonButton10_Click");
                Control other = Global.SelectedControls[0];
                // Back to the first page tab; DoEvents lets the tab change be processed before the
                // next insert.
                form.c1DockingTab1.SelectedIndex = 0;
                Application.DoEvents();
                Ui.Call(form, "RibbonButton10_Click");
                Control a = Global.SelectedControls[0];
                Ui.Call(form, "RibbonButton10_Click");
                Control b = Global.SelectedControls[0];
                // Selecting the panel and then a makes a the start of the group, and b is added
                // next with Ctrl held.
                form.o.SetSelection(a.Parent);
                form.o.SetSelection(a);
                // From here on Control and the left button read as held, so selections act as
                // Ctrl-clicks. This state lives in static driver fields that later tests share, so
                // finally releases both even when an assert fails.
                Keys(System.Windows.Forms.Keys.Control, MouseButtons.Left);
                try
                {
                    form.o.SetSelection(b);
                    // The Ctrl-click adds b to a, in the order of selection.
                    Assert.Equal(new[] { a, b }, Global.SelectedControls);
                    // A Ctrl-click on the label of the other page while the group is still
                    // selected.
                    form.o.SetSelection(other);
                }
                finally { Keys(System.Windows.Forms.Keys.None, MouseButtons.None); }

                Assert.True(boxes.Texts.Count == 0, string.Join("\n", boxes.Texts));
                // The group is dropped, and only the other page's label stays selected.
                Assert.Equal(new[] { other }, Global.SelectedControls);
            }
        }

        [Fact]
        public void ParameterChange_ReappliesEachHeadOfThePage()
        {
            using (var boxes = new Ui.Boxes(DialogResult.OK))
            using (DashboardForm form = Ui.NewForm())
            {
                // Parameter 5, with fParMax 100, is added for the rules below.
                Global.MainParameters.ParameterCollection.Add(new HwParameters.Parameter { lNumber = 5, sFormat = "0", fParMax = 100 });
                // Button 20 inserts the element that takes the Flashing rule, 10 a label and 27 a
                // NumericEdit; each is read from the selection right after its insert.
                Ui.Call(form, "RibbonButton20_Click");
                Control bulb = Global.SelectedControls[0];
                Ui.Call(form, "RibbonButton10_Click");
                Control label = Global.SelectedControls[0];
                Ui.Call(form, "RibbonButton27_Click");
                Control numeric = Global.SelectedControls[0];
                ((UserControls.NumericEdit)numeric).IsEnabled = true; // as when bound to a writable parameter
                Pages page = Global.ActivePage;
                var panel = form.o.FindPanelofPage(page.Id);
                int hid = 0;
                // Three heads in order, Hid 1 to 3: Flashing true on the first element, Visible
                // false on the label and BackColor red on the numeric field, each with one rule 5
                // > 10.
                foreach (var rule in new[] { Tuple.Create(bulb, "Flashing", (object)true), Tuple.Create(label, "Visible", (object)false), Tuple.Create(numeric, "BackColor", (object)System.Drawing.Color.Red) })
                {
                    // The head names the model's ControlName, found through the control's Tag id.
                    string name = Functions.GetDashObjectbyId(rule.Item1.Tag.ToString(), page).ControlName;
                    page.ConditionHeads.Add(new ConditionHead { ControlName = name, ControlProperty = rule.Item2, Hid = ++hid });
                    page.Conditions.Add(new Condition { ControlName = name, ControlProperty = rule.Item2, Hid = hid, Cid = 1, ParamNumber = 5, Sign = ">", ParamValue = 10, ConvertParamValue = 10, PropValue = rule.Item3 });
                }

                // 20 > 10, so every rule holds; the call names 5 as the parameter that changed.
                Global.MainParameters.Get(5).fValue = 20;
                new Conditions().SetConditions(panel, page, 5);
                Assert.False(label.Visible);
                Assert.Equal(System.Drawing.Color.Red, numeric.BackColor);
                // The flashing head does not keep the next head marked as changed.
                Global.MainParameters.Get(5).fValue = 0;
                // 0 fails 5 > 10, so head 2, which comes right after the flashing head 1, has to
                // make the label visible again.
                new Conditions().SetConditions(panel, page, 5);
                Assert.True(label.Visible);
                Assert.True(boxes.Texts.Count == 0, string.Join("\n", boxes.Texts));
            }
        }

        [Fact]
        public void GroupingRowsInTheConditionsGrid_GivesANewGroupIdBesideAnExistingGroup()
        {
            // The language table is global and is loaded only when no earlier test has loaded it.
            Global.sLanguage = Global.sLanguage ?? LanguageTable.Load();
            using (var boxes = new Ui.Boxes(DialogResult.OK))
            using (var grid = new C1.Win.C1FlexGrid.C1FlexGrid())
            {
                // A bare grid: three named columns after an unnamed column 0, and rows 1 to 4
                // under header row 0.
                grid.Cols.Count = 4;
                grid.Cols[1].Name = "ControlProperty";
                grid.Cols[2].Name = "PropValue";
                grid.Cols[3].Name = "GroupId";
                grid.Rows.Count = 5;
                // Rows 1 and 2 already form group 1; rows 3 and 4 are in no group (0).
                grid[1, "GroupId"] = 1;
                grid[2, "GroupId"] = 1;
                grid[3, "GroupId"] = 0;
                grid[4, "GroupId"] = 0;

                // When asked to group rows 3 to 4, the merge has to choose an id other than the
                // existing 1.
                Conditions.setMerged(grid, 3, 4, 0);
                Assert.True(boxes.Texts.Count == 0, string.Join("\n", boxes.Texts));

                // Row 3 gets 2, next to the existing group 1.
                Assert.Equal(2, Convert.ToInt32(grid[3, "GroupId"]));
            }
        }

        [Fact]
        public void OnOffSwitch_ContextMenuIsTitledWithItsOwnName()
        {
            using (var boxes = new Ui.Boxes(DialogResult.OK))
            using (DashboardForm form = Ui.NewForm())
            {
                // Button 26 inserts the on/off switch, whose first context menu item must carry
                // the OnOff resource text.
                Ui.Call(form, "RibbonButton26_Click");

                Assert.Equal(Properties.Resources.OnOff, Global.SelectedControls[0].ContextMenuStrip.Items[0].Text);
            }
        }

        [Fact]
        public void HexErrorValueOnARow_ShowsWithoutItsFlagBits_InTheFlagsColour_AndReachesTheModel()
        {
            using (var boxes = new Ui.Boxes(DialogResult.OK))
            using (DashboardForm form = Ui.NewForm())
            {
                // Hex display, with integer and parameter maximum 65535, the largest 16-bit value.
                var par = new HwParameters.Parameter { lNumber = 7, sFormat = "0", bHexValue = true, fIntMax = 65535, fParMax = 65535 };
                Global.MainParameters.ParameterCollection.Add(par);
                // Only 7 counts as an error number, and values format as plain numbers.
                Global.MainParameters.IsErrorNumber = n => n == 7;
                Global.MainParameters.GetParamFormat = (n, v, clearText) => v.ToString();
                // No unit can be switched, whatever flag is passed.
                Global.MainParameters.IsChangableUnits = anglo => new string[0];
                // Button 33 inserts an LTLcontainer row.
                Ui.Call(form, "RibbonButton33_Click");
                var row = (UserControls.LTLcontainer)Global.SelectedControls[0];
                Pages page = Global.ActivePage;
                Dashboard.LTLcontainer model = page.LTLcontainers.Single();
                // The model gets its own copy of the parameter, while par itself is what the
                // update is given.
                model.Parameter = par.Copy();
                model.ParameterNumber = "7";
                // The private update method is called directly with the parameter, the page's
                // panel, the page and form.o.
                MethodInfo update = typeof(DashboardForm).GetMethod("UpdateControlsValue", BindingFlags.Instance | BindingFlags.NonPublic);

                // All three values share the low part 0x0012, which each case expects shown as
                // "0012" in both row and model. Only the upper bits differ: 0xC000 set gives red,
                // 0x4000 alone gives magenta, and none gives black.
                foreach (var shown in new[] { Tuple.Create(0xC012, System.Drawing.Color.Red), Tuple.Create(0x4012, System.Drawing.Color.Magenta), Tuple.Create(0x0012, System.Drawing.Color.Black) })
                {
                    par.fValue = shown.Item1;
                    update.Invoke(form, new object[] { par, form.o.FindPanelofPage(page.Id), page, form.o });

                    Assert.Equal("0012", row.TextUC);
                    Assert.Equal(shown.Item2, row.ForeColorUC);
                    Assert.Equal("0012", model.Text);
                }
                Assert.True(boxes.Texts.Count == 0, string.Join("\n", boxes.Texts));
            }
        }

        [Fact]
        public void ConditionsDialog_RuleDraggedBelowTheLastRow_MovesToTheEndOfThePageRules()
        {
            Global.sLanguage = Global.sLanguage ?? LanguageTable.Load();
            // Parameter 5 is added only if missing, because other tests in the same run may
            // already have added it to the shared set.
            if (!Global.MainParameters.NumberExist(5))
                Global.MainParameters.ParameterCollection.Add(new HwParameters.Parameter { lNumber = 5, sFormat = "0", fParMax = 100 });
            Global.MainParameters.GetParamFormat = (n, v, clearText) => v.ToString();
            // Labels A, B and C each get one head, Visible, and one rule on parameter 5.
            var page = new Pages { Id = "p", ControlName = "Page1" };
            foreach (string name in new[] { "A", "B", "C" })
            {
                page.Labels.Add(new Dashboard.Label { Id = name, ControlName = name });
                page.ControlNames.Add(name);
                page.ConditionHeads.Add(new ConditionHead { ControlName = name, ControlProperty = "Visible", Hid = page.ConditionHeads.Count + 1 });
                // Count is read after the head is added, so it equals that head's Hid, 1 to 3.
                page.Conditions.Add(new Condition { ControlName = name, ControlProperty = "Visible", Hid = page.ConditionHeads.Count, Cid = 1, ParamNumber = 5, Sign = "=", PropValue = false });
            }
            using (var boxes = new Ui.Boxes(DialogResult.OK))
            using (var dialog = new PropertyForms.FrmConditions(page, null) { ShowInTaskbar = false })
            {
                // The dialog is opened with null as its control, over all the page's heads, unlike
                // the next test, which passes "A".
                dialog.Show();
                var grid = Ui.Field<C1.Win.C1FlexGrid.C1FlexGrid>(dialog, "c1FlexGrid2");
                // Row 1, rule A, is selected and its Clip text is wrapped as string drag data.
                grid.Select(1, 0, 1, grid.Cols.Count - 1);
                var data = new DataObject(typeof(string).FullName, grid.Clip);
                // 2 px above the grid's bottom edge, below the last of the three rows, in screen
                // coordinates as drag events use.
                System.Drawing.Point below = grid.PointToScreen(new System.Drawing.Point(5, grid.Height - 2));
                // The drop handler is invoked directly, with Move as both the allowed and the
                // chosen effect.
                typeof(PropertyForms.FrmConditions).GetMethod("c1FlexGrid2_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(dialog, new object[] { grid, new DragEventArgs(data, 0, below.X, below.Y, DragDropEffects.Move, DragDropEffects.Move) });

                // A leaves the top and ends last, in the page list and in the grid alike.
                Assert.Equal(new[] { "B", "C", "A" }, page.ConditionHeads.Select(h => h.ControlName));
                Assert.Equal(new[] { "B", "C", "A" }, Enumerable.Range(1, 3).Select(r => grid[r, "ControlName"]));
                // The moved rule stays the one shown below, and Down is off on the last row.
                Assert.Equal("A", Ui.Field<Control>(dialog, "c1SplitterPanel4").Text);
                Assert.False(Ui.Field<ToolStripButton>(dialog, "toolStripButton2").Enabled);

                // A copy of the first rule stands below it, in the grid and in the page's list.
                grid.Select(1, 0, 1, grid.Cols.Count - 1);
                // Row 1 now holds B, the rule copied here.
                Ui.Call(dialog, "toolStripButton6_Click");
                // Over four rows after the copy, each grid row's Id equals the Hid of the page
                // head at the same position.
                Assert.Equal(Enumerable.Range(1, 4).Select(r => Convert.ToInt32(grid[r, "Id"])), page.ConditionHeads.Select(h => h.Hid));
                Assert.True(boxes.Texts.Count == 0, string.Join("\n", boxes.Texts));
            }
        }

        [Fact]
        public void ConditionsDialog_ForOneControl_UpAndDragMoveThatControlsRules()
        {
            Global.sLanguage = Global.sLanguage ?? LanguageTable.Load();
            var page = new Pages { Id = "p", ControlName = "Page1" };
            foreach (string name in new[] { "A", "B" })
            {
                page.Labels.Add(new Dashboard.Label { Id = name, ControlName = name });
                page.ControlNames.Add(name);
            }
            // Heads with Hid 1 to 4: A.Visible, B.Visible, A.Enabled, A.ForeColor; no rules are
            // needed for the moves.
            foreach (string head in new[] { "A.Visible", "B.Visible", "A.Enabled", "A.ForeColor" })
                page.ConditionHeads.Add(new ConditionHead { ControlName = head.Split('.')[0], ControlProperty = head.Split('.')[1], Hid = page.ConditionHeads.Count + 1 });
            using (var boxes = new Ui.Boxes(DialogResult.OK))
            using (var dialog = new PropertyForms.FrmConditions(page, "A") { ShowInTaskbar = false })
            {
                // Filtered to control A, the grid lists Visible, Enabled and ForeColor, and
                // B.Visible is not shown.
                dialog.Show();
                var grid = Ui.Field<C1.Win.C1FlexGrid.C1FlexGrid>(dialog, "c1FlexGrid2");
                // Up on row 2, A.Enabled, swaps it with A.Visible in the page list and passes over
                // B.Visible, which keeps its place.
                grid.Select(2, 0, 2, grid.Cols.Count - 1);
                Ui.Call(dialog, "toolStripButton1_Click");
                Assert.Equal(new[] { "A.Enabled", "B.Visible", "A.Visible", "A.ForeColor" }, page.ConditionHeads.Select(h => h.ControlName + "." + h.ControlProperty));

                // Row 1, now Enabled, dragged below the last row goes to the end of the page list,
                // while B.Visible stays second.
                grid.Select(1, 0, 1, grid.Cols.Count - 1);
                var data = new DataObject(typeof(string).FullName, grid.Clip);
                System.Drawing.Point below = grid.PointToScreen(new System.Drawing.Point(5, grid.Height - 2));
                typeof(PropertyForms.FrmConditions).GetMethod("c1FlexGrid2_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(dialog, new object[] { grid, new DragEventArgs(data, 0, below.X, below.Y, DragDropEffects.Move, DragDropEffects.Move) });
                Assert.Equal(new[] { "A.Visible", "B.Visible", "A.ForeColor", "A.Enabled" }, page.ConditionHeads.Select(h => h.ControlName + "." + h.ControlProperty));
                Assert.Equal(new[] { "Visible", "ForeColor", "Enabled" }, Enumerable.Range(1, 3).Select(r => grid[r, "ControlProperty"]));
                Assert.True(boxes.Texts.Count == 0, string.Join("\n", boxes.Texts));
            }
        }

        [Fact]
        public void ControlConditionsDialog_PropertyChangedWithoutLoadingItsRule_ThenRowCut()
        {
            Global.sLanguage = Global.sLanguage ?? LanguageTable.Load();
            if (!Global.MainParameters.NumberExist(5))
                Global.MainParameters.ParameterCollection.Add(new HwParameters.Parameter { lNumber = 5, sFormat = "0", fParMax = 100 });
            Global.MainParameters.GetParamFormat = (n, v, clearText) => v.ToString();
            // The next number is always n + 1, with back set to false.
            Global.MainParameters.SearchNextNumber = (int n, bool up, out bool back, short mask) => { back = false; return n + 1; };
            var page = new Pages { Id = "p", ControlName = "Page1" };
            page.Labels.Add(new Dashboard.Label { Id = "l1", ControlName = "Label1" });
            page.ControlNames.Add("Label1");
            // A stored Enabled rule for Label1, Hid 1, on parameter 5.
            page.ConditionHeads.Add(new ConditionHead { ControlName = "Label1", ControlProperty = "Enabled", Hid = 1 });
            page.Conditions.Add(new Condition { ControlName = "Label1", ControlProperty = "Enabled", Hid = 1, Cid = 1, ParamNumber = 5, Sign = "=", PropValue = false });
            var panel = new UserControls.DBPanel { Tag = page.Id };
            panel.Controls.Add(new UserControls.Label { Tag = "l1" });
            // Made with DialogResult.No, unlike the other tests; the one box raised on the
            // property change is expected.
            using (var boxes = new Ui.Boxes(DialogResult.No))
            using (var form = new Form { ShowInTaskbar = false })
            using (var dialog = new PropertyForms.FrmControlConditions(page, "l1") { ShowInTaskbar = false })
            {
                form.Controls.Add(panel);
                form.Show();
                dialog.Show();
                var combo = Ui.Field<C1.Win.C1List.C1Combo>(dialog, "c1Combo2");
                combo.Text = "Visible";
                // Row 1 is typed the same way PropertyDialogTests.Edit does it: parameter 5, >,
                // 10, False.
                foreach (var cell in new[] { Tuple.Create("ParamNumber", "5"), Tuple.Create("Sign", ">"), Tuple.Create("ParamValue", "10"), Tuple.Create("PropValue", "False") })
                {
                    dialog.c1FlexGrid1.StartEditing(1, dialog.c1FlexGrid1.Cols[cell.Item1].Index);
                    if (dialog.c1FlexGrid1.Editor is ComboBox)
                        ((ComboBox)dialog.c1FlexGrid1.Editor).SelectedItem = cell.Item2;
                    else
                        dialog.c1FlexGrid1.Editor.Text = cell.Item2;
                    dialog.c1FlexGrid1.FinishEditing();
                }

                // The stored Enabled rule is not loaded: the row typed stays, for Enabled.
                combo.Text = "Enabled";
                // Switching to Enabled raised exactly one box.
                Assert.True(boxes.Texts.Count == 1, string.Join("\n", boxes.Texts));
                Assert.Equal("5", Convert.ToString(dialog.c1FlexGrid1[1, "ParamNumber"]));
                Assert.Equal("Enabled", dialog.c1FlexGrid1[1, "ControlProperty"]);

                // Cutting that (ungrouped) first row leaves the header's captions.
                object caption = dialog.c1FlexGrid1[0, "AndOr"];
                // The AndOr header caption is read before the cut so it can be compared
                // afterwards.
                dialog.c1FlexGrid1.Select(1, 0, 1, dialog.c1FlexGrid1.Cols.Count - 1);
                // The cut handler is invoked with a null sender.
                typeof(PropertyForms.FrmControlConditions).GetMethod("menuItemCut_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
                Assert.Equal(caption, dialog.c1FlexGrid1[0, "AndOr"]);
                // The cut raised no further box.
                Assert.Single(boxes.Texts);
            }
        }

        [Fact]
        public void ScaleDialog_LabelIntervalArrowKeysAtItsLimits_StayThere()
        {
            using (var boxes = new Ui.Boxes(DialogResult.OK))
            using (DashboardForm form = Ui.NewForm())
            {
                // Button 70 inserts the gauge that the scale dialog is opened for.
                Ui.Call(form, "RibbonButton70_Click");
                using (var dialog = new PropertyForms.ConfigScala { CurrentObject = Global.SelectedControls[0], ShowInTaskbar = false })
                {
                    dialog.Show();
                    var field = Ui.Field<System.Windows.Forms.NumericUpDown>(dialog, "numericUpDown4");
                    MethodInfo keyDown = typeof(PropertyForms.ConfigScala).GetMethod("numericUpDown4_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
                    // Up at the maximum and Down at the minimum go through the private key
                    // handler, and neither may move the value past its limit.
                    foreach (var limit in new[] { Tuple.Create(System.Windows.Forms.Keys.Up, field.Maximum), Tuple.Create(System.Windows.Forms.Keys.Down, field.Minimum) })
                    {
                        field.Value = limit.Item2;
                        keyDown.Invoke(dialog, new object[] { field, new KeyEventArgs(limit.Item1) });
                        Assert.Equal(limit.Item2, field.Value);
                    }
                }
                Assert.True(boxes.Texts.Count == 0, string.Join("\n", boxes.Texts));
            }
        }

        [Fact]
        public void HandlesDraggedOnTheRaster_TopGrowsTheControlFromTheFirstMove_LeftStopsAtTheMinimum()
        {
            using (var boxes = new Ui.Boxes(DialogResult.OK))
            using (DashboardForm form = Ui.NewForm())
            {
                // ribbonToggleButton1 is pressed and its click handler called, as in the other
                // drag and undo tests.
                Ui.Field<C1.Win.C1Ribbon.RibbonToggleButton>(form, "ribbonToggleButton1").Pressed = true;
                Ui.Call(form, "RibbonToggleButton1_Click");
                // A raster of 10, switched on through ribbonCheckBox1, which is unchecked again in
                // finally.
                Ui.Field<C1.Win.C1Ribbon.RibbonNumericBox>(form, "ribbonNumericBox1").Value = 10;
                Ui.Field<C1.Win.C1Ribbon.RibbonCheckBox>(form, "ribbonCheckBox1").Checked = true;
                try
                {
                    // A first drag on a control near the top, then one on a lower control.
                    foreach (int top in new[] { 50, 200 })
                    {
                        Ui.Call(form, "RibbonButton10_Click");
                        Control label = Global.SelectedControls[0];
                        // The new label is placed at the loop's top value, 50 on the first pass.
                        label.Top = top;
                        form.o.SetSelection(label);
                        var panel = (UserControls.DBPanel)label.Parent;
                        // Shows the resize handles, named "Label " plus the position, which Find
                        // then searches for.
                        panel.DrawResizeRectangle(HelperControls.Enums.SizableRectAction.Show);
                        Control handle = panel.Controls.Find("Label " + HelperControls.Enums.PosSizableRect.UpMiddle, true).First();
                        var press = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
                        // The handlers get the handle as sender and event args at 0,0, so the
                        // drag's end point is given only through Cursor.Position.
                        Mouse(panel, handle, "ResizeFrameMouseDown", press);
                        // 15 px above the label's top, 5 px in from its left edge.
                        Cursor.Position = panel.PointToScreen(new System.Drawing.Point(label.Left + 5, top - 15));
                        Mouse(panel, handle, "MouseOverResizeFrame", press);
                        Mouse(panel, handle, "ResizeFrameMouseUp", press);

                        // The 15 px drag ends 20 px higher, two raster steps: 50 becomes 30 on the
                        // first drag and 200 becomes 180 on the second.
                        Assert.Equal(top - 20, label.Top);
                    }

                    // The left handle dragged past the right edge in one move stops at the 20 px minimum.
                    Control field = Global.SelectedControls[0];
                    // The label from the second pass is still the selected one.
                    var page = (UserControls.DBPanel)field.Parent;
                    Control left = page.Controls.Find("Label " + HelperControls.Enums.PosSizableRect.LeftMiddle, true).First();
                    Mouse(page, left, "ResizeFrameMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    // 30 px right of the label's right edge, so the left edge is pulled past the
                    // right one in a single move.
                    Cursor.Position = page.PointToScreen(new System.Drawing.Point(field.Right + 30, field.Top + 5));
                    Mouse(page, left, "MouseOverResizeFrame", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    Mouse(page, left, "ResizeFrameMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    Assert.Equal(20, field.Width);
                }
                finally
                {
                    Ui.Field<C1.Win.C1Ribbon.RibbonCheckBox>(form, "ribbonCheckBox1").Checked = false;
                }
                Assert.True(boxes.Texts.Count == 0, string.Join("\n", boxes.Texts));
            }
        }

        private static void Mouse(UserControls.DBPanel panel, Control handle, string handler, MouseEventArgs e)
        {
            // Invokes the named private DBPanel handler with the handle as sender.
            typeof(UserControls.DBPanel).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { handle, e });
        }

        [Fact]
        public void PictureCopiedOntoAScrolledPage_IsStoredWhereItIsShown()
        {
            // A 20 × 20 PNG in the temp folder gives the image element a file to load.
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "slip-picture.png");
            using (var bitmap = new System.Drawing.Bitmap(20, 20))
                bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            using (var boxes = new Ui.Boxes(DialogResult.OK))
            using (DashboardForm form = Ui.NewForm())
            {
                // Creates the image element from that file on the active page; it becomes the copy
                // source.
                new SetControls.Image().Create(form.o, file);
                Pages page = Global.ActivePage;
                Dashboard.Image source = page.Images.Single();
                Ui.Call(form, "RibbonButton10_Click");
                var panel = (UserControls.DBPanel)Global.SelectedControls[0].Parent;
                // A label at y 3000 makes the page taller than its view, so the page can scroll.
                Global.SelectedControls[0].Top = 3000;
                panel.AutoScrollPosition = new System.Drawing.Point(0, 400);
                Application.DoEvents();
                // AutoScrollPosition reads back negative once scrolled, so 0 would mean no scroll
                // took place.
                Assert.NotEqual(0, panel.AutoScrollPosition.Y);

                Control pasted = form.o.PasteObject(source);

                Dashboard.Image copy = page.Images.Last();
                // The stored location is the shown one minus the scroll offset: with the offset at
                // (0, -400), a copy shown at y 10 is stored at y 410.
                Assert.Equal(System.Drawing.Point.Subtract(pasted.Location, new System.Drawing.Size(panel.AutoScrollPosition)), copy.Location);
                Assert.True(boxes.Texts.Count == 0, string.Join("\n", boxes.Texts));
            }
        }

        [Fact]
        public void GroupWithPagesDeleted_PanelCaptionNamesTheDefaultGroupItsPagesMovedTo()
        {
            // Made with DialogResult.Yes; the final assert rejects only texts that contain
            // "Exception".
            using (var boxes = new Ui.Boxes(DialogResult.Yes))
            using (DashboardForm form = Ui.NewForm())
            {
                Ui.Field<C1.Win.C1Ribbon.RibbonToggleButton>(form, "ribbonToggleButton1").Pressed = true;
                Ui.Call(form, "RibbonToggleButton1_Click");
                // toolStripButton3 is called twice before the first group is taken as the one to
                // delete, with grid row 0 selected.
                Ui.Call(form, "toolStripButton3_Click");
                Ui.Call(form, "toolStripButton3_Click");
                Group deleted = Global.MainDashboard.TabGroups[0];
                Assert.Equal(0, form.c1FlexGrid1.RowSel);
                // A page made now belongs to that group, as its GroupName shows.
                Ui.Call(form, "RibbonButton6_Click");
                Assert.Equal(deleted.ControlName, Global.ActivePage.GroupName);

                // The group is deleted here, and its pages move to the default group.
                Ui.Call(form, "toolStripButton4_Click");

                Group shown = Global.MainDashboard.TabGroups.Single(g => g.IsDefault);
                // The caption is language entry 1561, the default group's caption and "Edit Mode",
                // joined by " - ".
                Assert.Equal(Global.sLanguage[1561] + " - " + Translation.GetCaption(shown, 0) + " - Edit Mode", Ui.Field<C1.Win.C1Command.C1DockingTabPage>(form, "c1DockingTabPage1").CaptionText);
                Assert.DoesNotContain(boxes.Texts, t => t.Contains("Exception"));
            }
        }

        [Fact]
        public void EscapeDuringADragOnAScrolledPage_PutsTheElementBackWhereItWas()
        {
            using (var boxes = new Ui.Boxes(DialogResult.OK))
            using (DashboardForm form = Ui.NewForm())
            {
                Ui.Field<C1.Win.C1Ribbon.RibbonToggleButton>(form, "ribbonToggleButton1").Pressed = true;
                Ui.Call(form, "RibbonToggleButton1_Click");
                try
                {
                    Ui.Call(form, "RibbonButton10_Click");
                    // The first label, at y 3000, makes the page scrollable.
                    Global.SelectedControls[0].Top = 3000;
                    Ui.Call(form, "RibbonButton10_Click");
                    Control label = Global.SelectedControls[0];
                    var panel = (UserControls.DBPanel)label.Parent;
                    panel.AutoScrollPosition = new System.Drawing.Point(0, 400);
                    Application.DoEvents();
                    // After the 400 px scroll, the shown location no longer equals the model's
                    // location.
                    System.Drawing.Point shown = label.Location;
                    Assert.NotEqual(Functions.GetDashObjectbyId(label.Tag.ToString(), Global.ActivePage).Location, shown);

                    // Press at (5, 5) and move to (35, 25): a drag of 30 px right and 20 px down.
                    form.o.OnMouseDown(label, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    form.o.OnMouseMove(label, new MouseEventArgs(MouseButtons.Left, 0, 35, 25, 0));
                    Assert.NotEqual(shown, label.Location);
                    // Escape goes through the form's key handler while the drag is in progress.
                    form.o.GlobalKeyHandler(form, new KeyEventArgs(System.Windows.Forms.Keys.Escape));

                    // The label is back at its shown location, not at the model's unscrolled one.
                    Assert.Equal(shown, label.Location);
                }
                finally
                {
                    // Cleared in finally so that a failed assert cannot leave the move flag set
                    // for later tests.
                    Global.bIsMove = false;
                }
                Assert.True(boxes.Texts.Count == 0, string.Join("\n", boxes.Texts));
            }
        }

        [Fact]
        public void HorizontalScaleInserted_IsOneUndoStep()
        {
            using (var boxes = new Ui.Boxes(DialogResult.OK))
            using (DashboardForm form = Ui.NewForm())
            {
                Ui.Field<C1.Win.C1Ribbon.RibbonToggleButton>(form, "ribbonToggleButton1").Pressed = true;
                Ui.Call(form, "RibbonToggleButton1_Click");
                // Button 44 inserts the horizontal scale, held in Gauge5s.
                Ui.Call(form, "RibbonButton44_Click");
                Assert.Single(Global.ActivePage.Gauge5s);

                // Button 49 is clicked once, as an undo.
                Ui.Call(form, "RibbonButton49_Click");

                Assert.Empty(Global.ActivePage.Gauge5s);
                // The button turns off after that one step, so the insert left no second step
                // behind.
                Assert.False(Ui.Field<C1.Win.C1Ribbon.RibbonButton>(form, "ribbonButton49").Enabled);
                Assert.True(boxes.Texts.Count == 0, string.Join("\n", boxes.Texts));
            }
        }

        [Fact]
        public void ComboBoxDisabledByACondition_StaysDisabledWhenItsPageIsRefreshed()
        {
            using (var boxes = new Ui.Boxes(DialogResult.OK))
            using (DashboardForm form = Ui.NewForm())
            {
                // Button 24 inserts the combo box.
                Ui.Call(form, "RibbonButton24_Click");
                var combo = (UserControls.Combobox)Global.SelectedControls[0];
                combo.IsEnabled = true; // as when bound to a writable parameter
                // The condition flag is what disables it, and the inner list is already disabled
                // before any refresh.
                combo.IsEnabledCond = false;
                var list = Ui.Field<Control>(combo, "c1ComboBox1");
                Assert.False(list.Enabled);

                // A repaint must not enable the inner list again or give back its normal colour.
                combo.Refresh();

                Assert.False(list.Enabled);
                // The disabled look uses the system Control colour.
                Assert.Equal(System.Drawing.SystemColors.Control, list.BackColor);
                Assert.True(boxes.Texts.Count == 0, string.Join("\n", boxes.Texts));
            }
        }

        /// <summary>Holds modifier keys and mouse buttons as Mono's X11 driver reports them.</summary>
        private static void Keys(Keys modifiers, MouseButtons buttons)
        {
            // The X11 driver type is not public, so it is looked up by name in the Windows Forms
            // assembly.
            Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            // Sets the driver's static mouse button state.
            x11.GetField("MouseState", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, buttons);
            object keyboard = x11.GetField("Keyboard", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // The driver's keyboard object keeps a key-state byte table.
            var table = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(keyboard);
            // Only slot 0x11 is written: 0x80 when Keys.Control is among the modifiers, 0
            // otherwise; other modifier flags have no effect.
            table[0x11] = (byte)((modifiers & System.Windows.Forms.Keys.Control) != 0 ? 0x80 : 0);
        }
    }
}
