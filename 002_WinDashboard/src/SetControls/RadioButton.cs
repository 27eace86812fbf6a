/*
 * Declares an empty RadioButton class in the SetControls namespace.
 */
using HwParameters;
using WinDashboard.Dashboard;
using System.Windows.Forms;
using WinDashboard.UserControls;
using WinDashboard.HelperControls.Enums;

namespace WinDashboard.SetControls
{
    class RadioButton
    {     
    }
}
