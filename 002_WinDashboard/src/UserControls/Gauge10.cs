/*
 * Builds the gauge: a hidden, fill-docked C1Gauge holding one linear gauge with labels and major
 * marks every 10, minor marks every 1, a background, a unit caption and a pointer.
 */
namespace WinDashboard.UserControls
{
  partial class Gauge10
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      C1.Win.C1Gauge.C1GaugeLabels c1GaugeLabels1 = new C1.Win.C1Gauge.C1GaugeLabels();
      C1.Win.C1Gauge.C1GaugeMarks c1GaugeMarks1 = new C1.Win.C1Gauge.C1GaugeMarks();
      C1.Win.C1Gauge.C1GaugeMarks c1GaugeMarks2 = new C1.Win.C1Gauge.C1GaugeMarks();
      C1.Win.C1Gauge.C1GaugeRectangle c1GaugeRectangle1 = new C1.Win.C1Gauge.C1GaugeRectangle();
      C1.Win.C1Gauge.C1GaugeCaption c1GaugeCaption1 = new C1.Win.C1Gauge.C1GaugeCaption();
      C1.Win.C1Gauge.C1GaugeRectangle c1GaugeRectangle2 = new C1.Win.C1Gauge.C1GaugeRectangle();
      this.c1Gauge1 = new C1.Win.C1Gauge.C1Gauge();
      this.c1LinearGauge1 = new C1.Win.C1Gauge.C1LinearGauge();
      ((System.ComponentModel.ISupportInitialize)(this.c1Gauge1)).BeginInit();
      this.SuspendLayout();
      // 
      // c1Gauge1
      // 
      this.c1Gauge1.BackColor = System.Drawing.Color.Transparent;
      this.c1Gauge1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.c1Gauge1.Gauges.AddRange(new C1.Win.C1Gauge.C1GaugeBase[] {
            this.c1LinearGauge1});
      this.c1Gauge1.Location = new System.Drawing.Point(0, 0);
      this.c1Gauge1.Name = "c1Gauge1";
      this.c1Gauge1.Size = new System.Drawing.Size(300, 100);
      this.c1Gauge1.TabIndex = 0;
      this.c1Gauge1.ViewTag = 710765889486688501L;
      this.c1Gauge1.Visible = false;
      this.c1Gauge1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.C1Gauge1_MouseDown);
      this.c1Gauge1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.C1Gauge1_MouseMove);
      this.c1Gauge1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.C1Gauge1_MouseUp);
      // 
      // c1LinearGauge1
      // 
      this.c1LinearGauge1.AxisLength = 0.91D;
      this.c1LinearGauge1.AxisStart = 0.045D;
      this.c1LinearGauge1.BaseFactor = 0.98D;
      this.c1LinearGauge1.BaseOrigin = 0.01D;
      c1GaugeLabels1.Color = System.Drawing.Color.Black;
      c1GaugeLabels1.FontSize = 11D;
      c1GaugeLabels1.Interval = 10D;
      c1GaugeLabels1.Location = 85D;
      c1GaugeLabels1.Name = "Labels";
      c1GaugeLabels1.ViewTag = (System.Int64)(688832955907896122L);
      c1GaugeMarks1.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
      c1GaugeMarks1.Filling.Color = System.Drawing.Color.Black;
      c1GaugeMarks1.Interval = 10D;
      c1GaugeMarks1.Length = 20D;
      c1GaugeMarks1.Location = 65D;
      c1GaugeMarks1.Name = "Marks1";
      c1GaugeMarks1.ViewTag = (System.Int64)(689395905861317434L);
      c1GaugeMarks1.Width = 1D;
      c1GaugeMarks2.Border.LineStyle = C1.Win.C1Gauge.C1GaugeBorderStyle.None;
      c1GaugeMarks2.Filling.Color = System.Drawing.Color.Black;
      c1GaugeMarks2.Interval = 1D;
      c1GaugeMarks2.Length = 10D;
      c1GaugeMarks2.Location = 65D;
      c1GaugeMarks2.Name = "Marks2";
      c1GaugeMarks2.ViewTag = (System.Int64)(689958855814738746L);
      c1GaugeMarks2.Width = 1D;
      this.c1LinearGauge1.Decorators.AddRange(new C1.Win.C1Gauge.C1GaugeDecorator[] {
            c1GaugeLabels1,
            c1GaugeMarks1,
            c1GaugeMarks2});
      c1GaugeRectangle1.Border.Color = System.Drawing.Color.Black;
      c1GaugeRectangle1.Border.Thickness = 1D;
      c1GaugeRectangle1.CornerRadius = 1D;
      c1GaugeRectangle1.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.LinearGradient;
      c1GaugeRectangle1.Filling.Color = System.Drawing.Color.White;
      c1GaugeRectangle1.Filling.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(230)))), ((int)(((byte)(240)))));
      c1GaugeRectangle1.Filling.HatchStyle = C1.Win.C1Gauge.C1GaugeHatchStyle.DiagonalCross;
      c1GaugeRectangle1.HitTestable = false;
      c1GaugeRectangle1.Width = -1.1D;
      c1GaugeCaption1.CenterPointY = 0.15D;
      c1GaugeCaption1.FontSize = 11D;
      c1GaugeCaption1.Name = "UnitCaption";
      c1GaugeCaption1.Text = "Ruler";
      c1GaugeRectangle2.Border.Color = System.Drawing.Color.DarkGray;
      c1GaugeRectangle2.Border.Thickness = 0.01D;
      c1GaugeRectangle2.CenterPointY = 0.4D;
      c1GaugeRectangle2.Height = 0.5D;
      this.c1LinearGauge1.FaceShapes.AddRange(new C1.Win.C1Gauge.C1GaugeBaseShape[] {
            c1GaugeRectangle1,
            c1GaugeCaption1,
            c1GaugeRectangle2});
      this.c1LinearGauge1.Name = "c1LinearGauge1";
      this.c1LinearGauge1.Pointer.Border.Color = System.Drawing.Color.Black;
      this.c1LinearGauge1.Pointer.Filling.BrushType = C1.Win.C1Gauge.C1GaugeBrushType.LinearGradient;
      this.c1LinearGauge1.Pointer.Filling.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
      this.c1LinearGauge1.Pointer.Filling.Color2 = System.Drawing.Color.White;
      this.c1LinearGauge1.Pointer.Length = 30D;
      this.c1LinearGauge1.Pointer.Offset = 25D;
      this.c1LinearGauge1.Pointer.SweepTime = 5D;
      this.c1LinearGauge1.Pointer.Value = 50D;
      this.c1LinearGauge1.Pointer.Width = 11D;
      this.c1LinearGauge1.Viewport.AspectRatio = 3D;
      this.c1LinearGauge1.ViewTag = (System.Int64)(688270005954464810L);

      // 
      // Gauge10
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.c1Gauge1);
      this.Name = "Gauge10";
      this.Size = new System.Drawing.Size(300, 100);
      ((System.ComponentModel.ISupportInitialize)(this.c1Gauge1)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    /// <summary>
    /// Set hidden by InitializeComponent; it is seen only through the image OnPaint draws.
    /// </summary>
    private C1.Win.C1Gauge.C1Gauge c1Gauge1;
    private C1.Win.C1Gauge.C1LinearGauge c1LinearGauge1;
  }
}
