/*
 * Lists the sidebar commands for editing dashboard controls and pages, such as fonts, colours,
 * z-order, clipboard, assignments, alignment, and page import and export.
 */
namespace WinDashboard.PropertyForms.Enums
{
    /// <summary>
    /// Members take implicit values counting up from zero, so inserting an entry renumbers every
    /// later one.
    /// </summary>
    enum SidebarType
    {
        FontSize,
        LineColor,

        BringToFront,
        SendToBack,

        FontColor,
        DeleteControl,
        LineWidth,

        BulbColor,
        ConfigParameter,
        AssignText,
        CopyControl,
        Properties,
        AssignFunction,
        AssignMap,
        AssignUserFunction,
        AssignCondition,
        CutControl,
        PasteControl,
        PasteControlWithConditions,
        ConfigScala,
        Name,
        SelectAll,
        SetParameterValue,
        Reset,
        Duplicate,
        CurveTime,
        CopyPage,
        PastePage,
        DeletePage,
        ImportPage,
        ExportPage,
        AlignRight,
        AlignLeft,
        AlignTop,
        AlignBottom,
        Align
    }
}
