using System;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// One row of a condition rule: when parameter ParamNumber compared by Sign (= &gt; &gt;= &lt;
    /// &lt;= &lt;&gt;) with ConvertParamValue holds, ControlProperty of the control ControlName
    /// takes PropValue. Rows with the same Hid belong to one rule (ConditionHead); rows with the
    /// same non-zero GroupId are joined in Cid order by AndOr ("And", "Or").
    /// </summary>
    [Serializable]
    internal class Condition
    {
        public string ControlName { get; set; }
        public int Hid { get; set; }
        public int Cid { get; set; }
        public int ParamNumber { get; set; }
        public string ControlProperty { get; set; }
        public int GroupId { get; set; }
        public string Sign { get; set; }
        public double ParamValue { get; set; }
        public double ConvertParamValue { get; set; }
        public object PropValue { get; set; }
        public string AndOr { get; set; }
    }
}
