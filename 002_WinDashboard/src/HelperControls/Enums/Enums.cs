/*
 * Enumerations used by helper controls: results of an open dialog, resize-handle positions and the
 * directions they allow, rectangle corners, selection modes, sizable-rectangle actions, interface
 * languages and alignment sides.
 */
namespace WinDashboard.HelperControls.Enums
{
    /// <summary>
    /// Marked public, unlike the other enums in this namespace, which get the default internal
    /// accessibility.
    /// </summary>
    public enum OpenAction
    {
        Create,
        OpenReadonly,
        MakeCopy,
        Open,
        Show,
        Empty,
        Cancel,
    }

    enum PosSizableRectType
    {
        Vertical,
        Horizontal,
        All,
        None
    }

    /// <summary>
    /// Eight handle positions around a rectangle, plus Move and None as non-handle cases.
    /// </summary>
    enum PosSizableRect
    {
        UpMiddle,
        LeftMiddle,
        LeftBottom,
        LeftUp,
        RightUp,
        RightMiddle,
        RightBottom,
        BottomMiddle,
        Move,
        None
    }

    enum PosPoint
    {
        LeftUp,
        RightUp,
        LeftBottom,
        RightBottom
    }

    enum SizableRectAction
    {
        Create,
        Delete,
        Show,
        Hide,
        Group
    }

    enum SelectionType
    {
        None,
        Create,
        Simple,
        SimpleCtrl,
        Group,
        GroupCtrl,
        Remove,
        RemoveCtrl,
        GroupPaste
    }

    enum Languages
    {
        German,
        English,
        Russian,
        French,
        Chinese
    }

    enum AlignType
    {

        Left, 
        Right,
        Top,
        Bottom,
    }
}
