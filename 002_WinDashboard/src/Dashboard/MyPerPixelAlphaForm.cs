/*
 * A borderless, topmost form kept out of the taskbar that is dragged by its whole surface. WndProc
 * reports every point as caption, so a press anywhere starts a title-bar drag; releasing the left
 * button makes the controls in Global.SelectedControls visible and closes the form, and a
 * right-click asks whether to quit the application.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using WinDashboard.HelperControls;
using WinDashboard.Dashboard;

namespace WinDashboard.Dashboard
{
    public class MyPerPixelAlphaForm : GroupSelection
    {

        /// <summary>
        /// Setting these after construction only updates the backing field; the form's bounds were
        /// already applied in the constructor and are not changed here.
        /// </summary>
        public int FormWidth { get => formWidth; set => formWidth = value; }
        public int FormHeight { get => formHeight; set => formHeight = value; }
        public int FormLeft { get => formLeft; set => formLeft = value; }
        public int FormTop { get => formTop; }


        private int formWidth = 100;
        private int formHeight = 100;
        private int formLeft = 100;
        private int formTop = 100;

        private const int WM_GETTEXT = 0x000D;
        private const int WM_NCHITTEST = 0x0084;
        private const int WM_NCLBUTTONDOWN = 0x00A1;
        private const int WM_NCLBUTTONUP = 0x00A2;
        private const int WM_NCRBUTTONDOWN = 0x00A4;
        private const int HTCAPTION = 2;

        // constructor stuff necessary to make this a borderless always-on-top
        // window. Nothing special.
        public MyPerPixelAlphaForm()
        {
            this.Text = "PerPixelAlpha Layered Form";

            TopMost = true;
            FormBorderStyle = FormBorderStyle.None;
            MinimizeBox = false;
            MaximizeBox = false;
            ControlBox = false;
            // Field initializers run before the constructor body, so each bound is 100 at this
            // point.
            this.Left = formLeft;
            this.Top = formTop;
            this.Width = formWidth;
            this.Height = formHeight;
            ShowInTaskbar = false;
        }


        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_NCHITTEST)
            {
                // Returning before base.WndProc keeps this value, and Invalidate repaints the form
                // each time the pointer is hit-tested over it.
                m.Result = (IntPtr)HTCAPTION;

                this.Invalidate();
                return;
            }
            else if (m.Msg == WM_NCLBUTTONUP)
            {
                m.Result = (IntPtr)HTCAPTION;
                foreach(Control cont in Global.SelectedControls){
                    cont.Visible = true;
                }
                this.Close();
            }
            else if (m.Msg == WM_NCLBUTTONDOWN)
            {
                m.Result = (IntPtr)HTCAPTION;
            }
            else if (m.Msg == WM_GETTEXT)
            {
                m.Result = (IntPtr)HTCAPTION;
            }
            else if (m.Msg == WM_NCRBUTTONDOWN)
            {
                m.Result = (IntPtr)HTCAPTION;
                if (MessageBox.Show("Press Yes to quit.", "Quit?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Application.Exit();
                }

            }
            // Every branch except the hit test falls through here, so the default handler still
            // processes those messages after the result set above.
            base.WndProc(ref m);
        }


    }
}
