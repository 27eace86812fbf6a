namespace WinDashboard.Dashboard.Enums
{
    /// <summary>
    /// lists the actions on controls
    /// </summary>
    internal enum ActionType
    {
        /// <summary>
        /// Kinds of actions that undo and redo record.
        /// </summary>
        Delete,
        Move,
        Resize,
        Insert,
        ChangeProperty,
        ChangePage,
    }
}
