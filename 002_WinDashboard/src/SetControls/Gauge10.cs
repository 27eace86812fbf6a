/*
 * Lets the generic element factory create, paste, restore and delete ruler gauges by supplying the
 * gauge kind, its menu caption, its priority, the page collection that holds its records and four
 * hooks. NewControl builds a control with fixed ruler defaults and hooks it to the helper's mouse
 * handlers and context menu. NewModel derives a record from a control, and Fill applies a record
 * to a control. Both leave the control's DashObject pointing at its record. CopySettings transfers
 * gauge settings between records.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using HwParameters;
using WinDashboard.Dashboard;
using WinDashboard.Dashboard.Enums;

namespace WinDashboard.SetControls
{
    /// <summary>
    /// Builds, pastes, restores and deletes ruler gauges (UserControls.Gauge10 with
    /// Dashboard.Gauge10); the ruler's caption shows the formatted value and its unit.
    /// </summary>
    internal class Gauge10 : ElementFactory<Dashboard.Gauge10, UserControls.Gauge10>
    {
        protected override ObjectType Kind
        {
            get { return ObjectType.Gauge10; }
        }

        protected override string MenuTitle
        {
            get { return Global.sLanguage[1606]; }
        }

        protected override priorityType Priority
        {
            get { return priorityType.Priority; }
        }

        /// <summary>
        /// Pages keep their ruler records in Gauge10s; the factory reads and writes this
        /// collection.
        /// </summary>
        protected override Collection<Dashboard.Gauge10> Models(Pages page)
        {
            return page.Gauge10s;
        }

        internal UserControls.Gauge10 GetGauge(Dashboard.Gauge10 b, Helper o)
        {
            return Get(b, o);
        }

        /// <summary>
        /// The selector tells the shared DeleteFrom which page collection loses the record;
        /// Helper.DeleteControl calls this for every ruler control.
        /// </summary>
        internal static void Delete(UserControls.Gauge10 obj, Helper o)
        {
            DeleteFrom(obj, o, p => p.Gauge10s);
        }

        protected override UserControls.Gauge10 NewControl(Helper o)
        {
            // The new Guid string in Tag is the element's id; Helper looks records up by a
            // control's Tag. MinValue and CalcMinValue (and the two maxima) start equal.
            var gauge = new UserControls.Gauge10
            {
                Tag = Guid.NewGuid().ToString(),
                Size = new Size(Constants.StandardSliderWidth, Constants.StandardSliderHeight),
                MinValue = Constants.StandardGaugeMinValue,
                MaxValue = Constants.StandardGaugeMaxValue,
                CalcMinValue = Constants.StandardGaugeMinValue,
                CalcMaxValue = Constants.StandardGaugeMaxValue,
                PointerColor = Color.FromName(Constants.PointerColor),
                PointerShape = DBC1GaugePointerShape.Triangle,
                PointerLength = 30,
                Marks1Color = Color.FromName(Constants.Marks1Color),
                Marks2Color = Color.FromName(Constants.Marks2Color),
                LabelColor = Color.FromName(Constants.LabelColor),
                FontSize = 11,
                IntervalLabel = 10,
                IntervalMarks1 = 10,
                IntervalMarks2 = 1,
                UnitCaption = string.Empty
            };
            // Mouse handlers give the new control edit-mode selection and dragging; the menu comes
            // from the same helper.
            AddMouseHandlers(gauge, o);
            gauge.ContextMenuStrip = CreateContextMenuStrip(o, true);
            return gauge;
        }

        protected override Dashboard.Gauge10 NewModel(UserControls.Gauge10 control)
        {
            // The record takes the control's current value, and SetupObject then reads the rest
            // from the control; DashObject links control and record both ways.
            var model = new Dashboard.Gauge10 { GaugeType = GaugeTypes.Slider, Value = control.Value };
            model.SetupObject(control);
            control.DashObject = model;
            return model;
        }

        protected override void Fill(UserControls.Gauge10 control, Dashboard.Gauge10 model, Helper o)
        {
            // The defaults are the same numbers NewControl uses (30, 10, 10, 1, 11, triangle);
            // SetGauge then applies the record to the control, and the value is copied last.
            model.SetDefaultValue(30, 10, 10, 1, 11, DBC1GaugePointerShape.Triangle);
            model.SetGauge(control);
            control.DashObject = model;
            control.Value = model.Value;
        }

        protected override void CopySettings(Dashboard.Gauge10 source, Dashboard.Gauge10 target)
        {
            // A ref argument must match the parameter type exactly, so the target is passed
            // through a GaugeObject local.
            GaugeObject copy = target;
            source.Copy(ref copy);
        }
    }
}
