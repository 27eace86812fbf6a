/*
 * Builds round gauge controls for the dashboard editor and keeps each control paired with a model
 * object stored on a page. Create makes a control through setupGauge and derives its model through
 * setupObject. When pasting, it copies the source model over that new model, then registers the
 * model in the page's gauge list, z-order list and name list before adding the control to the
 * panel. Recreate rebuilds a control from a stored model for undo/redo, and Delete reverses the
 * registration. The control's Tag holds a fresh GUID string that becomes the model Id, which is
 * how Delete and the undo record find the pair again. Errors are shown through
 * Global.ErrorMessageBox, and the method then returns null instead of throwing.
 */
using System;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using WinDashboard.Dashboard.Enums;
using System.Linq;
using System.Drawing;
using WinDashboard.HelperControls.Enums;
using WinDashboard.Properties;
using WinDashboard.UserControls;
using HwParameters;

namespace WinDashboard.SetControls
{
    // ReSharper disable once InconsistentNaming
    internal class Gauge1
    {
        /// <summary>
        /// A non-null dashObjCopy means paste: the copy's properties replace the fresh model's and
        /// no undo entry is recorded. bClone only suppresses selecting the result. gaugeType picks
        /// the Round or RoundAS defaults in setupGauge.
        /// </summary>
        internal UserControls.Gauge1 Create(Helper o, GaugeTypes gaugeType = GaugeTypes.Round, GaugeObject dashObjCopy = null, bool bClone = false)
        {
            try
            {
                // FindActivePage and FindActivePanel are both indexed with
                // Global.StandardPanelListIndex, so the page and panel used below correspond.
                Pages activePage = o.FindActivePage()[Global.StandardPanelListIndex];
                bool bPasteObject = dashObjCopy != null;
                // ReSharper disable once PossibleInvalidOperationException
                var sMatchedLocation = Functions.SetMatchedLocation(activePage, ObjectType.Gauge1);
                // A paste is offset from its source by Global.pastePoint, e.g. a copy at (100,80)
                // with pastePoint (20,20) lands at (120,100); otherwise the location found by
                // SetMatchedLocation is used.
                var gaugeLocation = bPasteObject ? Point.Add(dashObjCopy.Location,(Size)Global.pastePoint) : sMatchedLocation;

                // bPaste is passed as true so setupGauge uses gaugeLocation instead of its fixed
                // (50,50).
                var newGauge = setupGauge(o, gaugeType, gaugeLocation, true);

                GaugeObject dashObject = setupObject(newGauge, gaugeType);

                var activePanel = o.FindActivePanel()[Global.StandardPanelListIndex];

                if (dashObjCopy != null)
                {
                    // Copy receives the new model by ref and fills it from the source; Update then
                    // pushes those settings onto newGauge before the page assigns a name.
                    dashObjCopy.Copy(ref dashObject);
                    dashObject.Update(newGauge, bPasteObject);
                    Functions.SetDashObjName(activePage, dashObject);
                    // Stored locations are content coordinates. In WinForms, AutoScrollPosition is
                    // negative when scrolled, so subtracting it adds the scroll offset: a control
                    // at (120,100) in a panel scrolled to (0,-200) is stored at (120,300).
                    // Recreate adds the offset back.
                    dashObject.Location -= new Size(activePanel.AutoScrollPosition);
                }
                else
                {
                    // A new gauge resets scrolling to the origin, so its matched location is the
                    // same in screen and content coordinates.
                    activePanel.AutoScrollPosition = new Point(0, 0);
                    Global.selectionType = SelectionType.Create;
                    Functions.SetDashObjName(activePage, dashObject);
                }

                // A node is created only while the bound view is visible and the gauge has no
                // parameter number.
                if (Global.bBoundVisible && dashObject.ParameterNumber == null)
                {
                    o.CurrentForm.CreateNode(dashObject.Id, dashObject.Name, dashObject.Type.ToString());
                }
                // The cast holds for the model built by setupObject, which is a Dashboard.Gauge1.
                activePage.Gauge1s.Add((Dashboard.Gauge1)dashObject);
                // Appending the Id puts the gauge at the top of the page's z-order, matching
                // BringToFront below.
                activePage.ZOrderDisplay.Add(dashObject.Id);
                activePage.ControlNames.Add(dashObject.ControlName);
                Global.wSearchMask = 1;

                activePanel.Controls.Add(newGauge);
                if (dashObjCopy == null)
                {
                    // The undo record is keyed by the control's Tag, which equals the model Id.
                    Global.ActivePage.UnDoObject.InsertUndoRedo(dashObject, activePage.Id, newGauge.Tag.ToString());
                }
                newGauge.BringToFront();
                newGauge.Focus();
                if (!bClone)
                {
                    // Clones keep the current selection; the caller decides what to select.
                    o.SetSelection(newGauge);
                }
                activePanel.Update();
                return newGauge;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds a gauge from a stored change for undo/redo. If the shown panel's Tag is not the
        /// change's page Id, the control is built and returned but is not registered or added to
        /// the panel.
        /// </summary>
        internal Control Recreate(Helper o, DashObjectChange dashObjChange)
        {
            try
            {
                var activePanel = o.FindActivePanel()[Global.StandardPanelListIndex];
                var dashObject = (Dashboard.Gauge1)dashObjChange.dashObject;
                var newGauge = GetGauge(dashObject, o);
                // This is the inverse of Create's scroll subtraction: the stored content location
                // plus a negative AutoScrollPosition gives the on-screen position.
                newGauge.Location = Point.Add(dashObject.Location, (Size)activePanel.AutoScrollPosition);
                var activePage = Global.MainDashboard.PageList.Where(x => x.Id == dashObjChange.pageId).FirstOrDefault();
                if (activePanel.Tag.ToString() == dashObjChange.pageId)
                {
                    activePage.Gauge1s.Add(dashObject);
                    activePage.ZOrderDisplay.Add(dashObject.Id);
                    activePage.ControlNames.Add(dashObject.ControlName);
                    // A parameter-bound gauge re-registers its parameter number on the page and
                    // adds a light copy, at Priority, to the global list for that page.
                    if (dashObject.Parameter != null)
                    {
                        activePage.AddParams(dashObject.Parameter.lNumber);
                        Global.MainParameters.ActivePageParametersAdd(activePage.Id, dashObject.Parameter.CopyLight(priorityType.Priority));
                    }
                    if (Global.bBoundVisible && dashObject.ParameterNumber == null)
                    {
                        o.CurrentForm.CreateNode(dashObject.Id, dashObject.Name, dashObject.Type.ToString());
                    }
                    activePanel.Controls.Add(newGauge);
                    activePanel.Update();
                    // Runs after Update so the restored gauge is scrolled into view.
                    activePanel.ScrollControlIntoView(newGauge);
                }
                return newGauge;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        /// <summary>
        /// Builds a per-gauge menu headed by a bold, non-actionable title item. The DBMenuStrip
        /// helpers each receive the title item and append their own groups between the separators.
        /// OnSubMenuOpening is wired last.
        /// </summary>
        private ContextMenuStrip createContextMenuStrip(Helper o)
        {
            DBMenuStrip dbStripMenu = new DBMenuStrip(o);
            var cMenuStrip = new ContextMenuStrip();
            ToolStripMenuItem tsItem = new ToolStripMenuItem();

            tsItem.Text = Resources.GaugeRound;
            tsItem.Font = new Font(tsItem.Font.FontFamily, tsItem.Font.Size, FontStyle.Bold);
            cMenuStrip.Items.Add(tsItem);
            ToolStripSeparator tsSeparator = new ToolStripSeparator();
            cMenuStrip.Items.Add(tsSeparator);

            dbStripMenu.MenuFrontBack(tsItem, ref cMenuStrip);

            tsSeparator = new ToolStripSeparator();
            cMenuStrip.Items.Add(tsSeparator);

            dbStripMenu.MenuDeleteCutCopyPaste(tsItem, ref cMenuStrip);

            dbStripMenu.MenuAlign(tsItem, ref cMenuStrip);

            tsSeparator = new ToolStripSeparator();
            cMenuStrip.Items.Add(tsSeparator);

            dbStripMenu.MenuConditions(tsItem, ref cMenuStrip);

            tsSeparator = new ToolStripSeparator();
            cMenuStrip.Items.Add(tsSeparator);

            dbStripMenu.MenuProperties(tsItem, ref cMenuStrip);

            dbStripMenu.MenuConfigScala(tsItem, ref cMenuStrip);

            cMenuStrip.Opening += dbStripMenu.OnSubMenuOpening;

            return cMenuStrip;
        }

        /// <summary>
        /// Looks up the panel holding the control and returns quietly if there is none. The page is
        /// matched by the panel's Tag and the model by the control's Tag. The control and model are
        /// removed first, and the remaining references are cleared through RemoveAllReferences.
        /// </summary>
        internal static void Delete(UserControls.Gauge1 obj, Helper o)
        {
            try
            {
                var activePanel = Functions.FindPanelOfControl(obj);
                if (activePanel == null) return;
                var activePage = Global.MainDashboard.PageList.Where(n => n.Id == activePanel.Tag.ToString()).FirstOrDefault();
                var dashObject = activePage.Gauge1s.Where(i => i.Id == obj.Tag.ToString()).FirstOrDefault();
                activePanel.Controls.Remove(obj);
                activePage.Gauge1s.Remove(dashObject);
                o.RemoveAllReferences(dashObject, activePanel, activePage);
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// The model Id is the control's GUID Tag; SetupObject copies the remaining settings from
        /// the control.
        /// </summary>
        private Dashboard.Gauge1 setupObject(UserControls.Gauge1 newGauge, GaugeTypes gaugeType)
        {
            try
            {
                Dashboard.Gauge1 dashObject = new Dashboard.Gauge1()
                {
                    Id = newGauge.Tag.ToString(),
                    Type = ObjectType.Gauge1,
                    GaugeType = gaugeType,
                    Value = newGauge.Value
                };
                dashObject.SetupObject(newGauge);
                return dashObject;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        /// <summary>
        /// bPaste is false, so the control starts at (50,50) until the caller sets Location.
        /// SetGauge applies the model's settings to the control, and Value is then set explicitly.
        /// The SetDefaultValue arguments 64, 10, 10, 1 and 12 equal setupGauge's pointer length,
        /// label and mark intervals, and font size.
        /// </summary>
        internal UserControls.Gauge1 GetGauge(Dashboard.Gauge1 b, Helper o)
        {
            try
            {
                var newGauge = setupGauge(o, b.GaugeType, default(Point), false);
                b.SetGauge(newGauge);
                newGauge.Value = b.Value;
                b.SetDefaultValue(64, 10, 10, 1, 12, DBC1GaugePointerShape.Thumb);
                b.SetTooltip(newGauge, o.CurrentForm);
                return newGauge;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        /// <summary>
        /// Gives every new control a fresh GUID Tag, a 270x270 size and a 0 to 100 range for both
        /// scales. RoundAS turns on the added scale with Value1 10 and a pointer length of 85;
        /// other types leave it off with Value1 0 and length 64.
        /// </summary>
        private UserControls.Gauge1 setupGauge(Helper o, GaugeTypes gaugeType, Point pastePoint = default(Point), bool bPaste = false)
        {
            try
            {
                var dbGauge = new UserControls.Gauge1();

                // show settings
                dbGauge.Tag = Guid.NewGuid().ToString();
                dbGauge.Location = new Point(bPaste ? pastePoint.X : 50, bPaste ? pastePoint.Y : 50);
                dbGauge.Size = new Size(270, 270);

                dbGauge.MinValue = 0;
                dbGauge.MaxValue = 100;
                dbGauge.CalcMinValue = 0;
                dbGauge.CalcMaxValue = 100;
                dbGauge.MinValue2 = 0;
                dbGauge.MaxValue2 = 100;
                dbGauge.CalcMinValue2 = 0;
                dbGauge.CalcMaxValue2 = 100;
                dbGauge.Value = 0;
                dbGauge.Value2 = 0;
                dbGauge.FontSize = 12;
                dbGauge.Font_2Size = 20;

                if (gaugeType == GaugeTypes.RoundAS)
                {
                    dbGauge.AddScale = true;
                    dbGauge.Value1 = 10;
                    dbGauge.PointerLength1 = 85;
                }
                else
                {
                    dbGauge.AddScale = false;
                    dbGauge.Value1 = 0;
                    dbGauge.PointerLength1 = 64;
                }
                dbGauge.PointerLength = 64;
                dbGauge.PointerLength2 = 64;
                dbGauge.IntervalLabel = 10;
                dbGauge.IntervalMarks1 = 10;
                dbGauge.IntervalMarks2 = 1;
                dbGauge.IntervalLabel2 = 10;
                dbGauge.IntervalMarks1_2 = 10;
                dbGauge.IntervalMarks2_2 = 1;

                // The primary pointer, marks and label share one colour; the second scale's marks
                // and label use DarkOrange.
                dbGauge.PointerColor = ColorTranslator.FromHtml("#03323C");
                dbGauge.PointerColor1 = ColorTranslator.FromHtml("#00C000");
                dbGauge.PointerColor2 = ColorTranslator.FromHtml("#00C0C0");
                dbGauge.Marks1Color = ColorTranslator.FromHtml("#03323C");
                dbGauge.Marks2Color = ColorTranslator.FromHtml("#03323C");
                dbGauge.LabelColor = ColorTranslator.FromHtml("#03323C");
                dbGauge.Marks1_2Color = ColorTranslator.FromHtml("DarkOrange");
                dbGauge.Marks2_2Color = ColorTranslator.FromHtml("DarkOrange");
                dbGauge.Label_2Color = ColorTranslator.FromHtml("DarkOrange");

                dbGauge.PointerShape = DBC1GaugePointerShape.Thumb;
                dbGauge.PointerShape1 = DBC1GaugePointerShape.Thumb;
                dbGauge.PointerShape2 = DBC1GaugePointerShape.Thumb;

                // event settings
                dbGauge.MouseMove += o.OnMouseMove;
                // Mouse and focus events go to shared handlers on o, so every gauge behaves alike
                // in the editor.
                dbGauge.MouseDown += o.OnMouseDown;
                dbGauge.MouseUp += o.OnMouseUp;
                dbGauge.GotFocus += o.GotFocus;
                dbGauge.LostFocus += o.LostFocus;

                // Each control gets its own menu instance.
                dbGauge.ContextMenuStrip = createContextMenuStrip(o);
                return dbGauge;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }
    }
}
