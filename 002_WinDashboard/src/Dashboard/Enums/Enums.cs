/*
 * Enumerations for dashboard parameter value formats, parameter display parts, visual styles and
 * tooltip delay levels.
 */
using System;

namespace WinDashboard.Dashboard.Enums
{
    enum ParamTypes
    {
        Boolean,
        String,
        Decimal,
        Hex
    }
    [Serializable]
    enum ParameterDisplay
    {
        Freetext,
        Value,
        Unit,
        Name
    }

    enum VisualStyles
    {
        Custom
    }

    /// <summary>
    /// Explicit values rank Slow highest and Fast lowest.
    /// </summary>
    enum ToolTipDelay
    {
        Slow = 15,
        Middle = 10,
        Fast = 5
    }
}
