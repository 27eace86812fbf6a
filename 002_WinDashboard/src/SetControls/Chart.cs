/*
 * Creates, rebuilds and deletes chart controls on a dashboard page, linking each WinForms chart to
 * its dashboard model object through a GUID stored in the control's Tag and the model's Id. Create
 * builds a chart with default plot settings, copies them into a selected model object, names it,
 * and adds it to the active page's chart list and z-order before placing it on the panel. GetChart
 * rebuilds a control from a saved model, filling in default colors and types where the model has
 * none. Delete removes the control and its model from the page.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using UserControl = WinDashboard.UserControls;
using DB = WinDashboard.Dashboard;
using WinDashboard.Dashboard;
using Enums = WinDashboard.Dashboard.Enums;

namespace WinDashboard.SetControls
{
    class Chart
    {
        /// <summary>
        /// Returns the new chart's Id rather than the model object.
        /// </summary>
        internal string Create(DashboardForm form)
        {
            Helper h = new Helper
            {
                CurrentForm = form
            };
            UserControl.Chart newCh = setupChart(h);
            DB.Chart chart = setupObject(newCh);

            // Both helper lookups return lists, and the standard index picks the active panel and
            // its matching page.
            UserControl.DBPanel activePanel = h.FindActivePanel()[Global.StandardPanelListIndex];
            DB.Pages activePage = h.FindActivePage()[Global.StandardPanelListIndex];
            Functions.SetDashObjName(activePage, chart);
            activePage.Charts.Add(chart);
            activePage.ZOrderDisplay.Add(chart.Id);

            activePanel.Controls.Add(newCh);
            newCh.BringToFront();
            newCh.GroupSelected = true;

            activePanel.Update(); 
            activePanel.ScrollControlIntoView(newCh);
            return chart.Id;
        }

        private ContextMenuStrip createContextMenuStrip(DashboardForm form)
        {
            return null;
        }

        internal static void Delete(UserControl.Chart obj, Helper o)
        {
            // If the control sits on no dashboard panel, the method does nothing.
            UserControl.DBPanel activePanel = Functions.FindPanelOfControl(obj);
            if (activePanel == null)
                return;
            DB.Pages activePage = Global.MainDashboard.PageList.Where(n => n.Id == activePanel.Tag.ToString()).FirstOrDefault();
            DB.Chart chart = activePage.Charts.Where(i => i.Id == obj.Tag.ToString()).FirstOrDefault();
            // The control leaves the panel even when no matching model is found. In that case the
            // method stops, so only a found chart has its z-order entry and model removed.
            activePanel.Controls.Remove(obj);
            if (chart == null)
                return;
            activePage.ZOrderDisplay.Remove(chart.Id);
            activePage.Charts.Remove(chart);
        }

        private DB.Chart setupObject(UserControl.Chart newCh)
        {
            DB.Chart db = new DB.Chart
            {
                Id = newCh.Tag.ToString(),
                PosX = newCh.Left,
                PosY = newCh.Top,
                Width = newCh.Width,
                Height = newCh.Height,
                Type = ObjectType.Chart,
                ChartType = newCh.ChartType,
                LineColor = newCh.LineColor,
                LineWidth = newCh.LineWidth,
                SymbolShape = newCh.SymbolShape,
                SymbolColor = newCh.SymbolColor,
                SymbolSize = newCh.SymbolSize,
                Selected = true
            };
            return db;
        }

        internal UserControl.Chart GetChart(DB.Chart b, Helper o)
        {
            UserControl.Chart mCh = setupChart(o);
            mCh.Tag = b.Id;
            mCh.Top = b.PosY;
            mCh.Left = b.PosX;
            mCh.Width = b.Width;
            mCh.Height = b.Height;
            mCh.GroupSelected = b.Selected;
            // A color with a zero ARGB value and no known name, such as an unset Color, reports
            // the Name "0". For such a model, the line color falls back to black and the symbol
            // color below falls back to red.
            if (b.LineColor.Name == "0")
                b.LineColor = System.Drawing.Color.FromName("Black");
            // A chart or symbol type whose text is blank is reset to XYPlot or Box before the
            // values are copied to the control.
            if (string.IsNullOrWhiteSpace(b.ChartType.ToString()))
                b.ChartType = Enums.DBChart2DTypeEnum.XYPlot;
            if (string.IsNullOrWhiteSpace(b.SymbolShape.ToString()))
                b.SymbolShape = C1.Win.C1Chart.SymbolShapeEnum.Box;
            if (b.SymbolColor.Name == "0")
                b.SymbolColor = System.Drawing.Color.FromName("Red");
            mCh.ChartType = b.ChartType;
            mCh.LineColor = b.LineColor;
            mCh.LineWidth = b.LineWidth;
            mCh.SymbolShape = b.SymbolShape;
            mCh.SymbolColor = b.SymbolColor;
            mCh.SymbolSize = b.SymbolSize;
            return mCh;
        }

        private UserControl.Chart setupChart(Helper o)
        {
            // Every chart starts at (50, 50), 200 by 200, transparent and borderless, as an XY
            // plot with a black line of width 3 and red box symbols of size 3.
            UserControl.Chart mCh = new UserControl.Chart
            {
                Tag = Guid.NewGuid().ToString(),
                Top = 50,
                Left = 50,
                Height = 200,
                Width = 200,
                BorderStyle = BorderStyle.None,
                BackColor = System.Drawing.Color.Transparent,
                Text = "Chart",
                ChartType = Enums.DBChart2DTypeEnum.XYPlot,
                LineColor = System.Drawing.Color.FromName("Black"),
                LineWidth = 3,
                SymbolShape = C1.Win.C1Chart.SymbolShapeEnum.Box,
                SymbolColor = System.Drawing.Color.FromName("Red"),
                SymbolSize = 3
            };

            mCh.MouseMove += new MouseEventHandler(o.OnMouseMove);
            mCh.MouseDown += new MouseEventHandler(o.OnMouseDown);
            mCh.MouseUp += new MouseEventHandler(o.OnMouseUp);
            // The context menu is only attached in edit mode.
            if (Global.IsEditMode)
                mCh.ContextMenuStrip = createContextMenuStrip(o.CurrentForm);
            return mCh;
        }
    }
}
