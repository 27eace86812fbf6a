/*
 * Holds the state of the dashboard editor form and the handlers behind its ribbon, docking tabs
 * and page tree. The constructor and the New and Open commands rebuild the view in the same order.
 * They clear pages and tabs, reset Global, draw groups and pages, then refresh texts and controls.
 * Only after that do they set bIsAllLoaded, which SelectPageOfTab checks before it reacts to tab
 * events. Pages are matched across views by id: a tab's Tag and a tree child's Tag hold ids, while
 * root tree nodes are keyed by page name. Every insert button goes through Insert, which creates
 * an element and then repaints the page.
 */
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using HwParameters;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using Enums = WinDashboard.Dashboard.Enums;
using Helper = WinDashboard.SetControls.Helper;
using DBPanel = WinDashboard.UserControls.DBPanel;

namespace WinDashboard
{
    /// <summary>
    /// The form's constructor, its own fields and the handlers that Init wires.
    /// </summary>
    public partial class DashboardForm
    {
        /// <summary>
        /// Passed to every SetControls Create call and to page drawing; LoadConfiguration runs on
        /// it after each rebuild.
        /// </summary>
        internal Helper o = new Helper();
        internal Selection s;
        internal RecentDocuments r;
        internal Conditions c = new Conditions();
        internal DashboardForm form;
        internal UndoRedo UnDoObject;
        /// <summary>
        /// Folder of the last opened file; OpenFile sets it, and both the save dialog and the open
        /// dialog start there.
        /// </summary>
        private string tmpPath = "";
        /// <summary>
        /// Name of the current dashboard file, also used as the name of its saved-state copy in the
        /// work folder; New empties it.
        /// </summary>
        private string dshFile = "";
        /// <summary>
        /// Keeps the three host delegates as they were at construction, with ParameterToDashboard
        /// already pointing at ParameterUpdated.
        /// </summary>
        private Parameters _parRemember = new Parameters();
        private long hLockClient;
        internal ConfigPackager.VersionStatus VersionStatus;
        /// <summary>
        /// Taken from the side dock's width at construction; SetDefaultConfiguration writes it into
        /// the dashboard only when it is above zero.
        /// </summary>
        internal int LeftPanelWidth;
        private int rowIndex = -1;
        private int oldIndex;
        /// <summary>
        /// False while pages are being rebuilt, so SelectPageOfTab ignores the tab events raised in
        /// the meantime.
        /// </summary>
        private bool bIsAllLoaded;
        private bool isNewAdded;
        private CellStyle CustomStyle;
        private CellStyle DefaultStyle;

        /// <summary>
        /// The recent files of the application menu; the host may hand in its own list.
        /// </summary>
        public Collection<string> RecentDocuments { get; set; }

        internal HelperControls.Enums.OpenAction OpenActions { get; set; }

        [DllImport("user32.dll", EntryPoint = "LockWindowUpdate")]
        private static extern bool NativeLockWindowUpdate(int hWndLock);

        /// <summary>
        /// Stops (or, with 0, resumes) redrawing a window; a runtime without user32 (Mono) draws
        /// on.
        /// </summary>
        private static bool LockWindowUpdate(int hWndLock)
        {
            // Only a missing library or entry point is turned into false; any other exception
            // still reaches the caller.
            try { return NativeLockWindowUpdate(hWndLock); }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) { return false; }
        }

        public DashboardForm()
        {
            // Must run first, because the steps below read and change designer controls such as
            // c1CommandDock1 and ribbonToggleButton8.
            InitializeComponent();
            // Global is shared, so a second form in the same process reuses the folder the first
            // one made; the "N" format gives 32 hex digits without hyphens.
            if (string.IsNullOrEmpty(Global.TempFolder))
            {
                // The session's work folder: the open .dsh is copied here, and closing deletes it.
                Global.TempFolder = Path.Combine(Path.GetTempPath(), "WinDashboard_" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Global.TempFolder);
            }
            // Live values reach the controls through ParameterUpdated; a save clears the three
            // delegates and restores them from this copy.
            Global.MainParameters.ParameterToDashboard = ParameterUpdated;
            _parRemember.ParameterToHost = Global.MainParameters.ParameterToHost;
            _parRemember.ParameterToDashboard = Global.MainParameters.ParameterToDashboard;
            _parRemember.ActiveParametersToHost = Global.MainParameters.ActiveParametersToHost;
            LeftPanelWidth = c1CommandDock1.Width;
            // Locking the window is the host's work: with no host the button is not shown.
            ribbonToggleButton8.Visible = Global.MainParameters.LockUnlockWindow != null;

            Init();
            InitRecentDocumentList();
            InitGroup(Global.MainDashboard, true);
            // One standard page and one overview page, which is the minimum the page delete keeps
            // for each kind.
            CreateInitialPage(Enums.PageType.Standard, Global.MainDashboard);
            CreateInitialPage(Enums.PageType.Overview, Global.MainDashboard);
            SetLanguageText();
            o.LoadConfiguration();
            ToggleControls();
            // Set last: until this point SelectPageOfTab ignores the tab events raised while the
            // initial pages are created.
            bIsAllLoaded = true;
        }

        #region Methods

        private DialogResult SaveFileDialog(string ext, string title, string filter, string fileName)
        {
            saveFileDialog1.DefaultExt = ext;
            saveFileDialog1.Title = title;
            saveFileDialog1.Filter = filter;
            saveFileDialog1.FileName = fileName;
            // Without a usable folder from the last opened file, the dialog keeps its own initial
            // directory.
            if (!string.IsNullOrEmpty(tmpPath) && Directory.Exists(tmpPath))
                saveFileDialog1.InitialDirectory = tmpPath;
            // Returns the dialog's result; the chosen path stays in saveFileDialog1.FileName.
            return saveFileDialog1.ShowDialog(this);
        }

        /// <summary>
        /// Writes the layout of the side panel into the dashboard before it is saved.
        /// </summary>
        private void SetDefaultConfiguration(Main main, bool fromSave)
        {
            // A width of zero or less leaves the dashboard's stored width unchanged.
            if (LeftPanelWidth > 0)
                main.Configuration.LeftPanelWidth = LeftPanelWidth;
            // The visibility of the overview tab and the group tab is stored as the dashboard's
            // show flags.
            main.Configuration.ShowOvewView = c1DockingTabPage2.TabVisible;
            main.Configuration.ShowGroups = c1DockingTabPage5.TabVisible;
        }

        /// <summary>
        /// Reads the version record (config.ini in the work folder) of the open dashboard into
        /// Global.VersionDB again, then sets the mode and buttons for the form's VersionStatus.
        /// </summary>
        private void LoadVersion()
        {
            string configFile = Path.Combine(Global.TempFolder, "config.ini");
            // Without config.ini the previous Global.VersionDB stays, yet the mode and buttons are
            // still set from VersionStatus.
            if (File.Exists(configFile))
                Global.VersionDB = ConfigPackager.LoadConfigFile(configFile);
            UseVersionStatus();
        }

        private void SetSelectionPagebyTab()
        {
            // A tab's Tag holds the page id; with no tab or no tag nothing changes.
            C1DockingTabPage tab = c1DockingTab1.SelectedTab;
            if (tab == null || tab.Tag == null) return;
            s.CurPage = Global.MainDashboard.PageList.Where(n => n.Id == tab.Tag.ToString()).FirstOrDefault();
            // An id that matches no page leaves CurPage null but keeps the previous active page.
            Global.ActivePage = s.CurPage ?? Global.ActivePage;
            s.ChangePageSelection(false);
        }

        private void InitTree()
        {
            // BeginUpdate and EndUpdate hold back repainting until the nodes of every page are in,
            // in PageList order.
            treeView1.BeginUpdate();
            treeView1.Nodes.Clear();
            foreach (Pages pg in Global.MainDashboard.PageList)
                FillTree(pg);
            treeView1.EndUpdate();
        }

        private bool IsEqualFiles()
        {
            // True when the dashboard equals its saved copy; AskSaveChanges then skips its
            // question.
            return CompareDsh();
        }

        internal void ShowTreeView()
        {
            // The right dock shows only in edit mode and only while the property grid or the bound
            // tab is on; the tree is rebuilt only when the bound tab is shown.
            if (Global.IsEditMode)
            {
                c1CommandDock3.Visible = Global.bGridPropertyVisible || Global.bBoundVisible;
                c1DockingTabPage3.TabVisible = Global.bBoundVisible;
                if (Global.bBoundVisible) InitTree();
            }
            else
            {
                c1CommandDock3.Visible = false;
            }
        }

        /// <summary>
        /// The insert tab needs a selected page: every insert places its element on it.
        /// </summary>
        internal void SetEnabledRibbonTabs(bool enabled)
        {
            // Every item of every group on ribbonTab3 gets the same state.
            foreach (C1.Win.C1Ribbon.RibbonGroup group in ribbonTab3.Groups)
                foreach (C1.Win.C1Ribbon.RibbonItem item in group.Items)
                    item.Enabled = enabled;
        }

        internal void ShowSizeLocationInStatus(Control control)
        {
            // Example: a control at 10,20 sized 100 by 30 shows "X: 10  Y: 20  W: 100  H: 30";
            // null clears the field.
            c1StatusBar1.Items[0].Text = control == null ? "" :
                string.Format("X: {0}  Y: {1}  W: {2}  H: {3}", control.Left, control.Top, control.Width, control.Height);
        }

        /// <summary>
        /// Collapses the node of the page left and selects the node of the page entered; either
        /// name may be null or missing from the tree.
        /// </summary>
        internal void SelectNode(string newPageName, string oldPageName)
        {
            // Root nodes are keyed by page name; when the old and new page are the same, the
            // collapse is skipped so the node stays open.
            if (!string.IsNullOrEmpty(oldPageName) && oldPageName != newPageName && treeView1.Nodes.ContainsKey(oldPageName))
                treeView1.Nodes[oldPageName].Collapse();
            if (!string.IsNullOrEmpty(newPageName) && treeView1.Nodes.ContainsKey(newPageName))
            {
                treeView1.Nodes[newPageName].Expand();
                // Setting SelectedNode raises AfterSelect with action Unknown, which
                // TreeView1_AfterSelect ignores, so this does not switch pages a second time.
                treeView1.SelectedNode = treeView1.Nodes[newPageName];
            }
        }

        /// <summary>
        /// Lists a new element that has no parameter yet under the active page's node.
        /// </summary>
        internal void CreateNode(string id, string name, string type)
        {
            // With no active page the element is not listed.
            if (Global.ActivePage == null) return;
            Pages pg = Global.ActivePage;
            if (!treeView1.Nodes.ContainsKey(pg.Name))
                treeView1.Nodes.Add(new TreeNode { Name = pg.Name, Text = Translation.GetCaption(pg, 0), ForeColor = Color.Black });
            List<TreeNode> nodes = new List<TreeNode>();
            AddNewNode(id, name, type, true, Enums.ItemStatus.WithoutParameter, ref nodes);
            // AddNewNode appends exactly one node, so nodes[0] is the node just built.
            treeView1.Nodes[pg.Name].Nodes.Add(nodes[0]);
            treeView1.Nodes[pg.Name].Expand();
        }

        private void AddNewNode(string id, string name, string type, bool activePage, Enums.ItemStatus status, ref List<TreeNode> nodes)
        {
            // Name "Label1" and type "Label" give the text "Label1 (Label)". The node's key is the
            // name, and its Tag is the element id that TreeView1_AfterSelect looks up.
            TreeNode node = new TreeNode(name + " (" + type + ")")
            {
                Name = name,
                Tag = id,
                ToolTipText = status.ToString(),
                ForeColor = status == Enums.ItemStatus.WithoutParameter ? Color.Gray : Color.Red
            };
            // Elements of pages other than the active one are dark gray whatever their status;
            // otherwise gray means no parameter and red means any other status.
            if (!activePage) node.ForeColor = Color.DarkGray;
            // Appended to the caller's list, so one list can gather nodes over several calls.
            nodes.Add(node);
        }

        /// <summary>
        /// The first problem of an element's parameter: none set, unknown to the device, or no bit
        /// where one is needed.
        /// </summary>
        private Enums.ItemStatus SetItemStatus(Parameter p, bool mustBeBit)
        {
            // The checks run in order and the first failure wins: an unknown number is reported
            // even if the parameter is also not a bit.
            if (p == null) return Enums.ItemStatus.WithoutParameter;
            if (!Global.MainParameters.NumberExist(p.lNumber)) return Enums.ItemStatus.ParameterNotExist;
            // Either a bit or a hex value satisfies an element that needs a bit.
            if (mustBeBit && !p.bBit && !p.bHexValue) return Enums.ItemStatus.ParamterNotBit;
            // Get is reached only after NumberExist has found the number.
            Parameter main = Global.MainParameters.Get(p.lNumber);
            // Unit, minimum and maximum must equal the device's values exactly; only a full match
            // returns None.
            if (main.sOriginalUnit != p.sOriginalUnit) return Enums.ItemStatus.UnitNotMatch;
            if (main.fOriginalParMin != p.fOriginalParMin) return Enums.ItemStatus.ParameterMinValueNotMatch;
            if (main.fOriginalParMax != p.fOriginalParMax) return Enums.ItemStatus.ParameterMaxValueNotMatch;
            return Enums.ItemStatus.None;
        }

        /// <summary>
        /// A button function whose argument names a parameter the device does not have, or a
        /// value outside its range.
        /// </summary>
        private Enums.ItemStatus SetItemStatus(int lNumber, double value)
        {
            // Never returns None: a number the device knows gives ParameterValueWrong.
            if (!Global.MainParameters.NumberExist(lNumber)) return Enums.ItemStatus.ParameterNotExist;
            return Enums.ItemStatus.ParameterValueWrong;
        }

        internal void SetPageButtonsEnabled(bool enabled)
        {
            // These are the add, edit and delete page buttons, whose handlers follow below.
            ribbonButton6.Enabled = enabled;
            ribbonButton7.Enabled = enabled;
            ribbonButton8.Enabled = enabled;
        }

        /// <summary>
        /// Asks whether unsaved changes are to be saved first, as closing does; false when the
        /// user cancels.
        /// </summary>
        internal bool AskSaveChanges()
        {
            // As on closing: a dashboard never saved gets its id, so it is compared with a blank one.
            if (Global.MainDashboard.FileId == null)
                Global.MainDashboard.FileId = Guid.NewGuid().ToString();
            // No question is asked in the light version, for a read-only edition, in adaptive work
            // mode, or when nothing has changed.
            if (Global.kProgramLightVersion || VersionStatus == ConfigPackager.VersionStatus.Readonly
                || Global.isAdaptiveWorkMode || IsEqualFiles())
                return true;
            // The "xxx" placeholder in the text receives the current file.
            DialogResult dr = MessageBox.Show(Global.sLanguage[1645].Replace("xxx", Global.CurrentFile), Global.sLanguage[172],
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // Yes runs RibbonButton3_Click first; both Yes and No then let the caller go on, and
            // only Cancel stops it.
            if (dr == DialogResult.Yes) RibbonButton3_Click(this, EventArgs.Empty);
            return dr != DialogResult.Cancel;
        }

        /// <summary>
        /// Removes every page tab and tree node before another dashboard is shown.
        /// </summary>
        private void ClearPages()
        {
            // The selection is dropped before the tabs holding its controls are disposed.
            if (s.CurPage != null || Global.SelectedControls.Count != 0) s.RemoveSelection();
            // ToList copies the pages first, because removing from TabPages while enumerating it
            // would change the collection under the loop.
            foreach (C1DockingTab tab in new[] { c1DockingTab1, c1DockingTab2 })
                foreach (C1DockingTabPage tp in tab.TabPages.ToList())
                {
                    tab.TabPages.Remove(tp);
                    // Removed tabs are disposed so their page controls are freed.
                    tp.Dispose();
                }
            treeView1.Nodes.Clear();
            // With no current page, the next tab selection always takes its page as new.
            s.CurPage = null;
            s.PrevPage = null;
        }

        /// <summary>
        /// Shows a dashboard file (.dsh, or its zip copy): its pages, groups and edition, and
        /// remembers it as the current and a recent file.
        /// </summary>
        internal void OpenFile(string file)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Keeps SelectPageOfTab from reacting to the tab events of the rebuild below.
                bIsAllLoaded = false;
                string path = file;
                string source = file;
                if (string.Equals(Path.GetExtension(file), ".zip", StringComparison.OrdinalIgnoreCase))
                {
                    // The zip copy holds the .dsh and its working files (config.ini, pictures):
                    // they go into the work folder, and the .dsh beside the zip is the current file.
                    C1.C1Zip.C1ZipFile zip = new C1.C1Zip.C1ZipFile();
                    zip.Open(file);
                    foreach (C1.C1Zip.C1ZipEntry entry in zip.Entries)
                    {
                        // GetFileName flattens the entries, so an entry in a subfolder lands
                        // directly in the work folder; with several .dsh entries the last one is
                        // loaded.
                        string target = Path.Combine(Global.TempFolder, Path.GetFileName(entry.FileName));
                        entry.Extract(target);
                        if (string.Equals(Path.GetExtension(target), ".dsh", StringComparison.OrdinalIgnoreCase))
                            source = target;
                    }
                    // Example: a zip in folder D holding line1.dsh gives source = work
                    // folder\line1.dsh and path = D\line1.dsh.
                    path = Path.Combine(Path.GetDirectoryName(file), Path.GetFileName(source));
                }
                // Loaded before anything is cleared: if loading throws, the catch reports it and
                // the dashboard already shown stays.
                Main main = Global.MainDashboard.Load(source, false);
                ClearPages();
                Global.Clear();
                Global.MainDashboard = main;
                Global.FileId = main.FileId;
                Global.CurrentFile = path;
                dshFile = Path.GetFileName(path);
                tmpPath = Path.GetDirectoryName(path);
                // The copy in the work folder is the saved state that CompareDsh compares with.
                if (source == path)
                    File.Copy(path, Path.Combine(Global.TempFolder, dshFile), true);
                Conditions.checkConditionForOldFiles();

                main.DrawPages(o, false, null);
                // The first standard page becomes active, else the first page of any kind, or null
                // when there are no pages.
                Global.ActivePage = main.PageList.Where(x => x.PageType == Enums.PageType.Standard).FirstOrDefault() ?? main.PageList.FirstOrDefault();
                InitGroup(main, false);
                // The group of the grid's selected row is drawn only when that row lies inside
                // TabGroups.
                if (c1FlexGrid1.RowSel >= 0 && c1FlexGrid1.RowSel < main.TabGroups.Count)
                    main.DrawPagesGroup(o, main.TabGroups[c1FlexGrid1.RowSel].ControlName, null);
                // The recent list records the file as it was opened, so a zip stays listed as the
                // zip.
                r.recentDocumentslist.Update(file);
                LoadVersion();
                SetLanguageText();
                o.LoadConfiguration();
                ToggleControls();
                // From here on tab events select pages again; edit mode then makes the selected
                // tab's page current, and view mode starts the live values.
                bIsAllLoaded = true;
                if (Global.IsEditMode) SetSelectionPagebyTab();
                else StartUpdateValues();
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
            finally
            {
                // The cursor is reset whether loading worked or not.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Selects the page of a docking tab's selected tab: in edit mode as the current page, in
        /// view mode by starting its value updates.
        /// </summary>
        private void SelectPageOfTab(C1DockingTab tab)
        {
            // Nothing happens during a rebuild, while the form is disposing, or for a tab without
            // a page id in its Tag.
            if (!bIsAllLoaded || Disposing || tab.SelectedTab == null || tab.SelectedTab.Tag == null) return;
            if (!Global.IsEditMode)
            {
                StartUpdateValues();
                return;
            }
            SetPageButtonsEnabled(true);
            string id = tab.SelectedTab.Tag.ToString();
            // Several tab events reach this method for one click; this check makes the repeats for
            // the same page do nothing.
            if (s.CurPage == null || s.CurPage.Id != id)
            {
                Global.bIsByComboChange = false;
                s.CurPage = Global.MainDashboard.PageList.Where(n => n.Id == id).FirstOrDefault();
                // An id that matches no page keeps the previous active page.
                Global.ActivePage = s.CurPage ?? Global.ActivePage;
                s.ChangePageSelection(false);
            }
        }

        /// <summary>
        /// Puts an element of the insert tab on the selected page and repaints it.
        /// </summary>
        private void Insert(Func<Control> create)
        {
            // Create runs first so that the repaint includes the new element.
            create();
            RefreshPanel(true);
        }

        #endregion

        #region Docking tabs and tree

        /// <summary>
        /// Selection, click and mouse-down all come through SelectPageOfTab, which ignores repeats
        /// for the page already current.
        /// </summary>
        private void C1DockingTab1_SelectedTabChanged(object sender, EventArgs e)
        {
            SelectPageOfTab(c1DockingTab1);
        }

        private void C1DockingTab1_Click(object sender, EventArgs e)
        {
            SelectPageOfTab(c1DockingTab1);
        }

        private void C1DockingTab1_MouseDown(object sender, MouseEventArgs e)
        {
            SelectPageOfTab(c1DockingTab1);
        }

        private void C1DockingTab2_SelectedTabChanged(object sender, EventArgs e)
        {
            SelectPageOfTab(c1DockingTab2);
        }

        private void C1DockingTab2_Click(object sender, EventArgs e)
        {
            SelectPageOfTab(c1DockingTab2);
        }

        private void C1DockingTab2_MouseDown(object sender, MouseEventArgs e)
        {
            SelectPageOfTab(c1DockingTab2);
        }

        /// <summary>
        /// This tab page holds the overview tab, so its click selects from c1DockingTab2.
        /// </summary>
        private void C1DockingTabPage2_Click(object sender, EventArgs e)
        {
            SelectPageOfTab(c1DockingTab2);
        }

        private void C1DockingTab1_SelectedIndexChanging(object sender, SelectedIndexChangingEventArgs e)
        {
            // The selection belongs to the page being left.
            if (Global.IsEditMode && Global.SelectedControls.Count != 0) s.RemoveSelection();
        }

        private void C1DockingTabPage3_TabVisibleChanged(object sender, EventArgs e)
        {
            // The tab's visibility is mirrored into the shared flag and the ribbon toggle, and the
            // dock follows the same rule as in ShowTreeView.
            Global.bBoundVisible = c1DockingTabPage3.TabVisible;
            ribbonToggleButton4.Pressed = Global.bBoundVisible;
            c1CommandDock3.Visible = Global.IsEditMode && (Global.bGridPropertyVisible || Global.bBoundVisible);
        }

        private void C1DockingTabPage4_TabVisibleChanged(object sender, EventArgs e)
        {
            // Same as for the bound tab, here for the property grid tab and ribbonToggleButton7.
            Global.bGridPropertyVisible = c1DockingTabPage4.TabVisible;
            ribbonToggleButton7.Pressed = Global.bGridPropertyVisible;
            c1CommandDock3.Visible = Global.IsEditMode && (Global.bGridPropertyVisible || Global.bBoundVisible);
        }

        private void C1DockingTabPage4_SizeChanged(object sender, EventArgs e)
        {
        }

        private void TreeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
        }

        /// <summary>
        /// A click on a node shows its page and selects its element.
        /// </summary>
        private void TreeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Unknown marks a selection made in code, as by SelectNode, which must not switch
                // pages again; view mode ignores the tree.
                if (e.Action == TreeViewAction.Unknown || !Global.IsEditMode) return;
                // Root nodes are pages named by page name; child nodes are the elements under
                // them.
                string pageName = e.Node.Parent == null ? e.Node.Name : e.Node.Parent.Name;
                Pages page = Global.MainDashboard.PageList.Where(x => x.Name == pageName).FirstOrDefault();
                if (page == null) return;
                // Overview pages live in c1DockingTab2, all other pages in c1DockingTab1.
                C1DockingTab tab = page.PageType == Enums.PageType.Overview ? c1DockingTab2 : c1DockingTab1;
                C1DockingTabPage tp = tab.TabPages.Where(x => x.Tag != null && x.Tag.ToString() == page.Id).FirstOrDefault();
                if (tp == null) return;
                // The explicit call below also selects the page when the index does not change, as
                // when the tab was already shown.
                tab.SelectedIndex = tab.TabPages.IndexOf(tp);
                SelectPageOfTab(tab);
                // A page node only shows its page; an element node also selects its control.
                if (e.Node.Parent == null) return;
                // The element is found by the id in the node's Tag, inside the first control of
                // the tab page.
                Control ctrl = Functions.GetControlbyTag(e.Node.Tag.ToString(), tp.Controls[0]);
                if (ctrl != null) o.SetSelection(ctrl);
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        #endregion

        #region File and page buttons

        private void RibbonButtonOpen_Click(object sender, EventArgs e)
        {
            // Cancel in the save question stops the open.
            if (!AskSaveChanges()) return;
            // The dialog starts in the folder of the last opened file.
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "Dashboard (*.dsh)|*.dsh|Dashboard zip (*.zip)|*.zip", InitialDirectory = tmpPath })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK) OpenFile(dlg.FileName);
            }
        }

        /// <summary>
        /// New: an empty dashboard with the default group, one page and one overview page.
        /// </summary>
        private void RibbonButton38_Click(object sender, EventArgs e)
        {
            // Same order of steps as the constructor, without the recent-list and configuration
            // steps.
            if (!AskSaveChanges()) return;
            bIsAllLoaded = false;
            ClearPages();
            Global.Clear();
            // The blank dashboard also drops the layout and flags the last file saved into it.
            Global.MainDashboard = new Main();
            dshFile = "";
            InitGroup(Global.MainDashboard, true);
            CreateInitialPage(Enums.PageType.Standard, Global.MainDashboard);
            CreateInitialPage(Enums.PageType.Overview, Global.MainDashboard);
            SetLanguageText();
            ToggleControls();
            bIsAllLoaded = true;
            // In edit mode the page of the selected tab becomes current.
            if (Global.IsEditMode) SetSelectionPagebyTab();
        }

        /// <summary>
        /// Save as: the save that asks for a path, whatever file is open.
        /// </summary>
        private void RibbonButton29_Click(object sender, EventArgs e)
        {
            // With CurrentFile blank, SaveFile asks for a path; if it is still blank afterwards,
            // as after a cancel, the old file is restored.
            string current = Global.CurrentFile;
            Global.CurrentFile = "";
            SaveFile();
            if (Global.CurrentFile.Length == 0) Global.CurrentFile = current;
        }

        /// <summary>
        /// Adds a page to the group shown (or an overview page while the overview is in use).
        /// </summary>
        private void RibbonButton6_Click(object sender, EventArgs e)
        {
            // StandardPanelListIndex 1 means the overview is in use, so the new page is an
            // overview page.
            Enums.PageType type = Global.StandardPanelListIndex == 1 ? Enums.PageType.Overview : Enums.PageType.Standard;
            Pages page = new Pages { PageType = type };
            page.CreateNew(Global.MainDashboard);
            // A standard page joins the group of the grid's selected row; with no row selected
            // (RowSel -1) it gets no group.
            if (type == Enums.PageType.Standard && c1FlexGrid1.RowSel >= 0)
                page.GroupName = Global.MainDashboard.TabGroups[c1FlexGrid1.RowSel].ControlName;
            // Each page gets its own undo history.
            page.UnDoObject = new UndoRedo(o);
            page.UnDoObject.EnableDisableUndoRedoFeature += UnDoObject_EnableDisableUndoRedoFeature;
            Global.MainDashboard.PageList.Add(page);
            // The page is drawn first, then the tab of its kind selects it.
            Global.MainDashboard.DrawPages(o, true, page);
            SelectPageOfTab(type == Enums.PageType.Overview ? c1DockingTab2 : c1DockingTab1);
        }

        /// <summary>
        /// Edits the selected page: its properties in the property grid.
        /// </summary>
        private void RibbonButton7_Click(object sender, EventArgs e)
        {
            if (Global.ActivePage == null) return;
            // The flag is set before ShowPropertyGrid so that the grid is shown.
            Global.bGridPropertyVisible = true;
            ShowPropertyGrid();
            userPropertyGrid.SetObject(Global.ActivePage);
        }

        /// <summary>
        /// Deletes the selected page; the last page of its kind stays.
        /// </summary>
        private void RibbonButton8_Click(object sender, EventArgs e)
        {
            Pages page = Global.ActivePage;
            // A page is deleted only when another page of its kind remains; with a single overview
            // page, for example, the delete does nothing.
            if (page == null || Global.MainDashboard.PageList.Count(x => x.PageType == page.PageType) < 2) return;
            if (MessageBox.Show(Global.sLanguage[1644], Global.sLanguage[847], MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            s.RemoveSelection();
            C1DockingTab tab = page.PageType == Enums.PageType.Overview ? c1DockingTab2 : c1DockingTab1;
            C1DockingTabPage tp = tab.TabPages.Where(x => x.Tag != null && x.Tag.ToString() == page.Id).FirstOrDefault();
            if (tp != null)
            {
                tab.TabPages.Remove(tp);
                tp.Dispose();
            }
            // The page's parameters are removed from the active-page list before the page itself
            // goes; ToList copies the keys first.
            foreach (int lNumber in page.ParamNumbers.Keys.ToList())
                Global.MainParameters.ActivePageParametersDelete(page.Id, lNumber);
            Global.MainDashboard.PageList.Remove(page);
            if (treeView1.Nodes.ContainsKey(page.Name)) treeView1.Nodes.RemoveByKey(page.Name);
            // A null CurPage makes SelectPageOfTab treat the next page as new.
            s.CurPage = null;
            // First cannot fail here, because the count check left at least one page of this kind.
            Global.ActivePage = Global.MainDashboard.PageList.Where(x => x.PageType == page.PageType).First();
            SelectPageOfTab(tab);
        }

        private void RibbonButton30_Click(object sender, EventArgs e)
        {
            // Without a help file nothing happens.
            if (!string.IsNullOrEmpty(Global.MainParameters.sHelpFile))
                Help.ShowHelp(this, Global.MainParameters.sHelpFile, HelpNavigator.TopicId, "17100");
        }

        private void RibbonButton31_Click(object sender, EventArgs e)
        {
            // Shows the ribbon at full size again; RibbonButton32 minimizes it.
            c1Ribbon1.Minimized = false;
        }

        private void RibbonButton32_Click(object sender, EventArgs e)
        {
            c1Ribbon1.Minimized = true;
        }

        #endregion

        #region Insert buttons

        private void RibbonButton9_Click(object sender, EventArgs e)
        {
            // Each insert button hands Insert a creator, so creation always comes before the
            // repaint.
            Insert(() => new SetControls.Textbox().Create(o));
        }

        private void RibbonButton10_Click(object sender, EventArgs e)
        {
            Insert(() => new SetControls.Label().Create(o));
        }

        private void RibbonButton33_Click(object sender, EventArgs e)
        {
            Insert(() => new SetControls.LTLcontainer().Create(o));
        }

        private void RibbonButton35_Click(object sender, EventArgs e)
        {
            Insert(() => new SetControls.LNLcontainer().Create(o));
        }

        private void RibbonButton11_Click(object sender, EventArgs e)
        {
            // Horizontal line; RibbonButton12 inserts the vertical one.
            Insert(() => new SetControls.Line().Create(o, Enums.LineTypes.Horiz));
        }

        private void RibbonButton12_Click(object sender, EventArgs e)
        {
            Insert(() => new SetControls.Line().Create(o, Enums.LineTypes.Vert));
        }

        private void RibbonButton13_Click(object sender, EventArgs e)
        {
            Insert(() => new SetControls.Rectangle().Create(o));
        }

        private void RibbonButton15_Click(object sender, EventArgs e)
        {
            Insert(() => new SetControls.Circle().Create(o));
        }

        private void RibbonButton34_Click(object sender, EventArgs e)
        {
            Insert(() => new SetControls.Rhombus().Create(o));
        }

        private void RibbonButton68_Click(object sender, EventArgs e)
        {
            Insert(() => new SetControls.Gauge10().Create(o));
        }

        private void RibbonButton20_Click(object sender, EventArgs e)
        {
            Insert(() => new SetControls.BulbImage().Create(o));
        }

        private void RibbonButton22_Click(object sender, EventArgs e)
        {
            Insert(() => new SetControls.Gauge6().Create(o));
        }

        private void RibbonButton23_Click(object sender, EventArgs e)
        {
            Insert(() => new SetControls.Listbox().Create(o));
        }

        private void RibbonButton24_Click(object sender, EventArgs e)
        {
            Insert(() => new SetControls.Combobox().Create(o));
        }

        private void RibbonButton25_Click(object sender, EventArgs e)
        {
            Insert(() => new SetControls.Checkbox().Create(o));
        }

        private void RibbonButton26_Click(object sender, EventArgs e)
        {
            Insert(() => new SetControls.OnOff().Create(o));
        }

        private void RibbonButton27_Click(object sender, EventArgs e)
        {
            Insert(() => new SetControls.NumericUpDown().Create(o));
        }

        private void RibbonButton46_Click(object sender, EventArgs e)
        {
            Insert(() => new SetControls.Button().Create(o));
        }

        private void RibbonButton47_Click(object sender, EventArgs e)
        {
            Insert(() => new SetControls.FlowLayoutPanel().Create(o));
        }

        /// <summary>
        /// Inserts a picture chosen from a file.
        /// </summary>
        private void RibbonButton56_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "Images|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.ico|*.*|*.*" })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                // The chosen path is kept in Global.CurrentImgFile and also given to the image
                // creator; a cancel inserts nothing.
                Global.CurrentImgFile = dlg.FileName;
                Insert(() => new SetControls.Image().Create(o, dlg.FileName));
            }
        }

        private void RibbonButton17_Click(object sender, EventArgs e)
        {
            // Inserts the horizontal line, then makes it the default of the split button.
            RibbonButton11_Click(sender, e);
            SetSplitDefault(ribbonSplitButton4, ribbonButton17, Enums.LineTypes.Horiz);
        }

        private void RibbonButton18_Click(object sender, EventArgs e)
        {
            RibbonButton12_Click(sender, e);
            SetSplitDefault(ribbonSplitButton4, ribbonButton18, Enums.LineTypes.Vert);
        }

        private void RibbonSplitButton4_Click(object sender, EventArgs e)
        {
            // The Tag holds the line type last stored by SetSplitDefault.
            Insert(() => new SetControls.Line().Create(o, (Enums.LineTypes)ribbonSplitButton4.Tag, null, false));
        }

        private void RibbonButton70_Click(object sender, EventArgs e)
        {
            Insert(() => new SetControls.Gauge1().Create(o, Enums.GaugeTypes.Round, null, false));
            SetSplitDefault(ribbonSplitButton7, ribbonButton70, Enums.GaugeTypes.Round);
        }

        private void RibbonButton71_Click(object sender, EventArgs e)
        {
            Insert(() => new SetControls.Gauge1().Create(o, Enums.GaugeTypes.RoundAS, null, false));
            SetSplitDefault(ribbonSplitButton7, ribbonButton71, Enums.GaugeTypes.RoundAS);
        }

        private void RibbonSplitButton7_Click(object sender, EventArgs e)
        {
            // As with lines, the Tag holds the gauge type last stored by SetSplitDefault.
            Insert(() => new SetControls.Gauge1().Create(o, (Enums.GaugeTypes)ribbonSplitButton7.Tag, null, false));
        }

        /// <summary>
        /// The item used last becomes what its split button inserts, as the gauge items do.
        /// </summary>
        private static void SetSplitDefault(C1.Win.C1Ribbon.RibbonSplitButton split, C1.Win.C1Ribbon.RibbonButton item, object type)
        {
            // The type goes into Tag, which the split button's click casts back; the text and
            // images make the button show that item.
            split.Tag = type;
            split.Text = item.Text;
            split.LargeImage = item.LargeImage;
            split.SmallImage = item.SmallImage;
        }

        // Buttons 19, 21, 28 and 64-67 are hidden: nothing in the code says what they do.
        private void RibbonButton19_Click(object sender, EventArgs e) { }
        private void RibbonButton21_Click(object sender, EventArgs e) { }
        private void RibbonButton28_Click(object sender, EventArgs e) { }
        private void RibbonButton64_Click(object sender, EventArgs e) { }
        private void RibbonButton65_Click(object sender, EventArgs e) { }
        private void RibbonButton66_Click(object sender, EventArgs e) { }
        private void RibbonButton67_Click(object sender, EventArgs e) { }

        #endregion

        #region Raster

        private void RibbonToggleButton2_Click(object sender, EventArgs e)
        {
            // The raster's visibility follows the toggle, and the panel is repainted to show or
            // hide it.
            Global.RasterVisible = ribbonToggleButton2.Pressed;
            RefreshPanel(false);
        }

        private void RibbonCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Only the shared flag is set; nothing is repainted.
            Global.RasterActive = ribbonCheckBox1.Checked;
        }

        private void RibbonNumericBox1_ValueChanged(object sender, EventArgs e)
        {
            // A changed value is applied in the same way as on leaving the box.
            RibbonNumericBox1_LostFocus(sender, e);
        }

        private void RibbonNumericBox1_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter applies the typed value without leaving the box.
            if (e.KeyCode == Keys.Enter) RibbonNumericBox1_LostFocus(sender, e);
        }

        #endregion
    }
}
