/*
 * Builds, rebuilds and removes the horizontal scale gauge controls and keeps each one paired with
 * a Dashboard.Gauge5 model on the active page. Create calls setupGauge for the control and then
 * setupObject for the model, which takes the control's new GUID Tag as its Id. It then registers
 * the model in the page's Gauge5s, ZOrderDisplay and ControlNames lists and adds the control to
 * the panel. Recreate and GetGauge go the other way, building a control from a stored model, and
 * Delete undoes the registration. Delete finds the model by matching the control's Tag against
 * model Ids and the page by matching the panel's Tag against page Ids.
 */
using HwParameters;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1Gauge;
using WinDashboard.Dashboard;
using WinDashboard.UserControls;
using Global = WinDashboard.Dashboard.Global;
using WinDashboard.HelperControls;
using WinDashboard.Dashboard.Enums;

namespace WinDashboard.SetControls
{
    internal class Gauge5
    {
        /// <summary>
        /// Returns the new control, or null after showing an error box if any step throws. When
        /// dashObjCopy is given, every property except position comes from it, and the control is
        /// placed at the copy's location offset by Global.pastePoint. Otherwise it goes to the
        /// location that Functions.SetMatchedLocation picks for the page. bClone only keeps the new
        /// control from becoming the selection.
        /// </summary>
        internal UserControls.Gauge5 Create(Helper o,
            GaugeTypes gaugeType = GaugeTypes.ScalaHoriz, GaugeObject dashObjCopy = null, bool bClone = false)
        {
            try
            {
                var activePage = o.FindActivePage()[Global.StandardPanelListIndex];
                var bCopied = dashObjCopy != null; // do we copy properties from another object?
                var matchedLocation = Functions.SetMatchedLocation(activePage, ObjectType.Gauge5);
                var pasteLocation = bCopied ? Point.Add(dashObjCopy.Location, (Size) Global.pastePoint) : matchedLocation;

                // bPaste is true here, so the control always takes pasteLocation and never the
                // fallback (50, 50) that setupGauge uses when no point is given.
                var newGauge = setupGauge(o, gaugeType, pasteLocation, true);
                GaugeObject dashObject = setupObject(newGauge, gaugeType);
                var localPanel = o.FindActivePanel()[Global.StandardPanelListIndex];
                // we set all other properties, beside position, from the copied (currently selected) object
                if (dashObjCopy != null) // copy properties and stuff
                {
                    // Copy fills the new model from the source through ref, and Update then
                    // applies the copied values back onto the new control.
                    dashObjCopy.Copy(ref dashObject);
                    dashObject.Update(newGauge, bCopied);
                    Functions.SetDashObjName(activePage, dashObject);
                    // In WinForms, AutoScrollPosition is negative while the panel is scrolled, so
                    // subtracting it turns the display position into a position on the unscrolled
                    // content. For example, when the panel is scrolled down 40, AutoScrollPosition
                    // is (0, -40) and a display Y of 60 is stored as 100. Recreate adds the offset
                    // back.
                    dashObject.Location -= new Size(localPanel.AutoScrollPosition);
                }
                else
                {
                    // this is needed to fix a bug - displayed scollbars moved new created controls. The scrollbar always has a displacement.
                    localPanel.AutoScrollPosition = new Point(0, 0);
                    // The scroll position was just reset to (0, 0), so display and stored
                    // coordinates are the same and no offset is needed in this branch.
                    Global.selectionType = HelperControls.Enums.SelectionType.Create;
                    Functions.SetDashObjName(activePage, dashObject);
                }

                // connect/create converter nodes only, if needed and nodes are not manually connected or already connected (DashBridge)
                if (Global.bBoundVisible && dashObject.ParameterNumber == null)
                    o.CurrentForm.CreateNode(dashObject.Id, dashObject.Name, dashObject.Type.ToString());

                // The cast holds because setupObject builds a Dashboard.Gauge5. If setupObject
                // failed and returned null, an earlier dereference throws and the catch returns
                // null.
                activePage.Gauge5s.Add((Dashboard.Gauge5) dashObject);
                activePage.ZOrderDisplay.Add(dashObject.Id);
                activePage.ControlNames.Add(dashObject.ControlName);
                Global.wSearchMask = 1;

                localPanel.Controls.Add(newGauge);

                // Only brand-new gauges are written to the undo list here. Copied or pasted gauges
                // skip this call.
                if (dashObjCopy == null) Global.ActivePage.UnDoObject.InsertUndoRedo(dashObject, activePage.Id, newGauge.Tag.ToString());

                newGauge.BringToFront();
                newGauge.Focus();
                if (!bClone) {
                    o.SetSelection(newGauge);
                }

                // Forces the panel to repaint right away so the new control shows before the
                // method returns.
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
        /// Rebuilds the control for a model held in a DashObjectChange, such as an undo entry. The
        /// model is registered and the control is added to the panel only when the active panel's
        /// Tag equals the change's pageId. Otherwise the control is returned without being attached
        /// or registered. Returns null after an error box if anything throws.
        /// </summary>
        internal Control Recreate(Helper o, DashObjectChange dashObjChange)
        {
            try
            {
                var localPanel = o.FindActivePanel()[Global.StandardPanelListIndex];
                var lGauge = (Dashboard.Gauge5) dashObjChange.dashObject;
                var newGauge = GetGauge(lGauge, o);
                // Converts the stored content position back to display coordinates. For example, a
                // stored Y of 100 with AutoScrollPosition (0, -40) is placed at display Y 60.
                newGauge.Location = Point.Add(lGauge.Location, (Size) localPanel.AutoScrollPosition);
                var localPage = Global.MainDashboard.PageList.Where(x => x.Id == dashObjChange.pageId).FirstOrDefault();
                if (localPanel.Tag.ToString() == dashObjChange.pageId)
                {
                    localPage.Gauge5s.Add(lGauge);
                    localPage.ZOrderDisplay.Add(lGauge.Id);
                    localPage.ControlNames.Add(lGauge.ControlName);

                    // A bound parameter is added both to the page's own list and to the global
                    // active-page parameters, as a light copy marked priorityType.Priority.
                    if (lGauge.Parameter != null)
                    {
                        localPage.AddParams(lGauge.Parameter.lNumber);
                        Global.MainParameters.ActivePageParametersAdd(localPage.Id,
                            lGauge.Parameter.CopyLight(priorityType.Priority));
                    }

                    // connect/create converter nodes only, if needed and nodes are not manually connected or already connected (DashBridge)
                    if (Global.bBoundVisible && lGauge.ParameterNumber == null)
                        o.CurrentForm.CreateNode(lGauge.Id, lGauge.Name, lGauge.Type.ToString());

                    localPanel.Controls.Add(newGauge);
                    newGauge.BringToFront();
                    localPanel.Update();
                    // Scrolls the panel so the restored gauge is visible.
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
            dashMenuItem.Text = Properties.Resources.Lineal;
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

            // The Opening handler runs every time the menu is about to show.
            dashMenu.Opening += x.OnSubMenuOpening;

            return dashMenu;
        }

        /// <summary>
        /// Returns quietly if the control is no longer on a panel. The page and model lookups
        /// depend on the panel's Tag being a page Id and the control's Tag being the model's Id.
        /// </summary>
        internal static void Delete(UserControls.Gauge5 obj, Helper o)
        {
            try
            {
                var localPanel = Functions.FindPanelOfControl(obj);
                if (localPanel == null) return;
                var localPage = Global.MainDashboard.PageList.Where(n => n.Id == localPanel.Tag.ToString())
                    .FirstOrDefault();
                    
                var gauge5obj = localPage.Gauge5s.Where(i => i.Id == obj.Tag.ToString()).FirstOrDefault();

                // The control and its model entry are removed first. RemoveAllReferences then
                // clears the remaining page references, such as z-order and names.
                localPanel.Controls.Remove(obj);
                localPage.Gauge5s.Remove(gauge5obj);

                o.RemoveAllReferences(gauge5obj, localPanel, localPage);
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        //set up dashObject with matching values from control
        private Dashboard.Gauge5 setupObject(UserControls.Gauge5 newGauge, GaugeTypes gaugeType)
        {
            try
            {
                // Id is copied from the control's GUID Tag. This link is what Delete and Recreate
                // rely on to pair controls with models.
                Dashboard.Gauge5 dashObject = new Dashboard.Gauge5
                {
                    Id = newGauge.Tag.ToString(),
                    Type = ObjectType.Gauge5,
                    GaugeType = gaugeType,
                    Value = newGauge.Value
                };
                // SetupObject copies the rest of the control's settings into the model.
                dashObject.SetupObject(newGauge);
                return dashObject;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        //get corresponding gauge to associated object
        internal UserControls.Gauge5 GetGauge(Dashboard.Gauge5 b, Helper o)
        {
            try
            {
                // No paste point is passed, so the control starts at (50, 50). Recreate overwrites
                // that location afterwards.
                var newGauge = setupGauge(o, b.GaugeType);

                // SetGauge pushes the stored model's settings onto the fresh control, and then its
                // Value is restored.
                b.SetGauge(newGauge);

                newGauge.Value = b.Value;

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

        private UserControls.Gauge5 setupGauge(Helper o,
            GaugeTypes gaugeType, Point pastePoint = default(Point), bool bPaste = false)
        {
            try
            {
                // Builds a control with fixed defaults: 300 by 100, ranges 0 to 100 on both
                // scales, and the listed colors and thumb pointers. It then loads the gauge layout
                // from an XML resource and wires the Helper's mouse, focus and context-menu
                // handling. Returns null after an error box if anything throws.
                var xmlDoc = new XmlDocument();

                var newGauge = new UserControls.Gauge5
                {
                    Tag = Guid.NewGuid().ToString(),
                    Location = new Point(bPaste ? pastePoint.X : 50, bPaste ? pastePoint.Y : 50),
                    Size = new Size(300, 100),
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
                    PointerShape2 = DBC1GaugePointerShape.Thumb
                };

                // ScalaHorizAS uses a two-scale layout with AddScale on and its own second-scale
                // label and mark intervals. Every other gauge type gets the single-scale layout.
                if (gaugeType == GaugeTypes.ScalaHorizAS)
                {
                    xmlDoc.LoadXml(Properties.Resources.c1Gauge5_2Scala); // default height and width changed
                    newGauge.c1Gauge1.Load(xmlDoc);
                    newGauge.AddScale = true;
                    newGauge.Value1 = 10; // default
                    newGauge.FontSize = 12*1; // default height and width changed
                    newGauge.Font_2Size = 12*1; // default height and width changed
                    newGauge.PointerLength = 25*1; // default height and width changed
                    newGauge.PointerLength1 = 25*1; // default height and width changed
                    newGauge.IntervalLabel2 = 10;
                    newGauge.IntervalMarks1_2 = 10;
                    newGauge.IntervalMarks2_2 = 1;
                }
                else
                {
                    xmlDoc.LoadXml(Properties.Resources.c1Gauge5); // default height and width changed
                    newGauge.c1Gauge1.Load(xmlDoc);
                    newGauge.AddScale = false;
                    newGauge.Value1 = 0; // default
                    newGauge.FontSize = 18*1; // default height and width changed
                    newGauge.PointerLength = 35*1; // default height and width changed
                    newGauge.PointerLength1 = 35*1; // default height and width changed
                    newGauge.PointerLength2 = 35*1; // default height and width changed
                    // zero
                    newGauge.Value1 = 0;
                    newGauge.Value2 = 0;
                }

                // common properties for both types
                newGauge.Value = 0;
                newGauge.IntervalLabel = 10;
                newGauge.IntervalMarks1 = 10;
                newGauge.IntervalMarks2 = 1;

                // Mouse and focus events go to the shared Helper, which handles moving and
                // selecting the controls on the dashboard surface.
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
