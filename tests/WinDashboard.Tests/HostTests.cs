/*
 * Runs the dashboard form against a host loaded from Parameters.txt beside the test assembly. Each
 * test places elements bound to one parameter in edit mode, leaves edit mode, then changes values
 * through the live controls. It then checks what Host.DeviceValues and Host.DeviceTexts receive
 * and what the other elements on the page show. Both tests save Global.MainParameters and the two
 * access flags before Host.Setup and put them back in finally, because Setup and the form change
 * these shared statics and later tests in the same run read them.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HostStandIn;
using WinDashboard.Dashboard;
using Xunit;

namespace WinDashboard.Tests
{
    public class HostTests
    {
        [Fact]
        public void ValueTypedIntoANumericFieldOrRowWithEnter_ReachesTheDeviceAndComesBackToEveryElementBoundToIt()
        {
            HwParameters.Parameters before = Global.MainParameters;
            bool fullAccess = Global.bFullAccess, clearText = Global.bBitParamsInClearText;
            Host.Setup(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Parameters.txt"));
            try
            {
                using (var boxes = new Ui.Boxes(DialogResult.OK))
                using (DashboardForm form = Ui.NewForm())
                {
                    Ui.SetEditMode(form, true);
                    Pages page = Global.ActivePage;
                    // Each is inserted at the same point: all but the gauge are moved beside it.
                    int y = 0;
                    // Button 70 inserts the gauge, 27 the NumericEdit, 35 the LNLcontainer row and
                    // 10 the label; the four Single lookups below expect exactly one of each on
                    // the page.
                    foreach (string button in new[] { "70", "27", "35", "10" })
                    {
                        Ui.Call(form, "RibbonButton" + button + "_Click");
                        // Set right after each insert, so every new element is bound to parameter
                        // 100 before the next one is made.
                        Ui.SetProperty(form, "ParameterNumber", "100");
                        // The three moved elements land at x 400 and y 50, 100 and 150, because y
                        // grows by 50 before each use.
                        if (button != "70")
                            Ui.SetProperty(form, "Location", new System.Drawing.Point(400, y += 50));
                    }
                    // Set once after the loop, so it follows the last insert: the label whose
                    // TextUC is checked as "250.0".
                    Ui.SetProperty(form, "ParameterDisplay", Dashboard.Enums.ParameterDisplay.Value);
                    Ui.SetEditMode(form, false);

                    var panel = form.o.FindPanelofPage(page.Id);
                    var field = panel.Controls.OfType<UserControls.NumericEdit>().Single();
                    var row = panel.Controls.OfType<UserControls.LNLcontainer>().Single();
                    var label = panel.Controls.OfType<UserControls.Label>().Single();
                    var gauge = panel.Controls.OfType<UserControls.Gauge1>().Single();
                    // The keys end in a carriage return, the Enter of the test name; the asserts
                    // run straight after, without the field being left.
                    Edit.Type(field, "^a250\r");
                    Assert.Equal(250, Host.DeviceValues[100]);
                    Assert.Equal(250, gauge.Value);
                    Assert.Equal(250m, row.Value);
                    Assert.Equal("250.0", label.TextUC);

                    // The opposite direction: the row's own numeric field is the source, and the
                    // first field and the label must follow.
                    Edit.Type(row.numericEdit1, "^a150\r");
                    Assert.Equal(150, Host.DeviceValues[100]);
                    Assert.Equal(150m, field.Value);
                    Assert.Equal("150.0", label.TextUC);
                    // Over the maximum (500): limited, as leaving the field limits it.
                    Edit.Type(field, "^a900\r");
                    Assert.Equal(500, Host.DeviceValues[100]);
                    Assert.Equal(500, gauge.Value);
                    // No box may appear, not even when the value is limited.
                    Assert.Empty(boxes.Texts);
                }
            }
            finally
            {
                Global.MainParameters = before;
                // Only this test resets the panel list index, to 0.
                Global.StandardPanelListIndex = 0;
                Global.bFullAccess = fullAccess;
                Global.bBitParamsInClearText = clearText;
            }
        }

        [Fact]
        public void TextAndRowFields_WriteTheirParameterToTheDevice()
        {
            HwParameters.Parameters before = Global.MainParameters;
            bool fullAccess = Global.bFullAccess, clearText = Global.bBitParamsInClearText;
            Host.Setup(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Parameters.txt"));
            try
            {
                using (var boxes = new Ui.Boxes(DialogResult.OK))
                using (DashboardForm form = Ui.NewForm())
                {
                    Ui.SetEditMode(form, true);
                    Pages page = Global.ActivePage;
                    // Button 9 inserts a ParameterTextBox on parameter 500, and button 35 a row on
                    // 102.
                    Ui.Call(form, "RibbonButton9_Click");
                    Ui.SetProperty(form, "ParameterNumber", "500");
                    Ui.Call(form, "RibbonButton35_Click");
                    Ui.SetProperty(form, "ParameterNumber", "102");
                    // Rows on a clear-text parameter whose range goes past its last text, and a row
                    // and a text field on a bit parameter that has no texts.
                    Global.MainParameters.Get(400).fParMax = Global.MainParameters.Get(400).fOriginalParMax = 5;
                    Global.MainParameters.Get(201).ClearTextValues = null;
                    // Each entry is split at the colon into ribbon button and parameter number:
                    // two LTLcontainer rows (button 33) on 400 and 201, and a second
                    // ParameterTextBox on 201.
                    foreach (string element in new[] { "33:400", "33:201", "9:201" })
                    {
                        Ui.Call(form, "RibbonButton" + element.Split(':')[0] + "_Click");
                        Ui.SetProperty(form, "ParameterNumber", element.Split(':')[1]);
                    }
                    Ui.SetEditMode(form, false);

                    var panel = form.o.FindPanelofPage(page.Id);
                    // Two ParameterTextBoxes exist now, so the one on 500 is picked by its
                    // parameter number.
                    var text = panel.Controls.OfType<UserControls.ParameterTextBox>().Single(t => t.DashObject.Parameter.lNumber == 500);
                    Assert.Equal("Demo", text.TextUC);
                    // The new text is committed by calling the form's TextBoxLeave handler
                    // directly, as leaving the field would.
                    text.TextUC = "Hello";
                    form.o.TextBoxLeave(text, EventArgs.Empty);
                    var row = panel.Controls.OfType<UserControls.LNLcontainer>().Single();
                    // The row value 3.5 goes through NumericUpDownLeave, with the row's inner
                    // numericEdit1 as sender.
                    row.numericEdit1.Value = 3.5m;
                    form.o.NumericUpDownLeave(row.numericEdit1, EventArgs.Empty);
                    // The two rows are keyed by parameter number, 400 and 201; a second row on the
                    // same number would make ToDictionary throw.
                    var rows = panel.Controls.OfType<UserControls.LTLcontainer>().ToDictionary(r => r.DashObject.Parameter.lNumber);
                    rows[400].TextUC = "4";
                    form.o.TextBoxLeave(rows[400].textBox1, EventArgs.Empty);
                    rows[201].TextUC = "0";
                    form.o.TextBoxLeave(rows[201].textBox1, EventArgs.Empty);
                    // Pumps pending window messages so that any work posted by the leave handlers
                    // runs before the asserts.
                    Application.DoEvents();

                    Assert.Equal("Hello", Host.DeviceTexts[500]);
                    Assert.Equal(3.5, Host.DeviceValues[102]);
                    // The device gets 2 for the text "4" typed on parameter 400, whose maximum was
                    // cut to 5 before the rows were made.
                    Assert.Equal(2, Host.DeviceValues[400]);
                    Assert.Equal(0, Host.DeviceValues[201]);
                    // The bit parameter without texts shows its plain value in both the row and
                    // the text field bound to it.
                    Assert.Equal("0", rows[201].TextUC);
                    Assert.Equal("0", panel.Controls.OfType<UserControls.ParameterTextBox>().Single(t => t.DashObject.Parameter.lNumber == 201).TextUC);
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
    }
}
