using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// A picture on a page (control UserControls.ImageBox). File is the picture's file name, kept
    /// in the folder FilePath (the temp folder of the open dashboard); FileImage is the loaded
    /// picture, whose Tag is its full path.
    /// </summary>
    [Serializable]
    internal class Image : DashObject
    {
        [Category("Appearance")]
        [ReadOnly(true)]
        public string File { get; set; }
        [Browsable(false)]
        public string FilePath { get; set; }
        [Browsable(false)]
        public System.Drawing.Image FileImage { get; set; }

        internal void Copy(ref Image target)
        {
            ObjectCopy.CopyFields(this, target);
        }

        internal override void Update(Control n, bool bPaste = false)
        {
            n.Size = Size;
            UpdateLocation(n, bPaste);
        }
    }
}
