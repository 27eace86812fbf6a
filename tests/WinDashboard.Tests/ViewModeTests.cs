using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HostStandIn;
using HwParameters;
using WinDashboard.Dashboard;
using WinDashboard.PropertyForms.Enums;
using Xunit;
using C1ComboBox = C1.Win.C1Input.C1ComboBox;
using C1CheckBox = C1.Win.C1Input.C1CheckBox;

namespace WinDashboard.Tests
{
    /// <summary>
    /// View mode under the host stand-in: elements are inserted through the ribbon and bound in
    /// the property panel in edit mode, then edit mode is left through its toggle.
    /// </summary>
    public class ViewModeTests
    {
        [Fact]
        public void ValuesFromTheHost_AreShownOnEveryKindOfBoundControl()
        {
            Run((form, page) =>
            {
                // Each name becomes a handler such as RibbonButton70_Click, and the element it
                // inserts is bound to parameter 100.
                foreach (string button in new[] { "70", "42", "43", "44", "45", "53", "51", "22", "68", "9", "27", "33", "35" })
                    Insert(form, button, "100");
                Insert(form, "10", "100");
                // The property panel still shows the element inserted on the line above, so only
                // that element displays its unit.
                Ui.SetProperty(form, "ParameterDisplay", Dashboard.Enums.ParameterDisplay.Unit);
                foreach (string button in new[] { "25", "26", "20", "47" })
                    Insert(form, button, "200");
                Insert(form, "23", "400");
                Insert(form, "24", "400");
            }, (form, c) =>
            {
                // Every element above is bound to 100, 200 or 400, so these three updates are
                // enough to give each control a value.
                Update(100, 321.5);
                Update(200, 1);
                Update(400, 2);

                // Single() also checks the build: a kind that was inserted twice, or not at all,
                // fails here.
                Assert.Equal(321.5, c.OfType<UserControls.Gauge1>().Single().Value);
                Assert.Equal(321.5, c.OfType<UserControls.Gauge2>().Single().Value);
                Assert.Equal(321.5, c.OfType<UserControls.Gauge3>().Single().Value);
                Assert.Equal(321.5, c.OfType<UserControls.Gauge4>().Single().Value);
                Assert.Equal(321.5, c.OfType<UserControls.Gauge5>().Single().Value);
                Assert.Equal(321.5, c.OfType<UserControls.Gauge6>().Single().Value);
                Assert.Equal(321.5, c.OfType<UserControls.Gauge7>().Single().Value);
                Assert.Equal(321.5, c.OfType<UserControls.Gauge9>().Single().Value);
                Assert.Equal(321.5, c.OfType<UserControls.Gauge10>().Single().Value);
                Assert.Equal("321.5", c.OfType<UserControls.ParameterTextBox>().Single().TextUC);
                // The "mm/s" suffix comes from the ParameterDisplay.Unit setting, while the text
                // box above shows the bare number.
                Assert.Equal("321.5 mm/s", c.OfType<UserControls.Label>().Single().TextUC);
                Assert.Equal(321.5m, c.OfType<UserControls.NumericEdit>().Single().Value);
                Assert.Equal("321.5", c.OfType<UserControls.LTLcontainer>().Single().TextUC);
                Assert.Equal(321.5m, c.OfType<UserControls.LNLcontainer>().Single().Value);
                Assert.True(c.OfType<C1CheckBox>().Single().Checked);
                Assert.True(c.OfType<UserControls.OnOff>().Single().Value);
                Assert.True(c.OfType<UserControls.BulbImage>().Single().On);
                // The panel bound to parameter 200 shows false while that parameter is 1, just as
                // it does after the radio button writes 0 in the next test.
                Assert.False(c.OfType<UserControls.FlowLayoutPanel>().Single().Value);
                // Parameter 400 is 2, so both list controls select the entry at index 2.
                Assert.Equal(2, c.OfType<ListBox>().Single().SelectedIndex);
                Assert.Equal(2, c.OfType<UserControls.Combobox>().Single().c1ComboBox1.SelectedIndex);
            });
        }

        [Fact]
        public void ValuesWrittenFromControlsAndButtons_ReachTheHost()
        {
            Run((form, page) =>
            {
                Insert(form, "33", "101");
                Insert(form, "25", "200");
                Insert(form, "47", "200");
                Insert(form, "26", "201");
                Insert(form, "23", "400");
                Insert(form, "24", "400");
                // This inserts the button at page.Buttons[0], which is preset below and clicked at
                // the end of the check.
                Ui.Call(form, "RibbonButton46_Click");
                // The presets of a SetParameterValue button, as a stored dashboard holds them.
                page.Buttons[0].FuncName = Dashboard.Enums.FunctionName.SetParameterValue.ToString();
                page.Buttons[0].parametersValues = new List<(int, double)> { (103, 2000), (104, -12.5) };
            }, (form, c) =>
            {
                // (Text fields and name/number/unit rows: HostTests.)
                var ltl = c.OfType<UserControls.LTLcontainer>().Single();
                // Setting the text alone does not write it; leaving the text box, invoked here
                // directly on its handler, sends 33.3 to parameter 101.
                ltl.TextUC = "33.3";
                form.o.TextBoxLeave(ltl.textBox1, EventArgs.Empty);
                Assert.Equal(33.3, Host.DeviceValues[101]);

                // A check box and an LED panel on the same bit: each shows what the other wrote.
                c.OfType<C1CheckBox>().Single().Checked = true;
                Application.DoEvents();
                // Both the check box and the LED panel are bound to 200, so checking the box
                // writes 1 there.
                Assert.Equal(1, Host.DeviceValues[200]);
                Assert.False(c.OfType<UserControls.FlowLayoutPanel>().Single().Value);
                // The click writes 0 to 200, and the check box then follows that value and clears.
                c.OfType<UserControls.FlowLayoutPanel>().Single().radioButton1.PerformClick();
                Application.DoEvents();
                Assert.Equal(0, Host.DeviceValues[200]);
                Assert.False(c.OfType<C1CheckBox>().Single().Checked);
                // The on/off switch is bound to 201, and setting it false writes 0 there.
                c.OfType<UserControls.OnOff>().Single().Value = false;
                Assert.Equal(0, Host.DeviceValues[201]);

                // A list and a drop-down list on the same clear-text parameter.
                c.OfType<ListBox>().Single().SelectedIndex = 2;
                Application.DoEvents();
                Assert.Equal(2, Host.DeviceValues[400]);
                C1ComboBox combo = c.OfType<UserControls.Combobox>().Single().c1ComboBox1;
                Assert.Equal(2, combo.SelectedIndex);
                combo.SelectedIndex = 0;
                Assert.Equal(0, Host.DeviceValues[400]);

                // One click writes each preset pair from parametersValues, so 103 gets 2000 and
                // 104 gets -12.5.
                c.OfType<UserControls.Button>().Single().PerformClick();
                Assert.Equal(2000, Host.DeviceValues[103]);
                Assert.Equal(-12.5, Host.DeviceValues[104]);
            });
        }

        [Fact]
        public void RulesOfAControlAndOfAPage_FollowValuesFromTheHost()
        {
            Run((form, page) =>
            {
                Insert(form, "70", "100");
                Insert(form, "26", "200");
                // These two are inserted without a ParameterNumber, so only the rules below act on
                // them.
                Ui.Call(form, "RibbonButton10_Click");
                Ui.Call(form, "RibbonButton20_Click");
                // The rules as the conditions dialog stores them: the label hides while the speed
                // is below 50, the page while the motor is on; the lamp is on while the speed is
                // below 0 or a parameter the host does not have (counted as 0) is 0.
                AddRule(page, page.Labels[0].ControlName, 1, 100, "<", 50);
                AddRule(page, page.ControlName, 2, 200, "=", 1);
                // The lamp's rule has two conditions under head 3: this one with Cid 1, and the
                // one on the next line with Cid 2.
                AddRule(page, page.BulbImages[0].ControlName, 3, 100, "<", 0, "Activate", true);
                page.Conditions.Add(new Condition { ControlName = page.BulbImages[0].ControlName, ControlProperty = "Activate", Hid = 3, Cid = 2, ParamNumber = 999, Sign = "=", PropValue = true });
            }, (form, c) =>
            {
                var label = c.OfType<UserControls.Label>().Single();
                // The page panel sits inside its docking tab page, and the page rule hides or
                // shows that tab.
                var tab = (C1.Win.C1Command.C1DockingTabPage)c.Owner.Parent;
                // At 20 the speed is below 50, so the label hides; 20 is not below 0, yet the lamp
                // is on because parameter 999 counts as 0.
                Update(100, 20);
                Assert.False(label.Visible);
                Assert.True(c.OfType<UserControls.BulbImage>().Single().On);
                // At 80 the speed is no longer below 50, so the label shows again.
                Update(100, 80);
                Assert.True(label.Visible);
                Update(200, 1);
                Assert.False(tab.TabVisible);
                Update(200, 0);
                Assert.True(tab.TabVisible);
            });
        }

        [Fact]
        public void ButtonsAskTheHostForItsCurveMapAndTraceWindows_AndForAReset()
        {
            Run((form, page) =>
            {
                Ui.Call(form, "RibbonButton46_Click");
                // Both presets show up in the host's trace call text: "trace 100; monitor 102".
                page.Buttons[0].TraceParams[0] = "100";
                page.Buttons[0].MonitorParams[1] = "102";
            }, (form, c) =>
            {
                var button = c.OfType<UserControls.Button>().Single();
                // The curve and map items of the button's sub menus have their table as their tag.
                foreach (object item in new object[] { "K1", "M1", SidebarType.CurveTime, SidebarType.Reset })
                {
                    // A function is chosen from the button's menu in edit mode, but the press must
                    // happen in view mode, so each pass toggles the mode both ways.
                    Ui.SetEditMode(form, true);
                    Edit.Menu(button, item);
                    if (Equals(item, "K1"))
                        Assert.Equal("Heating curve", Ui.Row(form, "FuncNameDisplay").Value);
                    Ui.SetEditMode(form, false);
                    Edit.Press(button, new System.Drawing.Point(5, 5), 1, false);
                }
                // There is one host call per press, in the same order as the items of the loop.
                Assert.Equal(new[] { "curve or map window: Heating curve (K1)", "curve or map window: Speed map (M1)", "trace window: trace 100; monitor 102", "control unit reset" }, Host.Calls);
            });
        }

        /// <summary>
        /// Starts the dashboard under the host stand-in, builds the page in edit mode, leaves edit
        /// mode and checks the page's controls; any message box fails the test.
        /// </summary>
        private static void Run(Action<DashboardForm, Pages> build, Action<DashboardForm, Control.ControlCollection> check)
        {
            // These globals are changed by Host.Setup and by the form, and the finally block
            // restores them for later tests.
            Parameters before = Global.MainParameters;
            bool fullAccess = Global.bFullAccess, clearText = Global.bBitParamsInClearText;
            // Once the host has set up the parameters, Ui.NewForm skips the plain start.
            Host.Setup(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Parameters.txt"));
            try
            {
                // The boxes are answered with OK and their texts are kept; they are disposed after
                // the form, so boxes raised while the form closes are handled too.
                using (var boxes = new Ui.Boxes(DialogResult.OK))
                using (DashboardForm form = Ui.NewForm())
                {
                    Pages page = Global.ActivePage;
                    Ui.SetEditMode(form, true);
                    build(form, page);
                    Ui.SetEditMode(form, false);
                    // The check gets only the controls on the panel of the page that was built.
                    check(form, form.o.FindPanelofPage(page.Id).Controls);
                    // Any message box shown during the build or the check fails the test.
                    Assert.Empty(boxes.Texts);
                }
            }
            finally
            {
                Global.MainParameters = before;
                Global.bFullAccess = fullAccess;
                Global.bBitParamsInClearText = clearText;
            }
        }

        /// <summary>The host reports a new value of parameter number.</summary>
        private static void Update(int number, double value)
        {
            // The host's update is simulated on a copy of the stored parameter carrying the new
            // value.
            Parameter p = Global.MainParameters.Get(number).Copy();
            p.fValue = value;
            Global.MainParameters.UpdateToDashboard(p);
            // Queued UI work runs here, before the check reads the controls.
            Application.DoEvents();
        }

        /// <summary>Inserts an element through its ribbon button and binds it in the property panel.</summary>
        private static void Insert(DashboardForm form, string button, string number)
        {
            // For example, button "26" calls RibbonButton26_Click, and the new element becomes the
            // object shown in the property panel.
            Ui.Call(form, "RibbonButton" + button + "_Click");
            Ui.SetProperty(form, "ParameterNumber", number);
        }

        /// <summary>
        /// With the defaults, the rule sets Visible to false while its one condition holds, which
        /// hides the control.
        /// </summary>
        private static void AddRule(Pages page, string controlName, int hid, int number, string sign, double value, string property = "Visible", bool propValue = false)
        {
            page.ConditionHeads.Add(new ConditionHead { ControlName = controlName, ControlProperty = property, Hid = hid });
            // The condition is added as Cid 1 under head hid, with the same value set as both
            // ParamValue and ConvertParamValue.
            page.Conditions.Add(new Condition { ControlName = controlName, ControlProperty = property, Hid = hid, Cid = 1, ParamNumber = number, Sign = sign, ParamValue = value, ConvertParamValue = value, PropValue = propValue });
        }
    }
}
