/*
 * Manages the dashboard's tab groups in Global.MainDashboard.TabGroups and the pages in PageList
 * that point to a group by its ControlName. Deleting a group that has pages asks for confirmation,
 * moves those pages into the "Default" group and reorders their docking tabs on the form. Renaming
 * updates the matching pages before the group itself, and adding puts a new group at the front of
 * the list. Only DeleteGroup uses the form passed to the constructor; the other operations are
 * static and work on the shared global lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Command;
using WinDashboard.Properties;

namespace WinDashboard.Dashboard
{
    class TabGroups
    {
        private DashboardForm form;
        internal TabGroups(DashboardForm form)
        {
            this.form = form;
        }

        /// <summary>
        /// Returns true when the group is removed or had no pages, and false when the user answers
        /// No or an exception is reported.
        /// </summary>
        internal bool DeleteGroup(string groupName)
        {
            try
            {
                // ToList takes a copy, so the loop below can remove and reinsert pages in PageList
                // while it iterates.
                var pages = Global.MainDashboard.PageList.Where(x => x.GroupName == groupName).ToList();
                var group = Global.MainDashboard.TabGroups.Where(x => x.ControlName == groupName).FirstOrDefault();
                if (pages.Count == 0)
                {
                    if (group != null)
                    {
                        Global.MainDashboard.TabGroups.Remove(group);
                    }
                    return true;
                }
                if (MessageBox.Show(Global.sLanguage[1847], Global.sLanguage[847], MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    var indGroups = 0;
                    foreach (Pages pg in pages)
                    {
                        Global.MainDashboard.PageList.Remove(pg);
                        // The index is looked up after the removal, so the page lands just before
                        // the first Default page; if there is none, it goes to the end.
                        var ind = Global.MainDashboard.PageList.IndexOf(Global.MainDashboard.PageList.Where(x => x.GroupName == "Default").FirstOrDefault());
                        if (ind < 0) ind = Global.MainDashboard.PageList.Count;
                        pg.GroupName = "Default";
                        Global.MainDashboard.PageList.Insert(ind, pg);//insert page before the first page of the default group
                        // The docking tab is matched by a Tag equal to the page Id and is moved to
                        // tab position indGroups, which stays 0 here.
                        var page = form.c1DockingTab1.Controls.OfType<C1DockingTabPage>().Where(x => x.Tag.ToString() == pg.Id).FirstOrDefault();
                        form.c1DockingTab1.TabPages.Remove(page);
                        form.c1DockingTab1.TabPages.Insert(indGroups, page);
                    }
                    Global.MainDashboard.TabGroups.Remove(group);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return false;
            }
        }

        internal static bool EditGroup(string groupName, int groupInd)
        {
            var group = Global.MainDashboard.TabGroups.Where(x => x.ControlName == groupName).FirstOrDefault();
            // If the name already belongs to the group at groupInd, nothing changes. Example with
            // groups [A, B]: EditGroup("B", 1) returns true at once, EditGroup("C", 0) renames A
            // and its pages to C, and EditGroup("B", 0) shows a message and returns false.
            if (Global.MainDashboard.TabGroups.IndexOf(group) == groupInd)
            {
                return true;
            }
            if (group == null)
            {
                // Pages are renamed first, while the group still carries its old ControlName,
                // because that name is how they are matched.
                foreach (Pages pg in Global.MainDashboard.PageList.Where(x => x.GroupName == Global.MainDashboard.TabGroups[groupInd].ControlName))
                {
                    pg.GroupName = groupName;
                }
                Global.MainDashboard.TabGroups[groupInd].ControlName = groupName;
                return true;
            }
            else
            {
                MessageBox.Show("This group with GroupName = " + groupName + " is already exists.");
                return false;
            }
        }

        internal static Group AddGroup()
        {
            try
            {
                Group group = new Group();
                group.Name = Resources.GroupName + " " + Functions.GetNextGoupNameIndex();
                // Name and ControlName take separate indexes, and English starts as a copy of the
                // ControlName.
                group.ControlName = Resources.GroupName + " " + Functions.GetNextControlNameIndex();
                group.English = group.ControlName;
                group.Id = Guid.NewGuid().ToString();
                group.IsDefault = false;
                group.Enabled = true;
                Global.MainDashboard.TabGroups.Insert(0, group);
                return group;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        internal static void UpdateGroup(string groupName)
        {
            foreach (Group group in Global.MainDashboard.TabGroups.Where(x => x.ControlName == groupName))
            {
                group.ControlName = groupName;
            }
        }
    }
}
