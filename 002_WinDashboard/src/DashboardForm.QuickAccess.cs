/*
 * Compares a parameter against the entry with the same number in the global main parameter set.
 */
using System;
using System.Windows.Forms;

namespace WinDashboard
{
    public partial class DashboardForm : Form
    {
        #region QuickAccess

        /// <summary>
        /// 参数比较
        /// </summary>
        internal static bool IsParameterChanged(HwParameters.Parameter param)
        {
            // Null, or a number absent from the global set, counts as changed; otherwise any
            // difference in name, original unit, or original max or min returns true.
            return param == null ||
                !Dashboard.Global.MainParameters.NumberExist(param.lNumber) ||
                Dashboard.Global.MainParameters.Get(param.lNumber).sName != param.sName ||
                Dashboard.Global.MainParameters.Get(param.lNumber).sOriginalUnit != param.sOriginalUnit ||
                Dashboard.Global.MainParameters.Get(param.lNumber).fOriginalParMax != param.fOriginalParMax ||
                !(Dashboard.Global.MainParameters.Get(param.lNumber).fOriginalParMin == param.fOriginalParMin);
        }
        #endregion
    }
}
