/*
 * Shows linear gauge scales with pointers by keeping a hidden C1Gauge inside the control and
 * painting a snapshot image of it in OnPaint. setupGauge copies the control's settings onto the
 * gauge elements: range, pointer looks, mark and label intervals, and unit captions. It finds
 * those elements by index in Gauges and by name in Decorators, FaceShapes and MorePointers, and it
 * runs on load and on every resize. AddScale decides whether the second value goes to the second
 * linear gauge or to an extra pointer on the first. The Value setters change pointer values and
 * invalidate, which causes a fresh snapshot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using WinDashboard.Dashboard;
using Image = System.Drawing.Image;
namespace WinDashboard.UserControls
{
    internal class Gauge5 : TransparentHost
    {
        #region Fields (5)

        /// <summary>
        /// Set by setupGauge to Gauges[0], the first linear gauge, and null until setupGauge has
        /// run.
        /// </summary>
        C1.Win.C1Gauge.C1LinearGauge linearGauge;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// It is hidden (Visible is false) and docked to fill the control, so only its rendered
        /// image reaches the screen, through OnPaint.
        /// </summary>
        internal C1.Win.C1Gauge.C1Gauge c1Gauge1;
        private C1.Win.C1Gauge.C1LinearGauge c1LinearGauge1;
        private C1.Win.C1Gauge.C1LinearGauge c1LinearGauge2;

        #endregion Fields

        #region Constructors (1)

        public Gauge5()
        {
            InitializeComponent();
        }

        #endregion Constructors

        protected override void Dispose(bool disposing)
        {
            // Disposes components only on a Dispose() call; base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Properties (3)

        // Wert des Gauge-Controls
        internal double Value
        {
            // Reads the main pointer of Gauges[0]; the index follows the order in which
            // InitializeComponent adds the two linear gauges.
            get
            {
                return ((C1.Win.C1Gauge.C1LinearGauge)c1Gauge1.Gauges[0]).Value;
            }
            set
            {
                ((C1.Win.C1Gauge.C1LinearGauge)c1Gauge1.Gauges[0]).Value = value;
                // The hosted gauge is hidden, so a new value appears only after this control
                // repaints its snapshot.
                this.Invalidate();
            }
        }

        internal double Value1
        {
            get
            {
                // With AddScale the second value is the main pointer of the second linear gauge,
                // which has its own range CalcMinValue2 to CalcMaxValue2. Otherwise it is the
                // extra pointer named Pointer1 on the first gauge.
                if (AddScale)
                    return ((C1.Win.C1Gauge.C1LinearGauge)c1Gauge1.Gauges[1]).Value;
                else
                    return ((C1.Win.C1Gauge.C1LinearGauge)c1Gauge1.Gauges[0]).MorePointers["Pointer1"].Value;
            }
            set
            {
                if (AddScale)
                    ((C1.Win.C1Gauge.C1LinearGauge)c1Gauge1.Gauges[1]).Value = value;
                else
                    ((C1.Win.C1Gauge.C1LinearGauge)c1Gauge1.Gauges[0]).MorePointers["Pointer1"].Value = value;
                this.Invalidate();
            }
        }

        internal double Value2
        {
            get
            {
                // setupGauge styles Pointer2 only when AddScale is false.
                return ((C1.Win.C1Gauge.C1LinearGauge)c1Gauge1.Gauges[0]).MorePointers["Pointer2"].Value;
            }
            set
            {
                ((C1.Win.C1Gauge.C1LinearGauge)c1Gauge1.Gauges[0]).MorePointers["Pointer2"].Value = value;
                this.Invalidate();
            }
        }

        #endregion Properties

        #region Event Handlers (5)

        //presets and update
        protected override void OnLoad(EventArgs e)
        {
            // Runs before base.OnLoad, so the gauge is configured before any Load handlers see the
            // control.
            setupGauge();

            base.OnLoad(e);
        }


        /// <summary>
        /// Pushes the current settings onto the gauge and is internal, so callers can reapply it
        /// after changing settings. The whole body sits in a try with an empty catch: if a lookup
        /// or cast yields null and a member access throws, the remaining steps are skipped without
        /// notice and the earlier ones stay applied.
        /// </summary>
        internal void setupGauge()
        {
            try
            {
                // Setze die Größe
                c1Gauge1.Left = 0;
                c1Gauge1.Top = 0;
                // Repeats the fill layout explicitly, so each resize, through OnResize, leaves the
                // gauge at the control's full size.
                c1Gauge1.Width = this.Width;
                c1Gauge1.Height = this.Height;

                linearGauge = c1Gauge1.Gauges[0] as C1.Win.C1Gauge.C1LinearGauge;

                // Setze Minimum und Maximum-Wert
                linearGauge.Minimum = CalcMinValue;
                linearGauge.Maximum = CalcMaxValue;

                // Verschiebbare Skala aktivieren
                linearGauge.SlidingScale = true;

                // Keine Animation des Zeigers bei der Änderung
                linearGauge.Pointer.SweepTime = 0;
                linearGauge.Pointer.Filling.Color = PointerColor;
                linearGauge.Pointer.Shape = ToC1Shape(PointerShape);
                linearGauge.Pointer.Length = PointerLength;
                C1.Win.C1Gauge.C1GaugePointer p1;
                // With AddScale the second pointer is the second gauge's main pointer and is
                // always made visible. Otherwise it is Pointer1 and PointerVisible1 decides. If
                // the as cast gives null, the null check skips the styling.
                if (AddScale)
                    p1 = ((C1.Win.C1Gauge.C1LinearGauge)c1Gauge1.Gauges[1]).Pointer;
                else
                    p1 = linearGauge.MorePointers["Pointer1"] as C1.Win.C1Gauge.C1GaugePointer;
                if (p1 != null)
                {
                    p1.SweepTime = 0;
                    p1.Filling.Color = PointerColor1;
                    p1.Shape = ToC1Shape(PointerShape1);
                    p1.Length = PointerLength1;
                    if (AddScale)
                        p1.Visible = true;
                    else
                        p1.Visible = PointerVisible1;
                }

                // Pointer2 is styled only for a single scale; with AddScale its settings are left
                // as they were.
                if (!AddScale)
                {
                    C1.Win.C1Gauge.C1GaugePointer p2 = linearGauge.MorePointers["Pointer2"] as C1.Win.C1Gauge.C1GaugePointer;
                    if (p2 != null)
                    {
                        p2.SweepTime = 0;
                        p2.Filling.Color = PointerColor2;
                        p2.Shape = ToC1Shape(PointerShape2);
                        p2.Length = PointerLength2;
                        if (!AddScale)
                            p2.Visible = PointerVisible2;
                        else
                            p2.Visible = false;
                    }
                }

                // Setze Scaleninterval Labels
                (linearGauge.Decorators["Labels"] as C1.Win.C1Gauge.C1GaugeLabels).Interval = IntervalLabel;
                // The names Labels, Marks1 and Marks2 come from InitializeComponent; renaming them
                // there makes these lookups fail, and the empty catch hides the failure.
                C1.Win.C1Gauge.C1GaugeLabels labels = linearGauge.Decorators["Labels"] as C1.Win.C1Gauge.C1GaugeLabels;
                labels.Color = LabelColor;
                labels.FontSize = FontSize;
                labels.Format = LabelFormat;

                // Setze Scaleninterval Marks1 + 2
                (linearGauge.Decorators["Marks1"] as C1.Win.C1Gauge.C1GaugeMarks).Interval = IntervalMarks1;
                (linearGauge.Decorators["Marks1"] as C1.Win.C1Gauge.C1GaugeMarks).Filling.Color = Marks1Color;
                (linearGauge.Decorators["Marks2"] as C1.Win.C1Gauge.C1GaugeMarks).Interval = IntervalMarks2;
                (linearGauge.Decorators["Marks2"] as C1.Win.C1Gauge.C1GaugeMarks).Filling.Color = Marks2Color;

                // The second gauge gets its own range, marks, labels and both unit captions.
                // Without AddScale only the first gauge's UnitCaption text is written.
                if (AddScale)
                {
                    C1.Win.C1Gauge.C1LinearGauge linearGauge2 = c1Gauge1.Gauges[1] as C1.Win.C1Gauge.C1LinearGauge;
                    linearGauge2.Minimum = CalcMinValue2;
                    linearGauge2.Maximum = CalcMaxValue2;
                    
                    C1.Win.C1Gauge.C1GaugeMarks markers3 = linearGauge2.Decorators["Marks3"] as C1.Win.C1Gauge.C1GaugeMarks;
                    markers3.Interval = IntervalMarks1_2;
                    markers3.Filling.Color = Marks1_2Color;
                    C1.Win.C1Gauge.C1GaugeMarks markers4 = linearGauge2.Decorators["Marks4"] as C1.Win.C1Gauge.C1GaugeMarks;
                    markers4.Interval = IntervalMarks2_2;
                    markers4.Filling.Color = Marks2_2Color;

                    C1.Win.C1Gauge.C1GaugeLabels labels2 = linearGauge2.Decorators["Labels2"] as C1.Win.C1Gauge.C1GaugeLabels;
                    labels2.Interval = IntervalLabel2;
                    labels2.FontSize = Font_2Size;
                    labels2.Format = LabelFormat2;
                    labels2.Color = Label_2Color;

                    (linearGauge2.FaceShapes["UnitCaption"] as C1.Win.C1Gauge.C1GaugeCaption).Text = UnitCaption;
                    (linearGauge2.FaceShapes["UnitCaption2"] as C1.Win.C1Gauge.C1GaugeCaption).Text = UnitCaption2;
                }
                else
                    (linearGauge.FaceShapes["UnitCaption"] as C1.Win.C1Gauge.C1GaugeCaption).Text = UnitCaption;
            }
            catch { }
        }

        /// <summary>
        /// Passes the gauge's mouse event to this control's OnMouseDown. The gauge fills the
        /// control from (0,0), so its coordinates need no conversion.
        /// </summary>
        private void c1Gauge1_MouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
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

        protected override void OnResize(EventArgs e)
        {
            // Reapplies all settings, including the gauge size, before base.OnResize raises
            // Resize.
            setupGauge();
            base.OnResize(e);
        }

        protected override void OnMove(EventArgs e)
        {
            // Clears DoRecreateHandle before base.OnMove; unlike a resize, a move does not rerun
            // setupGauge.
            DoRecreateHandle = false;
            base.OnMove(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The snapshot is 2 pixels smaller than the control and is drawn at (1,1), one pixel
            // smaller again, which leaves room for the edit frame. For a 300x100 control the image
            // is 298x98 and fills 297x97 pixels from (1,1).
            Image image = c1Gauge1.GetImage(this.Width - 2, this.Height - 2);
            g.DrawImage(image, 1, 1, image.Width - 1, image.Height - 1);
            // Disposed right after drawing, because a new image is created on every paint.
            image.Dispose();

            if (Global.IsEditMode)
            {
                using (Pen p = new Pen(System.Drawing.Color.LightGreen))
                {
                    // A thick solid green frame marks a control that belongs to a multi-control or
                    // group selection; every other case in edit mode gets a thin dotted gray
                    // frame.
                    if (GroupSelected && (Global.SelectedControls.Count > 1 || Global.selectionType == HelperControls.Enums.SelectionType.Group))
                    {
                        p.DashStyle = DashStyle.Solid;
                        p.Width = 3.0f;
                    }
                    else
                    {
                        p.Color = System.Drawing.Color.Gray;
                        p.DashStyle = DashStyle.Dot;
                        p.Width = 1.0f;
                    }
                    // Width-1 and Height-1 keep the right and bottom edges of the frame inside the
                    // client area.
                    g.DrawRectangle(p, 0, 0, this.Width - 1, this.Height - 1);
                }
            }
            base.OnPaint(e);
        }

        #endregion Event Handlers

        #region Component Designer generated code

        /// <summary>
        /// Gauges are added in order, so c1LinearGauge1 is index 0 and c1LinearGauge2 is index 1.
        /// Names such as Marks1, Labels2 and UnitCaption2 are the keys setupGauge looks up. Both
        /// gauges share axis geometry, while the second gauge's decorators and pointer use larger
        /// Location and Offset values than the first's.
        /// </summary>
        private void InitializeComponent()
        {
            C1.Win.C1Gauge.C1GaugeSegment c1GaugeSegment1 = new C1.Win.C1Gauge.C1GaugeSegment();
            C1.Win.C1Gauge.C1GaugeRange c1GaugeRange1 = new C1.Win.C1Gauge.C1GaugeRange();
            C1.Win.C1Gauge.C1GaugeMarks c1GaugeMarks1 = new C1.Win.C1Gauge.C1GaugeMarks();
            C1.Win.C1Gauge.C1GaugeMarks c1GaugeMarks2 = new C1.Win.C1Gauge.C1GaugeMarks();
            C1.Win.C1Gauge.C1GaugeLabels c1GaugeLabels1 = new C1.Win.C1Gauge.C1GaugeLabels();
            C1.Win.C1Gauge.C1GaugeRectangle c1GaugeRectangle1 = new C1.Win.C1Gauge.C1GaugeRectangle();
            C1.Win.C1Gauge.C1GaugeRectangle c1GaugeRectangle2 = new C1.Win.C1Gauge.C1GaugeRectangle();
            C1.Win.C1Gauge.C1GaugeRectangle c1GaugeRectangle3 = new C1.Win.C1Gauge.C1GaugeRectangle();
            C1.Win.C1Gauge.C1GaugeRectangle c1GaugeRectangle4 = new C1.Win.C1Gauge.C1GaugeRectangle();
            C1.Win.C1Gauge.C1GaugeCaption c1GaugeCaption1 = new C1.Win.C1Gauge.C1GaugeCaption();
            C1.Win.C1Gauge.C1GaugeSegment c1GaugeSegment2 = new C1.Win.C1Gauge.C1GaugeSegment();
            C1.Win.C1Gauge.C1GaugeRange c1GaugeRange2 = new C1.Win.C1Gauge.C1GaugeRange();
            C1.Win.C1Gauge.C1GaugeMarks c1GaugeMarks3 = new C1.Win.C1Gauge.C1GaugeMarks();
            C1.Win.C1Gauge.C1GaugeMarks c1GaugeMarks4 = new C1.Win.C1Gauge.C1GaugeMarks();
            C1.Win.C1Gauge.C1GaugeLabels c1GaugeLabels2 = new C1.Win.C1Gauge.C1GaugeLabels();
            C1.Win.C1Gauge.C1GaugeRectangle c1GaugeRectangle5 = new C1.Win.C1Gauge.C1GaugeRectangle();
            C1.Win.C1Gauge.C1GaugeRectangle c1GaugeRectangle6 = new C1.Win.C1Gauge.C1GaugeRectangle();
            C1.Win.C1Gauge.C1GaugeRectangle c1GaugeRectangle7 = new C1.Win.C1Gauge.C1GaugeRectangle();
            C1.Win.C1Gauge.C1GaugeRectangle c1GaugeRectangle8 = new C1.Win.C1Gauge.C1GaugeRectangle();
            C1.Win.C1Gauge.C1GaugeCaption c1GaugeCaption2 = new C1.Win.C1Gauge.C1GaugeCaption();
            C1.Win.C1Gauge.C1GaugeCaption c1GaugeCaption3 = new C1.Win.C1Gauge.C1GaugeCaption();
            this.c1Gauge1 = new C1.Win.C1Gauge.C1Gauge();
            this.c1LinearGauge1 = new C1.Win.C1Gauge.C1LinearGauge();
            this.c1LinearGauge2 = new C1.Win.C1Gauge.C1LinearGauge();
            ((System.ComponentModel.ISupportInitialize)(this.c1Gauge1)).BeginInit();
            this.SuspendLayout();
            // 
            // c1Gauge1
            // 
            this.c1Gauge1.BackColor = System.Drawing.Color.Transparent;
            this.c1Gauge1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1Gauge1.Gauges.AddRange(new C1.Win.C1Gauge.C1GaugeBase[] {
            this.c1LinearGauge1,
            this.c1LinearGauge2});
            this.c1Gauge1.Location = new System.Drawing.Point(0, 0);
            this.c1Gauge1.Name = "c1Gauge1";
            this.c1Gauge1.Size = new System.Drawing.Size(300, 100);
            this.c1Gauge1.TabIndex = 1;
            this.c1Gauge1.ViewTag = ((long)(636268669229092144));
            this.c1Gauge1.Visible = false;
            this.c1Gauge1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c1Gauge1_MouseDown);
            this.c1Gauge1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.c1Gauge1_MouseMove);
            this.c1Gauge1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.c1Gauge1_MouseUp);
            // 
            // c1LinearGauge1
            // 
            this.c1LinearGauge1.AxisLength = 0.84;
            this.c1LinearGauge1.AxisStart = 0.08;
            this.c1LinearGauge1.BaseFactor = 0.95;
            this.c1LinearGauge1.BaseOrigin = 0.02;
            c1GaugeSegment1.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            c1GaugeSegment1.Clippings.AddRange(new C1.Win.C1Gauge.C1GaugeClipping[] {
            new C1.Win.C1Gauge.C1GaugeClipping("Face", C1.Win.C1Gauge.C1GaugeClipOperation.Intersect, 0.98)});
            c1GaugeSegment1.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
            c1GaugeSegment1.Filling.Color = System.Drawing.Color.White;
            c1GaugeSegment1.Filling.Color2 = System.Drawing.Color.White;
            c1GaugeSegment1.Filling.Opacity = 0.2;
            c1GaugeSegment1.Filling.Opacity2 = 0.8;
            c1GaugeSegment1.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Vertical;
            c1GaugeSegment1.HitTestable = false;
            c1GaugeSegment1.InnerRadius = 410;
            c1GaugeSegment1.OuterRadius = 350;
            c1GaugeSegment1.SweepAngle = 220;
            c1GaugeSegment1.Visible = false;
            this.c1LinearGauge1.CoverShapes.AddRange(new C1.Win.C1Gauge.C1GaugeBaseShape[] {
            c1GaugeSegment1});
            c1GaugeRange1.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            c1GaugeRange1.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
            c1GaugeRange1.Filling.Color = System.Drawing.Color.FromArgb(200, 230, 240);
            c1GaugeRange1.Filling.Color2 = System.Drawing.Color.FromArgb(200, 230, 240);
            c1GaugeRange1.Filling.Opacity = 0.15;
            c1GaugeRange1.Filling.Opacity2 = 0.7;
            c1GaugeRange1.Location = 37;
            c1GaugeRange1.ViewTag = ((long)(676196548965867828));
            c1GaugeMarks1.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            c1GaugeMarks1.Filling.Color = System.Drawing.Color.FromArgb(45, 70, 80);
            c1GaugeMarks1.Interval = 20;
            c1GaugeMarks1.Length = 15;
            c1GaugeMarks1.Location = 35;
            c1GaugeMarks1.Name = "Marks1";
            c1GaugeMarks1.ViewTag = ((long)(676478023942598326));
            c1GaugeMarks1.Width = 1.5;
            c1GaugeMarks2.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            c1GaugeMarks2.Filling.Color = System.Drawing.Color.FromArgb(45, 70, 80);
            c1GaugeMarks2.Filling.Opacity = 0.6;
            c1GaugeMarks2.Interval = 2;
            c1GaugeMarks2.Length = 10;
            c1GaugeMarks2.Location = 37;
            c1GaugeMarks2.Name = "Marks2";
            c1GaugeMarks2.ViewTag = ((long)(676759498919328984));
            c1GaugeMarks2.Width = 1;
            c1GaugeLabels1.Color = System.Drawing.Color.FromArgb(3, 50, 60);
            c1GaugeLabels1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            c1GaugeLabels1.FontSize = 12;
            c1GaugeLabels1.Interval = 20;
            c1GaugeLabels1.Location = 22;
            c1GaugeLabels1.Name = "Labels";
            c1GaugeLabels1.ViewTag = ((long)(677040973896039640));
            this.c1LinearGauge1.Decorators.AddRange(new C1.Win.C1Gauge.C1GaugeDecorator[] {
            c1GaugeRange1,
            c1GaugeMarks1,
            c1GaugeMarks2,
            c1GaugeLabels1});
            c1GaugeRectangle1.Border.Color = System.Drawing.Color.FromArgb(120, 140, 160);
            c1GaugeRectangle1.Border.Thickness = 0.9;
            c1GaugeRectangle1.CenterPointX = 0.502;
            c1GaugeRectangle1.CornerRadius = 3;
            c1GaugeRectangle1.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
            c1GaugeRectangle1.Filling.Color = System.Drawing.Color.FromArgb(180, 200, 220);
            c1GaugeRectangle1.Filling.Color2 = System.Drawing.Color.FromArgb(230, 240, 250);
            c1GaugeRectangle1.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Horizontal;
            c1GaugeRectangle1.Height = -0.86;
            c1GaugeRectangle1.HitTestable = false;
            c1GaugeRectangle1.Width = -1.17;
            c1GaugeRectangle2.Border.Color = System.Drawing.Color.FromArgb(120, 140, 160);
            c1GaugeRectangle2.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            c1GaugeRectangle2.Border.Thickness = 1;
            c1GaugeRectangle2.CenterPointX = 0.502;
            c1GaugeRectangle2.CornerRadius = 3;
            c1GaugeRectangle2.Filling.Color = System.Drawing.Color.FromArgb(120, 140, 160);
            c1GaugeRectangle2.Filling.Color2 = System.Drawing.Color.FromArgb(120, 140, 160);
            c1GaugeRectangle2.Filling.Opacity = 0.3;
            c1GaugeRectangle2.Filling.Opacity2 = 0.3;
            c1GaugeRectangle2.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Vertical;
            c1GaugeRectangle2.Height = -0.81;
            c1GaugeRectangle2.HitTestable = false;
            c1GaugeRectangle2.Width = -1.155;
            c1GaugeRectangle3.Border.Color = System.Drawing.Color.FromArgb(120, 140, 160);
            c1GaugeRectangle3.Border.Thickness = 1.1;
            c1GaugeRectangle3.CenterPointX = 0.502;
            c1GaugeRectangle3.CornerRadius = 2;
            c1GaugeRectangle3.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
            c1GaugeRectangle3.Filling.Color = System.Drawing.Color.FromArgb(210, 230, 230);
            c1GaugeRectangle3.Filling.Color2 = System.Drawing.Color.FromArgb(230, 240, 250);
            c1GaugeRectangle3.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Horizontal;
            c1GaugeRectangle3.Gradient.Focus = 0.6;
            c1GaugeRectangle3.Height = -0.76;
            c1GaugeRectangle3.HitTestable = false;
            c1GaugeRectangle3.Width = -1.142;
            c1GaugeRectangle4.Border.Color = System.Drawing.Color.FromArgb(120, 140, 160);
            c1GaugeRectangle4.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            c1GaugeRectangle4.Border.Thickness = 0.7;
            c1GaugeRectangle4.CenterPointX = 0.502;
            c1GaugeRectangle4.CenterPointY = 0.507;
            c1GaugeRectangle4.CornerRadius = 1;
            c1GaugeRectangle4.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
            c1GaugeRectangle4.Filling.Color = System.Drawing.Color.White;
            c1GaugeRectangle4.Filling.Color2 = System.Drawing.Color.FromArgb(230, 240, 250);
            c1GaugeRectangle4.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Horizontal;
            c1GaugeRectangle4.Gradient.Focus = 0.6;
            c1GaugeRectangle4.Height = -0.725;
            c1GaugeRectangle4.HitTestable = false;
            c1GaugeRectangle4.Width = -1.127;
            c1GaugeCaption1.Alignment = System.Drawing.StringAlignment.Near;
            c1GaugeCaption1.CenterPointX = 0.95;
            c1GaugeCaption1.Color = System.Drawing.Color.FromArgb(45, 70, 80);
            c1GaugeCaption1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            c1GaugeCaption1.FontSize = 12;
            c1GaugeCaption1.Name = "UnitCaption";
            c1GaugeCaption1.NoClip = false;
            c1GaugeCaption1.Text = "Test";
            this.c1LinearGauge1.FaceShapes.AddRange(new C1.Win.C1Gauge.C1GaugeBaseShape[] {
            c1GaugeRectangle1,
            c1GaugeRectangle2,
            c1GaugeRectangle3,
            c1GaugeRectangle4,
            c1GaugeCaption1});
            this.c1LinearGauge1.Name = "c1LinearGauge1";
            this.c1LinearGauge1.Pointer.Alignment = C1.Win.C1Gauge.C1GaugeAlignment.In;
            this.c1LinearGauge1.Pointer.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            this.c1LinearGauge1.Pointer.Filling.Color = System.Drawing.Color.FromArgb(3, 50, 60);
            this.c1LinearGauge1.Pointer.FlipShape = true;
            this.c1LinearGauge1.Pointer.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Horizontal;
            this.c1LinearGauge1.Pointer.Length = 25;
            this.c1LinearGauge1.Pointer.Offset = 47;
            this.c1LinearGauge1.Pointer.Shadow.Color = System.Drawing.Color.FromArgb(30, 57, 91);
            this.c1LinearGauge1.Pointer.Shadow.Opacity = 0.15;
            this.c1LinearGauge1.Pointer.Shadow.Visible = true;
            this.c1LinearGauge1.Pointer.Value = 50;
            this.c1LinearGauge1.Pointer.Width = 3.5;
            this.c1LinearGauge1.Viewport.AspectRatio = 3;
            this.c1LinearGauge1.ViewTag = ((long)(675070649058825085));
            // 
            // c1LinearGauge2
            // 
            this.c1LinearGauge2.AxisLength = 0.84;
            this.c1LinearGauge2.AxisStart = 0.08;
            this.c1LinearGauge2.BaseFactor = 0.95;
            this.c1LinearGauge2.BaseOrigin = 0.02;
            c1GaugeSegment2.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            c1GaugeSegment2.Clippings.AddRange(new C1.Win.C1Gauge.C1GaugeClipping[] {
            new C1.Win.C1Gauge.C1GaugeClipping("Face", C1.Win.C1Gauge.C1GaugeClipOperation.Intersect, 0.98)});
            c1GaugeSegment2.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
            c1GaugeSegment2.Filling.Color = System.Drawing.Color.White;
            c1GaugeSegment2.Filling.Color2 = System.Drawing.Color.White;
            c1GaugeSegment2.Filling.Opacity = 0.2;
            c1GaugeSegment2.Filling.Opacity2 = 0.8;
            c1GaugeSegment2.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Vertical;
            c1GaugeSegment2.HitTestable = false;
            c1GaugeSegment2.InnerRadius = 410;
            c1GaugeSegment2.OuterRadius = 350;
            c1GaugeSegment2.SweepAngle = 220;
            c1GaugeSegment2.Visible = false;
            this.c1LinearGauge2.CoverShapes.AddRange(new C1.Win.C1Gauge.C1GaugeBaseShape[] {
            c1GaugeSegment2});
            c1GaugeRange2.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            c1GaugeRange2.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
            c1GaugeRange2.Filling.Color = System.Drawing.Color.Bisque;
            c1GaugeRange2.Filling.Color2 = System.Drawing.Color.Bisque;
            c1GaugeRange2.Filling.Opacity = 0.15;
            c1GaugeRange2.Filling.Opacity2 = 0.5;
            c1GaugeRange2.Location = 64;
            c1GaugeRange2.ViewTag = ((long)(680474018581844860));
            c1GaugeMarks3.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            c1GaugeMarks3.Filling.Color = System.Drawing.Color.DarkOrange;
            c1GaugeMarks3.Interval = 20;
            c1GaugeMarks3.Length = 15;
            c1GaugeMarks3.Location = 66;
            c1GaugeMarks3.Name = "Marks3";
            c1GaugeMarks3.SequenceNo = 1;
            c1GaugeMarks3.ViewTag = ((long)(680755493558555516));
            c1GaugeMarks3.Width = 1.5;
            c1GaugeMarks4.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            c1GaugeMarks4.Filling.Color = System.Drawing.Color.DarkOrange;
            c1GaugeMarks4.Filling.Opacity = 0.6;
            c1GaugeMarks4.Interval = 2;
            c1GaugeMarks4.Length = 10;
            c1GaugeMarks4.Location = 64;
            c1GaugeMarks4.Name = "Marks4";
            c1GaugeMarks4.SequenceNo = 1;
            c1GaugeMarks4.ViewTag = ((long)(681036968535266172));
            c1GaugeMarks4.Width = 1;
            c1GaugeLabels2.Color = System.Drawing.Color.DarkOrange;
            c1GaugeLabels2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            c1GaugeLabels2.FontSize = 12;
            c1GaugeLabels2.Interval = 20;
            c1GaugeLabels2.Location = 83;
            c1GaugeLabels2.Name = "Labels2";
            c1GaugeLabels2.SequenceNo = 1;
            c1GaugeLabels2.ViewTag = ((long)(681318443511976828));
            this.c1LinearGauge2.Decorators.AddRange(new C1.Win.C1Gauge.C1GaugeDecorator[] {
            c1GaugeRange2,
            c1GaugeMarks3,
            c1GaugeMarks4,
            c1GaugeLabels2});
            c1GaugeRectangle5.Border.Color = System.Drawing.Color.FromArgb(120, 140, 160);
            c1GaugeRectangle5.Border.Thickness = 0.9;
            c1GaugeRectangle5.CenterPointX = 0.502;
            c1GaugeRectangle5.CornerRadius = 3;
            c1GaugeRectangle5.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
            c1GaugeRectangle5.Filling.Color = System.Drawing.Color.FromArgb(180, 200, 220);
            c1GaugeRectangle5.Filling.Color2 = System.Drawing.Color.FromArgb(230, 240, 250);
            c1GaugeRectangle5.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Horizontal;
            c1GaugeRectangle5.Height = -0.86;
            c1GaugeRectangle5.HitTestable = false;
            c1GaugeRectangle5.Width = -1.17;
            c1GaugeRectangle6.Border.Color = System.Drawing.Color.FromArgb(120, 140, 160);
            c1GaugeRectangle6.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            c1GaugeRectangle6.Border.Thickness = 1;
            c1GaugeRectangle6.CenterPointX = 0.502;
            c1GaugeRectangle6.CornerRadius = 3;
            c1GaugeRectangle6.Filling.Color = System.Drawing.Color.FromArgb(120, 140, 160);
            c1GaugeRectangle6.Filling.Color2 = System.Drawing.Color.FromArgb(120, 140, 160);
            c1GaugeRectangle6.Filling.Opacity = 0.3;
            c1GaugeRectangle6.Filling.Opacity2 = 0.3;
            c1GaugeRectangle6.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Vertical;
            c1GaugeRectangle6.Height = -0.81;
            c1GaugeRectangle6.HitTestable = false;
            c1GaugeRectangle6.Width = -1.155;
            c1GaugeRectangle7.Border.Color = System.Drawing.Color.FromArgb(120, 140, 160);
            c1GaugeRectangle7.Border.Thickness = 1.1;
            c1GaugeRectangle7.CenterPointX = 0.502;
            c1GaugeRectangle7.CornerRadius = 2;
            c1GaugeRectangle7.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
            c1GaugeRectangle7.Filling.Color = System.Drawing.Color.FromArgb(210, 230, 230);
            c1GaugeRectangle7.Filling.Color2 = System.Drawing.Color.FromArgb(230, 240, 250);
            c1GaugeRectangle7.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Horizontal;
            c1GaugeRectangle7.Gradient.Focus = 0.6;
            c1GaugeRectangle7.Height = -0.76;
            c1GaugeRectangle7.HitTestable = false;
            c1GaugeRectangle7.Width = -1.142;
            c1GaugeRectangle8.Border.Color = System.Drawing.Color.FromArgb(120, 140, 160);
            c1GaugeRectangle8.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            c1GaugeRectangle8.Border.Thickness = 0.7;
            c1GaugeRectangle8.CenterPointX = 0.502;
            c1GaugeRectangle8.CenterPointY = 0.507;
            c1GaugeRectangle8.CornerRadius = 1;
            c1GaugeRectangle8.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.Gradient;
            c1GaugeRectangle8.Filling.Color = System.Drawing.Color.White;
            c1GaugeRectangle8.Filling.Color2 = System.Drawing.Color.FromArgb(230, 240, 250);
            c1GaugeRectangle8.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Horizontal;
            c1GaugeRectangle8.Gradient.Focus = 0.6;
            c1GaugeRectangle8.Height = -0.725;
            c1GaugeRectangle8.HitTestable = false;
            c1GaugeRectangle8.Width = -1.127;
            c1GaugeCaption2.Alignment = System.Drawing.StringAlignment.Near;
            c1GaugeCaption2.CenterPointX = 0.95;
            c1GaugeCaption2.Color = System.Drawing.Color.FromArgb(45, 70, 80);
            c1GaugeCaption2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            c1GaugeCaption2.FontSize = 12;
            c1GaugeCaption2.Name = "UnitCaption";
            c1GaugeCaption2.NoClip = false;
            c1GaugeCaption2.Text = "Test";
            c1GaugeCaption3.Alignment = System.Drawing.StringAlignment.Near;
            c1GaugeCaption3.CenterPointX = 0.05;
            c1GaugeCaption3.CenterPointY = 0.53;
            c1GaugeCaption3.Color = System.Drawing.Color.DarkOrange;
            c1GaugeCaption3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            c1GaugeCaption3.FontSize = 12;
            c1GaugeCaption3.Name = "UnitCaption2";
            c1GaugeCaption3.NoClip = false;
            c1GaugeCaption3.Text = "Test";
            this.c1LinearGauge2.FaceShapes.AddRange(new C1.Win.C1Gauge.C1GaugeBaseShape[] {
            c1GaugeRectangle5,
            c1GaugeRectangle6,
            c1GaugeRectangle7,
            c1GaugeRectangle8,
            c1GaugeCaption2,
            c1GaugeCaption3});
            this.c1LinearGauge2.Name = "c1LinearGauge2";
            this.c1LinearGauge2.Pointer.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
            this.c1LinearGauge2.Pointer.Filling.Color = System.Drawing.Color.LightGreen;
            this.c1LinearGauge2.Pointer.Gradient.Direction = C1.Win.C1Gauge.C1GaugeGradientDirection.Horizontal;
            this.c1LinearGauge2.Pointer.Length = 25;
            this.c1LinearGauge2.Pointer.Offset = 55;
            this.c1LinearGauge2.Pointer.Shadow.Color = System.Drawing.Color.FromArgb(30, 57, 91);
            this.c1LinearGauge2.Pointer.Shadow.Opacity = 0.15;
            this.c1LinearGauge2.Pointer.Shadow.Visible = true;
            this.c1LinearGauge2.Pointer.Value = 50;
            this.c1LinearGauge2.Pointer.Width = 3.5;
            this.c1LinearGauge2.Viewport.AspectRatio = 3;
            this.c1LinearGauge2.ViewTag = ((long)(678222218768049621));
            // 
            // Gauge5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.c1Gauge1);
            this.Name = "Gauge5";
            this.Size = new System.Drawing.Size(300, 100);
            ((System.ComponentModel.ISupportInitialize)(this.c1Gauge1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
