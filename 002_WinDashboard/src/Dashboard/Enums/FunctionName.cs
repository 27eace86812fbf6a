namespace WinDashboard.Dashboard.Enums
{
    /// <summary>
    /// they are function in the input and output control data
    /// </summary>
    internal enum FunctionName
    {
        /// <summary>
        /// Functions that input and output controls can call.
        /// </summary>
        CurveTime,
        SetParameterValue,
        ResetControlUnit
    }
}
