/*
 * Creates, rebuilds and deletes Gauge7 gauge controls, pairing each UserControls.Gauge7 with a
 * Dashboard.Gauge7 record through a shared GUID used as Tag and Id. Create takes either a matched
 * free location or the copy's location plus the paste offset, and builds the control with
 * setupGauge defaults. It derives the record with setupObject, applies copied data when pasting,
 * and registers the record in the page's Gauge7s, ZOrderDisplay and ControlNames lists. Unlike
 * bulb images, gauges are always placed directly on the panel. Recreate rebuilds a gauge from
 * stored data through GetGauge for redo, and Delete removes both the control and the record.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using WinDashboard.Dashboard;
using WinDashboard.HelperControls;
using WinDashboard.UserControls;
using Attr = System.ComponentModel.CategoryAttribute;

namespace WinDashboard.SetControls
{
	/// <summary>
	/// Setups/Bereitet ein neues Gauge7 Control vor
	/// </summary>
	class Gauge7
	{
		internal Gauge7() { }

		/// <summary>
		/// Erzeugt ein Gauge nur Type7 - Control, legt es in die Page-Objectliste und schreibt Undo/Redo
		/// </summary>
		/// <param name="dashObjCopy">Wenn != null dann Copy/Paste</param>
		/// <param name="o">Helper-Objekte</param>
		/// <param name="gaugeType"> Gauge - Type</param>
		/// <param name="bClone"></param>
		/// <returns></returns>
		internal UserControls.Gauge7 Create(Helper o, Dashboard.Enums.GaugeTypes gaugeType = Dashboard.Enums.GaugeTypes.HalfRoundRight, GaugeObject dashObjCopy = null, bool bClone = false)
		{
			try
			{
				Pages activePage = o.FindActivePage()[Global.StandardPanelListIndex];


				bool bPaste = (dashObjCopy != null);
				// A matched location is computed even when pasting, but it is used only for fresh
				// gauges.
				Point point = Functions.SetMatchedLocation(activePage, ObjectType.Gauge7);
				Point pastePoint = bPaste ? dashObjCopy.Location + (Size)Global.pastePoint : point;
				// bPaste is always passed as true, so setupGauge takes pastePoint instead of its
				// (50,50) default in both the create and the paste case.
				UserControls.Gauge7 newGauge = setupGauge(o, gaugeType, pastePoint, true);
				// setupObject always records GaugeType HalfRoundRight; the gaugeType argument only
				// changes the scale settings in setupGauge.
				Dashboard.GaugeObject newGaugeObj = setupObject(newGauge);

				DBPanel activePanel = o.FindActivePanel()[Global.StandardPanelListIndex];
				if (dashObjCopy != null)
				{
					dashObjCopy.Copy(ref newGaugeObj);
					newGaugeObj.Update(newGauge, bPaste);

					Functions.SetDashObjName(activePage, newGaugeObj);
					// Turns the scrolled panel position into unscrolled stored coordinates, as in
					// BulbImage.Create.
					newGaugeObj.Location -= new Size(activePanel.AutoScrollPosition);
				}
				else
				{
					// A fresh gauge resets scrolling to the origin first, so its matched location
					// needs no scroll correction.
					activePanel.AutoScrollPosition = new Point(0, 0);
					Global.selectionType = HelperControls.Enums.SelectionType.Create;
					Functions.SetDashObjName(activePage, newGaugeObj);
				}
				if (Global.bBoundVisible && newGaugeObj.ParameterNumber == null)
				{
					o.CurrentForm.CreateNode(newGaugeObj.Id, newGaugeObj.Name, newGaugeObj.Type.ToString());
				}

				// The cast holds because setupObject returns a Dashboard.Gauge7.
				activePage.Gauge7s.Add((Dashboard.Gauge7)newGaugeObj);
				activePage.ZOrderDisplay.Add(newGaugeObj.Id);
				activePage.ControlNames.Add(newGaugeObj.ControlName);

				Global.wSearchMask = 1;
				activePanel.Controls.Add(newGauge);
				// Only fresh gauges get an undo entry.
				if (dashObjCopy == null)
				{
					Global.ActivePage.UnDoObject.InsertUndoRedo(newGaugeObj, activePage.Id, newGauge.Tag.ToString());
				}
				newGauge.BringToFront();
				newGauge.Focus();
				if (!bClone)
				{
					o.SetSelection(newGauge);
				}
				activePanel.Update();

				return newGauge;
			}
			catch (Exception e)
			{
				Global.ErrorMessageBox(e);
				return null;
			}
		}

		/// <summary>
		/// Erzeugt ein Gauge Control							(nur für Redo / Recreate)
		/// </summary>
		/// <param name="o">Helper-Objekte</param>
		/// <param name="dashObjChange"></param>
		/// <returns></returns>
		internal Control Recreate(Helper o, DashObjectChange dashObjChange)
		{
			try
			{
				DBPanel activePanel = o.FindActivePanel()[Global.StandardPanelListIndex];

				Dashboard.Gauge7 newGaugeObj = (Dashboard.Gauge7)dashObjChange.dashObject;
				UserControls.Gauge7 newGauge = GetGauge(newGaugeObj, o);
				// Adds the current scroll offset back to the stored, unscrolled location.
				newGauge.Location = newGaugeObj.Location + (Size)activePanel.AutoScrollPosition;
				Pages activePage = Global.MainDashboard.PageList.Where(x => x.Id == dashObjChange.pageId).FirstOrDefault();

				// Page lists and panel are changed only when the panel shows the page of the
				// change; otherwise the control is returned unattached.
				if (activePanel.Tag.ToString() == dashObjChange.pageId)
				{
					activePage.Gauge7s.Add(newGaugeObj);
					activePage.ZOrderDisplay.Add(newGaugeObj.Id);
					activePage.ControlNames.Add(newGaugeObj.ControlName);
					if (newGaugeObj.Parameter != null)
					{
						activePage.AddParams(newGaugeObj.Parameter.lNumber);
						// Gauge parameters are registered with Priority, whereas BulbImage uses
						// Standart.
						Global.MainParameters.ActivePageParametersAdd(activePage.Id, newGaugeObj.Parameter.CopyLight(HwParameters.priorityType.Priority));
					}
					if (Global.bBoundVisible && newGaugeObj.ParameterNumber == null)
					{
						o.CurrentForm.CreateNode(newGaugeObj.Id, newGaugeObj.Name, newGaugeObj.Type.ToString());
					}
					activePanel.Controls.Add(newGauge);
					newGauge.BringToFront();
					activePanel.Update();
					activePanel.ScrollControlIntoView(newGauge);
				}
				return newGauge;
			}
			catch (Exception e)
			{
				Global.ErrorMessageBox(e);
				return null;
			}
		}

		#region Kontextmenu

		/// <summary>
		/// Erzeugt das ContextMenu für Gauge
		/// </summary>
		/// <param name="o"></param>
		/// <returns></returns>
		private System.Windows.Forms.ContextMenuStrip createContextMenuStrip(Helper o)
		{
			// This method has no try/catch; exceptions reach the catch in setupGauge, which calls
			// it. The menu has the same layout as the bulb menu, plus the scale configuration
			// entry.
			System.Windows.Forms.ContextMenuStrip objContextMenu = new System.Windows.Forms.ContextMenuStrip();
			DBMenuStrip objMenuStrip = new DBMenuStrip(o);
			System.Windows.Forms.ToolStripMenuItem objMenuCaption = new System.Windows.Forms.ToolStripMenuItem();
			objMenuCaption.Text = Properties.Resources.GaugeHalfRoundR;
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
			objMenuStrip.MenuConfigScala(objMenuCaption, ref objContextMenu);
			objContextMenu.Opening += new System.ComponentModel.CancelEventHandler(objMenuStrip.OnSubMenuOpening);
			return objContextMenu;
		}
		#endregion
		#region Statische Methoden

		/// <summary>
		/// Löscht das Gauge7-Control
		/// </summary>
		/// <param name="obj ">Gauge7-Control</param>
		/// <param name="o">Helper-Objekte</param>
		internal static void Delete(UserControls.Gauge7 obj, Helper o)
		{
			try
			{
				DBPanel activePanel = Functions.FindPanelOfControl(obj);
				if (activePanel == null)
				{
					return;
				}
				Pages activePage = Global.MainDashboard.PageList.Where(n => n.Id == activePanel.Tag.ToString()).FirstOrDefault();
				Dashboard.Gauge7 item = activePage.Gauge7s.Where(i => i.Id == (obj.Tag.ToString())).FirstOrDefault();
				// The control is removed from the panel directly, since gauges are never nested in
				// other controls.
				activePanel.Controls.Remove(obj);
				activePage.Gauge7s.Remove(item);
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
		/// Erzeugt das Dashboard.Gauge7
		/// </summary>
		/// <param name="newGauge">Zu konvertierendes Gauge</param>
		/// <returns></returns>
		private Dashboard.Gauge7 setupObject(UserControls.Gauge7 newGauge)
		{
			try
			{
				// GaugeType is fixed to HalfRoundRight here; SetupObject then receives the control
				// for the remaining settings.
				Dashboard.Gauge7 newProperties = new Dashboard.Gauge7()
				{
					Id = newGauge.Tag.ToString(),
					Type = ObjectType.Gauge7,
					GaugeType = Dashboard.Enums.GaugeTypes.HalfRoundRight,
					Value = newGauge.Value,
				};
				
				newProperties.SetupObject(newGauge);
				
				return newProperties;
			}
			catch (Exception e)
			{
				Global.ErrorMessageBox(e);
				return null;
			}
		}
		/// <summary>
		/// Erzeugt ein Gauge Control
		/// </summary>
		/// <param name="b">Zu konvertierendes Dashoard.Gauge</param>
		/// <returns></returns>
		internal UserControls.Gauge7 GetGauge(Dashboard.Gauge7 b, Helper o)
		{
			try
			{
				// Builds a default Round gauge at (50,50) without the added scale; SetGauge then
				// applies the stored settings from the record.
				UserControls.Gauge7 newGauge = setupGauge(o, Dashboard.Enums.GaugeTypes.Round);
	
				b.SetGauge(newGauge);
				newGauge.Value = b.Value;
				// These are the same numbers setupGauge uses as defaults: pointer length 70, label
				// and marks1 interval 20, marks2 interval 2, font size 10, Thumb pointer.
				b.SetDefaultValue(70, 20, 20, 2, 10, Dashboard.Enums.DBC1GaugePointerShape.Thumb);
				b.SetTooltip(newGauge, o.CurrentForm);

				return newGauge;
			}
			catch (Exception e)
			{
				Global.ErrorMessageBox(e);
				return null;
			}
		}

		/// <summary>
		/// Erstellt das Gauge & die Attribute
		/// </summary>
		/// <param name="gaugeType">Gauge - Type</param>
		/// <param name="o">Attribute</param>
		/// <param name="pastePoint"></param>
		/// <param name="bPaste"></param>
		/// <returns></returns>
		private UserControls.Gauge7 setupGauge(Helper o, Dashboard.Enums.GaugeTypes gaugeType, Point pastePoint = new Point(), bool bPaste = false)
		{
			try
			{
				UserControls.Gauge7 newGauge = new UserControls.Gauge7();

				newGauge.Tag = System.Guid.NewGuid().ToString();
				newGauge.Location = bPaste ? pastePoint : new Point(50, 50);
				// Defaults: 170x170 px, a 0 to 100 range, and a second scale that mirrors the
				// first scale's range.
				newGauge.Size = new Size(170, 170);
				newGauge.MinValue = (double)0;
				newGauge.MaxValue = (double)100;
				newGauge.CalcMinValue = (double)0;
				newGauge.CalcMaxValue = (double)100;
				newGauge.MinValue2 = newGauge.MinValue;
				newGauge.MaxValue2 = newGauge.MaxValue;
				newGauge.CalcMinValue2 = newGauge.CalcMinValue;
				newGauge.CalcMaxValue2 = newGauge.CalcMaxValue;
				// Gaugeposition
				newGauge.Value = 0;
				newGauge.Value1 = 0;
				newGauge.Value2 = 0;
				// Pointerfarben
				newGauge.PointerColor = Color.FromArgb(3, 50, 60);
				newGauge.PointerColor1 = Color.FromArgb(0, 192, 0);
				newGauge.PointerColor2 = Color.FromArgb(0, 192, 192);
				//Skalafarben
				newGauge.Marks1Color = Color.FromArgb(3, 50, 60); 
				newGauge.Marks2Color = Color.FromArgb(3, 50, 60); 
				newGauge.LabelColor = Color.FromArgb(3, 50, 60);
				// Skalafarben
				newGauge.Marks1_2Color = Color.DarkOrange;
				newGauge.Marks2_2Color = Color.DarkOrange;
				newGauge.Label_2Color = Color.DarkOrange;
				// Pointerformen
				newGauge.PointerShape = Dashboard.Enums.DBC1GaugePointerShape.Thumb;
				newGauge.PointerShape1 = Dashboard.Enums.DBC1GaugePointerShape.Thumb;
				newGauge.PointerShape2 = Dashboard.Enums.DBC1GaugePointerShape.Thumb;
				// Fontsize
				newGauge.FontSize = (double)10;
				newGauge.PointerLength = 70;
				newGauge.PointerLength2 = 70;
				newGauge.IntervalLabel = 20;
				newGauge.IntervalMarks1 = 20;
				newGauge.IntervalMarks2 = 2;

				// Only HalfRoundRightAS turns on the added scale and puts its pointer at 10; every
				// other type leaves it off at 0.
				if (gaugeType == Dashboard.Enums.GaugeTypes.HalfRoundRightAS)
				{
					newGauge.AddScale = true;
					newGauge.Value1 = 10;
					newGauge.PointerLength1 = 70;
				}
				else
				{
					newGauge.PointerLength1 = 70;
					newGauge.AddScale = false;
					newGauge.Value1 = 0;
				}


				// Mouse and focus events go to the helper, as they do for bulb images.
				newGauge.MouseMove += new MouseEventHandler(o.OnMouseMove);
				newGauge.MouseDown += new MouseEventHandler(o.OnMouseDown);
				newGauge.MouseUp += new MouseEventHandler(o.OnMouseUp);
				newGauge.GotFocus += new EventHandler(o.GotFocus);
				newGauge.ContextMenuStrip = createContextMenuStrip(o);
				return newGauge;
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
