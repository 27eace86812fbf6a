/*
 * Lists gauge pointer shapes; Custom is marked Browsable(false) to hide it from designer lists.
 */
using System.ComponentModel;

namespace WinDashboard.Dashboard.Enums
{
    public enum DBC1GaugePointerShape
    {
        [Browsable(false)]
        Custom,
        Arrow1,
        Arrow2,
        Arrow3,
        Rectangle,
        Round,
        Thumb,
        Triangle
    }
}
