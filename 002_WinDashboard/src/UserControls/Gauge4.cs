/*
 * Shows one or two vertical linear scales by drawing a hidden C1Gauge into the host's own paint
 * pass instead of letting the gauge paint itself. Gauges[0] holds the main pointer and two extra
 * pointers named Pointer1 and Pointer2. Gauges[1] is a second scale, used only when AddScale is
 * true, and then Value1 drives that scale's pointer. setupGauge copies the host's settings onto
 * the gauge objects on every load and resize. The value setters invalidate the host so that
 * OnPaint takes a fresh snapshot.
 */
using C1.Win.C1Gauge;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using WinDashboard.HelperControls.Enums;
using WinDashboard.Properties;
using Image = System.Drawing.Image;

namespace WinDashboard.UserControls
{
	internal class Gauge4 : TransparentHost
	{
		/// <summary>
		/// Set by setupGauge to Gauges[0]; it is null until the first load or resize.
		/// </summary>
		private C1.Win.C1Gauge.C1LinearGauge linearGauge;

		private IContainer components;

		/// <summary>
		/// Fills the control but stays Visible = false; it is only read through GetImage in
		/// OnPaint.
		/// </summary>
		internal C1Gauge c1Gauge1;

		private C1LinearGauge c1LinearGauge1;

		private C1LinearGauge c1LinearGauge2;

		internal double Value
		{
			get
			{
				// Reads the main pointer of the first scale; the cast fails if Gauges[0] is not a
				// linear gauge.
				return ((C1GaugeBase)(C1LinearGauge)this.c1Gauge1.Gauges[0]).Value;
			}
			set
			{
				((C1GaugeBase)(C1LinearGauge)this.c1Gauge1.Gauges[0]).Value = value;
				// The gauge itself is hidden, so invalidating the host is what makes the new value
				// appear.
				base.Invalidate();
			}
		}

		internal double Value1
		{
			get
			{
				// With a second scale, Value1 belongs to that scale's own pointer rather than to
				// Pointer1 on the first scale.
				if (this.AddScale)
				{
					return ((C1GaugeBase)(C1LinearGauge)this.c1Gauge1.Gauges[1]).Value;
				}
				return ((C1GaugeBase)(C1LinearGauge)this.c1Gauge1.Gauges[0]).MorePointers["Pointer1"].Value;
			}
			set
			{
				if (this.AddScale)
				{
					((C1GaugeBase)(C1LinearGauge)this.c1Gauge1.Gauges[1]).Value = value;
				}
				else
				{
					((C1GaugeBase)(C1LinearGauge)this.c1Gauge1.Gauges[0]).MorePointers["Pointer1"].Value = value;
				}
				base.Invalidate();
			}
		}

		internal double Value2
		{
			get
			{
				return ((C1GaugeBase)(C1LinearGauge)this.c1Gauge1.Gauges[0]).MorePointers["Pointer2"].Value;
			}
			set
			{
				((C1GaugeBase)(C1LinearGauge)this.c1Gauge1.Gauges[0]).MorePointers["Pointer2"].Value = value;
				base.Invalidate();
			}
		}

		/// <summary>
		/// Only takes effect on the gauge at the next setupGauge call, meaning the next load or
		/// resize.
		/// </summary>
		internal double Mark1Value { get; set; }

		internal double Mark2Value { get; set; }

		internal Color SingleMark1Color { get; set; }

		internal Color SingleMark2Color { get; set; }

		public Gauge4()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// setupGauge runs here because the pointers and decorators it looks up by name exist only
		/// after InitializeComponent.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			this.setupGauge();
			base.OnLoad(e);
		}

		protected override void OnResize(EventArgs e)
		{
			// Resizing must reapply setup because setupGauge is also what stretches c1Gauge1 to
			// the host's size.
			this.setupGauge();
			base.OnResize(e);
		}

		internal void setupGauge()
		{
			// Any exception thrown below ends setup quietly, and the settings after the failing
			// step keep their previous values.
			try
			{
				this.linearGauge = (C1LinearGauge)this.c1Gauge1.Gauges[0];
				this.c1Gauge1.Left = 0;
				this.c1Gauge1.Top = 0;
				this.c1Gauge1.Width = base.Width;
				this.c1Gauge1.Height = base.Height;
				this.linearGauge.Minimum = this.CalcMinValue;
				this.linearGauge.Maximum = this.CalcMaxValue;
				this.linearGauge.SlidingScale = true;
				// A sweep time of 0 removes pointer animation, so each value is drawn at its final
				// position.
				this.linearGauge.Pointer.SweepTime = 0.0;
				this.linearGauge.Pointer.Shape = ToC1Shape(this.PointerShape);
				this.linearGauge.Pointer.Length = (double)this.PointerLength;
				C1GaugePointer pointer;
				if (this.AddScale)
				{
					pointer = ((C1GaugeBase)(C1LinearGauge)this.c1Gauge1.Gauges[1]).Pointer;
				}
				else
				{
					pointer = this.linearGauge.MorePointers["Pointer1"];
				}
				if (pointer != null)
				{
					pointer.SweepTime = 0.0;
					pointer.Filling.Color = this.PointerColor1;
					pointer.Shape = ToC1Shape(this.PointerShape1);
					pointer.Length = (double)this.PointerLength1;
					// With AddScale, the second scale's pointer is always shown, whatever
					// PointerVisible1 says.
					pointer.Visible = (this.AddScale || this.PointerVisible1);
				}
				if (!this.AddScale)
				{
					C1GaugePointer pointer2 = this.linearGauge.MorePointers["Pointer2"];
					if (pointer2 != null)
					{
						pointer2.SweepTime = 0.0;
						pointer2.Filling.Color = this.PointerColor2;
						pointer2.Shape = ToC1Shape(this.PointerShape2);
						pointer2.Length = (double)this.PointerLength2;
						pointer2.Visible = (!this.AddScale && this.PointerVisible2);
					}
				}
				C1GaugeScaleDecorator c1GaugeScaleDecorator = (C1GaugeScaleDecorator)this.linearGauge.Decorators["Labels"];
				if (c1GaugeScaleDecorator != null)
				{
					c1GaugeScaleDecorator.Interval = this.IntervalLabel;
				}
				// The same "Labels" decorator is read again as C1GaugeLabels to reach its colour,
				// size and format.
				C1GaugeLabels c1GaugeLabels = (C1GaugeLabels)this.linearGauge.Decorators["Labels"];
				if (c1GaugeLabels != null)
				{
					c1GaugeLabels.Color = this.LabelColor;
					c1GaugeLabels.FontSize = (double)this.FontSize;
					c1GaugeLabels.Format = this.LabelFormat;
				}
				c1GaugeScaleDecorator = (C1GaugeScaleDecorator)this.linearGauge.Decorators["Marks1"];
				if (c1GaugeScaleDecorator != null)
				{
					c1GaugeScaleDecorator.Interval = this.IntervalMarks1;
				}
				C1GaugeMarks c1GaugeMarks = (C1GaugeMarks)this.linearGauge.Decorators["Marks1"];
				if (c1GaugeMarks != null)
				{
					c1GaugeMarks.Filling.Color = this.Marks1Color;
				}
				c1GaugeScaleDecorator = (C1GaugeScaleDecorator)this.linearGauge.Decorators["Marks2"];
				if (c1GaugeScaleDecorator != null)
				{
					c1GaugeScaleDecorator.Interval = this.IntervalMarks2;
				}
				c1GaugeMarks = (C1GaugeMarks)this.linearGauge.Decorators["Marks2"];
				if (c1GaugeMarks != null)
				{
					c1GaugeMarks.Filling.Color = this.Marks2Color;
				}
				if (this.linearGauge.Decorators["SingleLabel1"] != null)
				{
					C1GaugeSingleLabel c1GaugeSingleLabel = (C1GaugeSingleLabel)this.linearGauge.Decorators["SingleLabel1"];
					c1GaugeSingleLabel.Value = this.Mark1Value;
					c1GaugeSingleLabel.Color = this.SingleMark1Color;
				}
				if (this.linearGauge.Decorators["SingleLabel2"] != null)
				{
					C1GaugeSingleLabel c1GaugeSingleLabel2 = (C1GaugeSingleLabel)this.linearGauge.Decorators["SingleLabel2"];
					c1GaugeSingleLabel2.Value = this.Mark2Value;
					c1GaugeSingleLabel2.Color = this.SingleMark2Color;
				}
				if (this.linearGauge.Decorators["SingleMark1"] != null)
				{
					C1GaugeSingleMark c1GaugeSingleMark = (C1GaugeSingleMark)this.linearGauge.Decorators["SingleMark1"];
					c1GaugeSingleMark.Value = this.Mark1Value;
					c1GaugeSingleMark.Filling.Color = this.SingleMark1Color;
				}
				if (this.linearGauge.Decorators["SingleMark2"] != null)
				{
					C1GaugeSingleMark c1GaugeSingleMark2 = (C1GaugeSingleMark)this.linearGauge.Decorators["SingleMark2"];
					c1GaugeSingleMark2.Value = this.Mark2Value;
					c1GaugeSingleMark2.Filling.Color = this.SingleMark2Color;
				}
				if (this.AddScale)
				{
					// The second scale keeps its own range. For example, the main scale can run
					// from 0 to 100 while this one runs from 0 to 40.
					C1LinearGauge c1LinearGauge = (C1LinearGauge)this.c1Gauge1.Gauges[1];
					c1LinearGauge.Minimum = this.CalcMinValue2;
					c1LinearGauge.Maximum = this.CalcMaxValue2;
					C1GaugeMarks c1GaugeMarks2 = (C1GaugeMarks)c1LinearGauge.Decorators["Marks3"];
					if (c1GaugeMarks2 != null)
					{
						c1GaugeMarks2.Interval = this.IntervalMarks1_2;
						c1GaugeMarks2.Filling.Color = this.Marks1_2Color;
					}
					c1GaugeMarks2 = (C1GaugeMarks)c1LinearGauge.Decorators["Marks4"];
					if (c1GaugeMarks2 != null)
					{
						c1GaugeMarks2.Interval = this.IntervalMarks2_2;
						c1GaugeMarks2.Filling.Color = this.Marks2_2Color;
					}
					C1GaugeLabels c1GaugeLabels2 = (C1GaugeLabels)c1LinearGauge.Decorators["Labels2"];
					if (c1GaugeLabels2 != null)
					{
						c1GaugeLabels2.Interval = this.IntervalLabel2;
						c1GaugeLabels2.FontSize = (double)this.Font_2Size;
						c1GaugeLabels2.Format = this.LabelFormat2;
						c1GaugeLabels2.Color = this.Label_2Color;
					}
					((C1GaugeCaption)c1LinearGauge.FaceShapes["UnitCaption2"]).Text = this.UnitCaption2;
					((C1GaugeCaption)c1LinearGauge.FaceShapes["UnitCaption"]).Text = this.UnitCaption;
				}
				else
				{
					((C1GaugeCaption)this.linearGauge.FaceShapes["UnitCaption"]).Text = this.UnitCaption;
				}
			}
			catch
			{
			}
		}

		private void c1Gauge1_MouseDown(object sender, MouseEventArgs e)
		{
			base.OnMouseDown(e);
		}

		private void c1Gauge1_MouseEnter(object sender, EventArgs e)
		{
			base.OnMouseEnter(e);
		}

		private void c1Gauge1_MouseLeave(object sender, EventArgs e)
		{
			base.OnMouseLeave(e);
		}

		private void c1Gauge1_MouseMove(object sender, MouseEventArgs e)
		{
			base.OnMouseMove(e);
		}

		private void c1Gauge1_MouseUp(object sender, MouseEventArgs e)
		{
			base.OnMouseUp(e);
		}

		protected override void OnMove(EventArgs e)
		{
			// Clears the base's DoRecreateHandle flag before the base handles the move.
			base.DoRecreateHandle = false;
			base.OnMove(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			// The snapshot is 2 px smaller than the control and drawn at (1,1). For a 100×300
			// control that is a 98×298 image drawn as 97×297, which leaves room for the edit-mode
			// frame.
			Image image = this.c1Gauge1.GetImage(base.Width - 2, base.Height - 2);
			graphics.DrawImage(image, 1, 1, image.Width - 1, image.Height - 1);
			image.Dispose();
			if (Global.IsEditMode)
			{
				Pen pen;
				// The thick green frame marks membership in a group selection. A lone or
				// unselected control gets the thin grey dotted frame.
				if (base.GroupSelected && (Global.SelectedControls.Count > 1 || Global.selectionType == SelectionType.Group))
				{
					pen = new Pen(Color.LightGreen);
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
					pen.Width = 3f;
				}
				else
				{
					pen = new Pen(Color.Gray);
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					pen.Width = 1f;
				}
				graphics.DrawRectangle(pen, 0, 0, base.Width - 1, base.Height - 1);
			}
			base.OnPaint(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds two vertical, reversed linear gauges with aspect ratio 0.3 inside c1Gauge1. Only
		/// MouseDown, MouseMove and MouseUp are wired from the gauge to the host here. Both gauges
		/// carry a caption named "UnitCaption", so when AddScale is true setupGauge writes
		/// UnitCaption to the second gauge's caption. Pointer1 and Pointer2 start hidden, and
		/// setupGauge controls their visibility.
		/// </summary>
		private void InitializeComponent()
		{
			C1GaugeSegment c1GaugeSegment = new C1GaugeSegment();
			C1GaugeRange c1GaugeRange = new C1GaugeRange();
			C1GaugeMarks c1GaugeMarks = new C1GaugeMarks();
			C1GaugeMarks c1GaugeMarks2 = new C1GaugeMarks();
			C1GaugeLabels c1GaugeLabels = new C1GaugeLabels();
			C1GaugeRectangle c1GaugeRectangle = new C1GaugeRectangle();
			C1GaugeRectangle c1GaugeRectangle2 = new C1GaugeRectangle();
			C1GaugeRectangle c1GaugeRectangle3 = new C1GaugeRectangle();
			C1GaugeRectangle c1GaugeRectangle4 = new C1GaugeRectangle();
			C1GaugeCaption c1GaugeCaption = new C1GaugeCaption();
			C1GaugePointer c1GaugePointer = new C1GaugePointer();
			C1GaugePointer c1GaugePointer2 = new C1GaugePointer();
			C1GaugeSegment c1GaugeSegment2 = new C1GaugeSegment();
			C1GaugeRange c1GaugeRange2 = new C1GaugeRange();
			C1GaugeMarks c1GaugeMarks3 = new C1GaugeMarks();
			C1GaugeMarks c1GaugeMarks4 = new C1GaugeMarks();
			C1GaugeLabels c1GaugeLabels2 = new C1GaugeLabels();
			C1GaugeRectangle c1GaugeRectangle5 = new C1GaugeRectangle();
			C1GaugeCaption c1GaugeCaption2 = new C1GaugeCaption();
			C1GaugeCaption c1GaugeCaption3 = new C1GaugeCaption();
			this.c1Gauge1 = new C1Gauge();
			this.c1LinearGauge1 = new C1LinearGauge();
			this.c1LinearGauge2 = new C1LinearGauge();
			((ISupportInitialize)this.c1Gauge1).BeginInit();
			base.SuspendLayout();
			this.c1Gauge1.BackColor = Color.Transparent;
			this.c1Gauge1.Dock = DockStyle.Fill;
			this.c1Gauge1.Gauges.AddRange(new C1GaugeBase[]
			{
				this.c1LinearGauge1,
				this.c1LinearGauge2
			});
			this.c1Gauge1.Location = new Point(0, 0);
			this.c1Gauge1.Name = "c1Gauge1";
			this.c1Gauge1.Size = new Size(100, 300);
			this.c1Gauge1.TabIndex = 3;
			this.c1Gauge1.ViewTag = 640494305607001946L;
			this.c1Gauge1.Visible = false;
			this.c1Gauge1.MouseDown += new MouseEventHandler(this.c1Gauge1_MouseDown);
			this.c1Gauge1.MouseMove += new MouseEventHandler(this.c1Gauge1_MouseMove);
			this.c1Gauge1.MouseUp += new MouseEventHandler(this.c1Gauge1_MouseUp);
			this.c1LinearGauge1.AxisLength = 0.8;
			this.c1LinearGauge1.AxisStart = 0.1;
			this.c1LinearGauge1.BaseFactor = 0.88;
			this.c1LinearGauge1.BaseOrigin = 0.1;
			((C1GaugeFilledShape)c1GaugeSegment).Border.LineStyle = C1GaugeBorderStyle.None;
			((C1GaugeBaseShape)c1GaugeSegment).CenterPointX = 0.7;
			((C1GaugeBaseShape)c1GaugeSegment).CenterPointY = 0.1;
			((C1GaugeBaseShape)c1GaugeSegment).Clippings.AddRange(new C1GaugeClipping[]
			{
				new C1GaugeClipping("Face", C1GaugeClipOperation.Intersect, 0.98)
			});
			((C1GaugeFilledShape)c1GaugeSegment).Filling.BrushType = C1GaugeBrushType.Gradient;
			((C1GaugeFilledShape)c1GaugeSegment).Filling.Color = Color.White;
			((C1GaugeFilledShape)c1GaugeSegment).Filling.Color2 = Color.White;
			((C1GaugeFilledShape)c1GaugeSegment).Filling.Opacity = 0.2;
			((C1GaugeFilledShape)c1GaugeSegment).Filling.Opacity2 = 0.8;
			((C1GaugeFilledShape)c1GaugeSegment).Gradient.Direction = C1GaugeGradientDirection.Vertical;
			((C1GaugeBaseShape)c1GaugeSegment).HitTestable = false;
			c1GaugeSegment.InnerRadius = 230.0;
			c1GaugeSegment.StartAngle = -140.0;
			c1GaugeSegment.SweepAngle = 188.0;
			((C1GaugeBaseShape)c1GaugeSegment).Visible = false;
			this.c1LinearGauge1.CoverShapes.AddRange(new C1GaugeBaseShape[]
			{
				c1GaugeSegment
			});
			c1GaugeRange.Border.LineStyle = C1GaugeBorderStyle.None;
			c1GaugeRange.Filling.BrushType = C1GaugeBrushType.Gradient;
			c1GaugeRange.Filling.Color = Color.FromArgb(200, 230, 240);
			c1GaugeRange.Filling.Color2 = Color.FromArgb(200, 230, 240);
			c1GaugeRange.Filling.Opacity = 0.2;
			c1GaugeRange.Filling.Opacity2 = 0.7;
			c1GaugeRange.Gradient.Direction = C1GaugeGradientDirection.BackwardDiagonal;
			((C1GaugeDecorator)c1GaugeRange).Location = 58.0;
			((C1GaugeDecorator)c1GaugeRange).ViewTag = 788505810405197966L;
			c1GaugeMarks.Border.LineStyle = C1GaugeBorderStyle.None;
			c1GaugeMarks.Border.Thickness = 0.9;
			c1GaugeMarks.Filling.Color = Color.FromArgb(45, 70, 80);
			((C1GaugeScaleDecorator)c1GaugeMarks).Interval = 20.0;
			c1GaugeMarks.Length = 20.0;
			((C1GaugeDecorator)c1GaugeMarks).Location = 60.0;
			((C1GaugeDecorator)c1GaugeMarks).Name = "Marks1";
			((C1GaugeDecorator)c1GaugeMarks).ViewTag = 788787285381908622L;
			c1GaugeMarks.Width = 1.7;
			c1GaugeMarks2.Border.LineStyle = C1GaugeBorderStyle.None;
			c1GaugeMarks2.Filling.Color = Color.FromArgb(55, 75, 90);
			c1GaugeMarks2.Filling.Opacity = 0.6;
			((C1GaugeScaleDecorator)c1GaugeMarks2).Interval = 2.0;
			c1GaugeMarks2.Length = 15.0;
			((C1GaugeDecorator)c1GaugeMarks2).Location = 58.0;
			((C1GaugeDecorator)c1GaugeMarks2).Name = "Marks2";
			((C1GaugeDecorator)c1GaugeMarks2).ViewTag = 789068760358619278L;
			c1GaugeMarks2.Width = 1.0;
			c1GaugeLabels.Color = Color.FromArgb(3, 50, 60);
			c1GaugeLabels.Font = new Font("Microsoft Sans Serif", 8.25f);
			c1GaugeLabels.FontSize = 14.0;
			((C1GaugeScaleDecorator)c1GaugeLabels).Interval = 20.0;
			((C1GaugeDecorator)c1GaugeLabels).Location = 75.0;
			((C1GaugeDecorator)c1GaugeLabels).Name = "Labels";
			c1GaugeLabels.OrthogonalAlignment = C1GaugeAlignment.Out;
			c1GaugeLabels.OrthogonalOffset = -5.0;
			((C1GaugeDecorator)c1GaugeLabels).ViewTag = 789350235335329934L;
			this.c1LinearGauge1.Decorators.AddRange(new C1GaugeDecorator[]
			{
				c1GaugeRange,
				c1GaugeMarks,
				c1GaugeMarks2,
				c1GaugeLabels
			});
			((C1GaugeFilledShape)c1GaugeRectangle).Border.Color = Color.FromArgb(120, 140, 160);
			((C1GaugeFilledShape)c1GaugeRectangle).Border.Thickness = 0.9;
			((C1GaugeBaseShape)c1GaugeRectangle).CenterPointX = 0.45;
			c1GaugeRectangle.CornerRadius = 3.0;
			((C1GaugeFilledShape)c1GaugeRectangle).Filling.BrushType = C1GaugeBrushType.Gradient;
			((C1GaugeFilledShape)c1GaugeRectangle).Filling.Color = Color.FromArgb(180, 200, 220);
			((C1GaugeFilledShape)c1GaugeRectangle).Filling.Color2 = Color.FromArgb(230, 240, 250);
			((C1GaugeFilledShape)c1GaugeRectangle).Gradient.Direction = C1GaugeGradientDirection.Vertical;
			c1GaugeRectangle.Height = -1.2;
			((C1GaugeBaseShape)c1GaugeRectangle).HitTestable = false;
			c1GaugeRectangle.Width = -1.037;
			((C1GaugeFilledShape)c1GaugeRectangle2).Border.Color = Color.FromArgb(120, 140, 160);
			((C1GaugeFilledShape)c1GaugeRectangle2).Border.LineStyle = C1GaugeBorderStyle.None;
			((C1GaugeFilledShape)c1GaugeRectangle2).Border.Thickness = 0.7;
			((C1GaugeBaseShape)c1GaugeRectangle2).CenterPointX = 0.45;
			c1GaugeRectangle2.CornerRadius = 3.0;
			((C1GaugeFilledShape)c1GaugeRectangle2).Filling.Color = Color.FromArgb(120, 140, 160);
			((C1GaugeFilledShape)c1GaugeRectangle2).Filling.Color2 = Color.FromArgb(120, 140, 160);
			((C1GaugeFilledShape)c1GaugeRectangle2).Filling.Opacity = 0.3;
			((C1GaugeFilledShape)c1GaugeRectangle2).Filling.Opacity2 = 0.3;
			((C1GaugeFilledShape)c1GaugeRectangle2).Gradient.Direction = C1GaugeGradientDirection.Vertical;
			c1GaugeRectangle2.Height = -1.18;
			((C1GaugeBaseShape)c1GaugeRectangle2).HitTestable = false;
			c1GaugeRectangle2.Width = -0.99;
			((C1GaugeFilledShape)c1GaugeRectangle3).Border.Color = Color.FromArgb(120, 140, 160);
			((C1GaugeFilledShape)c1GaugeRectangle3).Border.Thickness = 1.2;
			((C1GaugeBaseShape)c1GaugeRectangle3).CenterPointX = 0.45;
			c1GaugeRectangle3.CornerRadius = 2.0;
			((C1GaugeFilledShape)c1GaugeRectangle3).Filling.BrushType = C1GaugeBrushType.Gradient;
			((C1GaugeFilledShape)c1GaugeRectangle3).Filling.Color = Color.FromArgb(210, 230, 230);
			((C1GaugeFilledShape)c1GaugeRectangle3).Filling.Color2 = Color.FromArgb(230, 240, 250);
			((C1GaugeFilledShape)c1GaugeRectangle3).Gradient.CenterPointX = 0.1;
			((C1GaugeFilledShape)c1GaugeRectangle3).Gradient.CenterPointY = 0.1;
			((C1GaugeFilledShape)c1GaugeRectangle3).Gradient.Direction = C1GaugeGradientDirection.Vertical;
			((C1GaugeFilledShape)c1GaugeRectangle3).Gradient.Focus = 0.6;
			c1GaugeRectangle3.Height = -1.168;
			((C1GaugeBaseShape)c1GaugeRectangle3).HitTestable = false;
			c1GaugeRectangle3.Width = -0.93;
			((C1GaugeFilledShape)c1GaugeRectangle4).Border.Color = Color.FromArgb(120, 140, 160);
			((C1GaugeFilledShape)c1GaugeRectangle4).Border.LineStyle = C1GaugeBorderStyle.None;
			((C1GaugeFilledShape)c1GaugeRectangle4).Border.Thickness = 0.7;
			((C1GaugeBaseShape)c1GaugeRectangle4).CenterPointX = 0.452;
			c1GaugeRectangle4.CornerRadius = 1.0;
			((C1GaugeFilledShape)c1GaugeRectangle4).Filling.BrushType = C1GaugeBrushType.Gradient;
			((C1GaugeFilledShape)c1GaugeRectangle4).Filling.Color = Color.White;
			((C1GaugeFilledShape)c1GaugeRectangle4).Filling.Color2 = Color.FromArgb(230, 240, 250);
			((C1GaugeFilledShape)c1GaugeRectangle4).Gradient.CenterPointX = 0.1;
			((C1GaugeFilledShape)c1GaugeRectangle4).Gradient.CenterPointY = 0.1;
			((C1GaugeFilledShape)c1GaugeRectangle4).Gradient.Direction = C1GaugeGradientDirection.Vertical;
			((C1GaugeFilledShape)c1GaugeRectangle4).Gradient.Focus = 0.6;
			c1GaugeRectangle4.Height = -1.15;
			((C1GaugeBaseShape)c1GaugeRectangle4).HitTestable = false;
			c1GaugeRectangle4.Width = -0.88;
			((C1GaugeBaseShape)c1GaugeCaption).CenterPointX = 0.47;
			((C1GaugeBaseShape)c1GaugeCaption).CenterPointY = 1.05;
			c1GaugeCaption.Color = Color.FromArgb(45, 70, 80);
			c1GaugeCaption.Font = new Font("Microsoft Sans Serif", 15.75f);
			c1GaugeCaption.FontSize = 16.0;
			((C1GaugeBaseShape)c1GaugeCaption).Name = "UnitCaption";
			c1GaugeCaption.Text = "Test";
			this.c1LinearGauge1.FaceShapes.AddRange(new C1GaugeBaseShape[]
			{
				c1GaugeRectangle,
				c1GaugeRectangle2,
				c1GaugeRectangle3,
				c1GaugeRectangle4,
				c1GaugeCaption
			});
			this.c1LinearGauge1.IsReversed = true;
			c1GaugePointer.Alignment = C1GaugeAlignment.In;
			c1GaugePointer.Filling.Color = Color.FromArgb(0, 192, 0);
			c1GaugePointer.FlipShape = true;
			c1GaugePointer.Length = 25.0;
			c1GaugePointer.Name = "Pointer1";
			c1GaugePointer.Offset = 45.0;
			c1GaugePointer.ViewTag = 787942860451776654L;
			c1GaugePointer.Visible = false;
			c1GaugePointer.Width = 6.0;
			c1GaugePointer2.Name = "Pointer2";
			c1GaugePointer2.ViewTag = 703553114738729788L;
			c1GaugePointer2.Visible = false;
			this.c1LinearGauge1.MorePointers.AddRange(new C1GaugePointer[]
			{
				c1GaugePointer,
				c1GaugePointer2
			});
			this.c1LinearGauge1.Name = "c1LinearGauge1";
			this.c1LinearGauge1.Orientation = C1GaugeOrientation.Vertical;
			this.c1LinearGauge1.Pointer.Border.LineStyle = C1GaugeBorderStyle.None;
			this.c1LinearGauge1.Pointer.Filling.Color = Color.FromArgb(3, 50, 60);
			this.c1LinearGauge1.Pointer.Gradient.Direction = C1GaugeGradientDirection.Horizontal;
			this.c1LinearGauge1.Pointer.Length = 25.0;
			this.c1LinearGauge1.Pointer.Offset = 45.0;
			this.c1LinearGauge1.Pointer.Shadow.Color = Color.FromArgb(30, 57, 91);
			this.c1LinearGauge1.Pointer.Shadow.Opacity = 0.15;
			this.c1LinearGauge1.Pointer.Shadow.Visible = true;
			this.c1LinearGauge1.Pointer.Value = 70.0;
			this.c1LinearGauge1.Pointer.Width = 5.0;
			this.c1LinearGauge1.Viewport.AspectRatio = 0.3;
			this.c1LinearGauge1.ViewTag = 787379910498025512L;
			this.c1LinearGauge2.AxisLength = 0.8;
			this.c1LinearGauge2.AxisStart = 0.1;
			this.c1LinearGauge2.BaseFactor = 0.88;
			this.c1LinearGauge2.BaseOrigin = 0.1;
			((C1GaugeFilledShape)c1GaugeSegment2).Border.LineStyle = C1GaugeBorderStyle.None;
			((C1GaugeBaseShape)c1GaugeSegment2).CenterPointX = 0.7;
			((C1GaugeBaseShape)c1GaugeSegment2).CenterPointY = 0.1;
			((C1GaugeBaseShape)c1GaugeSegment2).Clippings.AddRange(new C1GaugeClipping[]
			{
				new C1GaugeClipping("Face", C1GaugeClipOperation.Intersect, 0.98)
			});
			((C1GaugeFilledShape)c1GaugeSegment2).Filling.BrushType = C1GaugeBrushType.Gradient;
			((C1GaugeFilledShape)c1GaugeSegment2).Filling.Color = Color.White;
			((C1GaugeFilledShape)c1GaugeSegment2).Filling.Color2 = Color.White;
			((C1GaugeFilledShape)c1GaugeSegment2).Filling.Opacity = 0.2;
			((C1GaugeFilledShape)c1GaugeSegment2).Filling.Opacity2 = 0.8;
			((C1GaugeFilledShape)c1GaugeSegment2).Gradient.Direction = C1GaugeGradientDirection.Vertical;
			((C1GaugeBaseShape)c1GaugeSegment2).HitTestable = false;
			c1GaugeSegment2.InnerRadius = 230.0;
			c1GaugeSegment2.StartAngle = -140.0;
			c1GaugeSegment2.SweepAngle = 188.0;
			((C1GaugeBaseShape)c1GaugeSegment2).Visible = false;
			this.c1LinearGauge2.CoverShapes.AddRange(new C1GaugeBaseShape[]
			{
				c1GaugeSegment2
			});
			c1GaugeRange2.Border.LineStyle = C1GaugeBorderStyle.None;
			c1GaugeRange2.Filling.BrushType = C1GaugeBrushType.Gradient;
			c1GaugeRange2.Filling.Color = Color.Bisque;
			c1GaugeRange2.Filling.Color2 = Color.Bisque;
			c1GaugeRange2.Filling.Opacity = 0.15;
			c1GaugeRange2.Filling.Opacity2 = 0.5;
			c1GaugeRange2.Gradient.Direction = C1GaugeGradientDirection.BackwardDiagonal;
			((C1GaugeDecorator)c1GaugeRange2).Location = 30.0;
			((C1GaugeDecorator)c1GaugeRange2).ViewTag = 863994935432088789L;
			((C1GaugeDecorator)c1GaugeMarks3).Alignment = C1GaugeAlignment.In;
			c1GaugeMarks3.Border.LineStyle = C1GaugeBorderStyle.None;
			c1GaugeMarks3.Border.Thickness = 0.9;
			c1GaugeMarks3.Filling.Color = Color.DarkOrange;
			((C1GaugeScaleDecorator)c1GaugeMarks3).Interval = 20.0;
			c1GaugeMarks3.Length = 20.0;
			((C1GaugeDecorator)c1GaugeMarks3).Location = 38.0;
			((C1GaugeDecorator)c1GaugeMarks3).Name = "Marks3";
			((C1GaugeScaleDecorator)c1GaugeMarks3).SequenceNo = 1;
			((C1GaugeDecorator)c1GaugeMarks3).ViewTag = 864276410408799445L;
			c1GaugeMarks3.Width = 1.7;
			c1GaugeMarks4.Border.LineStyle = C1GaugeBorderStyle.None;
			c1GaugeMarks4.Filling.Color = Color.DarkOrange;
			c1GaugeMarks4.Filling.Opacity = 0.6;
			((C1GaugeScaleDecorator)c1GaugeMarks4).Interval = 2.0;
			c1GaugeMarks4.Length = 15.0;
			((C1GaugeDecorator)c1GaugeMarks4).Location = 30.0;
			((C1GaugeDecorator)c1GaugeMarks4).Name = "Marks4";
			((C1GaugeScaleDecorator)c1GaugeMarks4).SequenceNo = 1;
			((C1GaugeDecorator)c1GaugeMarks4).ViewTag = 864557885385510101L;
			c1GaugeMarks4.Width = 1.0;
			c1GaugeLabels2.Color = Color.DarkOrange;
			c1GaugeLabels2.Font = new Font("Microsoft Sans Serif", 8.25f);
			c1GaugeLabels2.FontSize = 14.0;
			((C1GaugeScaleDecorator)c1GaugeLabels2).Interval = 20.0;
			((C1GaugeDecorator)c1GaugeLabels2).Location = 15.0;
			((C1GaugeDecorator)c1GaugeLabels2).Name = "Labels2";
			c1GaugeLabels2.OrthogonalAlignment = C1GaugeAlignment.Out;
			c1GaugeLabels2.OrthogonalOffset = -5.0;
			((C1GaugeScaleDecorator)c1GaugeLabels2).SequenceNo = 1;
			((C1GaugeDecorator)c1GaugeLabels2).ViewTag = 864839360362220757L;
			this.c1LinearGauge2.Decorators.AddRange(new C1GaugeDecorator[]
			{
				c1GaugeRange2,
				c1GaugeMarks3,
				c1GaugeMarks4,
				c1GaugeLabels2
			});
			((C1GaugeFilledShape)c1GaugeRectangle5).Border.Color = Color.FromArgb(120, 140, 160);
			((C1GaugeFilledShape)c1GaugeRectangle5).Border.LineStyle = C1GaugeBorderStyle.None;
			((C1GaugeFilledShape)c1GaugeRectangle5).Border.Thickness = 0.7;
			((C1GaugeBaseShape)c1GaugeRectangle5).CenterPointX = 0.452;
			c1GaugeRectangle5.CornerRadius = 1.0;
			((C1GaugeFilledShape)c1GaugeRectangle5).Filling.BrushType = C1GaugeBrushType.Gradient;
			((C1GaugeFilledShape)c1GaugeRectangle5).Filling.Color = Color.White;
			((C1GaugeFilledShape)c1GaugeRectangle5).Filling.Color2 = Color.FromArgb(230, 240, 250);
			((C1GaugeFilledShape)c1GaugeRectangle5).Gradient.CenterPointX = 0.1;
			((C1GaugeFilledShape)c1GaugeRectangle5).Gradient.CenterPointY = 0.1;
			((C1GaugeFilledShape)c1GaugeRectangle5).Gradient.Direction = C1GaugeGradientDirection.Vertical;
			((C1GaugeFilledShape)c1GaugeRectangle5).Gradient.Focus = 0.6;
			c1GaugeRectangle5.Height = -1.15;
			((C1GaugeBaseShape)c1GaugeRectangle5).HitTestable = false;
			c1GaugeRectangle5.Width = -0.88;
			((C1GaugeBaseShape)c1GaugeCaption2).CenterPointX = 0.47;
			((C1GaugeBaseShape)c1GaugeCaption2).CenterPointY = 1.05;
			c1GaugeCaption2.Color = Color.FromArgb(45, 70, 80);
			c1GaugeCaption2.Font = new Font("Microsoft Sans Serif", 15.75f);
			c1GaugeCaption2.FontSize = 16.0;
			((C1GaugeBaseShape)c1GaugeCaption2).Name = "UnitCaption";
			c1GaugeCaption2.Text = "Test";
			((C1GaugeBaseShape)c1GaugeCaption3).CenterPointX = 0.47;
			((C1GaugeBaseShape)c1GaugeCaption3).CenterPointY = -0.05;
			c1GaugeCaption3.Color = Color.DarkOrange;
			c1GaugeCaption3.Font = new Font("Microsoft Sans Serif", 15.75f);
			c1GaugeCaption3.FontSize = 16.0;
			((C1GaugeBaseShape)c1GaugeCaption3).Name = "UnitCaption2";
			c1GaugeCaption3.Text = "Test";
			this.c1LinearGauge2.FaceShapes.AddRange(new C1GaugeBaseShape[]
			{
				c1GaugeRectangle5,
				c1GaugeCaption2,
				c1GaugeCaption3
			});
			this.c1LinearGauge2.IsReversed = true;
			this.c1LinearGauge2.Name = "c1LinearGauge2";
			this.c1LinearGauge2.Orientation = C1GaugeOrientation.Vertical;
			this.c1LinearGauge2.Pointer.Alignment = C1GaugeAlignment.In;
			this.c1LinearGauge2.Pointer.Border.LineStyle = C1GaugeBorderStyle.None;
			this.c1LinearGauge2.Pointer.Filling.Color = Color.LightGreen;
			this.c1LinearGauge2.Pointer.FlipShape = true;
			this.c1LinearGauge2.Pointer.Gradient.Direction = C1GaugeGradientDirection.Horizontal;
			this.c1LinearGauge2.Pointer.Length = 25.0;
			this.c1LinearGauge2.Pointer.Offset = 45.0;
			this.c1LinearGauge2.Pointer.Shadow.Color = Color.FromArgb(30, 57, 91);
			this.c1LinearGauge2.Pointer.Shadow.Opacity = 0.15;
			this.c1LinearGauge2.Pointer.Shadow.Visible = true;
			this.c1LinearGauge2.Pointer.Value = 20.0;
			this.c1LinearGauge2.Pointer.Width = 4.0;
			this.c1LinearGauge2.Viewport.AspectRatio = 0.3;
			this.c1LinearGauge2.ViewTag = 861743135618283550L;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			base.Controls.Add(this.c1Gauge1);
			this.ForeColor = SystemColors.ControlText;
			base.Name = "Gauge4";
			base.Size = new Size(100, 300);
			((ISupportInitialize)this.c1Gauge1).EndInit();
			base.ResumeLayout(false);
		}
	}
}
