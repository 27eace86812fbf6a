/*
 * Draws a transparent bulb indicator that shows one of two icon images, depending on an on/off
 * state, and can blink by toggling its own visibility. Setting OnColor, OffColor or BulbSize
 * rebuilds the cached images: imageForColor picks a resource family for the colour, and
 * imageForSize picks one of four sizes by matching BulbSize against the BulbSizes names. A bulb
 * therefore has images only once a colour and a recognised size are both set. flashStart runs a
 * 500 ms System.Timers.Timer whose Elapsed handler marshals each visibility flip to the UI thread,
 * and flashStop halts it and leaves the bulb visible.
 */
using System;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using WinDashboard.Dashboard;

namespace WinDashboard.UserControls
{
    internal class BulbImage : TransparentHost
    {
        /// <summary>
        /// Starts as an idle instance, so flashStop and Dispose find a non-null timer even if
        /// flashing never started; flashStart replaces it with a new one.
        /// </summary>
        System.Timers.Timer timer = new System.Timers.Timer();

        /// <summary>
        /// Cached image for the on state, rebuilt by the OnColor and BulbSize setters; it is null
        /// until a colour and a recognised size are set, and OnPaint draws nothing while it is
        /// null.
        /// </summary>
        internal System.Drawing.Image onImage { get; set; }

        /// <summary>
        /// Cached image for the off state, rebuilt by the OffColor and BulbSize setters.
        /// </summary>
        internal System.Drawing.Image offImage { get; set; }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;

        internal BulbImage()
        {
            InitializeComponent();
        }

        #region private Values

        private bool _on = false;

        private pics _onColor;

        private pics _offColor;

        private string _bulbSize;

        private bool _bIsFlashEnabled = false;


        #endregion

        #region accessors

        internal bool On
        {
            get { return _on; }
            // The stored state is read by OnPaint, and the handle is recreated only once the
            // control has a parent, which forces the bulb to be drawn again with the new image.
            set
            {
                _on = value;

                if (Parent != null)
                {
                    RecreateHandle();
                }
            }
        }

        public pics OnColor
        {
            get { return _onColor; }
            // Only the on image depends on this colour, so only it is rebuilt.
            set
            {
                _onColor = value;
                onImage = setOnImage();
            }
        }

        public pics OffColor
        {
            get { return _offColor; }
            set
            {
                _offColor = value;
                offImage = setOffImage();

            }
        }

        public string BulbSize
        {
            get { return _bulbSize; }
            // Both images depend on the size, so both are rebuilt. For example, "medium" selects
            // the _32 resources, and any string that is not a BulbSizes name leaves both images
            // null.
            set
            {
                _bulbSize = value;
                onImage = setOnImage();
                offImage = setOffImage();
            }
        }


        internal bool FlashStatus
        {
            get { return _bIsFlashEnabled; }
        }

	    #endregion

        #region public methods

        public void flashStart()
        {
            // The timer is started only when the bulb is not already flashing and is visible, so a
            // second call while flashing does nothing.
            if (!_bIsFlashEnabled && Visible)
            {
                _bIsFlashEnabled = true;

                timer = new System.Timers.Timer();
                timer.Elapsed += TimerOnTick;
                // Each tick flips visibility, so a 500 ms interval gives one full on/off cycle per
                // second.
                timer.Interval = (500);
                timer.Enabled = true;
                timer.Start();
            }
        }


        public void flashStop()
        {
            if (timer != null)
            {
                // Visible is forced back to true because the timer may have stopped while the bulb
                // was hidden; the parent is refreshed to redraw the area behind the transparent
                // control.
                timer.Enabled = false;
                Visible = true;
                Parent.Refresh();
                Refresh();
            }
            _bIsFlashEnabled = false;
        }


        #endregion


        #region Events

        protected void TimerOnTick(Object obj, EventArgs e)
        {
            // Elapsed fires on a thread-pool thread, so Visible is changed through Invoke on the
            // UI thread. Ticks are ignored while the form is closing, and any exception is shown
            // through Global.ErrorMessageBox.
            try
            {
                if (!Dashboard.Global.isFormClosing)
                {
                    if (Visible)
                    {
                        this.Invoke(new Action(() =>
                        {
                            Visible = false;
                        }));
                    }
                    else
                    {
                        this.Invoke(new Action(() =>
                        {
                            Visible = true;
                        }));
                    }
                }
            }
            catch (Exception e1)
            {
                Global.ErrorMessageBox(e1);
            }
        }

        
        protected override void OnLoad(EventArgs e)
        {
            setupImage();
            base.OnLoad(e);
        }

        protected override void OnResize(EventArgs e)
        {
            setupImage();
            base.OnResize(e);
        }

        protected override void OnMove(EventArgs e)
        {
            // Clears the base class's DoRecreateHandle flag before the base move handling runs.
            DoRecreateHandle = false;
            base.OnMove(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;

            if (onImage != null)
            {
                // The control takes the on image's size. For a 32x32 image the bulb is drawn at
                // (1,1) with size 30x30, which leaves a one-pixel margin for the edit-mode frame.
                Width = onImage.Width;
                Height = onImage.Height;

                float width = onImage.Width;
                float height = onImage.Height;

                if (_on)
                {
                    graphics.DrawImage(onImage, 1f, 1f, width - 2f, height - 2f);
                }
                else
                {
                    graphics.DrawImage(offImage, 1f, 1f, width - 2f, height - 2f);
                }

                if (Dashboard.Global.IsEditMode)
                {
                    Pen pen;
                    // A solid 2-pixel green frame marks a member of a multi-control selection;
                    // every other case gets a dotted 1-pixel grey frame.
                    if (GroupSelected && Dashboard.Global.SelectedControls.Count > 1)
                    {
                        pen = new Pen(Color.LightGreen);
                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                        pen.Width = 2f;
                    }
                    else
                    {
                        pen = new Pen(Color.Gray);
                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        pen.Width = 1f;
                    }
                    // Width-1 and Height-1 keep the right and bottom edges of the frame inside the
                    // client area.
                    graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }

        /// <summary>
        /// These handlers pass mouse input to the base class's handlers.
        /// </summary>
        private void this_MouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        private void this_MouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        private void this_MouseLeave(object sender, EventArgs e)
        {
            base.OnMouseLeave(e);
        }

        private void this_MouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        #endregion

        #region internal methods

        /// <summary>
        /// Returns the image rather than storing it; the property setters do the assignment.
        /// </summary>
        internal System.Drawing.Image setOnImage()
        {
            return imageForColor(OnColor);
        }

        internal System.Drawing.Image setOffImage()
        {
            return imageForColor(OffColor);
        }

        #endregion

        #region private methods

        /// <summary>
        /// An unrecognised colour returns null. Each size is passed as a delegate, so only the one
        /// resource that matches BulbSize is fetched.
        /// </summary>
        private System.Drawing.Image imageForColor(pics color)
        {
            switch (color)
            {
                case pics.yellow:
                    return imageForSize(() => Properties.Resources.yellow_16, () => Properties.Resources.yellow_24,
                                        () => Properties.Resources.yellow_32, () => Properties.Resources.yellow_48);
                case pics.red:
                    return imageForSize(() => Properties.Resources.red_16, () => Properties.Resources.red_24,
                                        () => Properties.Resources.red_32, () => Properties.Resources.red_48);
                case pics.blue:
                    return imageForSize(() => Properties.Resources.blau_16, () => Properties.Resources.blau_24,
                                        () => Properties.Resources.blau_32, () => Properties.Resources.blau_48);
                case pics.green:
                    return imageForSize(() => Properties.Resources.green_light_16, () => Properties.Resources.green_light_24,
                                        () => Properties.Resources.green_light_32, () => Properties.Resources.green_light_48);
                case pics.grey:
                    return imageForSize(() => Properties.Resources.grey_d_16, () => Properties.Resources.grey_d_24,
                                        () => Properties.Resources.grey_d_32, () => Properties.Resources.grey_d_48);
                default:
                    return null;
            }
        }

        private System.Drawing.Image imageForSize(Func<System.Drawing.Image> verySmall, Func<System.Drawing.Image> small,
                                                  Func<System.Drawing.Image> medium, Func<System.Drawing.Image> big)
        {
            // Sizes are tested in order, and a null BulbSize or an unmatched name falls through to
            // null.
            if (BulbSize == BulbSizes.very_small.ToString())
                return verySmall();
            if (BulbSize == BulbSizes.small.ToString())
                return small();
            if (BulbSize == BulbSizes.medium.ToString())
                return medium();
            if (BulbSize == BulbSizes.big.ToString())
                return big();
            return null;
        }

        private void setupImage()
        {
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (timer != null))
            {
                timer.Stop();
                // The handler is detached before disposal so that no further ticks reach this
                // control.
                timer.Elapsed -= TimerOnTick;
                timer.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Sets a transparent background and a design-time size; once an on image exists, OnPaint
        /// overrides that size.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.Images.AddRange(new System.Drawing.Image[] {
                Properties.Resources.blau_32, Properties.Resources.blau_48,
                Properties.Resources.green_light_32, Properties.Resources.green_light_48,
                Properties.Resources.green_light_32, Properties.Resources.green_light_48,
                Properties.Resources.grey_d_32, Properties.Resources.grey_d_48 });
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "blau_32.ico");
            this.imageList1.Images.SetKeyName(1, "blau_48.ico");
            this.imageList1.Images.SetKeyName(2, "green_32.ico");
            this.imageList1.Images.SetKeyName(3, "green_48.ico");
            this.imageList1.Images.SetKeyName(4, "green_hzm_32.ico");
            this.imageList1.Images.SetKeyName(5, "green_hzm_48.ico");
            this.imageList1.Images.SetKeyName(6, "grey_32.ico");
            this.imageList1.Images.SetKeyName(7, "grey_48.ico");
            // 
            // BulbImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "BulbImage";
            this.Size = new System.Drawing.Size(133, 121);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
