/*
 * Builds and refreshes the dashboard form's working state: ribbon setup, event wiring, panel and
 * page refresh, edit-mode visibility, the property panel and language text. Init must run first.
 * It stores the form in the shared object o and creates the selection, recent-documents and undo
 * helpers from it, and InitRecentDocumentList and InitPropertyPanel then use those helpers. Global
 * values decide which page is active and which controls show: Global.IsEditMode,
 * Global.ActivePage, Global.MainDashboard and Global.CurrentFile. Init, RefreshPanel and
 * SetLanguageText show any exception through Global.ErrorMessageBox instead of passing it on.
 */
#region Using Directives
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using C1.Win.C1Ribbon;
using C1.Win.C1SuperTooltip;
using HwParameters;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using WinDashboard.Properties;
using WinDashboard.SetControls;
using WinDashboard.UserControls;
using Enums = WinDashboard.Dashboard.Enums;
#endregion

namespace WinDashboard
{
    public partial class DashboardForm
    {
        #region Functions

        /// <summary>
        /// All setup runs inside one try block, so an exception at any step skips every later step,
        /// including the remaining event subscriptions. Handlers are added with +=, so a second
        /// call to Init would attach each handler again and each event would fire it twice.
        /// </summary>
        private void Init()
        {
            try
            {
                // Selection, RecentDocuments and UndoRedo are all built from o, so o must point at
                // this form before they are created.
                o.CurrentForm = this;
            form = this;
                // 그림 선택자
            s = new Selection(o);
                // 최근 문서 불러오기
            r = new RecentDocuments(o);
                // 되돌리기
            UnDoObject = new UndoRedo(o);

                // 초기화
            if (Global.CurrentFile.Length != 0)
            {
                // Keeps only the folder of the open file. For example, "Dash\\board.file" gives
                // "Dash". When CurrentFile is empty, tmpPath keeps its earlier value.
                tmpPath = Path.GetDirectoryName(Global.CurrentFile);
            }
            
            // The UserFunctions instance is used only for this one call and is not stored.
            var userf = new UserFunctions();
            userf.MakeFuncNamesList();
            
            userPropertyGrid.o = o;


            #region Setting Controls

            // The numeric box holds a decimal, hence the cast. RibbonNumericBox1_ValueChanged is
            // subscribed further down, so setting the value here runs none of this form's
            // handlers.
            ribbonNumericBox1.Value = (decimal)Global.RasterPixel;
            
            c1DockingTab1.AllowDrop = true;
            c1DockingTab1.CanMoveTabs = true;
            c1DockingTab1.TabsSpacing = 2;

            // 그림 삽입 -> 그림 버튼 하단 선택 버튼 설정
            ribbonSplitButton1.Tag = Enums.GaugeTypes.HalfRoundLeft;
            // Each split button stores an Enums value in its Tag. The split buttons' click
            // handlers are attached further down in Init.
            ribbonSplitButton2.Tag = Enums.GaugeTypes.ScalaHoriz;
            ribbonSplitButton3.Tag = Enums.GaugeTypes.GageDialGrey;
            ribbonSplitButton4.Tag = Enums.LineTypes.Horiz;
            ribbonSplitButton7.Tag = Enums.GaugeTypes.Round;

            // The captions are copied once from the matching sub-buttons, so later text changes on
            // those buttons do not carry over to the split buttons.
            ribbonSplitButton2.Text = ribbonButton44.Text;
            ribbonSplitButton3.Text = ribbonButton53.Text;
            ribbonSplitButton4.Text = ribbonButton17.Text;

            // 되돌리기 및 다시 실행
            ribbonButton49.Enabled = false;
            // Undo and redo start disabled. CreateInitialPage hooks
            // UnDoObject_EnableDisableUndoRedoFeature to the active page's undo object.
            ribbonButton50.Enabled = false;

            ribbonToggleButton4.Pressed = false;

            c1DockingTab1.ShowTabs = true;
            c1DockingTab2.ShowTabs = true;

            // Paste starts disabled because nothing has been copied yet in this session.
            o.PasteButtonEnabled(false);

            #endregion

            #region Event Handlers

                // Ribbon
            helpProvider1.SetHelpKeyword(this, "17100");
            // With the TopicId navigator, F1 on the form opens topic "17100" in the help file
            // named by Global.MainParameters.sHelpFile.
            helpProvider1.SetHelpNavigator(this, HelpNavigator.TopicId);
            helpProvider1.HelpNamespace = Global.MainParameters.sHelpFile;

            // Swaps which of the two minimize/restore ribbon buttons is visible.
            c1Ribbon1.MinimizedChanged += new EventHandler(C1Ribbon1_MinimizedChanged);
                // 탭 선택 설정 시 속성 창 설정
            c1DockingTab2.SelectedTabChanged += new EventHandler(C1DockingTab2_SelectedTabChanged);
            c1DockingTab2.Click += new EventHandler(C1DockingTab2_Click);
            c1DockingTabPage2.Click += new EventHandler(C1DockingTabPage2_Click);
            c1DockingTab2.MouseDown += new MouseEventHandler(C1DockingTab2_MouseDown);
            c1DockingTab1.Click += new EventHandler(C1DockingTab1_Click);
            c1DockingTab1.SelectedTabChanged += new EventHandler(C1DockingTab1_SelectedTabChanged);
            // SelectedIndexChanging fires before the tab switch and lets its handler cancel it.
            // SelectedTabChanged fires only after a switch has happened.
            c1DockingTab1.SelectedIndexChanging +=
                new SelectedIndexChangingEventHandler(C1DockingTab1_SelectedIndexChanging);
            c1DockingTab1.MouseDown += new MouseEventHandler(C1DockingTab1_MouseDown);
                // pseudoauto-hide mode
            c1DockingTab3.AutoHidingChanged += new EventHandler(C1DockingTab3_AutoHidingChanged);
                // 탭 선택 설정 시 
            c1DockingTabPage3.TabVisibleChanged += new EventHandler(C1DockingTabPage3_TabVisibleChanged);
            c1DockingTabPage4.TabVisibleChanged += new EventHandler(C1DockingTabPage4_TabVisibleChanged);
            c1DockingTabPage4.SizeChanged += new EventHandler(C1DockingTabPage4_SizeChanged);

                // tree 뷰
            treeView1.BeforeSelect += new TreeViewCancelEventHandler(TreeView1_BeforeSelect);
            treeView1.AfterSelect += new TreeViewEventHandler(TreeView1_AfterSelect);

                // 버튼 설정
            ribbonButton3.Click += new EventHandler(RibbonButton3_Click);
            // Several buttons share a handler. ribbonButton2 and ribbonButton5 share
            // RibbonButtonOpen_Click, ribbonButton4 and ribbonButton38 share RibbonButton38_Click,
            // ribbonButton3 and ribbonButton14 share RibbonButton3_Click, and ribbonButton29 and
            // ribbonButton48 share RibbonButton29_Click. Editing one of these handlers changes
            // every button mapped to it.
            ribbonButton2.Click += new EventHandler(RibbonButtonOpen_Click);
            ribbonButton4.Click += new EventHandler(RibbonButton38_Click);
            ribbonButton5.Click += new EventHandler(RibbonButtonOpen_Click);
            ribbonButton6.Click += new EventHandler(RibbonButton6_Click);
            ribbonButton7.Click += new EventHandler(RibbonButton7_Click);
            ribbonButton8.Click += new EventHandler(RibbonButton8_Click);
            ribbonButton9.Click += new EventHandler(RibbonButton9_Click);
            ribbonButton10.Click += new EventHandler(RibbonButton10_Click);
            ribbonButton11.Click += new EventHandler(RibbonButton11_Click);
            ribbonButton12.Click += new EventHandler(RibbonButton12_Click);
            ribbonButton13.Click += new EventHandler(RibbonButton13_Click);
            ribbonButton14.Click += new EventHandler(RibbonButton3_Click);
            ribbonButton15.Click += new EventHandler(RibbonButton15_Click);
            ribbonButton17.Click += new EventHandler(RibbonButton17_Click);
            ribbonButton18.Click += new EventHandler(RibbonButton18_Click);
            ribbonButton19.Click += new EventHandler(RibbonButton19_Click);
            ribbonButton20.Click += new EventHandler(RibbonButton20_Click);
            ribbonButton21.Click += new EventHandler(RibbonButton21_Click);
            ribbonButton22.Click += new EventHandler(RibbonButton22_Click);
            ribbonButton23.Click += new EventHandler(RibbonButton23_Click);
            ribbonButton24.Click += new EventHandler(RibbonButton24_Click);
            ribbonButton25.Click += new EventHandler(RibbonButton25_Click);
            ribbonButton26.Click += new EventHandler(RibbonButton26_Click);
            ribbonButton27.Click += new EventHandler(RibbonButton27_Click);
            ribbonButton28.Click += new EventHandler(RibbonButton28_Click);
            ribbonButton29.Click += new EventHandler(RibbonButton29_Click);
            ribbonButton30.Click += new EventHandler(RibbonButton30_Click);
            ribbonButton31.Click += new EventHandler(RibbonButton31_Click);
            ribbonButton32.Click += new EventHandler(RibbonButton32_Click);
            ribbonButton33.Click += new EventHandler(RibbonButton33_Click);
            ribbonButton34.Click += new EventHandler(RibbonButton34_Click);
            ribbonButton35.Click += new EventHandler(RibbonButton35_Click);
            ribbonButton36.Click += new EventHandler(RibbonButton36_Click);
            ribbonButton37.Click += new EventHandler(RibbonButton37_Click);
            ribbonButton38.Click += new EventHandler(RibbonButton38_Click);
            ribbonButton40.Click += new EventHandler(RibbonButton40_Click);
            ribbonButton41.Click += new EventHandler(RibbonButton41_Click);
            ribbonButton42.Click += new EventHandler(RibbonButton42_Click);
            ribbonButton43.Click += new EventHandler(RibbonButton43_Click);
            ribbonButton44.Click += new EventHandler(RibbonButton44_Click);
            ribbonButton45.Click += new EventHandler(RibbonButton45_Click);
            ribbonButton46.Click += new EventHandler(RibbonButton46_Click);
            ribbonButton47.Click += new EventHandler(RibbonButton47_Click);
            ribbonButton48.Click += new EventHandler(RibbonButton29_Click);
            ribbonButton49.Click += new EventHandler(RibbonButton49_Click);
            ribbonButton50.Click += new EventHandler(RibbonButton50_Click);
            ribbonButton51.Click += new EventHandler(RibbonButton51_Click);
            ribbonButton52.Click += new EventHandler(RibbonButton52_Click);
            ribbonButton53.Click += new EventHandler(RibbonButton53_Click);
            ribbonButton54.Click += new EventHandler(RibbonButton54_Click);
            ribbonButton55.Click += new EventHandler(RibbonButton55_Click);
            ribbonButton56.Click += new EventHandler(RibbonButton56_Click);
            ribbonButton57.Click += new EventHandler(RibbonButton57_Click);
            ribbonButton58.Click += new EventHandler(RibbonButton58_Click);
            ribbonButton59.Click += new EventHandler(RibbonButton59_Click);
            ribbonButton60.Click += new EventHandler(RibbonButton60_Click);
            ribbonButton61.Click += new EventHandler(RibbonButton61_Click);
            ribbonButton62.Click += new EventHandler(RibbonButton62_Click);
            ribbonButton63.Click += new EventHandler(RibbonButton63_Click);
            ribbonButton64.Click += new EventHandler(RibbonButton64_Click);
            ribbonButton65.Click += new EventHandler(RibbonButton65_Click);
            ribbonButton66.Click += new EventHandler(RibbonButton66_Click);
            ribbonButton67.Click += new EventHandler(RibbonButton67_Click);
            ribbonButton68.Click += new EventHandler(RibbonButton68_Click);
            ribbonButton69.Click += new EventHandler(RibbonButton69_Click);
            ribbonButton70.Click += new EventHandler(RibbonButton70_Click);
            ribbonButton71.Click += new EventHandler(RibbonButton71_Click);
            ribbonButton72.Click += new EventHandler(RibbonButton72_Click);
            ribbonButton73.Click += new EventHandler(RibbonButton73_Click);
            ribbonButton74.Click += new EventHandler(RibbonButton74_Click);
            ribbonButton75.Click += new EventHandler(RibbonButton75_Click);
            ribbonButton76.Click += new EventHandler(RibbonButton76_Click);
            // 버튼 설정 (스플릿 버튼)
            ribbonSplitButton1.Click += new EventHandler(RibbonSplitButton1_Click);
            ribbonSplitButton2.Click += new EventHandler(RibbonSplitButton2_Click);
            ribbonSplitButton3.Click += new EventHandler(RibbonSplitButton3_Click);
            ribbonSplitButton4.Click += new EventHandler(RibbonSplitButton4_Click);
            ribbonSplitButton6.Click += new EventHandler(RibbonSplitButton6_Click);
            ribbonSplitButton7.Click += new EventHandler(RibbonSplitButton7_Click);
                // Checkbox 및 Numeric 설정
            ribbonToggleButton1.Click += new EventHandler(RibbonToggleButton1_Click);
            ribbonToggleButton2.Click += new EventHandler(RibbonToggleButton2_Click);
            ribbonToggleButton4.Click += new EventHandler(RibbonToggleButton4_Click);
            ribbonToggleButton7.Click += new EventHandler(RibbonToggleButton7_Click);
            ribbonToggleButton8.Click += new EventHandler(RibbonToggleButton8_Click);
            ribbonCheckBox1.CheckedChanged += new EventHandler(RibbonCheckBox1_CheckedChanged);
            // The grid size box has four handlers: value change, key release, focus loss and mouse
            // leave.
            ribbonNumericBox1.ValueChanged += new EventHandler(RibbonNumericBox1_ValueChanged);
            ribbonNumericBox1.KeyUp += new KeyEventHandler(RibbonNumericBox1_KeyUp);
            ribbonNumericBox1.LostFocus += new EventHandler(RibbonNumericBox1_LostFocus);
            ribbonNumericBox1.MouseLeave += new EventHandler(RibbonNumericBox1_MouseLeave);

                // 텍스트
            c1FlexGrid1.OwnerDrawCell += new OwnerDrawCellEventHandler(C1FlexGrid1_OwnerDrawCell);
            c1FlexGrid1.MouseDown += new MouseEventHandler(C1FlexGrid1_MouseDown);

            c1FlexGrid1.MouseLeave += new EventHandler(C1FlexGrid1_MouseLeave);
            c1FlexGrid1.MouseMove += new MouseEventHandler(C1FlexGrid1_MouseMove);
            c1FlexGrid1.StartEdit += new RowColEventHandler(C1FlexGrid1_StartEdit);
            // BeforeRowColChange fires before the grid cursor moves and RowColChange after it.
            // KeyDownEdit fires while a cell editor is open, while KeyDown fires on the grid
            // itself.
            c1FlexGrid1.BeforeRowColChange += new RangeEventHandler(C1FlexGrid1_BeforeRowColChange);
            c1FlexGrid1.RowColChange += new EventHandler(C1FlexGrid1_RowColChange);
            c1FlexGrid1.AfterEdit += new RowColEventHandler(C1FlexGrid1_AfterEdit);
            c1FlexGrid1.KeyDown += new KeyEventHandler(C1FlexGrid1_KeyDown);
            c1FlexGrid1.KeyDownEdit += new KeyEditEventHandler(C1FlexGrid1_KeyDownEdit);
            #endregion
        }
            catch (Exception ex)
        {
             // Any exception raised during setup ends here, and Init returns with the form only
             // partly set up.
             Global.ErrorMessageBox(ex);
        }
        }

        /// <summary>
        /// Needs r from Init. A null RecentDocuments is replaced with an empty collection first.
        /// Collection&lt;string&gt; is a reference type, so r and the form share one collection,
        /// and changes made through either are seen by both. The list is built on the application
        /// menu's right pane, with r.LoadRecentDocument as its load callback.
        /// </summary>
        private void InitRecentDocumentList()
        {
            if (RecentDocuments == null)
            {
                RecentDocuments = new Collection<string>();
            }
            r.recentDocuments = RecentDocuments;
            r.recentDocumentslist = new RecentDocuments.RecentDocumentList(c1Ribbon1.ApplicationMenu.RightPaneItems,
                r.recentDocuments, r.LoadRecentDocument);
        }

        /// <summary>
        /// Indexes tmpPanel[0] and tmpPanel[1], so FindActivePanel must return at least two panels;
        /// otherwise the index error is caught and shown. When updateOnly is true, Update repaints
        /// only regions already invalidated. Otherwise Refresh invalidates the whole control and
        /// repaints it.
        /// </summary>
        private void RefreshPanel(bool updateOnly = false)
        {
            try
            {
                o.CurrentForm = this;
            List<DBPanel> tmpPanel = o.FindActivePanel();
            if (updateOnly)
            {
                tmpPanel[0].Update();
                tmpPanel[1].Update();
            }
            else
            {
                tmpPanel[0].Refresh();
                tmpPanel[1].Refresh();
            }

            if (!Global.IsEditMode)
            {
                // Outside edit mode the panels have no context menu.
                tmpPanel[0].ContextMenuStrip = null;
                tmpPanel[1].ContextMenuStrip = null;
            }
            else if (Global.IsEditMode)
            {
                // PanelContextMenuStrip is called once per panel and each panel gets the result of
                // its own call.
                tmpPanel[0].ContextMenuStrip = o.PanelContextMenuStrip();
                tmpPanel[1].ContextMenuStrip = o.PanelContextMenuStrip();
            }
        }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// bIsAllLoaded is true only while the page is being created and drawn, and is reset to
        /// false at the end. If a call in between throws, the reset is skipped and the flag stays
        /// true.
        /// </summary>
        private void CreateInitialPage(Enums.PageType pagetype, Main tmpMain, bool isSetVisible = true)
        {
            var page = new Pages { PageType = pagetype };
            page.CreateNew(tmpMain, 1);
            // ActivePage changes only for Standard pages. For other page types, the undo handler below
            // attaches to whichever page was already active, so ActivePage must not be null here.
            if (pagetype == Enums.PageType.Standard)
            {
                Global.ActivePage = page;
            }

            // Every call adds another subscription. For a non-Standard page, the handler goes on
            // whichever page was already active, not on the new page.
            Global.ActivePage.UnDoObject.EnableDisableUndoRedoFeature += UnDoObject_EnableDisableUndoRedoFeature;
            bIsAllLoaded = true;


            // The page joins PageList before DrawPages, so drawing finds it in the list.
            tmpMain.PageList.Add(page);
            if (isSetVisible)
            {
                tmpMain.DrawPages(o, false, page);
                // An empty CurrentFile means no file is open, so the new dashboard is marked
                // IsTranslated.
                if (Global.CurrentFile.Length == 0)
                {
                    tmpMain.IsTranslated = true;
                }
                // The light version hides single tabs and captions on these docking tabs, and the
                // full version shows them.
                if (Global.kProgramLightVersion)
                {
                    c1DockingTab2.ShowSingleTab = false;
                    c1DockingTab1.ShowSingleTab = false;
                    c1DockingTab5.ShowCaption = false;
                    c1DockingTab3.ShowCaption = false;
                }
                else
                {
                    c1DockingTab2.ShowSingleTab = true;
                    c1DockingTab1.ShowSingleTab = true;
                    c1DockingTab5.ShowCaption = true;
                    c1DockingTab3.ShowCaption = true;
                }
            }
            bIsAllLoaded = false;
        }

        /// <summary>
        /// Every visibility and permission here follows Global.IsEditMode. When it is true, the
        /// editing ribbon tab and groups, the status bar and the tool strip show, and tabs can be
        /// closed or moved. When it is false, all of these are hidden or locked. The property grid
        /// and tree view are then updated to match.
        /// </summary>
        private void ToggleControls()
        {
            ribbonTab3.Visible = Global.IsEditMode;
            ribbonGroup4.Visible = Global.IsEditMode;
            ribbonGroup10.Visible = Global.IsEditMode;
            ribbonGroup11.Visible = Global.IsEditMode;
            ribbonGroup13.Visible = Global.IsEditMode;

            // Syncs the raster toggle and checkbox with the stored global raster state.
            ribbonToggleButton2.Pressed = Global.RasterVisible;
            ribbonCheckBox1.Checked = Global.RasterActive;

            c1StatusBar1.Visible = Global.IsEditMode;
            toolStrip1.Visible = Global.IsEditMode;

            c1DockingTab3.CanCloseTabs = Global.IsEditMode;
            c1DockingTab1.CanMoveTabs = Global.IsEditMode;

            ShowPropertyGrid();
            ShowTreeView();
        }

        /// <summary>
        /// Runs only in edit mode. The selected tab's Tag string must equal the Id of a page in
        /// PageList. With no match, FirstOrDefault returns null and reading curPage.ControlName
        /// throws, and nothing in this method catches it.
        /// </summary>
        private void InitPropertyPanel()
        {
            if (Global.IsEditMode)
            {
                var curPage = Global.MainDashboard.PageList
                    .Where(n => n.Id == c1DockingTab1.SelectedTab.Tag.ToString()).FirstOrDefault();
                s.CurPage = curPage;
                s.SetSelectionPage();
                // The combo text joins the page's ControlName, a space and Resources.Page. For
                // example, ControlName "Main" with Page "Page" gives "Main Page".
                userPropertyGrid.InitCombo(new ComboxItem { Text = curPage.ControlName + " " + Resources.Page, Name = curPage.Name, Id = curPage.Id });
            }
        }

        /// <summary>
        /// Ribbon tips come from Resources and tool strip tips from Global.sLanguage.
        /// SetLanguageText calls this method, so switching language refreshes the tips as well.
        /// </summary>
        private void SetToolTip()
        {
            ribbonButton30.ToolTip = Resources.ToolTipHelp;
            ribbonButton32.ToolTip = Resources.ToolTipMinimizeRibbon;

            toolStripButton3.ToolTipText = Global.sLanguage[0x624];
            toolStripButton5.ToolTipText = Global.sLanguage[0xe8];
            toolStripButton4.ToolTipText = Global.sLanguage[0x102];
            toolStripButton1.ToolTipText = Global.sLanguage[0x6d9];
            toolStripButton2.ToolTipText = Global.sLanguage[0x6da];
        }

        #endregion

        #region Events

        /// <summary>
        /// Exactly one of ribbonButton31 and ribbonButton32 is visible at any time, depending on
        /// whether the ribbon is minimized.
        /// </summary>
        private void C1Ribbon1_MinimizedChanged(object sender, EventArgs e)
        {
            if (c1Ribbon1.Minimized)
            {
                ribbonButton32.Visible = false;
                ribbonButton31.Visible = true;
            }
            else
            {
                ribbonButton32.Visible = true;
                ribbonButton31.Visible = false;
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Applies language text to the form, then the controls, then the tooltips. An exception in
        /// an earlier step skips the later ones and is shown to the user.
        /// </summary>
        public void SetLanguageText()
        {
            try
            {
                SetLanguageForm();
                SetLanguageControls();
                SetToolTip();
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }
        #endregion
    }
}
