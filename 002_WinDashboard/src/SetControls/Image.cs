/*
 * Creates, rebuilds and deletes image controls on the active dashboard page, keeping the page
 * model's Images, ZOrderDisplay and ControlNames lists in step with the panel's controls. Create
 * builds an ImageBox through setupImage, wraps it in a Dashboard.Image through setupObject, and
 * copies the picture file to a randomly named file in the temp folder so the new object gets its
 * own file name. Recreate rebuilds a control from a stored change through GetImage and registers
 * it only when the change belongs to the panel currently shown. Delete removes both the control
 * and its model entry. Each public step reports exceptions in an error message box and returns
 * null where a value is expected.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using UserControls = WinDashboard.UserControls;
using Global = WinDashboard.Dashboard.Global;
using Dashboard = WinDashboard.Dashboard;
using Enums = WinDashboard.HelperControls.Enums;
using Properties = WinDashboard.Properties;

namespace WinDashboard.SetControls
{
    class Image
    {
        /// <summary>
        /// fileName names the picture; when dashObjCopy is given the call is a paste, and bClone
        /// skips selecting the result. A paste lands at the source location plus the global paste
        /// offset: a copy at (100,40) with an offset of (20,20) lands at (120,60).
        /// </summary>
        internal UserControls.ImageBox Create(Helper o, string fileName, Dashboard.Image dashObjCopy = null, bool bClone = false)
        {
            try
            {
                Dashboard.Pages currentPage = o.FindActivePage()[Global.StandardPanelListIndex];
                string newImageFilename = "";

                bool bPaste = dashObjCopy != null;
                Point pastePoint;
                Point currentLocation = Dashboard.Functions.SetMatchedLocation(currentPage, Dashboard.ObjectType.Image);
                if (bPaste)
                {
                    pastePoint = Point.Add(dashObjCopy.Location, new Size(Global.pastePoint));
                }
                else
                {
                    pastePoint = currentLocation;
                }
                // For a paste, the file is read from the temp folder. For a new picture, combining
                // with an empty folder leaves fileName unchanged.
                string imageFullPathFilename = Path.Combine(bPaste ? Global.TempFolder : "", fileName);

                UserControls.ImageBox newImage = setupImage(o, imageFullPathFilename, pastePoint, true);
                Dashboard.Image dashObj = setupObject(newImage);

                UserControls.DBPanel currentPanel = o.FindActivePanel()[Global.StandardPanelListIndex];

                if (dashObjCopy != null)
                {
                    // dashObj is passed by ref, so the source's settings are copied into it before
                    // the control is updated and the object is named on this page.
                    dashObjCopy.Copy(ref dashObj);

                    dashObj.Update(newImage, bPaste);
                    Dashboard.Functions.SetDashObjName(currentPage, dashObj);

                    // Each paste gets its own randomly named .png. The source file is looked for
                    // first in the copied object's FilePath and then in the temp folder. If
                    // neither exists, no copy is made, but File still takes the new name.
                    newImageFilename = Path.GetRandomFileName() + ".png";

                    if (File.Exists(Path.Combine(dashObj.FilePath, fileName)))
                    {
                        File.Copy(Path.Combine(dashObj.FilePath, fileName), Path.Combine(Global.TempFolder, newImageFilename), true);
                    }

                    else if (File.Exists(Path.Combine(Global.TempFolder, fileName)))
                    {
                        File.Copy(Path.Combine(Global.TempFolder, fileName), Path.Combine(Global.TempFolder, newImageFilename), true);
                    }

                    dashObj.File = newImageFilename;
                    dashObj.FileImage.Tag = Path.Combine(Global.TempFolder, newImageFilename);

                    // AutoScrollPosition is negative when the panel is scrolled, so subtracting it
                    // turns panel coordinates into unscrolled page coordinates.
                    dashObj.Location = Point.Subtract(dashObj.Location, new Size(currentPanel.AutoScrollPosition));
                    dashObj.FilePath = Global.TempFolder;
                }

                else
                {
                    // A new picture resets scrolling to the origin, so the stored location later
                    // equals the control location.
                    currentPanel.AutoScrollPosition = new Point(0, 0);
                    Global.selectionType = Enums.SelectionType.Create;
                    Dashboard.Functions.SetDashObjName(currentPage, dashObj);

                    // A new picture keeps its original extension, whereas pastes are always
                    // renamed to .png.
                    newImageFilename = Path.GetRandomFileName() + Path.GetExtension(fileName);
                    File.Copy(Path.Combine(Global.TempFolder, fileName), Path.Combine(Global.TempFolder, newImageFilename), true);
                    dashObj.File = newImageFilename;
                    dashObj.FilePath = Global.TempFolder;
                    // The bitmap is copied out of the stream-backed one so the temp file is not
                    // held open once both are disposed. This covers the case where the inner
                    // picture box had no image yet when setupObject ran.
                    if (dashObj.FileImage == null)
                    {
                        using (FileStream fs = new FileStream(Path.Combine(Global.TempFolder, newImageFilename), FileMode.Open, FileAccess.Read))
                        using (Bitmap loaded = new Bitmap(fs))
                        {
                            dashObj.FileImage = new Bitmap(loaded);
                        }
                    }
                    dashObj.FileImage.Tag = Path.Combine(Global.TempFolder, newImageFilename);
                }

                // Page registration happens in the same order and lists as in Recreate.
                currentPage.Images.Add(dashObj);
                currentPage.ZOrderDisplay.Add(dashObj.Id);
                currentPage.ControlNames.Add(dashObj.ControlName);
                currentPanel.Controls.Add(newImage);
                // New pictures always start at 50,50; pastes keep their offset point. The stored
                // location is this one without the scroll offset, as above.
                newImage.Location = new Point(bPaste ? pastePoint.X : 50, bPaste ? pastePoint.Y : 50);
                // Example: a paste placed at (120,60) in a panel scrolled to (0,-300) is stored as
                // (120,360).
                dashObj.Location = newImage.Location - new Size(currentPanel.AutoScrollPosition);

                // Only brand-new pictures get an undo entry here; pastes do not.
                if (dashObjCopy == null)
                {
                    Global.ActivePage.UnDoObject.InsertUndoRedo(dashObj, currentPage.Id, newImage.Tag.ToString());
                }

                newImage.BringToFront();
                newImage.Focus();

                // Clones are created without changing the current selection.
                if (!bClone)
                {
                    o.SetSelection(newImage);
                }

                currentPanel.Update();

                return newImage;
            }

            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds an image control from an undo/redo change. The stored unscrolled location is
        /// turned back into panel coordinates by adding the scroll offset. If the active panel
        /// shows a different page, the control is returned without being added to the panel or the
        /// page lists.
        /// </summary>
        internal Control Recreate(Helper o, Dashboard.DashObjectChange dashObjChange)
        {
            try
            {
                UserControls.DBPanel activePanel = o.FindActivePanel()[Global.StandardPanelListIndex];
                UserControls.ImageBox newImage;

                Dashboard.Image dashObj = (Dashboard.Image)dashObjChange.dashObject;
                newImage = GetImage(dashObj, o);
                Point location = dashObj.Location;
                newImage.Location = Point.Add(location, new Size(activePanel.AutoScrollPosition));

                // The image tag is pointed at the file in the temp folder, where GetImage loaded
                // it from.
                dashObj.FileImage.Tag = Path.Combine(Global.TempFolder, dashObj.File);

                Dashboard.Pages currentPage = Global.MainDashboard.PageList.Where(x => x.Id == dashObjChange.pageId).FirstOrDefault();

                if (activePanel.Tag.ToString() == dashObjChange.pageId)
                {
                    currentPage.Images.Add(dashObj);
                    currentPage.ZOrderDisplay.Add(dashObj.Id);
                    currentPage.ControlNames.Add(dashObj.ControlName);

                    if (Global.bBoundVisible)
                    {
                        // A tree node is added only while bound objects are shown, and only for
                        // images without a ParameterNumber.
                        if (dashObj.ParameterNumber == null)
                        {
                            o.CurrentForm.CreateNode(dashObj.Id, dashObj.Name, dashObj.Type.ToString());
                        }
                    }

                    activePanel.Controls.Add(newImage);

                    Dashboard.Functions.SetImageboxOnBulbs(newImage, activePanel);

                    o.SetSelection(newImage);

                    newImage.BringToFront();
                    activePanel.Update();
                    activePanel.ScrollControlIntoView(newImage);
                }

                return newImage;
            }

            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }

        /// <summary>
        /// Builds the per-image context menu: a bold title item, then front/back, edit, align,
        /// conditions and properties groups separated by separators, with a shared Opening handler
        /// from DBMenuStrip.
        /// </summary>
        private ContextMenuStrip createContextMenuStrip(Helper o)
        {
            Dashboard.DBMenuStrip dbMenu = new Dashboard.DBMenuStrip(o);
            ContextMenuStrip cm = new ContextMenuStrip();

            ToolStripMenuItem root = new ToolStripMenuItem();
            root.Text = Properties.Resources.Image;
            root.Font = new Font(root.Font.FontFamily, root.Font.Size, FontStyle.Bold);
            cm.Items.Add(root);

            ToolStripSeparator separator = new ToolStripSeparator();
            cm.Items.Add(separator);

            dbMenu.MenuFrontBack(root, ref cm);

            separator = new ToolStripSeparator();
            cm.Items.Add(separator);

            dbMenu.MenuDeleteCutCopyPaste(root, ref cm);
            dbMenu.MenuAlign(root, ref cm);

            separator = new ToolStripSeparator();
            cm.Items.Add(separator);

            dbMenu.MenuConditions(root, ref cm);

            separator = new ToolStripSeparator();
            cm.Items.Add(separator);

            dbMenu.MenuProperties(root, ref cm);

            cm.Opening += new System.ComponentModel.CancelEventHandler(dbMenu.OnSubMenuOpening);

            return cm;
        }

        /// <summary>
        /// Finds the control's panel and does nothing when the control is not on one. The page and
        /// model image are matched by the panel's and control's Tag ids, and
        /// RemoveBulbsFromImageboxToPanel runs before the image control leaves the panel.
        /// </summary>
        internal static void Delete(UserControls.ImageBox obj, Helper o, bool isUndo)
        {
            try
            {
                UserControls.DBPanel activePanel = Dashboard.Functions.FindPanelOfControl(obj);
                if (activePanel == null)
                {
                    return;
                }

                Dashboard.Pages currentPage = Global.MainDashboard.PageList.Where(n => n.Id == activePanel.Tag.ToString()).FirstOrDefault();
                Dashboard.Image dashObj = currentPage.Images.Where(i => i.Id == obj.Tag.ToString()).FirstOrDefault();

                Dashboard.Functions.RemoveBulbsFromImageboxToPanel(obj, activePanel);

                activePanel.Controls.Remove(obj);
                currentPage.Images.Remove(dashObj);

                o.RemoveAllReferences(dashObj, activePanel, currentPage);
            }

            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
            }
        }


        /// <summary>
        /// The model Id reuses the control's GUID Tag, which is what later lookups match on.
        /// FileImage is read from the inner PictureBox and can still be null, which Create handles
        /// by loading the file itself.
        /// </summary>
        private Dashboard.Image setupObject(UserControls.ImageBox newImage)
        {
            try
            {
                return new Dashboard.Image
                {
                    Id = newImage.Tag.ToString(),
                    Type = Dashboard.ObjectType.Image,
                    File = newImage.ImageLocation,
                    Size = newImage.Size,
                    FilePath = Global.TempFolder,
                    FileImage = ((PictureBox)newImage.Controls[0]).Image
                };
            }

            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds a control for a stored Image. The file is looked up by name in the temp folder
        /// whatever FilePath held, and FileImage is replaced only when the inner picture box
        /// already has an image. Tag and Name are set to the model Id, overriding the fresh GUID
        /// from setupImage, so the control matches its model object.
        /// </summary>
        internal UserControls.ImageBox GetImage(Dashboard.Image b, Helper o)
        {
            try
            {
                string fileName = Path.Combine(Global.TempFolder, Path.GetFileName(b.File));

                UserControls.ImageBox newImage = setupImage(o, fileName);

                if (((PictureBox)newImage.Controls[0]).Image != null)
                {
                    b.FileImage = ((PictureBox)newImage.Controls[0]).Image;
                }
                b.FilePath = Global.TempFolder;

                newImage.Tag = b.Id;
                newImage.Name = b.Id;
                newImage.Location = b.Location;
                newImage.Size = b.Size;

                b.SetTooltip(newImage, o.CurrentForm);

                return newImage;
            }

            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }

        /// <summary>
        /// Every control starts with a new GUID tag, a 200×200 size, a transparent background and
        /// zoom sizing. It is wired to Helper's shared mouse and focus handlers for dragging and
        /// selection. A null fileName skips loading.
        /// </summary>
        private UserControls.ImageBox setupImage(Helper o, string fileName, Point pastePoint = default(Point), bool bPaste = false)
        {
            try
            {
                UserControls.ImageBox newImage = new UserControls.ImageBox
                {
                    Tag = System.Guid.NewGuid().ToString(),
                    Size = new Size(200, 200),
                    BackColor = Color.Transparent
                };

                newImage.MouseMove += new MouseEventHandler(o.OnMouseMove);
                newImage.MouseDown += new MouseEventHandler(o.OnMouseDown);
                newImage.MouseUp += new MouseEventHandler(o.OnMouseUp);
                newImage.GotFocus += new EventHandler(o.GotFocus);

                newImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;

                if (fileName != null)
                {
                    newImage.LoadAsync(fileName);
                }

                newImage.ContextMenuStrip = createContextMenuStrip(o);

                return newImage;
            }

            catch (Exception e)
            {
                Global.ErrorMessageBox(e);
                return null;
            }
        }

    }
}
