/*
 * Builds a dashboard row from three side-by-side panels of a C1SplitContainer: a name label, a
 * NumericEdit, and a unit label. Most properties pass straight through to these child controls.
 * The selection, enabled-condition, color and font-size setters instead store a field and call
 * setupLNLcontainer, which sets the border and layout and then calls refresh. refresh works out
 * colors, cursors, inner-control enablement and the spin increment from Global.IsEditMode and the
 * stored flags. Mouse events from every child are re-raised as this control's own events, and in
 * edit mode moves over the editor or labels also record the pointer in MovePoint. Key, focus,
 * leave and value-change subscriptions are attached directly to the editor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1SplitContainer;
using WinDashboard.Dashboard;
namespace WinDashboard.UserControls
{
	/// <summary>
	/// IEnabled is met through IsEnabled, whose setter restyles the whole row.
	/// </summary>
	internal class LNLcontainer : UserControl, IEnabled
	{
		private System.ComponentModel.IContainer components;

		private Point _movePoint;

		private decimal _oldValue;

		private bool _selected;

		private bool _enabled;

		/// <summary>
		/// Starts true, so an enabled row shows its configured colors until a condition clears this
		/// flag; when it is false while enabled or readonly, refresh grays the row and disables
		/// both inner controls of the editor.
		/// </summary>
		private bool _enabledCond = true;

		private bool _readonly;

		private Color _disabledForeColor;

		private Color _foreColor;

		private Color _backColor;

		private float _fontSize;

		private C1SplitContainer c1SplitContainer1;

		private C1SplitterPanel c1SplitterPanel1;

		private C1SplitterPanel c1SplitterPanel2;

		private C1SplitterPanel c1SplitterPanel3;

		internal System.Windows.Forms.Label label1;

		internal System.Windows.Forms.Label label2;

		internal NumericEdit numericEdit1;

		public DashObject DashObject
		{
			get
			{
				return numericEdit1.DashObject;
			}
			set
			{
				numericEdit1.DashObject = value;
			}
		}

		internal Point MovePoint
		{
			get
			{
				return _movePoint;
			}
			set
			{
				_movePoint = value;
			}
		}

		internal decimal Value
		{
			get
			{
				return numericEdit1.Value;
			}
			set
			{
				numericEdit1.Value = value;
			}
		}

		internal string TextUC
		{
			get
			{
				return numericEdit1.Text;
			}
			set
			{
				numericEdit1.Text = value;
			}
		}

		internal decimal OldValue
		{
			get
			{
				return _oldValue;
			}
			set
			{
				_oldValue = value;
			}
		}

		internal bool Selected
		{
			get
			{
				return _selected;
			}
			set
			{
				_selected = value;
				// Re-running setup changes the edit-mode border between LightGreen and
				// ControlLight.
				setupLNLcontainer();
			}
		}

		internal int HeightUC
		{
			get
			{
				return numericEdit1.Height;
			}
			set
			{
				numericEdit1.Height = value;
			}
		}

		public bool IsEnabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				_enabled = value;
				setupLNLcontainer();
			}
		}

		internal bool IsEnabledCond
		{
			get { return _enabledCond; }
			set
			{
				_enabledCond = value;
				setupLNLcontainer();
			}
		}

		internal bool IsReadonly
		{
			get
			{
				return _readonly;
			}
			set
			{
				// Unlike the neighbouring setters this does not restyle, so a new value takes
				// effect only on the next setupLNLcontainer or Refresh.
				_readonly = value;
			}
		}

		internal Color DisabledForeColorUC
		{
			get
			{
				return _disabledForeColor;
			}
			set
			{
				_disabledForeColor = value;
				setupLNLcontainer();
			}
		}

		internal Color ForeColorUC
		{
			get
			{
				return _foreColor;
			}
			set
			{
				_foreColor = value;
				setupLNLcontainer();
			}
		}

		public BorderStyle BorderStyleUC
		{
			get
			{
				return numericEdit1.BorderStyle;
			}
			set
			{
				numericEdit1.BorderStyle = value;
				label1.BorderStyle = value;
				label2.BorderStyle = value;
			}
		}

		internal Size SizeN
		{
			get
			{
				return numericEdit1.Size;
			}
			set
			{
				numericEdit1.Size = value;
			}
		}

		internal int HeightN
		{
			get
			{
				return numericEdit1.Height;
			}
			set
			{
				numericEdit1.Height = value;
			}
		}

		internal Color BackColorUC
		{
			get
			{
				return _backColor;
			}
			set
			{
				_backColor = value;
				setupLNLcontainer();
			}
		}

		internal string NameCaption
		{
			get
			{
				return label1.Text;
			}
			set
			{
				label1.Text = value;
			}
		}

		internal string UnitCaption
		{
			get
			{
				return label2.Text;
			}
			set
			{
				label2.Text = value;
			}
		}

		/// <summary>
		/// A zero field counts as unset and yields 9, the size of the base font set in
		/// InitializeComponent; for example, 0 returns 9 and 12 returns 12.
		/// </summary>
		internal float FontSizeUC
		{
			get
			{
				if (_fontSize != 0f)
				{
					return _fontSize;
				}
				return 9f;
			}
			set
			{
				_fontSize = value;
				setupLNLcontainer();
			}
		}

		internal Font FontUC
		{
			get
			{
				return numericEdit1.Font;
			}
			set
			{
				numericEdit1.Font = value;
				label1.Font = value;
				label2.Font = value;
			}
		}

		public HorizontalAlignment TextAlignUC
		{
			get
			{
				return numericEdit1.TextAlign;
			}
			set
			{
				numericEdit1.TextAlign = value;
			}
		}

		internal Color NameBackColor
		{
			get
			{
				return label1.BackColor;
			}
			set
			{
				label1.BackColor = value;
			}
		}

		internal Color UnitBackColor
		{
			get
			{
				return label2.BackColor;
			}
			set
			{
				label2.BackColor = value;
			}
		}

		internal Color NameForeColor
		{
			get
			{
				return label1.ForeColor;
			}
			set
			{
				label1.ForeColor = value;
			}
		}

		internal ContentAlignment NameTextAlign
		{
			get
			{
				return label1.TextAlign;
			}
			set
			{
				label1.TextAlign = value;
			}
		}

		internal ContentAlignment UnitTextAlign
		{
			get
			{
				return label2.TextAlign;
			}
			set
			{
				label2.TextAlign = value;
			}
		}

		internal Color UnitForeColor
		{
			get
			{
				return label2.ForeColor;
			}
			set
			{
				label2.ForeColor = value;
			}
		}

		/// <summary>
		/// Each panel's Resize handler keeps its content matched to the width; for example,
		/// NameWidth 105 makes label1 103 wide.
		/// </summary>
		internal int NameWidth
		{
			get
			{
				return c1SplitterPanel1.Width;
			}
			set
			{
				c1SplitterPanel1.Width = value;
			}
		}

		internal int UnitWidth
		{
			get
			{
				return c1SplitterPanel2.Width;
			}
			set
			{
				c1SplitterPanel2.Width = value;
			}
		}

		internal int ParameterWidth
		{
			get
			{
				return c1SplitterPanel3.Width;
			}
			set
			{
				c1SplitterPanel3.Width = value;
			}
		}

		/// <summary>
		/// Raised with this control as sender when the split container's cursor changes.
		/// </summary>
		public event EventHandler onCursorChanged;

		public event EventHandler onMouseLeave;

		/// <summary>
		/// These accessors subscribe the handler on numericEdit1 itself, so handlers receive the
		/// editor, not this container, as sender.
		/// </summary>
		public event KeyEventHandler KeyUpUC
		{
			add
			{
				numericEdit1.KeyUp += value;
			}
			remove
			{
				numericEdit1.KeyUp -= value;
			}
		}

		public event KeyPressEventHandler KeyPressUC
		{
			add
			{
				numericEdit1.KeyPress += value;
			}
			remove
			{
				numericEdit1.KeyPress -= value;
			}
		}

		public event KeyEventHandler KeyDownUC
		{
			add
			{
				numericEdit1.KeyDown += value;
			}
			remove
			{
				numericEdit1.KeyDown -= value;
			}
		}

		public event EventHandler LeaveUC
		{
			add
			{
				numericEdit1.Leave += value;
			}
			remove
			{
				numericEdit1.Leave -= value;
			}
		}

		public event EventHandler GotFocusUC
		{
			add
			{
				numericEdit1.GotFocus += value;
			}
			remove
			{
				numericEdit1.GotFocus -= value;
			}
		}

		public event EventHandler ValueChangedUC
		{
			add
			{
				numericEdit1.ValueChanged += value;
			}
			remove
			{
				numericEdit1.ValueChanged -= value;
			}
		}

		public LNLcontainer()
		{
			InitializeComponent();
			// InitializeComponent wires only the editor's MouseDown and MouseUp; MouseMove is
			// attached here so pointer tracking also covers the editor.
			numericEdit1.MouseMove += numericEdit1_MouseMove;
		}

		protected override void OnLoad(EventArgs e)
		{
			// Styling is applied before base.OnLoad, so Load handlers see the finished look.
			setupLNLcontainer();
			base.OnLoad(e);
		}

		protected override void OnResize(EventArgs e)
		{
			// The editor fills the middle panel minus 7 pixels of width and the control minus 2 of
			// height; for example, a 126-wide panel in a 23-high control gives 119 by 21 at x 3.
			numericEdit1.Size = new Size(c1SplitterPanel3.Width - 7, Height - 2);
			numericEdit1.Location = new Point(3, 0);
			setupLNLcontainer();
			base.OnResize(e);
		}

		protected override void OnMove(EventArgs e)
		{
			base.OnMove(e);
		}

		public override void Refresh()
		{
			base.Refresh();
			refresh();
		}

		/// <summary>
		/// Any exception is swallowed, and every step after the failing one is skipped for that
		/// call.
		/// </summary>
		private void refresh()
		{
			try
			{
				if (!Global.IsEditMode)
				{
					c1SplitContainer1.SplitterWidth = 0;
				}
				else
				{
					c1SplitContainer1.SplitterWidth = 3;
				}
				// The editor's first inner control is enabled only outside edit mode and when
				// enabled; the second also stays enabled in edit mode or when readonly, and
				// ReadOnly applies only outside edit mode.
				numericEdit1.Controls[0].Enabled = !Global.IsEditMode && _enabled;
				numericEdit1.Controls[1].Enabled = Global.IsEditMode || _enabled || _readonly;
				numericEdit1.ReadOnly = !Global.IsEditMode && _readonly;
				// Enabled or readonly with the condition met uses the configured colors, with the
				// disabled fore color for readonly; a failed condition or a fully disabled row
				// falls back to ControlLight.
				if (_enabled || _readonly)
				{
					if (_enabledCond)
					{
						numericEdit1.BackColor = BackColorUC;
						label1.BackColor = BackColorUC;
						label2.BackColor = BackColorUC;
						numericEdit1.ForeColor = (_readonly ? DisabledForeColorUC : ForeColorUC);
					}
					else
					{
						numericEdit1.BackColor = SystemColors.ControlLight;
						label1.BackColor = SystemColors.ControlLight;
						label2.BackColor = SystemColors.ControlLight;
						numericEdit1.ForeColor = DisabledForeColorUC;
						numericEdit1.Controls[0].Enabled = false;
						numericEdit1.Controls[1].Enabled = false;
					}
				}
				else
				{
					numericEdit1.BackColor = SystemColors.ControlLight;
					label1.BackColor = SystemColors.ControlLight;
					label2.BackColor = SystemColors.ControlLight;
					numericEdit1.ForeColor = DisabledForeColorUC;
				}
				if (Global.IsEditMode)
				{
					numericEdit1.Controls[0].Cursor = Cursors.Hand;
					numericEdit1.Controls[1].Cursor = Cursors.Hand;
					numericEdit1.Cursor = Cursors.Hand;
				}
				// A read-only, disabled or condition-blocked editor gets a zero increment so
				// spinning cannot change the value. Otherwise the increment is 1/fNk when lNumber
				// is nonzero, so fNk 100 gives 0.01. When lNumber is zero, Increment keeps its
				// previous value. If fNk is 0, the cast of the infinite double throws, and the
				// catch skips the border lines.
				if (numericEdit1.ReadOnly || !IsEnabled || !IsEnabledCond)
				{
					if (!Global.IsEditMode)
					{
						numericEdit1.Controls[1].Cursor = Cursors.Arrow;
						numericEdit1.Cursor = Cursors.Arrow;
					}
					numericEdit1.Increment = 0m;
				}
				else
				{
					if (!Global.IsEditMode)
					{
						numericEdit1.Controls[0].Cursor = Cursors.Arrow;
						numericEdit1.Controls[1].Cursor = Cursors.IBeam;
						numericEdit1.Cursor = Cursors.IBeam;
					}
					if (DashObject != null && DashObject.Parameter != null && DashObject.Parameter.lNumber != 0)
					{
						numericEdit1.Increment = (decimal)(1.0 / DashObject.Parameter.fNk);
					}
				}
				c1SplitContainer1.BorderStyle = BorderStyle.FixedSingle;
				// Transparent outside edit mode; in edit mode LightGreen marks the selected row
				// and ControlLight the others.
				c1SplitContainer1.BorderColor = ((!Global.IsEditMode) ? Color.Transparent : (Selected ? Color.FromName("LightGreen") : SystemColors.ControlLight));
			}
			catch
			{
			}
		}

		private void setupLNLcontainer()
		{
			// The border is set here as well as inside refresh, so it is applied even when refresh
			// leaves early through its catch.
			c1SplitContainer1.BorderStyle = BorderStyle.FixedSingle;
			c1SplitContainer1.BorderColor = ((!Global.IsEditMode) ? Color.Transparent : (Selected ? Color.FromName("LightGreen") : SystemColors.ControlLight));
			refresh();
			c1SplitContainer1.Left = 0;
			c1SplitContainer1.Top = 0;
			// One pixel shorter than the control; for example, 316 by 23 gives a 316 by 22
			// container.
			c1SplitContainer1.Size = new Size(Width, Height - 1);
		}

		private void Label_MouseUp(object sender, MouseEventArgs e)
		{
			OnMouseUp(e);
		}

		private void Label_MouseDown(object sender, MouseEventArgs e)
		{
			OnMouseDown(e);
		}

		/// <summary>
		/// Shared by both labels. The pointer is mapped from the sender to this control, then to
		/// the parent's client coordinates, so MovePoint is in the same space as this control's
		/// Location.
		/// </summary>
		private void Label_MouseMove(object sender, MouseEventArgs e)
		{
			if (Global.IsEditMode)
			{
				Control control = (Control)sender;
				Point point = PointToClient(control.PointToScreen(new Point(e.X, e.Y)));
				MovePoint = Parent.PointToClient(PointToScreen(point));
			}
			OnMouseMove(e);
		}

		private void c1SplitterPanel3_MouseDown(object sender, MouseEventArgs e)
		{
			OnMouseDown(e);
		}

		private void c1SplitterPanel3_MouseUp(object sender, MouseEventArgs e)
		{
			OnMouseUp(e);
		}

		private void c1SplitterPanel3_MouseMove(object sender, MouseEventArgs e)
		{
			OnMouseMove(e);
		}

		private void c1SplitterPanel3_Resize(object sender, EventArgs e)
		{
			numericEdit1.Width = c1SplitterPanel3.Width - 7;
		}

		private void c1SplitterPanel2_Resize(object sender, EventArgs e)
		{
			label2.Width = c1SplitterPanel2.Width - 2;
		}

		private void c1SplitterPanel1_Resize(object sender, EventArgs e)
		{
			label1.Width = c1SplitterPanel1.Width - 2;
		}

		private void c1SplitterPanel2_MouseMove(object sender, MouseEventArgs e)
		{
			OnMouseMove(e);
		}

		private void c1SplitterPanel2_MouseUp(object sender, MouseEventArgs e)
		{
			OnMouseUp(e);
		}

		private void c1SplitterPanel2_MouseDown(object sender, MouseEventArgs e)
		{
			OnMouseDown(e);
		}

		private void c1SplitContainer1_MouseMove(object sender, MouseEventArgs e)
		{
			OnMouseMove(e);
		}

		private void c1SplitContainer1_MouseUp(object sender, MouseEventArgs e)
		{
			OnMouseUp(e);
		}

		private void c1SplitContainer1_MouseDown(object sender, MouseEventArgs e)
		{
			OnMouseDown(e);
		}

		/// <summary>
		/// Re-raised with this control as sender, so subscribers see the row, not the inner
		/// container.
		/// </summary>
		private void c1SplitContainer1_CursorChanged(object sender, EventArgs e)
		{
			if (onCursorChanged != null)
			{
				onCursorChanged(this, e);
			}
		}

		private void c1SplitContainer1_MouseLeave(object sender, EventArgs e)
		{
			if (onMouseLeave != null)
			{
				onMouseLeave(this, e);
			}
		}

		private void numericEdit1_MouseMove(object sender, MouseEventArgs e)
		{
			// Same mapping as Label_MouseMove, applied to moves over the editor.
			if (Global.IsEditMode)
			{
				Control control = (Control)sender;
				Point point = PointToClient(control.PointToScreen(new Point(e.X, e.Y)));
				MovePoint = Parent.PointToClient(PointToScreen(point));
			}
			OnMouseMove(e);
		}

		private void numericEdit1_MouseUp(object sender, MouseEventArgs e)
		{
			OnMouseUp(e);
		}

		private void numericEdit1_MouseDown(object sender, MouseEventArgs e)
		{
			OnMouseDown(e);
		}

		internal void Select(int start, int length)
		{
			numericEdit1.Select(start, length);
		}

		internal void SetControlText()
		{
			numericEdit1.SetControlText();
		}

		protected override void Dispose(bool disposing)
		{
			// components is released only on an explicit dispose, not from a finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Panels are added in the order 1, 3, 2 and all dock Left, so from left to right the row
		/// shows name, editor, then unit.
		/// </summary>
		private void InitializeComponent()
		{
			this.c1SplitContainer1 = new C1.Win.C1SplitContainer.C1SplitContainer();
			this.c1SplitterPanel1 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.c1SplitterPanel3 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.numericEdit1 = new WinDashboard.UserControls.NumericEdit();
			this.c1SplitterPanel2 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer1)).BeginInit();
			this.c1SplitContainer1.SuspendLayout();
			this.c1SplitterPanel1.SuspendLayout();
			this.c1SplitterPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericEdit1)).BeginInit();
			this.c1SplitterPanel2.SuspendLayout();
			this.SuspendLayout();
			this.c1SplitContainer1.AutoSizeElement = C1.Framework.AutoSizeElement.Both;
			this.c1SplitContainer1.BackColor = System.Drawing.Color.Transparent;
			this.c1SplitContainer1.BorderWidth = 1;
			this.c1SplitContainer1.CollapsingCueColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(150)))));
			this.c1SplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer1.FixedLineColor = System.Drawing.Color.Silver;
			this.c1SplitContainer1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.c1SplitContainer1.HeaderHeight = 24;
			this.c1SplitContainer1.Location = new System.Drawing.Point(0, 0);
			this.c1SplitContainer1.Name = "c1SplitContainer1";
			this.c1SplitContainer1.Panels.Add(this.c1SplitterPanel1);
			this.c1SplitContainer1.Panels.Add(this.c1SplitterPanel3);
			this.c1SplitContainer1.Panels.Add(this.c1SplitterPanel2);
			this.c1SplitContainer1.Size = new System.Drawing.Size(316, 23);
			this.c1SplitContainer1.SplitterColor = System.Drawing.Color.Silver;
			this.c1SplitContainer1.SplitterWidth = 3;
			this.c1SplitContainer1.TabIndex = 1;
			this.c1SplitContainer1.UseParentVisualStyle = false;
			this.c1SplitContainer1.CursorChanged += new System.EventHandler(this.c1SplitContainer1_CursorChanged);
			this.c1SplitContainer1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c1SplitContainer1_MouseDown);
			this.c1SplitContainer1.MouseLeave += new System.EventHandler(this.c1SplitContainer1_MouseLeave);
			this.c1SplitContainer1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.c1SplitContainer1_MouseMove);
			this.c1SplitContainer1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.c1SplitContainer1_MouseUp);
			this.c1SplitterPanel1.Controls.Add(this.label1);
			this.c1SplitterPanel1.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel1.Height = 21;
			this.c1SplitterPanel1.KeepRelativeSize = false;
			this.c1SplitterPanel1.Location = new System.Drawing.Point(1, 1);
            this.c1SplitterPanel1.Name = "c1SplitterPanel1";
			this.c1SplitterPanel1.MinHeight = 46;
            this.c1SplitterPanel1.MinWidth = 12;
			this.c1SplitterPanel1.Size = new System.Drawing.Size(105, 21);
			this.c1SplitterPanel1.SizeRatio = 33.762;
			this.c1SplitterPanel1.TabIndex = 0;
			this.c1SplitterPanel1.Width = 105;
			this.c1SplitterPanel1.Resize += new System.EventHandler(this.c1SplitterPanel1_Resize);
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(105, 21);
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";
			this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Label_MouseDown);
			this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Label_MouseMove);
			this.label1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			this.c1SplitterPanel3.Controls.Add(this.numericEdit1);
			this.c1SplitterPanel3.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel3.Height = 21;
			this.c1SplitterPanel3.KeepRelativeSize = false;
			this.c1SplitterPanel3.Location = new System.Drawing.Point(109, 1);
			this.c1SplitterPanel3.Name = "c1SplitterPanel3";
			this.c1SplitterPanel3.MinHeight = 46;
            this.c1SplitterPanel3.MinWidth = 46;
			this.c1SplitterPanel3.ResizeWhileDragging = true;
			this.c1SplitterPanel3.Size = new System.Drawing.Size(126, 21);
			this.c1SplitterPanel3.SizeRatio = 55.507;
			this.c1SplitterPanel3.TabIndex = 2;
			this.c1SplitterPanel3.Width = 126;
			this.c1SplitterPanel3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c1SplitterPanel3_MouseDown);
			this.c1SplitterPanel3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.c1SplitterPanel3_MouseMove);
			this.c1SplitterPanel3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.c1SplitterPanel3_MouseUp);
			this.c1SplitterPanel3.Resize += new System.EventHandler(this.c1SplitterPanel3_Resize);
			this.numericEdit1.BorderStyleUC = System.Windows.Forms.BorderStyle.Fixed3D;
			this.numericEdit1.DashObject = null;
			this.numericEdit1.ForeColor = System.Drawing.Color.Black;
			this.numericEdit1.IsEnabled = false;
			this.numericEdit1.Location = new System.Drawing.Point(3, 0);
			this.numericEdit1.Name = "numericEdit1";
			this.numericEdit1.Size = new System.Drawing.Size(120, 21);
			this.numericEdit1.TabIndex = 0;
			this.numericEdit1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numericEdit1_MouseDown);
			this.numericEdit1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericEdit1_MouseUp);
			this.c1SplitterPanel2.BackColor = System.Drawing.Color.Transparent;
			this.c1SplitterPanel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.c1SplitterPanel2.Controls.Add(this.label2);
			this.c1SplitterPanel2.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel2.Height = 21;
			this.c1SplitterPanel2.KeepRelativeSize = false;
			this.c1SplitterPanel2.Location = new System.Drawing.Point(238, 1);
			this.c1SplitterPanel2.Name = "c1SplitterPanel2";
            this.c1SplitterPanel2.Size = new System.Drawing.Size(77, 21);
			this.c1SplitterPanel2.MinHeight = 46;
            this.c1SplitterPanel2.MinWidth = 12;
			this.c1SplitterPanel2.SizeRatio = 75D;
			this.c1SplitterPanel2.TabIndex = 1;
			this.c1SplitterPanel2.Width = 77;
			this.c1SplitterPanel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c1SplitterPanel2_MouseDown);
			this.c1SplitterPanel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.c1SplitterPanel2_MouseMove);
			this.c1SplitterPanel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.c1SplitterPanel2_MouseUp);
			this.c1SplitterPanel2.Resize += new System.EventHandler(this.c1SplitterPanel2_Resize);
			this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(77, 21);
			this.label2.TabIndex = 1;
			this.label2.Text = "label2";
			this.label2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Label_MouseDown);
			this.label2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Label_MouseMove);
			this.label2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Label_MouseUp);
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.c1SplitContainer1);
			base.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			base.Name = "LNLcontainer";
			base.Size = new System.Drawing.Size(316, 23);
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer1)).EndInit();
			this.c1SplitContainer1.ResumeLayout(false);
			this.c1SplitterPanel1.ResumeLayout(false);
			this.c1SplitterPanel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericEdit1)).EndInit();
			this.c1SplitterPanel2.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
