/*
 * Collects the default settings that new dashboard controls and pages start from: the standard
 * font, location and size values, gauge ranges, color names and the default group. Colors are kept
 * as strings, either a known color name such as Red or a #RRGGBB hex code, so they have to be
 * converted to Color values before they can be drawn with.
 */
namespace WinDashboard
{
    static class Constants
    {
        #region General
        /// <summary>
        /// Family name and size of the standard font; the size is a float to match the float em
        /// size that System.Drawing.Font takes.
        /// </summary>
        internal const string StandardFont = "Microsoft Sans Serif";
        internal const float StandardFontSize = 9.0F;
        internal const int StandardControlPlacement = 50;
        internal const int MinLocation = 5;
        internal const int IncreaseLocation = 20;
        internal const int MinSize = 20;
        internal const int StandardScrollMargin = 0;
        internal const int StandardHeight = 200;
        internal const int RoundGaugeHeight = 170;
        internal const int RoundGaugeWidth = 270;
        internal const int VerticalGaugeHeight = 300;
        internal const int VerticalGaugeHeightSmall = 150;
        internal const int VerticalGaugeWidth = 100;
        /// <summary>
        /// The default gauge range is 0 to 100, and both default values, 0 and 10, lie inside it;
        /// any new default value should stay between the minimum and maximum.
        /// </summary>
        internal const int StandardGaugeMinValue = 0;
        internal const int StandardGaugeMaxValue = 100;
        internal const int StandardGaugeValue = 0;
        internal const int StandardGaugeValue2 = 10;
        internal const int DefaultResizeField = 10;
        internal const int MinSizeHeight = 10;
        internal const int MinSizeWidth = 20;
        internal const int LineStandardWidth = 100;
        internal const int BulbStandardSize = 32;
        internal const int LineStandardLineWidth = 5;
        internal const int TextboxStandardHeight = 20;
        internal const int TextboxStandardWidth = 100;
        internal const int StandardSliderWidth = 345;
        internal const int StandardSliderHeight = 120;
        internal const int StandardThermoWidth = 150;
        internal const int StandardThermoHeight = 350;
        internal const int NumericUPDownStandardWidth = 65;
        internal const int FlowLayoutPanelStandardHeight = 80;
        internal const int FlowLayoutPanelStandardWidth = 165;
        internal const int deltaSize = 2;
        /// <summary>
        /// Each color constant is either a color name or a #RRGGBB string, so the code reading them
        /// must accept both forms; ColorTranslator.FromHtml, for example, handles both.
        /// </summary>
        internal const string PointerColor = "Red";
        internal const string PointerColorR = "#C02800";
        internal const string Marks1Color = "Black";
        internal const string Marks2Color = "DimGray";
        internal const string LabelColor = "Black";
        internal const string Marks1_2Color = "DarkOrange";
        internal const string Marks2_2Color = "DarkOrange";
        internal const string Label_2Color = "DarkOrange";
        internal const string PointerColorN = "#03323C";
        internal const string PointerColorN1 = "#00C000";
        internal const string PointerColorN2 = "#00C0C0";
        internal const string Marks1ColorN = "#03323C";
        internal const string Marks2ColorN = "#03323C";
        internal const string Marks3ColorN = "#FF8000";
        internal const string LabelColorN = "#03323C";
        internal const string BorderColorN = "#03323C";
        internal const string ForeColor = "Black";
        internal const string BackColor = "White";
        internal const string BorderColor = "LightGray";
        internal const string SelectedColor = "LightGreen";
        /// <summary>
        /// Pages.CreateNew assigns the literal text "Default" as the group of a new standard page
        /// instead of using this constant, so the two must be changed together.
        /// </summary>
        internal const string DefaultGroup = "Default";
        internal const string TabBackColor = "#EFF6FD"; // light blue
        #endregion
    }
}
