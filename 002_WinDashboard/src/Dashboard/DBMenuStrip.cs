/*
 * Builds the standard context menu sections for dashboard elements and carries out their commands
 * on the current selection. Each section appends items whose Tag is a SidebarType and whose Click
 * goes to OnMenuClick, while OnSubMenuOpening sets enabled and checked states just before the menu
 * shows. Commands reach the edit surface through the shared Helper, read and change
 * Global.SelectedControls, and record moves in the page's undo history. Source and Element walk
 * from a clicked item back to the element control the menu opened on, and Model looks up that
 * element's DashObject on its page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinDashboard.HelperControls.Enums;
using WinDashboard.PropertyForms;
using WinDashboard.PropertyForms.Enums;
using WinDashboard.SetControls;
using WinDashboard.UserControls;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// The standard sections of the element context menus. Each item carries its SidebarType as
    /// Tag; OnMenuClick runs the command on the selected elements (or the one the menu opened on).
    /// </summary>
    internal class DBMenuStrip
    {
        /// <summary>
        /// Supplies selection, copy, paste, delete and the current form to every command.
        /// </summary>
        private readonly Helper o;

        internal DBMenuStrip(Helper o)
        {
            this.o = o;
        }

        #region Sections

        internal void MenuFrontBack(ToolStripMenuItem caption, ref ContextMenuStrip menu)
        {
            menu.Items.Add(Item("Bring to front", SidebarType.BringToFront));
            menu.Items.Add(Item("Send to back", SidebarType.SendToBack));
        }

        internal void MenuDeleteCutCopyPaste(ToolStripMenuItem caption, ref ContextMenuStrip menu)
        {
            // Captions come from the language table by fixed index; the Tag, not the text, picks
            // the command in OnMenuClick.
            menu.Items.Add(Item(Global.sLanguage[847], SidebarType.DeleteControl));
            menu.Items.Add(Item(Global.sLanguage[859], SidebarType.CutControl));
            menu.Items.Add(Item(Global.sLanguage[860], SidebarType.CopyControl));
            menu.Items.Add(Item(Global.sLanguage[858], SidebarType.PasteControl));
            // Differs from plain paste only in the last argument OnMenuClick passes to CopyObject.
            menu.Items.Add(Item(Global.sLanguage[1854], SidebarType.PasteControlWithConditions));
        }

        internal void MenuAlign(ToolStripMenuItem caption, ref ContextMenuStrip menu)
        {
            // Built without Item, so the Align parent has no click handler; its Tag only lets
            // OnSubMenuOpening enable or disable the whole drop-down.
            ToolStripMenuItem align = new ToolStripMenuItem { Text = "Align", Tag = SidebarType.Align };
            align.DropDownItems.Add(Item("Left", SidebarType.AlignLeft));
            align.DropDownItems.Add(Item("Right", SidebarType.AlignRight));
            align.DropDownItems.Add(Item("Top", SidebarType.AlignTop));
            align.DropDownItems.Add(Item("Bottom", SidebarType.AlignBottom));
            menu.Items.Add(align);
        }

        internal void MenuConditions(ToolStripMenuItem caption, ref ContextMenuStrip menu)
        {
            menu.Items.Add(Item(Global.sLanguage[1622], SidebarType.AssignCondition));
        }

        internal void MenuProperties(ToolStripMenuItem caption, ref ContextMenuStrip menu)
        {
            menu.Items.Add(Item(Global.sLanguage[1566], SidebarType.Properties));
        }

        internal void MenuConfigScala(ToolStripMenuItem caption, ref ContextMenuStrip menu)
        {
            menu.Items.Add(Item("Scale", SidebarType.ConfigScala));
        }

        /// <summary>
        /// Every item built here goes to OnMenuClick, which ignores any item whose Tag is not a
        /// SidebarType.
        /// </summary>
        private ToolStripMenuItem Item(string text, SidebarType type)
        {
            ToolStripMenuItem item = new ToolStripMenuItem { Text = text, Tag = type };
            item.Click += OnMenuClick;
            return item;
        }

        #endregion

        #region Events

        /// <summary>
        /// The menu is for edit mode only. It selects the element it opened on, and sets the
        /// item states: paste as the ribbon's paste, align with more than one element selected,
        /// the tick on a button's assigned function.
        /// </summary>
        internal void OnSubMenuOpening(object sender, CancelEventArgs e)
        {
            try
            {
                ContextMenuStrip menu = (ContextMenuStrip)sender;
                // Climbs from the inner control that was right-clicked to the element lying on a
                // page or image, or to the page itself.
                Control source = Element(menu.SourceControl);
                // Cancelling keeps the menu hidden outside edit mode or when no element was found.
                if (!Global.IsEditMode || source == null)
                {
                    e.Cancel = true;
                    return;
                }
                // Right-clicking an unselected element makes it the selection, so the commands act
                // on it; right-clicking inside a multi-selection keeps the whole selection.
                if (!Global.SelectedControls.Contains(source))
                    o.SetSelection(source);
                // Null unless the element's model is a Button; it drives the tick marks below.
                Button button = Model(source) as Button;
                // AllItems also walks the drop-downs, so sub menu items are reached too.
                foreach (ToolStripMenuItem item in AllItems(menu.Items))
                {
                    // Items without a SidebarType Tag are the function entries of a button's sub
                    // menu; a nested one is ticked when its Name equals the button's
                    // FuncNameDisplay.
                    if (!(item.Tag is SidebarType))
                    {
                        if (button != null && item.OwnerItem != null)
                            item.Checked = item.Name == button.FuncNameDisplay;
                        continue;
                    }
                    switch ((SidebarType)item.Tag)
                    {
                        case SidebarType.PasteControl:
                        case SidebarType.PasteControlWithConditions:
                            // Follows the enabled state of the ribbon's paste button, so the menu
                            // and the ribbon agree.
                            item.Enabled = o.CurrentForm.ribbonButton62.Enabled;
                            break;
                        case SidebarType.Align:
                            // Aligning needs at least two elements, and Align also returns early
                            // otherwise.
                            item.Enabled = Global.SelectedControls.Count > 1;
                            break;
                        case SidebarType.CurveTime:
                            // The tick shows whether the button runs this fixed function, compared
                            // by the enum member's name.
                            item.Checked = button != null && button.FuncName == Enums.FunctionName.CurveTime.ToString();
                            break;
                        case SidebarType.Reset:
                            item.Checked = button != null && button.FuncName == Enums.FunctionName.ResetControlUnit.ToString();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        internal void OnMenuClick(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = (ToolStripMenuItem)sender;
                if (!(item.Tag is SidebarType))
                    return;
                // Resolved before the switch because paste, condition, scale and function commands
                // act on the element the menu opened on, not on the whole selection.
                Control source = Source(item);
                switch ((SidebarType)item.Tag)
                {
                    case SidebarType.BringToFront:
                    case SidebarType.SendToBack:
                        // Goes over a copy of the selection in its order; with bring to front, the
                        // element that comes last ends up frontmost.
                        foreach (Control c in Global.SelectedControls.ToList())
                            ZOrder(c, (SidebarType)item.Tag == SidebarType.BringToFront);
                        break;
                    case SidebarType.DeleteControl:
                        if (MessageBox.Show(Global.sLanguage[1644], Global.sLanguage[847], MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            // Deletes the whole selection only after the user confirms, then
                            // disables cut and copy.
                            o.DeleteAll();
                            o.CutCopyButtonEnabled(false);
                        }
                        break;
                    case SidebarType.CutControl:
                        // Cut copies the selection before deleting it, so the copy survives the
                        // deletion, and paste becomes available.
                        o.CopyObject(null, false, true, false);
                        o.DeleteAll();
                        o.PasteButtonEnabled(true);
                        o.CutCopyButtonEnabled(false);
                        break;
                    case SidebarType.CopyControl:
                        o.CopyObject(null, false, true, false);
                        o.PasteButtonEnabled(true);
                        break;
                    case SidebarType.PasteControl:
                        // Passes the element the menu opened on, where copy passes null.
                        o.CopyObject(source, true, false, false);
                        break;
                    case SidebarType.PasteControlWithConditions:
                        o.CopyObject(source, true, false, true);
                        break;
                    case SidebarType.AlignLeft:
                        Align(AlignType.Left);
                        break;
                    case SidebarType.AlignRight:
                        Align(AlignType.Right);
                        break;
                    case SidebarType.AlignTop:
                        Align(AlignType.Top);
                        break;
                    case SidebarType.AlignBottom:
                        Align(AlignType.Bottom);
                        break;
                    case SidebarType.AssignCondition:
                        // On the page itself (no element) the dialog takes the whole page.
                        DashObject obj = Model(source);
                        // A source that is neither an element with a model nor the page opens no
                        // dialog.
                        if (obj != null || source is DBPanel)
                            new FrmConditions(Functions.FindPageOfControl(source), obj == null ? null : obj.Id) { ShowInTaskbar = false }.ShowDialog(o.CurrentForm);
                        break;
                    case SidebarType.Properties:
                        Global.bGridPropertyVisible = true;
                        o.CurrentForm.ShowPropertyGrid();
                        break;
                    case SidebarType.ConfigScala:
                        // The scale dialog receives the element control itself, not its model.
                        new ConfigScala { CurrentObject = source, ShowInTaskbar = false }.ShowDialog(o.CurrentForm);
                        break;
                    case SidebarType.CurveTime:
                        // Sets FuncName with no table; OnSubMenuOpening later ticks this item from
                        // that FuncName.
                        AssignFunction(source, Enums.FunctionName.CurveTime.ToString(), null);
                        break;
                    case SidebarType.Reset:
                        AssignFunction(source, Enums.FunctionName.ResetControlUnit.ToString(), null);
                        break;
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// A function, curve or map of a button's sub menu: the item's Name is the function, its
        /// Tag the table of a curve or map ("" for a user function).
        /// </summary>
        internal void OnSubMenuClick(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = (ToolStripMenuItem)sender;
                // A non-string or empty Tag gives a null FuncParams, so a user function clears any
                // earlier table.
                string table = item.Tag as string;
                AssignFunction(Source(item), item.Name, string.IsNullOrEmpty(table) ? null : table);
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        #endregion

        #region Commands

        private void AssignFunction(Control source, string funcName, string funcParams)
        {
            // Only buttons take functions; for any other element the click does nothing.
            Button button = Model(source) as Button;
            if (button == null)
                return;
            button.FuncName = funcName;
            // FuncNameDisplay mirrors FuncName, so the read-only grid field and the sub menu ticks
            // match; FuncParams is overwritten with null or a table name.
            button.FuncNameDisplay = funcName;
            button.FuncParams = funcParams;
            // Refreshes the grid so the new function shows at once.
            o.CurrentForm.userPropertyGrid.RefreshPG();
        }

        /// <summary>
        /// Moves the element to the front or back, and its Id in the page's z-order list (the
        /// last one is in front).
        /// </summary>
        private void ZOrder(Control c, bool front)
        {
            // A TransparentHost is moved through its host rather than as a plain control.
            TransparentHost host = c as TransparentHost;
            if (front)
            {
                if (host != null) host.BringHostToFront();
                else c.BringToFront();
            }
            else
            {
                if (host != null) host.SendHostToBack();
                else c.SendToBack();
            }
            Pages page = Functions.FindPageOfControl(c);
            string id = Functions.GetControlId(c);
            // If the Id is not in the list, Remove returns false and the list stays as it is.
            // Otherwise the Id goes to the end for front or to index 0 for back: with [a, b, c],
            // sending c back gives [c, a, b].
            if (page != null && page.ZOrderDisplay.Remove(id))
            {
                if (front) page.ZOrderDisplay.Add(id);
                else page.ZOrderDisplay.Insert(0, id);
            }
        }

        /// <summary>
        /// Lines the selected elements up on the outermost edge of the selection, as one undo step.
        /// </summary>
        private void Align(AlignType type)
        {
            if (Global.SelectedControls.Count < 2)
                return;
            // Every selected element lines up on this one edge: for Right with border 300, a
            // control 40 wide is placed at X 260.
            int border = SelectedControlList.findBorderPoint(type);
            // The undo steps for all aligned elements are recorded on the page of the first
            // selected one.
            Pages page = Functions.FindPageOfControl(Global.SelectedControls[0]);
            var changes = new List<DashObjectChange>();
            foreach (Control c in Global.SelectedControls)
            {
                DashObject d = Model(c);
                if (d == null)
                    continue;
                // The old location is recorded before moving, with the parent image's Id, or the
                // page Id for an element lying on the page.
                changes.Add(page.UnDoObject.Move(d.Location, c.Tag.ToString(), d.Parent == null ? page.Id : d.Parent.Id));
                Point p = c.Location;
                if (type == AlignType.Left) p.X = border;
                else if (type == AlignType.Right) p.X = border - c.Width;
                else if (type == AlignType.Top) p.Y = border;
                else p.Y = border - c.Height;
                // A TransparentHost is positioned through HostLocation instead of Location.
                if (c is TransparentHost) ((TransparentHost)c).HostLocation = p;
                else c.Location = p;
                Functions.SetDashObject(c, 0);
            }
            // Stored as one list, so a single undo restores every element; nothing is stored when
            // no selected control had a model.
            if (changes.Count > 0)
                page.UnDoObject.InsertObjectforUndoRedo(changes);
            o.CurrentForm.userPropertyGrid.RefreshPG();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Depth-first: each item comes before its drop-down items, and non-menu items such as
        /// separators are skipped together with their children.
        /// </summary>
        private static IEnumerable<ToolStripMenuItem> AllItems(ToolStripItemCollection items)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                yield return item;
                foreach (ToolStripMenuItem sub in AllItems(item.DropDownItems))
                    yield return sub;
            }
        }

        /// <summary>
        /// The element the item's menu was opened on.
        /// </summary>
        private static Control Source(ToolStripItem item)
        {
            // Climbs to the top-level item, because only its Owner is the ContextMenuStrip; a sub
            // menu item's Owner is its drop-down.
            while (item.OwnerItem != null)
                item = item.OwnerItem;
            ContextMenuStrip menu = item.Owner as ContextMenuStrip;
            return menu == null ? null : Element(menu.SourceControl);
        }

        /// <summary>
        /// The element a (possibly inner) control belongs to: the one lying on a page or an image;
        /// the page's own menu opens on the page.
        /// </summary>
        private static Control Element(Control c)
        {
            // Stops at a page, at a control whose parent is a page or an image, or at null when
            // neither is reached; an inner box of a control on a page yields that control.
            while (c != null && !(c is DBPanel) && !(Functions.GetParent(c) is DBPanel) && !(Functions.GetParent(c) is ImageBox))
                c = Functions.GetParent(c);
            return c;
        }

        private static DashObject Model(Control c)
        {
            // Null when there is no control; otherwise the model found by the control's Id on its
            // page.
            return c == null ? null : Functions.GetDashObjectbyId(Functions.GetControlId(c), Functions.FindPageOfControl(c));
        }

        #endregion
    }
}
