// Stand-in for the ComponentOne library: a decorator repeated at every Interval of the scale (marks, labels).
using System;
using System.Collections.Generic;

namespace C1.Win.C1Gauge
{
    public abstract class C1GaugeScaleDecorator : C1GaugeMultivalueDecorator
    {
        public double Interval { get; set; } = 10;
        public int SequenceNo { get; set; }

        internal IEnumerable<double> Values(C1GaugeBase gauge)
        {
            double from = From(gauge), to = Math.Max(gauge.Minimum, gauge.Maximum);
            if (Interval <= 0 || (to - from) / Interval > 1000)
                yield break;
            double eps = Interval * 1e-9;
            for (int i = 0; from + i * Interval <= to + eps; i++)
                yield return from + i * Interval;
        }
    }
}
