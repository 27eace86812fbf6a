using System;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Head of a condition rule: the control (ControlName) and its property (ControlProperty) that
    /// the rule's rows set; Hid is unique on the page.
    /// </summary>
    [Serializable]
    internal class ConditionHead
    {
        public string ControlName { get; set; }
        public string ControlProperty { get; set; }
        public int Hid { get; set; }
    }
}
