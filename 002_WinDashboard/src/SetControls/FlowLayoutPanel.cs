/*
 * Builds, restores and deletes the flow-layout-panel dashboard element, keeping a WinForms
 * UserControls.FlowLayoutPanel and its Dashboard.FlowLayoutPanel model in step. Both Create and
 * Recreate get their control from setupFlowLayoutPanel, which gives it a fresh Guid Tag, a default
 * look, the Helper mouse and radio-button handlers and its own context menu. The model's Id is
 * tied to that Tag, and Delete relies on this to find the model again. New or pasted objects join
 * the active page's lists and the active DBPanel, while Recreate re-adds a stored object only when
 * its page is the one shown. Every method except createContextMenuStrip catches exceptions,
 * reports them through Global.ErrorMessageBox and returns null where it has a result.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using HwParameters;
using WinDashboard.Dashboard;
using WinDashboard.UserControls;
using WinDashboard.HelperControls.Enums;

namespace WinDashboard.SetControls
{
    class FlowLayoutPanel
    {
		/// <summary>
		/// Creates a fresh panel, or a pasted one when dashObjCopy is given; bClone only stops the
		/// result from being selected. Returns the control already placed on the active panel, or
		/// null after an error.
		/// </summary>
		internal UserControls.FlowLayoutPanel Create(Helper o, Dashboard.FlowLayoutPanel dashObjCopy = null, bool bClone = false)
        {
            try
            {
                // The page here and the panel below are both taken at
                // Global.StandardPanelListIndex, so the model and the control end up on the same
                // page.
                Pages activePage = o.FindActivePage()[Global.StandardPanelListIndex];

                bool bPaste = dashObjCopy != null ? true : false;

                // This suggested location is used only for a fresh object; a paste places the
                // control at the source's location shifted by Global.pastePoint.
                Point pastePoint = Functions.SetMatchedLocation(activePage, ObjectType.FlowLayoutPanel);

                Point point = bPaste ? Point.Add(dashObjCopy.Location, new Size(Global.pastePoint)) : pastePoint;

                // bPaste is passed as true on both paths, so the control always starts at point
                // rather than at the (50,50) default.
                var newTb = setupFlowLayoutPanel(o, point, true);

                // The model takes its Id from the control's Guid Tag, which links the two for
                // later lookups.
                var newObj = setupObject(newTb);

                DBPanel activePanel = o.FindActivePanel()[Global.StandardPanelListIndex];

                if (dashObjCopy != null)
                {
                    // Copy receives newObj by ref and fills it from the source object before the
                    // new control is updated from it.
                    dashObjCopy.Copy(ref newObj);

                    newObj.Update(newTb, bPaste);

                    Functions.SetDashObjName(activePage, newObj);

                    // Stored locations ignore scrolling. AutoScrollPosition is negative when
                    // scrolled, so a control at (50,60) on a panel scrolled down 100 has (0,-100)
                    // and is stored at (50,160); Recreate adds the offset back.
                    newObj.Location -= new Size(activePanel.AutoScrollPosition);

                    newTb.IsEnabled = newObj.Enabled();
                }
                else
                {
                    // Resetting the scroll to the origin makes the control's location equal the
                    // stored location, so a fresh object needs no adjustment.
                    activePanel.AutoScrollPosition = new Point(0, 0);
                    Global.selectionType = SelectionType.Create;

                    Functions.SetDashObjName(activePage, newObj);

                    // In this method only fresh creations get an undo entry, keyed by the page Id
                    // and the control's Tag.
                    Global.ActivePage.UnDoObject.InsertUndoRedo(newObj, activePage.Id, newTb.Tag.ToString());
                }

                // A tree node is added only while Global.bBoundVisible is set and the object has
                // no parameter number.
                if (Global.bBoundVisible && newObj.ParameterNumber == null)
                {
                    o.CurrentForm.CreateNode(newObj.Id, newObj.Name, newObj.Type.ToString());
                }

                // Registers the model in the page's element list, its z-order list and its list of
                // used control names.
                activePage.FlowLayoutPanels.Add(newObj);

                activePage.ZOrderDisplay.Add(newObj.Id);

                activePage.ControlNames.Add(newObj.ControlName);

                activePanel.Controls.Add(newTb);

                Global.wSearchMask = 2;

                // Clones are left unselected.
                if (!bClone)
                {
                    o.SetSelection(newTb);
                }
                // These run after Controls.Add, because BringToFront reorders a control only among
                // its parent's controls.
                newTb.BringToFront();
                newTb.Focus();
                activePanel.Update();

                return newTb;
            }

            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds the control for the object stored in dashObjChange. If its page is not the one
        /// shown, the control is built and returned but is added to neither the page nor the panel.
        /// </summary>
        internal Control Recreate(Helper o, DashObjectChange dashObjChange)
		{
            try
            {
                DBPanel activePanel = o.FindActivePanel()[Global.StandardPanelListIndex];

                var copy = (Dashboard.FlowLayoutPanel)dashObjChange.dashObject;

                var newTb = GetFlowLayoutPanel(copy, o);

                // This reverses Create's subtraction: with the panel scrolled to (0,-100), a
                // stored (50,160) becomes (50,60) on screen.
                newTb.Location = Point.Add(copy.Location, new Size(activePanel.AutoScrollPosition));

                // The restored object starts out unselected.
                copy.Selected = false;

                Pages displayedPage = Global.MainDashboard.PageList.Where(x => x.Id == dashObjChange.pageId).FirstOrDefault();

                // The active panel's Tag holds the Id of the page it shows.
                if (activePanel.Tag.ToString() == dashObjChange.pageId)
                {
                    displayedPage.FlowLayoutPanels.Add(copy);

                    displayedPage.ZOrderDisplay.Add(copy.Id);
                    displayedPage.ControlNames.Add(copy.ControlName);

                    // A bound parameter is registered again with the page and, as a
                    // Standart-priority light copy, with the global active-page parameters.
                    if (copy.Parameter != null)
                    {
                        displayedPage.AddParams(copy.Parameter.lNumber);
                        Global.MainParameters.ActivePageParametersAdd(displayedPage.Id, copy.Parameter.CopyLight(priorityType.Standart));
                    }

                    if (Global.bBoundVisible && copy.ParameterNumber == null)
                    {
                        o.CurrentForm.CreateNode(copy.Id, copy.Name, copy.Type.ToString());
                    }

                    activePanel.Controls.Add(newTb);
                    newTb.BringToFront();
                    activePanel.Update();
                    // Scrolls the panel so that the restored control can be seen.
                    activePanel.ScrollControlIntoView(newTb);
                }

                return newTb;
            }
            catch(Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
		}

        /// <summary>
        /// Builds a menu with a bold heading followed by groups separated by lines: front/back,
        /// then delete/cut/copy/paste with align, then conditions, then properties. Every call
        /// makes a new DBMenuStrip, so each control has its own menu.
        /// </summary>
        private ContextMenuStrip createContextMenuStrip(Helper o)
        {
            var dbMenuStrip = new DBMenuStrip(o);

            var cMS = new ContextMenuStrip();

            ToolStripMenuItem heading = new ToolStripMenuItem();
            heading.Text = Properties.Resources.FlowLayoutPanel;
            heading.Font = new Font(heading.Font.FontFamily, heading.Font.Size, FontStyle.Bold);

            cMS.Items.Add(heading);
            cMS.Items.Add(new ToolStripSeparator());

            dbMenuStrip.MenuFrontBack(heading, ref cMS);

            cMS.Items.Add(new ToolStripSeparator());

            dbMenuStrip.MenuDeleteCutCopyPaste(heading, ref cMS);
            dbMenuStrip.MenuAlign(heading, ref cMS);

            cMS.Items.Add(new ToolStripSeparator());

            dbMenuStrip.MenuConditions(heading, ref cMS);

            cMS.Items.Add(new ToolStripSeparator());

            dbMenuStrip.MenuProperties(heading, ref cMS);

            // OnSubMenuOpening is run every time the menu opens.
            cMS.Opening += dbMenuStrip.OnSubMenuOpening;
            return cMS;
        }

        /// <summary>
        /// Removes the control from its hosting panel and its model from that panel's page, then
        /// lets Helper clear the remaining references.
        /// </summary>
        internal static void Delete(UserControls.FlowLayoutPanel obj, Helper o)
        {
            try
            {
                DBPanel activePanel = Functions.FindPanelOfControl(obj);

                // A control that is not hosted in any DBPanel is left as it is.
                if (activePanel == null)
                    return;

                // The page is found by matching its Id to the panel's Tag, and the model by
                // matching its Id to the control's Tag.
                Pages activePage = Global.MainDashboard.PageList.Where(n => n.Id == activePanel.Tag.ToString()).FirstOrDefault();

                var pageTb = activePage.FlowLayoutPanels.Where(i => i.Id == obj.Tag.ToString()).FirstOrDefault();

                activePanel.Controls.Remove(obj);
                activePage.FlowLayoutPanels.Remove(pageTb);

                o.RemoveAllReferences(pageTb, activePanel, activePage);
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
            }
        }

        /// <summary>
        /// Copies the control's default look into a new model; English0 and English1 match the
        /// control's default captions.
        /// </summary>
        private Dashboard.FlowLayoutPanel setupObject(UserControls.FlowLayoutPanel newTb)
        {
            try
            {
                var newObj = new Dashboard.FlowLayoutPanel
                {
                    Id = newTb.Tag.ToString(),
                    Type = ObjectType.FlowLayoutPanel,
                    Location = newTb.Location,
                    Size = Functions.GetSize(newTb),
                    BorderStyle = newTb.BorderStyleUC,
                    BackColor = newTb.BackColorUC,
                    English0 = "RadioButton0",
                    English1 = "RadioButton1",
                    FontSize = newTb.FontSizeUC
                    
                };

                return newObj;
            }

            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }

        /// <summary>
        /// Builds a control from a stored model. The defaults from setupFlowLayoutPanel, including
        /// its fresh Guid Tag, are overwritten, and the Tag becomes the model Id so that Delete can
        /// find the model.
        /// </summary>
        internal UserControls.FlowLayoutPanel GetFlowLayoutPanel(Dashboard.FlowLayoutPanel flowPanel, Helper o)
		{
            try
            {
                var newTb = setupFlowLayoutPanel(o);
                newTb.Tag = flowPanel.Id;
                newTb.Location = flowPanel.Location;
                newTb.Size = Functions.SetSize(flowPanel);
                newTb.FontSizeUC = flowPanel.FontSize;
                newTb.Caption0 = Translation.GetCaption(flowPanel, 0);
                newTb.Caption1 = Translation.GetCaption(flowPanel, 1);
                newTb.BorderStyleUC = flowPanel.BorderStyle;
                newTb.BackColorUC = flowPanel.BackColor;
                newTb.IsReadonly = flowPanel.Readonly();
                newTb.IsEnabled= flowPanel.Enabled();
                flowPanel.SetTooltip(newTb, o.CurrentForm);

                return newTb;
            }
            catch(Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }

        /// <summary>
        /// Without bPaste the control is placed at (50,50); with it, at pastePoint, for example
        /// (120,40).
        /// </summary>
        private UserControls.FlowLayoutPanel setupFlowLayoutPanel(Helper o, Point pastePoint = new Point(), bool bPaste = false)
        {
            try
            {
                var setupFlowLayoutPanel = new UserControls.FlowLayoutPanel
                {
                    Tag = Guid.NewGuid().ToString(),
                };

                setupFlowLayoutPanel.Location = new Point(bPaste ? pastePoint.X : 50, bPaste ? pastePoint.Y : 50);
                setupFlowLayoutPanel.BackColorUC = Color.White;
                setupFlowLayoutPanel.Size = new Size(167, 82);
                setupFlowLayoutPanel.BorderStyleUC = BorderStyle.FixedSingle;
                setupFlowLayoutPanel.Caption0 = "RadioButton0";
                setupFlowLayoutPanel.Caption1 = "RadioButton1";
                setupFlowLayoutPanel.Font = new Font("Microsoft Sans Serif", 9);
                setupFlowLayoutPanel.radioButton1.FlatStyle = FlatStyle.System;
                setupFlowLayoutPanel.radioButton2.FlatStyle = FlatStyle.System;
                setupFlowLayoutPanel.radioButton1.TextAlign = ContentAlignment.TopLeft;
                setupFlowLayoutPanel.radioButton2.TextAlign = ContentAlignment.TopLeft;
                
                setupFlowLayoutPanel.MouseMove += o.OnMouseMove;
                setupFlowLayoutPanel.MouseDown += o.OnMouseDown;
                setupFlowLayoutPanel.MouseUp += o.OnMouseUp;

                // Every control receives its own context menu.
                setupFlowLayoutPanel.ContextMenuStrip = createContextMenuStrip(o);

                // Both radio buttons report through Click to the same Helper handler.
                setupFlowLayoutPanel.radioButton1.Click += o.RadioButtonCheckChanged;
                setupFlowLayoutPanel.radioButton2.Click += o.RadioButtonCheckChanged;
                return setupFlowLayoutPanel;
            }
            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }
    }
}
