using System;
using System.ComponentModel;
using System.Drawing;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// A drawn lamp: on it shades from BulbColor to BulbColor2, off from DarkColor to DarkColor2.
    /// </summary>
    [Serializable]
    internal class Bulb : DashObject
    {
        [Browsable(false)]
        public bool On { get; set; }
        [Category("Appearance")]
        public Color BulbColor { get; set; }
        [Category("Appearance")]
        public Color BulbColor2 { get; set; }
        [Category("Appearance")]
        public Color DarkColor { get; set; }
        [Category("Appearance")]
        public Color DarkColor2 { get; set; }
    }
}
