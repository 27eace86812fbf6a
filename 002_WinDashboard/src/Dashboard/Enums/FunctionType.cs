namespace WinDashboard.Dashboard.Enums
{
    /// <summary>
    /// contain type of all table: curve,map or user
    /// </summary>
    internal enum FunctionType
    {
        /// <summary>
        /// Table kinds: curve, map or user function.
        /// </summary>
        Curve,
        Map,
        UserFunction
    }
}
