/*
 * Provides a WinForms user control that hosts a hidden C1 gauge and other children, and can show
 * itself as a see-through layered window over its parent. Derived gauges call HostGauge or
 * HostRadialGauge. setupGauge then copies the stored scale, pointer, label and caption properties
 * onto the hidden gauge on load and on resize, and OnPaint draws that gauge as an image plus an
 * edit-mode frame. TurnOnTransparency switches to a layered window. Below OS version 6.3 it
 * detaches into an owned popup that follows its ancestors through their events and keeps its own
 * position and size in _x, _y, _width and _height; from 6.3 on it stays a child with the layered
 * style. UpdateLayeredWindow prints the visible children into _bitmap, crops them into _foreBmp to
 * the part the ancestors leave visible, and hands that to the window with per-pixel alpha, while
 * _innerVisible records whether the layered window is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Security.Permissions;

using WinDashboard.Dashboard;
using Enums = WinDashboard.Dashboard.Enums;

namespace WinDashboard.UserControls
{
    internal class TransparentHost : UserControl
    {
        #region Initialization

        /// <summary>
        /// Parent captured by TurnOnTransparency; in popup mode, after Parent is set to null, it
        /// remains the reference for position, owner handle, visibility and focus.
        /// </summary>
        private Control _hostParent;
        /// <summary>
        /// Outermost Form above the control, found by TurnOnTransparency. It is non-null exactly
        /// when TransparentMode is on, and its TopMost decides the popup's z-order styles.
        /// </summary>
        private Form _ownerForm;
        /// <summary>
        /// Full rendering of the visible children, _width by _height, in premultiplied ARGB;
        /// created on demand by UpdateLayeredWindow and disposed by ClearBitmaps.
        /// </summary>
        private Bitmap _bitmap;
        /// <summary>
        /// Copy of _bitmap holding only the part inside _foreClip with the rest cleared; this is
        /// the image handed to the layered window.
        /// </summary>
        private Bitmap _foreBmp;
        /// <summary>
        /// Clip last copied into _foreBmp, relative to the control; reset to Empty after a
        /// re-render so the copy is rebuilt.
        /// </summary>
        private System.Drawing.Rectangle _foreClip;
        /// <summary>
        /// Size in transparent mode: taken from Width and Height when transparency is switched on,
        /// then changed only through HostSize. It sizes both bitmaps and the layered update.
        /// </summary>
        private int _width;
        private int _height;
        /// <summary>
        /// Popup position in the host parent's client coordinates, converted with PointToScreen;
        /// used instead of Location once Parent is null.
        /// </summary>
        private int _x;
        private int _y;
        /// <summary>
        /// Whether the layered window is currently shown. Only UpdateVisible changes it, and
        /// WM_PAINT handling and the popup's z-order calls act only while it is set.
        /// </summary>
        private bool _innerVisible;
        private IContainer components;

        /// <summary>
        /// Chooses between the two transparent modes: true selects the layered child window, false
        /// the owned popup.
        /// </summary>
        public static readonly bool IsWindows8 = false;

        static TransparentHost()
        {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform == PlatformID.Win32NT)
            {
                // True when the reported version compares at or above 6.3; a version such as
                // 6.2.9200 compares below and leaves it false, as does any non-NT platform.
                IsWindows8 = os.Version.CompareTo(new Version("6.3")) >= 0;
            }
        }

        public TransparentHost()
        {
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }

        public double MinValue { get; set; }

        public double MaxValue { get; set; }

        /// <summary>
        /// CalcMinValue and CalcMaxValue, not MinValue and MaxValue, become the main scale's
        /// Minimum and Maximum in ApplyScaleSettings; the same holds for the "2" pair on the second
        /// scale.
        /// </summary>
        public double CalcMinValue { get; set; }

        public double CalcMaxValue { get; set; }

        public string LabelFormat { get; set; }

        public string UnitCaption { get; set; }

        private double _intervalLabel;

        public double IntervalLabel
        {
            get { return _intervalLabel; }
            set { _intervalLabel = value; }
        }

        private double _intervalMarks1;

        public double IntervalMarks1
        {
            get { return _intervalMarks1; }
            set { _intervalMarks1 = value; }
        }

        private double _intervalMarks2;

        public double IntervalMarks2
        {
            get { return _intervalMarks2; }
            set { _intervalMarks2 = value; }
        }

        private double _range1From;

        public double Range1From
        {
            get { return _range1From; }
            set { _range1From = value; }
        }

        private double _range2From;

        public double Range2From
        {
            get { return _range2From; }
            set { _range2From = value; }
        }

        private double _range3From;

        public double Range3From
        {
            get { return _range3From; }
            set { _range3From = value; }
        }

        private Color _pointerColor;

        public Color PointerColor
        {
            get { return _pointerColor; }
            set { _pointerColor = value; }
        }

        private int _pointerLength;

        public int PointerLength
        {
            get { return _pointerLength; }
            set { _pointerLength = value; }
        }

        private Enums.DBC1GaugePointerShape _pointerShape;

        public Enums.DBC1GaugePointerShape PointerShape
        {
            get { return _pointerShape; }
            set { _pointerShape = value; }
        }

        private Color _marks1Color;

        public Color Marks1Color
        {
            get { return _marks1Color; }
            set { _marks1Color = value; }
        }

        private Color _marks2Color;

        public Color Marks2Color
        {
            get { return _marks2Color; }
            set { _marks2Color = value; }
        }

        private Color _labelColor;

        public Color LabelColor
        {
            get { return _labelColor; }
            set { _labelColor = value; }
        }

        private double _fontSize;

        public double FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; }
        }

        private bool _selected;

        internal bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        public double MinValue2 { get; set; }

        public double MaxValue2 { get; set; }

        public double CalcMinValue2 { get; set; }

        public double CalcMaxValue2 { get; set; }

        public string LabelFormat2 { get; set; }

        public string UnitCaption2 { get; set; }

        public double IntervalLabel2 { get; set; }

        public double IntervalMarks1_2 { get; set; }

        public double IntervalMarks2_2 { get; set; }

        public Color PointerColor1 { get; set; }

        public Color PointerColor2 { get; set; }

        public int PointerLength1 { get; set; }

        public int PointerLength2 { get; set; }

        public Dashboard.Enums.DBC1GaugePointerShape PointerShape1 { get; set; }

        public Dashboard.Enums.DBC1GaugePointerShape PointerShape2 { get; set; }

        /// <summary>
        /// PointerVisible1 is ignored while AddScale is on, because the second scale's pointer is
        /// then always shown. PointerVisible2 and the other Pointer2 settings are applied only
        /// while AddScale is off.
        /// </summary>
        public bool PointerVisible1 { get; set; }

        public bool PointerVisible2 { get; set; }

        public Color Marks1_2Color { get; set; }

        public Color Marks2_2Color { get; set; }

        public Color Label_2Color { get; set; }

        public double Font_2Size { get; set; }

        /// <summary>
        /// Switches on the second scale: Value1 then drives the second gauge instead of Pointer1.
        /// </summary>
        public bool AddScale { get; set; }

        /// <summary>
        /// Member of a group or multi-selection; the gauges then paint a green frame.
        /// </summary>
        internal bool GroupSelected { get; set; }

        /// <summary>
        /// When set, a move rebuilds the handle so the see-through background is painted anew.
        /// The gauges clear it before each move, because they repaint from their own image.
        /// </summary>
        internal bool DoRecreateHandle { get; set; }

        protected override void OnMove(EventArgs e)
        {
            // The flag is not cleared here, so every move rebuilds the handle until a caller
            // clears it.
            if (DoRecreateHandle)
                RecreateHandle();
            base.OnMove(e);
        }

        /// <summary>
        /// The dashboard's pointer shape and the gauge library's have the same member names, so
        /// the value is handed on by name.
        /// </summary>
        protected static C1.Win.C1Gauge.C1GaugePointerShape ToC1Shape(Dashboard.Enums.DBC1GaugePointerShape shape)
        {
            // Enum.Parse throws ArgumentException when a member name has no counterpart in the
            // library's enum, so both enums must keep matching names.
            return (C1.Win.C1Gauge.C1GaugePointerShape)Enum.Parse(typeof(C1.Win.C1Gauge.C1GaugePointerShape), shape.ToString());
        }

        #endregion Initialization

        #region Gauge scales

        /// <summary>
        /// Adds the parts that setupGauge looks up by name: marks, labels and unit caption of the
        /// main scale ("Marks1", "Marks2", "Labels", "UnitCaption", plus the hidden extra pointers
        /// "Pointer1" and "Pointer2"), or of the second scale ("Marks3", "Marks4", "Labels2",
        /// "UnitCaption2"). location is the marks' distance from the axis, in the gauge's units.
        /// </summary>
        protected static void AddScaleParts(C1.Win.C1Gauge.C1GaugeBase gauge, bool secondScale, double location, double captionX, double captionY)
        {
            // Marks1/Marks3 are the longer ticks (length 10, width 1.5) and Marks2/Marks4 the
            // shorter ones (length 5, width 0.7); their intervals and colours are set later by
            // applyMarks.
            var marks1 = new C1.Win.C1Gauge.C1GaugeMarks { Length = 10, Width = 1.5 };
            var marks2 = new C1.Win.C1Gauge.C1GaugeMarks { Length = 5, Width = 0.7 };
            var labels = new C1.Win.C1Gauge.C1GaugeLabels();
            marks1.Name = secondScale ? "Marks3" : "Marks1";
            marks2.Name = secondScale ? "Marks4" : "Marks2";
            labels.Name = secondScale ? "Labels2" : "Labels";
            marks1.Location = location;
            marks2.Location = location;
            // Labels sit 22 units nearer the axis than the marks: with location 95, as
            // HostRadialGauge passes, they are at 73.
            labels.Location = location - 22;
            gauge.Decorators.AddRange(new C1.Win.C1Gauge.C1GaugeDecorator[] { marks1, marks2, labels });
            var caption = new C1.Win.C1Gauge.C1GaugeCaption();
            caption.Name = secondScale ? "UnitCaption2" : "UnitCaption";
            caption.CenterPointX = captionX;
            caption.CenterPointY = captionY;
            gauge.FaceShapes.AddRange(new C1.Win.C1Gauge.C1GaugeBaseShape[] { caption });
            // Only the main scale gets the extra pointers. Value2, and Value1 without AddScale,
            // look them up by name, so a main scale built elsewhere must have them too.
            if (!secondScale)
                gauge.MorePointers.AddRange(new[]
                {
                    new C1.Win.C1Gauge.C1GaugePointer { Name = "Pointer1", Visible = false },
                    new C1.Win.C1Gauge.C1GaugePointer { Name = "Pointer2", Visible = false }
                });
        }

        /// <summary>
        /// The hidden C1 gauge of a gauge that draws through this class: Gauges[0] is the main
        /// scale, Gauges[1] the second scale (used with AddScale). Gauges that keep their own
        /// drawing code leave it null.
        /// </summary>
        protected C1.Win.C1Gauge.C1Gauge HostedGauge;

        /// <summary>
        /// Hosts the given scales in a hidden C1 gauge that this class draws and sets up.
        /// </summary>
        protected void HostGauge(Size size, params C1.Win.C1Gauge.C1GaugeBase[] scales)
        {
            // The size is set first, while HostedGauge is still null, so no setup runs before
            // the derived gauge has added its own parts.
            Size = size;
            // Color.Transparent is also the colour key that RenderControls passes to DrawControl;
            // its alpha is 0, so DrawControl takes its unkeyed branch.
            BackColor = Color.Transparent;
            // The gauge stays invisible: RenderControls skips it as a non-visible child, and
            // OnPaint draws it instead through GetImage.
            HostedGauge = new C1.Win.C1Gauge.C1Gauge { Visible = false, BackColor = Color.Transparent };
            // Order matters: the first scale becomes mainScale (Gauges[0]) and the second becomes
            // the scale used with AddScale (Gauges[1]).
            HostedGauge.Gauges.AddRange(scales);
            // As a child in Controls, the gauge is disposed together with this control.
            Controls.Add(HostedGauge);
        }

        /// <summary>
        /// Hosts a radial main scale and a smaller, hidden second scale on the same arc: angles in
        /// degrees clockwise from the top, the pivot as a fraction of the control's size.
        /// </summary>
        protected void HostRadialGauge(Size size, double startAngle, double sweepAngle, double originX, double originY,
            double radius, double radius2, double captionX, double captionY)
        {
            var main = new C1.Win.C1Gauge.C1RadialGauge { StartAngle = startAngle, SweepAngle = sweepAngle, PointerOriginX = originX, PointerOriginY = originY, Radius = radius };
            // The second scale shares the main scale's arc and pivot but has its own radius and
            // starts hidden; ApplyScaleSettings configures it only while AddScale is on.
            var second = new C1.Win.C1Gauge.C1RadialGauge { StartAngle = startAngle, SweepAngle = sweepAngle, PointerOriginX = originX, PointerOriginY = originY, Radius = radius2, Visible = false };
            AddScaleParts(main, false, 95, captionX, captionY);
            // The second caption's Y is 0.12 less than the main one's, e.g. 0.70 becomes 0.58, so
            // the two unit captions sit apart.
            AddScaleParts(second, true, 95, captionX, captionY - 0.12);
            HostGauge(size, main, second);
        }

        private C1.Win.C1Gauge.C1GaugeBase mainScale
        {
            // Valid only after HostGauge has set HostedGauge; the Value properties read it without
            // a null check.
            get { return HostedGauge.Gauges[0]; }
        }

        private C1.Win.C1Gauge.C1GaugeBase secondScale
        {
            // Null while AddScale is off, even when a second scale exists, so code that takes it
            // must handle null; with AddScale on, the hosted gauge must hold a second scale.
            get { return AddScale ? HostedGauge.Gauges[1] : null; }
        }

        /// <summary>
        /// Pointer 1: the second scale's pointer when AddScale is set, otherwise the extra pointer
        /// "Pointer1" of the main scale.
        /// </summary>
        private C1.Win.C1Gauge.C1GaugePointer pointer1
        {
            // With AddScale on this reads secondScale.Pointer, so AddScale must only be set on a
            // gauge hosted with two scales.
            get { return AddScale ? secondScale.Pointer : mainScale.MorePointers["Pointer1"]; }
        }

        internal double Value
        {
            get { return mainScale.Value; }
            // Each setter invalidates so that OnPaint takes a fresh image of the hidden gauge;
            // nothing is drawn until the next paint.
            set { mainScale.Value = value; Invalidate(); }
        }

        internal double Value1
        {
            get { return pointer1.Value; }
            set { pointer1.Value = value; Invalidate(); }
        }

        internal double Value2
        {
            // Pointer2 is always the main scale's extra pointer. This holds with AddScale on too,
            // when ApplyScaleSettings leaves its settings as they were.
            get { return mainScale.MorePointers["Pointer2"].Value; }
            set { mainScale.MorePointers["Pointer2"].Value = value; Invalidate(); }
        }

        /// <summary>
        /// Re-applies every setting to the hidden gauge; runs on load, on resize and after the
        /// scale is configured.
        /// </summary>
        internal virtual void setupGauge()
        {
            // Virtual so a derived gauge can set up further parts; an override that calls this
            // base keeps the scale settings and the repaint.
            ApplyScaleSettings(mainScale, secondScale);
            Invalidate();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Gauges that draw themselves leave HostedGauge null and skip this setup; OnResize and
            // OnPaint use the same guard.
            if (HostedGauge != null)
                setupGauge();
            base.OnLoad(e);
        }

        protected override void OnResize(EventArgs e)
        {
            if (HostedGauge != null)
                setupGauge();
            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (HostedGauge != null)
                PaintGauge(e.Graphics, HostedGauge);
            base.OnPaint(e);
        }

        /// <summary>
        /// Copies the scale, pointer, label, mark and caption settings onto the hidden gauge's
        /// main scale and, with AddScale, onto its second scale (hidden without AddScale). Parts
        /// the layout lacks are skipped.
        /// </summary>
        private void ApplyScaleSettings(C1.Win.C1Gauge.C1GaugeBase main, C1.Win.C1Gauge.C1GaugeBase second)
        {
            main.Minimum = CalcMinValue;
            main.Maximum = CalcMaxValue;
            main.SlidingScale = true;
            // The main pointer is always made visible, whatever the other visibility flags say.
            applyPointer(main.Pointer, PointerColor, PointerShape, PointerLength, true);
            // With AddScale on, pointer 1 is the second scale's own pointer and is shown
            // regardless of PointerVisible1.
            applyPointer(AddScale && second != null ? second.Pointer : main.MorePointers["Pointer1"], PointerColor1, PointerShape1, PointerLength1, AddScale || PointerVisible1);
            // With AddScale on, Pointer2 keeps whatever settings it had.
            if (!AddScale)
                applyPointer(main.MorePointers["Pointer2"], PointerColor2, PointerShape2, PointerLength2, PointerVisible2);
            applyScale(main, "Labels", "Marks1", "Marks2", IntervalLabel, IntervalMarks1, IntervalMarks2, LabelColor, FontSize, LabelFormat, Marks1Color, Marks2Color);
            applyCaption(main, "UnitCaption", UnitCaption);
            // With setupGauge's arguments, second is null whenever AddScale is off, so the lines
            // below run only with AddScale on.
            if (second == null)
                return;
            second.Visible = AddScale;
            if (AddScale)
            {
                second.Minimum = CalcMinValue2;
                second.Maximum = CalcMaxValue2;
                second.SlidingScale = true;
                applyScale(second, "Labels2", "Marks3", "Marks4", IntervalLabel2, IntervalMarks1_2, IntervalMarks2_2, Label_2Color, Font_2Size, LabelFormat2, Marks1_2Color, Marks2_2Color);
                applyCaption(second, "UnitCaption2", UnitCaption2);
            }
        }

        private static void applyPointer(C1.Win.C1Gauge.C1GaugePointer pointer, Color color, Dashboard.Enums.DBC1GaugePointerShape shape, int length, bool visible)
        {
            if (pointer == null)
                return;
            // SweepTime 0 makes the pointer take a new value at once instead of sweeping toward
            // it, so each GetImage snapshot shows the current value.
            pointer.SweepTime = 0;
            pointer.Filling.Color = color;
            pointer.Shape = ToC1Shape(shape);
            pointer.Length = length;
            pointer.Visible = visible;
        }

        private static void applyScale(C1.Win.C1Gauge.C1GaugeBase gauge, string labelsName, string marks1Name, string marks2Name,
            double intervalLabel, double intervalMarks1, double intervalMarks2, Color labelColor, double fontSize, string format, Color marks1Color, Color marks2Color)
        {
            if (gauge.Decorators[labelsName] is C1.Win.C1Gauge.C1GaugeLabels labels)
            {
                labels.Interval = intervalLabel;
                labels.Color = labelColor;
                labels.FontSize = fontSize;
                labels.Format = format;
            }
            applyMarks(gauge.Decorators[marks1Name] as C1.Win.C1Gauge.C1GaugeMarks, intervalMarks1, marks1Color);
            applyMarks(gauge.Decorators[marks2Name] as C1.Win.C1Gauge.C1GaugeMarks, intervalMarks2, marks2Color);
        }

        private static void applyMarks(C1.Win.C1Gauge.C1GaugeMarks marks, double interval, Color color)
        {
            if (marks == null)
                return;
            marks.Interval = interval;
            marks.Filling.Color = color;
            // The same colour fills and outlines each tick.
            marks.Border.Color = color;
        }

        private static void applyCaption(C1.Win.C1Gauge.C1GaugeBase gauge, string name, string text)
        {
            // Only the text is set here; the caption's position comes from AddScaleParts.
            if (gauge.FaceShapes[name] is C1.Win.C1Gauge.C1GaugeCaption caption)
                caption.Text = text;
        }

        /// <summary>
        /// Draws the hidden gauge as an image one pixel inside the control, which leaves the outer
        /// pixel for the edit-mode frame: green and 3 px for a member of a group or multi-selection,
        /// otherwise grey and dotted.
        /// </summary>
        private void PaintGauge(Graphics g, C1.Win.C1Gauge.C1Gauge gauge)
        {
            // The guard keeps the requested image at least 1 by 1. For example, a 200 by 150
            // control asks for a 198 by 148 image and draws it at (1,1) scaled to 197 by 147.
            if (Width > 2 && Height > 2)
                using (System.Drawing.Image image = gauge.GetImage(Width - 2, Height - 2))
                    g.DrawImage(image, 1, 1, image.Width - 1, image.Height - 1);
            if (!Global.IsEditMode)
                return;
            // The green frame needs GroupSelected plus either more than one selected control or a
            // group selection; with at most one selected control and no group selection the frame
            // is grey.
            bool group = GroupSelected && (Global.SelectedControls.Count > 1 || Global.selectionType == HelperControls.Enums.SelectionType.Group);
            // Width - 1 and Height - 1 keep the frame's right and bottom edges inside the control.
            using (Pen pen = group ? new Pen(Color.LightGreen, 3f) : new Pen(Color.Gray, 1f) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot })
                g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }

        #endregion Gauge scales

        #region Render

        /// <summary>
        /// Draws every visible child onto g with BackColor as the colour key; UpdateLayeredWindow
        /// calls this on a freshly cleared _bitmap.
        /// </summary>
        protected virtual void RenderControls(Graphics g, Size bmpSize)
        {
            Color backColor = BackColor;
            foreach (Control child in Controls)
            {
                if (child.Visible)
                    DrawControl(g, child, backColor);
            }
        }

        /// <summary>
        /// This overload goes through DrawControl(Control, Color), which draws straight into
        /// _bitmap, so _bitmap must already exist.
        /// </summary>
        protected virtual void RenderControls(Bitmap bitmap)
        {
            Color backColor = BackColor;
            foreach (Control child in Controls)
            {
                if (child.Visible)
                    DrawControl(child, backColor);
            }
        }
        #endregion Render

        #region Transparency Support

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TransparentMode { get { return _ownerForm != null; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control HostParent => _hostParent ?? Parent;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Point HostLocation
        {
            get
            {
                // The 6.3 layered child still moves through Location; only the popup uses _x and
                // _y.
                if (IsWindows8 || !TransparentMode)
                    return Location;
                return new Point(_x, _y);
            }
            set
            {
                // An unchanged popup position does nothing; a new one redraws the layered window
                // at its screen position through UpdatePosition.
                if (IsWindows8 || !TransparentMode)
                    Location = value;
                else if (value.X != _x || value.Y != _y)
                {
                    _x = value.X;
                    _y = value.Y;
                    UpdatePosition();
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size HostSize
        {
            get
            {
                if (!TransparentMode)
                    return Size;
                return new Size(_width, _height);
            }
            set
            {
                // Unlike HostLocation, HostSize uses _width and _height in both transparent modes.
                // A size change discards both bitmaps, since they are sized _width by _height, and
                // UpdatePosition renders them anew.
                if (!TransparentMode)
                    Size = value;
                else if (value.Width != _width || value.Height != _height)
                {
                    _width = value.Width;
                    _height = value.Height;
                    ClearBitmaps();
                    UpdatePosition();
                }
            }
        }

        public void TurnOnTransparency()
        {
            try
            {
                // A second call does nothing.
                if (TransparentMode)
                    return;

                Form ownerForm = null;
                // With no Parent the walk finds no Form, and the call fails with the exception
                // below.
                _hostParent = Parent;
                Control tparent = _hostParent;
                // The loop keeps overwriting ownerForm, so it ends with the outermost Form in the
                // parent chain, not the nearest one.
                while (tparent != null)
                {
                    if (tparent is Form form)
                        ownerForm = form;
                    tparent = tparent.Parent;
                }
                // The exception is caught below and shown through Global.ErrorMessageBox;
                // TransparentMode stays off, though _hostParent is already set.
                if (ownerForm == null)
                    throw new Exception("Cannot activate the TransparentMode.");

                _width = Width;
                _height = Height;
                // The control is hidden during the switch only if it was actually showing. The
                // same flag decides whether it is shown again at the end, which raises
                // OnVisibleChanged and the first UpdateVisible.
                bool visibleChanged = (_hostParent.Visible && Visible);
                if (visibleChanged)
                    Visible = false;
                // The next handle, created once it is needed after _ownerForm is set, is therefore
                // built from the transparent CreateParams.
                if (IsHandleCreated)
                    DestroyHandle();
                if (!IsWindows8)
                {
                    _x = Left;
                    _y = Top;
                    // Removing the parent makes the control a top-level window; _x and _y keep its
                    // old position relative to the host parent.
                    Parent = null;
                    // Lets pending window messages from the detach run before the handlers below
                    // are attached.
                    Application.DoEvents();
                    _hostParent.Disposed += HandleHostDisposed;
                    tparent = _hostParent;
                    // Every ancestor up to the top is watched, so moving, resizing, showing or
                    // hiding any of them reaches the popup through UpdatePosition or
                    // UpdateVisible.
                    while (tparent != null)
                    {
                        tparent.SizeChanged += HandleSizeChanged;
                        tparent.LocationChanged += HandleLocationChanged;
                        tparent.VisibleChanged += HandleVisibleChanged;
                        tparent = tparent.Parent;
                    }
                }
                _ownerForm = ownerForm;
                if (visibleChanged)
                    Visible = true;
            }
            catch (Exception ex)
            {
                // Any failure during the switch is shown in a message box and not rethrown.
                Global.ErrorMessageBox(ex);
            }
        }

        public void BringHostToFront()
        {
            if (!IsDisposed)
            {
                // Normal mode and the 6.3 child use the usual z-order call. The popup is restacked
                // with SetWindowPos only while shown, keeping its size and position and not
                // activating it: into the topmost band with a TopMost owner, otherwise IntPtr.Zero
                // puts it at the top.
                if (IsWindows8 || _ownerForm == null)
                    BringToFront();
                else if (_innerVisible)
                    NativeMethods.SetWindowPos(Handle, _ownerForm.TopMost ? new IntPtr(NativeConstants.HWND_TOPMOST) : IntPtr.Zero, _x, _y, _width, _height, NativeConstants.SWP_NOSIZE | NativeConstants.SWP_NOMOVE | NativeConstants.SWP_NOACTIVATE | NativeConstants.SWP_NOOWNERZORDER);
            }
        }

        public void SendHostToBack()
        {
            if (!IsDisposed)
            {
                // Same as BringHostToFront, but the popup goes to the bottom of the z-order.
                if (IsWindows8 || _ownerForm == null)
                    SendToBack();
                else if (_innerVisible)
                    NativeMethods.SetWindowPos(Handle, new IntPtr(NativeConstants.HWND_BOTTOM), _x, _y, _width, _height, NativeConstants.SWP_NOSIZE | NativeConstants.SWP_NOMOVE | NativeConstants.SWP_NOACTIVATE | NativeConstants.SWP_NOOWNERZORDER);
            }
        }

        public void DrawControl(Graphics g, Control control, Color colorKey)
        {
            System.Drawing.Rectangle rect = control.Bounds;
            // The child is printed whole, and only the part inside (0,0,_width,_height) is copied
            // to g. For example, a child at (-10,5) sized 50 by 40 with _width 100 gives winRect
            // (0,5,40,40) and source offset (10,0).
            System.Drawing.Rectangle winRect = new System.Drawing.Rectangle(0, 0, _width, _height);
            winRect.Intersect(rect);
            // A child wholly outside the control, or any child while _width or _height is 0, is
            // skipped.
            if (winRect.Width == 0 || winRect.Height == 0)
                return;

            using (var bitmap = new Bitmap(rect.Width, rect.Height, PixelFormat.Format32bppArgb))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    var dc = graphics.GetHdc();
                    // WM_PRINT asks the child to paint its non-client area, background, client
                    // area and children into the bitmap's device context; the DC is released
                    // before the bitmap is read.
                    NativeMethods.SendMessage(control.Handle, NativeConstants.WM_PRINT, dc, new IntPtr(NativeConstants.PRF_NONCLIENT | NativeConstants.PRF_ERASEBKGND | NativeConstants.PRF_CLIENT | NativeConstants.PRF_CHILDREN));
                    graphics.ReleaseHdcInternal(dc);
                }

                // An alpha below 255, as with Color.Transparent, copies the pixels as printed. An
                // opaque back colour is keyed out instead, so pixels of exactly that colour become
                // transparent.
                if (colorKey.A < 255) // semi transparency support
                    g.DrawImage(bitmap, winRect.X, winRect.Y, new System.Drawing.Rectangle(winRect.X - rect.X, winRect.Y - rect.Y, winRect.Width, winRect.Height), GraphicsUnit.Pixel);
                else // 100% transparency support
                {
                    using (var attributes = new ImageAttributes())
                    {
                        attributes.SetColorKey(colorKey, colorKey);
                        g.DrawImage(bitmap, new System.Drawing.Rectangle(winRect.X, winRect.Y, winRect.Width, winRect.Height), winRect.X - rect.X, winRect.Y - rect.Y, winRect.Width, winRect.Height, GraphicsUnit.Pixel, attributes);
                    }
                }
            }
        }

        public void DrawControl(Control control, Color colorKey)
        {
            System.Drawing.Rectangle rect = control.Bounds;
            System.Drawing.Rectangle winRect = new System.Drawing.Rectangle(0, 0, _width, _height);
            winRect.Intersect(rect);
            if (winRect.Width == 0 || winRect.Height == 0)
                return;

            using (var bitmap = new Bitmap(rect.Width, rect.Height, PixelFormat.Format32bppArgb))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    var dc = graphics.GetHdc();
                    NativeMethods.SendMessage(control.Handle, NativeConstants.WM_PRINT, dc, new IntPtr(NativeConstants.PRF_NONCLIENT | NativeConstants.PRF_ERASEBKGND | NativeConstants.PRF_CLIENT | NativeConstants.PRF_CHILDREN));
                    graphics.ReleaseHdcInternal(dc);
                }

                // Same as the overload above, except that the result is drawn into _bitmap.
                using (Graphics g = Graphics.FromImage(_bitmap))
                {
                    if (colorKey.A < 255) // semi transparency support
                        g.DrawImage(bitmap, winRect.X, winRect.Y, new System.Drawing.Rectangle(winRect.X - rect.X, winRect.Y - rect.Y, winRect.Width, winRect.Height), GraphicsUnit.Pixel);
                    else // 100% transparency support
                    {
                        using (var attributes = new ImageAttributes())
                        {
                            attributes.SetColorKey(colorKey, colorKey);
                            g.DrawImage(bitmap, new System.Drawing.Rectangle(winRect.X, winRect.Y, winRect.Width, winRect.Height), winRect.X - rect.X, winRect.Y - rect.Y, winRect.Width, winRect.Height, GraphicsUnit.Pixel, attributes);
                        }
                    }
                }
            }
        }

        public void ActivateHostParent()
        {
            // The popup is created with WS_EX_NOACTIVATE, so this hands activation to the owner
            // form and keyboard focus to the host parent; it does nothing in the other modes or
            // while hidden.
            if (!IsWindows8 && TransparentMode && _innerVisible && !IsDisposed)
            {
                NativeMethods.SetActiveWindow(_ownerForm.Handle);
                NativeMethods.SetFocus(_hostParent.Handle);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Bitmaps are freed after the base disposal, including when the popup disposes itself
            // in HandleHostDisposed.
            base.Dispose(disposing);
            if (disposing)
            {
                ClearBitmaps();
            }
        }

        #endregion Transparency Support

        #region WinForms Overridings

        protected override CreateParams CreateParams
        {
            [SecurityPermission(SecurityAction.LinkDemand)]
            get
            {
                // Outside transparent mode the normal child-window parameters are used.
                if (!TransparentMode)
                    return base.CreateParams;

                CreateParams param = base.CreateParams;
                // On 6.3 and later the control stays a child and only gains the layered style.
                if (IsWindows8)
                    param.ExStyle |= NativeConstants.WS_EX_LAYERED;
                else
                {
                    // Replacing Style drops WS_CHILD and every other style bit, so the window
                    // becomes a top-level popup; it is non-activating and layered, and topmost
                    // only when the owner form is.
                    param.Style = unchecked((int)NativeConstants.WS_POPUP);
                    int ex_style = NativeConstants.WS_EX_NOACTIVATE | NativeConstants.WS_EX_LAYERED;
                    if (_ownerForm.TopMost)
                        ex_style |= NativeConstants.WS_EX_TOPMOST;
                    param.ExStyle = ex_style;
                    param.ClassStyle = 0;
                }
                return param;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!IsWindows8 && TransparentMode && !IsDisposed)
                NativeMethods.SetWindowLongPtr(Handle, NativeConstants.GWLP_HWNDPARENT, _hostParent.Handle);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Shows or hides the layered window to match Visible, but only while the host parent
            // is visible; a hiding ancestor is handled by HandleVisibleChanged.
            if (TransparentMode && !IsDisposed && _hostParent.Visible && Visible != _innerVisible)
                UpdateVisible(!_innerVisible);
            base.OnVisibleChanged(e);
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            // The 6.3 layered child moves through Location, so its layered image is redrawn at the
            // new place; the popup's moves come through HostLocation instead.
            if (IsWindows8 && TransparentMode)
                UpdatePosition();
            base.OnLocationChanged(e);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            if (TransparentMode)
            {
                // On WM_PAINT the whole rendering is rebuilt and pushed to the layered window
                // before the base handling runs.
                if (m.Msg == NativeConstants.WM_PAINT && _innerVisible && !IsDisposed)
                    UpdateLayeredWindow(true);
                else if (m.Msg == NativeConstants.WM_SHOWWINDOW && m.WParam.ToInt32() != 0 && !_hostParent.Visible)
                {
                    // A request to show the window while the host parent is hidden is swallowed,
                    // so the popup does not appear on its own.
                    m.Result = IntPtr.Zero;
                    return;
                }
            } 
            base.WndProc(ref m);
            // In popup mode the hit-test result from the base handling is replaced with 3.
            if (!IsWindows8 && TransparentMode && m.Msg == NativeConstants.WM_NCHITTEST)
                m.Result = new IntPtr(3);
        }

        #endregion WinForms Overridings

        #region Private Methods

        private void ClearBitmaps()
        {
            // Nulling the fields makes the next UpdateLayeredWindow create new bitmaps and force a
            // full render.
            if (_bitmap != null)
            {
                _bitmap.Dispose();
                _bitmap = null;
            }
            if (_foreBmp != null)
            {
                _foreBmp.Dispose();
                _foreBmp = null;
            }
        }
	
        /// <summary>
        /// Pushes the current image to the layered window, or returns false without touching it
        /// when no part is visible. With forceUpdateBitmap the children are printed anew; otherwise
        /// the cached _bitmap is reused.
        /// </summary>
        private bool UpdateLayeredWindow(bool forceUpdateBitmap)
        {
            Control ctrlParent = _hostParent;
            // The popup's screen position comes from _x and _y in the host parent's client
            // coordinates; the 6.3 child uses Left and Top.
            Point absPosition = IsWindows8 ? new Point(Left, Top) : ctrlParent.PointToScreen(new Point(_x, _y));
            System.Drawing.Rectangle rtUpdate = new System.Drawing.Rectangle(absPosition.X, absPosition.Y, _width, _height);
            System.Drawing.Rectangle rtClient;
            if (IsWindows8)
                rtClient = ctrlParent.ClientRectangle;
            else
            {
                // For the popup, the visible area is the host parent's client rectangle on screen,
                // narrowed by each ancestor's, so parts clipped away by any container are cut off.
                rtClient = ctrlParent.RectangleToScreen(ctrlParent.ClientRectangle);
                ctrlParent = ctrlParent.Parent;
                while (ctrlParent != null)
                {
                    rtClient.Intersect(ctrlParent.RectangleToScreen(ctrlParent.ClientRectangle));
                    ctrlParent = ctrlParent.Parent;
                }
            }
            rtUpdate.Intersect(rtClient);
            int width = rtUpdate.Width;
            int height = rtUpdate.Height;
            if (width == 0 || height == 0)
                return false;

            // For example, the popup at screen (100,100) sized 200 by 100, inside an ancestor
            // whose client area ends at x 250, gives rtUpdate (100,100,150,100) and hence clipRect
            // (0,0,150,100).
            System.Drawing.Rectangle clipRect = new System.Drawing.Rectangle(rtUpdate.Left - absPosition.X, rtUpdate.Top - absPosition.Y, width, height);

            Bitmap bitmap = _bitmap;
            Bitmap foreBmp = _foreBmp;
            if (bitmap == null)
            {
                forceUpdateBitmap = true;
                // Premultiplied ARGB matches the per-pixel alpha that UpdateLayeredWindow expects
                // with AC_SRC_ALPHA.
                bitmap = new Bitmap(_width, _height, PixelFormat.Format32bppPArgb);
                _bitmap = bitmap;
                foreBmp = new Bitmap(_width, _height, PixelFormat.Format32bppPArgb);
                _foreBmp = foreBmp;
            }

            if (forceUpdateBitmap)
            {
                // Resetting _foreClip makes sure the new rendering is copied into _foreBmp even
                // when the clip is unchanged.
                _foreClip = System.Drawing.Rectangle.Empty;
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.Transparent);
                    RenderControls(graphics, bitmap.Size);
                }
            }

            bool lwUpdateOnly = true;
            // When the clip is unchanged and nothing was re-rendered, the window already holds the
            // right image and only its position is updated.
            if (_foreClip != clipRect)
            {
                lwUpdateOnly = false;
                using (Graphics foreGraphics = Graphics.FromImage(foreBmp))
                {
                    foreGraphics.Clear(Color.Transparent);
                    foreGraphics.DrawImage(bitmap, clipRect.X, clipRect.Y, clipRect, GraphicsUnit.Pixel);
                    _foreClip = clipRect;
                }
            }

            var winPDest = new Win32.POINT(absPosition.X, absPosition.Y);
            var winBlend = new Win32.BLENDFUNCTION
            {
                BlendOp = NativeConstants.AC_SRC_OVER,
                BlendFlags = 0,
                SourceConstantAlpha = byte.MaxValue,
                AlphaFormat = NativeConstants.AC_SRC_ALPHA
            };

            // Passing null DCs and sizes moves the layered window to winPDest without sending a
            // new image.
            if (lwUpdateOnly)
                NativeMethods.UpdateLayeredWindow(Handle, IntPtr.Zero, ref winPDest, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, 0, ref winBlend, NativeConstants.ULW_ALPHA);
            else
            {
                // The cropped image becomes a GDI bitmap selected into a memory DC compatible with
                // the screen, because UpdateLayeredWindow takes its image from a source DC.
                var dcDesktop = NativeMethods.GetDC(IntPtr.Zero);
                var dcForeImg = NativeMethods.CreateCompatibleDC(dcDesktop);
                IntPtr foreImgP = IntPtr.Zero;
                IntPtr oldObj = IntPtr.Zero;
                try
                {
                    foreImgP = foreBmp.GetHbitmap(Color.FromArgb(0));
                    oldObj = NativeMethods.SelectObject(dcForeImg, foreImgP);
                    Win32.POINT imgPSrc = new Win32.POINT(0, 0);
                    Win32.SIZE imgSize = new Win32.SIZE(_width, _height);
                    NativeMethods.UpdateLayeredWindow(Handle, dcDesktop, ref winPDest, ref imgSize, dcForeImg, ref imgPSrc, 0, ref winBlend, NativeConstants.ULW_ALPHA);
                }
                finally
                {
                    NativeMethods.ReleaseDC(IntPtr.Zero, dcDesktop);
                    if (foreImgP != IntPtr.Zero)
                    {
                        // The previous object is selected back before the GDI bitmap is deleted,
                        // and the memory DC and screen DC are released on every path, even when
                        // the update throws.
                        NativeMethods.SelectObject(dcForeImg, oldObj);
                        NativeMethods.DeleteObject(foreImgP);
                    }
                    NativeMethods.DeleteDC(dcForeImg);
                }
            }
            return true;
        }

        private void UpdatePosition()
        {
            if (!IsDisposed)
            {
                // A shown window is redrawn from the cached bitmap and hidden if nothing of it
                // remains visible. A hidden one is shown when host parent and control are both
                // visible.
                if (_innerVisible)
                {
                    if (UpdateLayeredWindow(false))
                    {
                        if (!IsWindows8)
                        {
                            // After a popup update, each visible child is hidden and shown again,
                            // and its Left and Top are put back if that changed them.
                            foreach (Control child in Controls)
                            {
                                if (child.Visible)
                                {
                                    int childLeft = child.Left;
                                    int childTop = child.Top;
                                    child.Visible = false;
                                    if (child.Left != childLeft || child.Top != childTop)
                                        child.SetBounds(childLeft, childTop, child.Width, child.Height);
                                    child.Visible = true;
                                }
                            }
                        }
                    }
                    else
                        UpdateVisible(false);
                }
                else if (_hostParent.Visible && Visible)
                    UpdateVisible(true);
            }
        }

        public void UpdateVisible(bool visible)
        {
            // Repeated calls with the current state do nothing.
            if (_innerVisible != visible)
            {
                if (visible)
                {
                    // The window is shown only when UpdateLayeredWindow found something visible to
                    // draw; otherwise _innerVisible stays false and a later UpdatePosition tries
                    // again.
                    if (UpdateLayeredWindow(true))
                    {
                        _innerVisible = true;
                        // The popup is shown without activating it; the 6.3 child uses a plain
                        // show.
                        NativeMethods.ShowWindow(Handle, IsWindows8 ? NativeConstants.SW_SHOW : NativeConstants.SW_SHOWNOACTIVATE);
                    }
                }
                else
                {
                    // Hiding frees both bitmaps; the next show renders them from scratch.
                    ClearBitmaps();
                    NativeMethods.ShowWindow(Handle, NativeConstants.SW_HIDE);
                    _innerVisible = false;
                }
            }
        }

        private void HandleHostDisposed(object sender, EventArgs e)
        {
            if (!IsDisposed)
            {
                UpdateVisible(false);
                // The popup is no longer in its host's Controls, so it disposes itself when the
                // host goes.
                Dispose(true);
            }
        }

        private void HandleSizeChanged(object sender, EventArgs e)
        {
            UpdatePosition();
        }

        private void HandleLocationChanged(object sender, EventArgs e)
        {
            UpdatePosition();
        }

        private void HandleVisibleChanged(object sender, EventArgs e)
        {
            // Fires for the host parent and every ancestor, so hiding any of them hides the
            // layered window, and showing them all again brings it back.
            if (!IsDisposed && (_hostParent.Visible && Visible) != _innerVisible)
                UpdateVisible(!_innerVisible);
        }

        public void HostDelete(IntPtr handle)
        {
            // Destroys whatever window handle is passed, not necessarily this control's.
            NativeMethods.DestroyWindow(handle);
        }

        #endregion Private Methods
    }
}
