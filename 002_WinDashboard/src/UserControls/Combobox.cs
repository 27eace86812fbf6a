/*
 * Hosts a C1ComboBox at the top-left of the user control and keeps its border, colours, font, size
 * and enabled state in step with the stored style properties. Every style setter, OnLoad and
 * OnResize call setupCombobox, which reapplies all of these. The inner combo is enabled only
 * outside edit mode and only when IsEnabled and IsEnabledCond are both true. In edit mode its
 * background is always white; when disabled it uses the system Control colour. Refresh reapplies
 * just the background and enabled state after the base refresh.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using WinDashboard.Common;

namespace WinDashboard.UserControls
{
    internal partial class Combobox : Ramen, IEnabled
    {
        public Combobox()
        {
            InitializeComponent();
        }

        #region private Values


        private bool _selected = false;

        /// <summary>
        /// Defaults to false, so the combo starts disabled with the Control background until
        /// IsEnabled is set.
        /// </summary>
        private bool _enabled = false;

        private bool _readonly = false;

        private Color _borderColor;
        private Color _foreColor;
        private float _fontSize;
        private Color _backColor;
        /// <summary>
        /// A second condition that is ANDed with IsEnabled; it defaults to true, so on its own it
        /// does not disable the combo.
        /// </summary>
        private bool _enabledCond = true;

        #endregion


        #region accessors

        internal bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }


        public bool IsEnabled
        {
            get { return _enabled; }
            set 
            { 
                _enabled = value;
                this.setupCombobox();
            }
        }

        internal bool IsEnabledCond
        {
            get { return _enabledCond; }
            set
            {
                _enabledCond = value;
                this.setupCombobox();
            }
        }

        internal bool IsReadonly
        {
            get { return _readonly; }
            set { _readonly = value; }
        }


        public Color BorderColorUC
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                this.setupCombobox();
            }
        }

        public Color ForeColorUC
        {
            get { return _foreColor; }
            set
            {
                _foreColor = value;
                setupCombobox();
            }
        }

        public float FontSizeUC
        {
            get { return _fontSize; }
            set
            {
                _fontSize = value;
                setupCombobox();
            }
        }

        public Color BackColorUC
        {
            get { return _backColor; }
            set
            {
                _backColor = value;
                setupCombobox();
            }
        }


        #endregion



        #region Events

        protected override void OnLoad(EventArgs e)
        {
            setupCombobox();
            base.OnLoad(e);
        }

        protected override void OnResize(EventArgs e)
        {
            // Resizing reruns setupCombobox so the inner combo takes the new width, and clears the
            // base class's DoRecreateHandle flag before the base handling runs.
            setupCombobox();
            this.DoRecreateHandle = false;
            base.OnResize(e);
        }

        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
        }

        #endregion

        #region public Methods

        public override void Refresh()
        {
            base.Refresh();
            // Colours are reapplied after the base refresh.
            refresh();
        }

        #endregion

        #region private Methods

        /// <summary>
        /// Applies the same background and enabled rules as setupCombobox, without touching the
        /// font, border or layout.
        /// </summary>
        private void refresh()
        {
            if (Dashboard.Global.IsEditMode)
            {
                c1ComboBox1.BackColor = Color.White;
            }
            else if (_enabled && _enabledCond)
            {
                c1ComboBox1.BackColor = BackColorUC;
            }
            else
            {
                c1ComboBox1.BackColor = System.Drawing.SystemColors.Control;
            }
            c1ComboBox1.Enabled = !Dashboard.Global.IsEditMode && _enabled && _enabledCond;
        }


        private void setupCombobox()
        {
            c1ComboBox1.BorderStyle = BorderStyle.FixedSingle;
            c1ComboBox1.BorderColor = BorderColorUC;
            c1ComboBox1.Enabled = !Dashboard.Global.IsEditMode && _enabled;
            c1ComboBox1.ForeColor = ForeColorUC;
            // A FontSizeUC of 0, its value until it is set, falls back to 9 points; a value of 12
            // gives a 12-point font.
            c1ComboBox1.Font = new Font("Microsoft Sans Serif", FontSizeUC == 0 ? 9 : FontSizeUC);
            // The font is also copied into the C1 Style so the control's styled text uses the same
            // font.
            c1ComboBox1.Style.Font = this.c1ComboBox1.Font;

            if (Dashboard.Global.IsEditMode)
            {
                c1ComboBox1.BackColor = Color.White;
            }
            else if (_enabled)
            {
                if (_enabledCond)
                {
                    c1ComboBox1.BackColor = BackColorUC;
                }
                else
                {
                    c1ComboBox1.BackColor = System.Drawing.SystemColors.Control;
                }
                c1ComboBox1.Enabled = _enabledCond;
            }
            else
            {
                c1ComboBox1.BackColor = System.Drawing.SystemColors.Control;
            }

            this.c1ComboBox1.Left = 0;
            this.c1ComboBox1.Top = 0;
            // The host's height follows the combo's own height, which can change with the font,
            // while the combo's width follows the host's width.
            this.Height = c1ComboBox1.Height;
            this.c1ComboBox1.Width = this.Width;
        }


        /// <summary>
        /// The mouse events of the inner combo are raised again as the host's own events. Because
        /// the combo sits at (0,0), its coordinates match the host's.
        /// </summary>
        private void comboBox1_MouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        private void comboBox1_MouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        private void comboBox1_MouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }


        #endregion

    }
}
