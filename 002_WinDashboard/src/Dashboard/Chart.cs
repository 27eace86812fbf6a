/*
 * Stores only the serializable look of a trend chart element: chart type, line colour and width,
 * and symbol shape, colour and size, all grouped under Appearance in the property grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using WinDashboard.Dashboard.Enums;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// A trend chart of one parameter.
    /// </summary>
    [Serializable]
    internal class Chart : DashObject
    {
        [Category("Appearance")]
        public DBChart2DTypeEnum ChartType { get; set; }
        [Category("Appearance")]
        public Color LineColor { get; set; }
        [Category("Appearance")]
        public int LineWidth { get; set; }
        /// <summary>
        /// The symbol shape uses the C1Chart library's own enumeration.
        /// </summary>
        [Category("Appearance")]
        public C1.Win.C1Chart.SymbolShapeEnum SymbolShape { get; set; }
        [Category("Appearance")]
        public Color SymbolColor { get; set; }
        [Category("Appearance")]
        public int SymbolSize { get; set; }
    }
}
