/*
 * Declares language-related constants, one taken from the crash entry of the HwParameters text
 * enumeration, and static entry points that each take a workbook path.
 */
using WinDashboard.SetControls;

namespace WinDashboard.Dashboard
{
    class Language
    {
        Helper helper { get; set; }
        internal const int PANEL_SCALE_E1 = 2037;
        internal const int ERROR = (int)HwParameters.enTexts.TCrash;
        internal static void ExportAll(string workbookPath)
        {
        }

        internal static void ExportNew(string workbookPath, string checkLanguage)
        {
        }

        internal static void Import(string workbookPath)
        {
        }
    }
}
