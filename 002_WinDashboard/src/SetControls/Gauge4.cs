/*
 * Builds Gauge4 gauges for a dashboard page, pairing each UserControls.Gauge4 control with a
 * Dashboard.Gauge4 data object kept in the page's lists. Create makes a new or pasted gauge:
 * setupGauge builds and wires a control whose size, intervals and marks depend on the GaugeType,
 * setupObject copies the control's values into a data object, and both are registered with the
 * active page and panel, plus the undo list for new gauges. Recreate builds a control from a
 * stored object through GetGauge and adds it only when the active panel shows that object's page.
 * Delete pairs control and object by Tag and Id.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using WinDashboard.HelperControls;
using WinDashboard.Dashboard;
using WinDashboard.UserControls;
using WinDashboard.Dashboard.Enums;
using Enums = WinDashboard.Dashboard.Enums;

namespace WinDashboard.SetControls
{

    class Gauge4
    {

        #region Create, Recreate

        /// <summary>
        /// create gauge by empty arguments
        /// </summary>
        /// <param name="o">Helper</param>
        /// <param name="gaugeType">GaugeType</param>
        /// <param name="dashObjCopy">copy object if exists</param>
        /// <param name="bClone">true, when object is generated for cloned form</param>
        /// <returns></returns>
        internal UserControls.Gauge4 Create(Helper o, GaugeTypes gaugeType, Dashboard.GaugeObject dashObjCopy = null, bool bClone = false)
        {
            // Failures at any step are shown by Global.ErrorMessageBox and return null instead of
            // a control.
            try
            {
                //zum erstellen eine matched form aussuchen
                Dashboard.Pages actPage = o.FindActivePage()[Global.StandardPanelListIndex];
                // dashObjCopy may be any GaugeObject; a non-null one marks a paste.
                bool bPaste = dashObjCopy != null;
                Point newPoint = Functions.SetMatchedLocation(actPage, ObjectType.Gauge4);
                // Pasted gauges are offset from the copy by Global.pastePoint, so (20, 60) plus
                // (10, 10) gives (30, 70); new gauges use the matched location.
                Point pastePoint = bPaste ? Point.Add(dashObjCopy.Location, (Size)Global.pastePoint) : newPoint; //bei copy-paste wird x/y leicht versetzt kopiert

                // setupGauge always receives bPaste true here, so its (50, 50) fallback is never
                // used from Create.
                var newGauge = setupGauge(o, gaugeType, pastePoint, true);
                // setupObject reads the Id, value and mark settings from the finished control, so
                // it must run after setupGauge.
                var newObj = (Dashboard.GaugeObject)setupObject(newGauge, gaugeType);
                var actPanel = o.FindActivePanel()[Global.StandardPanelListIndex];

                //by paste do correction of x/y and after add translate it back
                if (dashObjCopy != null)
                {
                    // übergeordnetes Objekt wird auf neues Objekt kopiert
                    dashObjCopy.Copy(ref newObj);
                    // Update follows Copy and so sees the copied settings, not the control's
                    // defaults.
                    newObj.Update(newGauge, bPaste);
                    // Naming follows Copy, so Copy cannot overwrite what SetDashObjName sets.
                    Functions.SetDashObjName(actPage, newObj);
                    // AutoScrollPosition is negative when scrolled, so subtracting it stores
                    // unscrolled panel coordinates: scrolled 120 px right, AutoScrollPosition is
                    // (-120, 0) and (30, 70) is stored as (150, 70). Recreate adds the offset
                    // back.
                    newObj.Location -= new Size(actPanel.AutoScrollPosition);
                }
                else
                {
                    // New gauges reset the scroll first, so their stored location needs no
                    // correction.
                    actPanel.AutoScrollPosition = new Point(0, 0);
                    Global.selectionType = HelperControls.Enums.SelectionType.Create;
                    Functions.SetDashObjName(actPage, newObj);

                }

                // A bound parameter is registered on the page at creation time; Recreate below
                // also adds it to the active page parameters.
                if (newObj.Parameter != null)
                {
                    actPage.AddParams(newObj.Parameter.lNumber);
                }

                //boundlist opcClient
                if (newObj.ParameterNumber == null)
                {
                    // The bound-list node is created only for objects without a ParameterNumber
                    // and only while Global.bBoundVisible is set.
                    if (Global.bBoundVisible)
                        o.CurrentForm.CreateNode(newObj.Id, newObj.Name, newObj.Type.ToString());
                }

                // Registers the object in three page lists: Gauge4s, ZOrderDisplay by Id and
                // ControlNames.
                actPage.Gauge4s.Add((Dashboard.Gauge4)newObj);
                actPage.ZOrderDisplay.Add(newObj.Id);
                actPage.ControlNames.Add(newObj.ControlName);
                Global.wSearchMask = 1;



                //add gauge to form
                actPanel.Controls.Add(newGauge);

                //store copy in undo list
                if (dashObjCopy == null)
                {
                    // Undo gets an entry only for new gauges, passing the control's Tag, the same
                    // GUID as newObj.Id.
                    Global.ActivePage.UnDoObject.InsertUndoRedo(newObj, actPage.Id, newGauge.Tag.ToString());
                }

                //set focus and make selection (first parameters, because it takes a new dashObj list)
                newGauge.BringToFront();
                // Focus is given before selection here; SetSelection is skipped for cloned forms.
                newGauge.Focus();
                if (!bClone)
                {
                    o.SetSelection(newGauge);
                }

                actPanel.Update();


                return newGauge;
            }
            catch (Exception er)
            {
                Global.ErrorMessageBox(er);
                return null;
            }
        }//create



        /// <summary>
        /// create gauge with active properties
        /// </summary>
        /// <param name="o"></param>
        /// <param name="dashObjChange"></param>
        /// <returns></returns>
        internal Control Recreate(Helper o, DashObjectChange dashObjChange)
        {
            try
            {
                //zum erstellen eine matched form aussuchen
                var actPanel = o.FindActivePanel()[Global.StandardPanelListIndex];
                // The cast expects a Dashboard.Gauge4; anything else throws and the method returns
                // null through the catch.
                Dashboard.Gauge4 gaugeObj = (Dashboard.Gauge4)dashObjChange.dashObject;
                // GetGauge gives a wired control carrying the object's marks and value.
                var newGauge = GetGauge(gaugeObj, o);
                // Adds the scroll offset back to the stored unscrolled location: (150, 70) with
                // AutoScrollPosition (-120, 0) appears at (30, 70).
                newGauge.Location = Point.Add(gaugeObj.Location, (Size)actPanel.AutoScrollPosition); //zurückrechnen, da droptarget nicht berücksichtigt

                //zur page zufügen
                var actPage = Global.MainDashboard.PageList.Where(x => x.Id == dashObjChange.pageId).FirstOrDefault();
                // Anything is registered only when the active panel, whose Tag is a page Id, shows
                // the changed page; actPage is used only inside this branch.
                if (actPanel.Tag.ToString() == dashObjChange.pageId)
                {
                    actPage.Gauge4s.Add(gaugeObj);
                    actPage.ZOrderDisplay.Add(gaugeObj.Id);
                    actPage.ControlNames.Add(gaugeObj.ControlName);


                    if (gaugeObj.Parameter != null)
                    {
                        // The bound parameter is registered for the page and in the active page
                        // parameters at high priority.
                        actPage.AddParams(gaugeObj.Parameter.lNumber);
                        Global.MainParameters.ActivePageParametersAdd(actPage.Id, gaugeObj.Parameter.CopyLight(HwParameters.priorityType.Priority));
                    }

                    //boundlist opcClient
                    if (gaugeObj.ParameterNumber == null)
                    {
                        if (Global.bBoundVisible)
                            o.CurrentForm.CreateNode(gaugeObj.Id, gaugeObj.Name, gaugeObj.Type.ToString());

                    }

                    actPanel.Controls.Add(newGauge);

                    //set focus and make selection (first parameters, because it takes a new dashObj list)
                    newGauge.BringToFront();
                    actPanel.Update();
                    // ScrollControlIntoView may shift the scroll so the recreated gauge is in
                    // view.
                    actPanel.ScrollControlIntoView(newGauge);

                }
                // The control is returned even if it was not added to the panel.
                return newGauge;
            }
            catch (Exception er)
            {
                Global.ErrorMessageBox(er);
                return null;
            }
        }//recreate
        #endregion

        #region Set Controls

        /// <summary>
        /// create a punch-contextmenustrip with full properties
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private ContextMenuStrip createContextMenuStrip(Helper o)
        {
            // Builds a bold title from Properties.Resources.VLineal, then DBMenuStrip groups split
            // by separators with MenuConfigScala last, all from one DBMenuStrip instance whose
            // OnSubMenuOpening handles Opening.
            var menu = new DBMenuStrip(o);
            var cm = new ContextMenuStrip();
            ToolStripMenuItem mainItem;


            //Menu-Titel
            mainItem = new ToolStripMenuItem();
            mainItem.Text = Properties.Resources.VLineal;
            mainItem.Font = new Font(mainItem.Font.FontFamily, mainItem.Font.Size, FontStyle.Bold);
            cm.Items.Add(mainItem);

            // -----------------------------------------------------------------
            var s = new ToolStripSeparator();
            cm.Items.Add(s);
            menu.MenuFrontBack(mainItem, ref cm);

            s = new ToolStripSeparator();
            cm.Items.Add(s);
            menu.MenuDeleteCutCopyPaste(mainItem, ref cm);
            menu.MenuAlign(mainItem, ref cm);

            s = new ToolStripSeparator();
            cm.Items.Add(s);
            menu.MenuConditions(mainItem, ref cm);

            s = new ToolStripSeparator();
            cm.Items.Add(s);
            menu.MenuProperties(mainItem, ref cm);
            menu.MenuConfigScala(mainItem, ref cm);

            cm.Opening += new System.ComponentModel.CancelEventHandler(menu.OnSubMenuOpening);
            return cm;
        }

        /// <summary>
        /// create a small awtomatically scala contextmenu
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private ContextMenuStrip createContextMenuStripScala(Helper o)
        {
            try
            {
                // Holds only the MenuConfigScala entries plus the shared Opening handler; on
                // failure it reports the error and returns null.
                var menu = new DBMenuStrip(o);
                var cm = new ContextMenuStrip();
                var mainItem = new ToolStripMenuItem();
                menu.MenuConfigScala(mainItem, ref cm);

                cm.Opening += new System.ComponentModel.CancelEventHandler(menu.OnSubMenuOpening);
                return cm;

            }
            catch (Exception er)
            {
                Global.ErrorMessageBox(er);
                return null;
            }



        }
        #endregion



        #region delete
        /// <summary>
        /// delete a control, remove references and destroy dashObj
        /// </summary>
        /// <param name="o"></param>
        internal static void Delete(UserControls.Gauge4 obj, Helper o)
        {
            // Static; the control's panel is found from the control itself, so no active page is
            // needed.
            try
            {
                //zugehörige Page und panel suchen
                var actPanel = Functions.FindPanelOfControl(obj);
                // Controls outside any dashboard panel are ignored.
                if (actPanel == null) return;

                // The page is found by the panel's Tag and the data object by the control's Tag,
                // which setupObject stored as the object's Id.
                var actPage = Global.MainDashboard.PageList.Where(n => n.Id == actPanel.Tag.ToString()).FirstOrDefault();
                var objDash = actPage.Gauge4s.Where(i => i.Id == obj.Tag.ToString()).FirstOrDefault();

                // The control is removed from the panel first, then the object from Gauge4s, then
                // RemoveAllReferences is called with the object, panel and page.
                actPanel.Controls.Remove(obj);
                actPage.Gauge4s.Remove(objDash);
                o.RemoveAllReferences(objDash, actPanel, actPage);

            }
            catch (Exception er)
            {
                Global.ErrorMessageBox(er);
            }
        }
        #endregion



        // other internal support methods

        /// <summary>
        /// create a dashboard-gauge object, wrap gauge for actual page  
        /// </summary>
        /// <param name="newGauge"></param>
        /// <param name="gaugeType"></param>
        /// <returns></returns>
        private Dashboard.Gauge4 setupObject(UserControls.Gauge4 newGauge, Enums.GaugeTypes gaugeType)
        {
            try
            {
                // Id is the control's Tag GUID, the link Delete uses to find this object.
                var newObj = new Dashboard.Gauge4()
                {
                    Id = newGauge.Tag.ToString(),
                    Type = ObjectType.Gauge4,
                    GaugeType = gaugeType,
                    Value = newGauge.Value
                };
                newObj.SetupObject(newGauge);
                // Beyond SetupObject, the two single-mark colors and values are copied; for
                // ScalaVertMarks and ScalaVertMarksMedium they start at 84 and 91 with one shared
                // color, and other types carry whatever the control defaults to.
                newObj.SingleMark1Color = newGauge.SingleMark1Color;
                newObj.SingleMark2Color = newGauge.SingleMark2Color;
                newObj.Mark1Value = newGauge.Mark1Value;
                newObj.Mark2Value = newGauge.Mark2Value;


                return newObj;
            }
            catch (Exception er)
            {
                Global.ErrorMessageBox(er);
                return null;
            }
        }//set-object



        // methods with public use for recreate from actPage
        /// <summary>
        /// with active dashboardObject create and generate a Gauge Control
        /// </summary>
        /// <param name="b"></param>
        /// <param name="o"></param>
        /// <returns></returns>
        internal UserControls.Gauge4 GetGauge(Dashboard.Gauge4 b, Helper o)
        {
            try
            {
                // Builds a default control for the stored GaugeType at (50, 50), then overlays the
                // object's data; Recreate sets the final location.
                var newGauge = setupGauge(o, b.GaugeType);

                b.SetGauge(newGauge);
                b.SetDefaultValue(40, 10, 10, 1, 19, DBC1GaugePointerShape.Thumb);
                // Mark colors and values come from the object, replacing the per-type defaults
                // that setupGauge set.
                newGauge.SingleMark1Color = b.SingleMark1Color;
                newGauge.SingleMark2Color = b.SingleMark2Color;
                newGauge.Mark1Value = b.Mark1Value;
                newGauge.Mark2Value = b.Mark2Value;
                // Value is copied last, after setupGauge reset it to 0.
                newGauge.Value = b.Value;

                b.SetTooltip(newGauge, o.CurrentForm);
                return newGauge;
            }
            catch (Exception er)
            {
                Global.ErrorMessageBox(er);
                return null;
            }
        }

        /// <summary>
        /// create a New Gauge Control
        /// </summary>
        /// <param name="o">Helper</param>
        /// <param name="gaugeType">Enums.GaugeTypes</param>
        /// <param name="pastePoint">x/y-coordinates if copy paste</param>
        /// <param name="bPaste">if copy paste</param>
        /// <returns>new Control-Object</returns>
        private UserControls.Gauge4 setupGauge(Helper o, Enums.GaugeTypes gaugeType, Point pastePoint = new Point(), bool bPaste = false)
        {

            try
            {
                // Filled only inside the switch; each listed type loads its own layout resource
                // into c1Gauge1.
                XmlDocument xDoc = new XmlDocument();
                UserControls.Gauge4 newGauge = new UserControls.Gauge4();

                // Each control gets a fresh GUID; Create's setupObject reuses it as the data
                // object's Id.
                newGauge.Tag = Guid.NewGuid().ToString();
                // Outside a paste the control starts at (50, 50).
                newGauge.Location = new Point(bPaste ? pastePoint.X : 50, bPaste ? pastePoint.Y : 50);
                // 100x300 stays for types not in the switch and for ScalaVertAS; the other cases
                // set the size again.
                newGauge.Size = new Size(100, 300);

                #region value definitions


                //select c1Gauge4
                newGauge.MinValue = 0;
                // Both value ranges and their Calc counterparts span 0 to 100; Value, Value1 and
                // Value2 are zeroed both before and after the style settings.
                newGauge.MaxValue = 100;
                newGauge.CalcMinValue = 0;
                newGauge.CalcMaxValue = 100;
                newGauge.MinValue2 = 0;
                newGauge.MaxValue2 = 100;
                newGauge.CalcMinValue2 = 0;
                newGauge.CalcMaxValue2 = 100;
                newGauge.Value = 0;
                newGauge.Value1 = 0;
                newGauge.Value2 = 0;
                newGauge.PointerColor = ColorTranslator.FromHtml("#03323C");
                newGauge.PointerColor1 = ColorTranslator.FromHtml("#00C000");
                newGauge.PointerColor2 = ColorTranslator.FromHtml("#00C0C0");
                newGauge.Marks1Color = ColorTranslator.FromHtml("#03323C");
                newGauge.Marks2Color = ColorTranslator.FromHtml("#03323C");
                newGauge.LabelColor = ColorTranslator.FromHtml("#03323C");
                newGauge.Marks1_2Color = ColorTranslator.FromHtml("DarkOrange");
                newGauge.Marks2_2Color = ColorTranslator.FromHtml("DarkOrange");
                newGauge.Label_2Color = ColorTranslator.FromHtml("DarkOrange");
                newGauge.PointerShape = DBC1GaugePointerShape.Thumb;
                newGauge.PointerShape1 = DBC1GaugePointerShape.Thumb;
                newGauge.PointerShape2 = DBC1GaugePointerShape.Thumb;
                newGauge.FontSize = 19;
                newGauge.PointerLength = 40;
                newGauge.PointerLength1 = 40;
                newGauge.PointerLength2 = 40;
                newGauge.Value = 0;
                newGauge.Value1 = 0;
                newGauge.Value2 = 0;


                // Each case picks a layout resource, then sets its size and intervals. Types not
                // listed keep the defaults above without any loaded layout.
                switch (gaugeType)
                {
                    case Enums.GaugeTypes.ScalaVert:
                        xDoc.LoadXml(Properties.Resources.c1Gauge4);
                        newGauge.c1Gauge1.Load(xDoc);
                        newGauge.Size = new Size(100, 300);
                        // With the 0 to 100 range, an interval of 10 steps the labels 0, 10, …,
                        // 100 (eleven of them), and IntervalMarks2 steps by one unit.
                        newGauge.IntervalLabel = 10;
                        newGauge.IntervalMarks1 = 10;
                        newGauge.IntervalMarks2 = 1;
                        break;
                    case Enums.GaugeTypes.ScalaVertSmall:
                        xDoc.LoadXml(Properties.Resources.c1Gauge4_small);
                        newGauge.c1Gauge1.Load(xDoc);
                        // The half-height variant widens the steps: labels at 0, 50 and 100, and
                        // IntervalMarks2 every 10.
                        newGauge.Size = new Size(100, 150);
                        newGauge.IntervalLabel = 50;
                        newGauge.IntervalMarks1 = 50;
                        newGauge.IntervalMarks2 = 10;
                        break;
                    case Enums.GaugeTypes.ScalaVertMarks:
                        xDoc.LoadXml(Properties.Resources.c1Gauge4_Marks);
                        newGauge.c1Gauge1.Load(xDoc);
                        newGauge.Size = new Size(100, 300);
                        newGauge.IntervalLabel = 10;
                        newGauge.IntervalMarks1 = 10;
                        newGauge.IntervalMarks2 = 1;
                        // Two single marks at 84 and 91 share one color; setupObject copies both
                        // into the data object.
                        newGauge.Mark1Value = 84;
                        newGauge.Mark2Value = 91;
                        newGauge.SingleMark1Color = ColorTranslator.FromHtml("#C00000");
                        newGauge.SingleMark2Color = ColorTranslator.FromHtml("#C00000");
                        break;
                    case Enums.GaugeTypes.ScalaVertMarksMedium:
                        xDoc.LoadXml(Properties.Resources.c1Gauge4_Marks_medium);
                        newGauge.c1Gauge1.Load(xDoc);
                        // A height of 217 lies between the 150 and 300 variants; labels step by 20
                        // (0, 20, …, 100) and IntervalMarks2 by 5.
                        newGauge.Size = new Size(100, 217);
                        newGauge.IntervalLabel = 20;
                        newGauge.IntervalMarks1 = 20;
                        newGauge.IntervalMarks2 = 5;
                        newGauge.Mark1Value = 84;
                        newGauge.Mark2Value = 91;
                        newGauge.SingleMark1Color = ColorTranslator.FromHtml("#C00000");
                        newGauge.SingleMark2Color = ColorTranslator.FromHtml("#C00000");
                        break;
                    case Enums.GaugeTypes.ScalaVertAS:
                        xDoc.LoadXml(Properties.Resources.c1Gauge4_2Scala);
                        newGauge.c1Gauge1.Load(xDoc);
                        // Alongside AddScale, the _2 intervals mirror the first ones, both fonts
                        // become 14, and PointerLength and PointerLength1 drop to 30 while
                        // PointerLength2 keeps 40.
                        newGauge.AddScale = true;
                        newGauge.Value1 = 10;
                        newGauge.FontSize = 14;
                        newGauge.Font_2Size = 14;
                        newGauge.PointerLength = 30;
                        newGauge.PointerLength1 = 30;
                        newGauge.IntervalLabel = 10;
                        newGauge.IntervalMarks1 = 10;
                        newGauge.IntervalMarks2 = 1;
                        newGauge.IntervalLabel2 = 10;
                        newGauge.IntervalMarks1_2 = 10;
                        newGauge.IntervalMarks2_2 = 1;
                        break;
                }

                // Value is zeroed once more after the switch; Value1 keeps 10 for ScalaVertAS.
                newGauge.Value = 0;
                #endregion






                //standard mouse events for movement and select
                newGauge.MouseMove += new MouseEventHandler(o.OnMouseMove);
                // Mouse and focus events are handled by methods of the Helper passed in.
                newGauge.MouseDown += new MouseEventHandler(o.OnMouseDown);
                newGauge.MouseUp += new MouseEventHandler(o.OnMouseUp);
                newGauge.GotFocus += new EventHandler(o.GotFocus);
                // Each control gets its own menu instance from createContextMenuStrip.
                newGauge.ContextMenuStrip = createContextMenuStrip(o);

                return newGauge;
            }
            catch (Exception er)
            {
                Global.ErrorMessageBox(er);
                return null;
            }
        }

    }
}
