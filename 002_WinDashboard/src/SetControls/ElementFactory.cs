using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using HwParameters;
using WinDashboard.Dashboard;
using WinDashboard.HelperControls.Enums;
using WinDashboard.UserControls;

namespace WinDashboard.SetControls
{
    /// <summary>
    /// The steps the element factories share: create or paste an element on the active page,
    /// rebuild it for undo/redo, delete it, and its context menu. The page's model list,
    /// ZOrderDisplay and ControlNames are kept in step with the panel; the control's Tag is the
    /// model's Id.
    /// </summary>
    internal abstract class ElementFactory<TModel, TControl> where TModel : DashObject where TControl : Control
    {
        protected abstract ObjectType Kind { get; }

        /// <summary>
        /// Title of the context menu.
        /// </summary>
        protected abstract string MenuTitle { get; }

        protected abstract Collection<TModel> Models(Pages page);

        /// <summary>
        /// A control with the default look, a new Guid in Tag, the helper's mouse and focus
        /// handlers and the context menu.
        /// </summary>
        protected abstract TControl NewControl(Helper o);

        /// <summary>
        /// The model of a new control.
        /// </summary>
        protected abstract TModel NewModel(TControl control);

        /// <summary>
        /// Writes the stored model onto a control made by NewControl.
        /// </summary>
        protected abstract void Fill(TControl control, TModel model, Helper o);

        /// <summary>
        /// Copies a pasted model's settings onto the new one (which keeps its own Id).
        /// </summary>
        protected abstract void CopySettings(TModel source, TModel target);

        protected virtual priorityType Priority
        {
            get { return priorityType.Standart; }
        }

        /// <summary>
        /// Which parameters the parameter search offers for this element (see Helper.SetSelection).
        /// </summary>
        protected virtual short SearchMask
        {
            get { return 1; }
        }

        /// <summary>
        /// Places a new element at the page's next free place, or pastes a copy offset by
        /// Global.pastePoint from its source. Only a new element records an undo step. Returns null
        /// after showing the error if a step fails.
        /// </summary>
        internal TControl Create(Helper o, TModel dashObjCopy = null, bool bClone = false)
        {
            try
            {
                Pages page = o.FindActivePage()[Global.StandardPanelListIndex];
                DBPanel panel = o.FindActivePanel()[Global.StandardPanelListIndex];
                TControl control = NewControl(o);
                control.Location = dashObjCopy != null ? Point.Add(dashObjCopy.Location, (Size)Global.pastePoint) : Functions.SetMatchedLocation(page, Kind);
                TModel model = NewModel(control);
                model.Id = control.Tag.ToString();
                model.Type = Kind;
                if (dashObjCopy != null)
                {
                    CopySettings(dashObjCopy, model);
                    model.Update(control, true);
                    Functions.SetDashObjName(page, model);
                    // The model keeps unscrolled panel coordinates; AutoScrollPosition is zero or
                    // negative.
                    model.Location -= new Size(panel.AutoScrollPosition);
                }
                else
                {
                    panel.AutoScrollPosition = new Point(0, 0);
                    Global.selectionType = SelectionType.Create;
                    Functions.SetDashObjName(page, model);
                    Global.ActivePage.UnDoObject.InsertUndoRedo(model, page.Id, control.Tag.ToString());
                }
                if (Global.bBoundVisible && model.ParameterNumber == null)
                    o.CurrentForm.CreateNode(model.Id, model.Name, model.Type.ToString());
                Models(page).Add(model);
                page.ZOrderDisplay.Add(model.Id);
                page.ControlNames.Add(model.ControlName);
                Global.wSearchMask = SearchMask;
                panel.Controls.Add(control);
                control.BringToFront();
                control.Focus();
                if (!bClone)
                    o.SetSelection(control);
                panel.Update();
                return control;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds an element from an undo/redo record. It goes back onto the page, with its
        /// parameter registered again, only when the active panel shows the record's page.
        /// </summary>
        internal Control Recreate(Helper o, DashObjectChange dashObjChange)
        {
            try
            {
                DBPanel panel = o.FindActivePanel()[Global.StandardPanelListIndex];
                TModel model = (TModel)dashObjChange.dashObject;
                TControl control = Get(model, o);
                control.Location = Point.Add(model.Location, (Size)panel.AutoScrollPosition);
                Pages page = Global.MainDashboard.PageList.FirstOrDefault(x => x.Id == dashObjChange.pageId);
                if (panel.Tag.ToString() == dashObjChange.pageId)
                {
                    Models(page).Add(model);
                    page.ZOrderDisplay.Add(model.Id);
                    page.ControlNames.Add(model.ControlName);
                    if (model.Parameter != null)
                    {
                        page.AddParams(model.Parameter.lNumber);
                        model.AddParametersToPage(page.Id, Priority);
                    }
                    if (Global.bBoundVisible && model.ParameterNumber == null)
                        o.CurrentForm.CreateNode(model.Id, model.Name, model.Type.ToString());
                    panel.Controls.Add(control);
                    control.BringToFront();
                    panel.Update();
                    panel.ScrollControlIntoView(control);
                }
                return control;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        /// <summary>
        /// Removes the control and its model from the page; a control on no panel is left alone.
        /// </summary>
        protected static void DeleteFrom(Control obj, Helper o, Func<Pages, Collection<TModel>> models)
        {
            try
            {
                DBPanel panel = Functions.FindPanelOfControl(obj);
                if (panel == null)
                    return;
                Pages page = Global.MainDashboard.PageList.FirstOrDefault(n => n.Id == panel.Tag.ToString());
                TModel model = models(page).FirstOrDefault(i => i.Id == obj.Tag.ToString());
                panel.Controls.Remove(obj);
                models(page).Remove(model);
                o.RemoveAllReferences(model, panel, page);
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// The control of a stored model, at the model's place, with its tooltip.
        /// </summary>
        protected TControl Get(TModel model, Helper o)
        {
            TControl control = NewControl(o);
            control.Tag = model.Id;
            control.Location = model.Location;
            Fill(control, model, o);
            model.SetTooltip(control, o.CurrentForm);
            return control;
        }

        /// <summary>
        /// Title (bold), layering, edit, alignment, conditions and properties, with separators;
        /// withScale adds the scale dialog of the gauges.
        /// </summary>
        protected ContextMenuStrip CreateContextMenuStrip(Helper o, bool withScale = false)
        {
            DBMenuStrip dbMenuStrip = new DBMenuStrip(o);
            ContextMenuStrip menu = new ContextMenuStrip();
            ToolStripMenuItem title = new ToolStripMenuItem { Text = MenuTitle };
            title.Font = new Font(title.Font.FontFamily, title.Font.Size, FontStyle.Bold);
            menu.Items.Add(title);
            menu.Items.Add(new ToolStripSeparator());
            dbMenuStrip.MenuFrontBack(title, ref menu);
            menu.Items.Add(new ToolStripSeparator());
            dbMenuStrip.MenuDeleteCutCopyPaste(title, ref menu);
            dbMenuStrip.MenuAlign(title, ref menu);
            menu.Items.Add(new ToolStripSeparator());
            dbMenuStrip.MenuConditions(title, ref menu);
            menu.Items.Add(new ToolStripSeparator());
            dbMenuStrip.MenuProperties(title, ref menu);
            if (withScale)
                dbMenuStrip.MenuConfigScala(title, ref menu);
            menu.Opening += dbMenuStrip.OnSubMenuOpening;
            return menu;
        }

        /// <summary>
        /// Hooks the helper's select, drag and focus handlers to a control.
        /// </summary>
        protected static void AddMouseHandlers(Control control, Helper o)
        {
            control.MouseMove += o.OnMouseMove;
            control.MouseDown += o.OnMouseDown;
            control.MouseUp += o.OnMouseUp;
            control.GotFocus += o.GotFocus;
        }
    }
}
