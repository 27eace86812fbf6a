using C1.Win.C1Gauge;
using HwParameters;
using System;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using WinDashboard.UserControls;
using NumericUpDown = System.Windows.Forms.NumericUpDown;

namespace WinDashboard.PropertyForms
{
    /// <summary>
    /// The dialog's constructor and own fields: it edits the scale of the gauge control in
    /// CurrentObject, which the caller sets before showing it.
    /// </summary>
    public partial class ConfigScala
    {
        internal Control CurrentObject;
        private Parameter _originParameter;
        private string _unitCaption;
        private double _currentMinValue;
        private double _currentMaxValue;
        private bool b;
        private const decimal Limit = 1000000000m;

        public ConfigScala()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the gauge's parameter, unit and scale into the fields and shows the preview that
        /// matches the gauge's kind. A gauge with no parameter steps in whole units.
        /// </summary>
        private void ConfigScala_Load(object sender, EventArgs e)
        {
            var gauge = (TransparentHost)CurrentObject;
            var model = Functions.GetDashObjectbyId(gauge.Tag.ToString(), Functions.FindPageOfControl(gauge));
            _originParameter = model != null && model.Parameter != null ? model.Parameter : new Parameter { fNk = 1, sFormat = "0" };
            _unitCaption = gauge.UnitCaption;
            showPreview(gauge);

            decimal step = (decimal)(1 / _originParameter.fNk);
            int decimals = Math.Max(0, (int)Math.Round(Math.Log10(_originParameter.fNk)));
            foreach (NumericUpDown n in new[] { numericUpDown2, numericUpDown3, numericUpDown4, numericUpDown5, numericUpDown6 })
            {
                n.DecimalPlaces = decimals;
                n.Maximum = Limit;
                n.Minimum = n == numericUpDown2 || n == numericUpDown3 ? -Limit : 0;
            }
            numericUpDown2.Increment = step;
            numericUpDown3.Increment = step;
            numericUpDown5.Increment = step;
            numericUpDown6.Increment = step;
            setValues(gauge.CalcMinValue, gauge.CalcMaxValue, gauge.IntervalLabel, gauge.IntervalMarks1, gauge.IntervalMarks2);
        }

        /// <summary>
        /// The defaults: the parameter's limits (0 to 100 without a parameter), labelled and marked
        /// every tenth, with minor marks every hundredth.
        /// </summary>
        private void setDefaultValues()
        {
            double min = 0, max = 100;
            if (_originParameter.fParMax > _originParameter.fParMin)
            {
                min = _originParameter.fParMin;
                max = _originParameter.fParMax;
            }
            setValues(min, max, (max - min) / 10, (max - min) / 10, (max - min) / 100);
        }

        private void setValues(double min, double max, double label, double marks1, double marks2)
        {
            numericUpDown2.Value = toField(numericUpDown2, min);
            numericUpDown3.Value = toField(numericUpDown3, max);
            numericUpDown4.Value = toField(numericUpDown4, label);
            numericUpDown5.Value = toField(numericUpDown5, marks1);
            numericUpDown6.Value = toField(numericUpDown6, marks2);
        }

        private static decimal toField(NumericUpDown n, double value)
        {
            decimal d = (decimal)Math.Max(Math.Min(value, (double)n.Maximum), (double)n.Minimum);
            return Math.Round(d, n.DecimalPlaces);
        }

        /// <summary>
        /// The model of the gauge keeps the scale that OK gave the control.
        /// </summary>
        private void applyToModel()
        {
            var gauge = (TransparentHost)CurrentObject;
            var model = Functions.GetDashObjectbyId(gauge.Tag.ToString(), Functions.FindPageOfControl(gauge)) as GaugeObject;
            if (model == null)
                return;
            model.CalcMinValue = gauge.CalcMinValue;
            model.CalcMaxValue = gauge.CalcMaxValue;
            model.IntervalLabel = gauge.IntervalLabel;
            model.IntervalMarks1 = gauge.IntervalMarks1;
            model.IntervalMarks2 = gauge.IntervalMarks2;
        }

        /// <summary>
        /// Round gauges preview on a radial scale of their shape, bar gauges on a linear one.
        /// </summary>
        private void showPreview(Control gauge)
        {
            C1GaugeBase preview;
            if (gauge is UserControls.Gauge1) preview = c1RadialGauge1;
            else if (gauge is UserControls.Gauge2 || gauge is UserControls.Gauge7) preview = c1RadialGauge2;
            else if (gauge is UserControls.Gauge3) preview = c1RadialGauge3;
            else if (gauge is UserControls.Gauge9) preview = c1RadialGauge4;
            else if (gauge is UserControls.Gauge5) preview = c1LinearGauge1;
            else if (gauge is UserControls.Gauge4) preview = c1LinearGauge2;
            else if (gauge is UserControls.Gauge10) preview = c1LinearGauge3;
            else preview = c1LinearGauge4;
            foreach (C1GaugeBase g in c1Gauge1.Gauges)
                g.Visible = g == preview;
        }

        private static void addScaleParts(C1GaugeBase gauge, double location, double captionX, double captionY)
        {
            gauge.Decorators.AddRange(new C1GaugeDecorator[]
            {
                new C1GaugeMarks { Name = "Marks1", Location = location, Length = 10, Width = 1.5 },
                new C1GaugeMarks { Name = "Marks2", Location = location, Length = 5, Width = 0.7 },
                new C1GaugeLabels { Name = "Labels", Location = location - 22, FontSize = 7 }
            });
            gauge.FaceShapes.AddRange(new C1GaugeBaseShape[] { new C1GaugeCaption { Name = "UnitCaption", CenterPointX = captionX, CenterPointY = captionY } });
        }
    }
}
