/*
 * Builds dial gauges for a dashboard page, pairing each UserControls.Gauge3 control with a
 * Dashboard.Gauge3 data object kept in the page's lists. Create makes a new or pasted gauge:
 * setupGauge builds and wires a control with defaults, setupObject copies those into a data
 * object, and both are registered with the active page and panel, plus the undo list for new
 * gauges. Recreate turns a stored data object into a control through GetGauge and adds it only
 * when the active panel shows the owning page. Delete removes a control and its data object,
 * matched by the control's Tag against the object's Id.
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

    class Gauge3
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
        internal UserControls.Gauge3 Create(Helper o, GaugeTypes gaugeType, Dashboard.Gauge3 dashObjCopy = null, bool bClone = false)
        {
            // Any exception is shown through Global.ErrorMessageBox and turned into a null return,
            // so callers must test the result for null.
            try
            {
                //zum erstellen eine matched form aussuchen
                Dashboard.Pages actPage = o.FindActivePage()[Global.StandardPanelListIndex];
                // A non-null dashObjCopy marks a paste; the matched location is still computed but
                // is only used for new gauges.
                bool bPaste = dashObjCopy != null;
                Point newPoint = Functions.SetMatchedLocation(actPage, ObjectType.Gauge3);
                // For a paste, a copy at (100, 40) and a Global.pastePoint of (10, 10) give (110,
                // 50), so the duplicate sits slightly offset from its source.
                Point pastePoint = bPaste ? Point.Add(dashObjCopy.Location, (Size)Global.pastePoint) : newPoint; //bei copy-paste wird x/y leicht versetzt kopiert

                // bPaste is passed as true in both cases, so setupGauge always places the control
                // at pastePoint and never at its (50, 50) fallback; for a new gauge pastePoint is
                // the matched location.
                var newGauge = setupGauge(o, gaugeType, pastePoint, true);
                var newObj = (Dashboard.GaugeObject)setupObject(newGauge, gaugeType);
                var actPanel = o.FindActivePanel()[Global.StandardPanelListIndex];

                //by paste do correction of x/y and after add translate it back
                if (dashObjCopy != null)
                {
                    // übergeordnetes Objekt wird auf neues Objekt kopiert
                    dashObjCopy.Copy(ref newObj);
                    // Update runs after Copy, so it works with the copied settings rather than the
                    // defaults setupObject captured.
                    newObj.Update(newGauge, bPaste);
                    // Naming comes after Copy, so the copy cannot overwrite what SetDashObjName
                    // sets for this page.
                    Functions.SetDashObjName(actPage, newObj);
                    // WinForms reports AutoScrollPosition as negative offsets, so subtracting it
                    // stores the location in unscrolled panel coordinates: scrolled 200 px down,
                    // AutoScrollPosition is (0, -200) and (110, 50) is stored as (110, 250).
                    // Recreate adds the offset back.
                    newObj.Location -= new Size(actPanel.AutoScrollPosition);
                }
                else
                {
                    // A new gauge resets the scroll to the origin, so its matched location and
                    // stored location agree without a correction.
                    actPanel.AutoScrollPosition = new Point(0, 0);
                    Global.selectionType = HelperControls.Enums.SelectionType.Create;
                    Functions.SetDashObjName(actPage, newObj);

                }

                //boundlist opc Client
                if (newObj.ParameterNumber == null)
                {
                    // Only gauges without a ParameterNumber get a node in the current form's bound
                    // list, and only while Global.bBoundVisible is set.
                    if (Global.bBoundVisible)
                        o.CurrentForm.CreateNode(newObj.Id, newObj.Name, newObj.Type.ToString());
                }


                // The data object is added to three page lists: the typed Gauge3s list,
                // ZOrderDisplay by Id and ControlNames; Delete removes it from Gauge3s itself and
                // hands the page to RemoveAllReferences.
                actPage.Gauge3s.Add((Dashboard.Gauge3)newObj);
                actPage.ZOrderDisplay.Add(newObj.Id);
                actPage.ControlNames.Add(newObj.ControlName);
                Global.wSearchMask = 1;


                //add gauge to form
                actPanel.Controls.Add(newGauge);

                //store copy in undo list
                if (dashObjCopy == null)
                {
                    // Only new gauges are recorded for undo; a paste skips this. The control's Tag
                    // passed here is the same GUID as newObj.Id.
                    Global.ActivePage.UnDoObject.InsertUndoRedo(newObj, actPage.Id, newGauge.Tag.ToString());
                }

                //set focus and make selection (first parameters, because it takes a new dashObj list)
                if (!bClone)
                {
                    // Selection is skipped when bClone is true; the control is still brought to
                    // front and focused.
                    o.SetSelection(newGauge);

                }
                // BringToFront puts the control on top of its panel, matching its Id being
                // appended last to ZOrderDisplay.
                newGauge.BringToFront();
                newGauge.Focus();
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
        /// create gauge by filled arguments
        /// </summary>
        /// <param name="o">Helper</param>
        /// <param name="dashObjChange">object has also changed properties</param>
        /// <returns>Control</returns>
        internal Control Recreate(Helper o, DashObjectChange dashObjChange)
        {
            try
            {
                //zum erstellen eine matched form aussuchen
                var actPanel = o.FindActivePanel()[Global.StandardPanelListIndex];
                // The cast expects a Dashboard.Gauge3; any other object throws, is reported by the
                // catch and yields null.
                Dashboard.Gauge3 gaugeObj = (Dashboard.Gauge3)dashObjChange.dashObject;
                // GetGauge returns a control already wired with its context menu and mouse
                // handlers and carrying the object's settings.
                var newGauge = GetGauge(gaugeObj, o);
                // Adds the scroll offset back to the unscrolled location Create stored: (110, 250)
                // with AutoScrollPosition (0, -200) is shown at (110, 50).
                newGauge.Location = Point.Add(gaugeObj.Location, (Size)actPanel.AutoScrollPosition); //zurückrechnen, da droptarget nicht berücksichtigt

                //zur page zufügen
                var actPage = Global.MainDashboard.PageList.Where(x => x.Id == dashObjChange.pageId).FirstOrDefault();
                // The panel's Tag holds its page Id; registration happens only when the panel
                // shows the changed page, and actPage is used only inside this branch.
                if (actPanel.Tag.ToString() == dashObjChange.pageId)
                {
                    actPage.Gauge3s.Add(gaugeObj);
                    actPage.ZOrderDisplay.Add(gaugeObj.Id);
                    actPage.ControlNames.Add(gaugeObj.ControlName);


                    if (gaugeObj.Parameter != null)
                    {
                        // The bound parameter is registered for the page and added to the active
                        // page parameters at high priority.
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
                    // ScrollControlIntoView may move the scroll position so the restored gauge is
                    // visible.
                    actPanel.ScrollControlIntoView(newGauge);
                }
                // The control is returned even when the page check failed and it was never added
                // to a panel.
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
            // Builds the menu top to bottom: a bold title item, then groups added by DBMenuStrip
            // and split by separators, with MenuConfigScala last. Every DBMenuStrip call gets
            // mainItem and the strip by ref from the same menu instance, whose OnSubMenuOpening
            // also handles Opening.
            var cm = new ContextMenuStrip();
            ToolStripMenuItem mainItem;
            ToolStripSeparator s;
            var menu = new DBMenuStrip(o);

            //Menu-Titel
            mainItem = new ToolStripMenuItem();
            mainItem.Text = Properties.Resources.GageDial;
            mainItem.Font = new Font(mainItem.Font.FontFamily, mainItem.Font.Size, FontStyle.Bold);
            cm.Items.Add(mainItem);

            // -----------------------------------------------------------------
            s = new ToolStripSeparator();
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
        /// create a contextmenu-scala part with main menu properties
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private ContextMenuStrip createContextMenuStripScala(Helper o)
        {
            try
            {
                // Builds a strip holding only what MenuConfigScala adds, with the same Opening
                // handler as the full menu; on failure it reports the error and returns null.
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
        internal static void Delete(UserControls.Gauge3 obj, Helper o)
        {
            try
            {
                //zugehörige Page und panel suchen
                var actPanel = Functions.FindPanelOfControl(obj);
                // A control that is in no dashboard panel is left as is.
                if (actPanel == null) return;

                // The page is found by the panel's Tag, and the data object by matching the
                // control's Tag against the Id that setupObject stored.
                var actPage = Global.MainDashboard.PageList.Where(n => n.Id == actPanel.Tag.ToString()).FirstOrDefault();
                var objDash = actPage.Gauge3s.Where(i => i.Id == obj.Tag.ToString()).FirstOrDefault();

                // The control leaves the panel first, then the object leaves Gauge3s, then
                // RemoveAllReferences receives the object, panel and page.
                actPanel.Controls.Remove(obj);
                actPage.Gauge3s.Remove(objDash);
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
        private Dashboard.Gauge3 setupObject(UserControls.Gauge3 newGauge, Enums.GaugeTypes gaugeType)
        {
            try
            {
                // Id takes the control's Tag GUID, the key Delete uses to find this object again.
                var newObj = new Dashboard.Gauge3()
                {
                    Id = newGauge.Tag.ToString(),
                    Type = ObjectType.Gauge3,
                    GaugeType = gaugeType,
                    Value = newGauge.Value
                };
                // After SetupObject, the three range starts are copied on their own; coming from
                // setupGauge they are 0, 63 and 87.
                newObj.SetupObject(newGauge);
                newObj.Range1From = newGauge.Range1From;
                newObj.Range2From = newGauge.Range2From;
                newObj.Range3From = newGauge.Range3From;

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
        /// with active dashboardObject create and generate a Gauge3 Control
        /// </summary>
        /// <param name="b"></param>
        /// <param name="o"></param>
        /// <returns></returns>
        internal UserControls.Gauge3 GetGauge(Dashboard.Gauge3 b, Helper o)
        {
            try
            {
                // Starts from a default control of the stored GaugeType at (50, 50), then overlays
                // the object's settings.
                var newGauge = setupGauge(o, b.GaugeType);

                b.SetDefaultValue(70, 20, 20, 2, 10, DBC1GaugePointerShape.Thumb);
                b.SetGauge(newGauge);

                //Werte aus Dashobjekt in das Control kopieren
                newGauge.Value = b.Value;
                // Value and the range starts are copied back explicitly, mirroring setupObject, so
                // a gauge keeps them across a round trip through its data object.
                newGauge.Range1From = b.Range1From;
                newGauge.Range2From = b.Range2From;
                newGauge.Range3From = b.Range3From;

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
        /// create a New Gauge3 Control
        /// </summary>
        /// <param name="o">Helper</param>
        /// <param name="gaugeType">Enums.GaugeTypes</param>
        /// <param name="pastePoint">x/y-coordinates if copy paste</param>
        /// <param name="bPaste">if copy paste</param>
        /// <returns>new Control-Object</returns>
        private UserControls.Gauge3 setupGauge(Helper o, Enums.GaugeTypes gaugeType, Point pastePoint = new Point(), bool bPaste = false)
        {

            try
            {
                // The XmlDocument is filled only by the three cases that load a layout resource.
                XmlDocument xDoc = new XmlDocument();
                UserControls.Gauge3 newGauge = new UserControls.Gauge3();

                // Every control gets a fresh GUID Tag; in Create, setupObject reuses it as the
                // data object's Id.
                newGauge.Tag = Guid.NewGuid().ToString();
                newGauge.Type = gaugeType;
                // Without bPaste, as when called from GetGauge, the control starts at (50, 50) and
                // Recreate moves it afterwards.
                newGauge.Location = new Point(bPaste ? pastePoint.X : 50, bPaste ? pastePoint.Y : 50);
                newGauge.Size = new Size(270, 170);


                #region value definitions

                //select c1Gauge3 - with description 
                newGauge.MinValue = 0;
                newGauge.MaxValue = 100;
                newGauge.CalcMinValue = 0;
                newGauge.CalcMaxValue = 100;
                newGauge.MinValue2 = 0;
                newGauge.MaxValue2 = 100;
                newGauge.CalcMinValue2 = 0;
                newGauge.CalcMaxValue2 = 100;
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
                newGauge.FontSize = 12;
                newGauge.Font_2Size = 15;
                newGauge.PointerLength = 65;
                newGauge.PointerLength1 = 65;
                newGauge.PointerLength2 = 65;
                newGauge.IntervalLabel = 20;
                newGauge.IntervalMarks1 = 20;
                newGauge.IntervalMarks2 = 2;
                newGauge.IntervalLabel2 = 20;
                newGauge.IntervalMarks1_2 = 20;
                newGauge.IntervalMarks2_2 = 2;
                // Three ascending range starts inside the 0 to 100 range; setupObject copies them
                // into the data object.
                newGauge.Range1From = 0;
                newGauge.Range2From = 63;
                newGauge.Range3From = 87;




                // Three types load an XML layout into c1Gauge1 and keep Value1 at 0;
                // GageDialGreyAS loads none and instead sets AddScale with Value1 10. Any other
                // GaugeTypes value keeps only the defaults above.
                switch (gaugeType)
                {
                    case Enums.GaugeTypes.GageDialGrey:
                        xDoc.LoadXml(Properties.Resources.c1Gauge3);
                        newGauge.c1Gauge1.Load(xDoc);
                        newGauge.Value1 = 0;
                        break;
                    case Enums.GaugeTypes.GageDialFullColor:
                        //select c1Gauge3 - with the colors from radial 06-white
                        xDoc.LoadXml(Properties.Resources.c1Gauge3_FullColor);
                        newGauge.c1Gauge1.Load(xDoc);
                        newGauge.Value1 = 0;
                        break;
                    case Enums.GaugeTypes.GageDialHalfColor:
                        //select c1Gauge3 - only 180°
                        xDoc.LoadXml(Properties.Resources.c1Gauge3_HalfColor);
                        newGauge.c1Gauge1.Load(xDoc);
                        newGauge.Value1 = 0;
                        break;
                    case Enums.GaugeTypes.GageDialGreyAS:
                        newGauge.AddScale = true;
                        newGauge.Value1 = 10;
                        break;

                }




                //values
                newGauge.Value = 0;
                // Value and Value2 are reset after the switch while Value1 is not, so
                // GageDialGreyAS keeps its 10.
                newGauge.Value2 = 0;
                #endregion





                //standard mouse events for movement and select
                newGauge.MouseMove += new MouseEventHandler(o.OnMouseMove);
                // All four handlers are methods of the Helper passed in, so moving, selecting and
                // focus are handled there.
                newGauge.MouseDown += new MouseEventHandler(o.OnMouseDown);
                newGauge.MouseUp += new MouseEventHandler(o.OnMouseUp);
                newGauge.GotFocus += new EventHandler(o.GotFocus);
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
