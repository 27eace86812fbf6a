/*
 * Pushes parameter values into the dashboard's two docking tab controls and refreshes their state.
 * Each tab page carries a page Id in its Tag, which is matched against
 * Global.MainDashboard.PageList, and its first child control is the DBPanel that holds the page's
 * controls. Values arrive either as one incoming parameter (UpdateAllValues) or from
 * Global.MainParameters.ParameterCollection for the pages in Global.CurrentPagesId
 * (StartUpdateValues). Both paths copy the value into the per-page ParameterLight lists of
 * ActivePageParameters before updating controls, and controls on pages that are not loaded are
 * left untouched. Combo and list boxes are filled from a parameter's possible values, while the
 * other methods re-run conditions, show tabs and reapply enabled states.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using C1.Win.C1Command;
using System.Xml.Serialization;
using C1.Win.C1SuperTooltip;
using WinDashboard.SetControls;
using WinDashboard.Dashboard;
using WinDashboard.UserControls;
using HwParameters;
using Label = System.Windows.Forms.Label;
using C1.C1Zip;
using CheckBox = System.Windows.Forms.CheckBox;
using ComboBox = System.Windows.Forms.ComboBox;
using Listbox = WinDashboard.Dashboard.Listbox;

namespace WinDashboard
{
    public partial class DashboardForm : Form
    {
        #region Methods
        /// <summary>
        /// Update the control values from the parameter receivers
        /// </summary>
        public void UpdateAllValues(HwParameters.Parameter par)
        {
            // Runs once per tagged page in the first docking tab; the loop over c1DockingTab2
            // below repeats the same steps, so any change here must be mirrored there.
            foreach (C1DockingTabPage tp in c1DockingTab1.TabPages)
            {
                if (tp.Tag == null)
                    continue;

                Pages pg = Global.MainDashboard.PageList.Where(m => m.Id == tp.Tag.ToString()).FirstOrDefault();

                // A null dictionary ends this loop at once, while an empty one only moves on to
                // the next page; the second loop checks again and breaks as well.
                if (Global.MainParameters.ActivePageParameters == null)
                    break;

                if (Global.MainParameters.ActivePageParameters.Count == 0)
                    continue;
                if (!Global.MainParameters.ActivePageParameters.ContainsKey(pg.Id))
                    continue;
                
                // The par != null test sits inside the predicate, so a null parameter matches
                // nothing and the page is skipped at the next check instead of throwing.
                ParameterLight pl = Global.MainParameters.ActivePageParameters[pg.Id].Where(x => par != null && x.lNumber == par.lNumber).FirstOrDefault();
                if (pl == null)
                    continue;

                // The cached value is written even when the page is not loaded yet; only the
                // control refresh below is skipped for unloaded pages.
                pl.fValue = par.fValue;

                // Each tab page is expected to hold its DBPanel as its first child control.
                DBPanel panel = (DBPanel)tp.Controls[0];
                if (!pg.IsLoaded)
                    continue;

                UpdateComboBoxValues(par, panel, pg);

                UpdateControlsValue(par, panel, pg, o);
            }

            // Same steps as the first loop, applied to the pages of c1DockingTab2.
            foreach (C1DockingTabPage tp in c1DockingTab2.TabPages)
            {
                if (tp.Tag == null)
                    continue;

                Pages pg = Global.MainDashboard.PageList.Where(m => m.Id == tp.Tag.ToString()).FirstOrDefault();

                if (Global.MainParameters.ActivePageParameters == null)
                    break;

                if (Global.MainParameters.ActivePageParameters.Count == 0)
                    continue;
                if (!Global.MainParameters.ActivePageParameters.ContainsKey(pg.Id))
                    continue;

                ParameterLight pl = Global.MainParameters.ActivePageParameters[pg.Id].Where(x => par != null && x.lNumber == par.lNumber).FirstOrDefault();
                if (pl == null)
                    continue;

                pl.fValue = par.fValue;

                DBPanel panel = (DBPanel)tp.Controls[0];
                if (!pg.IsLoaded)
                    continue;

                UpdateComboBoxValues(par, panel, pg);

                UpdateControlsValue(par, panel, pg, o);
            }
        }

        /// <summary>
        /// Forces the DashObject conditions to be revaluated again
        /// </summary>
        public void UpdateConditions()
        {
            // The Count check guards the indexer, so SelectedIndex is only used when the tab
            // control has pages. Only the selected page is processed, and only if it is loaded.
            if (c1DockingTab1.TabPages.Count > 0)
                if (c1DockingTab1.TabPages[c1DockingTab1.SelectedIndex].Tag != null)
                {
                    Pages pg = Global.MainDashboard.PageList.Where(n => n.Id == c1DockingTab1.TabPages[c1DockingTab1.SelectedIndex].Tag.ToString()).FirstOrDefault();
                    DBPanel panel = (DBPanel)c1DockingTab1.SelectedTab.Controls[0];

                    // Passes 0 as the third argument, whereas StartUpdateValues passes the number
                    // of the parameter that changed.
                    if (pg.IsLoaded)
                        c.SetConditions(panel, pg, 0);
                }

            // Same handling for the selected page of the second tab control, with the two tests
            // joined by a short-circuit && instead of nested ifs.
            if (c1DockingTab2.TabPages.Count > 0 && c1DockingTab2.TabPages[c1DockingTab2.SelectedIndex].Tag != null)
            {
                Pages pg = Global.MainDashboard.PageList.Where(n => n.Id == c1DockingTab2.TabPages[c1DockingTab2.SelectedIndex].Tag.ToString()).FirstOrDefault();
                DBPanel panel = (DBPanel)c1DockingTab2.SelectedTab.Controls[0];

                if (pg.IsLoaded)
                    c.SetConditions(panel, pg, 0);
            }
        }

        /// <summary>
        /// Update controls values if they are combobox
        /// </summary>
        private void UpdateComboBoxValues(HwParameters.Parameter par, System.Windows.Forms.Panel pl, Pages pg)
        {
            string value;
            string toolTipValue = "";
           
            // Handles each combobox definition on the page that is bound to this parameter number;
            // pages with none fall through to the list boxes.
            foreach (WinDashboard.Dashboard.Combobox cbox in pg.Comboboxes.Where(p => p.Parameter != null && p.Parameter.lNumber == par.lNumber))
            {
                // The float value is cast to int, which truncates toward zero: 2.9 becomes key 2,
                // and that key is matched against the "[key]" prefixes built below.
                cbox.Key = (int)par.fValue;
                // The on-screen control is the user-control Combobox whose Tag equals the
                // definition Id; its first child is the C1ComboBox that holds the items.
                C1.Win.C1Input.C1ComboBox cb = (C1.Win.C1Input.C1ComboBox)pl.Controls.OfType<WinDashboard.UserControls.Combobox>().Where(u => u.Tag.ToString() == cbox.Id).FirstOrDefault().Controls[0];

                // Items are only filled while the combo is still empty, and the selection step
                // sits in this same block, so once items exist a later call only updates cbox.Key
                // here.
                if (par.ParPossibleValues != null && par.ParPossibleValues.Count != 0 && cb.Items.Count == 0)
                {
                    cb.Items.Clear();
                    foreach (var item in par.ParPossibleValues)
                    {
                        // Splits at the first "t/" wherever it appears: "Off t/Motor stopped"
                        // gives the display text "Off " and the tooltip "Motor stopped"; a value
                        // without "t/" gets an empty tooltip.
                        if (item.Value.Contains("t/"))
                        {
                            value = item.Value.Substring(0, item.Value.IndexOf("t/"));
                            toolTipValue = item.Value.Substring(item.Value.IndexOf("t/") + 2, item.Value.Length - item.Value.IndexOf("t/") - 2);
                        }
                        else
                        {
                            value = item.Value;
                            toolTipValue = "";
                        }

                        // Display text becomes "[key] text", for example "[0] Off ", which is the
                        // prefix the selection search below depends on.
                        cb.Items.Add(new ItemToopTip(string.Format("[{0}] {1}", item.Key, value), toolTipValue));
                    }
                    int Index = 0;
                    new ToolTipService(cb);
                    foreach (ItemToopTip item in cb.Items)
                    {
                        // The closing bracket keeps key 1 from matching an item that starts with
                        // "[10]". If no item matches, Index ends equal to the item count.
                        if (item.value.StartsWith("[" + cbox.Key + "]"))
                            break;
                        Index++;
                    }
                    // Any exception from setting the selection, such as one caused by an index
                    // past the last item, is swallowed by the empty catch.
                    try
                    {
                        cb.SelectedIndex = Index;
                        cb.Value = cb.Items[Index];
                    }
                    catch { }
                }
            }

            // List boxes follow the same steps, except that their items are cleared and rebuilt on
            // every call, so the selection follows each new value.
            foreach (Listbox lbox in pg.Listboxes.Where(p => p.Parameter != null && p.Parameter.lNumber == par.lNumber))
            {
                lbox.Key = (int)par.fValue;
                // Matches a plain WinForms ListBox on the panel whose Tag equals the definition
                // Id.
                ListBox lb = pl.Controls.OfType<System.Windows.Forms.ListBox>().Where(u => u.Tag.ToString() == lbox.Id).FirstOrDefault();
                if (par.ParPossibleValues != null && par.ParPossibleValues.Count != 0)
                {
                    lb.Items.Clear();
                    foreach (var item in par.ParPossibleValues)
                    {
                        if (item.Value.Contains("t/"))
                        {
                            value = item.Value.Substring(0, item.Value.IndexOf("t/"));
                            toolTipValue = item.Value.Substring(item.Value.IndexOf("t/") + 2, item.Value.Length - item.Value.IndexOf("t/") - 2);
                        }
                        else
                        {
                            value = item.Value;
                            toolTipValue = "";
                        }

                        lb.Items.Add(new ItemToopTip(string.Format("[{0}] {1}", item.Key, value), toolTipValue));
                    }

                    int Index = 0;
                    if (lb.Items.Count != 0)
                    {
                        foreach (ItemToopTip item in lb.Items)
                        {
                            if (item.value.StartsWith("[" + lbox.Key + "]"))
                                break;
                            Index++;
                        }
                        // An unmatched key leaves Index at Items.Count; ListBox rejects that index
                        // with ArgumentOutOfRangeException, which the empty catch swallows.
                        try
                        {
                            lb.SelectedIndex = Index;
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// This function handle the update events.
        /// </summary>
        private void StartUpdateValues()
        {
            // An exception anywhere stops the remaining pages and parameters and is reported
            // through Global.ErrorMessageBox.
            try
            {
                // Runs only when the parameter dictionary exists and the second tab control has
                // pages; otherwise nothing is updated and ActiveParametersToHost is not invoked.
                if (Global.MainParameters.ActivePageParameters != null && c1DockingTab2.TabPages.Count > 0)
                {
                    // Active panels are fetched first, and Global.CurrentPagesId is read only
                    // after o.FillCurrentPagesId() runs; each page Id is then paired with the
                    // active panel whose Tag matches it.
                    List<DBPanel> actPanels = o.FindActivePanel();

                    o.FillCurrentPagesId();
                    for (int i = 0; i < Global.CurrentPagesId.Count; i++)
                    {
                        string pageId = Global.CurrentPagesId[i];
                        if (string.IsNullOrWhiteSpace(pageId))
                            continue;

                        Pages pg = Global.MainDashboard.PageList.Where(x => x.Id == pageId).FirstOrDefault();
                        DBPanel panel = actPanels.Where(x => x.Tag != null && x.Tag.ToString() == pageId).FirstOrDefault();

                        // A page missing from the dictionary, or with an empty list, only skips
                        // itself.
                        if (!Global.MainParameters.ActivePageParameters.ContainsKey(pageId))
                            continue;

                        if (Global.MainParameters.ActivePageParameters[pageId].Count == 0)
                            continue;

                        foreach (ParameterLight par in Global.MainParameters.ActivePageParameters[pageId])
                        {
                            if (par == null)
                                continue;

                            // Values here flow from Global.MainParameters.ParameterCollection into
                            // the light copy, matched by lNumber; a light entry with no
                            // counterpart is skipped.
                            Parameter mainPar = Global.MainParameters.ParameterCollection.Where(x => x.lNumber == par.lNumber).FirstOrDefault();

                            if (mainPar == null)
                                continue;

                            // Unlike UpdateAllValues, the light value of an unloaded page is not
                            // refreshed, because the loaded check comes before the copy.
                            if (!pg.IsLoaded)
                                continue;
                            par.fValue = mainPar.fValue;
                            UpdateControlsValue(mainPar, panel, pg, o);
                            // Conditions are re-evaluated for each parameter, passing its number,
                            // after its control has been given the new value.
                            c.SetConditions(panel, pg, mainPar.lNumber);
                        }

                    }
                    // The host callback fires once, after all pages are processed, and only when
                    // it is set.
                    if (Global.MainParameters.ActiveParametersToHost != null)
                        Global.MainParameters.ActiveParametersToHost();
                }
            }
            catch (Exception ex)
            { Global.ErrorMessageBox(ex); }
        }

        /// <summary>
        /// Due the pagination we force to load some control parametrs first then others
        /// When that does not happen, we show all the tabs that are not already showin.
        /// </summary>
        private void MakeAllTabsVisible()
        {
            try
            {
                // Tabs of the first control are shown only when their page belongs to the group at
                // the row selected in c1FlexGrid1; other tabs keep their current visibility.
                foreach (C1DockingTabPage tp in c1DockingTab1.TabPages)
                {
                    if (tp.Tag == null)
                        continue;

                    Pages pg = Global.MainDashboard.PageList.Where(x => x.Id == tp.Tag.ToString()).FirstOrDefault();
                    // RowSel is used directly as the index into TabGroups, so grid row n must
                    // correspond to TabGroups[n]; an index outside the list throws and ends in the
                    // catch below.
                    int index = c1FlexGrid1.RowSel;
                    if (pg.GroupName != Global.MainDashboard.TabGroups[index].ControlName)
                        continue;

                    // Each control on the page panel is repainted before the tab is made visible.
                    foreach (Control c in tp.Controls[0].Controls)
                        c.Refresh();

                    tp.TabVisible = true;
                }

                // Tabs of the second control are shown regardless of their group.
                foreach (C1DockingTabPage tp in c1DockingTab2.TabPages)
                {
                    if (tp.Tag == null)
                        continue;

                    Pages pg = Global.MainDashboard.PageList.Where(x => x.Id == tp.Tag.ToString()).FirstOrDefault();

                    foreach (Control c in tp.Controls[0].Controls)
                        c.Refresh();

                    tp.TabVisible = true;
                }
            }
            catch (Exception ex)
            { Global.ErrorMessageBox(ex); }
        }
        #endregion

        #region Refresh
        /// <summary>
        /// Reapplies each dashboard object's enabled state to its control on every tagged page,
        /// matching controls to objects by Tag through Functions.GetDashObjectbyId.
        /// </summary>
        public void RefreshControlsChangeVersion()
        {
            try
            {
                foreach (C1DockingTabPage tp in c1DockingTab1.TabPages)
                {
                    if (tp.Tag == null)
                        continue;
                    Pages pg = Global.MainDashboard.PageList.Where(m => m.Id == tp.Tag.ToString()).FirstOrDefault();

                    foreach (System.Windows.Forms.Control p in tp.Controls[0].Controls)
                    {
                        if (tp.Tag == null)
                            return;
                        // A control with a null Tag throws here, and the catch then stops the
                        // refresh of all remaining controls and pages.
                        DashObject dash = Functions.GetDashObjectbyId(p.Tag.ToString(), pg);
                        if (p is IEnabled)
                            ((IEnabled)p).IsEnabled = dash.Enabled();
                        // GetType() equality matches only the exact ListBox type, not subclasses.
                        // A disabled list also gets SelectionMode.None so it cannot take a
                        // selection.
                        if (p.GetType() == typeof(System.Windows.Forms.ListBox))
                        {
                            // SetList refills list contents only for pages in the first tab
                            // control; the second loop below leaves list items as they are.
                            p.Enabled = dash.Enabled();
                            ((System.Windows.Forms.ListBox)p).SelectionMode = p.Enabled ? SelectionMode.One : SelectionMode.None;
                            ((Listbox)dash).SetList((System.Windows.Forms.ListBox)p);
                        }
                        // The same exact-type rule applies here; AutoCheck follows the enabled
                        // state, so a disabled check box does not toggle when clicked.
                        if (p.GetType() == typeof(C1.Win.C1Input.C1CheckBox))
                        {
                            ((System.Windows.Forms.CheckBox)p).AutoCheck = dash.Enabled();
                            p.Enabled = dash.Enabled();
                        }
                    }
                }

                // Second tab control: same steps, except that list boxes are not refilled through
                // SetList.
                foreach (C1DockingTabPage tp in c1DockingTab2.TabPages)
                {
                    if (tp.Tag == null)
                        continue;
                    Pages pg = Global.MainDashboard.PageList.Where(m => m.Id == tp.Tag.ToString()).FirstOrDefault();

                    foreach (Control p in tp.Controls[0].Controls)
                    {
                        if (tp.Tag == null)
                            return;
                        DashObject dash = Functions.GetDashObjectbyId(p.Tag.ToString(), pg);
                        if (p is IEnabled)
                            ((IEnabled)p).IsEnabled = dash.Enabled();
                        if (p.GetType() == typeof(System.Windows.Forms.ListBox))
                        {
                            p.Enabled = dash.Enabled();
                            ((System.Windows.Forms.ListBox)p).SelectionMode = p.Enabled ? SelectionMode.One : SelectionMode.None;
                        }
                        if (p.GetType() == typeof(C1.Win.C1Input.C1CheckBox))
                        {
                            ((System.Windows.Forms.CheckBox)p).AutoCheck = dash.Enabled();
                            p.Enabled = dash.Enabled();
                        }
                    }
                }
            }
            catch (Exception ex)
            { Global.ErrorMessageBox(ex); }
        }
        #endregion
    }
}
