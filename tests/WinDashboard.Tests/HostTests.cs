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
        public void ValueWrittenFromANumericField_ReachesTheDeviceAndComesBackToTheGaugeAndRowBoundToIt()
        {
            HwParameters.Parameters before = Global.MainParameters;
            bool fullAccess = Global.bFullAccess, clearText = Global.bBitParamsInClearText;
            Host.Setup(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Parameters.txt"));
            try
            {
                using (var boxes = new Ui.Boxes(DialogResult.OK))
                using (DashboardForm form = Ui.NewForm())
                {
                    // On the overview page, which is updated after the (unbound) standard page.
                    Ui.SetEditMode(form, true);
                    Ui.Call(form, "C1DockingTab2_Click");
                    Pages page = Global.ActivePage;
                    Assert.Equal(Dashboard.Enums.PageType.Overview, page.PageType);
                    Ui.Call(form, "RibbonButton27_Click");
                    Ui.SetProperty(form, "ParameterNumber", "100");
                    Ui.Call(form, "RibbonButton70_Click");
                    Ui.SetProperty(form, "ParameterNumber", "100");
                    Ui.Call(form, "RibbonButton33_Click");
                    Ui.SetProperty(form, "ParameterNumber", "100");
                    Ui.SetEditMode(form, false);

                    var panel = form.o.FindPanelofPage(page.Id);
                    var field = panel.Controls.OfType<UserControls.NumericEdit>().Single();
                    field.Value = 250;
                    form.o.NumericUpDownLeave(field, EventArgs.Empty);
                    Application.DoEvents();

                    Assert.Equal(250, Host.DeviceValues[100]);
                    Assert.Equal(250, page.Gauge1s[0].Value);
                    Assert.Equal(250, panel.Controls.OfType<UserControls.Gauge1>().Single().Value);
                    Assert.Equal(250.0.ToString("0.0"), panel.Controls.OfType<UserControls.LTLcontainer>().Single().TextUC);
                    Assert.Empty(boxes.Texts);
                }
            }
            finally
            {
                Global.MainParameters = before;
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
                    Ui.Call(form, "RibbonButton9_Click");
                    Ui.SetProperty(form, "ParameterNumber", "500");
                    Ui.Call(form, "RibbonButton35_Click");
                    Ui.SetProperty(form, "ParameterNumber", "102");
                    Ui.SetEditMode(form, false);

                    var panel = form.o.FindPanelofPage(page.Id);
                    var text = panel.Controls.OfType<UserControls.ParameterTextBox>().Single();
                    Assert.Equal("Demo", text.TextUC);
                    text.TextUC = "Hello";
                    form.o.TextBoxLeave(text, EventArgs.Empty);
                    var row = panel.Controls.OfType<UserControls.LNLcontainer>().Single();
                    row.numericEdit1.Value = 3.5m;
                    form.o.NumericUpDownLeave(row.numericEdit1, EventArgs.Empty);
                    Application.DoEvents();

                    Assert.Equal("Hello", Host.DeviceTexts[500]);
                    Assert.Equal(3.5, Host.DeviceValues[102]);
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
