/*
 * Creates, rebuilds and removes list box controls on the active dashboard page, pairing each
 * WinForms ListBox with a Dashboard.Listbox model through the shared Tag/Id. Create builds a
 * placeholder through setupListbox, derives the model with setupObject, and either copies a pasted
 * source or records an undo entry. It then registers the model in the page's Listboxes,
 * ZOrderDisplay and ControlNames. When Global.bBoundVisible is set, models without a
 * ParameterNumber also get a node on the form. Recreate and GetList rebuild a control from a
 * stored model, re-registering any attached parameter. The selection mode follows edit mode and
 * the model's Enabled state, and Delete removes the control, the model and the helper-tracked
 * references.
 */
using HwParameters;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using WinDashboard.HelperControls.Enums;
using WinDashboard.Properties;
using WinDashboard.UserControls;

namespace WinDashboard.SetControls
{
    class Listbox
    {
        /// <summary>
        /// Returns the new list box, or null if any step throws. A non-null dashObjCopy makes this
        /// a paste placed at the source location plus Global.pastePoint; bClone skips making it the
        /// current selection.
        /// </summary>
        internal ListBox Create(Helper o, Dashboard.Listbox dashObjCopy = null, bool bClone = false)
        {
            try
            {
                Pages activePanel = o.FindActivePage()[Global.StandardPanelListIndex];
                bool bPaste = dashObjCopy != null;
                DashboardForm thisCurrentForm = o.CurrentForm;
                Point point = Functions.SetMatchedLocation(activePanel, ObjectType.Listbox);
                Point pastePoint = bPaste ? Point.Add(dashObjCopy.Location, (Size)Global.pastePoint) : point;
                // bPaste is passed as true in both cases, so the matched or pasted point always
                // replaces the (50,50) default.
                ListBox newDummy = setupListbox(o, pastePoint, true);
                Dashboard.Listbox dashObj = setupObject(newDummy);
                DBPanel tabPage = o.FindActivePanel()[Global.StandardPanelListIndex];
                //
                // check if back copy
                //
                if (dashObjCopy != null)
                {
                    dashObjCopy.Copy(ref dashObj);
                    dashObj.Update(newDummy, bPaste);
                    Functions.SetDashObjName(activePanel, dashObj);
                    // Converts panel coordinates to scroll-independent ones; with
                    // AutoScrollPosition (0,-200), a box at (50,70) is stored as (50,270).
                    dashObj.Location = dashObj.Location - new Size(tabPage.AutoScrollPosition);
                }
                else
                {
                    // Scrolling to the origin lets the unconverted location stand as the stored
                    // one.
                    tabPage.AutoScrollPosition = new Point(0, 0);
                    Global.selectionType = SelectionType.Create;
                    Functions.SetDashObjName(activePanel, dashObj);
                    Global.ActivePage.UnDoObject.InsertUndoRedo(dashObj, activePanel.Id, newDummy.Tag.ToString());
                }
                // The form node is only created while bound objects are shown and the list box has
                // no ParameterNumber yet.
                if (Global.bBoundVisible && dashObj.ParameterNumber == null)
                {
                    thisCurrentForm.CreateNode(dashObj.Id, dashObj.Name, dashObj.Type.ToString());
                }
                // A freshly placed list box allows no item selection, matching what GetList does
                // in edit mode.
                newDummy.SelectionMode = SelectionMode.None;
                //
                // Add to activePage
                //
                activePanel.Listboxes.Add(dashObj);
                activePanel.ZOrderDisplay.Add(dashObj.Id);
                activePanel.ControlNames.Add(dashObj.ControlName);

                Global.wSearchMask = 1;
                //
                // Add control to DBPanel
                //
                tabPage.Controls.Add(newDummy);
                newDummy.BringToFront();
                newDummy.Focus();
                // Unlike lines, the list box is focused before being selected, and clones keep the
                // existing selection.
                if (!bClone)
                {
                    o.SetSelection(newDummy);
                }
                tabPage.Update();
                return newDummy;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }
        /// <summary>
        /// Rebuilds a list box from the model in a DashObjectChange. The page lists, the parameter
        /// registration, the form node and the panel are only touched when the active panel shows
        /// the change's page; otherwise the control is returned unattached.
        /// </summary>
        internal Control Recreate(Helper o, DashObjectChange dashObjChange)
        {
            try
            {
                DBPanel tabPage = o.FindActivePanel()[Global.StandardPanelListIndex];
                Dashboard.Listbox dashObj = (Dashboard.Listbox)dashObjChange.dashObject;
                ListBox mObjMulti = this.GetList(dashObj, o);
                // Inverse of the conversion in Create: a stored (50,270) with AutoScrollPosition
                // (0,-200) is placed at (50,70).
                mObjMulti.Location = Point.Add(dashObj.Location, (Size)tabPage.AutoScrollPosition);
                Pages activePage = Global.MainDashboard.PageList.Where(x => x.Id == dashObjChange.pageId).FirstOrDefault();
                if (tabPage.Tag.ToString() == dashObjChange.pageId)
                {
                    activePage.Listboxes.Add(dashObj);
                    activePage.ZOrderDisplay.Add(dashObj.Id);
                    activePage.ControlNames.Add(dashObj.ControlName);
                    // A restored list box may carry a parameter, which has to be registered again
                    // with the page and with the global parameter set at standard priority.
                    if (!(dashObj.Parameter is null))
                    {
                        activePage.AddParams(dashObj.Parameter.lNumber);
                        Global.MainParameters.ActivePageParametersAdd(activePage.Id, dashObj.Parameter.CopyLight(priorityType.Standart));
                    }
                    // Uses the same condition as Create, so a restored list box without a
                    // ParameterNumber gets its form node back.
                    if (Global.bBoundVisible && dashObj.ParameterNumber == null)
                    {
                        o.CurrentForm.CreateNode(dashObj.Id, dashObj.Name, dashObj.Type.ToString());
                    }
                    tabPage.Controls.Add(mObjMulti);
                    mObjMulti.BringToFront();
                    tabPage.Update();
                    tabPage.ScrollControlIntoView(mObjMulti);
                }
                return mObjMulti;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }
        /// <summary>
        /// Builds the right-click menu: a bold title item from Resources.Listbox, then
        /// separator-divided groups for front/back, delete/cut/copy/paste plus align, conditions,
        /// and properties. The title item is passed to every DBMenuStrip builder.
        /// </summary>
        private ContextMenuStrip createContextMenuStrip(Helper o)
        {
            DBMenuStrip mDBMenuStrip = new DBMenuStrip(o);
            ContextMenuStrip mContextMenuStrip = new ContextMenuStrip();
            ToolStripMenuItem mControlsToolStripMenuItem = new ToolStripMenuItem();
            mControlsToolStripMenuItem.Text = Resources.Listbox;
            mControlsToolStripMenuItem.Font = new Font(mControlsToolStripMenuItem.Font.FontFamily,
                mControlsToolStripMenuItem.Font.Size, FontStyle.Bold);
            mContextMenuStrip.Items.Add(mControlsToolStripMenuItem);
            var menuItemBreak = new ToolStripSeparator();
            mContextMenuStrip.Items.Add(menuItemBreak);
            mDBMenuStrip.MenuFrontBack(mControlsToolStripMenuItem, ref mContextMenuStrip);
            menuItemBreak = new ToolStripSeparator();
            mContextMenuStrip.Items.Add(menuItemBreak);
            mDBMenuStrip.MenuDeleteCutCopyPaste(mControlsToolStripMenuItem, ref mContextMenuStrip);
            mDBMenuStrip.MenuAlign(mControlsToolStripMenuItem, ref mContextMenuStrip);
            menuItemBreak = new ToolStripSeparator();
            mContextMenuStrip.Items.Add(menuItemBreak);
            mDBMenuStrip.MenuConditions(mControlsToolStripMenuItem, ref mContextMenuStrip);
            menuItemBreak = new ToolStripSeparator();
            mContextMenuStrip.Items.Add(menuItemBreak);
            mDBMenuStrip.MenuProperties(mControlsToolStripMenuItem, ref mContextMenuStrip);
            //
            // Add event for when the context menur item being open
            //
            mContextMenuStrip.Opening += mDBMenuStrip.OnSubMenuOpening;
            return mContextMenuStrip;
        }
        //
        // Delete the Listbox
        //
        internal static void Delete(ListBox obj, Helper o)
        {
            try
            {
                // A list box that is not inside any DBPanel is left untouched.
                DBPanel mDBPanel = Functions.FindPanelOfControl(obj);
                if (mDBPanel == null)
                {
                    return;
                }
                // The page is matched through the panel's Tag and the model through the control's
                // Tag.
                Pages mActivePage = Global.MainDashboard.PageList.Where(n => n.Id == mDBPanel.Tag.ToString())
                    .FirstOrDefault();
                Dashboard.Listbox mRemoveItem = mActivePage.Listboxes.Where(i => i.Id == obj.Tag.ToString()).FirstOrDefault();
                //
                // Remove the control from the Panel
                //
                mDBPanel.Controls.Remove(obj);
                //
                // Remove item from ListboxList
                //
                mActivePage.Listboxes.Remove(mRemoveItem);
                //
                // Remove all related objects from the ZOrderDisplay
                //
                o.RemoveAllReferences(mRemoveItem, mDBPanel, mActivePage);
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }
        /// <summary>
        /// The model takes its Id from the control's Tag and its FontSize from the control, so a
        /// box built by setupListbox starts with FontSize 9; Key starts at 0.
        /// </summary>
        private Dashboard.Listbox setupObject(ListBox newList)
        {
            try
            {
                Dashboard.Listbox mListbox = new Dashboard.Listbox
                {
                    Id = newList.Tag.ToString(),
                    Type = ObjectType.Listbox,
                    Key = 0,
                    Location = newList.Location,
                    Size = newList.Size,
                    FontSize = newList.Font.Size,
                };
                return mListbox;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }
        //
        // Inflate the dummy with the data from the dashObject
        //
        internal ListBox GetList(Dashboard.Listbox b, Helper o)
        {
            try
            {
                // setupListbox supplies a fresh Guid and default geometry; the stored Id, location
                // and size replace them so the control matches the model.
                ListBox mObj = setupListbox(o);
                mObj.Tag = b.Id;
                mObj.Location = b.Location;
                mObj.Size = b.Size;
                // Only the font size is taken from the model; the family is always Microsoft Sans
                // Serif.
                mObj.Font = new Font("Microsoft Sans Serif", b.FontSize);
                mObj.BackColor = Color.White;
                // The model applies its own list data to the control here, before the selection
                // mode is chosen.
                b.SetList(mObj);
                // In edit mode items can never be selected. Otherwise the model decides Enabled,
                // and a disabled box also gets SelectionMode.None.
                if (Global.IsEditMode)
                {
                    mObj.SelectionMode = SelectionMode.None;
                }
                else
                {
                    mObj.Enabled = b.Enabled();
                    mObj.SelectionMode = mObj.Enabled ? SelectionMode.One : SelectionMode.None;
                }
                b.SetTooltip(mObj, o.CurrentForm);
                return mObj;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }
        //
        // Set up the dummy for new object
        //
        private ListBox setupListbox(Helper o, Point pastePoint = new Point(), bool bPaste = false)
        {
            try
            {
                // New list boxes get a fresh Guid as Tag, a 200x200 size and a 9 pt font; they
                // start at (50,50) unless bPaste supplies pastePoint.
                ListBox mList = new ListBox
                {
                    Tag = Guid.NewGuid().ToString(),
                };
                mList.Location = new Point(bPaste ? pastePoint.X : 50, bPaste ? pastePoint.Y : 50);
                mList.Size = new Size(200, 200);
                mList.Font = new Font("Microsoft Sans Serif", 9f);
                // Turning off IntegralHeight keeps the exact stored height instead of letting
                // WinForms shrink the box to a whole number of items.
                mList.IntegralHeight = false;

                mList.MouseMove += o.OnMouseMove;
                mList.MouseDown += o.OnMouseDown;
                mList.MouseUp += o.OnMouseUp;
                mList.GotFocus += o.GotFocus;
                // Selection changes go to the helper.
                mList.SelectedValueChanged += o.ListboxSelectionChanged;
                mList.ContextMenuStrip = createContextMenuStrip(o);
                return mList;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }
    }
}
