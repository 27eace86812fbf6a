/*
 * Declares the properties a condition can act on and the two kinds of child collection.
 */
using System.Windows.Forms;
using Button = System.Windows.Forms.Button;
using CheckBox = System.Windows.Forms.CheckBox;
using Panel = System.Windows.Forms.Panel;
using PictureBox = System.Windows.Forms.PictureBox;

namespace WinDashboard.Dashboard.Enums
{
    /// <summary>
    /// list of condition properties
    /// </summary>
    [System.Serializable]
    enum ConditionProperties { Enabled, BackColor, Visible, Flashing, Activate };

    /// <summary>
    /// Values are implicit: Buttons is 0 and Params is 1.
    /// </summary>
    internal enum ChildCollectionTypes
    {
        Buttons,
        Params
    }
}
