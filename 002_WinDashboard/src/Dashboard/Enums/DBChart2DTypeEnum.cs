/*
 * Lists the 2D chart kinds. Only XYPlot and Bar lack Browsable(false), so only those two are
 * offered where browsability is honored. The hidden members are still valid values that code can
 * assign.
 */
using System;
using System.ComponentModel;

namespace WinDashboard.Dashboard.Enums
{
    /// <summary>
    /// used in chart 
    /// </summary>
    [System.Serializable]
    internal enum DBChart2DTypeEnum
    {
        XYPlot,
        [Browsable(false)]
        Pie,
        Bar,
        [Browsable(false)]
        Area,
        [Browsable(false)]
        Polar,
        [Browsable(false)]
        Radar,
        [Browsable(false)]
        Bubble,
        [Browsable(false)]
        HiLo,
        [Browsable(false)]
        HiLoOpenClose,
        [Browsable(false)]
        Candle,
        [Browsable(false)]
        Gantt,
        [Browsable(false)]
        Step,
        [Browsable(false)]
        Histogram
    }
}
