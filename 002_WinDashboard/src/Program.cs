using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace WinDashboard
{
    internal static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created; afterwards this call throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            StartWithoutHost();
            Application.Run(new DashboardForm());
        }

        /// <summary>
        /// What a host sets before the form is made, when there is none: every caption and
        /// message of the form is read from the language table, which is English, so page and
        /// group captions are the English ones; no curve or map functions are known; values are
        /// not converted and no registry keeps them.
        /// </summary>
        internal static void StartWithoutHost()
        {
            Dashboard.Global.sLanguage = Dashboard.LanguageTable.Load();
            Dashboard.Global.MainParameters.wLanguageIndex = (short)HelperControls.Enums.Languages.English;
            Dashboard.Global.MainParameters.FunctionNamesCurve = new Collection<string>();
            Dashboard.Global.MainParameters.FunctionNamesMap = new Collection<string>();
            // No host converts values (they stay as entered), and there is no registry.
            Dashboard.Global.MainParameters.ConvertValueToOrigin = (value, number) => value;
            Dashboard.Global.MainParameters.SetRegistry = (string key, string name, ref object value) => false;
            Dashboard.Global.MainParameters.GetRegistry = (string key, string name, ref object value) => null;
        }
    }
}
