/*
 * Builds, rebuilds and removes bulb image controls on the active dashboard page. Each on-screen
 * UserControls.BulbImage is paired with a Dashboard.BulbImage data object through one shared GUID,
 * used as the control's Tag and the object's Id. Create gets the control from setupImage and
 * derives the data object from it with setupObject. When pasting, it then applies the copied data
 * and an offset position, places the bulb on the panel or inside an image box, and registers it in
 * the page's BulbImages, ZOrderDisplay and ControlNames lists. Recreate rebuilds a control from
 * stored data through GetBulb for redo, and Delete detaches it again. Exceptions go to
 * Global.ErrorMessageBox, and the methods then return null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using WinDashboard.HelperControls;
using WinDashboard.UserControls;
using Attr = System.ComponentModel.CategoryAttribute;

namespace WinDashboard.SetControls
{
	/// <summary>
	/// Setups/Bereitet ein neues BulbImage Control
	/// </summary>
	class BulbImage
	{
		internal BulbImage() { }

		/// <summary>
		/// Erzeugt ein BulbImage-Control, legt es in die Page-Objectliste und schreibt Undo/Redo
		/// </summary>
		/// <param name="o">Helper-Objekte</param>
		/// <param name="dashObjCopy">Wenn != null dann Copy/Paste</param>
		/// <param name="bClone"></param>
		/// <returns></returns>
		internal UserControls.BulbImage Create(Helper o, Dashboard.BulbImage dashObjCopy = null, bool bClone = false, bool bFromMenu = false, Control ToPasteControl = null)
		{
			try
			{
				// Paste mode is decided only by whether copied data was passed; it drives the
				// position logic and suppresses the undo entry further down.
				bool bPaste = (dashObjCopy != null);
				// Das aktive Panel
				DBPanel activePanel = o.FindActivePanel()[Global.StandardPanelListIndex];
				// The whole panel list is kept so that the copied bulb's parent control can be
				// searched in every active panel, not just the standard one.
				List<DBPanel> panelList = o.FindActivePanel();
				Pages activePage = o.FindActivePage()[Global.StandardPanelListIndex];

				// Stays null unless the copied object's parent control is found below; the later
				// placement branches depend on it.
				Control ctrl = null;
				// Default spot for a fresh bulb; setupImage uses (50,50) anyway when bPaste is
				// false.
				Point pastePoint = new Point(50, 50);
				// Paste
				if (bPaste)
				{
					if (dashObjCopy.Parent != null)
					{
						foreach (DBPanel panel in panelList)
						{
							ctrl = Dashboard.Functions.GetControlbyTag(dashObjCopy.Parent.Id, panel);
							if (ctrl != null)
							{
								// The copy's location is relative to its parent control, so it is
								// mapped through screen coordinates into panel coordinates before
								// the paste offset is added; e.g. a parent whose client origin
								// lies at panel (100,40) and a copy at (10,10) gives (110,50) plus
								// Global.pastePoint.
								pastePoint = panel.PointToClient(ctrl.PointToScreen(dashObjCopy.Location)) + (Size)Global.pastePoint;
								break;
							}
						}
					}
					else
					{
						// Without a parent the stored location is already in panel coordinates, so
						// only the paste offset is applied.
						pastePoint = dashObjCopy.Location + (Size)Global.pastePoint;

					}
				}

				// The control is built first and the data object is derived from it, which is how
				// both end up with the same GUID.
				UserControls.BulbImage newImage = setupImage(o, pastePoint, bPaste);
				Dashboard.BulbImage newImageObj = setupObject(newImage);

				if (bPaste)
				{
					if (dashObjCopy.Parent != null)
					{
						// The extra position adjustments apply only when the copy sat inside a
						// Dashboard.Image; the empty group-selection branch leaves the location
						// unchanged.
						if (dashObjCopy.Parent.GetType() == typeof(Dashboard.Image))
						{
							if (Global.SelectedControls.Count == 0)
							{
								if (Global.selectionType == HelperControls.Enums.SelectionType.Group)
								{

								}
							}
							else if (Global.SelectedControls[0].GetType() == typeof(UserControls.ImageBox))
							{
								if (bFromMenu)
								{
									// From the menu, the panel-based paste point is converted into
									// the client space of the selected image box that will receive
									// the bulb.
									pastePoint = Global.SelectedControls[0].PointToClient(activePanel.PointToScreen(pastePoint));
									newImageObj.Location = pastePoint;
								}
								else
								{
									pastePoint = dashObjCopy.Location + (Size)Global.pastePoint;
									// Otherwise the copy location plus offset is mapped from panel
									// space into the client space of the parent control found
									// above.
									newImageObj.Location = ctrl.PointToClient(activePanel.PointToScreen(pastePoint));
								}
							}
							else if (ctrl != null)
							{
								newImageObj.Location = ctrl.PointToClient(activePanel.PointToScreen(pastePoint));
							}
						}
					}
					else
					{
						if (Global.SelectedControls.Count != 0)
						{
							if (Global.SelectedControls[0].GetType() == typeof(UserControls.ImageBox))
							{
								if (bFromMenu)
								{
									pastePoint = Global.SelectedControls[0].PointToClient(activePanel.PointToScreen(pastePoint));
								}
								else
								{
									// A parentless copy pasted while an image box is selected is
									// placed at the box's own location plus the offset, expressed
									// in the box's client coordinates.
									pastePoint = Global.SelectedControls[0].PointToClient(activePanel.PointToScreen(Global.SelectedControls[0].Location + (Size)Global.pastePoint));
								}
								newImageObj.Location = pastePoint;
							}
						}
					}
					newImage.Location = pastePoint;

					// newImageObj is passed by ref to take over the copied data, and Update then
					// applies the result to the control in paste mode.
					dashObjCopy.Copy(ref newImageObj);
					newImageObj.Update(newImage, bPaste);

					if (dashObjCopy.Parameter != null)
					{
						// A bound parameter is registered for the active page as a light copy with
						// Standart priority.
						Global.MainParameters.ActivePageParametersAdd(activePage.Id, newImageObj.Parameter.CopyLight(HwParameters.priorityType.Standart));
					}
					Dashboard.Functions.SetDashObjName(activePage, newImageObj);
				}
				else
				{
					// A fresh bulb switches the selection type to Create before its name is
					// assigned on the page.
					Global.selectionType = HelperControls.Enums.SelectionType.Create;
					Dashboard.Functions.SetDashObjName(activePage, newImageObj);
				}
				// A tree node is created only when bound objects are visible and the bulb has no
				// parameter number.
				if (Global.bBoundVisible && newImageObj.ParameterNumber == null)
				{
					o.CurrentForm.CreateNode(newImageObj.Id, newImageObj.Name, newImageObj.Type.ToString());
				}
				// Bulb images set the search mask to 2, whereas Gauge7.Create sets 1.
				Global.wSearchMask = 2;
				if (bPaste)
				{
					if (Global.SelectedControls.Count != 0)
					{
						if (Global.SelectedControls[0].GetType() == typeof(UserControls.ImageBox))
						{
							// When an image box is selected, the bulb becomes its child, and the
							// parent data object is then looked up through the box's Tag, because
							// newImage.Parent is set only by this Add.
							Global.SelectedControls[0].Controls.Add(newImage);
							newImageObj.Parent = Dashboard.Functions.GetDashObjectbyId(((UserControls.ImageBox)newImage.Parent).Tag.ToString(), activePage);
						}
						else if (!bFromMenu)
						{
							if (dashObjCopy.Parent != null && dashObjCopy.Parent.GetType() == typeof(Dashboard.Image) && ctrl != null)
							{
								ctrl.Controls.Add(newImage);
								newImageObj.Parent = dashObjCopy.Parent;
							}
							else
							{
								// AutoScrollPosition is negative while scrolled, so subtracting it
								// stores unscrolled coordinates; scrolled down 100 px gives
								// (0,-100), and a location (50,60) is stored as (50,160). Recreate
								// adds the scroll position back.
								newImageObj.Location -= new Size(activePanel.AutoScrollPosition);
								activePanel.Controls.Add(newImage);
							}
						}
						else
						{
							newImageObj.Location -= new Size(activePanel.AutoScrollPosition);
							activePanel.Controls.Add(newImage);
						}
					}
					else
					{
						newImageObj.Location -= new Size(activePanel.AutoScrollPosition);
						activePanel.Controls.Add(newImage);
					}
				}
				else
				{
					// A fresh bulb goes onto the panel with no scroll correction of its data
					// location.
					activePanel.Controls.Add(newImage);
				}
				newImage.Focus();

				// Registration in the page lists happens for both new and pasted bulbs; Delete and
				// RemoveAllReferences undo it.
				activePage.BulbImages.Add(newImageObj);
				activePage.ZOrderDisplay.Add(newImageObj.Id);
				activePage.ControlNames.Add(newImageObj.ControlName);
				
				// Clones are not selected.
				if (!bClone)
				{
					o.SetSelection(newImage);
				}
				// Only fresh creations write an undo entry; pastes do not.
				if (dashObjCopy == null)
				{
					Global.ActivePage.UnDoObject.InsertUndoRedo(newImageObj, activePage.Id, newImage.Tag.ToString());
				}
				newImage.BringToFront();
				activePanel.Update();
				return newImage;
			}
			catch (Exception e)
			{
				Global.ErrorMessageBox(e);
				return null;
			}
		}


		/// <summary>
		/// Erzeugt ein BulbImage-Control							(nur für Redo / Recreate)
		/// </summary>
		/// <param name="o">Helper-Objekte</param>
		/// <param name="dashObjChange"></param>
		/// <returns></returns>
		internal Control Recreate(Helper o, DashObjectChange dashObjChange)
		{
			try
			{
				DBPanel activePanel = o.FindActivePanel()[Global.StandardPanelListIndex];

				Dashboard.BulbImage newImageObj = (Dashboard.BulbImage)dashObjChange.dashObject;
				UserControls.BulbImage newImage = GetBulb(newImageObj, o);
				// Stored locations are unscrolled, so the current scroll offset is added back for
				// display.
				newImage.Location = newImageObj.Location + (Size)activePanel.AutoScrollPosition;

				Pages activePage = Global.MainDashboard.PageList.Where(x => x.Id == dashObjChange.pageId).FirstOrDefault();

				// The page lists and the panel are changed only if the panel shows the page the
				// change belongs to; otherwise the control is returned without being attached
				// anywhere.
				if (activePanel.Tag.ToString() == dashObjChange.pageId)
				{
					activePage.BulbImages.Add(newImageObj);
					activePage.ZOrderDisplay.Add(newImageObj.Id);
					activePage.ControlNames.Add(newImageObj.ControlName);
					if (newImageObj.Parameter != null)
					{
						activePage.AddParams(newImageObj.Parameter.lNumber);
						// Unlike Create, Recreate also adds the parameter number to the page
						// before registering the light copy.
						Global.MainParameters.ActivePageParametersAdd(activePage.Id, newImageObj.Parameter.CopyLight(HwParameters.priorityType.Standart));
					}
					if (Global.bBoundVisible && newImageObj.ParameterNumber == null)
					{
						o.CurrentForm.CreateNode(newImageObj.Id, newImageObj.Name, newImageObj.Type.ToString());
					}

					if (dashObjChange.dashObject.Parent == null)
					{
						activePanel.Controls.Add(newImage);
					}
					else
					{
						// A bulb that belonged to an image is reattached to that image's control,
						// which is found on the active panel by its Id.
						Control parentImage = Dashboard.Functions.GetControlbyTag(dashObjChange.dashObject.Parent.Id, activePanel);
						parentImage.Controls.Add(newImage);
					}
					newImage.BringToFront();
					activePanel.Update();
					// Scrolls the panel so the restored bulb is visible.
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



		#region Kontextmenu

		/// <summary>
		/// Erzeugt das ContextMenu für BulbImage
		/// </summary>
		/// <param name="o"></param>
		/// <returns></returns>
		private System.Windows.Forms.ContextMenuStrip createContextMenuStrip(Helper o)
		{
			try
			{
				// The menu is laid out as a bold caption followed by groups separated by
				// separators: front/back, edit and align, conditions, properties.
				System.Windows.Forms.ContextMenuStrip objContextMenu = new System.Windows.Forms.ContextMenuStrip();
				DBMenuStrip objMenuStrip = new DBMenuStrip(o);
				System.Windows.Forms.ToolStripMenuItem objMenuCaption = new System.Windows.Forms.ToolStripMenuItem();
				objMenuCaption.Text = Properties.Resources.BulbImage;
				objMenuCaption.Font = new Font(objMenuCaption.Font.FontFamily, objMenuCaption.Font.Size, FontStyle.Bold); 
				objContextMenu.Items.Add(objMenuCaption);
				System.Windows.Forms.ToolStripSeparator objSeparator = new System.Windows.Forms.ToolStripSeparator();
				objContextMenu.Items.Add(objSeparator);

				objMenuStrip.MenuFrontBack(objMenuCaption, ref objContextMenu);

				objSeparator = new System.Windows.Forms.ToolStripSeparator();
				objContextMenu.Items.Add(objSeparator);
				objMenuStrip.MenuDeleteCutCopyPaste(objMenuCaption, ref objContextMenu);
				objMenuStrip.MenuAlign(objMenuCaption, ref objContextMenu);
				objSeparator = new System.Windows.Forms.ToolStripSeparator();
				objContextMenu.Items.Add(objSeparator);
				objMenuStrip.MenuConditions(objMenuCaption, ref objContextMenu);
				objSeparator = new System.Windows.Forms.ToolStripSeparator();
				objContextMenu.Items.Add(objSeparator);
				objMenuStrip.MenuProperties(objMenuCaption, ref objContextMenu);
				// The Opening handler is registered on the helper menu strip, which also built the
				// items.
				objContextMenu.Opening += new System.ComponentModel.CancelEventHandler(objMenuStrip.OnSubMenuOpening);
				return objContextMenu;
			}
			catch (Exception e)
			{
				Global.ErrorMessageBox(e);
				return null;
			}
		}
		#endregion
		#region Statische Methoden

		/// <summary>
		/// Löscht das BulbImage
		/// </summary>
		/// <param name="obj ">BulbImage-Control</param>
		internal static void Delete(UserControls.BulbImage obj, Helper o)
		{
			try
			{
				// Controls that are not on a dashboard panel are ignored.
				DBPanel activePanel = Functions.FindPanelOfControl(obj);
				if (activePanel == null)
				{
					return;
				}
				Pages activePage = Global.MainDashboard.PageList.Where(n => n.Id == activePanel.Tag.ToString()).FirstOrDefault();
				Dashboard.BulbImage item = activePage.BulbImages.Where(i => i.Id == (obj.Tag.ToString())).FirstOrDefault();
				// The control is removed from its actual parent, so this also works for bulbs
				// nested in an image box.
				obj.Parent.Controls.Remove(obj);
				activePage.BulbImages.Remove(item);
				// The data object is passed on so that the remaining references held for the panel
				// and page are cleared too.
				o.RemoveAllReferences(item, activePanel, activePage);
			}
			catch (Exception e)
			{
				Global.ErrorMessageBox(e);
			}
		}
		#endregion
		#region private Methoden
		/// <summary>
		/// Erzeugt das Dashboard.BulbImage
		/// </summary>
		/// <param name="newImage">Zu konvertierendes BulbImage</param>
		/// <returns></returns>
		private Dashboard.BulbImage setupObject(UserControls.BulbImage newImage)
		{
			try
			{
				// Only identity, geometry and colors are taken from the control; the On state is
				// not carried over here.
				return new Dashboard.BulbImage() 
				{ 
					Id = newImage.Tag.ToString(), 
					Type = ObjectType.BulbImage, 
					Location = newImage.Location, 
					Size = newImage.Size, 
					BulbSize = newImage.BulbSize, 
					OnColor = newImage.OnColor, 
					OffColor = newImage.OffColor
				};
			}
			catch (Exception e)
			{
				Global.ErrorMessageBox(e);
				return null;
			}
		}
		/// <summary>
		/// Erzeugt ein BulbImage
		/// </summary>
		/// <param name="b">Zu konvertierendes Dashoard.BulbImage</param>
		/// <returns></returns>
		internal UserControls.BulbImage GetBulb(Dashboard.BulbImage b, Helper o)
		{
			try
			{
				// setupImage supplies a fresh GUID and the (50,50) position, and both are
				// overwritten below with the stored Id and Location.
				UserControls.BulbImage newImage = setupImage(o);
				newImage.Tag = b.Id;
				newImage.Name = b.Id;
				newImage.Location = b.Location;
				newImage.BulbSize = b.BulbSize;
				newImage.Size = b.Size;
				newImage.OnColor = b.OnColor;
				newImage.OffColor = b.OffColor;
				// The On state is restored from the data object only on this rebuild path.
				newImage.On = b.On;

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
		/// Erstellt das BulbImage & die Attribute
		/// </summary>
		/// <param name="o">Attribute</param>
		/// <param name="pastePoint">Einfügeposition im Panel Copy/Paste</param>
		/// <param name="bPaste"></param>
		/// <returns></returns>
		private UserControls.BulbImage setupImage(Helper o, Point pastePoint = new Point(), bool bPaste = false)
		{
			try
			{
				UserControls.BulbImage newImage = new UserControls.BulbImage();

				// This GUID becomes the Id of the paired data object in setupObject.
				newImage.Tag = System.Guid.NewGuid().ToString();
				newImage.Location = bPaste ? pastePoint : new Point(50, 50);
				// Defaults for every bulb: 32x32 px, medium bulb size, red when on, grey when off.
				newImage.Size = new Size(32, 32);

				newImage.BulbSize = BulbSizes.medium.ToString();
				newImage.OnColor = pics.red;
				newImage.OffColor = pics.grey;

				// All mouse and focus events are routed to the shared helper.
				newImage.MouseMove += new MouseEventHandler(o.OnMouseMove);
				newImage.MouseDown += new MouseEventHandler(o.OnMouseDown);
				newImage.MouseUp += new MouseEventHandler(o.OnMouseUp);
				newImage.GotFocus += new EventHandler(o.GotFocus);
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
	#endregion
}
