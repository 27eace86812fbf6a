/*
 * Builds, rebuilds and removes thermometer gauge controls and keeps each one paired with a
 * Dashboard.Gauge6 model on the active page. Create makes the control with setupGauge and then the
 * model with setupObject, which uses the control's GUID Tag as its Id. It then records the model
 * in the page's Gauge6s, ZOrderDisplay and ControlNames lists and adds the control to the panel.
 * Recreate rebuilds a control from a stored model through GetGauge, and Delete looks the model up
 * by the control's Tag and removes both. Unlike the model, the control's appearance is mostly
 * fixed in setupGauge.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Gauge;
using WinDashboard.Dashboard;
using WinDashboard.UserControls;
using Global = WinDashboard.Dashboard.Global;
using WinDashboard.Dashboard.Enums;
using HwParameters;

namespace WinDashboard.SetControls
{
    internal class Gauge6
    {
        /// <summary>
        /// Returns the new thermometer, or null after an error box if any step throws. With
        /// dashObjCopy the control is placed at the copy's location plus Global.pastePoint and
        /// takes its other properties from the copy. Without it, the control goes where
        /// Functions.SetMatchedLocation puts it. bClone only skips selecting the result.
        /// </summary>
        internal UserControls.Gauge6 Create(Helper o, GaugeObject dashObjCopy = null, bool bClone = false)
        {
            try
            {
                var activePage = o.FindActivePage()[Global.StandardPanelListIndex];
                var bCopied = dashObjCopy != null; // do we copy properties from another object?
                var matchedLocation = Functions.SetMatchedLocation(activePage, ObjectType.Gauge6);
                var pasteLocation = bCopied ? Point.Add(dashObjCopy.Location, (Size) Global.pastePoint) : matchedLocation;

                // bPaste is true, so the (50, 50) fallback in setupGauge is never used on this
                // path.
                var newGauge = setupGauge(o, pasteLocation, true);
                GaugeObject dashObject = setupObject(newGauge);
                var localPanel = o.FindActivePanel()[Global.StandardPanelListIndex];
                // we set all other properties, beside position, from the copied (currently selected) object
                if (dashObjCopy != null) // copy properties and stuff
                {
                    dashObjCopy.Copy(ref dashObject);
                    // The copied values are applied back to the new control so it matches the
                    // source object.
                    dashObject.Update(newGauge, bCopied);
                    Functions.SetDashObjName(activePage, dashObject);
                    // Turns the display position into an unscrolled content position.
                    // AutoScrollPosition is negative while scrolled, so with an offset of (0, -30)
                    // a display Y of 70 is stored as 100.
                    dashObject.Location -= new Size(localPanel.AutoScrollPosition);
                }
                else
                {
                    // this is needed to fix a bug - displayed scollbars moved new created controls. The scrollbar always has a displacement.
                    localPanel.AutoScrollPosition = new Point(0, 0);
                    Global.selectionType = HelperControls.Enums.SelectionType.Create;
                    Functions.SetDashObjName(activePage, dashObject);
                }

                // A parameter is present here only when one was copied from the source, since a
                // fresh model gets its values from the control.
                if (dashObject.Parameter != null)
                    activePage.AddParams(dashObject.Parameter.lNumber);

                // connect/create converter nodes only, if needed and nodes are not manually connected or already connected (DashBridge)
                if (Global.bBoundVisible && dashObject.ParameterNumber == null)
                    o.CurrentForm.CreateNode(dashObject.Id, dashObject.Name, dashObject.Type.ToString());

                activePage.Gauge6s.Add((Dashboard.Gauge6) dashObject);
                activePage.ZOrderDisplay.Add(dashObject.Id);
                activePage.ControlNames.Add(dashObject.ControlName);
                Global.wSearchMask = 1;

                localPanel.Controls.Add(newGauge);

                // Only newly created thermometers are recorded for undo. Copies skip this call.
                if (dashObjCopy == null) Global.ActivePage.UnDoObject.InsertUndoRedo(dashObject, activePage.Id, newGauge.Tag.ToString());

                newGauge.BringToFront();
                newGauge.Focus();
                if (!bClone) {
                    o.SetSelection(newGauge);
                }

                localPanel.Update();
                return newGauge;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds the control for the model in a DashObjectChange. The model is registered, its
        /// parameter added and the control placed only when the active panel's Tag equals the
        /// change's pageId. Otherwise the unattached control is just returned. Returns null after
        /// an error box on any exception.
        /// </summary>
        internal Control Recreate(Helper o, DashObjectChange dashObjChange)
        {
            try
            {
                var localPanel = o.FindActivePanel()[Global.StandardPanelListIndex];
                var lGauge = (Dashboard.Gauge6) dashObjChange.dashObject;
                var newGauge = GetGauge(lGauge, o);
                // Adds the panel's scroll offset back to the stored position. For example, a
                // stored Y of 100 with AutoScrollPosition (0, -30) is shown at Y 70.
                newGauge.Location = Point.Add(lGauge.Location, (Size) localPanel.AutoScrollPosition);
                var localPage = Global.MainDashboard.PageList.Where(x => x.Id == dashObjChange.pageId).FirstOrDefault();
                if (localPanel.Tag.ToString() == dashObjChange.pageId)
                {
                    localPage.Gauge6s.Add(lGauge);
                    localPage.ZOrderDisplay.Add(lGauge.Id);
                    localPage.ControlNames.Add(lGauge.ControlName);

                    if (lGauge.Parameter != null)
                    {
                        localPage.AddParams(lGauge.Parameter.lNumber);
                        // The parameter also goes into the global active-page parameters as a
                        // light copy with priorityType.Priority.
                        Global.MainParameters.ActivePageParametersAdd(localPage.Id,
                            lGauge.Parameter.CopyLight(priorityType.Priority));
                    }

                    // connect/create converter nodes only, if needed and nodes are not manually connected or already connected (DashBridge)
                    if (Global.bBoundVisible && lGauge.ParameterNumber == null)
                        o.CurrentForm.CreateNode(lGauge.Id, lGauge.Name, lGauge.Type.ToString());

                    localPanel.Controls.Add(newGauge);
                    newGauge.BringToFront();
                    localPanel.Update();
                    localPanel.ScrollControlIntoView(newGauge);
                }

                return newGauge;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        //Defines standard context menu
        private ContextMenuStrip createContextMenuStrip(Helper o)
        {
            var dashMenu = new ContextMenuStrip();
            ToolStripMenuItem dashMenuItem;

            // build a menu and attach it
            var x = new DBMenuStrip(o);

            dashMenuItem = new ToolStripMenuItem();
            dashMenuItem.Text = Properties.Resources.Thermometer;
            dashMenuItem.Font = new Font(dashMenuItem.Font.FontFamily, dashMenuItem.Font.Size, FontStyle.Bold);
            dashMenu.Items.Add(dashMenuItem);

            var ts1 = new ToolStripSeparator();
            dashMenu.Items.Add(ts1);

            x.MenuFrontBack(dashMenuItem, ref dashMenu);

            ts1 = new ToolStripSeparator();
            dashMenu.Items.Add(ts1);

            x.MenuDeleteCutCopyPaste(dashMenuItem, ref dashMenu);
            x.MenuAlign(dashMenuItem, ref dashMenu);

            ts1 = new ToolStripSeparator();
            dashMenu.Items.Add(ts1);

            x.MenuConditions(dashMenuItem, ref dashMenu);

            ts1 = new ToolStripSeparator();
            dashMenu.Items.Add(ts1);

            x.MenuProperties(dashMenuItem, ref dashMenu);

            // add pointer & Scala simple properties sub menu
            x.MenuConfigScala(dashMenuItem, ref dashMenu);

            dashMenu.Opening += x.OnSubMenuOpening;

            return dashMenu;
        }

        /// <summary>
        /// Exits without changes if the control has no panel. Otherwise it finds the page by the
        /// panel's Tag and the model by the control's Tag. It removes both and then clears any
        /// other references through the Helper.
        /// </summary>
        internal static void Delete(UserControls.Gauge6 obj, Helper o)
        {
            try
            {
                var localPanel = Functions.FindPanelOfControl(obj);
                if (localPanel == null) return;
                var localPage = Global.MainDashboard.PageList.Where(n => n.Id == localPanel.Tag.ToString())
                    .FirstOrDefault();

                var gauge6obj = localPage.Gauge6s.Where(i => i.Id == obj.Tag.ToString()).FirstOrDefault();

                localPanel.Controls.Remove(obj);
                localPage.Gauge6s.Remove(gauge6obj);

                o.RemoveAllReferences(gauge6obj, localPanel, localPage);
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        //set up dashObject with matching values from control
        private Dashboard.Gauge6 setupObject(UserControls.Gauge6 newGauge)
        {
            try
            {
                // GaugeType is always Thermometer here. Value and BackColor come from the control,
                // so a new thermometer's model starts with the control's value of 55 and a white
                // background.
                Dashboard.Gauge6 dashObject = new Dashboard.Gauge6
                {
                    Id = newGauge.Tag.ToString(),
                    Type = ObjectType.Gauge6,
                    GaugeType = GaugeTypes.Thermometer,
                    Value = newGauge.Value,
                    BackColor = newGauge.BackColor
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
        /// Rebuilds a thermometer control from a stored object, restoring its value and background
        /// color; SetGauge gives the control the object's Id as its Tag.
        /// </summary>
        internal UserControls.Gauge6 GetGauge(Dashboard.Gauge6 b, Helper o)
        {
            try
            {
                var newGauge = setupGauge(o);

                b.SetGauge(newGauge);

                newGauge.Value = b.Value;
                newGauge.BackColor = b.BackColor;

                // set existing values of dash Object
                b.SetDefaultValue(35*1, 10*1, 10*1, 1, 18, DBC1GaugePointerShape.Thumb); // default height and width changed

                // this should be the last call in this region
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
        /// Builds a 100 by 300 control with a 0 to 100 range, red pointer and 13-point labels. It
        /// attaches the Helper's mouse and focus handlers and a new context menu, and returns null
        /// after an error box if anything throws.
        /// </summary>
        private UserControls.Gauge6 setupGauge(Helper o, Point pastePoint = default(Point), bool bPaste = false)
        {
            try
            {
                var newGauge = new UserControls.Gauge6
                {
                    Tag = Guid.NewGuid().ToString(),
                    Location = new Point(bPaste ? pastePoint.X : 50, bPaste ? pastePoint.Y : 50),
                    Size = new Size(100, 300),
                    MinValue = 0,
                    MaxValue = 100,
                    CalcMinValue = 0,
                    CalcMaxValue = 100,
                    BackColor = Color.FromName("White"),
                    Value = 0,
                    PointerColor = Color.FromName("Red"),
                    Marks1Color = ColorTranslator.FromHtml("#03323C"),
                    Marks2Color = ColorTranslator.FromHtml("#03323C"),
                    LabelColor = ColorTranslator.FromHtml("#03323C"),
                    FontSize = 13, // small font size in case other objects are placed left right bottom top
                    PointerLength = 12,
                    IntervalLabel = 10,
                    IntervalMarks1 = 10,
                    IntervalMarks2 = 1
                };
                // The control starts at 55. setupObject copies this into a new model, while
                // GetGauge overwrites it with the stored value.
                newGauge.Value = 55;

                // Dragging, selection and focus are handled by the shared Helper, as for the other
                // dashboard controls.
                newGauge.MouseMove += o.OnMouseMove;
                newGauge.MouseDown += o.OnMouseDown;
                newGauge.MouseUp += o.OnMouseUp;

                newGauge.GotFocus += o.GotFocus;
                newGauge.ContextMenuStrip = createContextMenuStrip(o);

                return newGauge;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }
    }
}
