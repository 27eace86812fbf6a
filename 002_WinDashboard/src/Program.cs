using System;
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
            // Every caption and message of the form is read from the language table.
            Dashboard.Global.sLanguage = Dashboard.LanguageTable.Load();
            Application.Run(new DashboardForm());
        }
    }
}
