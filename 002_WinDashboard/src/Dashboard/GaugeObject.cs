/*
 * Moves gauge settings between model and control in both directions. Update runs SetGauge and then
 * UpdateLocation. Subclasses that add properties set them on the control first and then call
 * base.Update. SetDefaultValue fills values that were left at zero or Custom.
 * SetItemStatusAddScale checks both parameters of a gauge with a second scale. Properties marked
 * Browsable(false) stay out of the property grid, and the rest are grouped by their Category.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WinDashboard.Dashboard.Enums;
using WinDashboard.UserControls;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Common part of the gauge models: the values of the main pointer (Value) and of pointer 1
    /// and 2 (Value1, Value2; with AddScale, Value1 is the second scale's value, driven by
    /// Parameter2Number), and the scale settings that SetupObject takes from a gauge control and
    /// SetGauge puts back onto one.
    /// </summary>
    [Serializable]
    internal class GaugeObject : DashObject
    {
        /// <summary>
        /// GaugeType and Pointer are copied by neither SetupObject nor SetGauge.
        /// </summary>
        [Browsable(false)]
        public GaugeTypes GaugeType { get; set; }
        /// <summary>
        /// SetGauge does not write Value, Value1 or Value2 to the control.
        /// </summary>
        [Browsable(false)]
        public double Value { get; set; }
        [Browsable(false)]
        public double Value1 { get; set; }
        [Browsable(false)]
        public double Value2 { get; set; }
        /// <summary>
        /// Set in the constructor, so a newly built model never has a null Pointer. BinaryFormatter
        /// deserialization does not run constructors, so a loaded model holds whatever was stored.
        /// </summary>
        [Browsable(false)]
        public GaugePointers Pointer { get; set; }

        [Category("Scale")]
        public string UnitCaption { get; set; }
        /// <summary>
        /// CalcMinValue and CalcMaxValue are editable, while MinValue and MaxValue are hidden.
        /// SetupObject and SetGauge copy both pairs separately, and nothing here derives one pair
        /// from the other.
        /// </summary>
        [Category("Scale")]
        public double CalcMinValue { get; set; }
        [Category("Scale")]
        public double CalcMaxValue { get; set; }
        [Category("Scale")]
        public double IntervalLabel { get; set; }
        [Category("Scale")]
        public double IntervalMarks1 { get; set; }
        [Category("Scale")]
        public double IntervalMarks2 { get; set; }
        [Browsable(false)]
        public double MinValue { get; set; }
        [Browsable(false)]
        public double MaxValue { get; set; }
        [Category("Scale")]
        public double FontSize { get; set; }
        [Category("Scale")]
        public Color LabelColor { get; set; }
        [Category("Scale")]
        public Color Marks1Color { get; set; }
        [Category("Scale")]
        public Color Marks2Color { get; set; }
        [Category("Pointer")]
        public Color PointerColor { get; set; }
        [Category("Pointer")]
        public int PointerLength { get; set; }
        /// <summary>
        /// SetDefaultValue treats Custom as unset and replaces it with the default shape passed in.
        /// </summary>
        [Category("Pointer")]
        public DBC1GaugePointerShape PointerShape { get; set; }
        [Category("Pointer")]
        public Color PointerColor1 { get; set; }
        [Category("Pointer")]
        public int PointerLength1 { get; set; }
        [Category("Pointer")]
        public DBC1GaugePointerShape PointerShape1 { get; set; }
        [Category("Pointer")]
        public Color PointerColor2 { get; set; }
        [Category("Pointer")]
        public int PointerLength2 { get; set; }
        [Category("Pointer")]
        public DBC1GaugePointerShape PointerShape2 { get; set; }

        /// <summary>
        /// With AddScale on, SetItemStatusAddScale requires Parameter2Number as well as the main
        /// parameter.
        /// </summary>
        [Category("Second scale")]
        public bool AddScale { get; set; }
        /// <summary>
        /// Kept as text. It must parse as an int that names an existing parameter, or
        /// SetItemStatusAddScale reports ParameterNotExist. For example, "12" passes the parse step
        /// and "12a" does not.
        /// </summary>
        [Category("Second scale")]
        public string Parameter2Number { get; set; }
        /// <summary>
        /// Read-only in the grid, and no method of this class reads or writes it.
        /// </summary>
        [Category("Second scale")]
        [ReadOnly(true)]
        public string Parameter2Min { get; set; }
        [Category("Second scale")]
        [ReadOnly(true)]
        public string Parameter2Max { get; set; }
        [Category("Second scale")]
        public string UnitCaption2 { get; set; }
        [Browsable(false)]
        public double MinValue2 { get; set; }
        [Browsable(false)]
        public double MaxValue2 { get; set; }
        [Category("Second scale")]
        public double CalcMinValue2 { get; set; }
        [Category("Second scale")]
        public double CalcMaxValue2 { get; set; }
        [Category("Second scale")]
        public double IntervalLabel2 { get; set; }
        [Category("Second scale")]
        public double IntervalMarks1_2 { get; set; }
        [Category("Second scale")]
        public double IntervalMarks2_2 { get; set; }
        [Category("Second scale")]
        public double Font_2Size { get; set; }
        [Category("Second scale")]
        public Color Label_2Color { get; set; }
        [Category("Second scale")]
        public Color Marks1_2Color { get; set; }
        [Category("Second scale")]
        public Color Marks2_2Color { get; set; }

        public GaugeObject()
        {
            Pointer = new GaugePointers();
        }

        /// <summary>
        /// The ref target is not reassigned; ObjectCopy.CopyFields copies this model's fields into
        /// the instance passed.
        /// </summary>
        internal void Copy(ref GaugeObject target)
        {
            ObjectCopy.CopyFields(this, target);
        }

        /// <summary>
        /// Takes the scale settings of a gauge control into the model.
        /// </summary>
        internal void SetupObject(TransparentHost gauge)
        {
            Location = gauge.Location;
            Size = gauge.Size;
            // Each setting is copied one to one under the same name. A new setting must be added
            // here, in SetGauge and on the control, or it will not round-trip.
            UnitCaption = gauge.UnitCaption;
            MinValue = gauge.MinValue;
            MaxValue = gauge.MaxValue;
            CalcMinValue = gauge.CalcMinValue;
            CalcMaxValue = gauge.CalcMaxValue;
            IntervalLabel = gauge.IntervalLabel;
            IntervalMarks1 = gauge.IntervalMarks1;
            IntervalMarks2 = gauge.IntervalMarks2;
            FontSize = gauge.FontSize;
            LabelColor = gauge.LabelColor;
            Marks1Color = gauge.Marks1Color;
            Marks2Color = gauge.Marks2Color;
            PointerColor = gauge.PointerColor;
            PointerLength = gauge.PointerLength;
            PointerShape = gauge.PointerShape;
            PointerColor1 = gauge.PointerColor1;
            PointerLength1 = gauge.PointerLength1;
            PointerShape1 = gauge.PointerShape1;
            PointerColor2 = gauge.PointerColor2;
            PointerLength2 = gauge.PointerLength2;
            PointerShape2 = gauge.PointerShape2;
            AddScale = gauge.AddScale;
            UnitCaption2 = gauge.UnitCaption2;
            MinValue2 = gauge.MinValue2;
            MaxValue2 = gauge.MaxValue2;
            CalcMinValue2 = gauge.CalcMinValue2;
            CalcMaxValue2 = gauge.CalcMaxValue2;
            IntervalLabel2 = gauge.IntervalLabel2;
            IntervalMarks1_2 = gauge.IntervalMarks1_2;
            IntervalMarks2_2 = gauge.IntervalMarks2_2;
            Font_2Size = gauge.Font_2Size;
            Label_2Color = gauge.Label_2Color;
            Marks1_2Color = gauge.Marks1_2Color;
            Marks2_2Color = gauge.Marks2_2Color;
        }

        /// <summary>
        /// Puts the model's scale settings onto a gauge control (the reverse of SetupObject); the
        /// pointer values are set by the callers.
        /// </summary>
        internal void SetGauge(TransparentHost gauge)
        {
            // The control's Tag is the model's Id, as for the other elements: lookups, undo and
            // redo find the model through it.
            gauge.Tag = Id;
            // Size is set here but Location is not; Update places the control afterwards through
            // UpdateLocation.
            gauge.Size = Size;
            gauge.UnitCaption = UnitCaption;
            gauge.MinValue = MinValue;
            gauge.MaxValue = MaxValue;
            gauge.CalcMinValue = CalcMinValue;
            gauge.CalcMaxValue = CalcMaxValue;
            gauge.IntervalLabel = IntervalLabel;
            gauge.IntervalMarks1 = IntervalMarks1;
            gauge.IntervalMarks2 = IntervalMarks2;
            gauge.FontSize = FontSize;
            gauge.LabelColor = LabelColor;
            gauge.Marks1Color = Marks1Color;
            gauge.Marks2Color = Marks2Color;
            gauge.PointerColor = PointerColor;
            gauge.PointerLength = PointerLength;
            gauge.PointerShape = PointerShape;
            gauge.PointerColor1 = PointerColor1;
            gauge.PointerLength1 = PointerLength1;
            gauge.PointerShape1 = PointerShape1;
            gauge.PointerColor2 = PointerColor2;
            gauge.PointerLength2 = PointerLength2;
            gauge.PointerShape2 = PointerShape2;
            // The second scale's settings are written whether AddScale is on or off.
            gauge.AddScale = AddScale;
            gauge.UnitCaption2 = UnitCaption2;
            gauge.MinValue2 = MinValue2;
            gauge.MaxValue2 = MaxValue2;
            gauge.CalcMinValue2 = CalcMinValue2;
            gauge.CalcMaxValue2 = CalcMaxValue2;
            gauge.IntervalLabel2 = IntervalLabel2;
            gauge.IntervalMarks1_2 = IntervalMarks1_2;
            gauge.IntervalMarks2_2 = IntervalMarks2_2;
            gauge.Font_2Size = Font_2Size;
            gauge.Label_2Color = Label_2Color;
            gauge.Marks1_2Color = Marks1_2Color;
            gauge.Marks2_2Color = Marks2_2Color;
        }

        /// <summary>
        /// Fills the settings a file from an older version left unset (zero, or the Custom shape)
        /// with the defaults of the gauge kind; the second scale takes those of the first.
        /// </summary>
        internal void SetDefaultValue(int pointerLength, int intervalLabel, int intervalMarks1, int intervalMarks2, int fontSize, DBC1GaugePointerShape shape)
        {
            // Each zero or Custom value is replaced on its own, so any values already set are
            // kept. Example: PointerLength 0, PointerLength1 40 and pointerLength 60 give
            // PointerLength 60 and PointerLength1 40.
            if (PointerLength == 0) PointerLength = pointerLength;
            if (PointerLength1 == 0) PointerLength1 = pointerLength;
            if (PointerLength2 == 0) PointerLength2 = pointerLength;
            if (PointerShape == DBC1GaugePointerShape.Custom) PointerShape = shape;
            if (PointerShape1 == DBC1GaugePointerShape.Custom) PointerShape1 = shape;
            if (PointerShape2 == DBC1GaugePointerShape.Custom) PointerShape2 = shape;
            if (IntervalLabel == 0) IntervalLabel = intervalLabel;
            if (IntervalMarks1 == 0) IntervalMarks1 = intervalMarks1;
            if (IntervalMarks2 == 0) IntervalMarks2 = intervalMarks2;
            // The second scale takes the defaults passed in, not the first scale's stored values.
            // With IntervalLabel already 5, an IntervalLabel2 of 0 still becomes intervalLabel.
            if (IntervalLabel2 == 0) IntervalLabel2 = intervalLabel;
            if (IntervalMarks1_2 == 0) IntervalMarks1_2 = intervalMarks1;
            if (IntervalMarks2_2 == 0) IntervalMarks2_2 = intervalMarks2;
            // Only exactly 0 counts as unset; any other stored size, even a negative one, is kept.
            if (FontSize == 0) FontSize = fontSize;
            if (Font_2Size == 0) Font_2Size = fontSize;
        }

        /// <summary>
        /// Status of a gauge with a second scale for the tree of faulty items: both the main
        /// parameter and Parameter2Number must be set and known.
        /// </summary>
        internal ItemStatus SetItemStatusAddScale()
        {
            int number2;
            // Missing data is checked before existence, so an empty Parameter2Number gives
            // WithoutParameter even when the main parameter is unknown.
            if (Parameter == null || string.IsNullOrEmpty(Parameter2Number))
                return ItemStatus.WithoutParameter;
            // The || chain stops at the first failure, so TryParse and the second lookup run only
            // when the main number exists. A Parameter2Number that is not an int, such as "abc",
            // also gives ParameterNotExist.
            if (!Global.MainParameters.NumberExist(Parameter.lNumber)
                || !int.TryParse(Parameter2Number, out number2) || !Global.MainParameters.NumberExist(number2))
                return ItemStatus.ParameterNotExist;
            // None only means both parameter numbers exist.
            return ItemStatus.None;
        }

        /// <summary>
        /// A gauge in a selection of several elements is framed green.
        /// </summary>
        internal override void GroupSelect(Control c)
        {
            ((TransparentHost)c).GroupSelected = Selected;
            // Invalidate makes the host repaint, so the change to GroupSelected is drawn at once
            // rather than at the next repaint.
            c.Invalidate();
        }

        /// <summary>
        /// n must be a TransparentHost, or the cast throws. SetGauge sets the Tag, size and scale
        /// before UpdateLocation places the control, and bPaste is passed on unchanged.
        /// </summary>
        internal override void Update(Control n, bool bPaste = false)
        {
            SetGauge((TransparentHost)n);
            UpdateLocation(n, bPaste);
        }
    }
}
