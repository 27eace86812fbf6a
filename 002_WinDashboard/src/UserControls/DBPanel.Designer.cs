using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

namespace WinDashboard.UserControls
{
	public class DBPanel : Panel
    {
        #region Definitions

        private IContainer components;

        #endregion
        internal bool isVisibleSelection;

		private DashboardForm form;

		#region Standard-Operations

		public DBPanel()
        {          
            InitializeComponent();
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);           
        }

        public DBPanel(IContainer container)
        {
            container.Add(this);
            InitializeComponent();          
        }

        protected override Point ScrollToControl(Control activeControl)
		{
            return DisplayRectangle.Location;
        }

		#endregion

		#region Layout-Ops

		/// <summary>
		/// In edit mode a visible raster shows a point every RasterPixel pixels of the page.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int step = Dashboard.Global.RasterPixel;
			if (!Dashboard.Global.IsEditMode || !Dashboard.Global.RasterVisible || step <= 0)
			{
				return;
			}
			Point origin = AutoScrollPosition;
			using (Brush brush = new SolidBrush(ControlPaint.Dark(BackColor)))
			{
				for (int x = (origin.X % step + step) % step; x < ClientSize.Width; x += step)
				{
					for (int y = (origin.Y % step + step) % step; y < ClientSize.Height; y += step)
					{
						e.Graphics.FillRectangle(brush, x, y, 1, 1);
					}
				}
			}
		}

		internal void DrawResizeRectangle(HelperControls.Enums.SizableRectAction state)
		{
			try
			{
				DBPanel label = null;
				form = (DashboardForm)FindForm();
				Pen pen = new Pen(Color.FromName("LightGreen"));
				if (Dashboard.Global.SelectedControls.Count == 0)
				{
					return;
				}
				label = Dashboard.Functions.FindPanelOfControl(Dashboard.Global.SelectedControls[0]);
				Point point;
				if (Dashboard.Functions.GetParent(Dashboard.Global.SelectedControls[0]) == this)
				{
					point = Dashboard.Functions.GetLocation(Dashboard.Global.SelectedControls[0]);
				}
				else
				{
					point = PointToClient(Dashboard.Functions.GetParent(Dashboard.Global.SelectedControls[0]).PointToScreen(Dashboard.Functions.GetLocation(Dashboard.Global.SelectedControls[0])));
				}
				int num = point.X - 4;
				int num2 = point.Y - 4;
				int width = Dashboard.Global.SelectedControls[0].Bounds.Width + 8;
				System.Drawing.Rectangle bounds = Dashboard.Global.SelectedControls[0].Bounds;
				Dashboard.Global.controlRectangle = new System.Drawing.Rectangle(num, num2, width, bounds.Height + 8);
				Dashboard.Global.prevState = state;
				switch (state)
				{
					case HelperControls.Enums.SizableRectAction.Create:
						Dashboard.ResizeRectangle.CreateListPosSizableRect();
						isVisibleSelection = true;
						foreach (HelperControls.Enums.PosPoint value in Enum.GetValues(typeof(HelperControls.Enums.PosPoint)))
						{
							System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
							label2.Name = "Line " + value;
							label2.BorderStyle = BorderStyle.None;
							label2.BackColor = Color.LightGreen;
							label2.Location = Dashboard.ResizeRectangle.GetLocation(value, point);
							label2.Size = Dashboard.ResizeRectangle.GetSize(value);
							label2.AutoSize = false;
							label2.Tag = value;
							label.Controls.Add(label2);
							label2.BringToFront();
						}
						foreach (HelperControls.Enums.PosSizableRect item in Dashboard.Global.listPosSizableRect)
						{
							if (item != HelperControls.Enums.PosSizableRect.None)
							{
								System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
								label3.Name = "Label " + item;
								label3.BorderStyle = BorderStyle.FixedSingle;
								label3.BackColor = Color.White;
								System.Windows.Forms.Label label4 = label3;
								System.Drawing.Rectangle rect = Dashboard.ResizeRectangle.GetRect(item);
								label4.Location = rect.Location;
								if (item == HelperControls.Enums.PosSizableRect.Move)
								{
									label3.Size = new Size(17, 17);
									label3.Image = Properties.Resources.Cross;
								}
								else
								{
									label3.Size = new Size(6, 6);
								}
								label3.AutoSize = false;
								label3.Tag = item;
								label3.MouseMove += MouseOverResizeFrame;
								label3.MouseUp += ResizeFrameMouseUp;
								label3.MouseDown += ResizeFrameMouseDown;
								label3.MouseLeave += OnMouseLeaveLabel;
								Controls.Add(label3);
								label3.BringToFront();
							}
						}
						break;
					case HelperControls.Enums.SizableRectAction.Hide:
						isVisibleSelection = false;
						foreach (HelperControls.Enums.PosSizableRect item2 in Dashboard.Global.listPosSizableRect)
						{
							if (item2 != HelperControls.Enums.PosSizableRect.None)
							{
								(label.Controls.Find("Label " + item2, searchAllChildren: false)?.FirstOrDefault() as System.Windows.Forms.Label).Visible = false;
							}
						}
						foreach (HelperControls.Enums.PosPoint value2 in Enum.GetValues(typeof(HelperControls.Enums.PosPoint)))
						{
							(label.Controls.Find("Line " + value2, searchAllChildren: false)?.FirstOrDefault() as System.Windows.Forms.Label).Location = Dashboard.ResizeRectangle.GetLocation(value2, point);
							(label.Controls.Find("Line " + value2, searchAllChildren: false)?.FirstOrDefault() as System.Windows.Forms.Label).Visible = false;
						}
						break;
					case HelperControls.Enums.SizableRectAction.Show:
						isVisibleSelection = true;
						foreach (HelperControls.Enums.PosSizableRect item3 in Dashboard.Global.listPosSizableRect)
						{
							if (item3 != HelperControls.Enums.PosSizableRect.None)
							{
								System.Windows.Forms.Label label5 = (label.Controls.Find("Label " + item3, searchAllChildren: false)?.FirstOrDefault() as System.Windows.Forms.Label);
								System.Drawing.Rectangle rect = Dashboard.ResizeRectangle.GetRect(item3);
								label5.Location = rect.Location;
								label5.Visible = true;
							}
						}
						foreach (HelperControls.Enums.PosPoint value3 in Enum.GetValues(typeof(HelperControls.Enums.PosPoint)))
						{
							(label.Controls.Find("Line " + value3, searchAllChildren: false).FirstOrDefault() as System.Windows.Forms.Label).Location = Dashboard.ResizeRectangle.GetLocation(value3, point);
							(label.Controls.Find("Line " + value3, searchAllChildren: false).FirstOrDefault() as System.Windows.Forms.Label).Size = Dashboard.ResizeRectangle.GetSize(value3);
							(label.Controls.Find("Line " + value3, searchAllChildren: false).FirstOrDefault() as System.Windows.Forms.Label).Visible = true;
						}
						break;
					case HelperControls.Enums.SizableRectAction.Delete:
						isVisibleSelection = false;
						foreach (HelperControls.Enums.PosSizableRect item4 in Dashboard.Global.listPosSizableRect)
						{
							if (item4 != HelperControls.Enums.PosSizableRect.None)
							{
								label.Controls.RemoveByKey("Label " + item4);
							}
						}
						foreach (HelperControls.Enums.PosPoint value4 in Enum.GetValues(typeof(HelperControls.Enums.PosPoint)))
						{
							label.Controls.RemoveByKey("Line " + value4);
						}
						Dashboard.Global.controlRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
						Dashboard.Global.listPosSizableRect.Clear();
						break;
					default:
						return;
				}
			}
			catch (Exception ex)
			{
                Dashboard.Global.ErrorMessageBox(ex);
			}
		}

		internal void OnMouseLeaveLabel(object sender, EventArgs e)
		{
			try
			{
				if (Dashboard.Global.IsEditMode)
				{
					form.Cursor = Cursors.Default;
				}
            }
			catch (Exception ex)
			{
                Dashboard.Global.ErrorMessageBox(ex);
			}
		}

		private void MouseOverResizeFrame(object sender, MouseEventArgs e)
		{
			try
			{
				System.Windows.Forms.Label label = (System.Windows.Forms.Label)sender;
				form.Cursor = Dashboard.ResizeRectangle.GetCursor((HelperControls.Enums.PosSizableRect)((System.Windows.Forms.Label)sender).Tag);
				if (Dashboard.Global.SelectedControls.Count == 0)
				{
					return;
				}
				int x = Dashboard.Functions.GetLocation(Dashboard.Global.SelectedControls[0]).X;
				int y = Dashboard.Functions.GetLocation(Dashboard.Global.SelectedControls[0]).Y;
				int num = Dashboard.Global.SelectedControls[0].Width;
				int num2 = Dashboard.Global.SelectedControls[0].Height;
				int num3 = label.Location.X;
				int num4 = label.Location.Y;
				_ = Dashboard.Global.RasterActive;
				if (Dashboard.Global.bIsMove)
				{
					Point point = Dashboard.Functions.GetParent(Dashboard.Global.SelectedControls[0]).PointToClient(Cursor.Position);
					switch (Dashboard.Global.nodeSelected)
					{
						case HelperControls.Enums.PosSizableRect.LeftUp:
							Dashboard.ResizeRectangle.MoveLeft(point, ref num, ref x, ref num3);
							Dashboard.ResizeRectangle.MoveTop(point, ref num2, ref y, ref num4);
							break;
						case HelperControls.Enums.PosSizableRect.LeftMiddle:
							Dashboard.ResizeRectangle.MoveLeft(point, ref num, ref x, ref num3);
							break;
						case HelperControls.Enums.PosSizableRect.LeftBottom:
							Dashboard.ResizeRectangle.MoveLeft(point, ref num, ref x, ref num3); 
							Dashboard.ResizeRectangle.MoveBottom(point, ref num2, ref y, ref num4);
							break;
						case HelperControls.Enums.PosSizableRect.BottomMiddle:
							Dashboard.ResizeRectangle.MoveBottom(point, ref num2, ref y, ref num4);
							break;
						case HelperControls.Enums.PosSizableRect.RightUp:
							Dashboard.ResizeRectangle.MoveRight(point, ref num, ref x, ref num3);
							Dashboard.ResizeRectangle.MoveTop(point, ref num2, ref y, ref num4);
							break;
						case HelperControls.Enums.PosSizableRect.RightBottom:
							Dashboard.ResizeRectangle.MoveRight(point, ref num, ref x, ref num3);
							Dashboard.ResizeRectangle.MoveBottom(point, ref num2, ref y, ref num4);
							break;
						case HelperControls.Enums.PosSizableRect.RightMiddle:
							Dashboard.ResizeRectangle.MoveRight(point, ref num, ref x, ref num3);
							break;
						case HelperControls.Enums.PosSizableRect.UpMiddle:
							Dashboard.ResizeRectangle.MoveTop(point, ref num2, ref y, ref num4);
							break;
					}

					Dashboard.Global.controlRectangle = new System.Drawing.Rectangle(x, y, num, num2);
					label.Location = new Point(num3, num4);
					Dashboard.Functions.GetForm(this).ShowSizeLocationInStatus(Dashboard.Global.SelectedControls[0]);
				}
			}
			catch (Exception ex)
			{
                Dashboard.Global.ErrorMessageBox(ex);
			}
		}

		private void ResizeFrameMouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				if (Dashboard.Global.IsEditMode && e.Button == MouseButtons.Left)
				{
					Dashboard.Global.bIsMove = true;
					Dashboard.Global.nodeSelected = (HelperControls.Enums.PosSizableRect)((System.Windows.Forms.Label)sender).Tag;
					Dashboard.ResizeRectangle._oldLocation = Dashboard.Functions.GetLocation(Dashboard.Global.SelectedControls[0]);
					Dashboard.ResizeRectangle._oldX = Dashboard.ResizeRectangle._oldLocation.X;
					Dashboard.ResizeRectangle._oldY = Dashboard.ResizeRectangle._oldLocation.Y;
                    Dashboard.ResizeRectangle._oldCursorPoint = Dashboard.Functions.GetParent(Dashboard.Global.SelectedControls[0]).PointToClient(Cursor.Position);
					Dashboard.ResizeRectangle._oldSize = Dashboard.Global.SelectedControls[0].Size;
					DrawResizeRectangle(HelperControls.Enums.SizableRectAction.Hide);
					if (Dashboard.Global.nodeSelected == HelperControls.Enums.PosSizableRect.Move)
					{
						form.Cursor = Cursors.SizeAll;
					}
                }
			}
			catch (Exception ex)
			{
                Dashboard.Global.ErrorMessageBox(ex);
			}
		}

		private void ResizeFrameMouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				Dashboard.Global.bIsMove = false;
				if (Math.Abs(Dashboard.Global.SelectedControls[0].Width - Dashboard.ResizeRectangle._oldSize.Width) > 1 || Math.Abs(Dashboard.Global.SelectedControls[0].Height - Dashboard.ResizeRectangle._oldSize.Height) > 1)
				{
					Dashboard.DashObjectChange item = Dashboard.Global.ActivePage.UnDoObject.Resize(Dashboard.ResizeRectangle._oldLocation - new Size(AutoScrollPosition), Dashboard.ResizeRectangle._oldSize, Dashboard.Global.SelectedControls[0].Tag.ToString());
					List<Dashboard.DashObjectChange> list = new List<Dashboard.DashObjectChange>();
					list.Add(item);
					Dashboard.Global.ActivePage.UnDoObject.InsertObjectforUndoRedo(list);
				}
				Dashboard.Functions.SetDashObject(Dashboard.Global.SelectedControls[0], 0);
				DrawResizeRectangle(HelperControls.Enums.SizableRectAction.Show);
				if (Dashboard.Global.bGridPropertyVisible)
				{
					Dashboard.Functions.GetForm(this).userPropertyGrid.RefreshPG();
				}
			}
			catch (Exception ex)
			{
                Dashboard.Global.ErrorMessageBox(ex);
			}
		}

		internal void RefreshLinkLabels()
		{
			List<LinkLabel> list = Controls.OfType<LinkLabel>().Select((LinkLabel u) => u).ToList();
			if (list.Count == 0)
			{
				return;
			}
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].Name == "newlabel")
				{
					list[i].Location = new Point(DisplayRectangle.Width / 2, DisplayRectangle.Height / 2);
				}
				if (list[i].Name == "newlabel2")
				{
					Point location = new Point(DisplayRectangle.Width / 2, DisplayRectangle.Height / 2 + list[0].DisplayRectangle.Height + 10);
					list[i].Location = location;
				}
				if (list[i].Name == "newlabel3")
				{
					list[i].Location = new Point(DisplayRectangle.Width / 2, DisplayRectangle.Height / 2 + list[0].DisplayRectangle.Height + list[1].DisplayRectangle.Height + 20);
				}
			}
		}

		#endregion

		#region Component-Designer

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
    }
}
