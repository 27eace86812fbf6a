using System;
using System.Collections.Generic;
using System.Linq;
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
            // The plain start, unless a host (Host.Setup) has set up the parameters: an earlier
            // test may have loaded the language table and put back parameters that never started.
            if (Global.MainParameters.GetRegistry == null)
                Program.StartWithoutHost();
            // A process runs one form; what an earlier test's form left (dashboard, mode, selection,
            // page kind) goes back to its start values.
            Global.MainDashboard = new Main();
            Global.IsEditMode = false;
            Global.SelectedControls.Clear();
            Global.selectionType = HelperControls.Enums.SelectionType.None;
            Global.StandardPanelListIndex = 0;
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

        /// <summary>Enters or leaves edit mode through the ribbon's toggle.</summary>
        internal static void SetEditMode(DashboardForm form, bool on)
        {
            Field<C1.Win.C1Ribbon.RibbonToggleButton>(form, "ribbonToggleButton1").Pressed = on;
            Call(form, "RibbonToggleButton1_Click");
        }

        /// <summary>
        /// Sets a row of the property panel for its shown object, as the user does: the row is
        /// selected and its grid entry takes the value, writes it and raises PropertyValueChanged.
        /// </summary>
        internal static void SetProperty(DashboardForm form, string name, object value)
        {
            GridItem row = Row(form, name);
            form.userPropertyGrid.propertyGrid1.SelectedGridItem = row;
            object[] args = { value, null };
            row.GetType().GetMethod("SetValue", new[] { typeof(object), typeof(string).MakeByRefType() }).Invoke(row, args);
            Application.DoEvents();
        }

        /// <summary>The row of the property panel that shows the property, or null.</summary>
        internal static GridItem Row(DashboardForm form, string name)
        {
            GridItem root = form.userPropertyGrid.propertyGrid1.SelectedGridItem;
            while (root.Parent != null) root = root.Parent;
            Func<GridItem, GridItem> find = null;
            find = g => g.PropertyDescriptor != null && g.PropertyDescriptor.Name == name ? g : g.GridItems.Cast<GridItem>().Select(find).FirstOrDefault(f => f != null);
            return find(root);
        }

        internal static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        /// <summary>
        /// Answers each message box the form shows while it lives, as the user would, and keeps
        /// the texts; a box no test expects then fails the test instead of waiting.
        /// </summary>
        internal sealed class Boxes : IDisposable
        {
            private readonly Timer timer = new Timer { Interval = 100 };
            internal readonly List<string> Texts = new List<string>();
            internal DialogResult Answer;

            internal Boxes(DialogResult answer)
            {
                Answer = answer;
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        Texts.Add(text != null ? (string)text.GetValue(box) : box.Text);
                        box.DialogResult = Answer;
                    }
                };
                timer.Start();
            }

            public void Dispose() => timer.Dispose();
        }
    }
}
