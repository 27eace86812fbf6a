/*
 * Creates, pastes, restores and deletes push buttons on a dashboard page, keeping each WinForms
 * button and its dashboard model object linked through a GUID held in the control's Tag and the
 * model's Id. Create places a control at a matched or paste location, builds the model from it,
 * registers both with the active page and panel, and records an undo step for new buttons.
 * Recreate puts a button back from a stored change, and GetButton builds a control from a saved
 * model. Every control gets its own context menu, whose function submenus are filled from the
 * dashboard's lists of curves, maps and user functions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using WinDashboard.Dashboard;
using WinDashboard.HelperControls;
using WinDashboard.PropertyForms;

using UserControl = WinDashboard.UserControls;
using DB = WinDashboard.Dashboard;
using WinDashboard.Properties;

namespace WinDashboard.SetControls
{
    class Button
    {
        /// <summary>
        /// With dashObjCopy set, the button is a paste of that object. When bClone is true, the new
        /// button is left unselected and the selection is not moved to it. Any exception shows an
        /// error box and returns null.
        /// </summary>
        internal UserControl.Button Create(Helper o, DB.Button dashObjCopy = null, bool bClone = false)
        {
            try
            {
                DB.Pages activePage = o.FindActivePage()[Global.StandardPanelListIndex];
                bool dashObjCopyExist = dashObjCopy != null;
                Point point = Functions.SetMatchedLocation(activePage, ObjectType.Button);
                // A paste lands at the source location moved by Global.pastePoint. For example, a
                // source at (40, 30) with a paste point of (10, 10) gives (50, 40). Without a
                // source, the location that SetMatchedLocation picks for the page is used.
                Point p = dashObjCopyExist ? Point.Add(dashObjCopy.Location, (Size)Global.pastePoint) : point;
                // bPaste is passed as true, so the control uses p instead of the default (50, 50).
                UserControl.Button mButton = setupButton(o, p, true);
                DB.Button button = setupObject(mButton);
                button.Selected = !bClone;

                UserControl.DBPanel activePanel = o.FindActivePanel()[Global.StandardPanelListIndex];
                if (dashObjCopy != null)
                {
                    // For a paste, the source object is copied into the new model before it is
                    // named, so the name is set for the copy rather than taken from the source.
                    dashObjCopy.Copy(ref button);
                    button.Update(mButton, dashObjCopyExist);
                    Functions.SetDashObjName(activePage, button);
                    // The model keeps positions in the panel's unscrolled space.
                    // AutoScrollPosition is negative when scrolled, so subtracting it adds the
                    // scroll offset. For example, a button shown at (50, 60) in a panel scrolled
                    // down 100 pixels, which gives (0, -100), is stored as (50, 160).
                    button.Location -= new Size(activePanel.AutoScrollPosition);
                }
                else
                {
                    // For a new button, scrolling is reset to the origin first, so the displayed
                    // location and the stored location are the same and need no shift.
                    activePanel.AutoScrollPosition = new Point(0, 0);
                    Global.selectionType = HelperControls.Enums.SelectionType.Create;
                    Functions.SetDashObjName(activePage, button);
                    // Only new buttons record an undo entry here; pasted ones do not.
                    Global.ActivePage.UnDoObject.InsertUndoRedo(
                        button,
                        activePage.Id,
                        mButton.Tag.ToString());
                }
                // A node is created only when Global.bBoundVisible is set and the button has no
                // ParameterNumber.
                if (Global.bBoundVisible && button.ParameterNumber is null)
                    o.CurrentForm.CreateNode(button.Id, button.Name, button.Type.ToString());
                activePage.Buttons.Add(button);
                activePage.ZOrderDisplay.Add(button.Id);
                activePage.ControlNames.Add(button.ControlName);

                activePanel.Controls.Add(mButton);
                mButton.BackColor = System.Drawing.SystemColors.Control;
                mButton.BringToFront();
                mButton.Focus();
                // Clones keep the current selection; only non-clone buttons become the selection.
                if (!bClone)
                    o.SetSelection(mButton);
                activePanel.Update();
                return mButton;
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }

        /// <summary>
        /// Restores a button from an undo or redo change. The control is always built and returned,
        /// but it is added to the page lists and the panel only when the panel being shown belongs
        /// to the change's page. Any exception shows an error box and returns null.
        /// </summary>
        internal Control Recreate(Helper o, DashObjectChange dashObjChange)
        {
            try
            {
                UserControl.DBPanel activePanel = o.FindActivePanel()[Global.StandardPanelListIndex];
                DB.Button button = (DB.Button)dashObjChange.dashObject;
                button.Location = button.Location;

                UserControl.Button mButton = GetButton(button, o);
                // This is the reverse of the shift in Create: adding the negative scroll position
                // turns a stored (50, 160) back into (50, 60) on screen when the panel is scrolled
                // down 100 pixels.
                mButton.Location = Point.Add(button.Location, (Size)activePanel.AutoScrollPosition);

                // The restored button comes back unselected.
                button.Selected = false;
                DB.Pages activePage = Global.MainDashboard.PageList.Where(
                 x => x.Id == dashObjChange.pageId
                 ).FirstOrDefault();
                if (activePanel.Tag.ToString() == dashObjChange.pageId)
                {
                    activePage.Buttons.Add(button);
                    activePage.ZOrderDisplay.Add(button.Id);
                    activePage.ControlNames.Add(button.ControlName);
                    if (Global.bBoundVisible && button.ParameterNumber is null)
                        o.CurrentForm.CreateNode(button.Id, button.Name, button.Type.ToString());
                    activePanel.Controls.Add(mButton);
                    mButton.BringToFront();
                    activePanel.Update();
                }
                return mButton;
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }

        /// <summary>
        /// Builds the menu top to bottom: a bold title item, the front and back commands, delete,
        /// cut, copy and paste, align, three sidebar actions with function submenus, conditions and
        /// properties, with separators between the groups. Each call makes a new DBMenuStrip bound
        /// to the helper, so each button's menu has its own handler object.
        /// </summary>
        private ContextMenuStrip createContextMenuStrip(Helper o)
        {
            ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
            ToolStripMenuItem tsitem;
            ToolStripSeparator tsSep;
            DBMenuStrip ms = new DBMenuStrip(o);

            tsitem = new ToolStripMenuItem
            {
                Text = Resources.Button,
            };
            tsitem.Font = new Font(tsitem.Font.FontFamily, tsitem.Font.Size, System.Drawing.FontStyle.Bold);
            contextMenuStrip.Items.Add(tsitem);

            tsSep = new ToolStripSeparator();
            contextMenuStrip.Items.Add(tsSep);

            ms.MenuFrontBack(tsitem, ref contextMenuStrip);
            tsSep = new ToolStripSeparator();
            contextMenuStrip.Items.Add(tsSep);

            ms.MenuDeleteCutCopyPaste(tsitem, ref contextMenuStrip);
            ms.MenuAlign(tsitem, ref contextMenuStrip);
            tsSep = new ToolStripSeparator();
            contextMenuStrip.Items.Add(tsSep);

            // These menu items differ only by Text and Tag and share the same OnMenuClick handler,
            // so the SidebarType in Tag is what sets them apart.
            tsitem = new ToolStripMenuItem
            {
                Text = Global.sLanguage[204],
                Tag = PropertyForms.Enums.SidebarType.CurveTime
            };
            tsitem.Click += new EventHandler(ms.OnMenuClick);
            contextMenuStrip.Items.Add(tsitem);

            tsitem = new ToolStripMenuItem
            {
                Text = Global.sLanguage[742],
                Tag = PropertyForms.Enums.SidebarType.Reset,
            };
            tsitem.Click += new EventHandler(ms.OnMenuClick);
            contextMenuStrip.Items.Add(tsitem);

            tsitem = new ToolStripMenuItem
            {
                Text = Global.sLanguage[862],
                Tag = PropertyForms.Enums.SidebarType.AssignFunction,
            };
            tsitem.Click += new EventHandler(ms.OnMenuClick);
            contextMenuStrip.Items.Add(tsitem);
            // The assign items get submenus of curve, map or user function names, and each is
            // disabled when its list is empty.
            createSubMenu(tsitem, o, DB.Enums.FunctionType.Curve);

            tsitem = new ToolStripMenuItem
            {
                Text = Global.sLanguage[863],
                Tag = PropertyForms.Enums.SidebarType.AssignMap,
            };
            tsitem.Click += new EventHandler(ms.OnMenuClick);
            contextMenuStrip.Items.Add(tsitem);
            createSubMenu(tsitem, o, DB.Enums.FunctionType.Map);

            tsitem = new ToolStripMenuItem
            {
                Text = Global.sLanguage[1567],
                Tag = PropertyForms.Enums.SidebarType.AssignUserFunction,
            };
            tsitem.Click += new EventHandler(ms.OnMenuClick);
            contextMenuStrip.Items.Add(tsitem);
            createSubMenu(tsitem, o, DB.Enums.FunctionType.UserFunction);

            tsSep = new ToolStripSeparator();
            contextMenuStrip.Items.Add(tsSep);

            ms.MenuConditions(tsitem, ref contextMenuStrip);
            tsSep = new ToolStripSeparator();
            contextMenuStrip.Items.Add(tsSep);

            ms.MenuProperties(tsitem, ref contextMenuStrip);

            contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(ms.OnSubMenuOpening);
            return contextMenuStrip;
        }

        /// <summary>
        /// If the control is on no dashboard panel, nothing happens. The page is found from the
        /// panel's Tag and the model from the control's Tag. The control is removed, then the
        /// model, and RemoveAllReferences clears the rest. Exceptions end in an error box.
        /// </summary>
        internal static void Delete(UserControl.Button obj, Helper o)
        {
            try
            {
                UserControl.DBPanel activePanel = Functions.FindPanelOfControl(obj);
                if (activePanel == null)
                    return;
                DB.Pages activePage = Global.MainDashboard.PageList.Where(n => n.Id == activePanel.Tag.ToString()).FirstOrDefault();
                DB.Button button = activePage.Buttons.Where(i => i.Id == obj.Tag.ToString()).FirstOrDefault();
                activePanel.Controls.Remove(obj);

                activePage.Buttons.Remove(button);
                o.RemoveAllReferences(button, activePanel, activePage);
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
            }
        }

        private DB.Button setupObject(UserControl.Button newTb)
        {
            try
            {
                // FontSize is read from the control's font, and the display text is fixed to
                // "Button".
                DB.Button db = new DB.Button
                {
                    Id = newTb.Tag.ToString(),
                    Type = ObjectType.Button,
                    FontSize = newTb.Font.Size,
                    Location = newTb.Location,
                    Size = newTb.Size,
                    Selected = true,
                    English = "Button",
                };
                // An empty trace list is replaced with 20 empty-string slots, and the monitor list
                // below is filled the same way, so both always start with 20 entries.
                if (db.TraceParams.Count == 0)
                {
                    db.TraceParams = new ParameterCollection();
                    for (int i = 0; i < 20; i++)
                        db.TraceParams.Add(string.Empty);
                }
                if (db.MonitorParams.Count == 0)
                {
                    db.MonitorParams = new ParameterCollection();
                    for (int i = 0; i < 20; i++)
                        db.MonitorParams.Add(string.Empty);
                }
                return db;
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }

        /// <summary>
        /// Builds a control from a saved model. Collections missing from the model are created on
        /// it, so a loaded object ends up with 20-slot trace and monitor lists and an empty value
        /// list. Exceptions show an error box and return null.
        /// </summary>
        internal UserControl.Button GetButton(DB.Button b, Helper o)
        {
            try
            {
                // setupButton is called without a paste point, so the default (50, 50) location
                // and the new GUID are overwritten from the model just below.
                UserControl.Button mButton = setupButton(o);
                mButton.Tag = b.Id;
                mButton.Location = b.Location;
                mButton.Size = b.Size;
                if (b.TraceParams == null)
                {
                    b.TraceParams = new ParameterCollection();
                    for (int i = 0; i < 20; i++)
                        b.TraceParams.Add(string.Empty);
                }
                if (b.MonitorParams == null)
                {
                    b.MonitorParams = new ParameterCollection();
                    for (int i = 0; i < 20; i++)
                        b.MonitorParams.Add(string.Empty);
                }
                if (b.parametersValues == null)
                    b.parametersValues = new List<(int handle, double value)>();
                // The caption comes from the model through Translation.GetCaption rather than from
                // a stored Text.
                mButton.Text = Translation.GetCaption(b);
                mButton.Font = new Font("Microsoft Sans Serif", b.FontSize);
                // Only buttons bound to SetParameterValue depend on full access; all others stay
                // enabled.
                if (b.FuncName == DB.Enums.FunctionName.SetParameterValue.ToString())
                    mButton.Enabled = Global.bFullAccess;
                b.SetTooltip(mButton, o.CurrentForm);
                if (b.FuncNameDisplay != null)
                {
                    // Submenu items are named after their function, so a search by Name through
                    // all drop-down levels finds the assigned function and puts a check mark on
                    // it.
                    ToolStripMenuItem activeTsi = (ToolStripMenuItem)mButton.ContextMenuStrip.Items.Find(b.FuncNameDisplay, true).FirstOrDefault();
                    if (activeTsi != null)
                        activeTsi.Checked = true;
                }
                return mButton;
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }

        private UserControl.Button setupButton(
            Helper o,
            Point pastePoint = default(Point),
            bool bPaste = false)
        {
            try
            {
                // Defaults are 100 by 20 pixels, "Button" in 9 pt Microsoft Sans Serif, at (50,
                // 50) unless bPaste gives a location.
                UserControl.Button mButton = new UserControl.Button
                {
                    Tag = Guid.NewGuid().ToString(),
                    Location = new Point(bPaste ? pastePoint.X : 50, bPaste ? pastePoint.Y : 50),
                    FlatStyle = FlatStyle.Standard,
                    VisualStyleBaseStyle = C1.Win.C1Input.VisualStyle.Office2010Black,
                    UseVisualStyleBackColor = true,
                    Size = new Size(100, 20),
                    Text = "Button",
                    Font = new Font("Microsoft Sans Serif", 9)
                };
                mButton.MouseMove += new MouseEventHandler(o.OnMouseMove);
                mButton.MouseDown += new MouseEventHandler(o.OnMouseDown);
                mButton.MouseUp += new MouseEventHandler(o.OnMouseUp);
                // Besides mouse dragging events, Click is sent to the helper's ButtonClick, and
                // unlike bulbs and charts the menu is attached whatever the edit mode.
                mButton.Click += new EventHandler(o.ButtonClick);
                mButton.ContextMenuStrip = createContextMenuStrip(o);
                return mButton;
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }

        /// <summary>
        /// The function type picks one of three lists; only the matching if-branch runs.
        /// </summary>
        private void createSubMenu(ToolStripMenuItem parentMenu, Helper o, DB.Enums.FunctionType functionType)
        {
            try
            {
                UserFunctions um = new UserFunctions();
                DBMenuStrip ms = new DBMenuStrip(o);
                // MakeFuncNamesList must run before um.FunctionNames is read in the user function
                // branch.
                um.MakeFuncNamesList();
                ToolStripMenuItem sub;

                if (functionType == DB.Enums.FunctionType.Curve)
                {

                    parentMenu.Enabled = Global.MainParameters.FunctionNamesCurve.Count == 0 ? false : true;
                    foreach (var cur in Global.MainParameters.FunctionNamesCurve)
                    {
                        // Curve and map entries are "name;tag" strings split at the first
                        // semicolon. For example, "A;B" gives Text and Name "A" and Tag "B". An
                        // entry without a semicolon makes IndexOf return -1, so Substring throws,
                        // the catch shows an error box and the remaining entries are skipped.
                        sub = new ToolStripMenuItem
                        {
                            Text = cur.Substring(0, cur.IndexOf(";")),
                            Tag = cur.Substring(cur.IndexOf(";") + 1, cur.Length - cur.IndexOf(";") - 1),
                            Name = cur.Substring(0, cur.IndexOf(";")),
                        };
                        sub.Click += new EventHandler(ms.OnSubMenuClick);
                        parentMenu.DropDownItems.Add(sub);
                    }
                }
                if (functionType == DB.Enums.FunctionType.Map)
                {
                    parentMenu.Enabled = Global.MainParameters.FunctionNamesMap.Count == 0 ? false : true;

                    foreach (var mp in Global.MainParameters.FunctionNamesMap)
                    {
                        sub = new ToolStripMenuItem
                        {
                            Text = mp.Substring(0, mp.IndexOf(";")),
                            Tag = mp.Substring(mp.IndexOf(";") + 1, mp.Length - mp.IndexOf(";") - 1),
                            Name = mp.Substring(0, mp.IndexOf(";"))
                        };
                        sub.Click += new EventHandler(ms.OnSubMenuClick);
                        parentMenu.DropDownItems.Add(sub);
                    }
                }
                if (functionType == DB.Enums.FunctionType.UserFunction)
                {
                    parentMenu.Enabled = um.FunctionNames.Count == 0 ? false : true;
                    foreach (var fn in um.FunctionNames)
                    {
                        // User functions carry no tag part, so Tag is an empty string and only the
                        // name is used.
                        sub = new ToolStripMenuItem
                        {
                            Text = fn,
                            Name = fn,
                            Tag = "",
                        };
                        sub.Click += new EventHandler(ms.OnSubMenuClick);
                        parentMenu.DropDownItems.Add(sub);
                    }
                }
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
            }
        }
    }
}
