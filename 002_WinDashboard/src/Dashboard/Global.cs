/*
 * Holds the dashboard editor's shared state in static fields: the open file and page identifiers,
 * the parameter and menu databases, editing and mouse flags, the current selection and paste
 * point, and the language table. InitGlobal puts most editing flags back to their defaults and
 * swaps in fresh collection and object instances, while Clear empties the current document's
 * collections in place. Other forms read and write these fields directly, so values persist across
 * forms until one of these two methods runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WinDashboard.Dashboard
{
    public static class Global
    {
        // for language support
        public static string[] sLanguage = null;
        // for edge on down right corner
        public static int RasterPixel;
        public static bool bBitParamsInClearText;
        public static bool kProgramLightVersion;
        public static bool bFullAccess;
        public static string FileId { get; set; }

        /// <summary>
        /// Created when the class is first used; InitGlobal replaces it with a new Main, while
        /// Clear keeps the same instance and only empties its page list and file id.
        /// </summary>
        internal static Main MainDashboard=new Main();
        public static string CurrentFile = "";
        public static string CurrentImgFile = "";
        public static string TempFolder = "";
        internal static bool bIsMove { get; set; }
        internal static System.Drawing.Rectangle groupRectangle { get; set; }
        internal static System.Drawing.Rectangle controlRectangle { get; set; }
        internal static bool bPanelMouseDown { get; set; }
        internal static bool bRectangleMouseDown { get; set; }

        internal static System.Drawing.Point DashLineselectionStart = new System.Drawing.Point();
        internal static System.Drawing.Point DashLineselectionEnd = new System.Drawing.Point();
        /// <summary>
        /// Backed by _pastePoint, which starts at (0,0) and is touched by neither InitGlobal nor
        /// Clear, so the last paste position survives both.
        /// </summary>
        internal static System.Drawing.Point pastePoint
        {
            get { return _pastePoint; }
            set { _pastePoint = value; }
        }

        //search mask for tooltip
        internal static short wSearchMask = 1;

        //for control identify
        public static bool IsEditMode = false;
        internal static bool isMoveCopy = false;
        internal static bool bBoundVisible = true;
        internal static bool bGridPropertyVisible = true;

        public static bool RasterActive = false;
        public static bool RasterVisible = false;
        public static bool isFormClosing = false;

        public static bool isAdaptiveWorkMode = false;

        //Panel of Menu  changed from TreeView to ListView
        public static int StandardPanelListIndex = 0;

        //LeftPanel tools visible
        public static bool LeftPanelVisible = false;
        internal static Pages ActivePage;

        // Panel fro drag
        private static UserControls.MovePanel movePanel = new UserControls.MovePanel();
        // layout /font changed ?
        public static bool bCollapsedPanel = false;
        public static bool bIsByComboChange = false;
        public static bool bIsSaveChange = false;
        public static bool bWithEditor = false;

        public static List<string> CurrentPagesId = new List<string>();

        public static HwParameters.Parameters MainParameters = new HwParameters.Parameters();
        public static HwParameters.ConfigPackager VersionDB = new HwParameters.ConfigPackager();
        internal static GeneralObject genObject = new GeneralObject();
        internal static HelperControls.Enums.PosSizableRect nodeSelected = HelperControls.Enums.PosSizableRect.None;
        /// <summary>
        /// Shared with MyPerPixelAlphaForm, which sets every control in this list visible when the
        /// left mouse button is released over that form.
        /// </summary>
        internal static List<System.Windows.Forms.Control> SelectedControls = new List<System.Windows.Forms.Control>();
        public static List<HwParameters.DBMenuItemFull> AllMenu { get; set; }
        internal static List<HelperControls.Enums.PosSizableRect> listPosSizableRect = new List<HelperControls.Enums.PosSizableRect>();

        internal static HelperControls.Enums.SizableRectAction prevState = HelperControls.Enums.SizableRectAction.Delete;
        internal static HelperControls.Enums.SelectionType selectionType = HelperControls.Enums.SelectionType.None;
        private static System.Drawing.Point _pastePoint = new System.Drawing.Point(0, 0);


        internal static void InitGlobal()
        {
            // Assigning new instances rather than clearing means any code that kept a reference to
            // an old list or object still sees the old contents.
            MainDashboard = new Main();
            TempFolder = "";
            wSearchMask = 1;
            IsEditMode = false;
            bIsMove = false;
            isMoveCopy = false;
            bBoundVisible = true;
            bGridPropertyVisible = true;
            bIsByComboChange = false;
            bIsSaveChange = false;
            StandardPanelListIndex = 0;

            CurrentPagesId = new List<string>();
            MainParameters = new HwParameters.Parameters();
            genObject = new GeneralObject();
            nodeSelected = HelperControls.Enums.PosSizableRect.None;
            Global.SelectedControls = new List<System.Windows.Forms.Control>();
            listPosSizableRect = new List<HelperControls.Enums.PosSizableRect>();
            prevState = HelperControls.Enums.SizableRectAction.Delete;
            bPanelMouseDown = false;
            bRectangleMouseDown = false;
            selectionType = HelperControls.Enums.SelectionType.None;
            isFormClosing = false;
       
        }
        /// <summary>
        /// Empties collections in place, so every holder of these lists sees them empty; unlike
        /// InitGlobal it leaves the edit flags and the MainDashboard instance as they are, and it
        /// also drops the menu items of VersionDB, which InitGlobal never replaces.
        /// </summary>
        public static void Clear()
        {
            FileId = null;
            MainDashboard.FileId = null;
            MainDashboard.PageList.Clear();
            Global.CurrentFile = "";
            Global.VersionDB.MenuItems.Clear();
            Global.MainParameters.ActivePageParameters.Clear();
            SelectedControls.Clear();
        }
        internal static void ErrorMessageBox(Exception ex)
        {
            // ex.ToString() puts the exception type, message and stack trace in the box, and the
            // caption is the crash text from the loaded language table.
            MessageBox.Show(ex.ToString(), Global.sLanguage[(int)HwParameters.enTexts.TCrash], MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

}
