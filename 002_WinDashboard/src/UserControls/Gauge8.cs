/*
 * A vertical linear gauge with one main pointer and two extra pointers, drawn on a transparent
 * host. The gauge is built in InitializeComponent and kept hidden, and OnPaint draws a bitmap of
 * it instead. On load and on every resize, setupGauge stretches the gauge to the control's size
 * and copies the host's settings onto it: the scale range, the pointer styles, the label and tick
 * intervals, the colors and the unit caption. Mouse events from the gauge are passed on to the
 * host's own handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Gauge;
using WinDashboard.HelperControls;

namespace WinDashboard.UserControls
{
    internal class Gauge8 : TransparentHost
    {
        public Gauge8()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Refresh repaints at once, while Value1 and Value2 only invalidate, so their repaint
        /// waits for the next paint cycle.
        /// </summary>
        internal double Value
        {
            get => c1LinearGauge1.Value;
            set
            {
                c1LinearGauge1.Value = value;
                Refresh();
            }
        }
        /// <summary>
        /// Drives the extra pointer named "Pointer1". The name must match the one given in
        /// InitializeComponent.
        /// </summary>
        internal double Value1
        {
            get => c1LinearGauge1.MorePointers["Pointer1"].Value;
            set
            {
                c1LinearGauge1.MorePointers["Pointer1"].Value = value;
                Invalidate();
            }
        }
        internal double Value2
        {
            get => c1LinearGauge1.MorePointers["Pointer2"].Value;
            set
            {
                c1LinearGauge1.MorePointers["Pointer2"].Value = value;
                Invalidate();
            }
        }

        /// <summary>
        /// setupGauge runs before the base handler, so code handling Load already sees a configured
        /// gauge.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            setupGauge();
            base.OnLoad(e);
        }

        /// <summary>
        /// The gauge is resized and configured again on each resize, so the drawn bitmap always
        /// matches the control's size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            setupGauge();
            base.OnResize(e);
        }

        /// <summary>
        /// The first exception, whether from a cast or an assignment, ends setup silently, and
        /// every later setting is left as it was.
        /// </summary>
        internal void setupGauge()
        {
            try
            {
                c1Gauge1.Left = 0;
                c1Gauge1.Top = 0;
                c1Gauge1.Width = Width;
                c1Gauge1.Height = Height;

                // Scale
                c1LinearGauge1.Minimum = CalcMinValue;
                c1LinearGauge1.Maximum = CalcMaxValue;
                c1LinearGauge1.SlidingScale = true;

                // Pointer
                c1LinearGauge1.Pointer.SweepTime = 0;
                c1LinearGauge1.Pointer.Filling.Color = PointerColor;
                c1LinearGauge1.Pointer.Shape = ToC1Shape(PointerShape);
                c1LinearGauge1.Pointer.Length = PointerLength;
                // 35 is the same offset the extra pointers get in InitializeComponent, so all
                // three pointers line up.
                c1LinearGauge1.Pointer.Offset = 35;

                // Pointer1
                var p1 = c1LinearGauge1.MorePointers["Pointer1"];
                // Pointers are looked up by name, so each block is skipped if no pointer with that
                // name is found.
                if (p1 != null)
                {
                    p1.SweepTime = 0;
                    p1.Filling.Color = PointerColor1;
                    p1.Shape = ToC1Shape(PointerShape1);
                    p1.Length = PointerLength1;
                    p1.Visible = PointerVisible1;
                }

                // Pointer2
                var p2 = c1LinearGauge1.MorePointers["Pointer2"];
                if (p2 != null)
                {
                    p2.SweepTime = 0;
                    p2.Filling.Color = PointerColor2;
                    p2.Shape = ToC1Shape(PointerShape2);
                    p2.Length = PointerLength2;
                    p2.Visible = PointerVisible2;
                }

                // Labels
                var labels = (C1.Win.C1Gauge.C1GaugeLabels)c1LinearGauge1.Decorators["Labels"];
                labels.Interval = IntervalLabel;
                labels.Color = LabelColor;
                labels.FontSize = FontSize;
                labels.Format = LabelFormat;

                // Marks1
                var marks1 = (C1.Win.C1Gauge.C1GaugeMarks)c1LinearGauge1.Decorators["Marks1"];
                marks1.Interval = IntervalMarks1;
                marks1.Filling.Color = Marks1Color;

                // Marks2
                var marks2 = (C1.Win.C1Gauge.C1GaugeMarks)c1LinearGauge1.Decorators["Marks2"];
                marks2.Interval = IntervalMarks2;
                marks2.Filling.Color = Marks2Color;

                // UnitCaption
                var cap = (C1.Win.C1Gauge.C1GaugeCaption)c1LinearGauge1.FaceShapes["UnitCaption"];
                cap.Text = UnitCaption;
            }
            catch { }
        }

        /// <summary>
        /// Forwarding lets clicks and drags on the gauge reach the host's mouse handling.
        /// </summary>
        private void c1Gauge1_MouseDown(object sender, MouseEventArgs e) => base.OnMouseDown(e);
        private void c1Gauge1_MouseEnter(object sender, EventArgs e) => base.OnMouseEnter(e);
        private void c1Gauge1_MouseLeave(object sender, EventArgs e) => base.OnMouseLeave(e);
        private void c1Gauge1_MouseMove(object sender, MouseEventArgs e) => base.OnMouseMove(e);
        private void c1Gauge1_MouseUp(object sender, MouseEventArgs e) => base.OnMouseUp(e);

        protected override void OnMove(EventArgs e)
        {
            DoRecreateHandle = false;
            base.OnMove(e);
        }

        /// <summary>
        /// Because the gauge is hidden, it is drawn as an image inset by one pixel on each side. A
        /// 100×150 control gives a 98×148 bitmap, drawn at (1,1) and scaled to 97×147. The free
        /// edge is where the edit-mode border goes.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            var bmp = c1Gauge1.GetImage(Width - 2, Height - 2);
            g.DrawImage(bmp, 1, 1, bmp.Width - 1, bmp.Height - 1);
            bmp.Dispose();

            if (Dashboard.Global.IsEditMode)
            {
                Pen p;
                // A solid green 3-pixel border marks a control in a group selection or a selection
                // of several controls. Otherwise a dotted gray 1-pixel border is drawn.
                if (GroupSelected && (Dashboard.Global.SelectedControls.Count > 1 || Dashboard.Global.selectionType == HelperControls.Enums.SelectionType.Group))
                {
                    p = new Pen(Color.LightGreen);
                    p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    p.Width = 3;
                }
                else
                {
                    p = new Pen(Color.Gray);
                    p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    p.Width = 1;
                }
                g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
            }
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds c1LinearGauge1 as its only gauge and is the source of the image drawn in OnPaint.
        /// </summary>
        private C1.Win.C1Gauge.C1Gauge c1Gauge1;
        private C1.Win.C1Gauge.C1LinearGauge c1LinearGauge1;

        /// <summary>
        /// Builds the gauge as layers: a hidden cover segment, the range, two sets of marks and the
        /// labels as decorators, then four rectangles and a caption on the face. The scale is
        /// vertical and reversed, and the two extra pointers are added under their names.
        /// </summary>
        private void InitializeComponent()
        {
            this.c1Gauge1 = new C1.Win.C1Gauge.C1Gauge();
            this.c1LinearGauge1 = new C1.Win.C1Gauge.C1LinearGauge();
            ((System.ComponentModel.ISupportInitialize)(this.c1Gauge1)).BeginInit();
            this.SuspendLayout();
            this.c1Gauge1.BackColor = System.Drawing.Color.Transparent;
            this.c1Gauge1.Gauges.AddRange(new C1.Win.C1Gauge.C1GaugeBase[] { this.c1LinearGauge1 });
            this.c1Gauge1.Location = new System.Drawing.Point(0, 0);
            this.c1Gauge1.Name = "c1Gauge1";
            this.c1Gauge1.Size = new System.Drawing.Size(100, 150);
            this.c1Gauge1.TabIndex = 17;
            this.c1Gauge1.ViewTag = 640494305607001946L;
            this.c1Gauge1.Visible = false;
            this.c1Gauge1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c1Gauge1_MouseDown);
            this.c1Gauge1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.c1Gauge1_MouseMove);
            this.c1Gauge1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.c1Gauge1_MouseUp);
            this.c1LinearGauge1.AxisLength = 0.63D;
            this.c1LinearGauge1.AxisStart = 0.18D;
            this.c1LinearGauge1.BaseFactor = 1.45D;
            this.c1LinearGauge1.BaseOrigin = -0.17D;
            C1.Win.C1Gauge.C1GaugeSegment c1GaugeSegment1 = new C1.Win.C1Gauge.C1GaugeSegment();
            c1GaugeSegment1.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            c1GaugeSegment1.CenterPointX = 0.7D;
            c1GaugeSegment1.CenterPointY = 0.1D;
            c1GaugeSegment1.Clippings.AddRange(new C1.Win.C1Gauge.C1GaugeClipping[1] { new C1.Win.C1Gauge.C1GaugeClipping("Face", C1.Win.C1Gauge.C1GaugeClipOperation.Replace, 0.98D) });
            c1GaugeSegment1.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
            c1GaugeSegment1.Filling.Color = System.Drawing.Color.White;
            c1GaugeSegment1.Filling.Color2 = System.Drawing.Color.White;
            c1GaugeSegment1.Filling.Opacity = 0.2D;
            c1GaugeSegment1.Filling.Opacity2 = 0.8D;
            c1GaugeSegment1.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Vertical;
            c1GaugeSegment1.HitTestable = false;
            c1GaugeSegment1.InnerRadius = 230D;
            c1GaugeSegment1.StartAngle = -140D;
            c1GaugeSegment1.SweepAngle = 188D;
            c1GaugeSegment1.Visible = false;
            this.c1LinearGauge1.CoverShapes.AddRange(new C1.Win.C1Gauge.C1GaugeBaseShape[1] { c1GaugeSegment1 });
            C1.Win.C1Gauge.C1GaugeRange c1GaugeRange1 = new C1.Win.C1Gauge.C1GaugeRange();
            c1GaugeRange1.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            c1GaugeRange1.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
            c1GaugeRange1.Filling.Color = System.Drawing.Color.White;
            c1GaugeRange1.Filling.Color2 = System.Drawing.Color.FromArgb(200, 230, 240);
            c1GaugeRange1.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.BackwardDiagonal;
            c1GaugeRange1.Location = 25D;
            c1GaugeRange1.Name = "Range";
            c1GaugeRange1.ViewTag = 660762109709106058L;
            c1GaugeRange1.Width = 32D;
            C1.Win.C1Gauge.C1GaugeMarks c1GaugeMarks1 = new C1.Win.C1Gauge.C1GaugeMarks();
            c1GaugeMarks1.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            c1GaugeMarks1.Border.Thickness = 0.9D;
            c1GaugeMarks1.Filling.Color = System.Drawing.Color.FromArgb(45, 70, 80);
            c1GaugeMarks1.Interval = 50D;
            c1GaugeMarks1.Length = 42D;
            c1GaugeMarks1.Location = 30D;
            c1GaugeMarks1.Name = "Marks1";
            c1GaugeMarks1.ViewTag = 651190316563358808L;
            c1GaugeMarks1.Width = 1.7D;
            C1.Win.C1Gauge.C1GaugeMarks c1GaugeMarks2 = new C1.Win.C1Gauge.C1GaugeMarks();
            c1GaugeMarks2.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            c1GaugeMarks2.Filling.Color = System.Drawing.Color.FromArgb(55, 75, 90);
            c1GaugeMarks2.Filling.Opacity = 0.6D;
            c1GaugeMarks2.Interval = 10D;
            c1GaugeMarks2.Length = 32D;
            c1GaugeMarks2.Location = 25D;
            c1GaugeMarks2.Name = "Marks2";
            c1GaugeMarks2.ViewTag = 651753275780104499L;
            c1GaugeMarks2.Width = 1D;
            C1.Win.C1Gauge.C1GaugeLabels c1GaugeLabels1 = new C1.Win.C1Gauge.C1GaugeLabels();
            c1GaugeLabels1.Color = System.Drawing.Color.FromArgb(3, 50, 60);
            c1GaugeLabels1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            c1GaugeLabels1.FontSize = 19D;
            c1GaugeLabels1.Interval = 50D;
            c1GaugeLabels1.Name = "Labels";
            c1GaugeLabels1.OrthogonalAlignment = C1.Win.C1Gauge.C1GaugeAlignment.Center;
            c1GaugeLabels1.OrthogonalOffset = -3D;
            c1GaugeLabels1.ViewTag = 651471795264041824L;
            this.c1LinearGauge1.Decorators.AddRange(new C1.Win.C1Gauge.C1GaugeDecorator[4] { c1GaugeRange1, c1GaugeMarks1, c1GaugeMarks2, c1GaugeLabels1 });
            C1.Win.C1Gauge.C1GaugeRectangle c1GaugeRectangle1 = new C1.Win.C1Gauge.C1GaugeRectangle();
            c1GaugeRectangle1.Border.Color = System.Drawing.Color.FromArgb(120, 140, 160);
            c1GaugeRectangle1.Border.Thickness = 0.9D;
            c1GaugeRectangle1.CenterPointX = 0.45D;
            c1GaugeRectangle1.CornerRadius = 3D;
            c1GaugeRectangle1.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
            c1GaugeRectangle1.Filling.Color = System.Drawing.Color.FromArgb(180, 200, 220);
            c1GaugeRectangle1.Filling.Color2 = System.Drawing.Color.FromArgb(230, 240, 250);
            c1GaugeRectangle1.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Vertical;
            c1GaugeRectangle1.Height = -1.45D;
            c1GaugeRectangle1.HitTestable = false;
            c1GaugeRectangle1.Width = -1.037D;
            C1.Win.C1Gauge.C1GaugeRectangle c1GaugeRectangle2 = new C1.Win.C1Gauge.C1GaugeRectangle();
            c1GaugeRectangle2.Border.Color = System.Drawing.Color.FromArgb(120, 140, 160);
            c1GaugeRectangle2.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            c1GaugeRectangle2.Border.Thickness = 0.7D;
            c1GaugeRectangle2.CenterPointX = 0.45D;
            c1GaugeRectangle2.CornerRadius = 3D;
            c1GaugeRectangle2.Filling.Color = System.Drawing.Color.FromArgb(120, 140, 160);
            c1GaugeRectangle2.Filling.Color2 = System.Drawing.Color.FromArgb(120, 140, 160);
            c1GaugeRectangle2.Filling.Opacity = 0.3D;
            c1GaugeRectangle2.Filling.Opacity2 = 0.3D;
            c1GaugeRectangle2.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Vertical;
            c1GaugeRectangle2.Height = -1.38D;
            c1GaugeRectangle2.HitTestable = false;
            c1GaugeRectangle2.Width = -0.99D;
            C1.Win.C1Gauge.C1GaugeRectangle c1GaugeRectangle3 = new C1.Win.C1Gauge.C1GaugeRectangle();
            c1GaugeRectangle3.Border.Color = System.Drawing.Color.FromArgb(120, 140, 160);
            c1GaugeRectangle3.Border.Thickness = 1.2D;
            c1GaugeRectangle3.CenterPointX = 0.45D;
            c1GaugeRectangle3.CornerRadius = 2D;
            c1GaugeRectangle3.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
            c1GaugeRectangle3.Filling.Color = System.Drawing.Color.FromArgb(210, 230, 230);
            c1GaugeRectangle3.Filling.Color2 = System.Drawing.Color.FromArgb(230, 240, 250);
            c1GaugeRectangle3.Gradient.CenterPointX = 0.1D;
            c1GaugeRectangle3.Gradient.CenterPointY = 0.1D;
            c1GaugeRectangle3.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Vertical;
            c1GaugeRectangle3.Gradient.Focus = 0.6D;
            c1GaugeRectangle3.Height = -1.368D;
            c1GaugeRectangle3.HitTestable = false;
            c1GaugeRectangle3.Width = -0.93D;
            C1.Win.C1Gauge.C1GaugeRectangle c1GaugeRectangle4 = new C1.Win.C1Gauge.C1GaugeRectangle();
            c1GaugeRectangle4.Border.Color = System.Drawing.Color.FromArgb(120, 140, 160);
            c1GaugeRectangle4.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            c1GaugeRectangle4.Border.Thickness = 0.7D;
            c1GaugeRectangle4.CenterPointX = 0.452D;
            c1GaugeRectangle4.CornerRadius = 1D;
            c1GaugeRectangle4.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
            c1GaugeRectangle4.Filling.Color = System.Drawing.Color.White;
            c1GaugeRectangle4.Filling.Color2 = System.Drawing.Color.FromArgb(230, 240, 250);
            c1GaugeRectangle4.Gradient.CenterPointX = 0.1D;
            c1GaugeRectangle4.Gradient.CenterPointY = 0.1D;
            c1GaugeRectangle4.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Vertical;
            c1GaugeRectangle4.Gradient.Focus = 0.6D;
            c1GaugeRectangle4.Height = -1.35D;
            c1GaugeRectangle4.HitTestable = false;
            c1GaugeRectangle4.Name = "Face";
            c1GaugeRectangle4.Width = -0.88D;
            C1.Win.C1Gauge.C1GaugeCaption c1GaugeCaption1 = new C1.Win.C1Gauge.C1GaugeCaption();
            c1GaugeCaption1.CenterPointX = 0.47D;
            c1GaugeCaption1.CenterPointY = 1.11D;
            c1GaugeCaption1.Color = System.Drawing.Color.FromArgb(45, 70, 80);
            c1GaugeCaption1.FontSize = 12D;
            c1GaugeCaption1.Name = "UnitCaption";
            c1GaugeCaption1.Text = "Test";
            this.c1LinearGauge1.FaceShapes.AddRange(new C1.Win.C1Gauge.C1GaugeBaseShape[5] { c1GaugeRectangle1, c1GaugeRectangle2, c1GaugeRectangle3, c1GaugeRectangle4, c1GaugeCaption1 });
            this.c1LinearGauge1.IsReversed = true;
            C1.Win.C1Gauge.C1GaugePointer c1GaugePointer1 = new C1.Win.C1Gauge.C1GaugePointer();
            c1GaugePointer1.Filling.Color = System.Drawing.Color.FromArgb(0, 192, 0);
            c1GaugePointer1.FlipShape = true;
            c1GaugePointer1.Length = 40D;
            c1GaugePointer1.Name = "Pointer1";
            c1GaugePointer1.Offset = 35D;
            c1GaugePointer1.ShapeAngle = 180D;
            c1GaugePointer1.ViewTag = 662792544322607899L;
            c1GaugePointer1.Width = 6D;
            C1.Win.C1Gauge.C1GaugePointer c1GaugePointer2 = new C1.Win.C1Gauge.C1GaugePointer();
            c1GaugePointer2.Filling.Color = System.Drawing.Color.FromArgb(0, 192, 192);
            c1GaugePointer2.FlipShape = true;
            c1GaugePointer2.Length = 40D;
            c1GaugePointer2.Name = "Pointer2";
            c1GaugePointer2.Offset = 35D;
            c1GaugePointer2.ShapeAngle = 180D;
            c1GaugePointer2.Value = 10D;
            c1GaugePointer2.ViewTag = 663074019346919761L;
            c1GaugePointer2.Width = 6D;
            this.c1LinearGauge1.MorePointers.AddRange(new C1.Win.C1Gauge.C1GaugePointer[2] { c1GaugePointer1, c1GaugePointer2 });
            this.c1LinearGauge1.Name = "c1LinearGauge1";
            this.c1LinearGauge1.Orientation = C1.Win.C1Gauge.C1GaugeOrientation.Vertical;
            this.c1LinearGauge1.Pointer.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            this.c1LinearGauge1.Pointer.Filling.Color = System.Drawing.Color.FromArgb(3, 50, 60);
            this.c1LinearGauge1.Pointer.FlipShape = true;
            this.c1LinearGauge1.Pointer.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Horizontal;
            this.c1LinearGauge1.Pointer.Length = 40D;
            this.c1LinearGauge1.Pointer.Offset = 35D;
            this.c1LinearGauge1.Pointer.Shadow.Color = System.Drawing.Color.FromArgb(30, 57, 91);
            this.c1LinearGauge1.Pointer.Shadow.Opacity = 0.15D;
            this.c1LinearGauge1.Pointer.Shadow.Visible = true;
            this.c1LinearGauge1.Pointer.ShapeAngle = 180D;
            this.c1LinearGauge1.Pointer.Value = 70D;
            this.c1LinearGauge1.Pointer.Width = 6D;
            this.c1LinearGauge1.Viewport.AspectRatio = 0.3D;
            this.c1LinearGauge1.ViewTag = 650627358688755457L;
            //
            // Gauge8
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.c1Gauge1);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "Gauge8";
            this.Size = new System.Drawing.Size(100, 150);
            ((System.ComponentModel.ISupportInitialize)(this.c1Gauge1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
