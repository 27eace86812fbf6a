/*
 * Lists gauge styles. No member has an explicit value, so each one equals its position:
 * HalfRoundRight is 0 and Slider is 19. Inserting a member shifts every later value.
 */
namespace WinDashboard.Dashboard.Enums
{
    /// <summary>
    /// lists all available types of the gauge
    /// </summary>
    internal enum GaugeTypes
    {
        HalfRoundRight,
        HalfRoundLeft,
        ScalaHoriz,
        ScalaVert,
        Thermometer,
        Round,
        ScalaVertSmall,
        GageDialGrey,
        GageDialHalfColor,
        GageDialFullColor,
        Synchroscope,
        ScalaVertMarksMedium,
        ScalaVertMarks,
        RoundAS,
        ScalaHorizAS,
        HalfRoundLeftAS,
        HalfRoundRightAS,
        GageDialGreyAS,
        ScalaVertAS,
        Slider
    }
}
