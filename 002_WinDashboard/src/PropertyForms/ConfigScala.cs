/*
 * Lets the user edit a dashboard gauge's scale (minimum, maximum, label interval and two tick-mark
 * intervals) in five numeric boxes. It redraws a preview gauge on every change and, on confirm,
 * writes the values to the real gauge control and to the registry. Every ValueChanged handler
 * passes all five current box values to updateGauge, which draws on whichever preview radial and
 * linear gauge is visible. The min and max boxes use a base step of 1 / _originParameter.fNk,
 * enlarged while Shift or Ctrl is held and reset on key release. Confirming checks that min is not
 * above max, then calls saveParameter and applyToModel before closing.
 */
using C1.Win.C1Gauge;
using HwParameters;
using System;
using System.Linq;
using System.Windows.Forms;
using WinDashboard.Dashboard;
using WinDashboard.UserControls;
using Control = System.Windows.Forms.Control;
using Gauge1 = WinDashboard.UserControls.Gauge1;
using Gauge2 = WinDashboard.UserControls.Gauge2;
using Gauge3 = WinDashboard.UserControls.Gauge3;
using Gauge4 = WinDashboard.UserControls.Gauge4;
using Gauge5 = WinDashboard.UserControls.Gauge5;
using Gauge6 = WinDashboard.UserControls.Gauge6;
using Gauge7 = WinDashboard.UserControls.Gauge7;
using Gauge9 = WinDashboard.UserControls.Gauge9;
using Gauge10 = WinDashboard.UserControls.Gauge10;
using NumericUpDown = System.Windows.Forms.NumericUpDown;

namespace WinDashboard.PropertyForms
{
    public partial class ConfigScala : Form
    {

        /// <summary>
        /// Pushes the new scale onto CurrentObject and stores it under the "DashBoard" registry
        /// section. The gauge gets the values as typed, while the registry gets min and max
        /// converted through ConvertValueToOrigin. Each branch compares the exact runtime type, so
        /// only one of the nine branches can run, and a subclass of a gauge type matches none of
        /// them.
        /// </summary>
        private void saveParameter(int parValue, 
                                   double _min, 
                                   double _max, 
                                   double intervalLabels, 
                                   double intervalMarks1, 
                                   double intervalMarks2,
                                   Parameter boundParameter) {

            // The untouched inputs are kept here because _min and _max are overwritten below, and
            // the live gauge must receive the values as the user entered them.
            double _origMin = _min;
            double _origMax = _max;

            // With no bound parameter, lNumber 0 is passed to the conversion. The converted values
            // are used only for the registry string.
            _min = Global.MainParameters.ConvertValueToOrigin(_min, boundParameter?.lNumber ?? 0);
            _max = Global.MainParameters.ConvertValueToOrigin(_max, boundParameter?.lNumber ?? 0);

            // The page is looked up so the matching page entry can be found by the control's Tag.
            // That entry supplies the Name used in the registry key.
            Pages currentPage = Functions.FindPageOfControl(CurrentObject);
            var activeControl = ((Control)CurrentObject);

            // The Tag, as a string, is the Id that links the control to its page entry. The same
            // text also appears in brackets in the registry key.
            string id = activeControl.Tag.ToString();
            object valueToRegistry = "";

            #region 
            // Each gauge branch runs the same steps. It sets the two range values and three
            // intervals on the control, calls its setup method to rebuild the scale, then writes
            // the registry entry.
            if (CurrentObject.GetType() == typeof(Gauge1))
            {
                // The first page entry whose Id equals the Tag is taken. Its Name and the Id
                // together form a registry key such as Name(Id).
                var control = currentPage.Gauge1s.Where(x => x.Id == id).FirstOrDefault();

                ((Gauge1)CurrentObject).CalcMinValue = _origMin;
                ((Gauge1)CurrentObject).CalcMaxValue = _origMax;
                ((Gauge1)CurrentObject).IntervalMarks1 = intervalMarks1;
                ((Gauge1)CurrentObject).IntervalMarks2 = intervalMarks2;
                ((Gauge1)CurrentObject).IntervalLabel = intervalLabels;

                ((Gauge1)CurrentObject).setupGauge();

                // The fields are joined with semicolons in the order min;max;marks1;marks2;labels,
                // which differs from the parameter order. For example, if the conversion leaves 0
                // and 100 unchanged, sFormat is "0.0" and the culture uses a dot, then marks 5 and
                // 1 and labels 10 give "0.0;100.0;5;1;10". Only min and max go through sFormat;
                // the intervals use default double formatting.
                valueToRegistry = _min.ToString(_originParameter.sFormat) + ";" +
                                  _max.ToString(_originParameter.sFormat) + ";" +
                                  intervalMarks1 + ";" +
                                  intervalMarks2 + ";" +
                                  intervalLabels;

                // valueToRegistry is passed by ref, so SetRegistry may replace the object the
                // caller holds.
                Global.MainParameters.SetRegistry("DashBoard", control.Name + "(" + id + ")", ref valueToRegistry);
            }

            if (CurrentObject.GetType() == typeof(Gauge2))
            {
                var control = currentPage.Gauge2s.Where(x => x.Id == id).FirstOrDefault();

                ((Gauge2)CurrentObject).CalcMinValue = _origMin;
                ((Gauge2)CurrentObject).CalcMaxValue = _origMax;
                ((Gauge2)CurrentObject).IntervalMarks1 = intervalMarks1;
                ((Gauge2)CurrentObject).IntervalMarks2 = intervalMarks2;
                ((Gauge2)CurrentObject).IntervalLabel = intervalLabels;

                ((Gauge2)CurrentObject).setupGauge();

                valueToRegistry = _min.ToString(_originParameter.sFormat) + ";" +
                                  _max.ToString(_originParameter.sFormat) + ";" +
                                  intervalMarks1 + ";" +
                                  intervalMarks2 + ";" +
                                  intervalLabels;

                Global.MainParameters.SetRegistry("DashBoard", control.Name + "(" + id + ")", ref valueToRegistry);
            }

            if (CurrentObject.GetType() == typeof(Gauge3))
            {
                var control = currentPage.Gauge3s.Where(x => x.Id == id).FirstOrDefault();

                ((Gauge3)CurrentObject).CalcMinValue = _origMin;
                ((Gauge3)CurrentObject).CalcMaxValue = _origMax;
                ((Gauge3)CurrentObject).IntervalMarks1 = intervalMarks1;
                ((Gauge3)CurrentObject).IntervalMarks2 = intervalMarks2;
                ((Gauge3)CurrentObject).IntervalLabel = intervalLabels;

                ((Gauge3)CurrentObject).setupGauge();

                valueToRegistry = _min.ToString(_originParameter.sFormat) + ";" +
                                  _max.ToString(_originParameter.sFormat) + ";" +
                                  intervalMarks1 + ";" +
                                  intervalMarks2 + ";" +
                                  intervalLabels;

                Global.MainParameters.SetRegistry("DashBoard", control.Name + "(" + id + ")", ref valueToRegistry);
            }

            if (CurrentObject.GetType() == typeof(Gauge4))
            {
                var control = currentPage.Gauge4s.Where(x => x.Id == id).FirstOrDefault();

                ((Gauge4)CurrentObject).CalcMinValue = _origMin;
                ((Gauge4)CurrentObject).CalcMaxValue = _origMax;
                ((Gauge4)CurrentObject).IntervalMarks1 = intervalMarks1;
                ((Gauge4)CurrentObject).IntervalMarks2 = intervalMarks2;
                ((Gauge4)CurrentObject).IntervalLabel = intervalLabels;

                ((Gauge4)CurrentObject).setupGauge();

                valueToRegistry = _min.ToString(_originParameter.sFormat) + ";" +
                                  _max.ToString(_originParameter.sFormat) + ";" +
                                  intervalMarks1 + ";" +
                                  intervalMarks2 + ";" +
                                  intervalLabels;

                Global.MainParameters.SetRegistry("DashBoard", control.Name + "(" + id + ")", ref valueToRegistry);
            }

            if (CurrentObject.GetType() == typeof(Gauge5))
            {
                var control = currentPage.Gauge5s.Where(x => x.Id == id).FirstOrDefault();

                ((Gauge5)CurrentObject).CalcMinValue = _origMin;
                ((Gauge5)CurrentObject).CalcMaxValue = _origMax;
                ((Gauge5)CurrentObject).IntervalMarks1 = intervalMarks1;
                ((Gauge5)CurrentObject).IntervalMarks2 = intervalMarks2;
                ((Gauge5)CurrentObject).IntervalLabel = intervalLabels;

                ((Gauge5)CurrentObject).setupGauge();

                valueToRegistry = _min.ToString(_originParameter.sFormat) + ";" +
                                  _max.ToString(_originParameter.sFormat) + ";" +
                                  intervalMarks1 + ";" +
                                  intervalMarks2 + ";" +
                                  intervalLabels;

                Global.MainParameters.SetRegistry("DashBoard", control.Name + "(" + id + ")", ref valueToRegistry);
            }

            if (CurrentObject.GetType() == typeof(Gauge6))
            {
                var control = currentPage.Gauge6s.Where(x => x.Id == id).FirstOrDefault();

                ((Gauge6)CurrentObject).CalcMinValue = _origMin;
                ((Gauge6)CurrentObject).CalcMaxValue = _origMax;
                ((Gauge6)CurrentObject).IntervalMarks1 = intervalMarks1;
                ((Gauge6)CurrentObject).IntervalMarks2 = intervalMarks2;
                ((Gauge6)CurrentObject).IntervalLabel = intervalLabels;

                ((Gauge6)CurrentObject).setupGauge();

                valueToRegistry = _min.ToString(_originParameter.sFormat) + ";" +
                                  _max.ToString(_originParameter.sFormat) + ";" +
                                  intervalMarks1 + ";" +
                                  intervalMarks2 + ";" +
                                  intervalLabels;

                Global.MainParameters.SetRegistry("DashBoard", control.Name + "(" + id + ")", ref valueToRegistry);
            }

            if (CurrentObject.GetType() == typeof(Gauge7))
            {
                var control = currentPage.Gauge7s.Where(x => x.Id == id).FirstOrDefault();

                ((Gauge7)CurrentObject).CalcMinValue = _origMin;
                ((Gauge7)CurrentObject).CalcMaxValue = _origMax;
                ((Gauge7)CurrentObject).IntervalMarks1 = intervalMarks1;
                ((Gauge7)CurrentObject).IntervalMarks2 = intervalMarks2;
                ((Gauge7)CurrentObject).IntervalLabel = intervalLabels;

                ((Gauge7)CurrentObject).setupGauge();

                valueToRegistry = _min.ToString(_originParameter.sFormat) + ";" +
                                  _max.ToString(_originParameter.sFormat) + ";" +
                                  intervalMarks1 + ";" +
                                  intervalMarks2 + ";" +
                                  intervalLabels;

                Global.MainParameters.SetRegistry("DashBoard", control.Name + "(" + id + ")", ref valueToRegistry);
            }

            if (CurrentObject.GetType() == typeof(Gauge9))
            {
                var control = currentPage.Gauge9s.Where(x => x.Id == id).FirstOrDefault();

                ((Gauge9)CurrentObject).CalcMinValue = _origMin;
                ((Gauge9)CurrentObject).CalcMaxValue = _origMax;
                ((Gauge9)CurrentObject).IntervalMarks1 = intervalMarks1;
                ((Gauge9)CurrentObject).IntervalMarks2 = intervalMarks2;
                ((Gauge9)CurrentObject).IntervalLabel = intervalLabels;

                ((Gauge9)CurrentObject).setupGauge();

                valueToRegistry = _min.ToString(_originParameter.sFormat) + ";" +
                                  _max.ToString(_originParameter.sFormat) + ";" +
                                  intervalMarks1 + ";" +
                                  intervalMarks2 + ";" +
                                  intervalLabels;

                Global.MainParameters.SetRegistry("DashBoard", control.Name + "(" + id + ")", ref valueToRegistry);
            }

            // Gauge10 follows the same steps, but its rebuild method is named SetupGauge with a
            // capital S.
            if (CurrentObject.GetType() == typeof(Gauge10))
            {
                var control = currentPage.Gauge10s.Where(x => x.Id == id).FirstOrDefault();

                ((Gauge10)CurrentObject).CalcMinValue = _origMin;
                ((Gauge10)CurrentObject).CalcMaxValue = _origMax;
                ((Gauge10)CurrentObject).IntervalMarks1 = intervalMarks1;
                ((Gauge10)CurrentObject).IntervalMarks2 = intervalMarks2;
                ((Gauge10)CurrentObject).IntervalLabel = intervalLabels;

                ((Gauge10)CurrentObject).SetupGauge();

                valueToRegistry = _min.ToString(_originParameter.sFormat) + ";" +
                                  _max.ToString(_originParameter.sFormat) + ";" +
                                  intervalMarks1 + ";" +
                                  intervalMarks2 + ";" +
                                  intervalLabels;

                Global.MainParameters.SetRegistry("DashBoard", control.Name + "(" + id + ")", ref valueToRegistry);
            }
            #endregion

        }

        /// <summary>
        /// Closes the form without saving: nothing is written to the gauge, the registry or the
        /// model.
        /// </summary>
        private void c1Button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Confirm handler. Validation comes first so that an inverted range is never written to
        /// the control or the registry.
        /// </summary>
        private void c1Button2_Click(object sender, EventArgs e)
        {
            // A min equal to max passes; only min strictly greater than max shows the error and
            // keeps the form open.
            if (!checkMinMax((double)numericUpDown2.Value, (double)numericUpDown3.Value)) return;
            // The boxes are passed as min, max, label interval, marks1, marks2, in that order,
            // matching saveParameter's parameters.
            saveParameter(0, (double)numericUpDown2.Value, (double)numericUpDown3.Value, (double)numericUpDown4.Value, (double)numericUpDown5.Value, (double)numericUpDown6.Value, _originParameter);
            // applyToModel runs after the gauge and registry are updated and before the form
            // closes.
            applyToModel();
            Close();
        }

        private void ConfigParameter_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// The new minimum is recorded in _currentMinValue before the preview is redrawn with all
        /// five box values.
        /// </summary>
        private void numericUpDown2_ValueChanged(object sender, EventArgs e)
        {
            _currentMinValue = (double)numericUpDown2.Value;
            updateGauge((double)numericUpDown2.Value, (double)numericUpDown3.Value, (double)numericUpDown4.Value, (double)numericUpDown5.Value, (double)numericUpDown6.Value);
        }

        private void numericUpDown3_ValueChanged(object sender, EventArgs e)
        {
            _currentMaxValue = (double)numericUpDown3.Value;
            updateGauge((double)numericUpDown2.Value, (double)numericUpDown3.Value, (double)numericUpDown4.Value, (double)numericUpDown5.Value, (double)numericUpDown6.Value);
        }

        /// <summary>
        /// Selects text from the start for the length of the value's default decimal string. Typing
        /// then replaces the shown number.
        /// </summary>
        private void selectOnFocus(object sender, EventArgs e)
        {
            NumericUpDown item = (NumericUpDown)sender;
            item.Select(0, item.Value.ToString().Length);
        }

        /// <summary>
        /// Keyboard handling for the minimum box. Holding Shift or Ctrl widens the step, and arrow
        /// keys with those modifiers jump by 10 or 100 steps with clamping.
        /// </summary>
        private void numericUpDown2_KeyDown(object sender, KeyEventArgs e)
        {
            // The base step is the reciprocal of fNk. For example, if fNk is 10, the step is 0.1,
            // Shift gives 1 and Ctrl gives 10. The decimal cast throws OverflowException when the
            // double result is outside decimal's range.
            decimal dMultiplierStep = (decimal)(1 / _originParameter.fNk);

            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Suppressing Enter stops the key press from reaching the box, so it does not
                    // act as an ordinary key there.
                    e.SuppressKeyPress = true;
                    break;
                // Pressing the modifier alone sets a wider Increment, so spinner stepping while it
                // is held moves 10 or 100 base steps. numericUpDown2_KeyUp puts the base step
                // back.
                case Keys.ShiftKey:
                    numericUpDown2.Increment = (dMultiplierStep * 10);
                    break;
                case Keys.ControlKey:
                    numericUpDown2.Increment = (dMultiplierStep * 100);
                    break;
                case Keys.Up:
                    // Control and Shift are checked separately, so with both held both jumps run
                    // one after the other.
                    if (e.Control == true)
                    {
                        // Values are clamped to Maximum rather than added directly, because
                        // setting Value outside Minimum..Maximum throws
                        // ArgumentOutOfRangeException.
                        if (numericUpDown2.Value + dMultiplierStep * 100 >= numericUpDown2.Maximum)
                            numericUpDown2.Value = numericUpDown2.Maximum;
                        else
                            numericUpDown2.Value += (dMultiplierStep * 100);
                    }
                    if (e.Shift == true)
                    {
                        if (numericUpDown2.Value + dMultiplierStep * 10 >= numericUpDown2.Maximum)
                            numericUpDown2.Value = numericUpDown2.Maximum;
                        else
                            numericUpDown2.Value += (dMultiplierStep * 10);
                    }

                    break;
                case Keys.Down:
                    if (e.Control == true)
                    {
                        if (numericUpDown2.Value - dMultiplierStep * 100 <= numericUpDown2.Minimum)
                            numericUpDown2.Value = numericUpDown2.Minimum;
                        else
                            numericUpDown2.Value -= (dMultiplierStep * 100);
                    }
                    if (e.Shift == true)
                    {
                        if (numericUpDown2.Value - dMultiplierStep * 10 <= numericUpDown2.Minimum)
                            numericUpDown2.Value = numericUpDown2.Minimum;
                        else
                            numericUpDown2.Value -= (dMultiplierStep * 10);
                    }

                    break;
            }
        }

        /// <summary>
        /// Same scheme as the minimum box's key handler, applied to the maximum box with the same
        /// base step of 1 / fNk.
        /// </summary>
        private void numericUpDown3_KeyDown(object sender, KeyEventArgs e)
        {
            decimal dMultiplierStep = (decimal)(1 / _originParameter.fNk);

            switch (e.KeyCode)
            {
                case Keys.Enter:
                    e.SuppressKeyPress = true;
                    break;
                case Keys.ShiftKey:
                    numericUpDown3.Increment = (dMultiplierStep * 10);
                    break;
                case Keys.ControlKey:
                    numericUpDown3.Increment = (dMultiplierStep * 100);
                    break;
                case Keys.Up:
                    if (e.Control == true)
                    {
                        if (numericUpDown3.Value + dMultiplierStep * 100 >= numericUpDown3.Maximum)
                            numericUpDown3.Value = numericUpDown3.Maximum;
                        else
                            numericUpDown3.Value += (dMultiplierStep * 100);
                    }
                    if (e.Shift == true)
                    {
                        if (numericUpDown3.Value + dMultiplierStep * 10 >= numericUpDown3.Maximum)
                            numericUpDown3.Value = numericUpDown3.Maximum;
                        else
                            numericUpDown3.Value += (dMultiplierStep * 10);
                    }

                    break;
                case Keys.Down:
                    if (e.Control == true)
                    {
                        if (numericUpDown3.Value - dMultiplierStep * 100 <= numericUpDown3.Minimum)
                            numericUpDown3.Value = numericUpDown3.Minimum;
                        else
                            numericUpDown3.Value -= (dMultiplierStep * 100);
                    }
                    if (e.Shift == true)
                    {
                        if (numericUpDown3.Value - dMultiplierStep * 10 <= numericUpDown3.Minimum)
                            numericUpDown3.Value = numericUpDown3.Minimum;
                        else
                            numericUpDown3.Value -= (dMultiplierStep * 10);
                    }

                    break;
            }
        }

        /// <summary>
        /// Keyboard handling for the label-interval box. Enter is suppressed and the arrows are
        /// taken over here.
        /// </summary>
        private void numericUpDown4_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Up:
                    // Marking the key handled stops the control's own Up stepping. The label
                    // interval then moves by exactly 1 whatever Increment is, up to Maximum.
                    e.Handled = true;
                    selectOnFocus(sender, e);
                    numericUpDown4.Value = Math.Min(numericUpDown4.Value + 1, numericUpDown4.Maximum);
                    break;
                case Keys.Down:
                    e.Handled = true;
                    selectOnFocus(sender, e);
                    numericUpDown4.Value = Math.Max(numericUpDown4.Value - 1, numericUpDown4.Minimum);
                    break;
            }
        }

        /// <summary>
        /// Only Enter is intercepted in this box; the arrows keep the control's own stepping.
        /// </summary>
        private void numericUpDown5_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                e.SuppressKeyPress = true;
        }

        private void numericUpDown6_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                e.SuppressKeyPress = true;
        }

        /// <summary>
        /// Any key release puts Increment back to one base step, ending the wider step set in
        /// KeyDown. After Up or Down, the whole text is selected again.
        /// </summary>
        private void numericUpDown2_KeyUp(object sender, KeyEventArgs e)
        {
            decimal dMultiplierStep = (decimal)(1 / _originParameter.fNk);
            numericUpDown2.Increment = dMultiplierStep;

            // Up and Down reselect the full text, so a following keystroke replaces the stepped
            // value.
            if (e.KeyCode == Keys.Up)
            {
                numericUpDown2.Select(0, numericUpDown2.Text.Length);
            }

            if (e.KeyCode == Keys.Down)
            {
                numericUpDown2.Select(0, numericUpDown2.Text.Length);
            }
        }

        private void numericUpDown3_KeyUp(object sender, KeyEventArgs e)
        {
            decimal dMultiplierStep = (decimal)(1 / _originParameter.fNk);
            numericUpDown3.Increment = dMultiplierStep;

            if (e.KeyCode == Keys.Up)
            {
                numericUpDown3.Select(0, numericUpDown3.Text.Length);
            }

            if (e.KeyCode == Keys.Down)
            {
                numericUpDown3.Select(0, numericUpDown3.Text.Length);
            }
        }

        /// <summary>
        /// Shows the localized scale error and returns false when min exceeds max. Equal values are
        /// accepted.
        /// </summary>
        private bool checkMinMax(double min, double max)
        {
            if (min > max)
            {
                MessageBox.Show(Global.sLanguage[Language.PANEL_SCALE_E1], Global.sLanguage[Language.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns par.bBit only when sender's exact type is UserControls.FlowLayoutPanel; for any
        /// other sender it returns true.
        /// </summary>
        private bool checkTypeParamForControls(object sender, Parameter par)
        {
            if (sender.GetType() == typeof(UserControls.FlowLayoutPanel))
            {
                if (par.bBit)
                    return true;
                else
                    return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Sets b before redrawing. The next mouse press in this box then selects its text once,
        /// and numericUpDown4_MouseDown clears b afterwards.
        /// </summary>
        private void numericUpDown4_ValueChanged(object sender, EventArgs e)
        {
            b = true;
            updateGauge((double)numericUpDown2.Value, (double)numericUpDown3.Value, (double)numericUpDown4.Value, (double)numericUpDown5.Value, (double)numericUpDown6.Value);
        }

        /// <summary>
        /// Selects the text only if the value changed since the last mouse press, then clears b.
        /// Later clicks without a value change leave the caret where it was.
        /// </summary>
        private void numericUpDown4_MouseDown(object sender, MouseEventArgs e)
        {
            if (b)
                selectOnFocus(sender, e);
            b = false;
        }

        /// <summary>
        /// Reselects the whole label-interval text after an arrow key, as the other boxes do.
        /// </summary>
        private void numericUpDown4_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                numericUpDown4.Select(0, numericUpDown4.Text.Length);
            }

            if (e.KeyCode == Keys.Down)
            {
                numericUpDown4.Select(0, numericUpDown4.Text.Length);
            }
        }

        private void numericUpDown5_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                numericUpDown5.Select(0, numericUpDown5.Text.Length);
            }

            if (e.KeyCode == Keys.Down)
            {
                numericUpDown5.Select(0, numericUpDown5.Text.Length);
            }
        }

        private void numericUpDown6_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                numericUpDown6.Select(0, numericUpDown6.Text.Length);
            }

            if (e.KeyCode == Keys.Down)
            {
                numericUpDown6.Select(0, numericUpDown6.Text.Length);
            }
        }

        /// <summary>
        /// Passes Ctrl+Q on to the shared global key handler; every other key is ignored here.
        /// </summary>
        private void ConfigParameter_KeyDown(object sender, KeyEventArgs e)
        {
            // Modifiers must equal Control exactly, so Ctrl+Shift+Q does not match. The &
            // evaluates both sides, which has no side effects here.
            if ((e.KeyCode == Keys.Q) & (e.Modifiers == Keys.Control))
            {
                Form frm = this;
                // Because frm is an out argument, the handler cannot read the value this assigned
                // to it beforehand. The form it hands back is not used after the call.
                Global.MainParameters.GlobalKeyHandler(e, out frm);
            }
        }

        /// <summary>
        /// Restores defaults through setDefaultValues. Nothing is saved until the confirm button is
        /// pressed.
        /// </summary>
        private void c1Button3_Click(object sender, EventArgs e)
        {
            setDefaultValues();
        }

        /// <summary>
        /// Redraws the preview with the given range and intervals. It sets the label format from
        /// _originParameter.sFormat and the unit caption from _unitCaption. One radial and one
        /// linear preview can both be updated in the same call.
        /// </summary>
        private void updateGauge(double min, double max, double label_interval, double mark1_interval, double mark2_interval)
        {
            C1RadialGauge Gauge = null;
            C1LinearGauge LGauge = null;
            // The visibility checks run in order, so if several radial previews were visible, the
            // last visible one in this list would be used.
            if (c1RadialGauge1.Visible)
                Gauge = c1RadialGauge1;
            if (c1RadialGauge2.Visible)
                Gauge = c1RadialGauge2;
            if (c1RadialGauge3.Visible)
                Gauge = c1RadialGauge3;
            if (c1RadialGauge4.Visible)
                Gauge = c1RadialGauge4;
            // Linear previews are chosen the same way. Either variable stays null when none of its
            // group is visible, and that block is then skipped.
            if (c1LinearGauge1.Visible)
                LGauge = c1LinearGauge1;
            if (c1LinearGauge2.Visible)
                LGauge = c1LinearGauge2;
            if (c1LinearGauge3.Visible)
                LGauge = c1LinearGauge3;
            if (c1LinearGauge4.Visible)
                LGauge = c1LinearGauge4;

            // The decorators and the caption are fetched by the names "Labels", "Marks1", "Marks2"
            // and "UnitCaption", which the preview gauges must define. The "Labels" decorator is
            // cast twice: once for its format and once for its interval.
            if (Gauge != null)
            {
                Gauge.Minimum = min;
                Gauge.Maximum = max;

                ((C1GaugeLabels)Gauge.Decorators["Labels"]).Format = Functions.LabelFormat(_originParameter.sFormat);
                ((C1GaugeScaleDecorator)Gauge.Decorators["Labels"]).Interval = label_interval;
                ((C1GaugeScaleDecorator)Gauge.Decorators["Marks1"]).Interval = mark1_interval;
                ((C1GaugeScaleDecorator)Gauge.Decorators["Marks2"]).Interval = mark2_interval;
                ((C1GaugeCaption)Gauge.FaceShapes["UnitCaption"]).Text = _unitCaption;
            }

            // Unlike the radial branch, the linear branch also sets the label decorator's
            // ScaleFrom to min, so its labels are counted from the new minimum.
            if (LGauge != null)
            {
                LGauge.Minimum = min;
                LGauge.Maximum = max;

                ((C1GaugeLabels)LGauge.Decorators["Labels"]).Format = Functions.LabelFormat(_originParameter.sFormat);
                ((C1GaugeScaleDecorator)LGauge.Decorators["Labels"]).Interval = label_interval;
                ((C1GaugeScaleDecorator)LGauge.Decorators["Labels"]).ScaleFrom = min;
                ((C1GaugeScaleDecorator)LGauge.Decorators["Marks1"]).Interval = mark1_interval;
                ((C1GaugeScaleDecorator)LGauge.Decorators["Marks2"]).Interval = mark2_interval;
                ((C1GaugeCaption)LGauge.FaceShapes["UnitCaption"]).Text = _unitCaption;
            }
        }

        /// <summary>
        /// Like the other value handlers, this redraws with all five boxes, so the preview never
        /// mixes old and new values.
        /// </summary>
        private void numericUpDown5_ValueChanged(object sender, EventArgs e)
        {
            updateGauge((double)numericUpDown2.Value, (double)numericUpDown3.Value, (double)numericUpDown4.Value, (double)numericUpDown5.Value, (double)numericUpDown6.Value);
        }

        private void numericUpDown6_ValueChanged(object sender, EventArgs e)
        {
            updateGauge((double)numericUpDown2.Value, (double)numericUpDown3.Value, (double)numericUpDown4.Value, (double)numericUpDown5.Value, (double)numericUpDown6.Value);
        }

        /// <summary>
        /// Disposes the designer's components container when disposing is true, then lets the base
        /// Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
