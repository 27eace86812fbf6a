using System.Collections;
using System.Reflection;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Helpers of the unsaved-changes check (DashboardForm.CompareDsh).
    /// </summary>
    internal static class GlobalMethods
    {
        /// <summary>
        /// True when the property has equal values on both objects: lists item by item, other
        /// values by Equals or, as the page check does, by their text.
        /// </summary>
        internal static bool Compare(PropertyInfo info, object current, object saved)
        {
            return AreEqual(info.GetValue(current, null), info.GetValue(saved, null));
        }

        private static bool AreEqual(object a, object b)
        {
            if (a == null || b == null)
                return a == b;
            if (a is string || !(a is IEnumerable) || !(b is IEnumerable))
                return a.Equals(b) || a.ToString() == b.ToString();
            IEnumerator ea = ((IEnumerable)a).GetEnumerator(), eb = ((IEnumerable)b).GetEnumerator();
            while (true)
            {
                bool na = ea.MoveNext(), nb = eb.MoveNext();
                if (na != nb)
                    return false;
                if (!na)
                    return true;
                if (!AreEqual(ea.Current, eb.Current))
                    return false;
            }
        }

        /// <summary>
        /// A blank dashboard as New makes it (the default group, one page, one overview page), in
        /// the window's current layout: what an unsaved one is compared with, so that resizing the
        /// side panel alone asks nothing.
        /// </summary>
        internal static Main CreateEmptyMain()
        {
            Main main = new Main { Configuration = Global.MainDashboard.Configuration };
            main.TabGroups.Add(new Group { Name = Properties.Resources.GroupName + " 1", ControlName = "Default", English = "Default", IsDefault = true, Enabled = true });
            foreach (Enums.PageType type in new[] { Enums.PageType.Standard, Enums.PageType.Overview })
            {
                Pages page = new Pages { PageType = type };
                page.CreateNew(main, 1);
                main.PageList.Add(page);
            }
            return main;
        }
    }
}
