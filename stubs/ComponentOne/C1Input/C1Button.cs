// Stand-in for the ComponentOne library: the input library's button, a WinForms Button with a colour scheme.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public class C1Button : Button, ISupportInitialize
    {
        // True while Mono's Button paints the face, which then reads no caption.
        private bool paintingFace;

        public VisualStyle VisualStyle { get; set; }
        public VisualStyle VisualStyleBaseStyle { get; set; }

        public override string Text
        {
            get { return paintingFace ? "" : base.Text; }
            set { base.Text = value; }
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Mono's Button leaves out a caption taller than the face less its border (a 9-point
        /// caption on a 20-pixel button), which Windows draws; the caption is drawn here instead,
        /// centred on the whole face.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            paintingFace = true;
            base.OnPaint(e);
            paintingFace = false;
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }
}
