using System.Drawing;
using C1.Win.C1Gauge;

namespace WinDashboard.UserControls
{
    /// <summary>
    /// Synchroscope: a full-circle dial whose pointer turns with the phase difference. A band in
    /// FillColor marks the window From..To (degrees clockwise from the top) in which the phases
    /// match; Label1 and Label2 (e.g. SLOW and FAST) name the two turning directions and are
    /// drawn as arrows in ArrowColor. The hidden C1 gauge is drawn by TransparentHost.
    /// </summary>
    internal class Gauge9 : TransparentHost
    {
        public Gauge9()
        {
            HostRadialGauge(new Size(270, 270), 0, 360, 0.5, 0.5, 0.45, 0.28, 0.5, 0.75);
            var band = new C1GaugeSector { InnerRadius = 60, OuterRadius = 95 };
            var label1 = new C1GaugeCaption { CenterPointX = 0.25, CenterPointY = 0.5 };
            var label2 = new C1GaugeCaption { CenterPointX = 0.75, CenterPointY = 0.5 };
            band.Name = "Band";
            label1.Name = "Label1";
            label2.Name = "Label2";
            HostedGauge.Gauges[0].FaceShapes.AddRange(new C1GaugeBaseShape[] { band, label1, label2 });
        }

        internal Color ArrowColor { get; set; }

        internal Color FillColor { get; set; }

        internal double From { get; set; }

        internal double To { get; set; }

        internal string Label1 { get; set; }

        internal string Label2 { get; set; }

        internal override void setupGauge()
        {
            base.setupGauge();
            C1GaugeBase dial = HostedGauge.Gauges[0];
            var band = (C1GaugeSector)dial.FaceShapes["Band"];
            band.StartAngle = From;
            band.SweepAngle = To - From;
            band.Filling.Color = FillColor;
            var label1 = (C1GaugeCaption)dial.FaceShapes["Label1"];
            var label2 = (C1GaugeCaption)dial.FaceShapes["Label2"];
            label1.Text = "\u25C4 " + Label1;
            label2.Text = Label2 + " \u25BA";
            label1.Color = label2.Color = ArrowColor;
        }
    }
}
