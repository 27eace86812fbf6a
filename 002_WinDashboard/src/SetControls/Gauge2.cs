/*
 * Builds half-round gauge controls for the dashboard editor and keeps each control paired with a
 * model object on a page, following the same pattern as the round gauges. Create builds the
 * control and model, merges a pasted source when given, then registers the Id in the page's
 * Gauge2s, z-order and name lists. Recreate restores a stored model for undo/redo, and Delete
 * removes the pair. The control's GUID Tag is the model Id that ties the two together. Errors are
 * shown through Global.ErrorMessageBox and turned into a null result.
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
    internal class Gauge2
    {
        /// <summary>
        /// The default type is HalfRoundLeft. A non-null dashObjCopy means paste and skips the undo
        /// entry, and bClone skips selection.
        /// </summary>
        internal UserControls.Gauge2 Create(Helper o, GaugeTypes gaugeType = GaugeTypes.HalfRoundLeft, Dashboard.Gauge2 dashObjCopy = null, bool bClone = false)
        {
            try
            {
                Pages activePage = o.FindActivePage()[Global.StandardPanelListIndex];
                bool bPasteObject = dashObjCopy != null;
                // ReSharper disable once PossibleInvalidOperationException
                var sMatchedLocation = Functions.SetMatchedLocation(activePage, ObjectType.Gauge2);
                // A paste is offset from its source by Global.pastePoint, e.g. (40,40) plus
                // (20,20) gives (60,60).
                var gaugeLocation = bPasteObject ? Point.Add(dashObjCopy.Location, (Size)Global.pastePoint) : sMatchedLocation;

                // Passing true makes setupGauge use gaugeLocation rather than (50,50).
                var newGauge = setupGauge(o, gaugeType, gaugeLocation,true);

                GaugeObject dashObject = setupObject(newGauge, gaugeType);

                var activePanel = o.FindActivePanel()[Global.StandardPanelListIndex];

                if (dashObjCopy != null)
                {
                    // The source fills the new model through the ref parameter; Update then
                    // applies it to the control.
                    dashObjCopy.Copy(ref dashObject);
                    dashObject.Update(newGauge, bPasteObject);
                    Functions.SetDashObjName(activePage, dashObject);
                    // Subtracting the negative AutoScrollPosition stores the location in content
                    // coordinates, e.g. screen (60,60) with scroll (0,-100) becomes (60,160).
                    dashObject.Location -= new Size(activePanel.AutoScrollPosition);
                }
                else
                {
                    // Resetting scroll makes the matched location valid as both a screen and a
                    // content position.
                    activePanel.AutoScrollPosition = new Point(0, 0);
                    Global.selectionType = SelectionType.Create;
                    Functions.SetDashObjName(activePage, dashObject);
                }
                // A node is added only while the bound view is visible and no parameter number is
                // set.
                if (Global.bBoundVisible && dashObject.ParameterNumber == null)
                {
                    o.CurrentForm.CreateNode(dashObject.Id, dashObject.Name, dashObject.Type.ToString());
                }
                activePage.Gauge2s.Add((Dashboard.Gauge2)dashObject);
                // The new Id goes last in the z-order, in line with BringToFront below.
                activePage.ZOrderDisplay.Add(dashObject.Id);
                activePage.ControlNames.Add(dashObject.ControlName);

                Global.wSearchMask = 1;
                activePanel.Controls.Add(newGauge);
                if (dashObjCopy == null)
                {
                    // The undo record is keyed by the control's Tag, the same string as the model
                    // Id.
                    Global.ActivePage.UnDoObject.InsertUndoRedo(dashObject, activePage.Id, newGauge.Tag.ToString());
                }
                newGauge.BringToFront();
                newGauge.Focus();
                if (!bClone)
                {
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
        /// Rebuilds a control from a recorded change. Registration and placement happen only when
        /// the shown panel belongs to the change's page; otherwise the unplaced control is still
        /// returned.
        /// </summary>
        internal Control Recreate(Helper o, DashObjectChange dashObjChange)
        {
            try
            {
                var activePanel = o.FindActivePanel()[Global.StandardPanelListIndex];
                var dashObject = (Dashboard.Gauge2)dashObjChange.dashObject;
                var newGauge = GetGauge(dashObject, o);
                // The stored content location plus a negative AutoScrollPosition gives the
                // on-screen position, the inverse of Create.
                newGauge.Location = Point.Add(dashObject.Location, (Size)activePanel.AutoScrollPosition);
                var activePage = Global.MainDashboard.PageList.Where(x => x.Id == dashObjChange.pageId).FirstOrDefault();
                if (activePanel.Tag.ToString() == dashObjChange.pageId)
                {
                    activePage.Gauge2s.Add(dashObject);
                    activePage.ZOrderDisplay.Add(dashObject.Id);
                    activePage.ControlNames.Add(dashObject.ControlName);
                    // A bound parameter is re-added to the page and, as a Priority light copy, to
                    // the global parameters for that page.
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
                    // The restored gauge is brought to the front, matching its Id's last place in
                    // ZOrderDisplay.
                    newGauge.BringToFront();
                    activePanel.Update();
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
        /// Builds a per-gauge menu with a bold title item, then the DBMenuStrip groups in fixed
        /// order, separated by separators. The opening handler is wired after all items exist.
        /// </summary>
        private ContextMenuStrip createContextMenuStrip(Helper o)
        {
            DBMenuStrip dbStripMenu = new DBMenuStrip(o);
            var cMenuStrip = new ContextMenuStrip();
            ToolStripMenuItem tsItem = new ToolStripMenuItem();

            tsItem.Text = Resources.GaugeHalfRound;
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
        /// Returns quietly when the control is not in any panel. The page and model are found by
        /// the panel's Tag and the control's Tag, and after removal RemoveAllReferences clears the
        /// remaining links.
        /// </summary>
        internal static void Delete(UserControls.Gauge2 obj, Helper o)
        {
            try
            {
                var activePanel = Functions.FindPanelOfControl(obj);
                if (activePanel == null) return;
                var activePage = Global.MainDashboard.PageList.Where(n => n.Id == activePanel.Tag.ToString()).FirstOrDefault();
                var dashObject = activePage.Gauge2s.Where(i => i.Id == obj.Tag.ToString()).FirstOrDefault();
                activePanel.Controls.Remove(obj);
                activePage.Gauge2s.Remove(dashObject);
                o.RemoveAllReferences(dashObject, activePanel, activePage);
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// The model takes the control's GUID Tag as its Id and the chosen gauge type; SetupObject
        /// reads the rest from the control.
        /// </summary>
        private Dashboard.Gauge2 setupObject(UserControls.Gauge2 newGauge, GaugeTypes gaugeType)
        {
            try
            {
                Dashboard.Gauge2 dashObject = new Dashboard.Gauge2()
                {
                    Id = newGauge.Tag.ToString(),
                    Type = ObjectType.Gauge2,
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
        /// setupGauge is called with GaugeTypes.Round, which is not HalfRoundLeftAS, so the control
        /// starts with AddScale false and Value1 0 until SetGauge applies the model's settings. The
        /// SetDefaultValue arguments 70, 20, 20, 2 and 10 equal setupGauge's pointer length,
        /// intervals and font size.
        /// </summary>
        internal UserControls.Gauge2 GetGauge(Dashboard.Gauge2 b, Helper o)
        {
            try
            {
                var newGauge = setupGauge(o, GaugeTypes.Round, new Point(), false);
                b.SetGauge(newGauge);
                newGauge.Value = b.Value;
                b.SetDefaultValue(70,20,20 ,2, 10, DBC1GaugePointerShape.Thumb);
                b.SetTooltip(newGauge, o.CurrentForm);
                return newGauge;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        private UserControls.Gauge2 setupGauge(Helper o, GaugeTypes gaugeType, Point pastePoint = default, bool bPaste = false)
        {
            try
            {
                // New controls get a fresh GUID Tag, a 170x170 size, a 0 to 100 range on both
                // scales, Thumb pointers of length 70 and font size 10; the second scale's marks
                // and label use DarkOrange.
                var dbGauge = new UserControls.Gauge2()
                {
                    Tag = Guid.NewGuid().ToString(),
                    Location = new Point(bPaste ? pastePoint.X : 50, bPaste ? pastePoint.Y : 50),
                    Size = new Size(170, 170),

                    MinValue = 0,
                    MaxValue = 100,
                    CalcMinValue = 0,
                    CalcMaxValue = 100,
                    MinValue2 = 0,
                    MaxValue2 = 100,
                    CalcMinValue2 = 0,
                    CalcMaxValue2 = 100,

                    PointerColor = ColorTranslator.FromHtml("#03323C"),
                    PointerColor1 = ColorTranslator.FromHtml("#00C000"),
                    PointerColor2 = ColorTranslator.FromHtml("#00C0C0"),
                    Marks1Color = ColorTranslator.FromHtml("#03323C"),
                    Marks2Color = ColorTranslator.FromHtml("#03323C"),
                    LabelColor = ColorTranslator.FromHtml("#03323C"),
                    Marks1_2Color = ColorTranslator.FromHtml("DarkOrange"),
                    Marks2_2Color = ColorTranslator.FromHtml("DarkOrange"),
                    Label_2Color = ColorTranslator.FromHtml("DarkOrange"),

                    PointerShape = DBC1GaugePointerShape.Thumb,
                    PointerShape1 = DBC1GaugePointerShape.Thumb,
                    PointerShape2 = DBC1GaugePointerShape.Thumb,
                    FontSize = 10,
                    Font_2Size = 10,
                    PointerLength = 70,
                    PointerLength1 = 70,
                    PointerLength2 = 70,
                    Value = 0,
                    Value2 = 0

                };
                // Only HalfRoundLeftAS enables the added scale and starts its pointer at 10.
                if (gaugeType == GaugeTypes.HalfRoundLeftAS)
                {
                    dbGauge.AddScale = true;
                    dbGauge.Value1 = 10;
                }
                else
                {
                    dbGauge.AddScale = false;
                    dbGauge.Value1 = 0;
                }
                // Labels and major marks fall every 20 and minor marks every 2, so a 0 to 100
                // scale shows six labels.
                dbGauge.IntervalLabel = 20;
                dbGauge.IntervalMarks1 = 20;
                dbGauge.IntervalMarks2 = 2;
                dbGauge.IntervalLabel2 = 20;
                dbGauge.IntervalMarks1_2 = 20;
                dbGauge.IntervalMarks2_2 = 2;

                // Mouse and focus events go to shared handlers on o, so the editor treats this
                // gauge like the others.
                dbGauge.MouseMove += o.OnMouseMove;
                dbGauge.MouseDown += o.OnMouseDown;
                dbGauge.MouseUp += o.OnMouseUp;
                dbGauge.GotFocus += o.GotFocus;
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
