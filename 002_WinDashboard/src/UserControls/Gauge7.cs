/*
 * Shows up to three values on a quarter-circle dial drawn by an embedded C1Gauge that holds two
 * radial gauges. The embedded gauge is hidden, so OnPaint asks it for a bitmap and draws that onto
 * this control, adding a selection frame in edit mode. setupGauge copies the host's appearance and
 * range settings onto the gauges, and it runs on load and on every resize. AddScale decides
 * whether the second value drives a separate inner scale or a second pointer on the main dial. The
 * value properties follow the same choice.
 */
using System;
using System.Windows.Forms;

namespace WinDashboard.UserControls
{
	internal class Gauge7 : TransparentHost
	{
		private System.ComponentModel.IContainer components;
		private C1.Win.C1Gauge.C1Gauge c1Gauge1;
		private C1.Win.C1Gauge.C1RadialGauge c1RadialGauge1;
		private C1.Win.C1Gauge.C1RadialGauge c1RadialGauge2;

		public Gauge7()

		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Drives the main pointer of the first radial gauge. Invalidate is needed because the
		/// visible image is only redrawn in OnPaint.
		/// </summary>
		internal double Value
		{
			get
			{
				return c1RadialGauge1.Value;
			}
			set
			{
				c1RadialGauge1.Value = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// With AddScale on, the second value moves the pointer of the inner gauge, whose range
		/// comes from CalcMinValue2 and CalcMaxValue2. With it off, the value moves the extra
		/// pointer named Pointer1 on the main dial and shares the main range.
		/// </summary>
		internal double Value1
		{
			get
			{
				if (AddScale)
					return c1RadialGauge2.Value;
				else
				return c1RadialGauge1.MorePointers["Pointer1"].Value;
			}
			set
			{
				if (AddScale)
				 c1RadialGauge2.Value = value;
				else
					c1RadialGauge1.MorePointers["Pointer1"].Value = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Reads and writes the extra pointer named Pointer2 on the main dial whatever AddScale is,
		/// though setupGauge styles that pointer only when AddScale is off.
		/// </summary>
		internal double Value2
		{
			get
			{
				return c1RadialGauge1.MorePointers["Pointer2"].Value;
			}
			set
			{
				c1RadialGauge1.MorePointers["Pointer2"].Value = value;
				this.Invalidate();
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			setupGauge();
			base.OnLoad(e);
		}

		/// <summary>
		/// Each step writes into the embedded gauges. An exception in any step ends setup at that
		/// point, leaves the later settings as they were, and is not passed on to the caller.
		/// Decorators, pointers and shapes are looked up by the names given in InitializeComponent,
		/// so renaming them there changes what this method reaches.
		/// </summary>
		internal void setupGauge()
		{
			try
			{
				c1RadialGauge1.Minimum = this.CalcMinValue;
				c1RadialGauge1.Maximum = this.CalcMaxValue;
				c1RadialGauge1.SlidingScale = true;
				c1RadialGauge1.Pointer.SweepTime = 0;
				c1RadialGauge1.Pointer.Filling.Color = this.PointerColor;
				c1RadialGauge1.Pointer.Shape = ToC1Shape(this.PointerShape);
				c1RadialGauge1.Pointer.Length = (double)this.PointerLength;
				c1RadialGauge1.Pointer.Width = 3.5;
				c1Gauge1.BackColor = System.Drawing.Color.Transparent;

				c1RadialGauge1.Pointer.SweepTime = 0;
				c1RadialGauge1.Pointer.Filling.Color = this.PointerColor;
				c1RadialGauge1.Pointer.Shape = ToC1Shape(this.PointerShape);
				c1RadialGauge1.Pointer.Length = (double)this.PointerLength;
				// The inner gauge shows only in AddScale mode.
				c1RadialGauge2.Visible = AddScale;
				C1.Win.C1Gauge.C1GaugePointer pointer=null;
				// set up second pointer

				if (AddScale)
					pointer = c1RadialGauge2.Pointer ;
				else
				{
					pointer = c1RadialGauge1.MorePointers["Pointer1"];
					pointer.Width= 3.5;
				}
				if (pointer != null)
				{
					pointer.SweepTime = 0;
					pointer.Filling.Color = this.PointerColor1;
					pointer.Shape = ToC1Shape(this.PointerShape1);
					pointer.Length = (double)this.PointerLength1;
					// In AddScale mode the inner gauge's pointer always shows, since it is that
					// gauge's only pointer. Otherwise Pointer1 shows only when PointerVisible1 is
					// set.
					pointer.Visible =AddScale || this.PointerVisible1;
				}

				if (!AddScale)
				{
					C1.Win.C1Gauge.C1GaugePointer pointer2 = c1RadialGauge1.MorePointers["Pointer2"] ;
					if (pointer2 != null)
					{
						pointer2.SweepTime = 0;
						pointer2.Filling.Color = this.PointerColor2;
						pointer2.Shape = ToC1Shape(this.PointerShape2);
						pointer2.Length = (double)this.PointerLength2;
						pointer2.Visible = this.PointerVisible2;
						pointer2.Width = 3.5;
					}
				}

				// set up labels
				((C1.Win.C1Gauge.C1GaugeScaleDecorator)c1RadialGauge1.Decorators["Labels"]).Interval = this.IntervalLabel;
				C1.Win.C1Gauge.C1GaugeLabels labels = (C1.Win.C1Gauge.C1GaugeLabels)c1RadialGauge1.Decorators["Labels"];
				labels.Color = LabelColor;
				labels.FontSize = FontSize;
				labels.Format = this.LabelFormat;
				// set up marks
				((C1.Win.C1Gauge.C1GaugeScaleDecorator)c1RadialGauge1.Decorators["Marks1"]).Interval = this.IntervalMarks1;
				C1.Win.C1Gauge.C1GaugeMarks marks = (C1.Win.C1Gauge.C1GaugeMarks)c1RadialGauge1.Decorators["Marks1"];
				marks.Filling.Color = Marks1Color;
				marks.Border.Color = this.Marks1Color;

				((C1.Win.C1Gauge.C1GaugeScaleDecorator)c1RadialGauge1.Decorators["Marks2"]).Interval = this.IntervalMarks2;
				C1.Win.C1Gauge.C1GaugeMarks marks2 = (C1.Win.C1Gauge.C1GaugeMarks)c1RadialGauge1.Decorators["Marks2"];
				marks2.Filling.Color = Marks2Color;
				marks2.Border.Color = this.Marks2Color;
				// set up caption
				((C1.Win.C1Gauge.C1GaugeCaption)c1RadialGauge1.FaceShapes["UnitCaption"]).Text = this.UnitCaption;

				// for second scale
				if (AddScale)
				{
					c1RadialGauge2.Minimum = this.CalcMinValue2;
					c1RadialGauge2.Maximum = this.CalcMaxValue2;

					c1RadialGauge2.Pointer.Width=5;
					((C1.Win.C1Gauge.C1GaugeScaleDecorator)c1RadialGauge2.Decorators["Marks3"]).Interval = this.IntervalMarks1_2;
					C1.Win.C1Gauge.C1GaugeMarks marks3 = (C1.Win.C1Gauge.C1GaugeMarks)c1RadialGauge2.Decorators["Marks3"];
					marks3.Filling.Color = this.Marks1_2Color;

					((C1.Win.C1Gauge.C1GaugeScaleDecorator)c1RadialGauge2.Decorators["Marks4"]).Interval = this.IntervalMarks2_2;
					C1.Win.C1Gauge.C1GaugeMarks marks4 = (C1.Win.C1Gauge.C1GaugeMarks)c1RadialGauge2.Decorators["Marks4"];
					marks4.Filling.Color = this.Marks2_2Color;

					((C1.Win.C1Gauge.C1GaugeScaleDecorator)c1RadialGauge2.Decorators["Labels2"]).Interval = this.IntervalLabel2;
					C1.Win.C1Gauge.C1GaugeLabels labels2 = (C1.Win.C1Gauge.C1GaugeLabels)c1RadialGauge2.Decorators["Labels2"];
					labels2.FontSize = Font_2Size;
					labels2.Format = this.LabelFormat2;
					labels2.Color = this.Label_2Color;

					((C1.Win.C1Gauge.C1GaugeCaption)c1RadialGauge2.FaceShapes["UnitCaption2"]).Text = this.UnitCaption2;
				}
			}
			catch
			{
 
			}
		}

		/// <summary>
		/// Forwards mouse events from the embedded gauge so that handlers attached to this control
		/// receive them.
		/// </summary>
		private void c1Gauge1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.OnMouseDown(e);
		}

		private void c1Gauge1_MouseLeave(object sender, System.EventArgs e)
		{
			this.OnMouseLeave(e);
		}

		private void c1Gauge1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.OnMouseUp(e);
		}

		private void c1Gauge1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.OnMouseMove(e);
		}

		/// <summary>
		/// Reapplies all settings on every resize as well as on load.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			setupGauge();
			base.OnResize (e);
		}

		protected override void OnMove(EventArgs e)
		{
			// Clears the host's DoRecreateHandle flag before the base move handling runs.
			DoRecreateHandle =false;
			base.OnMove (e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			System.Drawing.Graphics g =e.Graphics;
			// The image is two pixels smaller than the control and drawn at (1,1), which leaves a
			// margin for the frame. For a 170 by 170 control, a 168 by 168 image is drawn into a
			// 167 by 167 area. Disposing it afterwards frees the bitmap that is created on each
			// paint.
			System.Drawing.Image img = c1Gauge1.GetImage(this.Width -2 , this.Height -2);
			g.DrawImage(img,1,1,(img.Width-1), (img.Height-1));
			img.Dispose();
		 
			if (WinDashboard.Dashboard.Global.IsEditMode )
			{
				System.Drawing.Pen p;
				// A solid 3-pixel green frame marks a control that is group-selected while several
				// controls are selected or the selection type is Group. Any other control in edit
				// mode gets a dotted 1-pixel gray frame.
				if (this.GroupSelected && (WinDashboard.Dashboard.Global.SelectedControls.Count >1 || 
					WinDashboard.Dashboard.Global.selectionType== WinDashboard.HelperControls.Enums.SelectionType.Group ))
				{
					p = new System.Drawing.Pen(System.Drawing.Color.LightGreen);
				
					p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
					p.Width =3;
				}
				else
				{
					p = new System.Drawing.Pen(System.Drawing.Color.Gray);
					p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					p.Width =1;
				}
		 
				// Width-1 and Height-1 keep the right and bottom edges of the rectangle inside the
				// client area.
				g.DrawRectangle(p,0,0,this.Width-1,this.Height-1);
			}
			base.OnPaint (e);
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			C1.Win.C1Gauge.C1GaugeSegment c1GaugeSegment1 = new C1.Win.C1Gauge.C1GaugeSegment();
			C1.Win.C1Gauge.C1GaugeSector c1GaugeSector1 = new C1.Win.C1Gauge.C1GaugeSector();
			C1.Win.C1Gauge.C1GaugeRange c1GaugeRange1 = new C1.Win.C1Gauge.C1GaugeRange();
			C1.Win.C1Gauge.C1GaugeMarks c1GaugeMarks1 = new C1.Win.C1Gauge.C1GaugeMarks();
			C1.Win.C1Gauge.C1GaugeMarks c1GaugeMarks2 = new C1.Win.C1Gauge.C1GaugeMarks();
			C1.Win.C1Gauge.C1GaugeLabels c1GaugeLabels1 = new C1.Win.C1Gauge.C1GaugeLabels();
			C1.Win.C1Gauge.C1GaugeSector c1GaugeSector2 = new C1.Win.C1Gauge.C1GaugeSector();
			C1.Win.C1Gauge.C1GaugeSector c1GaugeSector3 = new C1.Win.C1Gauge.C1GaugeSector();
			C1.Win.C1Gauge.C1GaugeSector c1GaugeSector4 = new C1.Win.C1Gauge.C1GaugeSector();
			C1.Win.C1Gauge.C1GaugeSector c1GaugeSector5 = new C1.Win.C1Gauge.C1GaugeSector();
			C1.Win.C1Gauge.C1GaugeSector c1GaugeSector6 = new C1.Win.C1Gauge.C1GaugeSector();
			C1.Win.C1Gauge.C1GaugeCaption c1GaugeCaption1 = new C1.Win.C1Gauge.C1GaugeCaption();
			C1.Win.C1Gauge.C1GaugePointer c1GaugePointer1 = new C1.Win.C1Gauge.C1GaugePointer();
			C1.Win.C1Gauge.C1GaugePointer c1GaugePointer2 = new C1.Win.C1Gauge.C1GaugePointer();
			C1.Win.C1Gauge.C1GaugeSegment c1GaugeSegment2 = new C1.Win.C1Gauge.C1GaugeSegment();
			C1.Win.C1Gauge.C1GaugeSector c1GaugeSector7 = new C1.Win.C1Gauge.C1GaugeSector();
			C1.Win.C1Gauge.C1GaugeRange c1GaugeRange2 = new C1.Win.C1Gauge.C1GaugeRange();
			C1.Win.C1Gauge.C1GaugeMarks c1GaugeMarks3 = new C1.Win.C1Gauge.C1GaugeMarks();
			C1.Win.C1Gauge.C1GaugeMarks c1GaugeMarks4 = new C1.Win.C1Gauge.C1GaugeMarks();
			C1.Win.C1Gauge.C1GaugeLabels c1GaugeLabels2 = new C1.Win.C1Gauge.C1GaugeLabels();
			C1.Win.C1Gauge.C1GaugeSector c1GaugeSector8 = new C1.Win.C1Gauge.C1GaugeSector();
			C1.Win.C1Gauge.C1GaugeCaption c1GaugeCaption2 = new C1.Win.C1Gauge.C1GaugeCaption();
			this.c1Gauge1 = new C1.Win.C1Gauge.C1Gauge();
			this.c1RadialGauge1 = new C1.Win.C1Gauge.C1RadialGauge();
			this.c1RadialGauge2 = new C1.Win.C1Gauge.C1RadialGauge();
			((System.ComponentModel.ISupportInitialize)(this.c1Gauge1)).BeginInit();
			this.SuspendLayout();
			// 
			// c1Gauge1
			// 
			this.c1Gauge1.BackColor = System.Drawing.Color.Transparent;
			this.c1Gauge1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1Gauge1.Gauges.AddRange(new C1.Win.C1Gauge.C1GaugeBase[] {
																			   this.c1RadialGauge1,
																			   this.c1RadialGauge2});
			this.c1Gauge1.Location = new System.Drawing.Point(0, 0);
			this.c1Gauge1.Name = "c1Gauge1";
			this.c1Gauge1.Size = new System.Drawing.Size(170, 170);
			this.c1Gauge1.TabIndex = 8;
			this.c1Gauge1.Viewport.ScaleX = 1.66;
			this.c1Gauge1.Viewport.ScaleY = 0.99;
			this.c1Gauge1.ViewTag = ((System.Int64)(673708435253289354));
			this.c1Gauge1.Visible = false;
			this.c1Gauge1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c1Gauge1_MouseDown);
			this.c1Gauge1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.c1Gauge1_MouseMove);
			this.c1Gauge1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.c1Gauge1_MouseUp);
			// 
			// c1RadialGauge1
			// 
			this.c1RadialGauge1.Cap.Border.Color = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(189)), ((System.Byte)(215)));
			this.c1RadialGauge1.Cap.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
			this.c1RadialGauge1.Cap.Filling.Color = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(50)), ((System.Byte)(60)));
			this.c1RadialGauge1.Cap.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Horizontal;
			this.c1RadialGauge1.Cap.Radius = 4;
			this.c1RadialGauge1.Cap.Shadow.Color = System.Drawing.Color.FromArgb(((System.Byte)(30)), ((System.Byte)(57)), ((System.Byte)(91)));
			this.c1RadialGauge1.Cap.Shadow.Opacity = 0.15;
			this.c1RadialGauge1.Cap.Shadow.Visible = true;
			c1GaugeSegment1.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
			c1GaugeSegment1.Filling.BrushType =  C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
			c1GaugeSegment1.Filling.Color = System.Drawing.Color.White;
			c1GaugeSegment1.Filling.Color2 = System.Drawing.Color.White;
			c1GaugeSegment1.Filling.Opacity = 0.05;
			c1GaugeSegment1.Filling.Opacity2 = 0.2;
			c1GaugeSegment1.HitTestable = false;
			c1GaugeSegment1.InnerRadius = 10;
			c1GaugeSegment1.OuterRadius = 3.5;
			c1GaugeSegment1.StartAngle = -110;
			c1GaugeSegment1.SweepAngle = 180;
			c1GaugeSector1.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
			c1GaugeSector1.CenterPointY = 0.49;
			c1GaugeSector1.CenterRadius = 0;
			c1GaugeSector1.CornerRadius = 10;
			c1GaugeSector1.Filling.BrushType =  C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
			c1GaugeSector1.Filling.Color = System.Drawing.Color.White;
			c1GaugeSector1.Filling.Color2 = System.Drawing.Color.White;
			c1GaugeSector1.Filling.Opacity = 0.9;
			c1GaugeSector1.Filling.Opacity2 = 0;
			c1GaugeSector1.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Center;
			c1GaugeSector1.InnerRadius = 10;
			c1GaugeSector1.OuterRadius = 90;
			c1GaugeSector1.StartAngle = -5;
			c1GaugeSector1.SweepAngle = 20;
			c1GaugeSector1.Visible = false;
			this.c1RadialGauge1.CoverShapes.AddRange(new C1.Win.C1Gauge.C1GaugeBaseShape[] {
																							   c1GaugeSegment1,
																							   c1GaugeSector1});
			c1GaugeRange1.AntiAliasing = C1.Win.C1Gauge.C1GaugeRangeAntiAliasing.High;
			c1GaugeRange1.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
			c1GaugeRange1.Filling.BrushType =  C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
			c1GaugeRange1.Filling.Color = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(230)), ((System.Byte)(240)));
			c1GaugeRange1.Filling.Color2 = System.Drawing.Color.White;
			c1GaugeRange1.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Center;
			c1GaugeRange1.Gradient.Falloff = C1.Win.C1Gauge.C1GaugeGradientFalloff.Linear;
			c1GaugeRange1.Location = 71;
			c1GaugeRange1.ViewTag = ((System.Int64)(775320907929456170));
			c1GaugeRange1.Width2 = 12;
			c1GaugeMarks1.Alignment = C1.Win.C1Gauge.C1GaugeAlignment.Near;
			c1GaugeMarks1.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
			c1GaugeMarks1.Filling.Color = System.Drawing.Color.FromArgb(((System.Byte)(30)), ((System.Byte)(70)), ((System.Byte)(80)));
			c1GaugeMarks1.Interval = 20;
			c1GaugeMarks1.Length = 15;
			c1GaugeMarks1.Location = 80;
			c1GaugeMarks1.Name = "Marks1";
			c1GaugeMarks1.ViewTag = ((System.Int64)(647248702895735084));
			c1GaugeMarks1.Width = 1.2;
			c1GaugeMarks2.Alignment = C1.Win.C1Gauge.C1GaugeAlignment.Near;
			c1GaugeMarks2.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
			c1GaugeMarks2.Filling.Color = System.Drawing.Color.FromArgb(((System.Byte)(55)), ((System.Byte)(75)), ((System.Byte)(90)));
			c1GaugeMarks2.Filling.Opacity = 0.5;
			c1GaugeMarks2.Interval = 2;
			c1GaugeMarks2.Length = 12;
			c1GaugeMarks2.Location = 77;
			c1GaugeMarks2.Name = "Marks2";
			c1GaugeMarks2.ViewTag = ((System.Int64)(647811652849166397));
			c1GaugeMarks2.Width = 0.5;
			c1GaugeLabels1.Color = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(50)), ((System.Byte)(60)));
			c1GaugeLabels1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			c1GaugeLabels1.FontSize = 10;
			c1GaugeLabels1.Interval = 20;
			c1GaugeLabels1.IsRotated = true;
			c1GaugeLabels1.Location = 84;
			c1GaugeLabels1.Name = "Labels";
			c1GaugeLabels1.ViewTag = ((System.Int64)(648374602802587709));
			this.c1RadialGauge1.Decorators.AddRange(new C1.Win.C1Gauge.C1GaugeDecorator[] {
																							  c1GaugeRange1,
																							  c1GaugeMarks1,
																							  c1GaugeMarks2,
																							  c1GaugeLabels1});
			c1GaugeSector2.Border.Color = System.Drawing.Color.FromArgb(((System.Byte)(120)), ((System.Byte)(140)), ((System.Byte)(160)));
			c1GaugeSector2.Border.Thickness = 0.7;
			c1GaugeSector2.CenterRadius = 18;
			c1GaugeSector2.CornerRadius = 3;
			c1GaugeSector2.Filling.BrushType =  C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
			c1GaugeSector2.Filling.Color = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(240)), ((System.Byte)(250)));
			c1GaugeSector2.Filling.Color2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(200)), ((System.Byte)(220)));
			c1GaugeSector2.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Vertical;
			c1GaugeSector2.HitTestable = false;
			c1GaugeSector2.InnerRadius = -1;
			c1GaugeSector2.OuterRadius = 101;
			c1GaugeSector2.SweepAngle = 90;
			c1GaugeSector3.Border.Color = System.Drawing.Color.FromArgb(((System.Byte)(120)), ((System.Byte)(140)), ((System.Byte)(160)));
			c1GaugeSector3.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
			c1GaugeSector3.Border.Thickness = 0.5;
			c1GaugeSector3.CenterRadius = 17;
			c1GaugeSector3.CornerRadius = 2;
			c1GaugeSector3.Filling.BrushType =  C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
			c1GaugeSector3.Filling.Color = System.Drawing.Color.FromArgb(((System.Byte)(120)), ((System.Byte)(140)), ((System.Byte)(160)));
			c1GaugeSector3.Filling.Color2 = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(50)), ((System.Byte)(60)));
			c1GaugeSector3.Filling.Opacity = 0.2;
			c1GaugeSector3.Filling.Opacity2 = 0.2;
			c1GaugeSector3.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Vertical;
			c1GaugeSector3.HitTestable = false;
			c1GaugeSector3.InnerRadius = -1;
			c1GaugeSector3.OuterRadius = 99.2;
			c1GaugeSector3.SweepAngle = 90;
			c1GaugeSector4.Border.Color = System.Drawing.Color.FromArgb(((System.Byte)(120)), ((System.Byte)(140)), ((System.Byte)(160)));
			c1GaugeSector4.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
			c1GaugeSector4.Border.Thickness = 0.5;
			c1GaugeSector4.CenterRadius = 15.5;
			c1GaugeSector4.CornerRadius = 2;
			c1GaugeSector4.Filling.Color = System.Drawing.Color.FromArgb(((System.Byte)(120)), ((System.Byte)(140)), ((System.Byte)(160)));
			c1GaugeSector4.Filling.Color2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(200)), ((System.Byte)(220)));
			c1GaugeSector4.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Vertical;
			c1GaugeSector4.HitTestable = false;
			c1GaugeSector4.InnerRadius = -1;
			c1GaugeSector4.OuterRadius = 98;
			c1GaugeSector4.SweepAngle = 90;
			c1GaugeSector5.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
			c1GaugeSector5.CenterRadius = 14.5;
			c1GaugeSector5.CornerRadius = 1;
			c1GaugeSector5.Filling.BrushType =  C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
			c1GaugeSector5.Filling.Color = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(240)), ((System.Byte)(250)));
			c1GaugeSector5.Filling.Color2 = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(240)), ((System.Byte)(250)));
			c1GaugeSector5.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Horizontal;
			c1GaugeSector5.HitTestable = false;
			c1GaugeSector5.InnerRadius = -1;
			c1GaugeSector5.OuterRadius = 97;
			c1GaugeSector5.SweepAngle = 90;
			c1GaugeSector6.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
			c1GaugeSector6.CenterPointY = 0.511;
			c1GaugeSector6.CenterRadius = 12;
			c1GaugeSector6.Filling.BrushType =  C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
			c1GaugeSector6.Filling.Color = System.Drawing.Color.White;
			c1GaugeSector6.Filling.Color2 = System.Drawing.Color.FromArgb(((System.Byte)(210)), ((System.Byte)(230)), ((System.Byte)(240)));
			c1GaugeSector6.Gradient.CenterPointX = 0.1;
			c1GaugeSector6.Gradient.CenterPointY = 0.1;
			c1GaugeSector6.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Horizontal;
			c1GaugeSector6.HitTestable = false;
			c1GaugeSector6.InnerRadius = -1;
			c1GaugeSector6.OuterRadius = 96.6;
			c1GaugeSector6.SweepAngle = 90;
			c1GaugeCaption1.CenterPointX = 0.88;
			c1GaugeCaption1.CenterPointY = 0.55;
			c1GaugeCaption1.Color = System.Drawing.Color.FromArgb(((System.Byte)(45)), ((System.Byte)(70)), ((System.Byte)(80)));
			c1GaugeCaption1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			c1GaugeCaption1.FontSize = 10;
			c1GaugeCaption1.Name = "UnitCaption";
			c1GaugeCaption1.Text = "Test";
			this.c1RadialGauge1.FaceShapes.AddRange(new C1.Win.C1Gauge.C1GaugeBaseShape[] {
																							   c1GaugeSector2,
																							   c1GaugeSector3,
																							   c1GaugeSector4,
																							   c1GaugeSector5,
																							   c1GaugeSector6,
																							   c1GaugeCaption1});
			c1GaugePointer1.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
			c1GaugePointer1.Filling.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(0)));
			c1GaugePointer1.Length = 70;
			c1GaugePointer1.Name = "Pointer1";
			c1GaugePointer1.Offset = 0;
			c1GaugePointer1.ViewTag = ((System.Int64)(660259266456661062));
			c1GaugePointer1.Width = 3.5;
			c1GaugePointer2.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
			c1GaugePointer2.Filling.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(192)));
			c1GaugePointer2.Length = 70;
			c1GaugePointer2.Name = "Pointer2";
			c1GaugePointer2.Offset = 0;
			c1GaugePointer2.Value = 10;
			c1GaugePointer2.ViewTag = ((System.Int64)(660540741943970374));
			c1GaugePointer2.Width = 3.5;
			this.c1RadialGauge1.MorePointers.AddRange(new C1.Win.C1Gauge.C1GaugePointer[] {
																							   c1GaugePointer1,
																							   c1GaugePointer2});
			this.c1RadialGauge1.Name = "c1RadialGauge1";
			this.c1RadialGauge1.Pointer.Border.Color = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(240)), ((System.Byte)(90)), ((System.Byte)(40)));
			this.c1RadialGauge1.Pointer.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
			this.c1RadialGauge1.Pointer.Filling.Color = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(50)), ((System.Byte)(60)));
			this.c1RadialGauge1.Pointer.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Upward;
			this.c1RadialGauge1.Pointer.Length = 70;
			this.c1RadialGauge1.Pointer.Offset = 0;
			this.c1RadialGauge1.Pointer.Shadow.Color = System.Drawing.Color.FromArgb(((System.Byte)(30)), ((System.Byte)(57)), ((System.Byte)(91)));
			this.c1RadialGauge1.Pointer.Shadow.Opacity = 0.15;
			this.c1RadialGauge1.Pointer.Shadow.Visible = true;
			this.c1RadialGauge1.Pointer.Value = 88;
			this.c1RadialGauge1.Pointer.Width = 3.5;
			this.c1RadialGauge1.PointerOriginX = 0.1;
			this.c1RadialGauge1.PointerOriginY = 0.84;
			this.c1RadialGauge1.Radius = 0.8;
			this.c1RadialGauge1.StartAngle = 0;
			this.c1RadialGauge1.SweepAngle = 90;
			this.c1RadialGauge1.Viewport.AspectPinX = 0.5;
			this.c1RadialGauge1.Viewport.AspectPinY = 0.5;
			this.c1RadialGauge1.Viewport.AspectRatio = 1.7;
			this.c1RadialGauge1.ViewTag = ((System.Int64)(639930353501108013));
			// 
			// c1RadialGauge2
			// 
			this.c1RadialGauge2.Cap.Border.Color = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(189)), ((System.Byte)(215)));
			this.c1RadialGauge2.Cap.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
			this.c1RadialGauge2.Cap.Filling.Color = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(50)), ((System.Byte)(60)));
			this.c1RadialGauge2.Cap.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Horizontal;
			this.c1RadialGauge2.Cap.Radius = 4;
			this.c1RadialGauge2.Cap.Shadow.Color = System.Drawing.Color.FromArgb(((System.Byte)(30)), ((System.Byte)(57)), ((System.Byte)(91)));
			this.c1RadialGauge2.Cap.Shadow.Opacity = 0.15;
			this.c1RadialGauge2.Cap.Shadow.Visible = true;
			c1GaugeSegment2.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
			c1GaugeSegment2.Filling.BrushType =  C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
			c1GaugeSegment2.Filling.Color = System.Drawing.Color.White;
			c1GaugeSegment2.Filling.Color2 = System.Drawing.Color.White;
			c1GaugeSegment2.Filling.Opacity = 0.05;
			c1GaugeSegment2.Filling.Opacity2 = 0.2;
			c1GaugeSegment2.HitTestable = false;
			c1GaugeSegment2.InnerRadius = 10;
			c1GaugeSegment2.OuterRadius = 3.5;
			c1GaugeSegment2.StartAngle = -110;
			c1GaugeSegment2.SweepAngle = 180;
			c1GaugeSector7.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
			c1GaugeSector7.CenterPointY = 0.49;
			c1GaugeSector7.CenterRadius = 0;
			c1GaugeSector7.CornerRadius = 10;
			c1GaugeSector7.Filling.BrushType =  C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
			c1GaugeSector7.Filling.Color = System.Drawing.Color.White;
			c1GaugeSector7.Filling.Color2 = System.Drawing.Color.White;
			c1GaugeSector7.Filling.Opacity = 0.9;
			c1GaugeSector7.Filling.Opacity2 = 0;
			c1GaugeSector7.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Center;
			c1GaugeSector7.InnerRadius = 10;
			c1GaugeSector7.OuterRadius = 90;
			c1GaugeSector7.StartAngle = -5;
			c1GaugeSector7.SweepAngle = 20;
			c1GaugeSector7.Visible = false;
			this.c1RadialGauge2.CoverShapes.AddRange(new C1.Win.C1Gauge.C1GaugeBaseShape[] {
																							   c1GaugeSegment2,
																							   c1GaugeSector7});
			c1GaugeRange2.AntiAliasing = C1.Win.C1Gauge.C1GaugeRangeAntiAliasing.High;
			c1GaugeRange2.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
			c1GaugeRange2.Filling.BrushType =  C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
			c1GaugeRange2.Filling.Color = System.Drawing.Color.Bisque;
			c1GaugeRange2.Filling.Color2 = System.Drawing.Color.Bisque;
			c1GaugeRange2.Filling.Opacity = 0.5;
			c1GaugeRange2.Filling.Opacity2 = 0.15;
			c1GaugeRange2.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Center;
			c1GaugeRange2.Gradient.Falloff = C1.Win.C1Gauge.C1GaugeGradientFalloff.Linear;
			c1GaugeRange2.Location = 71;
			c1GaugeRange2.Name = "Range2";
			c1GaugeRange2.ViewTag = ((System.Int64)(698216412328169919));
			c1GaugeRange2.Width2 = 12;
			c1GaugeMarks3.Alignment = C1.Win.C1Gauge.C1GaugeAlignment.Near;
			c1GaugeMarks3.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
			c1GaugeMarks3.Filling.Color = System.Drawing.Color.DarkOrange;
			c1GaugeMarks3.Interval = 20;
			c1GaugeMarks3.Length = 15;
			c1GaugeMarks3.Location = 80;
			c1GaugeMarks3.Name = "Marks3";
			c1GaugeMarks3.ViewTag = ((System.Int64)(698497887304890577));
			c1GaugeMarks3.Width = 1.2;
			c1GaugeMarks4.Alignment = C1.Win.C1Gauge.C1GaugeAlignment.Near;
			c1GaugeMarks4.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
			c1GaugeMarks4.Filling.Color = System.Drawing.Color.DarkOrange;
			c1GaugeMarks4.Filling.Opacity = 0.5;
			c1GaugeMarks4.Interval = 2;
			c1GaugeMarks4.Length = 12;
			c1GaugeMarks4.Location = 77;
			c1GaugeMarks4.Name = "Marks4";
			c1GaugeMarks4.ViewTag = ((System.Int64)(698779362281611238));
			c1GaugeMarks4.Width = 0.5;
			c1GaugeLabels2.Color = System.Drawing.Color.DarkOrange;
			c1GaugeLabels2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			c1GaugeLabels2.FontSize = 10;
			c1GaugeLabels2.Interval = 20;
			c1GaugeLabels2.IsRotated = true;
			c1GaugeLabels2.Location = 84;
			c1GaugeLabels2.Name = "Labels2";
			c1GaugeLabels2.ViewTag = ((System.Int64)(699060837258321894));
			this.c1RadialGauge2.Decorators.AddRange(new C1.Win.C1Gauge.C1GaugeDecorator[] {
																							  c1GaugeRange2,
																							  c1GaugeMarks3,
																							  c1GaugeMarks4,
																							  c1GaugeLabels2});
			c1GaugeSector8.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
			c1GaugeSector8.CenterPointY = 0.511;
			c1GaugeSector8.CenterRadius = 12;
			c1GaugeSector8.Filling.BrushType =  C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
			c1GaugeSector8.Filling.Color = System.Drawing.Color.White;
			c1GaugeSector8.Filling.Color2 = System.Drawing.Color.FromArgb(((System.Byte)(210)), ((System.Byte)(230)), ((System.Byte)(240)));
			c1GaugeSector8.Gradient.CenterPointX = 0.1;
			c1GaugeSector8.Gradient.CenterPointY = 0.1;
			c1GaugeSector8.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Horizontal;
			c1GaugeSector8.HitTestable = false;
			c1GaugeSector8.InnerRadius = -1;
			c1GaugeSector8.OuterRadius = 96.6;
			c1GaugeSector8.SweepAngle = 90;
			c1GaugeCaption2.CenterPointX = 0.87;
			c1GaugeCaption2.CenterPointY = 0.57;
			c1GaugeCaption2.Color = System.Drawing.Color.DarkOrange;
			c1GaugeCaption2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			c1GaugeCaption2.FontSize = 10;
			c1GaugeCaption2.Name = "UnitCaption2";
			c1GaugeCaption2.Text = "Test";
			this.c1RadialGauge2.FaceShapes.AddRange(new C1.Win.C1Gauge.C1GaugeBaseShape[] {
																							   c1GaugeSector8,
																							   c1GaugeCaption2});
			this.c1RadialGauge2.Name = "c1RadialGauge2";
			this.c1RadialGauge2.Pointer.Border.Color = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(240)), ((System.Byte)(90)), ((System.Byte)(40)));
			this.c1RadialGauge2.Pointer.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
			this.c1RadialGauge2.Pointer.Filling.Color = System.Drawing.Color.LightGreen;
			this.c1RadialGauge2.Pointer.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Upward;
			this.c1RadialGauge2.Pointer.Length = 70;
			this.c1RadialGauge2.Pointer.Offset = 0;
			this.c1RadialGauge2.Pointer.Shadow.Color = System.Drawing.Color.FromArgb(((System.Byte)(30)), ((System.Byte)(57)), ((System.Byte)(91)));
			this.c1RadialGauge2.Pointer.Shadow.Opacity = 0.15;
			this.c1RadialGauge2.Pointer.Shadow.Visible = true;
			this.c1RadialGauge2.Pointer.Value = 40;
			this.c1RadialGauge2.Pointer.Width = 4;
			this.c1RadialGauge2.PointerOriginX = 0.1;
			this.c1RadialGauge2.PointerOriginY = 0.84;
			this.c1RadialGauge2.Radius = 0.55;
			this.c1RadialGauge2.StartAngle = 0;
			this.c1RadialGauge2.SweepAngle = 90;
			this.c1RadialGauge2.Viewport.AspectPinX = 0.5;
			this.c1RadialGauge2.Viewport.AspectPinY = 0.5;
			this.c1RadialGauge2.Viewport.AspectRatio = 1.7;
			this.c1RadialGauge2.ViewTag = ((System.Int64)(697090512421127456));
			// 
			// Gauge7
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.c1Gauge1);
			this.Name = "Gauge7";
			this.Size = new System.Drawing.Size(170, 170);
			((System.ComponentModel.ISupportInitialize)(this.c1Gauge1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
