/*
 * Adds gauges to the dashboard from ribbon buttons and saves the dashboard to disk. Most gauge
 * buttons create their gauge through one of the Gauge classes on the shared object o and redraw
 * the panel. They also copy their gauge type, text and images onto a split button, so that
 * clicking the split button repeats the last choice. Saving first runs SavePageListOrder and
 * SaveGroups. It sets three parameter maps on Global.MainParameters to null around the write and
 * afterwards puts back the maps held in _parRemember, on the error path too. The target is
 * Global.CurrentFile, or a name from a save dialog when that is empty; the saved file is then
 * zipped and the window title rebuilt.
 */
using C1.C1Zip;
using HwParameters;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Resources;
using System.Security.Permissions;
using System.Security.Principal;
using System.Windows.Forms;
using System.Xml.Serialization;
using WinDashboard.Dashboard;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using C1.Win.C1Ribbon;
using WinDashboard.SetControls;
using C1.Win.C1Input;
using Gauge2 = WinDashboard.SetControls.Gauge2;
using Gauge3 = WinDashboard.SetControls.Gauge3;
using Gauge4 = WinDashboard.SetControls.Gauge4;
using Gauge5 = WinDashboard.SetControls.Gauge5;
using Gauge7 = WinDashboard.SetControls.Gauge7;
using Gauge9 = WinDashboard.SetControls.Gauge9;

namespace WinDashboard
{
    public partial class DashboardForm : Form
    {
        /// <summary>
        /// Creates a HalfRoundLeft gauge with Gauge2, then makes ribbonSplitButton1 remember it.
        /// RibbonSplitButton1_Click later reads the Tag set here to choose between Gauge2 and
        /// Gauge7.
        /// </summary>
        private void RibbonButton42_Click(object sender, EventArgs e)
        {
            new Gauge2().Create(o, Dashboard.Enums.GaugeTypes.HalfRoundLeft, null, false);
            RefreshPanel(true);
            ribbonSplitButton1.Tag = Dashboard.Enums.GaugeTypes.HalfRoundLeft;
            ribbonSplitButton1.Text = ribbonButton42.Text;
            ribbonSplitButton1.LargeImage = ribbonButton42.LargeImage;
            ribbonSplitButton1.SmallImage = ribbonButton42.SmallImage;
        }

        /// <summary>
        /// Right-hand half-round gauges use Gauge7, matching the else branch in
        /// RibbonSplitButton1_Click.
        /// </summary>
        private void RibbonButton43_Click(object sender, EventArgs e)
        {
            new Gauge7().Create(o, Dashboard.Enums.GaugeTypes.HalfRoundRight, null, false);
            RefreshPanel(true);
            ribbonSplitButton1.Tag = Dashboard.Enums.GaugeTypes.HalfRoundRight;
            ribbonSplitButton1.Text = ribbonButton43.Text;
            ribbonSplitButton1.LargeImage = ribbonButton43.LargeImage;
            ribbonSplitButton1.SmallImage = ribbonButton43.SmallImage;
        }

        /// <summary>
        /// Same as the HalfRoundLeft handler but for the AS variant, except that the split button
        /// is updated before the gauge is created rather than after.
        /// </summary>
        private void RibbonButton73_Click(object sender, EventArgs e)
        {
            ribbonSplitButton1.Tag = Dashboard.Enums.GaugeTypes.HalfRoundLeftAS;
            ribbonSplitButton1.Text = ribbonButton73.Text;
            ribbonSplitButton1.LargeImage = ribbonButton73.LargeImage;
            ribbonSplitButton1.SmallImage = ribbonButton73.SmallImage;
            new Gauge2().Create(o, Dashboard.Enums.GaugeTypes.HalfRoundLeftAS, null, false);
            RefreshPanel(true);
        }

        private void RibbonButton74_Click(object sender, EventArgs e)
        {
            ribbonSplitButton1.Tag = Dashboard.Enums.GaugeTypes.HalfRoundRightAS;
            ribbonSplitButton1.Text = ribbonButton74.Text;
            ribbonSplitButton1.LargeImage = ribbonButton74.LargeImage;
            ribbonSplitButton1.SmallImage = ribbonButton74.SmallImage;
            new Gauge7().Create(o, Dashboard.Enums.GaugeTypes.HalfRoundRightAS, null, false);
            RefreshPanel(true);
        }

        /// <summary>
        /// Repeats the last choice stored in Tag, which must already hold a GaugeTypes value,
        /// because unboxing a null Tag throws. The two left-hand types go to Gauge2 and every other
        /// type goes to Gauge7. Unlike the single buttons, this handler does not call RefreshPanel.
        /// </summary>
        private void RibbonSplitButton1_Click(object sender, EventArgs e)
        {
            if ((Dashboard.Enums.GaugeTypes)ribbonSplitButton1.Tag == Dashboard.Enums.GaugeTypes.HalfRoundLeft || ((Dashboard.Enums.GaugeTypes)ribbonSplitButton1.Tag) == Dashboard.Enums.GaugeTypes.HalfRoundLeftAS)
            {
                new Gauge2().Create(o, (Dashboard.Enums.GaugeTypes)ribbonSplitButton1.Tag, null, false);
            }
            else
            {
                new Gauge7().Create(o, (Dashboard.Enums.GaugeTypes)ribbonSplitButton1.Tag, null, false);
            }
        }

        /// <summary>
        /// Horizontal scales go to Gauge5 and vertical ones to Gauge4, the same mapping that
        /// RibbonSplitButton2_Click uses in its switch.
        /// </summary>
        private void RibbonButton44_Click(object sender, EventArgs e)
        {
            ribbonSplitButton2.Tag = Dashboard.Enums.GaugeTypes.ScalaHoriz;
            ribbonSplitButton2.LargeImage = ribbonButton44.LargeImage;
            ribbonSplitButton2.SmallImage = ribbonButton44.SmallImage;
            ribbonSplitButton2.Text = ribbonButton44.Text;
            new Gauge5().Create(o, Dashboard.Enums.GaugeTypes.ScalaHoriz, null, false);
            RefreshPanel(true);
        }

        private void RibbonButton45_Click(object sender, EventArgs e)
        {
            ribbonSplitButton2.Tag = Dashboard.Enums.GaugeTypes.ScalaVert;
            ribbonSplitButton2.LargeImage = ribbonButton45.LargeImage;
            ribbonSplitButton2.SmallImage = ribbonButton45.SmallImage;
            ribbonSplitButton2.Text = ribbonButton45.Text;
            new Gauge4().Create(o, Dashboard.Enums.GaugeTypes.ScalaVert, null, false);
            RefreshPanel(true);
        }

        private void RibbonButton52_Click(object sender, EventArgs e)
        {
            ribbonSplitButton2.Tag = Dashboard.Enums.GaugeTypes.ScalaVertSmall;
            ribbonSplitButton2.LargeImage = ribbonButton52.LargeImage;
            ribbonSplitButton2.SmallImage = ribbonButton52.SmallImage;
            ribbonSplitButton2.Text = ribbonButton52.Text;
            new Gauge4().Create(o, Dashboard.Enums.GaugeTypes.ScalaVertSmall, null, false);
            RefreshPanel(true);
        }

        private void RibbonButton57_Click(object sender, EventArgs e)
        {
            ribbonSplitButton2.Tag = Dashboard.Enums.GaugeTypes.ScalaVertMarksMedium;
            ribbonSplitButton2.LargeImage = ribbonButton57.LargeImage;
            ribbonSplitButton2.SmallImage = ribbonButton57.SmallImage;
            ribbonSplitButton2.Text = ribbonButton57.Text;
            new Gauge4().Create(o, Dashboard.Enums.GaugeTypes.ScalaVertMarksMedium, null, false);
            RefreshPanel(true);
        }

        private void RibbonButton58_Click(object sender, EventArgs e)
        {
            ribbonSplitButton2.Tag = Dashboard.Enums.GaugeTypes.ScalaVertMarks;
            ribbonSplitButton2.LargeImage = ribbonButton58.LargeImage;
            ribbonSplitButton2.SmallImage = ribbonButton58.SmallImage;
            ribbonSplitButton2.Text = ribbonButton58.Text;
            new Gauge4().Create(o, Dashboard.Enums.GaugeTypes.ScalaVertMarks, null, false);
            RefreshPanel(true);
        }

        private void RibbonButton72_Click(object sender, EventArgs e)
        {
            ribbonSplitButton2.Tag = Dashboard.Enums.GaugeTypes.ScalaHorizAS;
            ribbonSplitButton2.LargeImage = ribbonButton72.LargeImage;
            ribbonSplitButton2.SmallImage = ribbonButton72.SmallImage;
            ribbonSplitButton2.Text = ribbonButton72.Text;
            new Gauge5().Create(o, Dashboard.Enums.GaugeTypes.ScalaHorizAS, null, false);
            RefreshPanel(true);
        }

        private void RibbonButton76_Click(object sender, EventArgs e)
        {
            ribbonSplitButton2.Tag = Dashboard.Enums.GaugeTypes.ScalaVertAS;
            ribbonSplitButton2.LargeImage = ribbonButton76.LargeImage;
            ribbonSplitButton2.SmallImage = ribbonButton76.SmallImage;
            ribbonSplitButton2.Text = ribbonButton76.Text;
            new Gauge4().Create(o, Dashboard.Enums.GaugeTypes.ScalaVertAS, null, false);
            RefreshPanel(true);
        }

        /// <summary>
        /// Sends the remembered scale type to the same Gauge class that its ribbon button uses. Tag
        /// must hold a GaugeTypes value, and no RefreshPanel call follows.
        /// </summary>
        private void RibbonSplitButton2_Click(object sender, EventArgs e)
        {
            switch ((Dashboard.Enums.GaugeTypes)ribbonSplitButton2.Tag)
            {
                case Dashboard.Enums.GaugeTypes.ScalaHoriz:
                    new Gauge5().Create(o, Dashboard.Enums.GaugeTypes.ScalaHoriz, null, false);
                    break;
                case Dashboard.Enums.GaugeTypes.ScalaVert:
                    new Gauge4().Create(o, Dashboard.Enums.GaugeTypes.ScalaVert, null, false);
                    break;
                case Dashboard.Enums.GaugeTypes.ScalaVertSmall:
                    new Gauge4().Create(o, Dashboard.Enums.GaugeTypes.ScalaVertSmall, null, false);
                    break;
                case Dashboard.Enums.GaugeTypes.ScalaVertMarks:
                    new Gauge4().Create(o, Dashboard.Enums.GaugeTypes.ScalaVertMarks, null, false);
                    break;
                case Dashboard.Enums.GaugeTypes.ScalaVertMarksMedium:
                    new Gauge4().Create(o, Dashboard.Enums.GaugeTypes.ScalaVertMarksMedium, null, false);
                    break;
                case Dashboard.Enums.GaugeTypes.ScalaVertAS:
                    new Gauge4().Create(o, Dashboard.Enums.GaugeTypes.ScalaVertAS, null, false);
                    break;
                case Dashboard.Enums.GaugeTypes.ScalaHorizAS:
                    new Gauge5().Create(o, Dashboard.Enums.GaugeTypes.ScalaHorizAS, null, false);
                    break;
                // Thermometer, Round and RoundAS are matched but create nothing, and so does any
                // type not listed in the switch.
                case Dashboard.Enums.GaugeTypes.Thermometer:
                    break;
                case Dashboard.Enums.GaugeTypes.Round:
                    break;
                case Dashboard.Enums.GaugeTypes.RoundAS:
                    break;
            }
        }

        /// <summary>
        /// Every dial type shares Gauge3, so the Tag value is passed straight through without a
        /// switch.
        /// </summary>
        private void RibbonSplitButton3_Click(object sender, EventArgs e)
        {
            new Gauge3().Create(o, (Dashboard.Enums.GaugeTypes)ribbonSplitButton3.Tag, null, false);
        }

        /// <summary>
        /// Each dial button stores its type in ribbonSplitButton3.Tag for RibbonSplitButton3_Click
        /// and then creates that dial with Gauge3.
        /// </summary>
        private void RibbonButton53_Click(object sender, EventArgs e)
        {
            ribbonSplitButton3.Tag = Dashboard.Enums.GaugeTypes.GageDialGrey;
            ribbonSplitButton3.LargeImage = ribbonButton53.LargeImage;
            ribbonSplitButton3.SmallImage = ribbonButton53.SmallImage;
            ribbonSplitButton3.Text = ribbonButton53.Text;
            new Gauge3().Create(o, Dashboard.Enums.GaugeTypes.GageDialGrey, null, false);
            RefreshPanel(true);
        }

        private void RibbonButton54_Click(object sender, EventArgs e)
        {
            ribbonSplitButton3.Tag = Dashboard.Enums.GaugeTypes.GageDialHalfColor;
            ribbonSplitButton3.LargeImage = ribbonButton54.LargeImage;
            ribbonSplitButton3.SmallImage = ribbonButton54.SmallImage;
            ribbonSplitButton3.Text = ribbonButton54.Text;
            new Gauge3().Create(o, Dashboard.Enums.GaugeTypes.GageDialHalfColor, null, false);
            RefreshPanel(true);
        }

        private void RibbonButton55_Click(object sender, EventArgs e)
        {
            ribbonSplitButton3.Tag = Dashboard.Enums.GaugeTypes.GageDialFullColor;
            ribbonSplitButton3.LargeImage = ribbonButton55.LargeImage;
            ribbonSplitButton3.SmallImage = ribbonButton55.SmallImage;
            ribbonSplitButton3.Text = ribbonButton55.Text;
            new Gauge3().Create(o, Dashboard.Enums.GaugeTypes.GageDialFullColor, null, false);
            RefreshPanel(true);
        }

        private void RibbonButton75_Click(object sender, EventArgs e)
        {
            ribbonSplitButton3.Tag = Dashboard.Enums.GaugeTypes.GageDialGreyAS;
            ribbonSplitButton3.LargeImage = ribbonButton75.LargeImage;
            ribbonSplitButton3.SmallImage = ribbonButton75.SmallImage;
            ribbonSplitButton3.Text = ribbonButton75.Text;
            new Gauge3().Create(o, Dashboard.Enums.GaugeTypes.GageDialGreyAS, null, false);
            RefreshPanel(true);
        }

        /// <summary>
        /// Gauge9 is created without a gauge type, and no split button is changed.
        /// </summary>
        private void RibbonButton51_Click(object sender, EventArgs e)
        {
            new Gauge9().Create(o, null, false);
            RefreshPanel(true);
        }

        /// <summary>
        /// SaveFile catches its own exceptions, so this handler only reports what escapes
        /// SaveFile's catch block, such as a failure while restoring the selection or the parameter
        /// maps.
        /// </summary>
        public void RibbonButton3_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFile();
            }
            catch (Exception err)
            {
                Global.ErrorMessageBox(err);
            }
        }

        internal void SaveFile()
        {
            try
            {
                // A dashboard saved for the first time gets a new GUID as its FileId. Later saves
                // keep that value, and Global.FileId is set to match it on every save.
                if (Global.MainDashboard.FileId == null)
                {
                    Global.MainDashboard.FileId = Guid.NewGuid().ToString();
                }
                Global.FileId = Global.MainDashboard.FileId;
                // An empty CurrentFile means the dashboard has no file yet, so the name comes from
                // a dialog. Otherwise the code after this block writes straight to
                // Global.CurrentFile.
                if (string.IsNullOrEmpty(Global.CurrentFile))
                {
                    if (string.IsNullOrEmpty(Global.CurrentFile))
                    {
                        saveFileDialog1.FileName = Properties.Resources.DefaultFileDsh;
                    }
                    else
                    {
                        saveFileDialog1.FileName = Path.GetFileName(Global.CurrentFile);
                    }
                    // SaveFileDialog receives the extension, the title, the filter and the initial
                    // name. OK, Retry and Yes all lead to the save. Any other result writes
                    // nothing, and the method returns with CurrentFile still empty.
                    switch (SaveFileDialog("dsh", Properties.Resources.DashboardSave,
                        "Dashboard (*.dsh)|*.dsh",
                        string.IsNullOrEmpty(Global.CurrentFile)
                            ? Properties.Resources.DefaultFileDsh
                            : Path.GetFileName(Global.CurrentFile)))
                    {
                        case DialogResult.OK:
                        case DialogResult.Retry:
                        case DialogResult.Yes:
                            // The selected page is recorded in s.CurPage before the selection
                            // markers are hidden. SavePageListOrder may then replace it with that
                            // page's clone.
                            var selectedPage = Global.MainDashboard.PageList.Where(x => x.Selected).FirstOrDefault();
                            s.CurPage = selectedPage;
                            s.SetVisualSelection(false);
                            SavePageListOrder();
                            SaveGroups();
                            userPropertyGrid.ShowSameObjectAnew();
                            // SetDefaultConfiguration and VerificationParametersFromFile run only
                            // on this first-save path; the resave path below skips both.
                            SetDefaultConfiguration(Global.MainDashboard, true);
                            // The three parameter maps are set to null for the write. Afterwards
                            // they are refilled from _parRemember, not from the values they held
                            // before this point.
                            Global.MainParameters.ParameterToDashboard = null;
                            Global.MainParameters.ParameterToHost = null;
                            Global.MainParameters.ActiveParametersToHost = null;
                            // Save and SaveConfigFile both receive the chosen path, and both run
                            // while the parameter maps are null.
                            Global.MainDashboard.Save(saveFileDialog1.FileName);
                            Global.MainDashboard.SaveConfigFile(saveFileDialog1.FileName);
                            Global.MainDashboard.VerificationParametersFromFile();
                            // dshFile and tmpPath keep the chosen name and folder; for example,
                            // C:\Data\line.dsh gives line.dsh and C:\Data.
                            dshFile = Path.GetFileName(saveFileDialog1.FileName);
                            tmpPath = Path.GetDirectoryName(saveFileDialog1.FileName);
                            s.SetVisualSelection(true);
                            Global.MainParameters.ParameterToHost = _parRemember.ParameterToHost;
                            Global.MainParameters.ParameterToDashboard = _parRemember.ParameterToDashboard;
                            Global.MainParameters.ActiveParametersToHost = _parRemember.ActiveParametersToHost;
                            // CurrentFile is set only after the writes succeed. A failed first
                            // save therefore leaves it empty, and the next save asks for a name
                            // again.
                            Global.CurrentFile = saveFileDialog1.FileName;
                            r.recentDocumentslist.Update(saveFileDialog1.FileName);
                            // The zip is made from the file just saved. The title is then rebuilt
                            // from a Global.sLanguage entry and the file's name.
                            Functions.SaveToZip(Global.CurrentFile);
                            Text = $@"{Global.sLanguage[1561]} - {Path.GetFileName(Global.CurrentFile)}";
                            break;
                    }
                    return;
                }
                // Resave path: the same order of steps as above, but it writes to
                // Global.CurrentFile with no dialog, no recent-list update and no change to
                // CurrentFile.
                var currentPage = Global.MainDashboard.PageList.Where(x => x.Selected).FirstOrDefault();
                s.CurPage = currentPage;
                s.SetVisualSelection(false);
                SavePageListOrder();
                SaveGroups();
                userPropertyGrid.ShowSameObjectAnew();
                Global.MainParameters.ParameterToDashboard = null;
                Global.MainParameters.ParameterToHost = null;
                Global.MainParameters.ActiveParametersToHost = null;
                Global.MainDashboard.Save(Global.CurrentFile);
                Global.MainDashboard.SaveConfigFile(Global.CurrentFile);
                s.SetVisualSelection(true);
                Global.MainParameters.ParameterToHost = _parRemember.ParameterToHost;
                Global.MainParameters.ParameterToDashboard = _parRemember.ParameterToDashboard;
                Global.MainParameters.ActiveParametersToHost = _parRemember.ActiveParametersToHost;
                Functions.SaveToZip(Global.CurrentFile);
                Text = $@"{Global.sLanguage[1561]} - {Path.GetFileName(Global.CurrentFile)}";
            }
            catch (Exception err)
            {
                // Whatever step failed, the selection markers and the parameter maps from
                // _parRemember are put back before the error is shown. This keeps the form from
                // staying with markers hidden or maps null.
                s.SetVisualSelection(true);
                Global.MainParameters.ParameterToHost = _parRemember.ParameterToHost;
                Global.MainParameters.ParameterToDashboard = _parRemember.ParameterToDashboard;
                Global.MainParameters.ActiveParametersToHost = _parRemember.ActiveParametersToHost;
                Global.ErrorMessageBox(err);
            }
        }

        /// <summary>
        /// Rebuilds Global.MainDashboard.PageList so that the pages of the group selected in
        /// c1FlexGrid1 follow the order of the visible tabs in c1DockingTab1, and Overview pages
        /// come last. For example, with group G1 selected, PageList [P1(G1), P2(G2), P3(G1)] and
        /// visible tabs P3 then P1, the result is [P2, P3', P1'], where the primes mark clones.
        /// </summary>
        private void SavePageListOrder()
        {
            Collection<Pages> tmpPageList = new Collection<Pages>();
            // Snapshot of each page's active parameters, taken before any entry is removed, so
            // entries can be put back under the same Id once the list is rebuilt. The Dictionary
            // copies the key/collection pairs, so the collections themselves are still shared with
            // the original map.
            var activeParameters =
                new Dictionary<string, Collection<ParameterLight>>(Global.MainParameters.ActivePageParameters);
            List<Pages> toRemove = new List<Pages>();
            // RowSel, the grid's selected row, is used as the index into TabGroups, so it must lie
            // within TabGroups' range.
            var selectedTabPageOrder = c1FlexGrid1.RowSel;

            foreach (var item in Global.MainDashboard.PageList)
            {
                // Each page is cloned, and then ControlNames, IsLoaded and UnDoObject are set back
                // to the original's values. The clone therefore shares the control name list and
                // the undo history with the page it replaces, and the fresh objects assigned just
                // before are replaced at once.
                Pages item2 = (Pages)Functions.DeepClone(item);
                item2.ControlNames = new Collection<string>();
                item2.ControlNames = item.ControlNames;
                item2.IsLoaded = item.IsLoaded;
                item2.UnDoObject = new UndoRedo(o);
                item2.UnDoObject = item.UnDoObject;

                // Selected is copied over explicitly because the loops below use it to decide
                // which clone becomes s.CurPage.
                if (item.Selected)
                {
                    item2.Selected = true;
                }

                tmpPageList.Add(item2);
            }

            // Pages of the selected group leave PageList together with their ActivePageParameters
            // entries. Only those whose tab is visible are added back below, so a page of this
            // group without a visible tab drops out of the list.
            toRemove = Global.MainDashboard.PageList.Where(x => x.GroupName == Global.MainDashboard.TabGroups[selectedTabPageOrder].ControlName).ToList();

            if (toRemove.Count > 0)
            {
                foreach (var item in toRemove)
                {
                    if (Global.MainParameters.ActivePageParameters.ContainsKey(item.Id))
                    {
                        Collection<ParameterLight> tmpColl;
                        Global.MainParameters.ActivePageParameters.TryRemove(item.Id, out tmpColl);
                    }
                    Global.MainDashboard.PageList.Remove(item);
                }
            }

            // Visible tabs with a Tag are walked in tab order, and for each one the clone whose Id
            // equals the Tag's text is appended. Each such tab must match a page Id, because no
            // match leaves page null and page.Selected then throws.
            foreach (C1DockingTabPage tp in c1DockingTab1.TabPages)
            {
                if (tp.Tag != null && tp.TabVisible == true)
                {
                    Pages page = tmpPageList.Where(n => n.Id == tp.Tag.ToString()).FirstOrDefault();
                    if (page.Selected)
                    {
                        s.CurPage = page;
                    }
                    Global.MainDashboard.PageList.Add(page);
                    Collection<ParameterLight> tmpCol;
                    // The entry is removed and then re-added from the snapshot. A page keeps its
                    // parameters this way, and a page absent from the snapshot ends up with none.
                    Global.MainParameters.ActivePageParameters.TryRemove(page.Id, out tmpCol);

                    if (activeParameters.ContainsKey(page.Id))
                    {
                        Global.MainParameters.ActivePageParameters.TryAdd(page.Id, activeParameters[page.Id]);
                    }
                }
            }

            // Overview pages are taken out and then appended again from tmpPageList. This moves
            // them to the end of PageList while keeping their relative order.
            toRemove = Global.MainDashboard.PageList.Where(n => n.PageType == Dashboard.Enums.PageType.Overview).ToList();
            if (toRemove.Count > 0)
            {
                foreach (var item in toRemove)
                {
                    Global.MainDashboard.PageList.Remove(item);
                }
            }

            // As in the tab loop, every Overview page must have a clone with the same Id in
            // tmpPageList, since no match leaves page null. Its parameters are restored from the
            // snapshot in the same way.
            foreach (Pages lstPg in toRemove)
            {
                Pages page = tmpPageList.Where(n => n.Id == lstPg.Id).FirstOrDefault();
                if (page.Selected)
                {
                    s.CurPage = page;
                }
                Global.MainDashboard.PageList.Add(page);
                Collection<ParameterLight> tmpCol;
                Global.MainParameters.ActivePageParameters.TryRemove(page.Id, out tmpCol);

                if (activeParameters.ContainsKey(page.Id))
                {
                    Global.MainParameters.ActivePageParameters.TryAdd(page.Id, activeParameters[page.Id]);
                }
            }
            // The shown page follows its clone, as s.CurPage does.
            Global.ActivePage = Global.MainDashboard.PageList.FirstOrDefault(p => p.Id == Global.ActivePage.Id) ?? Global.ActivePage;
        }
    }
}
