using System;
using System.Reflection;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinDashboard.Tests
{
    /// <summary>
    /// Builds the real main window as Program.Main does, and drives its handlers.
    /// </summary>
    internal static class Ui
    {
        internal static DashboardForm NewForm()
        {
            if (Global.sLanguage == null)
                Global.sLanguage = LanguageTable.Load();
            var form = new DashboardForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Calls one of the form's event handlers, as its control would.</summary>
        internal static void Call(object target, string handler, EventArgs e = null)
        {
            MethodInfo m = target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            m.Invoke(target, new object[] { null, e ?? EventArgs.Empty });
            Application.DoEvents();
        }

        internal static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }
    }
}
