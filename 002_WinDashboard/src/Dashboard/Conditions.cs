/*
 * Evaluates per-page display rules against live parameter values and applies the results to
 * dashboard controls: background colour, enabled state, visibility, and a bulb's on or flashing
 * state. Rules are Condition rows grouped under a ConditionHead by Hid, and rows in a head that
 * share a non-zero GroupId are combined with And/Or. SetConditions and SetConditionPage run
 * changeControlProperty for each row, which records what fired in shared instance flags. The
 * callers read and clear those flags, so calls on one instance must not overlap. The static
 * helpers serve the rule editor grid, renaming, deletion and migration.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using HwParameters;
using WinDashboard.Dashboard.Enums;
using WinDashboard.UserControls;

namespace WinDashboard.Dashboard
{
    class Conditions
    {
        /// <summary>
        /// Set by changeControlProperty when a row of the matching property fires: B for BackColor,
        /// E for Enabled, V for Visible, A for Activate, F for Flashing. Activate, Enabled and
        /// Visible rows, and grouped rows of every property, test their flag. Until a caller clears
        /// it, later rows of that property cannot override the first one that fired.
        /// </summary>
        bool isChangedB;
        bool isChangedE;
        bool isChangedV;
        bool isChangedA;
        bool isChangedF;
        /// <summary>
        /// True when the evaluated DashObject is bound to a parameter number whose wListNumber is
        /// 1, or to one MainParameters does not contain. It suppresses Enabled rows and the full
        /// default reset in setDefaultProperty.
        /// </summary>
        bool isMeasurement;
        /// <summary>
        /// Records whether any row of the current control or head fired during this pass; when it
        /// stays false, the caller restores defaults.
        /// </summary>
        bool isChanged;

        /// <summary>
        /// With lNumber 0, every control in pg.ControlNames is re-evaluated against all of its
        /// rows. A non-zero lNumber re-evaluates only the heads that reference that parameter
        /// number, skipping rows that belong to the page itself, which SetConditionPage handles.
        /// </summary>
        public void SetConditions(DBPanel pl, Pages pg, int lNumber = 0)
        {
            try
            {
                DashObject obj = null;
                Control ctrl = null;
                // All flags are cleared first, so state left by an earlier pass cannot block rows
                // in this one.
                isChangedB = false;
                isChangedE = false;
                isChangedV = false;
                isChangedA = false;
                isChangedF = false;
                isMeasurement = false;
                isChanged = false;

                // Holds the Hid of the last head that fired. Rows carrying this Hid are skipped,
                // so within a head only the first firing row takes effect; the value is not reset
                // between controls.
                int hId = 0;
                if (lNumber == 0)
                {
                    // A page without a control list has nothing to evaluate.
                    if (pg.ControlNames == null) return;
                    foreach (string controlName in pg.ControlNames)
                    {
                        // Rows are matched by exact control name; a control with no rows also gets
                        // no default reset below.
                        List<Condition> lCond = pg.Conditions.Where(x => x.ControlName == controlName).ToList();

                        // The DashObject, and the on-screen control whose Tag is that object's Id,
                        // are looked up only when the control has rows. A control missing from the
                        // panel ends the whole pass, not just this control.
                        if (lCond.Count != 0)
                        {
                            obj = Functions.GetDashObjectbyName(controlName, pg);
                            ctrl = Functions.GetControlbyTag(obj.Id, pl);
                            if (ctrl == null) return;
                        }
                                    
                        isChanged = false;
                        foreach (Condition cnd in lCond)
                        {                        
                            // Example: head 3 has rows c1 and c2, and c1 matches; hId becomes 3
                            // and c2 is skipped, so c1's effect stays.
                            if (cnd.Hid != hId)
                            {
                                changeControlProperty(ctrl, pg, obj, cnd);
                                // A Flashing row counts as fired here whenever it is grouped or
                                // its parameter exists, matched or not, because
                                // changeControlProperty sets isChangedF in both cases.
                                if (isChangedB || isChangedE || isChangedV || isChangedA || isChangedF)
                                {
                                    hId = cnd.Hid;
                                    isChanged = true;
                                    isChangedB = false;
                                    isChangedE = false;
                                    isChangedV = false;
                                    isChangedA = false;
                                    isChangedF = false;
                                    isMeasurement = false;
                                }
                            }
                            else
                            {
                                isChangedB = false;
                                isChangedE = false;
                                isChangedV = false;
                                isChangedA = false;
                                isChangedF = false;
                                isMeasurement = false;
                            }
                        }

                        // Defaults are restored only for controls that have rows of which none
                        // fired.
                        if (!isChanged && lCond.Count != 0) setDefaultProperty(pg, ctrl, obj);
                    }
                    // The lNumber 0 pass ends here, so the per-parameter pass below does not also
                    // run.
                    return;
                }
                // Collects the distinct head ids among rows that test lNumber; grouping and then
                // selecting the key acts as a Distinct.
                foreach (var cnd in pg.Conditions.Where(x => x.ParamNumber == lNumber && x.ControlName != pg.ControlName).ToList().Select(s => s.Hid).GroupBy(group => group).Select(group => new
                {
                    hId = group.Key
                }))
                {
                    isChanged = false;
                    // Every row of the head is evaluated in Cid order, including rows on other
                    // parameters, so the head's outcome reflects all its tests and not only the
                    // changed parameter.
                    foreach (Condition item in pg.Conditions.Where(x => x.Hid == cnd.hId).OrderBy(x => x.Cid))
                    {
                        obj = Functions.GetDashObjectbyName(item.ControlName, pg);
                        ctrl = Functions.GetControlbyTag(obj.Id, pl);
                        if (ctrl == null) return;
                        if (cnd != null)
                        {
                            changeControlProperty(ctrl, pg, obj, item);
                            // Only BackColor, Enabled and Visible stop at the first firing row.
                            // Activate and Flashing rows run through the whole head and are
                            // checked after the loop.
                            if (isChangedB || isChangedE || isChangedV)
                            {
                                hId = item.Hid;
                                isChanged = true;
                                isChangedB = false;
                                isChangedE = false;
                                isChangedV = false;
                                isChangedA = false;
                                isChangedF = false;
                                isMeasurement = false;
                                break;
                            }
                        }
                    }

                    // An isChangedA or isChangedF set by any row of the head marks the head as
                    // fired; both flags are then cleared for the next head.
                    if (isChangedA || isChangedF)
                    {
                        isChanged = true;
                        isChangedA = false;
                        isChangedF = false;
                    }
                    
                    // ctrl and obj here belong to the head's last processed row.
                    if (!isChanged)
                    {
                        setDefaultProperty(pg, ctrl, obj);
                    } 
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }
    
        /// <summary>
        /// Applies the rows attached to the page itself, whose ControlName equals the page's name.
        /// The panel is passed as the control with no DashObject, so Visible rows toggle the
        /// docking tab through changeVisible. An lNumber of 0 takes all such rows; otherwise only
        /// rows testing that parameter are taken.
        /// </summary>
        public void SetConditionPage(DBPanel pl, Pages pg, int lNumber = 0)
        {
            try
            {
                List<Condition> lCond;
                // A page without rows is left untouched, including its tab visibility.
                if (pg.Conditions == null) return;
                if (lNumber == 0)
                {
                     lCond = pg.Conditions.Where(x => x.ControlName == pg.ControlName).ToList();
                }
                else
                {
                    lCond = pg.Conditions.Where(x => x.ParamNumber == lNumber && x.ControlName == pg.ControlName).ToList();
                }
                isChanged = false;
                foreach (Condition cnd in lCond)
                {
                    // Only isChangedV is cleared after each row, so every page-level Visible row
                    // is evaluated and a later matching row overrides an earlier one.
                    changeControlProperty(pl, pg, null, cnd);
                    if (isChangedB || isChangedE || isChangedV || isChangedA || isChangedF)
                    {
                        isChanged = true;
                        isChangedV = false;
                    }
                    else
                    {
                        isChangedV = false;
                    }
                }

                // When rows exist but none fired, the tab is shown again. The cast requires the
                // panel's parent to be a C1DockingTabPage; otherwise the exception goes to
                // ErrorMessageBox.
                if (!isChanged && lCond.Count != 0)
                {
                    ((C1DockingTabPage)pl.Parent).TabVisible = true;
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Evaluates one row against control g. The row's ControlProperty text selects the branch.
        /// A non-zero GroupId evaluates the whole group through getResult; otherwise the row's own
        /// parameter is compared with ConvertParamValue using its Sign. The outcome reaches the
        /// caller only through the isChanged flags. Exceptions are passed to Global.ErrorMessageBox
        /// and not rethrown.
        /// </summary>
        private void changeControlProperty(Control g, Pages pg, DashObject h, Condition cnd)
        {
            try
            {
                // isMeasurement is recomputed only when a DashObject is given; page-level calls
                // pass null and keep the previous value.
                if (h != null)
                {
                    isMeasurement = false;
                    if (h.Parameter != null && h.Parameter.lNumber != 0)
                    {
                        if (h.Parameter.wListNumber == 1 || !Global.MainParameters.NumberExist(h.Parameter.lNumber))
                        {
                            isMeasurement = true;
                        }
                    }
                }

                if (cnd.ControlProperty == ConditionProperties.Flashing.ToString())
                {
                    if (cnd.GroupId != 0)
                    {
                        if (getResult(cnd.GroupId, cnd.Hid, pg) && !isChangedF)
                        {
                        }
                    }
                    else
                    {
                        // An absent parameter leaves the bulb's flashing state unchanged and does
                        // not set isChangedF.
                        if (!Global.MainParameters.NumberExist(cnd.ParamNumber))
                        {
                            return;
                        }

                        // Example: a parameter value of 7, Sign ">", ConvertParamValue 5 and
                        // PropValue true start a visible bulb flashing, and a value of 3 stops it.
                        // The cast expects g to be a BulbImage, the only type getPropertyList
                        // offers Flashing for.
                        if (CompareParamValue(Global.MainParameters.Get(cnd.ParamNumber).fValue, cnd.ConvertParamValue, cnd.Sign))
                        {
                            if (System.Convert.ToBoolean(cnd.PropValue) && g.Visible)
                            {
                                (g as UserControls.BulbImage).flashStart();
                            }
                            else
                            {
                                (g as UserControls.BulbImage).Visible = g.Visible;
                                (g as UserControls.BulbImage).flashStop();
                                g.Invalidate();
                            }
                        }
                        else
                        {
                            #region m_bFlash
                            (g as UserControls.BulbImage).Visible = g.Visible;
                            (g as UserControls.BulbImage).flashStop();
                            #endregion
                        }
                        isChangedF = true;
                    }
                    // Set for every Flashing row that reaches this point, whether or not it
                    // matched.
                    isChangedF = true;
                }
                #region Feature active
                // Switches a bulb on or off; for ungrouped rows an absent parameter is compared as
                // 0. Example: PropValue true with Sign "=" and value 1 turns the bulb on when the
                // parameter is 1 and sets isChangedA; a parameter of 0 turns it off.
                if (cnd.ControlProperty == ConditionProperties.Activate.ToString())
                {
                    if (cnd.GroupId != 0)
                    {
                        if (getResult(cnd.GroupId, cnd.Hid, pg) && !isChangedA)
                        {
                            #region ActivateFeature
                            (g as UserControls.BulbImage).On = System.Convert.ToBoolean(cnd.PropValue);
                            isChangedA = true;
                            #endregion
                        }
                    }
                    else
                    {
                        #region ActivateFeature
                        // Once isChangedA is set, any later ungrouped Activate row, even a
                        // matching one, takes the else branch and writes the inverse of its own
                        // PropValue.
                        if (CompareParamValue(!Global.MainParameters.NumberExist(cnd.ParamNumber) ? 0
                            : Global.MainParameters.Get(cnd.ParamNumber).fValue, cnd.ConvertParamValue, cnd.Sign) && !isChangedA)
                        {
                            (g as UserControls.BulbImage).On = System.Convert.ToBoolean(cnd.PropValue);
                            isChangedA = true;
                        }
                        else
                        {
                            (g as UserControls.BulbImage).On = !System.Convert.ToBoolean(cnd.PropValue);
                        }

                        #endregion
                    }
                }
                #endregion
                #region background color
                // Applied only while the control is enabled; PropValue must hold a boxed Color for
                // the casts below.
                if (cnd.ControlProperty == ConditionProperties.BackColor.ToString() && g.Enabled)
                {
                    if (cnd.GroupId != 0)
                    {
                        if (getResult(cnd.GroupId, cnd.Hid, pg) && !isChangedB)
                        {
                            changeBackColor(g, (Color)cnd.PropValue, pg);
                            isChangedB = true;
                        }
                    }
                    else
                    {
                        if (CompareParamValue(!Global.MainParameters.NumberExist(cnd.ParamNumber) ? 0 
                            : Global.MainParameters.Get(cnd.ParamNumber).fValue, cnd.ConvertParamValue, cnd.Sign))
                        {
                            changeBackColor(g, (Color)cnd.PropValue, pg);
                            isChangedB = true;
                        }
                    }
                    // If no BackColor row has fired yet, Color.Empty is passed. Its Name is "0",
                    // which changeBackColor maps back to the DashObject's design-time colour.
                    if (!isChangedB)
                    {
                        changeBackColor(g, Color.Empty, pg);
                    }
                }

                #endregion
                #region Enabled
                // Skipped for measurement-bound controls and unless Global.bFullAccess is true.
                if (cnd.ControlProperty == ConditionProperties.Enabled.ToString() && !isMeasurement && Global.bFullAccess)
                {
                    if (cnd.GroupId != 0)
                    {
                        if (getResult(cnd.GroupId, cnd.Hid, pg) && !isChangedE)
                        {
                            changeEnabled(g, System.Convert.ToBoolean(cnd.PropValue), h, pg);
                            // On enabling, the control's BackColor head is re-run, because
                            // changeBackColor writes only to enabled controls. Each matching row
                            // applies in turn, so the last match's colour remains. Example: rows
                            // red for value > 10 and blue for value > 20, with a value of 25, end
                            // blue.
                            if (System.Convert.ToBoolean(cnd.PropValue))
                            {
                                ConditionHead cndH = pg.ConditionHeads.Where(x => x.ControlName == cnd.ControlName && x.ControlProperty == ConditionProperties.BackColor.ToString()).FirstOrDefault();
                                if (cndH != null)
                                {
                                    foreach (Condition item in pg.Conditions.Where(x => x.Hid == cndH.Hid))
                                    {
                                        if (CompareParamValue(!Global.MainParameters.NumberExist(item.ParamNumber) ? 0 :
                                            Global.MainParameters.Get(item.ParamNumber).fValue, item.ConvertParamValue, item.Sign))
                                        {
                                            changeBackColor(g, (Color)item.PropValue, pg);
                                        }
                                    }
                                }
                            }
                            isChangedE = true;
                        }
                    }
                    else
                    {
                        if (CompareParamValue(!Global.MainParameters.NumberExist(cnd.ParamNumber) ? 0 
                            : Global.MainParameters.Get(cnd.ParamNumber).fValue, cnd.ConvertParamValue, cnd.Sign) && !isChangedE)
                        {
                            changeEnabled(g, System.Convert.ToBoolean(cnd.PropValue), h, pg);
                            // Re-applies the BackColor head just as the grouped branch above does,
                            // for the same reason.
                            if (System.Convert.ToBoolean(cnd.PropValue))
                            {
                                ConditionHead cndH = pg.ConditionHeads.Where(x => x.ControlName == cnd.ControlName && x.ControlProperty == ConditionProperties.BackColor.ToString()).FirstOrDefault();
                                if (cndH != null)
                                {
                                    foreach (Condition item in pg.Conditions.Where(x => x.Hid == cndH.Hid))
                                    {
                                        if (CompareParamValue(!Global.MainParameters.NumberExist(item.ParamNumber) ? 0 :
                                            Global.MainParameters.Get(item.ParamNumber).fValue, item.ConvertParamValue, item.Sign))
                                        {
                                            changeBackColor(g, (Color)item.PropValue, pg);
                                        }
                                    }
                                }
                            }
                            isChangedE = true;
                        }
                    }
                }
                #endregion
                #region Visible
                // For ungrouped rows an absent parameter compares as 0; changeVisible also sets
                // isChangedV itself.
                if (cnd.ControlProperty == ConditionProperties.Visible.ToString())
                {
                    if (cnd.GroupId != 0)
                    {
                        if (getResult(cnd.GroupId, cnd.Hid, pg) && !isChangedV)
                        {
                            changeVisible(g, System.Convert.ToBoolean(cnd.PropValue), pg);
                            isChangedV = true;
                        }
                    }
                    else
                    {
                        if (CompareParamValue(Global.MainParameters.NumberExist(cnd.ParamNumber) ?
                            Global.MainParameters.Get(cnd.ParamNumber).fValue : 0, cnd.ConvertParamValue, cnd.Sign) && !isChangedV)
                        {
                            changeVisible(g, System.Convert.ToBoolean(cnd.PropValue), pg);
                            isChangedV = true;
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Restores a control whose rows did not fire. The full reset runs only when no flag is set
        /// and the control is not measurement-bound: it restores the default enable state and
        /// writes the colours of the BackColor head. Those colours are written row by row without
        /// testing the rows, so the last row's colour is written last. Visibility, background and
        /// bulb state are then reset separately, each only when its own flag is clear.
        /// </summary>
        private void setDefaultProperty(Pages pg, Control c, DashObject d)
        {
            try
            {
                if (c == null) return;
                if (!isMeasurement && !isChangedE && !isChangedB && !isChangedA && !isChangedV)
                {                
                    setDefaultValue(c);
                    ConditionHead cndH = pg.ConditionHeads.Where(x => x.ControlName == d.ControlName && x.ControlProperty == ConditionProperties.BackColor.ToString()).FirstOrDefault();
                    if (cndH != null)
                    {
                        foreach (Condition item in pg.Conditions.Where(x => x.Hid == cndH.Hid))
                        {
                            changeBackColor(c, (Color)item.PropValue, pg);
                        }
                    }
                }
                if (!isChangedV)
                {
                    c.Visible = true;
                }
                if (!isChangedB)
                {
                    changeBackColor(c, Color.Empty, pg);
                }
                if (!isChangedA && c.GetType() == typeof(UserControls.BulbImage))
                {
                    (c as UserControls.BulbImage).On = false;
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Puts a control into a neutral state for the designer without evaluating any row: default
        /// enable state, design colour, visible, and for a bulb off, shown and not flashing. The
        /// method is static, so the shared flags are untouched.
        /// </summary>
        internal static void SetPropertyEditMode(Pages pg, Control g)
        {
            if (g == null) return;
            setDefaultValue(g);
            changeBackColor(g, Color.Empty, pg);
            g.Visible = true;
            if (g.GetType() == typeof(UserControls.BulbImage))
            {
                (g as UserControls.BulbImage).On = false;
                (g as UserControls.BulbImage).Visible = true;
                (g as UserControls.BulbImage).flashStop();
            }    
        }

        /// <summary>
        /// Combines, in list order, the rows of head hId that share groupId. The first row seeds
        /// the result, and each following row is folded in using the AndOr of the row before it. So
        /// rows A ("And"), B ("Or") and C give (A and B) or C. An empty group or a missing first
        /// parameter yields false.
        /// </summary>
        private bool getResult(int groupId, int hId, Pages pg)
        {
            bool result = false;
            List<Condition> cList = new List<Condition>();
            cList = pg.Conditions.Where(x => x.Hid == hId && x.GroupId == groupId).ToList();
            if (cList.Count == 0) return false;
            if (!Global.MainParameters.NumberExist(cList[0].ParamNumber)) return false;
            result = CompareParamValue(Global.MainParameters.Get(cList[0].ParamNumber).fValue, cList[0].ConvertParamValue,
                cList[0].Sign);
            string logical = cList[0].AndOr != null ? cList[0].AndOr.ToString() : null;
            for (int i = 1; i < cList.Count; i++)
            {
                result = compareCondition(cList[i], result, logical);
                // The connective is read from the row just combined and applied to the next row;
                // the last row's AndOr is never used.
                logical = cList[i].AndOr != null ? cList[i].AndOr.ToString() : null;
            }
            return result;
        }

        /// <summary>
        /// Folds one row into the running result. A missing parameter returns false whatever the
        /// connective or running result. A null or empty connective is treated as "Or", and any
        /// other text than "And" or "Or" returns false.
        /// </summary>
        private bool compareCondition(Condition c, bool result, string logic)
        {
            if (!Global.MainParameters.NumberExist(System.Convert.ToInt32(c.ParamNumber)))
            {
                return false;
            }
            if (logic == "And")
            {
                if (CompareParamValue(!Global.MainParameters.NumberExist(c.ParamNumber) ? 0 
                    : Global.MainParameters.Get(c.ParamNumber).fValue, c.ConvertParamValue, c.Sign) & result)
                    return true;
            }
            if (logic == "Or" || logic == null || logic == "")
            {
                if (CompareParamValue(!Global.MainParameters.NumberExist(c.ParamNumber) ? 0 
                    : Global.MainParameters.Get(c.ParamNumber).fValue, c.ConvertParamValue, c.Sign) | result)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Restores the default enable state, dispatching on the full type name, so subclasses fall
        /// through to the default branch. The custom Label is re-enabled directly. The other listed
        /// custom controls get IsEnabledCond only while their own IsEnabled is true, so a control
        /// disabled by its own setting stays disabled. Every other type gets the WinForms Enabled
        /// property.
        /// </summary>
        private static void setDefaultValue(Control g)
        {
            switch (g.GetType().ToString())
            {
                case "WinDashboard.UserControls.Label":
                    ((UserControls.Label)g).IsEnabled = true;
                    break;
                case "WinDashboard.UserControls.NumericEdit":
                    if (((NumericEdit)g).IsEnabled) ((NumericEdit)g).IsEnabledCond = true;
                    break;
                case "WinDashboard.UserControls.Combobox":
                    if (((UserControls.Combobox)g).IsEnabled) ((UserControls.Combobox)g).IsEnabledCond = true;
                    break;
                case "WinDashboard.UserControls.ParameterTextBox":
                    if (((ParameterTextBox)g).IsEnabled) ((ParameterTextBox)g).IsEnabledCond = true;
                    break;
                case "WinDashboard.UserControls.LTLcontainer":
                    if (((UserControls.LTLcontainer)g).IsEnabled) ((UserControls.LTLcontainer)g).IsEnabledCond = true;
                    break;
                case "WinDashboard.UserControls.LNLcontainer":
                    if (((UserControls.LNLcontainer)g).IsEnabled) ((UserControls.LNLcontainer)g).IsEnabledCond = true;
                    break;
                default:
                    g.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Uses the same type dispatch as setDefaultValue but writes the rule's value.
        /// UserControls.Button also gets ControlLight as its background when enabled and Control
        /// when disabled.
        /// </summary>
        private void changeEnabled(Control g, bool enabled, DashObject h, Pages pg)
        {
            switch (g.GetType().ToString())
            {
                case "WinDashboard.UserControls.Label":
                    ((UserControls.Label)g).IsEnabled = enabled;
                    break;
                case "WinDashboard.UserControls.NumericEdit":
                    if (((NumericEdit)g).IsEnabled) ((NumericEdit)g).IsEnabledCond = enabled;
                    break;
                case "WinDashboard.UserControls.Combobox":
                    if (((UserControls.Combobox)g).IsEnabled) ((UserControls.Combobox)g).IsEnabledCond = enabled;
                    break;
                case "WinDashboard.UserControls.ParameterTextBox":
                    if (((ParameterTextBox)g).IsEnabled) ((ParameterTextBox)g).IsEnabledCond = enabled;
                    break;
                case "WinDashboard.UserControls.LTLcontainer":
                    if (((UserControls.LTLcontainer)g).IsEnabled) ((UserControls.LTLcontainer)g).IsEnabledCond = enabled;
                    break;
                case "WinDashboard.UserControls.LNLcontainer":
                    if (((UserControls.LNLcontainer)g).IsEnabled) ((UserControls.LNLcontainer)g).IsEnabledCond = enabled;
                    break;
                case "WinDashboard.UserControls.Button":
                    g.BackColor = enabled ? SystemColors.ControlLight : SystemColors.Control;
                    g.Enabled = enabled;                   
                    break;
                default:
                    g.Enabled = enabled;
                    break;
            }
        }

        /// <summary>
        /// Applies color to a listed custom control, or its design-time colour when color's Name is
        /// "0", as it is for Color.Empty. The design colour comes from the page object returned by
        /// GetDashObjectbyId for the control's Tag. A write happens only when the colour differs
        /// and the control is enabled; unlisted types are left alone.
        /// </summary>
        private static void changeBackColor(Control g, Color color, Pages pg)
        {
            Label lbl;
            NumericUpDown spn;
            Textbox ptb;
            Combobox cmb;
            LTLcontainer ltc;
            LNLcontainer lnlc;
            switch (g.GetType().ToString())
            {
                case "WinDashboard.UserControls.Label":
                    lbl = (Label)Functions.GetDashObjectbyId(g.Tag.ToString(), pg);
                    if (((UserControls.Label)g).BackColorUC != color && ((UserControls.Label)g).IsEnabled) 
                        ((UserControls.Label)g).BackColorUC = (color.Name == null || color.Name == "0" || color.Name == "0") ? lbl.BackColor : color;
                    break;
                case "WinDashboard.UserControls.NumericEdit":
                    spn = (NumericUpDown)Functions.GetDashObjectbyId(g.Tag.ToString(), pg);
                    if (((NumericEdit)g).BackColor != color && ((NumericEdit)g).IsEnabled) 
                        ((NumericEdit)g).BackColor = (color.Name == null || color.Name == "0") ? spn.BackColor : color;
                    break;
                case "WinDashboard.UserControls.ParameterTextBox":
                    ptb = (Textbox)Functions.GetDashObjectbyId(g.Tag.ToString(), pg);
                    if (((ParameterTextBox)g).BackColorUC != color && ((ParameterTextBox)g).IsEnabled) 
                        ((ParameterTextBox)g).BackColorUC = (color.Name == null || color.Name == "0") ? ptb.BackColor : color;
                    break;
                case "WinDashboard.UserControls.Combobox":
                    cmb = (Combobox)Functions.GetDashObjectbyId(g.Tag.ToString(), pg);
                    if (((UserControls.Combobox)g).BackColorUC != color && ((UserControls.Combobox)g).IsEnabled)
                        ((UserControls.Combobox)g).BackColorUC = (color.Name == null || color.Name == "0") ? cmb.BackColor : color;
                    break;
                case "WinDashboard.UserControls.LTLcontainer":
                    ltc = (LTLcontainer)Functions.GetDashObjectbyId(g.Tag.ToString(), pg);
                    if (((UserControls.LTLcontainer)g).BackColorUC != color && ((UserControls.LTLcontainer)g).IsEnabled) 
                        ((UserControls.LTLcontainer)g).BackColorUC = (color.Name == null || color.Name == "0") ? ltc.BackColor : color;
                    break;
                case "WinDashboard.UserControls.LNLcontainer":
                    lnlc = (LNLcontainer)Functions.GetDashObjectbyId(g.Tag.ToString(), pg);
                    if (((UserControls.LNLcontainer)g).BackColorUC != color && ((UserControls.LNLcontainer)g).IsEnabled) 
                        ((UserControls.LNLcontainer)g).BackColorUC = (color.Name == null || color.Name == "0") ? lnlc.BackColor : color;
                    break;
            }
        }

        /// <summary>
        /// A DBPanel also shows or hides its parent docking tab, which must be a C1DockingTabPage.
        /// Visible is written only when it differs, and isChangedV is set either way.
        /// </summary>
        private void changeVisible(Control g, bool visible, Pages pg)
        {
            if (g.GetType() == typeof(DBPanel))
            {
                ((C1DockingTabPage)g.Parent).TabVisible = visible;
            }
            if (g.Visible != visible) g.Visible = visible;

            isChangedV = true;
        }

        /// <summary>
        /// An unknown or null sign gives false. "=" and "&lt;&gt;" use exact double equality, so
        /// ConvertParamValue must match the live value exactly. Example: 2.5 "&gt;=" 2.5 is true
        /// and 2.5 "&lt;" 2.5 is false.
        /// </summary>
        private bool CompareParamValue(double fValue, double cValue, string sign)
        {
            switch (sign)
            {
                case "=" :
                    if (fValue == cValue) return true;
                    break;
                case ">":
                    if (fValue > cValue) return true;
                    break;
                case ">=":
                    if (fValue >= cValue) return true;
                    break;
                case "<":
                    if (fValue < cValue) return true;
                    break;
                case "<=":
                    if (fValue <= cValue) return true;
                    break;
                case "<>":
                    if (fValue != cValue) return true;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Renames a control in both heads and rows using exact, case-sensitive matching; the
        /// page's ControlNames list is not touched here.
        /// </summary>
        public static void UpdateConrolNameInConditions(Pages pg, string oldName, string newName)
        {
            List<ConditionHead> lHead = pg.ConditionHeads.Where(x => x.ControlName == oldName).ToList();
            foreach (ConditionHead head in lHead)
            {
                head.ControlName = newName;
            }
            List<Condition> lCond = pg.Conditions.Where(x => x.ControlName == oldName ).ToList();
            foreach (Condition cond in lCond)
            {
                cond.ControlName = newName;
            }

        }
   
        /// <summary>
        /// Removes every head and row of a control, and passes each removed row's parameter number
        /// to pg.deletePageParamsList with false. Matches are copied with ToList first, because
        /// removing items while enumerating the live collection would throw.
        /// </summary>
        internal static void DeleteConditions(Pages pg, string controlName)
        {
            List<ConditionHead> lHead = pg.ConditionHeads.Where(x => x.ControlName == controlName).ToList();
            if (lHead != null)
            {
                foreach (ConditionHead Head in lHead)
                {
                    pg.ConditionHeads.Remove(Head);
                }
            }
            List<Condition> lCond = pg.Conditions.Where(x => x.ControlName == controlName).ToList();
            if (lCond != null)
            {
                foreach (Condition cond in lCond)
                {
                    pg.deletePageParamsList(cond.ParamNumber, false);
                    pg.Conditions.Remove(cond);
                }
            }
        }

        /// <summary>
        /// Chooses whether the integer passed to the overload below is matched against ParamNumber
        /// or against Hid.
        /// </summary>
        internal enum deleteBy { hId, paramNum };
        /// <summary>
        /// After each row is removed, its head is dropped once no rows with that Hid remain.
        /// Example: head 4 has rows on parameters 10 and 11. Deleting by paramNum 10 keeps head 4;
        /// deleting 11 afterwards removes it.
        /// </summary>
        internal static void DeleteConditions(Pages pg, int colNameDeleteBy, deleteBy deleteBy)
        {
            List<Condition> lCond = null;
            if (deleteBy == deleteBy.paramNum)
                lCond = pg.Conditions.Where(x => x.ParamNumber == colNameDeleteBy).ToList();
            else if (deleteBy == deleteBy.hId)
                lCond = pg.Conditions.Where(x => x.Hid == colNameDeleteBy).ToList();

            if (lCond != null)
            {
                foreach (Condition cond in lCond)
                {
                    pg.Conditions.Remove(cond);

                    if (pg.Conditions.Where(x => x.Hid == cond.Hid).ToList().Count == 0)
                    {
                        pg.ConditionHeads.Remove(pg.ConditionHeads.Where(x => x.Hid == cond.Hid).FirstOrDefault());
                    }
                }
            }
        }

        /// <summary>
        /// For every page, rewrites control names that contain the text of a resource whose name
        /// ends in 1 (Bulb1, Button1 and so on), replacing it with the resource of the same name
        /// without the 1. Row ControlNames are rewritten first, then the page's ControlNames; heads
        /// are not rewritten here.
        /// </summary>
        internal void TranslateControlsInConditions()
        {
            foreach (var pages in Global.MainDashboard.PageList.Select(n => n).ToList())
            {
                if (pages.Conditions == null) continue;
                foreach (Condition condition in pages.Conditions)
                {
                    // The replacements run in sequence on the updated name, so a name matching
                    // several pairs is rewritten by each of them in turn.
                    if (condition.ControlName.Contains(Properties.Resources.Bulb1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.Bulb1, Properties.Resources.Bulb);
                    if (condition.ControlName.Contains(Properties.Resources.Button1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.Button1, Properties.Resources.Button);
                    if (condition.ControlName.Contains(Properties.Resources.Checkbox1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.Checkbox1, Properties.Resources.Checkbox);
                    if (condition.ControlName.Contains(Properties.Resources.Circle1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.Circle1, Properties.Resources.Circle);
                    if (condition.ControlName.Contains(Properties.Resources.Combobox1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.Combobox1, Properties.Resources.Combobox);
                    if (condition.ControlName.Contains(Properties.Resources.FlowLayoutPanel1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.FlowLayoutPanel1, Properties.Resources.FlowLayoutPanel);
                    if (condition.ControlName.Contains(Properties.Resources.GageDial1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.GageDial1, Properties.Resources.GageDial);
                    if (condition.ControlName.Contains(Properties.Resources.GaugeHalfRound1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.GaugeHalfRound1, Properties.Resources.GaugeHalfRound);
                    if (condition.ControlName.Contains(Properties.Resources.GaugeHalfRoundR1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.GaugeHalfRoundR1, Properties.Resources.GaugeHalfRoundR);
                    if (condition.ControlName.Contains(Properties.Resources.GaugeRound1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.GaugeRound1, Properties.Resources.GaugeRound);
                    if (condition.ControlName.Contains(Properties.Resources.GroupRadioButton1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.GroupRadioButton1, Properties.Resources.GroupRadioButton);
                    if (condition.ControlName.Contains(Properties.Resources.HLine1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.HLine1, Properties.Resources.HLine);
                    if (condition.ControlName.Contains(Properties.Resources.Image1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.Image1, Properties.Resources.Image);
                    if (condition.ControlName.Contains(Properties.Resources.Label1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.Label1, Properties.Resources.Label);
                    if (condition.ControlName.Contains(Properties.Resources.Line1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.Line1, Properties.Resources.Line);
                    if (condition.ControlName.Contains(Properties.Resources.Lineal1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.Lineal1, Properties.Resources.Lineal);
                    if (condition.ControlName.Contains(Properties.Resources.Listbox1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.Listbox1, Properties.Resources.Listbox);
                    if (condition.ControlName.Contains(Properties.Resources.NumericUpDown1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.NumericUpDown1, Properties.Resources.NumericUpDown);
                    if (condition.ControlName.Contains(Properties.Resources.OnOff1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.OnOff1, Properties.Resources.OnOff);
                    if (condition.ControlName.Contains(Properties.Resources.Page1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.Page1, Properties.Resources.Page);
                    if (condition.ControlName.Contains(Properties.Resources.Rectangle1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.Rectangle1, Properties.Resources.Rectangle);
                    if (condition.ControlName.Contains(Properties.Resources.Textbox1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.Textbox1, Properties.Resources.Textbox);
                    if (condition.ControlName.Contains(Properties.Resources.Thermometer1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.Thermometer1, Properties.Resources.Thermometer);
                    if (condition.ControlName.Contains(Properties.Resources.VLine1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.VLine1, Properties.Resources.VLine);
                    if (condition.ControlName.Contains(Properties.Resources.VLineal1)) condition.ControlName = condition.ControlName.Replace(Properties.Resources.VLineal1, Properties.Resources.VLineal);


                }

                string newName = "";
                string controlName = "";
                for (int i = 0; i < pages.ControlNames.Count; i++)
                {
                    newName = "";
                    controlName = pages.ControlNames[i];
                    // Unlike the loop above, every test here reads the original name and
                    // overwrites newName, so when several pairs match only the last result is
                    // kept.
                    if (controlName.Contains(Properties.Resources.Bulb1)) newName = controlName.Replace(Properties.Resources.Bulb1, Properties.Resources.Bulb);
                    if (controlName.Contains(Properties.Resources.Button1)) newName = controlName.Replace(Properties.Resources.Button1, Properties.Resources.Button);
                    if (controlName.Contains(Properties.Resources.Checkbox1)) newName = controlName.Replace(Properties.Resources.Checkbox1, Properties.Resources.Checkbox);
                    if (controlName.Contains(Properties.Resources.Circle1)) newName = controlName.Replace(Properties.Resources.Circle1, Properties.Resources.Circle);
                    if (controlName.Contains(Properties.Resources.Combobox1)) newName = controlName.Replace(Properties.Resources.Combobox1, Properties.Resources.Combobox);
                    if (controlName.Contains(Properties.Resources.FlowLayoutPanel1)) newName = controlName.Replace(Properties.Resources.FlowLayoutPanel1, Properties.Resources.FlowLayoutPanel);
                    if (controlName.Contains(Properties.Resources.GageDial1)) newName = controlName.Replace(Properties.Resources.GageDial1, Properties.Resources.GageDial);
                    if (controlName.Contains(Properties.Resources.GaugeHalfRound1)) newName = controlName.Replace(Properties.Resources.GaugeHalfRound1, Properties.Resources.GaugeHalfRound);
                    if (controlName.Contains(Properties.Resources.GaugeHalfRoundR1)) newName = controlName.Replace(Properties.Resources.GaugeHalfRoundR1, Properties.Resources.GaugeHalfRoundR);
                    if (controlName.Contains(Properties.Resources.GaugeRound1)) newName = controlName.Replace(Properties.Resources.GaugeRound1, Properties.Resources.GaugeRound);
                    if (controlName.Contains(Properties.Resources.GroupRadioButton1)) newName = controlName.Replace(Properties.Resources.GroupRadioButton1, Properties.Resources.GroupRadioButton);
                    if (controlName.Contains(Properties.Resources.HLine1)) newName = controlName.Replace(Properties.Resources.HLine1, Properties.Resources.HLine);
                    if (controlName.Contains(Properties.Resources.Image1)) newName = controlName.Replace(Properties.Resources.Image1, Properties.Resources.Image);
                    if (controlName.Contains(Properties.Resources.Label1)) newName = controlName.Replace(Properties.Resources.Label1, Properties.Resources.Label);
                    if (controlName.Contains(Properties.Resources.Line1)) newName = controlName.Replace(Properties.Resources.Line1, Properties.Resources.Line);
                    if (controlName.Contains(Properties.Resources.Lineal1)) newName = controlName.Replace(Properties.Resources.Lineal1, Properties.Resources.Lineal);
                    if (controlName.Contains(Properties.Resources.Listbox1)) newName = controlName.Replace(Properties.Resources.Listbox1, Properties.Resources.Listbox);
                    if (controlName.Contains(Properties.Resources.NumericUpDown1)) newName = controlName.Replace(Properties.Resources.NumericUpDown1, Properties.Resources.NumericUpDown);
                    if (controlName.Contains(Properties.Resources.OnOff1)) newName = controlName.Replace(Properties.Resources.OnOff1, Properties.Resources.OnOff);
                    if (controlName.Contains(Properties.Resources.Page1)) newName = controlName.Replace(Properties.Resources.Page1, Properties.Resources.Page);
                    if (controlName.Contains(Properties.Resources.Rectangle1)) newName = controlName.Replace(Properties.Resources.Rectangle1, Properties.Resources.Rectangle);
                    if (controlName.Contains(Properties.Resources.Textbox1)) newName = controlName.Replace(Properties.Resources.Textbox1, Properties.Resources.Textbox);
                    if (controlName.Contains(Properties.Resources.Thermometer1)) newName = controlName.Replace(Properties.Resources.Thermometer1, Properties.Resources.Thermometer);
                    if (controlName.Contains(Properties.Resources.VLine1)) newName = controlName.Replace(Properties.Resources.VLine1, Properties.Resources.VLine);
                    if (controlName.Contains(Properties.Resources.VLineal1)) newName = controlName.Replace(Properties.Resources.VLineal1, Properties.Resources.VLineal);


                    // RemoveAt followed by Insert at the same index keeps list order; unmatched
                    // names leave newName empty and stay as they are.
                    if (newName.Length != 0)
                    {
                        pages.ControlNames.RemoveAt(i);
                        pages.ControlNames.Insert(i, newName);
                    }
                }
            }
        }

        /// <summary>
        /// Upgrades pages saved without heads. Consecutive rows with Hid 0 and the same ControlName
        /// and ControlProperty share one new head, and Cid numbers the rows within a head from 1.
        /// Example: rows (A, Visible), (A, Visible), (B, BackColor) become Hid 1, 1, 2 with Cid 1,
        /// 2, 1. Head ids continue across pages, since the counters are not reset per page.
        /// </summary>
        internal static void checkConditionForOldFiles() {
            try
            {
                List<Pages> lPg = Global.MainDashboard.PageList.Select(n => n).ToList();
                int hId = 1;
                int newHid = 1;
                int cId = 1;
                foreach (Pages pg in lPg)
                {
                    if (pg.Conditions != null && pg.Conditions.Count != 0)
                    {
                        // A page with rows but a null head collection gets an empty one, so the
                        // count test below can run.
                        if (pg.ConditionHeads == null) pg.ConditionHeads = new System.Collections.ObjectModel.Collection<ConditionHead>();
                                                // IsConditionLoad is false while rows are
                                                // renumbered. A page with rows that already has
                                                // heads ends the method at once, before later pages
                                                // and before IsConditionLoad is set back to true.
                                                if (pg.Conditions.Count != 0 && pg.ConditionHeads.Count == 0)
                        {
                            Global.MainDashboard.IsConditionLoad = false;
                        }
                        else return;
                        ConditionHead head = null;
                        foreach (Condition cnd in pg.Conditions)
                        {
                            // Rows already carrying a non-zero Hid take the newHid and cId left by
                            // the previous row.
                            if (cnd.Hid == 0)
                            {
                                if (pg.ConditionHeads.Count != 0)
                                {
                                    // Only the most recently added head is compared, so rows of
                                    // one control and property separated by other rows get
                                    // separate heads.
                                    head = pg.ConditionHeads[pg.ConditionHeads.Count - 1];
                                    if (cnd.ControlName == head.ControlName && cnd.ControlProperty == head.ControlProperty)
                                    {
                                        newHid = head.Hid;
                                        cId++;
                                    }
                                    else
                                    {
                                        head = new ConditionHead();
                                        head.ControlName = cnd.ControlName;
                                        head.ControlProperty = cnd.ControlProperty;
                                        head.Hid = hId;
                                        newHid = hId;
                                        hId++;
                                        cId = 1;
                                        pg.ConditionHeads.Add(head);
                                    }
                                }
                                else
                                {
                                    head = new ConditionHead();
                                    head.ControlName = cnd.ControlName;
                                    head.ControlProperty = cnd.ControlProperty;
                                    head.Hid = hId;
                                    newHid = hId;
                                    hId++;
                                    cId = 1;
                                    pg.ConditionHeads.Add(head);
                                }
                            }
                            cnd.Hid = newHid;
                            cnd.Cid = cId;
                        }
                    }
                }
                Global.MainDashboard.IsConditionLoad = true;
            }
            catch (System.Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }
       
        /// <summary>
        /// Scans the editor grid for runs of consecutive rows sharing a non-zero GroupId and merges
        /// each run through setMerged; a grouped row that starts no run gets GroupId 0. curRow
        /// marks the run's first row, and bSkip keeps it fixed while the run continues. Example:
        /// rows 1 to 4 with GroupId 2, 2, 0, 0 merge rows 1 and 2 and leave rows 3 and 4 alone.
        /// </summary>
        internal static void setAllMerge(C1FlexGrid flex)
        {
            try
            {
                int curGroup = System.Convert.ToInt16(flex[1, "GroupId"]);
                int curRow = 0;
                int nextRow = 0;
                bool bSkip = false;
                for (int i = 1; i < flex.Rows.Count; i++)
                {
                    if (System.Convert.ToInt16(flex[i, "GroupId"]) != 0 || curGroup != 0)
                    {
                        // A run continues while both this row and the next carry curGroup.
                        if (System.Convert.ToInt16(flex[i, "GroupId"]) == curGroup 
                            && System.Convert.ToInt16(flex[i + 1, "GroupId"]) == curGroup)
                        {
                            if (curRow < i && !bSkip)
                            {
                                curRow = i;
                                bSkip = true;
                            }                            
                        }
                        else
                        {
                            nextRow = i;
                            bSkip = false;                            
                            if (curRow != 0 && curRow != nextRow)
                            {
                                setMerged(flex, curRow, nextRow, curGroup);
                                curRow = 0;
                            }
                            else flex[i, "GroupId"] = 0;                           
                        }
                    }
                    // curGroup is preloaded with the next row's GroupId, or set to 0 when the next
                    // row is the grid's last row.
                    if (i + 1 < flex.Rows.Count - 1) curGroup = System.Convert.ToInt16(flex[i + 1, "GroupId"]);
                    else curGroup = 0;
                }
            }
            catch (System.Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Merges the first column, ControlProperty and PropValue over rows curRow to nextRow, and
        /// marks the first column with the Group image. A zero groupId becomes a new id from
        /// getMaxValue. It is written only to the two boundary rows, and only where their GroupId
        /// is still 0. The "mergeStyle" style is created once and shared by every merged range.
        /// </summary>
        internal  static void setMerged(C1FlexGrid flex, int curRow, int nextRow, int groupId)
        {
            try
            {
                if (flex.Styles["mergeStyle"] == null)
                {
                    flex.Styles.Add("mergeStyle");
                }
                CellStyle cs = flex.Styles["mergeStyle"];
                CellRange range = flex.GetCellRange(curRow, 0, nextRow, 0);
                flex.MergedRanges.Add(flex.GetCellRange(curRow, flex.Cols["ControlProperty"].Index, nextRow, flex.Cols["ControlProperty"].Index));
                flex.MergedRanges.Add(flex.GetCellRange(curRow, flex.Cols["PropValue"].Index, nextRow, flex.Cols["PropValue"].Index));
                flex.MergedRanges.Add(flex.GetCellRange(curRow, 0, nextRow, 0));
                
                if (groupId == 0) groupId = getMaxValue(flex, flex.Cols["GroupId"].Index);
                if (System.Convert.ToInt16(flex[curRow, "GroupId"]) == 0) flex[curRow, "GroupId"] = groupId;
                if (System.Convert.ToInt16(flex[nextRow, "GroupId"]) == 0) flex[nextRow, "GroupId"] = groupId;
                cs.BackgroundImage = Properties.Resources.Group;
                cs.BackgroundImageLayout = ImageAlignEnum.TileStretch;
                range.Style = cs;          
            }
            catch (System.Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Derives a new id from the column's maximum. A maximum of 0 gives 1, and a maximum of 3
        /// gives 4.
        /// </summary>
        internal static int getMaxValue(C1FlexGrid flex, int colInd)
        {
            // Row 0 is the header, so only data rows count toward the maximum.
            CellRange rng = flex.GetCellRange(1, colInd, flex.Rows.Count - 1, colInd);
            return System.Convert.ToInt16(flex.Aggregate(C1.Win.C1FlexGrid.AggregateEnum.Max, rng) == 0 ? 1 : flex.Aggregate(C1.Win.C1FlexGrid.AggregateEnum.Max, rng) + 1);
        }

        /// <summary>
        /// Converts between a parameter's stored value and its displayed text. For a hex parameter,
        /// b true reads fValue's digits as hexadecimal and returns decimal text, so 10 gives "16".
        /// b false formats fValue as hex: four digits when fIntMax exceeds 255, two otherwise, so
        /// 255 gives "00FF" or "FF". Other parameters, and numbers not in the collection, go
        /// through GetParamFormat.
        /// </summary>
        internal static string setHexValue(int currentParam, double fValue, bool b, bool bUseParamsInClearText = true)
        {
            string ClearStr = "";
            Parameter mPar = Global.MainParameters.ParameterCollection.Where(x => x.lNumber == currentParam).FirstOrDefault();
            if (mPar != null)
            {
                if (mPar.bHexValue)
                {
                    if (b)
                    {
                        ClearStr = int.Parse(fValue.ToString(), System.Globalization.NumberStyles.HexNumber).ToString();
                    }
                    else
                    {
                        if (mPar.fIntMax > 255)
                        {
                            ClearStr = System.Convert.ToInt32(fValue).ToString("X4");
                        }
                        else ClearStr = System.Convert.ToInt32(fValue).ToString("X2");
                    }
                }
                else ClearStr = Global.MainParameters.GetParamFormat(mPar.lNumber,
                    System.Convert.ToDouble(fValue), bUseParamsInClearText);
            }
            else ClearStr = Global.MainParameters.GetParamFormat(currentParam,
                    System.Convert.ToDouble(fValue), bUseParamsInClearText);
            return ClearStr;
        }

        /// <summary>
        /// Loads the rows of head Id into the editor grid, one grid row per condition starting at
        /// row 1, then rebuilds group merges. ParamValue shows formatted text, while the raw double
        /// is kept as the cell's user data, which Save reads back first. Rows whose parameter no
        /// longer exists are greyed and made read-only. A head without rows leaves the grid
        /// unchanged.
        /// </summary>
        internal void FillCurrentConditions(C1FlexGrid flex, Pages currentPage, int Id, bool bUseParamsInClearText = true)
        {
            try
            {
                int i = 1;
                List<Condition> lCond = new List<Condition>();
                lCond = currentPage.Conditions.Where(x => x.Hid == Id).ToList();
                if (lCond.Count == 0) return;
                // One header row plus one row per condition.
                flex.Rows.Count = lCond.Count + 1;
                if (flex.Rows.Count == 1) return;
                CellRange newRng = flex.GetCellRange(1, 0, flex.Rows.Count - 1, 0);
                newRng.Style = flex.Styles.Fixed;
                // Old merges are cleared because setAllMerge only adds ranges.
                flex.MergedRanges.Clear();
                foreach (Condition cond in lCond)
                {
                    if (!Global.MainParameters.NumberExist(System.Convert.ToInt32(cond.ParamNumber)))
                    {
                        #region notDefined
                        flex.Rows[i].AllowEditing = false;
                        flex.Rows[i].StyleNew.ForeColor = SystemColors.GrayText;
                        flex.Rows[i].StyleNew.BackColor = SystemColors.ControlLightLight;
                        #endregion
                    }

                    flex[i, "ParamNumber"] = cond.ParamNumber;
                    flex[i, "Sign"] = cond.Sign;
                    flex[i, "ParamValue"] = setHexValue(cond.ParamNumber, cond.ConvertParamValue, false, bUseParamsInClearText);
                    flex.SetUserData(i, "ParamValue", cond.ConvertParamValue);
                    flex[i, "ControlProperty"] = cond.ControlProperty;
                    flex[i, "PropValue"] = cond.PropValue;
                    flex[i, "AndOr"] = cond.AndOr;
                    flex[i, "Cid"] = cond.Cid;
                    flex[i, "GroupId"] = cond.GroupId;
                    i++;
                }
                setAllMerge(flex);                
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Writes the grid back as the rows of one head and returns its Hid, or 0 after an error or
        /// when the page ends with no conditions. A head with Hid 0 is new: it gets 1 on a page
        /// without heads, otherwise Functions.GetNextConditionHeadIndex. All existing rows of the
        /// head are deleted before the grid rows that have a ParamNumber are added, so the grid
        /// fully replaces them.
        /// </summary>
        internal static int Save(C1FlexGrid flex, Pages currentPage, ConditionHead tmpConditionHead, string controlName, string controlProperty)
        {
            try
            {
                if (tmpConditionHead.Hid == 0)
                {
                    tmpConditionHead = new ConditionHead();
                    tmpConditionHead.ControlName = controlName;
                    tmpConditionHead.ControlProperty = controlProperty;
                    if (currentPage.ConditionHeads.Count == 0) tmpConditionHead.Hid = 1;
                    else tmpConditionHead.Hid = Functions.GetNextConditionHeadIndex(currentPage);
                    currentPage.ConditionHeads.Add(tmpConditionHead);
                }
                else
                {
                    if (tmpConditionHead.ControlName.Length == 0) tmpConditionHead.ControlName = controlName;
                }

                List<Condition> oldListCond = currentPage.Conditions.Where(x => x.Hid == tmpConditionHead.Hid).ToList();
                foreach (Condition oldCond in oldListCond)
                {
                    currentPage.Conditions.Remove(oldCond);
                }
                Condition c;
                for (int i = 1; i < flex.Rows.Count; i++)
                {
                    if (!isEmptyCell(flex[i, "ParamNumber"]))
                    {
                        c = new Condition();
                        c.Cid = System.Convert.ToInt16(flex[i, "Cid"]);
                        c.ControlName = controlName;
                        c.ParamNumber = System.Convert.ToInt32(flex[i, "ParamNumber"]);
                        c.Sign = flex[i, "Sign"].ToString();
                        double t;                                               
                        // The stored double comes from user data when that parses. Otherwise the
                        // cell is converted to a number and passed through setHexValue with b
                        // true, so for a hex parameter a typed 10 is saved as 16.
                        c.ConvertParamValue = double.TryParse(System.Convert.ToString(flex.GetUserData(i, "ParamValue")), out t) ? t : System.Convert.ToDouble(setHexValue(System.Convert.ToInt32(flex[i, "ParamNumber"]),
                                                                                    System.Convert.ToDouble(flex[i, "ParamValue"]), true, true));
                        c.ControlProperty = controlProperty;
                        c.PropValue = flex[i, "PropValue"];
                        // A null AndOr cell stays null, which compareCondition treats as "Or".
                        c.AndOr = flex[i, "AndOr"] != null ? flex[i, "AndOr"].ToString() : null;
                        // A null cell converts to 0, meaning the row is ungrouped.
                        c.GroupId = System.Convert.ToInt16(flex[i, "GroupId"]);
                        c.Hid = tmpConditionHead.Hid;
                        currentPage.Conditions.Add(c);
                    }
                }
                // Tests the page's whole condition list, so the head is removed and 0 returned
                // only when the page has no rows at all.
                if (currentPage.Conditions.Count == 0)
                {
                    if (tmpConditionHead.Hid != 0)
                        currentPage.ConditionHeads.Remove(currentPage.ConditionHeads.Where(x => x.Hid == tmpConditionHead.Hid).FirstOrDefault());
                    return 0;
                }
                else return tmpConditionHead.Hid;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return 0;
            }
        }

        /// <summary>
        /// Both null and an empty string count as an unset cell.
        /// </summary>
        internal static bool isEmptyCell(object ncell)
        {
            if (ncell == null) return true;
            if (ncell.ToString() == string.Empty) return true;
            return false;
        }   
      
        /// <summary>
        /// Lists the controls that can still receive a rule for ConditionProperty: those with no
        /// row for it that support it according to getPropertyList. The page itself comes first
        /// when eligible, then the other control names in sorted order. An empty control name makes
        /// getPropertyList return null, and the resulting exception makes this method return null.
        /// </summary>
        internal static List<string> CreateListControlNames(string ConditionProperty, Pages currentPage)
        {
            try
            {
                List<string> lstCtrls = new List<string>();
                List<string> lstC = currentPage.ControlNames.ToList();
                lstC.Sort();
                List<Condition> lstCond = currentPage.Conditions.Where(x => x.ControlProperty == ConditionProperty).ToList();
                if (lstCond.Where(x=> x.ControlName == currentPage.ControlName).FirstOrDefault() == null  
                    && getPropertyList(currentPage.ControlName,currentPage).Contains(ConditionProperty))
                    lstCtrls.Add(currentPage.ControlName);
                foreach (string name in lstC)
                {
                    if (lstCond.Where(x => x.ControlName == name).FirstOrDefault() == null && getPropertyList(name, currentPage).Contains(ConditionProperty))
                        lstCtrls.Add(name);
                }
                return lstCtrls;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the properties a control supports in rules. The page gets Visible only; OnOff,
        /// Checkbox, FlowLayoutPanel, Button, Listbox and Combobox get Enabled and Visible; the
        /// gauges, shapes and images get Visible only. Labels, text and numeric boxes and both
        /// containers get Enabled, BackColor and Visible. Unlisted types get an empty list, and an
        /// empty name returns null.
        /// </summary>
        internal static List<string> getPropertyList(string controlName, Pages currentPage)
        {
            try
            {
                List<string> lst = new List<string>();
                if (controlName.Length == 0) return null;
                if (controlName == currentPage.ControlName)
                {
                    lst.Add(ConditionProperties.Visible.ToString());
                }
                else
                {
                    Type _type;
                    DashObject obj = Functions.GetDashObjectbyName(controlName, currentPage);
                    _type = obj.GetType();
                    if (_type == typeof(OnOff) || _type == typeof(Checkbox) || _type == typeof(FlowLayoutPanel) ||
                        _type == typeof(Button) || _type == typeof(Listbox) || _type == typeof(Combobox))
                    {
                        lst.Add(ConditionProperties.Enabled.ToString());
                        lst.Add(ConditionProperties.Visible.ToString());
                    }
                    if (_type == typeof(Gauge1) || _type == typeof(Gauge2) || _type == typeof(Gauge3) || _type == typeof(Gauge4) ||
                        _type == typeof(Gauge5) || _type == typeof(Gauge6) || _type == typeof(Gauge7) || _type == typeof(Gauge9) 
                        || _type == typeof(Gauge10) || _type == typeof(Line) || _type == typeof(Rectangle) || _type == typeof(Circle) || _type == typeof(Image) || _type == typeof(Pages) || _type == typeof(Rhombus))
                    {
                        lst.Add(ConditionProperties.Visible.ToString());
                    }
                    if (_type == typeof(Label) || _type == typeof(Textbox) || _type == typeof(NumericUpDown) ||
                       _type == typeof(LNLcontainer) || _type == typeof(LTLcontainer))
                    {
                        lst.Add(ConditionProperties.Enabled.ToString());
                        lst.Add(ConditionProperties.BackColor.ToString());
                        lst.Add(ConditionProperties.Visible.ToString());
                    }
                    if (_type == typeof(BulbImage))
                    {
                        lst.Add(ConditionProperties.Flashing.ToString());
                        lst.Add(ConditionProperties.Visible.ToString());
                        // A bulb gets Flashing and Visible, plus Activate only when no parameter
                        // is bound to it.
                        if (obj.Parameter == null) lst.Add(ConditionProperties.Activate.ToString());                        
                    }                    
                }
                return lst;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return null;
            }
        }
    }
}
