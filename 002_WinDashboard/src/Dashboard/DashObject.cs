/*
 * Keeps the serializable design record of one dashboard control: its size and place, the bound
 * hardware parameter, a parent link and tooltip texts in five languages, with the public
 * properties laid out for a property grid. Enabled and Readonly derive editability from the
 * parameter, access rights and the concrete type. UpdateGeneralProperties copies a
 * multi-selection's edited values back by reflection. SetTooltip and UpdateLocation push the
 * record onto a live control.
 */
using HwParameters;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WinDashboard.Dashboard.Enums;
using WinDashboard.UserControls;
using Label = WinDashboard.UserControls.Label;
using FlowLayoutPanel = WinDashboard.UserControls.FlowLayoutPanel;

namespace WinDashboard.Dashboard
{
	/// <summary>
	/// Every field not marked NonSerialized, including the backing fields of Parameter and Parent,
	/// belongs to the serialized form.
	/// </summary>
	[Serializable]
	internal class DashObject
	{
		/// <summary>
		/// Excluded from serialization, so a deserialized record starts unselected.
		/// </summary>
		[NonSerialized]
		private bool _selected = false;

		private int _width;

		private int _hight;

		private Size _size = new Size(20, 10);

		private Point _location = new Point(0, 0);

		[Category("General")]
		public virtual Size Size
		{
			// A stored size of (0,0) counts as unset, and the getter falls back to Width and
			// Height.
			get
			{
				if (_size == new Size(0, 0))
					return new Size(Width, Height);
				return this._size;
			}
			// Each dimension is raised to its minimum on its own, then copied to Width and Height
			// so both views stay equal; for example (5, 30) becomes (MinSizeWidth, 30) when 5 is
			// below the minimum.
			set
			{
				if (value.Height < Constants.MinSizeHeight)
					value.Height = Constants.MinSizeHeight;
				if (value.Width < Constants.MinSizeWidth)
					value.Width = Constants.MinSizeWidth;
				this._size = value;
				Width = _size.Width;
				Height = _size.Height;
			}
		}


		[Category("General")]
		public virtual Point Location
		{
			// A stored (0,0) also reads as unset and falls back to PosX and PosY, so a record kept
			// exactly at the origin reports PosX, PosY instead.
			get
			{
				if (_location == new Point(0, 0))
					return new Point(PosX, PosY);
				return this._location;
			}
			set
			{
				if (value.X < Constants.MinLocation)
					value.X = Constants.MinLocation;
				if (value.Y < Constants.MinLocation)
					value.Y = Constants.MinLocation;
				this._location = value;
			}
		}


		internal string Id { get; set; }

		internal string Name { get; set; }

		internal ObjectType Type { get; set; }

		internal int PosX { get; set; }

		internal int PosY { get; set; }

		internal Parameter Parameter { get; set; }

		internal bool Selected
		{
			get
			{
				return this._selected;
			}
			set
			{
				this._selected = value;
			}
		}

		internal int Width
		{
			get
			{
				return this._width;
			}
			set
			{
				this._width = value;
			}
		}

		internal int Height
		{
			get
			{
				return this._hight;
			}
			set
			{
				this._hight = value;
			}
		}

		internal bool HasCopy { get; set; }

		internal string ParentType { get; set; }

		[Category("General")]
		[Browsable(false)]
		[ReadOnly(true)]
		internal DashObject Parent { get; set; }

		[Category("General")]
		[Browsable(true)]
		[ReadOnly(true)]
		[DisplayName("Parent")]
		public string ParentName
		{
			get
			{
				if (Parent == null)
					return "";
				return Parent.ControlName;
			}
		}

		[Category("Parameter")]
		public virtual string ParameterNumber { get; set; }

		[Category("Parameter")]
		[ReadOnly(true)]
		public virtual string ParameterName { get; set; }

		[Category("Parameter")]
		[ReadOnly(true)]
		public virtual string ParameterMin { get; set; }

		[Category("Parameter")]
		[ReadOnly(true)]
		public virtual string ParameterMax { get; set; }


		[Category("General")]
		public string ControlName { get; set; }

		[Category("ToolTip")]
		[TypeConverter(typeof(AutoPopDelayList))]
		public string AutoPopDelay
		{
			get { return _autoPopDelay ?? ToolTipDelay.Fast.ToString(); }
			set { _autoPopDelay = value; }
		}
		private string _autoPopDelay;

		[Category("ToolTip")]
		[DisplayName("Chinese")]
		[Editor(typeof(MultiLineTextEditor), typeof(UITypeEditor))]
		public string ToolTipCh
		{
			get { return _toolTipCh ?? null; }
			set { _toolTipCh = value; }
		}
		private string _toolTipCh;


		[Category("ToolTip")]
		[DisplayName("English")]
		[Editor(typeof(MultiLineTextEditor), typeof(UITypeEditor))]
		public string ToolTip
		{
			get { return _toolTip ?? ""; }
			set { _toolTip = value; }
		}
		private string _toolTip;


		[Category("ToolTip")]
		[DisplayName("French")]
		[Editor(typeof(MultiLineTextEditor), typeof(UITypeEditor))]
		public string ToolTipFr
		{
			get { return _toolTipFr ?? ""; }
			set { _toolTipFr = value; }
		}
		private string _toolTipFr;


		[Category("ToolTip")]
		[DisplayName("German")]
		[Editor(typeof(MultiLineTextEditor), typeof(UITypeEditor))]
		public string ToolTipGe
		{
			get { return _toolTipGe ?? ""; }
			set { _toolTipGe = value; }
		}
		private string _toolTipGe;


		[Category("ToolTip")]
		[DisplayName("Russian")]
		[Editor(typeof(MultiLineTextEditor), typeof(UITypeEditor))]
		public string ToolTipRu
		{
			get { return _toolTipRu ?? ""; }
			set { _toolTipRu = value; }
		}
		private string _toolTipRu;


		/// <summary>
		/// Unbinds the control; ParameterNumber becomes the text "0" rather than null.
		/// </summary>
		internal void ClearParameter()
		{
			Parameter = null;
			ParameterMax = null;
			ParameterMin = null;
			ParameterName = null;
			ParameterNumber = "0";
		}

		/// <summary>
		/// Refreshes the grid's Parameter labels from the given parameter or, without one, from
		/// Parameter, which must then be non-null. The object is changed in place. Its unit and
		/// limits are either converted by MakeNewUnit, whose result the later steps use, or
		/// restored from the original values. Then fValue is clamped into [fParMin, fParMax], so
		/// 120 with a maximum of 100 becomes 100, and both limits are formatted with sFormat.
		/// </summary>
		internal void UpdateParamterLabels(Parameter parameterOfControl = null)
		{
			if (parameterOfControl == null)
				parameterOfControl = Parameter;
			ParameterNumber = parameterOfControl.lNumber.ToString();
			ParameterName = parameterOfControl.sName;
			if (Global.MainParameters.UnitAngloAmerican)
				parameterOfControl = Global.MainParameters.MakeNewUnit(parameterOfControl);
			else
			{
				parameterOfControl.sUnit = parameterOfControl.sOriginalUnit;
				parameterOfControl.fParMax = parameterOfControl.fOriginalParMax;
				parameterOfControl.fParMin = parameterOfControl.fOriginalParMin;
			}
			//Value
			if (parameterOfControl.fValue < parameterOfControl.fParMin)
				parameterOfControl.fValue = parameterOfControl.fParMin;
			else if (parameterOfControl.fValue > parameterOfControl.fParMax)
				parameterOfControl.fValue = parameterOfControl.fParMax;
			//Max
			ParameterMax = parameterOfControl.fParMax.ToString(parameterOfControl.sFormat);

			//Min
			ParameterMin = parameterOfControl.fParMin.ToString(parameterOfControl.sFormat);
		}

		internal virtual void AddParametersToPage(string pageId, priorityType pType)
		{
			if (Parameter != null)
				Global.MainParameters.ActivePageParametersAdd(pageId, Parameter.CopyLight(pType));
		}

		internal virtual void Update(Control n, bool bPaste = false)
		{ }

		/// <summary>
		/// The place part of Update: a pasted record takes its new control's place; otherwise the
		/// control goes to the record's place (set in the property panel or by undo), which on a
		/// page is unscrolled.
		/// </summary>
		protected void UpdateLocation(Control n, bool bPaste)
		{
			if (bPaste)
			{
				Location = n.Location;
				return;
			}
			Point place = Location;
			// AutoScrollPosition is negative once a panel is scrolled, so adding it turns page
			// coordinates into client coordinates: a record at (100, 300) in a panel scrolled down
			// by 200 lands at (100, 100).
			if (Functions.GetParent(n) is UserControls.DBPanel panel)
				place += new Size(panel.AutoScrollPosition);
			if (n is UserControls.TransparentHost host)
				host.HostLocation = place;
			else
				n.Location = place;
		}

		/// <summary>
		/// With a parameter of nonzero number, it needs full access and a number known to
		/// MainParameters. List number 1 is then allowed only for a Label, and a Checkbox only for
		/// bit or hex parameters. Number zero gives false. Without a parameter, only a Label
		/// showing the name is enabled. Type checks compare exact types, so subclasses do not
		/// match.
		/// </summary>
		internal bool Enabled()
		{
			if (Parameter != null)
			{
				if (Parameter.lNumber != 0)
				{
					if (!Global.bFullAccess)
						return false;
					if (!Global.MainParameters.NumberExist(Parameter.lNumber))
						return false;
					if (Parameter.wListNumber == 1)
					{
						if (GetType() == typeof(Label))
							return true;
						else
							return false;
					}
					if (GetType() == typeof(Checkbox))
					{
						if (Parameter.bBit)
							return true;
						else if (Parameter.bHexValue)
							return true;
						else
							return false;
					}
					return true;
				}
				else
					return false;
			}
			else
			{
				if (GetType() == typeof(Label))
				{
					if (((Label)this).ParameterDisplay == Enums.ParameterDisplay.Name)
					{
						return true;
					}
					else
						return false;
				}
				return false;
			}
		}

		/// <summary>
		/// True only for a parameter with a nonzero, existing number whose wListNumber is 1; unlike
		/// Enabled, it ignores full access and the control type.
		/// </summary>
		internal bool Readonly()
		{
			if (Parameter != null)
			{
				if (Parameter.lNumber != 0)
				{
					if (!Global.MainParameters.NumberExist(Parameter.lNumber))
						return false;
					if (Parameter.wListNumber == 1)
						return true;
					else
						return false;
				}
				else
					return false;
			}
			else
				return false;
		}

		/// <summary>
		/// Applies values edited once for several selected controls, held in the shared
		/// Global.genObject, to this record; it does nothing when fewer than two are selected. Any
		/// exception is shown in an error box and ends the pass, leaving later items unapplied.
		/// </summary>
		internal void UpdateGeneralProperties()
		{
			try
			{
				PropertyInfo info;
				// Set once UnitWidth has resized this record in the current pass, so a later Size
				// item cannot overwrite that width.
				bool unitWidthSetSize = false;
				if(Global.SelectedControls.Count>1)
				{
					foreach (var item in Global.genObject)
					{
						switch (item.Name)
						{
							// Each coordinate is taken only when at least MinLocation; null or too
							// small entries keep this record's own coordinate.
							case "Location":
							Point l = this.Location;
							if (item.Value != null)
							{
								if (((Point)item.Value).X >= Constants.MinLocation) l.X = ((Point)item.Value).X;
								if (((Point)item.Value).Y >= Constants.MinLocation) l.Y = ((Point)item.Value).Y;
							}
							info = this.GetType().GetProperty(item.Name);
							info.SetValue(this, l, null);
							break;
							case "Size":
							if (!unitWidthSetSize)
							{
								Size s = this.Size;
								if (item.Value != null)
								{
									// Width is only taken when at least 20 and height when at least 10;
									// smaller or null values keep this object's own size.
									if (((Size)item.Value).Width >= Constants.MinSizeWidth) s.Width = ((Size)item.Value).Width;
									if (((Size)item.Value).Height >= Constants.MinSizeHeight) s.Height = ((Size)item.Value).Height;
								}
								info = this.GetType().GetProperty(item.Name);
								info.SetValue(this, s, null);
							}
							break;
							// Widens Size by the change in UnitWidth, read before the new value is
							// set: width 200 with UnitWidth going from 50 to 70 becomes 220. The
							// result is also written back into genObject's Size entry.
							case "UnitWidth":
							Size ss = this.Size;
							info = this.GetType().GetProperty(item.Name);
							ss = new Size(this.Size.Width + ((int)item.Value - (int)info.GetValue(this, null)), ss.Height);
							unitWidthSetSize = true;
							Global.genObject.GetProperty("Size").Value = ss;
							this.Size = ss;
							info.SetValue(this, item.Value, null);
							break;
							default:
							if (item.Value != null)
							{
								info = this.GetType().GetProperty(item.Name);
								if (info != null)
								{
									info.SetValue(this, item.Value, null);
								}
							}
							break;
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				Global.ErrorMessageBox(ex);
			}
		}

		/// <summary>
		/// Shallow copy: Parameter, Parent and other references are shared with the original, not
		/// duplicated.
		/// </summary>
		internal DashObject Clone()
		{
			return (DashObject)MemberwiseClone();
		}

		internal virtual void GroupSelect(Control c)
		{ }

		/// <summary>
		/// Returns s when it is one of the parameter's clear-text values. Otherwise it asks
		/// MainParameters for the value stepped by the key and tries again with that text,
		/// repeating until a clear-text value comes up.
		/// </summary>
		internal string GetClearTextValues(Keys key, string s)
		{
			if (!Parameter.ClearTextValues.ContainsValue(s))
				return GetClearTextValues(key, Global.MainParameters.ParamValueStepChangeKey(Parameter.lNumber, key).ToString());
			else
				return s;
		}

		internal string GetClearTextValues(KeyEventArgs e, string s)
		{
			if (!Parameter.ClearTextValues.ContainsValue(s))
				return GetClearTextValues(e, Global.MainParameters.ParamValueStepChange(Parameter.lNumber, e).ToString());
			else
				return s;
		}

		/// <summary>
		/// Moves the parameter to the next or previous clear-text key and sends it to the host,
		/// returning the resulting value. At either end nothing changes. A value not among the keys
		/// gives index -1, so up moves to the first key and down does nothing. With keys 0, 1, 2
		/// and value 1, up gives 2.
		/// </summary>
		internal int GetClearTextValues(bool isUp)
		{
			int index = Parameter.ClearTextValues.Keys.ToList().IndexOf(Convert.ToInt16(Parameter.fValue));
			if (isUp)
			{
				if (index + 1 <= Parameter.ClearTextValues.Count - 1)
				{
					Parameter.fValue = Parameter.ClearTextValues.Keys.ElementAt(index + 1);
					Global.MainParameters.UpdateToHost(Parameter);
				}
			}
			else
			{
				if (index - 1 >= 0)
				{
					Parameter.fValue = Parameter.ClearTextValues.Keys.ElementAt(index - 1);
					Global.MainParameters.UpdateToHost(Parameter);
				}
			}
			return Convert.ToInt32(Parameter.fValue);
		}

		/// <summary>
		/// Uses the ToolTip matching AutoPopDelay: Fast is toolTip1, Middle is toolTip2 and Slow is
		/// toolTip3. Null or empty text leaves the control without a new tooltip.
		/// </summary>
		internal void SetTooltip(Control n, DashboardForm form)
		{
			string text = Translation.GetTooltipText(this);
			ToolTip toolTip = null;
			if (text == null)
				return;
			if (AutoPopDelay == ToolTipDelay.Fast.ToString())
				toolTip = form.toolTip1;
			else if (AutoPopDelay == ToolTipDelay.Middle.ToString())
				toolTip = form.toolTip2;
			else if (AutoPopDelay == ToolTipDelay.Slow.ToString())
				toolTip = form.toolTip3;
			if (text.Length == 0)
				return;
			// Composite controls get the text on their inner controls, since a ToolTip shows only
			// for the control it is set on.
			if (n.GetType() == typeof(UserControls.LNLcontainer))
			{
				var temp = (UserControls.LNLcontainer)n;
				toolTip.SetToolTip(temp.numericEdit1, text);
				toolTip.SetToolTip(temp.label1, text);
				toolTip.SetToolTip(temp.label2, text);
			}
			else if (n.GetType() == typeof(UserControls.LTLcontainer))
			{
				var temp = (UserControls.LTLcontainer)n;
				toolTip.SetToolTip(temp.textBox1, text);
				toolTip.SetToolTip(temp.label1, text);
				toolTip.SetToolTip(temp.label2, text);
			}
			else if (n.GetType() == typeof(UserControls.Combobox))
			{
				toolTip.SetToolTip(((UserControls.Combobox)n).c1ComboBox1, text);
			}
			else if (n.GetType() == typeof(UserControls.FlowLayoutPanel))
			{
				n = (UserControls.FlowLayoutPanel)n;
				toolTip.SetToolTip((System.Windows.Forms.RadioButton)n.Controls.Find("flowLayoutPanel1", false).First().Controls.Find("radioButton1", false).First(), text);
				toolTip.SetToolTip((System.Windows.Forms.RadioButton)n.Controls.Find("flowLayoutPanel1", false).First().Controls.Find("radioButton2", false).First(), text);
				toolTip.SetToolTip((System.Windows.Forms.FlowLayoutPanel)n.Controls.Find("flowLayoutPanel1", false).First(), text);
				toolTip.SetToolTip(n, text);
			}
			else if (n.GetType() == typeof(NumericEdit))
			{
				toolTip.SetToolTip((NumericEdit)n, text);
			}
			else if (n.GetType() == typeof(ParameterTextBox))
			{
				toolTip.SetToolTip(((ParameterTextBox)n).textBox1, text);
			}
			else if (n.GetType() == typeof(UserControls.OnOff))
			{
				n = (UserControls.OnOff)n;
				toolTip.SetToolTip((System.Windows.Forms.Label)n.Controls[0], text);
				toolTip.SetToolTip((System.Windows.Forms.Label)n.Controls[1], text);
				toolTip.SetToolTip((System.Windows.Forms.TrackBar)n.Controls[2], text);
			}
			else if (n.GetType() == typeof(UserControls.Label))
			{
				n = (UserControls.Label)n;
				toolTip.SetToolTip((System.Windows.Forms.Label)n.Controls[0], text);
			}
			else
				toolTip.SetToolTip(n, text);
		}
	}
}
