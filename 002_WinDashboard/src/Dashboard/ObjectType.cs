using System;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// contains all controls which are added in a page. 
    /// </summary>
    [Serializable]
    internal enum ObjectType
    {
        /// <summary>
        /// The numbers are stored with saved controls: 22, 26 and 27 are never used, and BulbImage
        /// = 23 and Gauge9 = 28 pin the values that follow. New members belong at the end.
        /// </summary>
        Textbox, Label, Line, Rectangle, Circle, Gauge1, Gauge2, Gauge3, Gauge4, Bulb, Gauge5, Gauge6,
        Listbox, Combobox, Checkbox, OnOff, Image, NumericUpDown, FlowLayoutPanel,
        RadioButton, Button, Chart, BulbImage = 23, Gauge7,
        LTLcontainer, LNLcontainer, Gauge9 = 28, Gauge10,
        Rhombus
    }
}
