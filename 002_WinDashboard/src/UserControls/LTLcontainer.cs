/*
 * A dashboard field control that shows a name label, a text box and a unit label side by side in
 * three panels of a split container, and converts between the text box and the bound parameter's
 * value. The setters for selection, the two enable flags and the stored colors each save their
 * value and call setupLTLcontainer, which fits the split container to the control and then calls
 * refresh to apply colors, enabling, cursors and border according to Global.IsEditMode.
 * SetControlText turns the parameter's fValue into display text through setFormat as hex, clear
 * text or formatted number. SetValue parses the typed text back, clamps or snaps it, writes fValue
 * and passes the result to MainParameters.UpdateToHost. Mouse events from the child controls are
 * raised again as this control's own events, and in edit mode the label and text-panel move
 * handlers record MovePoint in the parent's coordinates.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Linq;

namespace WinDashboard.UserControls
{
    internal class LTLcontainer : System.Windows.Forms.UserControl, IEnabled
    {
        #region Private Field

        /// <summary>
        /// Dashboard object bound to this field; SetControlText, setFormat and SetValue read its
        /// Parameter without checking DashObject itself, so it must be assigned before any of them
        /// is called.
        /// </summary>
        private WinDashboard.Dashboard.DashObject _dashObject;

        /// <summary>
        /// Last value read from or written to the parameter; depending on the path that set it, it
        /// holds a double, a formatted string or hex text, so readers go through Convert or
        /// ToString.
        /// </summary>
        private object _value;
        private bool _selected;
        private bool _enabled;
        /// <summary>
        /// Starts true, so the field counts as meeting its condition until IsEnabledCond is set
        /// false; when false, refresh greys the field even while _enabled or _readonly is set.
        /// </summary>
        private bool _enabledCond = true;
        private bool _readonly;
        /// <summary>
        /// Mouse position in the parent's client coordinates; only the label and text-panel move
        /// handlers update it, and only in edit mode.
        /// </summary>
        private Point _movePoint;
        /// <summary>
        /// The stored colors reach the children only inside refresh; until they are set they hold
        /// Color.Empty.
        /// </summary>
        private Color _borderColor;
        private Color _foreColor;
        private Color _disabledForeColor;
        private Color _backColor;
        private bool isContainerResize = false;

        private System.ComponentModel.IContainer components;
        private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer1;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel1;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel2;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel3;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.TextBox textBox1;

        #endregion

        #region Constructor

        /// <summary>
        /// 
        /// </summary>
        public LTLcontainer()
        {
            // Only builds the children; colors and layout are first applied by OnLoad or by the
            // first setter that calls setupLTLcontainer.
            InitializeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// 
        /// </summary>
        public WinDashboard.Dashboard.DashObject DashObject
        {
            get { return _dashObject; }
            set { _dashObject = value; }
        }


        /// <summary>
        /// 
        /// </summary>
        internal object Value
        {
            get { return _value; }
            set { _value = value; }
        }


        /// <summary>
        /// 
        /// </summary>
        internal bool GroupSelected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                // Re-runs layout and refresh so that in edit mode the border switches between
                // LightGreen and ControlLight.
                setupLTLcontainer();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool IsEnabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                setupLTLcontainer();
            }
        }

        /// <summary>
        /// Second enable condition, combined with IsEnabled in refresh: a field that is enabled or
        /// read-only but has this set false is still drawn greyed, and its text box is disabled.
        /// </summary>
        internal bool IsEnabledCond
        {
            get { return _enabledCond; }
            set
            {
                _enabledCond = value;
                setupLTLcontainer();
            }
        }


        /// <summary>
        /// 
        /// </summary>
        internal bool IsReadonly
        {
            get { return _readonly; }
            // Unlike the enable flags, setting this does not call setupLTLcontainer, so its effect
            // shows only at the next refresh or layout.
            set { _readonly = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        internal Point MovePoint
        {
            get { return _movePoint; }
            set { _movePoint = value; }
        }


        /// <summary>
        /// 
        /// </summary>
        internal Color BorderColorUC
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                setupLTLcontainer();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public BorderStyle BorderStyleUC
        {
            // Reads the text box's style but writes the style to all three children, so the getter
            // matches the labels only when they were set through this property.
            get { return textBox1.BorderStyle; }
            set
            {
                textBox1.BorderStyle = value;
                label1.BorderStyle = value;
                label2.BorderStyle = value;
            }
        }


        /// <summary>
        /// 
        /// </summary>
        internal string TextUC
        {
            // Raw text box contents; setFormat writes the display text through it, and SetValue
            // parses it.
            get { return textBox1.Text; }
            set { textBox1.Text = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        internal Color ForeColorUC
        {
            // setFormat sets this to red, magenta or black for error parameters; refresh gives it
            // to the text box only when the field is enabled, meets its condition and is not
            // read-only.
            get { return _foreColor; }
            set
            {
                _foreColor = value;
                setupLTLcontainer();
            }
        }
        /// <summary>
        /// 
        /// </summary>
        internal Color DisabledForeColorUC
        {
            // Text color used when the field is read-only, disabled or fails its condition.
            get { return _disabledForeColor; }
            set
            {
                _disabledForeColor = value;
                setupLTLcontainer();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        internal Color BackColorUC
        {
            get { return _backColor; }
            set
            {
                _backColor = value;
                setupLTLcontainer();
            }
        }


        /// <summary>
        /// 
        /// </summary>
        internal string NameCaption
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        internal string UnitCaption
        {
            get { return label2.Text; }
            set { label2.Text = value; }
        }


        /// <summary>
        /// 
        /// </summary>
        internal ContentAlignment NameTextAlign
        {
            get { return label1.TextAlign; }
            set { label1.TextAlign = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        internal ContentAlignment UnitTextAlign
        {
            get { return label2.TextAlign; }
            set { label2.TextAlign = value; }
        }


        /// <summary>
        /// 
        /// </summary>
        internal HorizontalAlignment TextAlign
        {
            get { return textBox1.TextAlign; }
            set { textBox1.TextAlign = value; }
        }


        /// <summary>
        /// 
        /// </summary>
        internal int HeightUC
        {
            // Acts on the text box, not on the control; OnResize sets the text box size again from
            // the panel width and control height, so a value set here lasts only until the next
            // resize.
            get { return textBox1.Height; }
            set { textBox1.Height = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        internal Size SizeUC
        {
            get { return textBox1.Size; }
            set { textBox1.Size = value; }
        }


        /// <summary>
        /// 
        /// </summary>
        internal Font FontLTL
        {
            // Reads the text box's font but applies the font to all three children.
            get { return textBox1.Font; }
            set
            {
                textBox1.Font = value;
                label1.Font = value;
                label2.Font = value;
            }
        }


        /// <summary>
        /// 
        /// </summary>
        internal Color NameBackColor
        {
            // refresh sets both label back colors on every path, to BackColorUC or ControlLight,
            // so a value set here holds only until the next refresh.
            get { return label1.BackColor; }
            set { label1.BackColor = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        internal Color UnitBackColor
        {
            get { return label2.BackColor; }
            set { label2.BackColor = value; }
        }


        /// <summary>
        /// 
        /// </summary>
        internal Color NameForeColor
        {

            // refresh never changes the label fore colors, so values set here stay.
            get { return label1.ForeColor; }
            set { label1.ForeColor = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        internal Color UnitForeColor
        {
            get { return label2.ForeColor; }
            set { label2.ForeColor = value; }
        }


        /// <summary>
        /// The panels are added in the order 1, 3, 2, so from left to right they show the name, the
        /// text box and the unit; NameWidth, ParameterWidth and UnitWidth set the widths of those
        /// panels.
        /// </summary>
        internal int NameWidth
        {
            get { return c1SplitterPanel1.Width; }
            set { c1SplitterPanel1.Width = value; }
        }

        internal int UnitWidth
        {
            get { return c1SplitterPanel2.Width; }
            set { c1SplitterPanel2.Width = value; }
        }

        /// <summary>
        /// When panel 3 resizes, its Resize handler keeps the text box 7 pixels narrower than the
        /// panel.
        /// </summary>
        internal int ParameterWidth
        {
            get { return c1SplitterPanel3.Width; }
            set { c1SplitterPanel3.Width = value; }
        }


        #endregion


        #region Events

        /// <summary>
        /// Subscriptions go straight to the text box, so handlers for the focus and key events
        /// receive the text box as sender, not this control.
        /// </summary>
        public event EventHandler GotFocusUC
        {
            add { textBox1.GotFocus += value; }
            remove { textBox1.GotFocus -= value; }
        }

        public event EventHandler LostFocusUC
        {
            add { textBox1.LostFocus += value; }
            remove { this.textBox1.LostFocus -= value; }
        }

        public event KeyPressEventHandler KeyPressUC
        {
            add { this.textBox1.KeyPress += value; }
            remove { this.textBox1.KeyPress -= value; }
        }

        public event KeyEventHandler KeyDownUC
        {
            add { this.textBox1.KeyDown += value; }
            remove { this.textBox1.KeyDown -= value; }
        }
        public event EventHandler LeaveUC
        {
            add { this.textBox1.Leave += value; }
            remove { this.textBox1.Leave -= value; }
        }

        #endregion

        #region Event Methods

        protected override void OnLoad(EventArgs e)
        {
            // Applies layout and styling before the base raises Load, so Load handlers see the
            // finished field.
            setupLTLcontainer();
            base.OnLoad(e);
        }

        protected override void OnResize(EventArgs e)
        {
            // The text box fills panel 3 less 7 pixels and the control height less 2; a panel
            // width of 126 and a height of 22 give a 119 by 20 box at (3, 0).
            this.textBox1.Size = new Size(c1SplitterPanel3.Width - 7, this.Height - 2);
            this.textBox1.Location = new Point(3, 0);

            // Then stretches the split container to the new size and applies the styling again.
            setupLTLcontainer();
            base.OnResize(e);
        }


        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
        }


        public override void Refresh()
        {
            base.Refresh();
            // Repaints first, then reapplies the styling through the private refresh.
            refresh();
        }


        #endregion


        /// <summary>
        /// Applies Global.IsEditMode, _enabled, _readonly and _enabledCond to the children. An
        /// exception inside is caught and ignored, so the steps that ran before it stay in effect.
        /// </summary>
        private void refresh()
        {
            try
            {
                // Splitters are 3 pixels wide in edit mode and 0 wide outside it.
                if (!WinDashboard.Dashboard.Global.IsEditMode)
                    c1SplitContainer1.SplitterWidth = 0;
                else
                    c1SplitContainer1.SplitterWidth = 3;

                // In edit mode the text box is always enabled and read-only; outside it, the box
                // is enabled when either flag is set and read-only only when _readonly is set.
                textBox1.Enabled = WinDashboard.Dashboard.Global.IsEditMode ? true : (_enabled || _readonly);
                textBox1.ReadOnly = WinDashboard.Dashboard.Global.IsEditMode ? true : (_readonly);

                // An enabled or read-only field that meets its condition gets BackColorUC, with
                // DisabledForeColorUC for the text when read-only and ForeColorUC otherwise; every
                // other case gets ControlLight and DisabledForeColorUC.
                if (this._enabled || _readonly)
                {
                    if (_enabledCond)
                    {
                        textBox1.BackColor = this.BackColorUC;
                        label1.BackColor = this.BackColorUC;
                        label2.BackColor = this.BackColorUC;

                        textBox1.ForeColor = _readonly ? this.DisabledForeColorUC : this.ForeColorUC;
                    }
                    else
                    {
                        textBox1.BackColor = SystemColors.ControlLight;
                        label1.BackColor = SystemColors.ControlLight;
                        label2.BackColor = SystemColors.ControlLight;
                        textBox1.ForeColor = this.DisabledForeColorUC;
                        // Overrides the Enabled value set above, in edit mode as well.
                        textBox1.Enabled = false;
                    }
                }
                else
                {
                    textBox1.BackColor = SystemColors.ControlLight;
                    label1.BackColor = SystemColors.ControlLight;
                    label2.BackColor = SystemColors.ControlLight;
                    textBox1.ForeColor = this.DisabledForeColorUC;
                }

                // Cursors: Hand on all three children in edit mode; outside it, Arrow when
                // read-only or disabled, otherwise IBeam.
                if (WinDashboard.Dashboard.Global.IsEditMode)
                {
                    textBox1.Cursor = System.Windows.Forms.Cursors.Hand;
                    label1.Cursor = System.Windows.Forms.Cursors.Hand;
                    label2.Cursor = System.Windows.Forms.Cursors.Hand;
                }
                
                // Tests the text box's ReadOnly and IsEnabled but not _enabledCond, so a field
                // that fails only its condition still gets IBeam outside edit mode while _enabled
                // is set.
                if (textBox1.ReadOnly || !IsEnabled)
                {
                    if (!WinDashboard.Dashboard.Global.IsEditMode)
                    {
                        textBox1.Cursor = System.Windows.Forms.Cursors.Arrow;
                        label1.Cursor = System.Windows.Forms.Cursors.Arrow;
                        label2.Cursor = System.Windows.Forms.Cursors.Arrow;
                    }
                }
                else
                {
                    if (!WinDashboard.Dashboard.Global.IsEditMode)
                    {
                        textBox1.Cursor = System.Windows.Forms.Cursors.IBeam;
                        label1.Cursor = System.Windows.Forms.Cursors.IBeam;
                        label2.Cursor = System.Windows.Forms.Cursors.IBeam;
                    }
                }

                // Border: LightGreen when selected in edit mode, ControlLight otherwise in edit
                // mode, and transparent outside edit mode; setupLTLcontainer sets the same before
                // it calls here.
                c1SplitContainer1.BorderStyle = BorderStyle.FixedSingle;
                c1SplitContainer1.BorderColor = WinDashboard.Dashboard.Global.IsEditMode
                    ? this.GroupSelected ? Color.FromName("LightGreen") : SystemColors.ControlLight
                    : Color.Transparent;

            }
            catch { }
        }


        /// <summary>
        /// 
        /// </summary>
        private void setupLTLcontainer()
        {
            c1SplitContainer1.BorderStyle = BorderStyle.FixedSingle;
            c1SplitContainer1.BorderColor = WinDashboard.Dashboard.Global.IsEditMode
                ? this.GroupSelected ? Color.FromName("LightGreen") : SystemColors.ControlLight
                : Color.Transparent;

            // Pins the split container to fill the whole control before refresh runs.
            c1SplitContainer1.Left = 0;
            c1SplitContainer1.Top = 0;
            c1SplitContainer1.Width = this.Width;
            c1SplitContainer1.Height = this.Height;

            // Turns on KeepRelativeSize for the unit panel, which the designer leaves false for
            // all three panels.
            c1SplitterPanel2.KeepRelativeSize = true;
            
            refresh();
        }


        /// <summary>
        /// Label mouse events are raised again as this control's own events with the args
        /// unchanged, so their coordinates stay relative to the label, not to this control.
        /// </summary>
        private void Label_MouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        private void Label_MouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Maps the point from the sender to the screen, into this control, then through the screen
        /// again into the parent; a mouse at (10, 5) on a label placed at (1, 1) inside this
        /// control, with this control at (50, 40) in its parent, gives MovePoint (61, 46).
        /// </summary>
        private void Label_MouseMove(object sender, MouseEventArgs e)
        {
            if (WinDashboard.Dashboard.Global.IsEditMode)
            {
                Control control = (Control)sender;
                Control parentControl = this;

                Point pt = parentControl.PointToClient(control.PointToScreen(new Point(e.X, e.Y)));
                // Needs Parent to be set; the conversion runs only in edit mode.
                MovePoint = parentControl.Parent.PointToClient(parentControl.PointToScreen(pt));
            }
            base.OnMouseMove(e);
        }

        private void C1SplitterPanel3_MouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        private void C1SplitterPanel3_MouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Same conversion as Label_MouseMove, for moves over the margins of the text panel. Moves
        /// over the text box itself, the unit panel or the split container only raise MouseMove and
        /// leave MovePoint unchanged.
        /// </summary>
        private void C1SplitterPanel3_MouseMove(object sender, MouseEventArgs e)
        {
            if (WinDashboard.Dashboard.Global.IsEditMode)
            {
                Control control = (Control)sender;
                Control parentControl = this;

                Point pt = parentControl.PointToClient(control.PointToScreen(new Point(e.X, e.Y)));
                MovePoint = parentControl.Parent.PointToClient(parentControl.PointToScreen(pt));
            }

            base.OnMouseMove(e);
        }

        private void TextBox1_MouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        private void TextBox1_MouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        private void TextBox1_MouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        private void C1SplitterPanel3_Resize(object sender, EventArgs e)
        {
            // Keeps the text box 7 pixels narrower than panel 3; panel 3 is the only panel set to
            // ResizeWhileDragging, so this runs while its splitter is dragged.
            this.textBox1.Width = c1SplitterPanel3.Width - 7;
            isContainerResize = false;
        }

        private void C1SplitterPanel2_Resize(object sender, EventArgs e)
        {
        }

        private void C1SplitterPanel1_Resize(object sender, EventArgs e)
        {
        }

        private void C1SplitContainer1_Resize(object sender, EventArgs e)
        {
            isContainerResize = true;
        }

        private void C1SplitterPanel2_MouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        private void C1SplitterPanel2_MouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        private void C1SplitterPanel2_MouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        private void C1SplitContainer1_MouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        private void C1SplitContainer1_MouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        private void C1SplitContainer1_MouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Raised with this control as sender when the split container's cursor changes or the
        /// mouse leaves it, so listeners get the field rather than the inner container.
        /// </summary>
        public event EventHandler onCursorChanged;
        public event EventHandler onMouseLeave;

        private void C1SplitContainer1_CursorChanged(object sender, EventArgs e)
        {
            if(onCursorChanged != null)
            {
                onCursorChanged.Invoke(this, e);
            }
        }

        private void C1SplitContainer1_MouseLeave(object sender, EventArgs e)
        {
            if(onMouseLeave != null)
            {
                onMouseLeave.Invoke(this, e);
            }
        }

        private void c1SplitterPanel1_MouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        private void c1SplitterPanel1_MouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        private void c1SplitterPanel1_MouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }


        #region Public Method

        /// <summary>
        /// 
        /// </summary>
        internal void SetControlText()
        {
            // A missing number or parameter clears both the text and Value and returns before
            // setFormat, so the text box colors and MaxLength keep their previous values.
            if (_dashObject.ParameterNumber == null || this._dashObject.Parameter == null)
            {
                TextUC = "";
                Value = string.Empty;

                return;
            }

            WinDashboard.Dashboard.Global.MainParameters.GetParamFormat(_dashObject.Parameter.lNumber, _dashObject.Parameter.fValue, true);
            // Value takes the raw fValue, and setFormat builds the display text from it.
            Value = _dashObject.Parameter.fValue;

            if (this != null)
                setFormat(Value);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sValue"></param>
        private void setFormat(object sValue)
        {
            // Hex parameters pass sValue through Convert.ToInt32, so a string value must hold a
            // decimal integer; "26" displays as 1A.
            if (_dashObject.Parameter.bHexValue)
            {
                int intValue = Convert.ToInt32(sValue);

                // For parameters that IsErrorNumber reports, bit 0x8000 turns both text colors red
                // and clears bits 0x8000 and 0x4000 before display; otherwise bit 0x4000 turns
                // them magenta and is cleared; with neither bit, only ForeColorUC goes back to
                // black. With fIntMax above 255, 0x8012 shows as 0012 in red.
                if (WinDashboard.Dashboard.Global.MainParameters.IsErrorNumber(_dashObject.Parameter.lNumber))
                {
                    if ((intValue & (int)0x8000) > 0)
                    {
                        DisabledForeColorUC = Color.Red;
                        ForeColorUC = Color.Red;
                        intValue = intValue & ~((int)0xC000);
                    }
                    else
                    {
                        if ((intValue & (int)0x4000) > 0)
                        {
                            DisabledForeColorUC = Color.Magenta;
                            ForeColorUC = Color.Magenta;
                            intValue = intValue & (int)(~(0x4000));
                        }
                        else
                            ForeColorUC = Color.Black;
                    }
                }

                // fIntMax above 255 gives four hex digits and a typing limit of 4 characters;
                // otherwise the field uses two digits and a limit of 2, so 10 shows as 0A. The
                // format sets a minimum digit count, so wider values still print every digit.
                if (_dashObject.Parameter.fIntMax > 255)
                {
                    textBox1.MaxLength = 4;
                    TextUC = String.Format("{0:X4}", intValue);
                }
                else
                {
                    textBox1.MaxLength = 2;
                    TextUC = String.Format("{0:X2}", intValue);
                }
            }
            else
            {
                // Clears the 2- or 4-character limit left by an earlier hex display.
                textBox1.MaxLength = 0;

                // Bit parameters and parameters with clear-text entries show the raw sValue text
                // whenever the clear-text lookup below does not apply; the lookup uses Value
                // rather than sValue.
                if (_dashObject.Parameter.bBit || (_dashObject.Parameter.ClearTextValues != null && _dashObject.Parameter.ClearTextValues.Count > 0))
                {
                    //ClearTextValue ausgeben, wenn bBitParamsInClearText gesetzt
                    if (WinDashboard.Dashboard.Global.bBitParamsInClearText && DashObject.Parameter.ClearTextValues != null && DashObject.Parameter.ClearTextValues.ContainsKey(Convert.ToInt32(Value)))
                    {
                        TextUC = DashObject.Parameter.ClearTextValues[Convert.ToInt32(Value)];
                    }
                    else
                    {
                        TextUC = sValue.ToString();
                    }
                }
                else
                {
                    // Other parameters take their text from GetParamFormat applied to the
                    // parameter's fValue, not to sValue, and Value is then set back to sValue.
                    TextUC = WinDashboard.Dashboard.Global.MainParameters.GetParamFormat(_dashObject.Parameter.lNumber, _dashObject.Parameter.fValue, true);

                    Value = sValue;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        internal void SetValue()
        {
            // Parses the text box back into the parameter. Exceptions from parsing, conversion or
            // the host update go to Global.ErrorMessageBox, and any earlier writes to Value or
            // fValue stay.
            try
            {
                double dCurValue = 0;
                string strHex = "";

                // An unknown parameter number changes nothing and sends nothing.
                if (!WinDashboard.Dashboard.Global.MainParameters.NumberExist(this.DashObject.Parameter.lNumber))
                {
                    return;
                }


                // Empty text is not read as zero: it restores a display from the current fValue,
                // with 2 or 4 hex digits, the clear-text value or sFormat. Only the
                // self-referencing text case sends to the host on this path.
                if (this.TextUC.Length == 0)
                {
                    if (this.DashObject.Parameter.bHexValue)
                    {
                        if (this.DashObject.Parameter.fIntMax > 255)
                        {
                            TextUC = Convert.ToInt32(DashObject.Parameter.fValue).ToString("X4");
                        }
                        else
                        {
                            TextUC = Convert.ToInt32(DashObject.Parameter.fValue).ToString("X2");
                        }

                        Value = textBox1.Text;
                    }
                    else if (this.DashObject.Parameter.ClearTextValues != null)
                    {
                        Value = DashObject.Parameter.fValue;
                    }
                    else if (this.DashObject.Parameter.bText && this.DashObject.Parameter.lNumber == this.DashObject.Parameter.lFieldRefNumber)
                    {
                        TextUC = string.Empty;
                        Value = textBox1.Text;

                        WinDashboard.Dashboard.Global.MainParameters.UpdateToHost(DashObject.Parameter, Value.ToString());
                    }
                    else
                    {
                        TextUC = DashObject.Parameter.fValue.ToString(this.DashObject.Parameter.sFormat);
                        Value = textBox1.Text;
                    }
                }
                else
                {
                    // Text parameters whose number is their own field reference send the typed
                    // string unchanged, with no parsing or range check.
                    if (DashObject.Parameter.bText && this.DashObject.Parameter.lNumber == this.DashObject.Parameter.lFieldRefNumber)
                    {
                        Value = TextUC;
                    }
                    else
                    {
                        if (this.DashObject.Parameter.bHexValue)
                        {
                            strHex = this.TextUC;
                            // HexNumber parsing turns "1A" into 26; text that is not valid hex
                            // throws and is caught by the outer catch.
                            dCurValue = int.Parse(strHex, System.Globalization.NumberStyles.HexNumber);
                        }
                        else
                        {
                            try
                            {
                                // Commas become dots before invariant parsing, so "12,5" gives
                                // 12.5; text that still fails, such as "1,234.5", falls back to
                                // the current fValue.
                                dCurValue = double.Parse(this.TextUC.Replace(",", "."), CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                dCurValue = this.DashObject.Parameter.fValue;
                            }
                        }

                        // Range check against fParMin and fParMax, both limits inclusive.
                        if (dCurValue <= DashObject.Parameter.fParMax && dCurValue >= this.DashObject.Parameter.fParMin)
                        {
                            //Wenn ClearTextValue ausgegeben wird, muss der Wert nach oben eingestellt werden, falls eine Zahl eingetragen wird, die nicht in der Liste bzw. Bitfolge existiert.
                            if (WinDashboard.Dashboard.Global.bBitParamsInClearText && !(this.DashObject.Parameter.ClearTextValues == null || this.DashObject.Parameter.ClearTextValues.Count == 0))
                            {
                                // When clear text is shown and the entry is not one of its keys,
                                // the entry is replaced by the first listed key greater than it,
                                // or by the highest key when none is greater. With keys listed as
                                // 0, 1, 2, 4, an entry of 3 becomes 4.
                                if (!this.DashObject.Parameter.ClearTextValues.ContainsKey((int)Convert.ToInt16(dCurValue)))
                                {
                                    dCurValue = (from x in this.DashObject.Parameter.ClearTextValues where x.Key > dCurValue select x.Key).DefaultIfEmpty(this.DashObject.Parameter.ClearTextValues.Keys.Max()).First();
                                    Value = dCurValue;
                                }
                                else
                                {
                                    Value = dCurValue;
                                }
                            }
                            else
                            {
                                Value = dCurValue;
                            }
                        }
                        else
                        {
                            //Wert unter fParMin bzw. über fParMax wird denn minimalsten bzw. maximalsten Wert eingestellt.
                            if (dCurValue < DashObject.Parameter.fParMin)
                            {
                                // Out-of-range entries are clamped and stored as strings; with a
                                // range of 0 to 100, an entry of 150 sets Value to "100" and
                                // fValue to 100.
                                Value = DashObject.Parameter.fParMin.ToString();
                            }

                            if (dCurValue > DashObject.Parameter.fParMax)
                            {
                                Value = DashObject.Parameter.fParMax.ToString();
                            }

                            DashObject.Parameter.fValue = Convert.ToDouble(Value);
                        }

                        // Shows the accepted value again through setFormat, then stores it in
                        // fValue.
                        this.setFormat(Value.ToString());

                        DashObject.Parameter.fValue = Convert.ToDouble(Value);
                    }

                    // Both the numeric path and the text-field path send the value's text to the
                    // host.
                    WinDashboard.Dashboard.Global.MainParameters.UpdateToHost(DashObject.Parameter, Value.ToString());
                }
            }
            catch (Exception ex)
            {
                WinDashboard.Dashboard.Global.ErrorMessageBox(ex);
                return;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="start"></param>
        /// <param name="length"></param>
        internal void Select(int start, int length)
        {
            // Selection is ignored while the text box is read-only, and refresh keeps it read-only
            // throughout edit mode.
            if (!this.textBox1.ReadOnly)
                textBox1.Select(start, length);
        }
        #endregion


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Child controls are disposed by the base UserControl through its Controls collection.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the split container with three panels docked left, each holding one child; both
        /// labels share the Label_ handlers, and the control's default size is 316 by 22.
        /// </summary>
        private void InitializeComponent()
        {
            this.c1SplitContainer1 = new C1.Win.C1SplitContainer.C1SplitContainer();
            this.c1SplitterPanel1 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.c1SplitterPanel3 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.c1SplitterPanel2 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer1)).BeginInit();
            this.c1SplitContainer1.SuspendLayout();
            this.c1SplitterPanel1.SuspendLayout();
            this.c1SplitterPanel3.SuspendLayout();
            this.c1SplitterPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1SplitContainer1
            // 
            this.c1SplitContainer1.AutoSizeElement = C1.Framework.AutoSizeElement.Both;
            this.c1SplitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.c1SplitContainer1.BorderWidth = 1;
            this.c1SplitContainer1.CollapsingCueColor = System.Drawing.Color.FromArgb(133, 133, 150);
            this.c1SplitContainer1.FixedLineColor = System.Drawing.Color.Silver;
            this.c1SplitContainer1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.c1SplitContainer1.HeaderHeight = 24;
            this.c1SplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.c1SplitContainer1.Name = "c1SplitContainer1";
            this.c1SplitContainer1.Panels.Add(this.c1SplitterPanel1);
            this.c1SplitContainer1.Panels.Add(this.c1SplitterPanel3);
            this.c1SplitContainer1.Panels.Add(this.c1SplitterPanel2);
            this.c1SplitContainer1.Size = new System.Drawing.Size(315, 22);
            this.c1SplitContainer1.SplitterColor = System.Drawing.Color.Silver;
            this.c1SplitContainer1.SplitterWidth = 3;
            this.c1SplitContainer1.TabIndex = 1;
            this.c1SplitContainer1.UseParentVisualStyle = false;
            this.c1SplitContainer1.CursorChanged += new System.EventHandler(this.C1SplitContainer1_CursorChanged);
            this.c1SplitContainer1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.C1SplitContainer1_MouseDown);
            this.c1SplitContainer1.MouseLeave += new System.EventHandler(this.C1SplitContainer1_MouseLeave);
            this.c1SplitContainer1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.C1SplitContainer1_MouseMove);
            this.c1SplitContainer1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.C1SplitContainer1_MouseUp);
            this.c1SplitContainer1.Resize += new System.EventHandler(this.C1SplitContainer1_Resize);
            // 
            // c1SplitterPanel1
            // 
            this.c1SplitterPanel1.Controls.Add(this.label1);
            this.c1SplitterPanel1.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
            this.c1SplitterPanel1.Height = 20;
            this.c1SplitterPanel1.KeepRelativeSize = false;
            this.c1SplitterPanel1.Location = new System.Drawing.Point(1, 1);
            this.c1SplitterPanel1.MinHeight = 46;
            this.c1SplitterPanel1.MinWidth = 12;
            this.c1SplitterPanel1.Name = "c1SplitterPanel1";
            this.c1SplitterPanel1.Size = new System.Drawing.Size(105, 20);
            this.c1SplitterPanel1.SizeRatio = 33.981D;
            this.c1SplitterPanel1.TabIndex = 0;
            this.c1SplitterPanel1.Width = 105;
            this.c1SplitterPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c1SplitterPanel1_MouseDown);
            this.c1SplitterPanel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.c1SplitterPanel1_MouseMove);
            this.c1SplitterPanel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.c1SplitterPanel1_MouseUp);
            this.c1SplitterPanel1.Resize += new System.EventHandler(this.C1SplitterPanel1_Resize);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Label_MouseDown);
            this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Label_MouseMove);
            this.label1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
            // 
            // c1SplitterPanel3
            // 
            this.c1SplitterPanel3.Controls.Add(this.textBox1);
            this.c1SplitterPanel3.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
            this.c1SplitterPanel3.Height = 20;
            this.c1SplitterPanel3.KeepRelativeSize = false;
            this.c1SplitterPanel3.Location = new System.Drawing.Point(109, 1);
            this.c1SplitterPanel3.MinHeight = 46;
            this.c1SplitterPanel3.MinWidth = 46;
            this.c1SplitterPanel3.Name = "c1SplitterPanel3";
            this.c1SplitterPanel3.ResizeWhileDragging = true;
            this.c1SplitterPanel3.Size = new System.Drawing.Size(126, 20);
            this.c1SplitterPanel3.SizeRatio = 56.502D;
            this.c1SplitterPanel3.TabIndex = 2;
            this.c1SplitterPanel3.Width = 126;
            this.c1SplitterPanel3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.C1SplitterPanel3_MouseDown);
            this.c1SplitterPanel3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.C1SplitterPanel3_MouseMove);
            this.c1SplitterPanel3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.C1SplitterPanel3_MouseUp);
            this.c1SplitterPanel3.Resize += new System.EventHandler(this.C1SplitterPanel3_Resize);
            // 
            // textBox1
            // 
            this.textBox1.ForeColor = System.Drawing.Color.Black;
            this.textBox1.Location = new System.Drawing.Point(3, 0);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(120, 21);
            this.textBox1.TabIndex = 0;
            this.textBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TextBox1_MouseDown);
            this.textBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TextBox1_MouseMove);
            this.textBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TextBox1_MouseUp);
            // 
            // c1SplitterPanel2
            // 
            this.c1SplitterPanel2.Controls.Add(this.label2);
            this.c1SplitterPanel2.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
            this.c1SplitterPanel2.Height = 20;
            this.c1SplitterPanel2.KeepRelativeSize = false;
            this.c1SplitterPanel2.Location = new System.Drawing.Point(238, 1);
            this.c1SplitterPanel2.MinHeight = 46;
            this.c1SplitterPanel2.MinWidth = 12;
            this.c1SplitterPanel2.Name = "c1SplitterPanel2";
            this.c1SplitterPanel2.Size = new System.Drawing.Size(76, 20);
            this.c1SplitterPanel2.SizeRatio = 81.481D;
            this.c1SplitterPanel2.TabIndex = 1;
            this.c1SplitterPanel2.Width = 76;
            this.c1SplitterPanel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.C1SplitterPanel2_MouseDown);
            this.c1SplitterPanel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.C1SplitterPanel2_MouseMove);
            this.c1SplitterPanel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.C1SplitterPanel2_MouseUp);
            this.c1SplitterPanel2.Resize += new System.EventHandler(this.C1SplitterPanel2_Resize);
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "label2";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Label_MouseDown);
            this.label2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Label_MouseMove);
            this.label2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
            // 
            // LTLcontainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.c1SplitContainer1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "LTLcontainer";
            this.Size = new System.Drawing.Size(316, 22);
            ((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer1)).EndInit();
            this.c1SplitContainer1.ResumeLayout(false);
            this.c1SplitterPanel1.ResumeLayout(false);
            this.c1SplitterPanel3.ResumeLayout(false);
            this.c1SplitterPanel3.PerformLayout();
            this.c1SplitterPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
