namespace WinDashboard.Dashboard.Enums
{
    /// <summary>
    /// Result of checking a SetParameterValue button preset: None (0, no parameter number) means
    /// every preset is valid; otherwise the checker reports the wrong parameter number.
    /// </summary>
    internal enum SetParameterValueArguments
    {
        None = 0,
    }
}
