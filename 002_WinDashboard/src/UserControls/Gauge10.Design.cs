/*
 * Shows a linear gauge on a transparent host without ever displaying the gauge control itself: the
 * hidden gauge is rendered to an image and drawn in OnPaint. SetupGauge sizes the gauge to the
 * host and copies the scale range, pointer style, label and tick settings, and unit caption onto
 * the named decorators and face shapes. It runs on load and on every resize. Setting Value only
 * invalidates, so the pointer repaints but the caption text stays as the last SetupGauge call left
 * it. Mouse events from the gauge are re-raised as the host's own events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using Image = System.Drawing.Image;

namespace WinDashboard.UserControls
{
  partial class Gauge10 : TransparentHost
  {
    /// <summary>
    /// Source of the parameter whose formatted value prefixes the caption; when null, the caption
    /// holds only the unit text.
    /// </summary>
    private Dashboard.DashObject _dashObject = null;

    #region « Constructors »

    public Gauge10()
    {
      InitializeComponent();
    }
    #endregion

    #region « Properties »
    internal Dashboard.DashObject DashObject
    {
      get { return _dashObject; }
      set { _dashObject = value; }
    }

    internal double Value
    {
      get { return c1LinearGauge1.Value; }
      set { c1LinearGauge1.Value = value; Invalidate(); }
    }
    #endregion

    #region « Methods »
    protected override void OnLoad(EventArgs e)
    {
      SetupGauge();
      
      base.OnLoad(e);
    }

    protected override void OnResize(EventArgs e)
    {
      SetupGauge();
      base.OnResize(e);
    }

    internal void SetupGauge()
    {
      try
      {
        c1Gauge1.Left = 0;
        c1Gauge1.Top = 0;
        c1Gauge1.Width = Width;
        c1Gauge1.Height = Height;

        c1LinearGauge1.Minimum = CalcMinValue;
        c1LinearGauge1.Maximum = CalcMaxValue;
        c1LinearGauge1.SlidingScale = true;
        // A zero sweep time makes the pointer jump straight to a new value, so each snapshot taken
        // in OnPaint shows the final position rather than a step of an animation.
        c1LinearGauge1.Pointer.SweepTime = 0;
        c1LinearGauge1.Pointer.Filling.Color = PointerColor;
        c1LinearGauge1.Pointer.Shape = ToC1Shape(PointerShape);
        c1LinearGauge1.Pointer.Length = (double)PointerLength;
        c1LinearGauge1.Pointer.Offset = 25;
        c1LinearGauge1.Pointer.Width = 10;

        ((C1.Win.C1Gauge.C1GaugeScaleDecorator)c1LinearGauge1.Decorators["Labels"]).Interval = IntervalLabel;
        C1.Win.C1Gauge.C1GaugeLabels itemL = (C1.Win.C1Gauge.C1GaugeLabels)c1LinearGauge1.Decorators["Labels"];
        itemL.Color = LabelColor;
        itemL.FontSize = FontSize;
        itemL.Format = LabelFormat;

        ((C1.Win.C1Gauge.C1GaugeScaleDecorator)c1LinearGauge1.Decorators["Marks1"]).Interval = IntervalMarks1;
        ((C1.Win.C1Gauge.C1GaugeMarks)c1LinearGauge1.Decorators["Marks1"]).Filling.Color = Marks1Color;
        ((C1.Win.C1Gauge.C1GaugeScaleDecorator)c1LinearGauge1.Decorators["Marks2"]).Interval = IntervalMarks2;
        ((C1.Win.C1Gauge.C1GaugeMarks)c1LinearGauge1.Decorators["Marks2"]).Filling.Color = Marks2Color;

        // This lookup and the ones above find items by the Name strings set in InitializeComponent
        // ("Labels", "Marks1", "Marks2", "UnitCaption"); renaming either side breaks the match or
        // the cast.
        C1.Win.C1Gauge.C1GaugeCaption itemC = (C1.Win.C1Gauge.C1GaugeCaption)c1LinearGauge1.FaceShapes["UnitCaption"];
        itemC.FontSize = FontSize;
        itemC.Color = LabelColor;
        // With both DashObject and its Parameter set, the caption is Value formatted for that
        // parameter number, then a space, then UnitCaption; otherwise it starts with the empty
        // string, so the text begins with a space.
        String paramText = DashObject != null && DashObject.Parameter!=null
           ? Global.MainParameters.GetParamFormat(DashObject.Parameter.lNumber, Value, true)
           : string.Empty ;
        itemC.Text = paramText + " " + UnitCaption;
      }
      catch { }
    }
    #endregion «Methods»

    /// <summary>
    /// Re-raising the child gauge's mouse events lets handlers attached to the host receive input
    /// that lands on the gauge.
    /// </summary>
    private void C1Gauge1_MouseDown(object sender, MouseEventArgs e)
    {
        OnMouseDown(e);
    }

    private void C1Gauge1_MouseEnter(object sender, EventArgs e)
    {
        OnMouseEnter(e);
    }

    private void C1Gauge1_MouseLeave(object sender, EventArgs e)
    {
        OnMouseLeave(e);
    }

    private void C1Gauge1_MouseMove(object sender, MouseEventArgs e)
    {
        OnMouseMove(e);
    }

    private void C1Gauge1_MouseUp(object sender, MouseEventArgs e)
    {
        OnMouseUp(e);
    }

    protected override void OnMove(EventArgs e)
    {
      // Clears the DoRecreateHandle flag inherited from TransparentHost before the base move
      // handling runs.
      DoRecreateHandle = false;
      base.OnMove(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      Graphics graph = e.Graphics;
      // The gauge control is hidden, so this image is the only way it appears; the bitmap is
      // disposed after drawing, so a fresh one is taken on every paint.
      Image bmpG = c1Gauge1.GetImage();
      graph.DrawImage(bmpG, 0, 0);
      bmpG.Dispose();

      if (Global.IsEditMode)
      {
        Pen bPen;
        // A thick solid green frame marks a member of a group selection (more than one control
        // selected, or selection type Group); any other case in edit mode gets a thin dotted gray
        // frame.
        if (GroupSelected && (Global.SelectedControls.Count > 1
                              || Global.selectionType == WinDashboard.HelperControls.Enums.SelectionType.Group))
        {
          bPen = new Pen(Color.LightGreen);
          bPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
          bPen.Width = 3;
        }
        else
        {
          bPen = new Pen(Color.Gray);
          bPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
          bPen.Width = 1;
        }
        // Width - 1 and Height - 1 keep the right and bottom edges of the outline inside the
        // client area.
        graph.DrawRectangle(bPen, 0, 0, Width - 1, Height - 1);
      }

      base.OnPaint(e);
    }

    public override void Refresh()
    {
        base.Refresh();
    }
  }
}
