/*
 * Keeps the dashboard form's controls, ribbon buttons and tree view in step with the dashboard
 * model. RefreshControls walks the tab pages of both docking tabs and matches each page to a Pages
 * entry by its Tag. It then sets each control's Enabled, AutoCheck, selection mode and bulb state
 * from Global.IsEditMode and the matching DashObject. The ribbon click handlers forward copy, cut,
 * undo and redo to shared form members. Undo and Redo act on the UnDoObject of Global.ActivePage,
 * and UnDoObject_EnableDisableUndoRedoFeature copies that object's undo and redo availability into
 * two ribbon buttons. FillTree adds a treeView1 node per page with a child for each object that
 * passes a per-type filter, and DeleteNode removes such a child and drops the page node once it is
 * empty.
 */
using C1.Win.C1Command;
using C1.Win.C1Ribbon;
using HwParameters;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using WinDashboard.Properties;
using WinDashboard.UserControls;
using Enums = WinDashboard.Dashboard.Enums;
using Combobox = WinDashboard.Dashboard.Combobox;
using Gauge1 = WinDashboard.Dashboard.Gauge1;
using Gauge10 = WinDashboard.Dashboard.Gauge10;
using Gauge2 = WinDashboard.Dashboard.Gauge2;
using Gauge3 = WinDashboard.Dashboard.Gauge3;
using Gauge4 = WinDashboard.Dashboard.Gauge4;
using Gauge5 = WinDashboard.Dashboard.Gauge5;
using Gauge6 = WinDashboard.Dashboard.Gauge6;
using Gauge7 = WinDashboard.Dashboard.Gauge7;
using Gauge9 = WinDashboard.Dashboard.Gauge9;
using LNLcontainer = WinDashboard.Dashboard.LNLcontainer;
using LTLcontainer = WinDashboard.Dashboard.LTLcontainer;

namespace WinDashboard
{
    public partial class DashboardForm : System.Windows.Forms.Form
    {
        #region Keep Changes
        //==========================================================================================
        void RefreshControls()
        {
            // One try covers the loops over both docking tabs, so the first exception from any
            // control stops the whole refresh and leaves every later control, on either tab, as it
            // was.
            try
            {
                foreach (C1DockingTabPage tp in c1DockingTab1.TabPages)
                {
                    // Tab pages without a Tag are skipped entirely, including the focus checks
                    // below.
                    if (tp.Tag != null)
                    {
                        // The Tag string is matched against Pages.Id. FirstOrDefault yields null
                        // when no page matches, and page is used below without a check, so every
                        // tagged tab needs a page with that Id.
                        Dashboard.Pages page = Global.MainDashboard.PageList.Where(m => m.Id == tp.Tag.ToString()).FirstOrDefault();
                        // Only the controls of the tab page's first child are visited, so each tab
                        // page is expected to host one container that holds its dashboard
                        // controls.
                        foreach (Control c in tp.Controls[0].Controls)
                        {
                            // In edit mode the edit-mode properties are applied before Refresh and
                            // before the rules below, which then override Enabled again for the
                            // listed control types.
                            if (Global.IsEditMode)
                            {
                                Conditions.SetPropertyEditMode(page, c);
                            }
                            if (tp.Tag == null) { return; }
                            c.Refresh();
                            // Check boxes, OnOff, BulbImage and ListBox controls take their state
                            // from the model object whose Id equals the control's Tag on this
                            // page.
                            if (c.GetType() == typeof(C1.Win.C1Input.C1CheckBox) ||
                                    c.GetType() == typeof(UserControls.OnOff) ||
                                    c.GetType() == typeof(UserControls.BulbImage) ||
                                    c.GetType() == typeof(System.Windows.Forms.ListBox))
                            {
                                DashObject temp = Functions.GetDashObjectbyId(c.Tag.ToString(), page);
                                // AutoCheck is off in edit mode, so a click on the check box does
                                // not toggle its checked state while the layout is being edited.
                                if (c.GetType() == typeof(C1.Win.C1Input.C1CheckBox))
                                {
                                    ((C1.Win.C1Input.C1CheckBox)c).AutoCheck = !Global.IsEditMode;
                                }
                                // In edit mode every control of these types is enabled, while a
                                // ListBox gets SelectionMode.None so none of its items can be
                                // selected.
                                if (Global.IsEditMode)
                                {
                                    c.Enabled = true;
                                    if (c.GetType() == typeof(System.Windows.Forms.ListBox))
                                    {
                                        ((System.Windows.Forms.ListBox)c).SelectionMode = SelectionMode.None;
                                    }
                                }
                                else
                                {
                                    // Outside edit mode Enabled comes from the model's Enabled(),
                                    // and a ListBox accepts one selection only if it ended up
                                    // enabled. A BulbImage also copies On from the model, so the
                                    // object found for it must be a Dashboard.BulbImage.
                                    c.Enabled = temp.Enabled();
                                    if (c.GetType() == typeof(System.Windows.Forms.ListBox))
                                    {
                                        ((System.Windows.Forms.ListBox)c).SelectionMode = c.Enabled ? SelectionMode.One : SelectionMode.None;
                                    }
                                    else if (c.GetType() == typeof(UserControls.BulbImage))
                                    {
                                        ((UserControls.BulbImage)c).On = ((Dashboard.BulbImage)temp).On;
                                    }
                                }
                            }
                            else if (c.GetType() == typeof(UserControls.Button))
                            {
                                // Only buttons whose model FuncName equals the SetParameterValue
                                // name are handled here; other buttons keep whatever Enabled state
                                // they already had.
                                if (((Dashboard.Button)Functions.GetDashObjectbyId(c.Tag.ToString(), page)).FuncName == Enums.FunctionName.SetParameterValue.ToString())
                                {
                                    if (Global.IsEditMode)
                                    {
                                        c.Enabled = true;
                                    }
                                    else
                                    {
                                        // Outside edit mode such a button is usable only when
                                        // Global.bFullAccess is set.
                                        c.Enabled = Global.bFullAccess;
                                    }
                                }
                            }
                        }
                        // The tab page gets focus when it is the selected tab, and again when its
                        // page model is marked Selected, so Focus can be called twice for one
                        // page.
                        if (tp.IsSelected)
                        {
                            tp.Focus();
                        }
                        if (page.Selected)
                        {
                            tp.Focus();
                        }
                    }
                }
                // The second docking tab follows the same pattern but also covers text boxes and
                // labels. Outside edit mode, Enabled comes from the bound parameter rather than
                // from the model's Enabled().
                foreach (C1DockingTabPage tp in c1DockingTab2.TabPages)
                {
                    if (tp.Tag == null)
                        continue;
                    foreach (Control c in tp.Controls[0].Controls)
                    {
                        Dashboard.Pages page = Global.MainDashboard.PageList.Where(m => m.Id == tp.Tag.ToString()).FirstOrDefault();
                        if (Global.IsEditMode)
                        {
                            Conditions.SetPropertyEditMode(page, c);
                        }
                        c.Refresh();

                        // ParameterTextBox and Label join the types handled on the first tab;
                        // every other control here only gets the edit-mode properties and Refresh.
                        if (c.GetType() == typeof(UserControls.ParameterTextBox) ||
                            c.GetType() == typeof(UserControls.Label) ||
                            c.GetType() == typeof(C1.Win.C1Input.C1CheckBox) ||
                            c.GetType() == typeof(UserControls.OnOff) ||
                            c.GetType() == typeof(UserControls.BulbImage) ||
                            c.GetType() == typeof(System.Windows.Forms.ListBox) )
                        {
                            DashObject d = Functions.GetDashObjectbyId(c.Tag.ToString(), page);

                            // As on the first tab, AutoCheck is off in edit mode so clicks do not
                            // toggle the check box.
                            if (c.GetType() == typeof(C1.Win.C1Input.C1CheckBox))
                            {
                                ((C1.Win.C1Input.C1CheckBox)c).AutoCheck = !Global.IsEditMode;
                            }
                            if (Global.IsEditMode)
                            {
                                c.Enabled = true;
                                if (c.GetType() == typeof(System.Windows.Forms.ListBox))
                                {
                                    ((System.Windows.Forms.ListBox)c).SelectionMode = SelectionMode.None;
                                }
                            }
                            else
                            {
                                // Outside edit mode an object with no Parameter is left alone, so
                                // its control keeps its current Enabled value and selection mode.
                                if (d.Parameter != null)
                                {
                                    // The test is on the model type, so the cast of c assumes a
                                    // Dashboard.BulbImage is always shown by a
                                    // UserControls.BulbImage control.
                                    if (d.GetType() == typeof(Dashboard.BulbImage))
                                    {
                                        ((UserControls.BulbImage)c).On = ((Dashboard.BulbImage)d).On;
                                    }

                                    // When the parameter's number is not in Global.MainParameters,
                                    // the control is disabled and a ListBox loses selection.
                                    if (!Global.MainParameters.NumberExist(d.Parameter.lNumber))
                                    {
                                        c.Enabled = false;
                                        if (c.GetType() == typeof(System.Windows.Forms.ListBox))
                                        {
                                            ((System.Windows.Forms.ListBox)c).SelectionMode = SelectionMode.None;
                                        }
                                    }
                                    else
                                    {
                                        // With wListNumber 1 the control is disabled, except that
                                        // a Label keeps its current Enabled value; any other list
                                        // number enables it. For example, a ParameterTextBox on a
                                        // parameter with wListNumber 1 becomes disabled, while
                                        // wListNumber 2 enables it and gives a ListBox
                                        // SelectionMode.One.
                                        if (d.Parameter.wListNumber == 1)
                                        {
                                            if (d.GetType() != typeof(Dashboard.Label))
                                            {
                                                c.Enabled = false;
                                            }
                                            if (c.GetType() == typeof(System.Windows.Forms.ListBox))
                                            {
                                                ((System.Windows.Forms.ListBox)c).SelectionMode = SelectionMode.None;
                                            }
                                        }
                                        else
                                        {
                                            c.Enabled = true;
                                            if (c.GetType() == typeof(System.Windows.Forms.ListBox))
                                            {
                                                ((System.Windows.Forms.ListBox)c).SelectionMode = SelectionMode.One;
                                            }
                                        }
                                    }
                                }
                            }
                            // Unlike the first tab, focus here depends only on the page model's
                            // Selected flag and is set each time a listed control type is reached.
                            // A selected page with none of those types is not focused.
                            if (page.Selected)
                            {
                                tp.Focus();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from either loop ends up here and is shown through
                // Global.ErrorMessageBox, not thrown to the caller.
                Global.ErrorMessageBox(e);
            }
        }
        //==========================================================================================
        private void RibbonSplitButton6_Click(object sender, EventArgs e)
        {
            // This split button and RibbonButton62 pass identical arguments to CopyObject, so both
            // run the same copy.
            o.CopyObject(null, false, false, false);
        }
        //==========================================================================================
        private void RibbonButton62_Click(object sender, EventArgs e)
        {
            // Copy
            o.CopyObject(null, false, false, false);
        }
        //==========================================================================================
        private void RibbonButton63_Click(object sender, EventArgs e)
        {
            // Copy and Link
            o.CopyObject(null, false, false, true);
        }
        //==========================================================================================
        private void RibbonButton40_Click(object sender, EventArgs e)
        {
            //cut
            o.CopyObject(null, false, true, false);
            // The cut variants differ from the copies by passing true as the third CopyObject
            // argument, while Copy and Link passes true as the last one. The paste button is
            // enabled right after.
            o.PasteButtonEnabled(true);
        }
        //==========================================================================================        
        private void RibbonButton41_Click(object sender, EventArgs e)
        {
            //cut and delete
            o.CopyObject(null, false, true, false);
            // Runs the same CopyObject call as the plain cut, then DeleteAll. It finishes with
            // paste enabled and cut and copy disabled.
            o.DeleteAll();
            o.PasteButtonEnabled(true);
            o.CutCopyButtonEnabled(false);
        }
        //==========================================================================================
        internal void Undo()
        {
            // Both page fields are set to the active page and RemoveSelection runs before the
            // history step. Undo is then asked for a step count of 1 on that page's UnDoObject.
            s.CurPage = Global.ActivePage;
            s.PrevPage = Global.ActivePage;
            s.RemoveSelection();
            Global.ActivePage.UnDoObject.Undo(1);
        }
        //==========================================================================================
        internal void Redo()
        {
            // Same preparation as Undo, followed by Redo(1) on the active page's UnDoObject.
            s.CurPage = Global.ActivePage;
            s.PrevPage = Global.ActivePage;
            s.RemoveSelection();
            Global.ActivePage.UnDoObject.Redo(1);
        }
        //==========================================================================================
        private void RibbonButton49_Click(object sender, EventArgs e)
        {
            // ribbonButton49 is the button whose Enabled state
            // UnDoObject_EnableDisableUndoRedoFeature ties to IsUndoPossible; ribbonButton50 is
            // tied to IsRedoPossible.
            Undo();
        }
        //==========================================================================================
        private void RibbonButton50_Click(object sender, EventArgs e)
        {
            Redo();
        }
        //==========================================================================================
        internal void UnDoObject_EnableDisableUndoRedoFeature(object sender, EventArgs e)
        {
            // When the active page has no UnDoObject, the handler returns at once and both buttons
            // keep their previous Enabled state.
            if (Global.ActivePage.UnDoObject == null)
            {
                return;
            }
            // Each button follows its own check, so undo can be enabled while redo is disabled,
            // and the reverse.
            if (Global.ActivePage.UnDoObject.IsUndoPossible())
            {
                ribbonButton49.Enabled = true;
            }
            else
            {
                ribbonButton49.Enabled = false;
            }

            if (Global.ActivePage.UnDoObject.IsRedoPossible())
            {
                ribbonButton50.Enabled = true;
            }
            else
            {
                ribbonButton50.Enabled = false;
            }
        }
        //==========================================================================================
        public void HideRibbon()
        {
            c1Ribbon1.Visible = false;
        }
        //==========================================================================================
        private void RibbonToggleButton4_Click(object sender, EventArgs e)
        {
            // After each click the global flag takes the toggle's Pressed state, so the two stay
            // in step.
            Global.bBoundVisible = ribbonToggleButton4.Pressed;
        }
        //==========================================================================================
        void FillTree(Dashboard.Pages pg)
        {
            // Builds at most one tree node for page pg: each object collection is filtered, each
            // matching object becomes a child through AddNewNode, and the page node is added only
            // if at least one child was collected. Checkboxes, Gauge1s to Gauge6s, OnOffs,
            // Textboxes, Listboxes, Comboboxes and Labels are enumerated without a null check, so
            // they must be non-null; a null one lands in the catch.
            try
            {
                // Whether pg is the active page is decided by name, not by Id, and the result is
                // passed to every AddNewNode call.
                bool bActivePage = false;
                List<TreeNode> lstTreeNodes = new List<TreeNode>();
                // selectedNode ends as the node of the last Selected object in loop order, because
                // each loop overwrites it; with a Selected checkbox and a Selected Gauge3, the
                // Gauge3 node wins. Taking lstTreeNodes[Count - 1] relies on AddNewNode appending
                // exactly one node per call.
                TreeNode selectedNode = null;
                if (pg.Name == Global.ActivePage.Name)
                {
                    bActivePage = true;
                }
                // A checkbox is listed when IsParameterChanged is true for its parameter, or when
                // the parameter is neither bBit nor bHexValue. SetItemStatus gets true as its
                // second argument here, as it does for OnOffs and FlowLayoutPanels.
                foreach (Checkbox item in pg.Checkboxes.Where(x => IsParameterChanged(x.Parameter) || (!x.Parameter.bBit && !x.Parameter.bHexValue)).ToList())
                {
                    AddNewNode(item.Id, item.Name, item.Type.ToString(), bActivePage, SetItemStatus(item.Parameter, true), ref lstTreeNodes);
                    if (item.Selected == true)
                    {
                        selectedNode = lstTreeNodes[lstTreeNodes.Count - 1];
                    }
                }
                // A gauge with AddScale is also listed when Parameter2Number is null or names no
                // number in Global.MainParameters. The null test comes first, so Convert.ToInt32
                // never sees null. For example, AddScale with a Parameter2Number absent from
                // MainParameters lists the gauge even when IsParameterChanged is false, and its
                // status then comes from SetItemStatusAddScale.
                foreach (Gauge1 g in pg.Gauge1s.Where(x => IsParameterChanged(x.Parameter) || (x.AddScale && (x.Parameter2Number == null || !Global.MainParameters.NumberExist(Convert.ToInt32(x.Parameter2Number))))).ToList())
                {
                    AddNewNode(g.Id, g.Name, g.Type.ToString(), bActivePage, g.AddScale ? g.SetItemStatusAddScale() : SetItemStatus(g.Parameter, false), ref lstTreeNodes);
                    if (g.Selected == true)
                    {
                        selectedNode = lstTreeNodes[lstTreeNodes.Count - 1];
                    }
                }
                // Gauge2s through Gauge5s repeat the Gauge1 filter and status choice unchanged.
                foreach (Gauge2 g in pg.Gauge2s.Where(x => IsParameterChanged(x.Parameter) || (x.AddScale && (x.Parameter2Number == null || !Global.MainParameters.NumberExist(Convert.ToInt32(x.Parameter2Number))))).ToList())
                {
                    AddNewNode(g.Id, g.Name, g.Type.ToString(), bActivePage, g.AddScale ? g.SetItemStatusAddScale() : SetItemStatus(g.Parameter, false), ref lstTreeNodes);
                    if (g.Selected == true)
                    {
                        selectedNode = lstTreeNodes[lstTreeNodes.Count - 1];
                    }
                }
                foreach (Gauge3 g in pg.Gauge3s.Where(x => IsParameterChanged(x.Parameter) || (x.AddScale && (x.Parameter2Number == null || !Global.MainParameters.NumberExist(Convert.ToInt32(x.Parameter2Number))))).ToList())
                {
                    AddNewNode(g.Id, g.Name, g.Type.ToString(), bActivePage, g.AddScale ? g.SetItemStatusAddScale() : SetItemStatus(g.Parameter, false), ref lstTreeNodes);
                    if (g.Selected == true)
                    {
                        selectedNode = lstTreeNodes[lstTreeNodes.Count - 1];
                    }
                }
                foreach (Gauge4 g in pg.Gauge4s.Where(x => IsParameterChanged(x.Parameter) || (x.AddScale && (x.Parameter2Number == null || !Global.MainParameters.NumberExist(Convert.ToInt32(x.Parameter2Number))))).ToList())
                {
                    AddNewNode(g.Id, g.Name, g.Type.ToString(), bActivePage, g.AddScale ? g.SetItemStatusAddScale() : SetItemStatus(g.Parameter, false), ref lstTreeNodes);
                    if (g.Selected == true)
                    {
                        selectedNode = lstTreeNodes[lstTreeNodes.Count - 1];
                    }
                }
                foreach (Gauge5 g in pg.Gauge5s.Where(x => IsParameterChanged(x.Parameter) || (x.AddScale && (x.Parameter2Number == null || !Global.MainParameters.NumberExist(Convert.ToInt32(x.Parameter2Number))))).ToList())
                {
                    AddNewNode(g.Id, g.Name, g.Type.ToString(), bActivePage, g.AddScale ? g.SetItemStatusAddScale() : SetItemStatus(g.Parameter, false), ref lstTreeNodes);
                    if (g.Selected == true)
                    {
                        selectedNode = lstTreeNodes[lstTreeNodes.Count - 1];
                    }
                }
                // Gauge6s, and later Gauge9s and Gauge10s, have no AddScale clause, so
                // IsParameterChanged alone decides.
                foreach (Gauge6 g in pg.Gauge6s.Where(x => IsParameterChanged(x.Parameter)).ToList())
                {
                    AddNewNode(g.Id, g.Name, g.Type.ToString(), bActivePage, SetItemStatus(g.Parameter, false), ref lstTreeNodes);
                    if (g.Selected == true)
                    {
                        selectedNode = lstTreeNodes[lstTreeNodes.Count - 1];
                    }
                }
                // Gauge7s, Gauge9s, Gauge10s, NumericUpDowns, FlowLayoutPanels, Buttons,
                // LTLcontainers and LNLcontainers may be null and are then skipped.
                if (pg.Gauge7s != null)
                {
                    foreach (Gauge7 g in pg.Gauge7s.Where(x => IsParameterChanged(x.Parameter) || (x.AddScale && (x.Parameter2Number == null || !Global.MainParameters.NumberExist(Convert.ToInt32(x.Parameter2Number))))).ToList())
                    {
                        AddNewNode(g.Id, g.Name, g.Type.ToString(), bActivePage, g.AddScale ? g.SetItemStatusAddScale() : SetItemStatus(g.Parameter, false), ref lstTreeNodes);
                        if (g.Selected == true)
                        {
                            selectedNode = lstTreeNodes[lstTreeNodes.Count - 1];
                        }
                    }
                }
                if (pg.Gauge9s != null)
                {
                    foreach (Gauge9 g in pg.Gauge9s.Where(x => IsParameterChanged(x.Parameter)).ToList())
                    {
                        AddNewNode(g.Id, g.Name, g.Type.ToString(), bActivePage, SetItemStatus(g.Parameter, false), ref lstTreeNodes);
                        if (g.Selected == true)
                        {
                            selectedNode = lstTreeNodes[lstTreeNodes.Count - 1];
                        }
                    }
                }
                if (pg.Gauge10s != null)
                {
                    foreach (Gauge10 g in pg.Gauge10s.Where(x => IsParameterChanged(x.Parameter)).ToList())
                    {
                        AddNewNode(g.Id, g.Name, g.Type.ToString(), bActivePage, SetItemStatus(g.Parameter, false), ref lstTreeNodes);
                        if (g.Selected == true)
                        {
                            selectedNode = lstTreeNodes[lstTreeNodes.Count - 1];
                        }
                    }
                }
                // OnOffs are listed also when their parameter is not bBit, the same filter later
                // used for FlowLayoutPanels.
                foreach (Dashboard.OnOff temp in pg.OnOffs.Where(x => IsParameterChanged(x.Parameter) || !x.Parameter.bBit).ToList())
                {
                    AddNewNode(temp.Id, temp.Name, temp.Type.ToString(), bActivePage, SetItemStatus(temp.Parameter, true), ref lstTreeNodes);
                    if (temp.Selected == true)
                    {
                        selectedNode = lstTreeNodes[lstTreeNodes.Count - 1];
                    }
                }
                // Textboxes, Listboxes, Comboboxes, NumericUpDowns and both container kinds are
                // listed only when IsParameterChanged is true.
                foreach (Textbox o in pg.Textboxes.Where(x => IsParameterChanged(x.Parameter)).ToList())
                {
                    AddNewNode(o.Id, o.Name, o.Type.ToString(), bActivePage, SetItemStatus(o.Parameter, false), ref lstTreeNodes);
                    if (o.Selected == true)
                    {
                        selectedNode = lstTreeNodes[lstTreeNodes.Count - 1];
                    }
                }
                foreach (Listbox o in pg.Listboxes.Where(x => IsParameterChanged(x.Parameter)).ToList())
                {
                    AddNewNode(o.Id, o.Name, o.Type.ToString(), bActivePage, SetItemStatus(o.Parameter, false), ref lstTreeNodes);
                    if (o.Selected == true)
                    {
                        selectedNode = lstTreeNodes[lstTreeNodes.Count - 1];
                    }
                }
                foreach (Combobox o in pg.Comboboxes.Where(x => IsParameterChanged(x.Parameter)).ToList())
                {
                    AddNewNode(o.Id, o.Name, o.Type.ToString(), bActivePage, SetItemStatus(o.Parameter, false), ref lstTreeNodes);
                    if (o.Selected == true)
                    {
                        selectedNode = lstTreeNodes[lstTreeNodes.Count - 1];
                    }
                }
                // A label is listed only when oi flags it and its ParameterDisplay is not Freetext.
                foreach (Dashboard.Label la in pg.Labels.Where(x => IsParameterChanged(x.Parameter) && x.ParameterDisplay != Enums.ParameterDisplay.Freetext).ToList())
                {
                    AddNewNode(la.Id, la.Name, la.Type.ToString(), bActivePage, SetItemStatus(la.Parameter, false), ref lstTreeNodes);
                    if (la.Selected == true)
                    {
                        selectedNode = lstTreeNodes[lstTreeNodes.Count - 1];
                    }
                }
                if (pg.NumericUpDowns != null)
                {
                    foreach (Dashboard.NumericUpDown o in pg.NumericUpDowns.Where(x => IsParameterChanged(x.Parameter)).ToList())
                    {
                        AddNewNode(o.Id, o.Name, o.Type.ToString(), bActivePage, SetItemStatus(o.Parameter, false), ref lstTreeNodes);
                        if (o.Selected == true)
                        {
                            selectedNode = lstTreeNodes[lstTreeNodes.Count - 1];
                        }
                    }
                }
                if (pg.FlowLayoutPanels != null)
                {
                    foreach (Dashboard.FlowLayoutPanel item in pg.FlowLayoutPanels.Where(x => IsParameterChanged(x.Parameter) || !x.Parameter.bBit).ToList())
                    {
                        AddNewNode(item.Id, item.Name, item.Type.ToString(), bActivePage, SetItemStatus(item.Parameter, true), ref lstTreeNodes);
                        if (item.Selected == true)
                        {
                            selectedNode = lstTreeNodes[lstTreeNodes.Count - 1];
                        }
                    }
                }
                if (pg.Buttons != null)
                {
                    // Buttons with a null FuncName are always listed, without any parameter test.
                    foreach (Dashboard.Button o in pg.Buttons.Where(x => x.FuncName == null).ToList())
                    {
                        AddNewNode(o.Id, o.Name, o.Type.ToString(), bActivePage, SetItemStatus(o.Parameter, false), ref lstTreeNodes);
                        if (o.Selected == true)
                        {
                            selectedNode = lstTreeNodes[lstTreeNodes.Count - 1];
                        }
                    }
                    // A button with a FuncName is checked through ContainWrongSettings only when
                    // parametersValues is set. It is added only when the returned parameter is not
                    // SetParameterValueArguments.None, and its status comes from the SetItemStatus
                    // overload that takes that parameter and value.
                    foreach (Dashboard.Button o in pg.Buttons.Where(x => x.FuncName != null).ToList())
                    {
                        if (o.parametersValues != null)
                        {
                            int parameter;
                            double values;
                            o.ContainWrongSettings(out parameter, out values);
                            if (parameter != (int)Enums.SetParameterValueArguments.None)
                            {                                
                                if (!lstTreeNodes.Contains(new TreeNode() { Tag = o.Id, Name = o.Name  }))
                                {
                                    AddNewNode(o.Id, o.Name, o.Type.ToString(), bActivePage, SetItemStatus(parameter, values), ref lstTreeNodes);
                                    if (o.Selected == true) { selectedNode = lstTreeNodes[lstTreeNodes.Count - 1]; }
                                }
                            }
                        }                        
                    }
                }
                if (pg.LTLcontainers != null)
                {
                    foreach (LTLcontainer o in pg.LTLcontainers.Where(x => IsParameterChanged(x.Parameter)).ToList())
                    {
                        AddNewNode(o.Id, o.Name, o.Type.ToString(), bActivePage, SetItemStatus(o.Parameter, false), ref lstTreeNodes);
                        if (o.Selected == true)
                        {
                            selectedNode = lstTreeNodes[lstTreeNodes.Count - 1];
                        }
                    }
                }
                if (pg.LNLcontainers != null)
                {
                    foreach (LNLcontainer o in pg.LNLcontainers.Where(x => IsParameterChanged(x.Parameter)).ToList())
                    {
                        AddNewNode(o.Id, o.Name, o.Type.ToString(), bActivePage, SetItemStatus(o.Parameter, false), ref lstTreeNodes);
                        if (o.Selected == true)
                        {
                            selectedNode = lstTreeNodes[lstTreeNodes.Count - 1];
                        }
                    }
                }
                // A page whose filters matched nothing gets no tree node at all; DeleteNode keeps
                // this rule by removing page nodes that become empty.
                if (lstTreeNodes.Count != 0)
                {
                    // The page node's Name is pg.Name, the key DeleteNode looks up, while its
                    // visible Text is the translated caption. It is added without checking for an
                    // existing node of the same name.
                    TreeNode node = new TreeNode(pg.Name, 0, 0, lstTreeNodes.ToArray())
                    {
                        Name = pg.Name,
                        Text = Dashboard.Translation.GetCaption(pg, 0)
                    };
                    treeView1.Nodes.Add(node);
                    // Only the active page's node is expanded and given the selection. It falls
                    // back to the page node itself when no listed object is Selected.
                    if (pg.Name == Global.ActivePage.Name)
                    {
                        node.Expand();
                        if (selectedNode != null)
                        {
                            treeView1.SelectedNode = selectedNode;
                        }
                        else
                        {
                            treeView1.SelectedNode = node;
                        }
                    }
                    // The page node's text colour is set to black whether or not it is the active
                    // page.
                    node.ForeColor = Color.Black;
                }
            }
            catch (Exception exc)
            {
                // An exception before the Add leaves treeView1 without this page's node; it is
                // reported and not rethrown.
                Global.ErrorMessageBox(exc);
            }
        }
        //==========================================================================================
        internal void DeleteNode(string name)
        {
            // Removes the child keyed name from the active page's node. Both keys are tested
            // first, so a missing page node or child makes the call do nothing.
            try
            {
                if (treeView1.Nodes.ContainsKey(Global.ActivePage.Name) && treeView1.Nodes[Global.ActivePage.Name].Nodes.ContainsKey(name))
                {
                    treeView1.Nodes[Global.ActivePage.Name].Nodes.RemoveByKey(name);
                    // If the removal empties the page node, that node goes too and the selection
                    // is cleared; otherwise the page node becomes selected. For example, removing
                    // the only listed gauge of the active page removes that page from the tree.
                    if (treeView1.Nodes[Global.ActivePage.Name].Nodes.Count == 0)
                    {
                        treeView1.Nodes.RemoveByKey(Global.ActivePage.Name);
                        treeView1.SelectedNode = null;
                    }
                    else
                    {
                        treeView1.SelectedNode = treeView1.Nodes[Global.ActivePage.Name];
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are shown through Global.ErrorMessageBox and not passed to the caller.
                Global.ErrorMessageBox(exc);
            }
        }
        #endregion Keep Changes
    }
}
