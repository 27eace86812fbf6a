/*
 * Paints a round lamp whose state is the On flag. It uses a radial path gradient with the second
 * colour at the centre and the first at the rim. The bulb pair is used when on and the dark pair
 * when off. A light green ring is added when GroupSelected is set.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WinDashboard.UserControls
{
    /// <summary>
    /// Lamp drawn as a round gradient: BulbColor to BulbColor2 when on, DarkColor to DarkColor2
    /// when off.
    /// </summary>
    internal class Bulb : TransparentHost
    {
        /// <summary>
        /// Setting On invalidates the control so it repaints at once. The four colour properties do
        /// not, so a colour change shows on the next paint.
        /// </summary>
        private bool _on;

        public Bulb()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Transparent;
        }

        public Color BulbColor { get; set; }

        public Color BulbColor2 { get; set; }

        public Color DarkColor { get; set; }

        public Color DarkColor2 { get; set; }

        public bool On
        {
            get { return _on; }
            set { _on = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The ellipse is inset by 1 pixel and made 3 pixels smaller than the control. For a
            // 20×20 control it spans 1..18, so the 2-pixel selection ring centred on it covers
            // 0..19 and stays inside.
            System.Drawing.Rectangle bounds = new System.Drawing.Rectangle(1, 1, Width - 3, Height - 3);
            // Controls narrower or shorter than 4 pixels give an empty rectangle and skip all
            // drawing.
            if (bounds.Width > 0 && bounds.Height > 0)
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddEllipse(bounds);
                    using (PathGradientBrush brush = new PathGradientBrush(path))
                    {
                        brush.CenterColor = _on ? BulbColor2 : DarkColor2;
                        brush.SurroundColors = new[] { _on ? BulbColor : DarkColor };
                        e.Graphics.FillPath(brush, path);
                    }
                }
                if (GroupSelected)
                    using (Pen pen = new Pen(Color.LightGreen, 2f))
                        e.Graphics.DrawEllipse(pen, bounds);
            }
            base.OnPaint(e);
        }
    }
}
