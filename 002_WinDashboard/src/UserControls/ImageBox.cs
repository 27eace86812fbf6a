using System.Drawing;
using System.Windows.Forms;

namespace WinDashboard.UserControls
{
    /// <summary>
    /// Picture of a page. Controls[0] is the picture box that shows the file; lamps can be placed
    /// on top of it as further children. The picture's mouse events are raised as this control's
    /// own, so the designer can select and drag it.
    /// </summary>
    internal class ImageBox : UserControl
    {
        private readonly PictureBox pictureBox1;

        public ImageBox()
        {
            pictureBox1 = new PictureBox { Dock = DockStyle.Fill, BackColor = Color.Transparent };
            pictureBox1.MouseDown += (s, e) => OnMouseDown(e);
            pictureBox1.MouseMove += (s, e) => OnMouseMove(e);
            pictureBox1.MouseUp += (s, e) => OnMouseUp(e);
            Controls.Add(pictureBox1);
        }

        public PictureBoxSizeMode SizeMode
        {
            get { return pictureBox1.SizeMode; }
            set { pictureBox1.SizeMode = value; }
        }

        public string ImageLocation
        {
            get { return pictureBox1.ImageLocation; }
            set { pictureBox1.ImageLocation = value; }
        }

        public void LoadAsync(string url)
        {
            pictureBox1.LoadAsync(url);
        }
    }
}
