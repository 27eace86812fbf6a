/*
 * When a parameter text box loses focus outside edit mode, this handler finds the owning
 * ParameterTextBox or LTLcontainer, takes its DashObject and inner TextBox, and commits the typed
 * value through the container's SetValue when it differs from the stored one. When clear-text
 * display is on and the parameter has clear-text values, the typed text is compared numerically
 * with the parameter's fValue, and the box is rewritten with the clear-text entry indexed by the
 * committed Value. Any exception ends in an error message box.
 */
using System;
using System.Collections.Generic;
using Dashboard = WinDashboard.Dashboard;
using Drawing = System.Drawing;
using Global = WinDashboard.Dashboard.Global;
using WinForms = System.Windows.Forms;

namespace WinDashboard.SetControls
{
    partial class Helper
    {

        readonly List<WinForms.Control> cloneControls = new List<WinForms.Control>();
        Drawing.Point minPoint = new Drawing.Point(0, 0);

        /// <summary>
        /// Serializable bundle of a DashObject with its condition heads, its conditions and a list
        /// of (int, double) parameter value pairs.
        /// </summary>
        [Serializable]
        class DashObjectWithConditions
        {
            internal Dashboard.DashObject CommonDashObject;
            internal List<Dashboard.ConditionHead> lstConditionHeads { get; set; }
            internal List<Dashboard.Condition> lstConditions { get; set; }
            /// <summary>
            /// Starts empty rather than null, unlike the two condition lists, which stay null when
            /// the one-argument constructor is used.
            /// </summary>
            internal List<(int, double)> parametersValues = new List<(int, double)>();
            public DashObjectWithConditions(Dashboard.DashObject dashobject)
            {
                this.CommonDashObject = dashobject;
            }
            public DashObjectWithConditions(Dashboard.DashObject dashobject, List<Dashboard.ConditionHead> _lstConditionHeads, List<Dashboard.Condition> _lstConditions)
            {
                this.CommonDashObject = dashobject;
                this.lstConditionHeads = _lstConditionHeads;
                this.lstConditions = _lstConditions;
            }
        }

        /// <summary>
        /// Commits the value of a parameter text box when it loses focus
        /// </summary>
        internal void TextBoxLeave(object sender, EventArgs e)
        {
            try
            {
                // In edit mode, leaving a box commits nothing.
                if (!WinDashboard.Dashboard.Global.IsEditMode)
                {
                    Dashboard.DashObject dashObject;
                    // The sender may be the inner TextBox or another child control. Any parent
                    // that is not a ParameterTextBox is cast to LTLcontainer below, so any other
                    // type makes that cast throw into the outer catch.
                    WinForms.Control parent = WinDashboard.Dashboard.Functions.GetParentTextBox((WinForms.Control)sender);
                    WinForms.TextBox textBox = null;
                    if (sender is WinForms.TextBox)
                    {
                        textBox = (WinForms.TextBox)sender;
                    }
                    if (parent is UserControls.ParameterTextBox)
                    {
                        dashObject = ((UserControls.ParameterTextBox)parent).DashObject;
                        if (textBox == null)
                        {
                            // When focus left from a non-TextBox child, the text box is taken as
                            // the container's first child.
                            textBox = (WinForms.TextBox)((UserControls.ParameterTextBox)parent).Controls[0];
                        }
                    }
                    else
                    {
                        dashObject = ((UserControls.LTLcontainer)parent).DashObject;
                        if (textBox == null)
                        {
                            // For an LTLcontainer the text box sits three levels down: the first
                            // child's second child's first child.
                            textBox = (WinForms.TextBox)((UserControls.LTLcontainer)parent).Controls[0].Controls[1].Controls[0];
                        }
                    }

                    // Read-only boxes and objects without a DashObject or Parameter are left
                    // untouched.
                    if (textBox.ReadOnly) return;
                    if (dashObject == null) return;

                    if (dashObject.Parameter == null) return;

                    // Outside clear-text mode, each container commits only when its TextUC string
                    // differs from Value.ToString().
                    if (parent is UserControls.ParameterTextBox)
                    {
                        if (Global.bBitParamsInClearText && dashObject.Parameter != null && dashObject.Parameter.ClearTextValues != null && dashObject.Parameter.ClearTextValues.Count != 0)
                        {
                            // An empty entry is filled with the current fValue, so the conversion
                            // below succeeds and the comparison sees no change.
                            if (((UserControls.ParameterTextBox)parent).TextUC.Length == 0)
                            {
                                ((UserControls.ParameterTextBox)parent).TextUC = dashObject.Parameter.fValue.ToString();
                            }

                            try
                            {
                                // Example: with ClearTextValues ["Off", "On"], fValue 0 and typed
                                // "1", SetValue commits and the box then shows "On".
                                if (Convert.ToDouble(((UserControls.ParameterTextBox)parent).TextUC) != dashObject.Parameter.fValue)
                                {
                                    ((UserControls.ParameterTextBox)parent).SetValue();

                                    textBox.Text = dashObject.Parameter.ClearTextValues[Convert.ToInt32(((UserControls.ParameterTextBox)parent).Value)];
                                }

                                else
                                {
                                    textBox.Text = dashObject.Parameter.ClearTextValues[Convert.ToInt32(((UserControls.ParameterTextBox)parent).Value)];
                                }
                            }

                            catch (Exception)
                            {
                                // Reached when TextUC is not a number or Value falls outside
                                // ClearTextValues; the box then shows the raw typed text.
                                textBox.Text = ((UserControls.ParameterTextBox)parent).TextUC;
                            }
                        }

                        else if (((UserControls.ParameterTextBox)parent).TextUC != ((UserControls.ParameterTextBox)parent).Value.ToString())
                        {
                            ((UserControls.ParameterTextBox)parent).SetValue();
                        }
                    }

                    else
                    {
                        if (Global.bBitParamsInClearText && dashObject.Parameter != null && dashObject.Parameter.ClearTextValues != null && dashObject.Parameter.ClearTextValues.Count != 0)
                        {
                            try
                            {
                                // Same clear-text logic as above but without the empty-entry fill;
                                // a failed conversion or an out-of-range index is swallowed,
                                // leaving the box text as it was.
                                if (Convert.ToDouble(((UserControls.LTLcontainer)parent).TextUC) != dashObject.Parameter.fValue)
                                {
                                    ((UserControls.LTLcontainer)parent).SetValue();
                                    textBox.Text = dashObject.Parameter.ClearTextValues[Convert.ToInt32(((UserControls.LTLcontainer)parent).Value)];
                                }

                                else
                                {
                                    textBox.Text = dashObject.Parameter.ClearTextValues[Convert.ToInt32(((UserControls.LTLcontainer)parent).Value)];
                                }
                            }

                            catch
                            {
                            }
                        }

                        else if (((UserControls.LTLcontainer)parent).TextUC != ((UserControls.LTLcontainer)parent).Value.ToString())
                        {
                            ((UserControls.LTLcontainer)parent).SetValue();
                        }
                    }

                }
            }

            catch (Exception ex)
            {
                // Errors are reported rather than rethrown, so focus still moves on.
                Global.ErrorMessageBox(ex);
            }
        }
    }
}
