namespace WinDashboard.Dashboard.Enums
{
    /// <summary>
    /// lists all error states. It is used for highlighting error items in the ribbon list.
    /// </summary>
    internal enum ItemStatus
    {
        /// <summary>
        /// None means no error; each other state selects a highlight in the ribbon list.
        /// </summary>
        None,
        WithoutParameter,
        ParameterNotExist,
        ParamterNotBit,
        UnitNotMatch,
        ParameterMinValueNotMatch,
        ParameterMaxValueNotMatch,
        ParameterValueWrong,
    }
}
