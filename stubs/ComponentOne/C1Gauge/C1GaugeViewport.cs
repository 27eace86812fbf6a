// Stand-in for the ComponentOne library: the part of the image a gauge takes: a box of AspectRatio (width / height) pinned at AspectPinX/Y. ScaleX/ScaleY are kept but not used.
using System.Drawing;

namespace C1.Win.C1Gauge
{
    public class C1GaugeViewport
    {
        public double AspectRatio { get; set; }
        public double AspectPinX { get; set; } = 0.5;
        public double AspectPinY { get; set; } = 0.5;
        public double ScaleX { get; set; } = 1;
        public double ScaleY { get; set; } = 1;

        internal RectangleF Fit(RectangleF area)
        {
            if (AspectRatio <= 0 || area.Height <= 0)
                return area;
            float w = area.Width, h = area.Height;
            if (w / h > AspectRatio)
                w = (float)(h * AspectRatio);
            else
                h = (float)(w / AspectRatio);
            return new RectangleF(area.X + (float)((area.Width - w) * AspectPinX), area.Y + (float)((area.Height - h) * AspectPinY), w, h);
        }
    }
}
