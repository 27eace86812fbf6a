/*
 * Keeps a rolling list of samples: each assignment to Value appends one, drops the oldest ones
 * beyond what the current width can show, and requests a repaint. OnPaint scales the kept samples
 * vertically between their own minimum and maximum. It places them 4 pixels apart from the left
 * and draws either bars, or a line plus optional square or round symbols.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WinDashboard.Dashboard.Enums;

namespace WinDashboard.UserControls
{
    /// <summary>
    /// Trend chart of a parameter: every Value is appended as a sample, and the latest samples
    /// that fit the width are drawn as a line with symbols (XYPlot) or as bars, scaled to the
    /// smallest and largest sample shown.
    /// </summary>
    internal class Chart : TransparentHost
    {
        /// <summary>
        /// Horizontal pixels per sample. It both spaces the points and fixes how many samples are
        /// kept.
        /// </summary>
        private const int SampleSpacing = 4;
        private readonly List<float> _samples = new List<float>();

        public Chart()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public DBChart2DTypeEnum ChartType { get; set; }

        public Color LineColor { get; set; }

        public int LineWidth { get; set; }

        public C1.Win.C1Chart.SymbolShapeEnum SymbolShape { get; set; }

        public Color SymbolColor { get; set; }

        public int SymbolSize { get; set; }

        public float Value
        {
            set
            {
                _samples.Add(value);
                // At most Width/4 samples are kept, never fewer than 2. A 200-pixel chart keeps
                // 50, so the 51st value drops the oldest; a 5-pixel chart keeps 2.
                int max = System.Math.Max(2, Width / SampleSpacing);
                if (_samples.Count > max)
                    _samples.RemoveRange(0, _samples.Count - max);
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_samples.Count == 0 || Width < 4 || Height < 4)
                return;
            float min = float.MaxValue, max = float.MinValue;
            foreach (float s in _samples)
            {
                min = System.Math.Min(min, s);
                max = System.Math.Max(max, s);
            }
            // When all samples are equal the range is 1, which avoids a division by zero and draws
            // them flat along the bottom.
            float range = max > min ? max - min : 1f;
            float bottom = Height - 2;
            // The minimum maps to Height-2 and the maximum to 2. With Height 104 and samples
            // 10..30, the scale is 5, so a sample of 20 lands at y = 102 - 50 = 52.
            float scale = (Height - 4) / range;
            PointF[] points = new PointF[_samples.Count];
            for (int i = 0; i < points.Length; i++)
                points[i] = new PointF(2 + i * SampleSpacing, bottom - (_samples[i] - min) * scale);
            Graphics g = e.Graphics;
            // Bar mode draws 3-pixel-wide bars with a 1-pixel gap, from each point down to the
            // bottom, then returns, so no line or symbols are drawn.
            if (ChartType == DBChart2DTypeEnum.Bar)
            {
                using (Brush bar = new SolidBrush(LineColor))
                    foreach (PointF p in points)
                        g.FillRectangle(bar, p.X, p.Y, SampleSpacing - 1, bottom - p.Y + 1);
                return;
            }
            // DrawLines needs at least two points. A LineWidth of 0 hides the line and leaves only
            // the symbols.
            if (points.Length > 1 && LineWidth > 0)
                using (Pen pen = new Pen(LineColor, LineWidth))
                    g.DrawLines(pen, points);
            if (SymbolSize > 0)
                using (Brush symbol = new SolidBrush(SymbolColor))
                    foreach (PointF p in points)
                    {
                        RectangleF r = new RectangleF(p.X - SymbolSize / 2f, p.Y - SymbolSize / 2f, SymbolSize, SymbolSize);
                        // Box gives square symbols; every other shape is drawn as a circle.
                        if (SymbolShape == C1.Win.C1Chart.SymbolShapeEnum.Box)
                            g.FillRectangle(symbol, r);
                        else
                            g.FillEllipse(symbol, r);
                    }
        }
    }
}
