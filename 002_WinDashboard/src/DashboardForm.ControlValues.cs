/*
 * Copies one live parameter reading into every element of a dashboard page that is bound to it,
 * updating both the stored page model and the matching on-screen control on the panel.
 * UpdateControlsValue first builds one filter per element collection, selecting elements whose
 * bound parameter number, pointer parameter number or second-parameter number equals the incoming
 * one. It then works through the matches in a fixed order: gauge pointers, gauge second
 * parameters, main gauge values, textboxes, labels, bit and selection controls, charts, and the
 * two container kinds. Each model element is tied to its control by comparing the control's Tag
 * string with the element's Id. A model is updated even when no control on the panel carries its
 * Id.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using WinDashboard.Dashboard;

namespace WinDashboard
{
    public partial class DashboardForm : Form
    {
        /// <summary>
        /// Writes the value, range and unit of par into every element of page pg bound to
        /// par.lNumber, and into the matching controls among the direct children of panel t. Value,
        /// minimum and maximum come from par.fValue, par.fParMin and par.fParMax. Minimum and
        /// maximum are stored as strings formatted with par.sFormat; units come from par.sUnit.
        /// When an element has no matching control, only its model is changed. The order of the
        /// loops matters only in that a gauge matched by several queries is written by each of them
        /// in turn, with the later loops winning.
        /// </summary>
        private void UpdateControlsValue(HwParameters.Parameter par, UserControls.DBPanel t, Dashboard.Pages pg, SetControls.Helper o)
        {
            {
                // These query expressions are deferred LINQ. No filtering happens here; each
                // collection is scanned when its foreach below enumerates it. Elements with a null
                // Parameter are skipped, so lNumber is read only on bound elements. Gauge9s is the
                // only collection checked for null before filtering. A null reference in any of
                // the others makes Where throw ArgumentNullException as soon as its query is
                // built.
                var q = from p in pg.Gauge1s
                        where p.Parameter != null &&
                        p.Parameter.lNumber == par.lNumber
                        select p;
                var y = from p in pg.Gauge2s
                        where p.Parameter != null && p.Parameter.lNumber == par.lNumber
                        select p;
                var z = from p in pg.Gauge3s
                        where p.Parameter != null && p.Parameter.lNumber == par.lNumber
                        select p;
                var x = from p in pg.Gauge4s
                        where p.Parameter != null && p.Parameter.lNumber == par.lNumber
                        select p;
                var s = from p in pg.Gauge5s
                        where p.Parameter != null && p.Parameter.lNumber == par.lNumber
                        select p;
                var r = from p in pg.Gauge6s
                        where p.Parameter != null && p.Parameter.lNumber == par.lNumber
                        select p;
                var w = from p in pg.Gauge7s
                        where p.Parameter != null && p.Parameter.lNumber == par.lNumber
                        select p;
                // Stays null when the page has no Gauge9 collection, so the main Gauge9 loop
                // further down is guarded by a null check rather than run over an empty sequence.
                IEnumerable<Dashboard.Gauge9> gauge9Query = null;
                if (pg.Gauge9s != null)
                {
                    gauge9Query = from p in pg.Gauge9s
                                  where p.Parameter != null && p.Parameter.lNumber == par.lNumber
                                  select p;
                }
                // Unlike Gauge9s, Gauge10s is not coalesced, so this query needs a non-null
                // collection. A query expression always yields an object, so gauge10Query is never
                // null once built.
                var gauge10Query = from p in pg.Gauge10s
                                   where p.Parameter != null && p.Parameter.lNumber == par.lNumber
                                   select p;
                var v1 = from p in pg.Bulbs
                         where p.Parameter != null && p.Parameter.lNumber == par.lNumber
                         select p;
                var v2 = from p in pg.BulbImages
                         where p.Parameter != null && p.Parameter.lNumber == par.lNumber
                         select p;
                var v3 = from p in pg.Textboxes
                         where p.Parameter != null && p.Parameter.lNumber == par.lNumber
                         select p;
                var v4 = from p in pg.Labels
                         where p.Parameter != null && p.Parameter.lNumber == par.lNumber
                         select p;
                var v6 = from p in pg.Checkboxes
                         where p.Parameter != null && p.Parameter.lNumber == par.lNumber
                         select p;
                var v7 = from p in pg.OnOffs
                         where p.Parameter != null && p.Parameter.lNumber == par.lNumber
                         select p;
                var v8 = from p in pg.Listboxes
                         where p.Parameter != null && p.Parameter.lNumber == par.lNumber
                         select p;
                var v9 = from p in pg.Comboboxes
                         where p.Parameter != null && p.Parameter.lNumber == par.lNumber
                         select p;
                var v10 = from p in pg.NumericUpDowns
                          where p.Parameter != null && p.Parameter.lNumber == par.lNumber
                          select p;
                var v11 = from p in pg.FlowLayoutPanels
                          where p.Parameter != null && p.Parameter.lNumber == par.lNumber
                          select p;
                var v12 = from p in pg.Charts
                          where p.Parameter != null && p.Parameter.lNumber == par.lNumber
                          select p;
                var v13 = from p in pg.LTLcontainers
                          where p.Parameter != null && p.Parameter.lNumber == par.lNumber
                          select p;
                var v14 = from p in pg.LNLcontainers
                          where p.Parameter != null && p.Parameter.lNumber == par.lNumber
                          select p;
                // Pointer queries match on ParameterPointer.ParameterNumber, which is a string, so
                // the number is compared as text. With lNumber 42 the pointer must hold exactly
                // "42"; "042" or " 42" would not match. Pointer queries exist for Gauge1 through
                // Gauge5, Gauge7 and Gauge9.
                var v1p1 = from p in pg.Gauge1s
                           where p.Pointer.pointer1 != null && p.Pointer.pointer1.ParameterPointer != null && p.Pointer.pointer1.ParameterPointer.ParameterNumber == par.lNumber.ToString()
                           select p;
                var v1p2 = from p in pg.Gauge1s
                           where p.Pointer.pointer2 != null && p.Pointer.pointer2.ParameterPointer != null && p.Pointer.pointer2.ParameterPointer.ParameterNumber == par.lNumber.ToString()
                           select p;

                var v2p1 = from p in pg.Gauge2s
                           where p.Pointer.pointer1 != null && p.Pointer.pointer1.ParameterPointer != null && p.Pointer.pointer1.ParameterPointer.ParameterNumber == par.lNumber.ToString()
                           select p;
                var v2p2 = from p in pg.Gauge2s
                           where p.Pointer.pointer2 != null && p.Pointer.pointer2.ParameterPointer != null && p.Pointer.pointer2.ParameterPointer.ParameterNumber == par.lNumber.ToString()
                           select p;

                var v3p1 = from p in pg.Gauge3s
                           where p.Pointer.pointer1 != null && p.Pointer.pointer1.ParameterPointer != null && p.Pointer.pointer1.ParameterPointer.ParameterNumber == par.lNumber.ToString()
                           select p;
                var v3p2 = from p in pg.Gauge3s
                           where p.Pointer.pointer2 != null && p.Pointer.pointer2.ParameterPointer != null && p.Pointer.pointer2.ParameterPointer.ParameterNumber == par.lNumber.ToString()
                           select p;

                var v4p1 = from p in pg.Gauge4s
                           where p.Pointer.pointer1 != null && p.Pointer.pointer1.ParameterPointer != null && p.Pointer.pointer1.ParameterPointer.ParameterNumber == par.lNumber.ToString()
                           select p;
                var v4p2 = from p in pg.Gauge4s
                           where p.Pointer.pointer2 != null && p.Pointer.pointer2.ParameterPointer != null && p.Pointer.pointer2.ParameterPointer.ParameterNumber == par.lNumber.ToString()
                           select p;

                var v5p1 = from p in pg.Gauge5s
                           where p.Pointer.pointer1 != null && p.Pointer.pointer1.ParameterPointer != null && p.Pointer.pointer1.ParameterPointer.ParameterNumber == par.lNumber.ToString()
                           select p;
                var v5p2 = from p in pg.Gauge5s
                           where p.Pointer.pointer2 != null && p.Pointer.pointer2.ParameterPointer != null && p.Pointer.pointer2.ParameterPointer.ParameterNumber == par.lNumber.ToString()
                           select p;

                var v7p1 = from p in pg.Gauge7s
                           where p.Pointer.pointer1 != null && p.Pointer.pointer1.ParameterPointer != null && p.Pointer.pointer1.ParameterPointer.ParameterNumber == par.lNumber.ToString()
                           select p;
                var v7p2 = from p in pg.Gauge7s
                           where p.Pointer.pointer2 != null && p.Pointer.pointer2.ParameterPointer != null && p.Pointer.pointer2.ParameterPointer.ParameterNumber == par.lNumber.ToString()
                           select p;

                // Coalescing to an empty sequence lets the Gauge9 pointer queries run with no
                // results when the page has no Gauge9 collection, instead of throwing.
                var v9p1 = from p in pg.Gauge9s ?? Enumerable.Empty<Dashboard.Gauge9>()
                           where p.Pointer.pointer1 != null && p.Pointer.pointer1.ParameterPointer != null && p.Pointer.pointer1.ParameterPointer.ParameterNumber == par.lNumber.ToString()
                           select p;
                var v9p2 = from p in pg.Gauge9s ?? Enumerable.Empty<Dashboard.Gauge9>()
                           where p.Pointer.pointer2 != null && p.Pointer.pointer2.ParameterPointer != null && p.Pointer.pointer2.ParameterPointer.ParameterNumber == par.lNumber.ToString()
                           select p;

                // Second-parameter queries also compare text: Parameter2Number must equal lNumber
                // rendered by ToString(). The null test keeps elements with no second parameter
                // out.
                var v1pr1 = from p in pg.Gauge1s
                            where p.Parameter2Number != null && p.Parameter2Number == par.lNumber.ToString()
                            select p;

                var v2pr1 = from p in pg.Gauge2s
                            where p.Parameter2Number != null && p.Parameter2Number == par.lNumber.ToString()
                            select p;

                var v3pr1 = from p in pg.Gauge3s
                            where p.Parameter2Number != null && p.Parameter2Number == par.lNumber.ToString()
                            select p;

                var v4pr1 = from p in pg.Gauge4s
                            where p.Parameter2Number != null && p.Parameter2Number == par.lNumber.ToString()
                            select p;

                var v5pr1 = from p in pg.Gauge5s
                            where p.Parameter2Number != null && p.Parameter2Number == par.lNumber.ToString()
                            select p;

                var v6pr1 = from p in pg.Gauge6s
                            where p.Parameter2Number != null && p.Parameter2Number == par.lNumber.ToString()
                            select p;

                var v7pr1 = from p in pg.Gauge7s
                            where p.Parameter2Number != null && p.Parameter2Number == par.lNumber.ToString()
                            select p;

                #region Gauge

                #region Pointers

                // Pointer loops write only the reading: pointer1 matches go to Value1 and pointer2
                // matches go to Value2. These loops change no range, unit or gauge layout.
                foreach (Dashboard.Gauge1 h in v1p1)
                {
                    // The control lookup searches only the direct children of t, because
                    // ControlCollection.OfType does not descend into nested containers. It takes
                    // the first control of the matching type whose Tag text equals the model Id.
                    UserControls.Gauge1 uc = t.Controls.OfType<UserControls.Gauge1>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();

                    h.Value1 = par.fValue;

                    if (uc != null)
                        uc.Value1 = par.fValue;
                }

                foreach (Dashboard.Gauge1 h in v1p2)
                {
                    h.Value2 = par.fValue;

                    UserControls.Gauge1 uc = t.Controls.OfType<UserControls.Gauge1>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                        uc.Value2 = par.fValue;
                }

                foreach (Dashboard.Gauge2 h in v2p1)
                {
                    h.Value1 = par.fValue;

                    UserControls.Gauge2 uc = t.Controls.OfType<UserControls.Gauge2>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                        uc.Value1 = par.fValue;
                }

                foreach (Dashboard.Gauge2 h in v2p2)
                {
                    h.Value2 = par.fValue;

                    UserControls.Gauge2 uc = t.Controls.OfType<UserControls.Gauge2>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                        uc.Value2 = par.fValue;
                }

                foreach (Dashboard.Gauge3 h in v3p1)
                {
                    h.Value1 = par.fValue;

                    UserControls.Gauge3 uc = t.Controls.OfType<UserControls.Gauge3>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                        uc.Value1 = par.fValue;
                }

                foreach (Dashboard.Gauge3 h in v3p2)
                {
                    h.Value2 = par.fValue;

                    UserControls.Gauge3 uc = t.Controls.OfType<UserControls.Gauge3>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                        uc.Value2 = par.fValue;
                }

                foreach (Dashboard.Gauge4 h in v4p1)
                {
                    h.Value1 = par.fValue;

                    UserControls.Gauge4 uc = t.Controls.OfType<UserControls.Gauge4>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                        uc.Value1 = par.fValue;
                }

                foreach (Dashboard.Gauge4 h in v4p2)
                {
                    h.Value2 = par.fValue;

                    UserControls.Gauge4 uc = t.Controls.OfType<UserControls.Gauge4>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                        uc.Value2 = par.fValue;
                }

                foreach (Dashboard.Gauge5 h in v5p1)
                {
                    h.Value1 = par.fValue;

                    UserControls.Gauge5 uc = t.Controls.OfType<UserControls.Gauge5>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                        uc.Value1 = par.fValue;
                }

                foreach (Dashboard.Gauge5 h in v5p2)
                {
                    h.Value2 = par.fValue;

                    UserControls.Gauge5 uc = t.Controls.OfType<UserControls.Gauge5>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                        uc.Value2 = par.fValue;
                }

                foreach (Dashboard.Gauge7 h in v7p1)
                {
                    h.Value1 = par.fValue;

                    UserControls.Gauge7 uc = t.Controls.OfType<UserControls.Gauge7>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                        uc.Value1 = par.fValue;
                }

                foreach (Dashboard.Gauge7 h in v7p2)
                {
                    h.Value2 = par.fValue;

                    UserControls.Gauge7 uc = t.Controls.OfType<UserControls.Gauge7>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                        uc.Value2 = par.fValue;
                }

                foreach (Dashboard.Gauge9 h in v9p1)
                {
                    h.Value1 = par.fValue;

                    UserControls.Gauge9 uc = t.Controls.OfType<UserControls.Gauge9>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                        uc.Value1 = par.fValue;
                }

                foreach (Dashboard.Gauge9 h in v9p2)
                {
                    h.Value2 = par.fValue;

                    UserControls.Gauge9 uc = t.Controls.OfType<UserControls.Gauge9>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                        uc.Value2 = par.fValue;
                }

                #endregion

                #region Parameter2

                // A gauge bound through its second parameter receives the reading in Value1, the
                // same slot that pointer1 uses. Its Parameter2Max, Parameter2Min and UnitCaption2
                // are refreshed from par. If one gauge matches both queries, this loop runs after
                // the pointer1 loop and wins.
                foreach (Dashboard.Gauge1 h in v1pr1)
                {
                    h.Value1 = par.fValue;
                    // ToString(par.sFormat) uses the current culture. With fParMax 12.5 and
                    // sFormat "0.00", this stores "12.50", with the culture's decimal separator.
                    h.Parameter2Max = par.fParMax.ToString(par.sFormat);
                    h.Parameter2Min = par.fParMin.ToString(par.sFormat);
                    h.UnitCaption2 = par.sUnit;
                    UserControls.Gauge1 uc = t.Controls.OfType<UserControls.Gauge1>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                    {
                        uc.Value1 = par.fValue;
                        // h.UnitCaption2 has already been overwritten with par.sUnit, so this
                        // compares the new unit against the one the control still shows.
                        // h.SetGauge(uc) runs only when they differ, while setupGauge runs on
                        // every update.
                        if (h.UnitCaption2 != uc.UnitCaption2)
                        {
                            h.SetGauge(uc);
                        }
                        uc.setupGauge();
                    }
                }

                foreach (Dashboard.Gauge2 h in v2pr1)
                {
                    h.Value1 = par.fValue;
                    h.Parameter2Max = par.fParMax.ToString(par.sFormat);
                    h.Parameter2Min = par.fParMin.ToString(par.sFormat);
                    h.UnitCaption2 = par.sUnit;
                    UserControls.Gauge2 uc = t.Controls.OfType<UserControls.Gauge2>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                    {
                        uc.Value1 = par.fValue;
                        if (h.UnitCaption2 != uc.UnitCaption2)
                        {
                            h.SetGauge(uc);
                        }
                        uc.setupGauge();
                    }
                }

                foreach (Dashboard.Gauge3 h in v3pr1)
                {
                    h.Value1 = par.fValue;
                    h.Parameter2Max = par.fParMax.ToString(par.sFormat);
                    h.Parameter2Min = par.fParMin.ToString(par.sFormat);
                    h.UnitCaption2 = par.sUnit;
                    UserControls.Gauge3 uc = t.Controls.OfType<UserControls.Gauge3>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                    {
                        uc.Value1 = par.fValue;
                        if (h.UnitCaption2 != uc.UnitCaption2)
                        {
                            h.SetGauge(uc);
                        }
                        uc.setupGauge();
                    }
                }

                foreach (Dashboard.Gauge4 h in v4pr1)
                {
                    h.Value1 = par.fValue;
                    h.Parameter2Max = par.fParMax.ToString(par.sFormat);
                    h.Parameter2Min = par.fParMin.ToString(par.sFormat);
                    h.UnitCaption2 = par.sUnit;
                    UserControls.Gauge4 uc = t.Controls.OfType<UserControls.Gauge4>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                    {
                        uc.Value1 = par.fValue;
                        if (h.UnitCaption2 != uc.UnitCaption2)
                        {
                            h.SetGauge(uc);
                        }
                        uc.setupGauge();
                    }
                }

                foreach (Dashboard.Gauge5 h in v5pr1)
                {
                    h.Value1 = par.fValue;
                    h.Parameter2Max = par.fParMax.ToString(par.sFormat);
                    h.Parameter2Min = par.fParMin.ToString(par.sFormat);
                    h.UnitCaption2 = par.sUnit;
                    UserControls.Gauge5 uc = t.Controls.OfType<UserControls.Gauge5>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                    {
                        uc.Value1 = par.fValue;
                        if (h.UnitCaption2 != uc.UnitCaption2)
                        {
                            h.SetGauge(uc);
                        }
                        uc.setupGauge();
                    }
                }

                foreach (Dashboard.Gauge7 h in v7pr1)
                {
                    h.Value1 = par.fValue;
                    h.Parameter2Max = par.fParMax.ToString(par.sFormat);
                    h.Parameter2Min = par.fParMin.ToString(par.sFormat);
                    h.UnitCaption2 = par.sUnit;
                    UserControls.Gauge7 uc = t.Controls.OfType<UserControls.Gauge7>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                    {
                        uc.Value1 = par.fValue;
                        if (h.UnitCaption2 != uc.UnitCaption2)
                        {
                            h.SetGauge(uc);
                        }
                        uc.setupGauge();
                    }
                }

                #endregion
                #endregion

                #region Gauges

                // Main gauge binding: Value, ParameterMax, ParameterMin and UnitCaption are all
                // refreshed. As with the second parameter, SetGauge is called only when the new
                // unit differs from the control's caption, and setupGauge always runs. This loop
                // runs after the pointer and second-parameter loops.
                foreach (Dashboard.Gauge1 h in q)
                {
                    h.Value = par.fValue;
                    h.ParameterMax = par.fParMax.ToString(par.sFormat);
                    h.ParameterMin = par.fParMin.ToString(par.sFormat);
                    h.UnitCaption = par.sUnit;
                    UserControls.Gauge1 uc = t.Controls.OfType<UserControls.Gauge1>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                    {
                        uc.Value = par.fValue;
                        if (h.UnitCaption != uc.UnitCaption)
                        {
                            h.SetGauge(uc);
                        }
                        uc.setupGauge();
                    }
                }

                foreach (Dashboard.Gauge2 h in y)
                {
                    h.Value = par.fValue;
                    // From Gauge2 onward, the unit is also written into the stored Parameter
                    // object itself. The Gauge1 loop above writes only UnitCaption.
                    h.Parameter.sUnit = par.sUnit;
                    h.ParameterMax = par.fParMax.ToString(par.sFormat);
                    h.ParameterMin = par.fParMin.ToString(par.sFormat);
                    h.UnitCaption = par.sUnit;
                    UserControls.Gauge2 uc = t.Controls.OfType<UserControls.Gauge2>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                    {
                        uc.Value = par.fValue;
                        if (h.UnitCaption != uc.UnitCaption)
                        {
                            h.SetGauge(uc);
                        }
                        uc.setupGauge();
                    }
                }

                foreach (Dashboard.Gauge3 h in z)
                {
                    h.Value = par.fValue;
                    h.Parameter.sUnit = par.sUnit;
                    h.ParameterMax = par.fParMax.ToString(par.sFormat);
                    h.ParameterMin = par.fParMin.ToString(par.sFormat);
                    h.UnitCaption = par.sUnit;
                    UserControls.Gauge3 uc = t.Controls.OfType<UserControls.Gauge3>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                    {
                        uc.Value = par.fValue;
                        if (h.UnitCaption != uc.UnitCaption)
                        {
                            h.SetGauge(uc);
                        }
                        uc.setupGauge();
                    }

                }

                foreach (Dashboard.Gauge4 h in x)
                {
                    h.Value = par.fValue;
                    h.Parameter.sUnit = par.sUnit;
                    h.ParameterMax = par.fParMax.ToString(par.sFormat);
                    h.ParameterMin = par.fParMin.ToString(par.sFormat);
                    h.UnitCaption = par.sUnit;
                    UserControls.Gauge4 uc = t.Controls.OfType<UserControls.Gauge4>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                    {
                        uc.Value = par.fValue;
                        if (h.UnitCaption != uc.UnitCaption)
                        {
                            h.SetGauge(uc);
                        }
                        uc.setupGauge();
                    }
                }

                foreach (Dashboard.Gauge5 h in s)
                {
                    h.Value = par.fValue;
                    h.Parameter.sUnit = par.sUnit;
                    h.ParameterMax = par.fParMax.ToString(par.sFormat);
                    h.ParameterMin = par.fParMin.ToString(par.sFormat);
                    h.UnitCaption = par.sUnit;
                    UserControls.Gauge5 uc = t.Controls.OfType<UserControls.Gauge5>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                    {
                        uc.Value = par.fValue;
                        if (h.UnitCaption != uc.UnitCaption)
                        {
                            h.SetGauge(uc);
                        }
                        uc.setupGauge();
                    }

                }

                foreach (Dashboard.Gauge6 h in r)
                {
                    h.Value = par.fValue;
                    h.Parameter.sUnit = par.sUnit;
                    h.ParameterMax = par.fParMax.ToString(par.sFormat);
                    h.ParameterMin = par.fParMin.ToString(par.sFormat);
                    h.UnitCaption = par.sUnit;
                    UserControls.Gauge6 uc = t.Controls.OfType<UserControls.Gauge6>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                    {
                        uc.Value = par.fValue;
                        if (h.UnitCaption != uc.UnitCaption)
                        {
                            h.SetGauge(uc);
                        }
                        uc.setupGauge();
                    }
                }

                foreach (Dashboard.Gauge7 h in w)
                {
                    h.Value = par.fValue;
                    h.Parameter.sUnit = par.sUnit;
                    h.ParameterMax = par.fParMax.ToString(par.sFormat);
                    h.ParameterMin = par.fParMin.ToString(par.sFormat);
                    h.UnitCaption = par.sUnit;
                    UserControls.Gauge7 uc = t.Controls.OfType<UserControls.Gauge7>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                    {
                        uc.Value = par.fValue;
                        if (h.UnitCaption != uc.UnitCaption)
                        {
                            h.SetGauge(uc);
                        }
                        uc.setupGauge();
                    }
                }

                // Runs only when the page had a Gauge9 collection.
                if (gauge9Query != null)
                {
                    foreach (Dashboard.Gauge9 h in gauge9Query)
                    {
                        h.Value = par.fValue;
                        h.Parameter.sUnit = par.sUnit;
                        h.ParameterMax = par.fParMax.ToString(par.sFormat);
                        h.ParameterMin = par.fParMin.ToString(par.sFormat);
                        h.UnitCaption = par.sUnit;
                        UserControls.Gauge9 uc = t.Controls.OfType<UserControls.Gauge9>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                        if (uc != null)
                        {
                            uc.Value = par.fValue;
                            if (h.UnitCaption != uc.UnitCaption)
                            {
                                h.SetGauge(uc);
                            }
                            uc.setupGauge();
                        }
                    }
                }

                if (gauge10Query != null)
                {
                    foreach (Dashboard.Gauge10 h in gauge10Query)
                    {
                        h.Value = par.fValue;
                        h.Parameter.sUnit = par.sUnit;
                        h.ParameterMax = par.fParMax.ToString(par.sFormat);
                        h.ParameterMin = par.fParMin.ToString(par.sFormat);
                        h.UnitCaption = par.sUnit;
                        UserControls.Gauge10 uc = t.Controls.OfType<UserControls.Gauge10>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                        if (uc != null)
                        {
                            uc.Value = par.fValue;
                            if (h.UnitCaption != uc.UnitCaption)
                            {
                                h.SetGauge(uc);
                            }
                            // Gauge10 controls are set up through SetupGauge, with a capital S.
                            // The other gauge controls use setupGauge.
                            uc.SetupGauge();
                        }
                    }
                }
                #endregion

                #region Textboxes

                // A matched Textbox with no ParameterTextBox of its Id on t only has its stored
                // parameter updated.
                foreach (Dashboard.Textbox h in v3)
                {
                    // The textbox model's own Parameter copy takes the value, number and unit, so
                    // the stored page holds the latest reading even when no control is shown.
                    h.Parameter.fValue = par.fValue;
                    h.Parameter.lNumber = par.lNumber;
                    h.Parameter.sUnit = par.sUnit;
                    h.ParameterMax = par.fParMax.ToString(par.sFormat);
                    h.ParameterMin = par.fParMin.ToString(par.sFormat);
                    UserControls.ParameterTextBox uc = t.Controls.OfType<UserControls.ParameterTextBox>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                    {
                        // The control formats from its DashObject's parameter, so the value is
                        // written there before SetControlText builds the display text.
                        uc.DashObject.Parameter.fValue = par.fValue;
                        uc.SetControlText();
                        // The model's Text is taken back from the control after formatting, so the
                        // stored text matches exactly what is displayed.
                        h.Text = uc.TextUC;
                    }
                }

                #endregion

                #region Labels

                foreach (Dashboard.Label h in v4)
                {
                    h.Parameter.fValue = par.fValue;
                    h.Parameter.lNumber = par.lNumber;
                    h.Parameter.sUnit = par.sUnit;
                    h.ParameterMax = par.fParMax.ToString(par.sFormat);
                    h.ParameterMin = par.fParMin.ToString(par.sFormat);

                    // uc is passed to h.SetText even when no Label with this Id is found; how a
                    // null control is handled is left to SetText.
                    UserControls.Label uc = t.Controls.OfType<UserControls.Label>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    h.SetText(uc);
                }

                #endregion

                #region Bulbs, Checkboxes, onoffs, listboxes, comboboxes, updowns etc.

                // Bulb images react only to bit parameters. For any other parameter the model is
                // switched off and the control is left as it is.
                foreach (Dashboard.BulbImage h in v2)
                {
                    if (par.bBit)
                    {
                        // Convert.ToBoolean on a double is true for any nonzero value: 0 gives
                        // false, while 1, 0.5 and -3 all give true.
                        bool state = Convert.ToBoolean(par.fValue);
                        // Controls are touched only when the state actually changes. A reading
                        // that repeats the current state causes no control lookup.
                        if (state != h.On)
                        {
                            h.On = state;
                            UserControls.BulbImage uc = t.Controls.OfType<UserControls.BulbImage>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                            if (uc != null)
                            {
                                uc.On = h.On;
                            }
                            else
                            {
                                // When the bulb is not a direct child of t, every ImageBox on t is
                                // searched for it one level down, and every matching bulb found is
                                // switched. ToList takes a snapshot of the ImageBox list before
                                // the loop.
                                foreach (UserControls.ImageBox c in t.Controls.OfType<UserControls.ImageBox>().ToList())
                                {
                                    UserControls.BulbImage bulb = c.Controls.OfType<UserControls.BulbImage>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                                    if (bulb != null)
                                    {
                                        bulb.On = h.On;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A non-bit parameter forces the model off, but no control is updated
                        // here, so a visible bulb keeps its last state.
                        h.On = false;
                    }
                }

                // OnOff follows the same bit rule as the bulbs, but its control is updated on
                // every reading, including the forced false for non-bit parameters.
                foreach (Dashboard.OnOff h in v7)
                {
                    if (par.bBit)
                    {
                        h.On = Convert.ToBoolean(par.fValue);
                    }
                    else
                    {
                        h.On = false;
                    }
                    UserControls.OnOff uc = t.Controls.OfType<UserControls.OnOff>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                    {
                        uc.Value = h.On;
                    }
                }

                // Checkboxes have three cases. For a bit parameter the whole value is used as the
                // state. For a hex-valued parameter one bit is picked out of the value. Any other
                // parameter leaves both the model and the control unchanged.
                foreach (Dashboard.Checkbox h in v6)
                {
                    bool state;
                    C1.Win.C1Input.C1CheckBox uc = t.Controls.OfType<C1.Win.C1Input.C1CheckBox>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();

                    // With bIsInvert set, the checkbox shows the opposite of the reading: a value
                    // of 0 checks it and any nonzero value clears it.
                    if (par.bBit)
                    {
                        state = h.bIsInvert ? !Convert.ToBoolean(par.fValue) : Convert.ToBoolean(par.fValue);
                        h.On = state;
                        if (uc != null)
                        {
                            uc.Checked = h.On;
                        }
                    }
                    else if (par.bHexValue)
                    {
                        // Only the hex case stores the value and number in the checkbox's own
                        // Parameter.
                        h.Parameter.fValue = par.fValue;
                        h.Parameter.lNumber = par.lNumber;

                        // Convert.ToInt32 rounds to the nearest integer, with halves going to
                        // even, before the number is written in binary. For example, 5.0 gives
                        // "101" and 2.5 rounds to 2, giving "10". A negative value gives a
                        // 32-character two's-complement string.
                        string strBin = Convert.ToString(Convert.ToInt32(par.fValue), 2);

                        // When the parameter's integer maximum is above 255, the bit is taken from
                        // ControlBit32; otherwise it comes from ControlBit16. The bit number
                        // counts from 1 at the rightmost, least significant binary digit.
                        int bit = par.fIntMax > 255 ? Convert.ToInt16(h.ControlBit32) : Convert.ToInt16(h.ControlBit16);

                        // The test is true when the binary string has at least bit digits. A
                        // shorter string means the requested bit is a leading zero that
                        // Convert.ToString does not print.
                        if (strBin.Length > bit - 1)
                        {
                            // The index counts back from the end. With "101": bit 1 reads index 2,
                            // which is "1", so true; bit 2 reads index 1, which is "0", so false;
                            // bit 3 reads index 0, which is "1", so true.
                            state = (strBin.Substring(strBin.Length - bit, 1)).Equals("1") ? true : false;
                            h.On = h.bIsInvert ? !state : state;
                        }
                        else
                        {
                            // A missing leading bit counts as 0, then inversion applies. With
                            // bIsInvert set, a bit beyond the value's length checks the box.
                            state = false;
                            h.On = h.bIsInvert ? !state : state;
                        }

                        if (uc != null)
                        {
                            uc.Checked = h.On;
                        }
                    }
                }

                // The listbox is a standard WinForms ListBox whose items are ItemToopTip entries.
                // Selection is found by scanning those items and counting the position of the
                // first match.
                foreach (Dashboard.Listbox h in v8)
                {
                    // The cast truncates toward zero: 3.9 gives Key 3 and -1.5 gives -1.
                    h.Key = (int)par.fValue;
                    ListBox q_ = t.Controls.OfType<ListBox>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();

                    if (q_ != null && q_.Items != null)
                    {
                        int index = 0;

                        // Without a list of possible values, an item matches when its value text
                        // equals the reading formatted with sFormat. With "0" as the format, 3.0
                        // matches an item whose value is "3".
                        if (par.ParPossibleValues.Count == 0)
                        {
                            foreach (Dashboard.ItemToopTip i in q_.Items)
                            {
                                if (i.value == par.fValue.ToString(par.sFormat))
                                {
                                    break;
                                }
                                index++;
                            }
                        }
                        else
                        {
                            // With possible values, items are matched by a bracketed key prefix.
                            // Key 3 matches an item whose value starts with "[3]", such as "[3]
                            // Medium", but not one starting with "[30]".
                            foreach (Dashboard.ItemToopTip i in q_.Items)
                            {
                                if (i.value.StartsWith("[" + h.Key + "]"))
                                {
                                    break;
                                }
                                index++;
                            }
                        }

                        // When no item matches, index ends equal to Items.Count. That is one past
                        // the last item, and ListBox.SelectedIndex throws
                        // ArgumentOutOfRangeException for it. The empty catch swallows the
                        // exception and leaves the previous selection in place.
                        try
                        {
                            q_.SelectedIndex = index;
                        }
                        catch
                        {
                        }
                    }
                }

                // The Combobox user control wraps the real selector. Key and the item-matching
                // rules are the same as for the listbox above.
                foreach (Dashboard.Combobox h in v9)
                {
                    h.Key = (int)par.fValue;
                    UserControls.Combobox q_ = t.Controls.OfType<UserControls.Combobox>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (q_ != null)
                    {
                        // The control's first child is taken to be the C1ComboBox whose items and
                        // selection are used. This cast throws if that child is of another type.
                        C1.Win.C1Input.C1ComboBox comboBox = (C1.Win.C1Input.C1ComboBox)q_.Controls[0];

                        if (q_ != null && comboBox.Items != null)
                        {
                            int index = 0;

                            // This uses the same two matching modes as the listbox: exact
                            // formatted value when par has no possible values, otherwise the
                            // "[Key]" prefix.
                            if (par.ParPossibleValues.Count == 0)
                            {
                                foreach (Dashboard.ItemToopTip i in comboBox.Items)
                                {
                                    if (i.value == par.fValue.ToString(par.sFormat))
                                    {
                                        break;
                                    }
                                    index++;
                                }
                            }
                            else
                            {
                                foreach (Dashboard.ItemToopTip i in comboBox.Items)
                                {
                                    if (i.value.StartsWith("[" + h.Key + "]"))
                                    {
                                        break;
                                    }
                                    index++;
                                }
                            }

                            // If setting SelectedIndex throws, for example for an index past the
                            // last item when nothing matched, the exception is swallowed and the
                            // selection is left unchanged.
                            try
                            {
                                comboBox.SelectedIndex = index;
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                // The model keeps the reading both as formatted Text and in its Parameter, along
                // with the unit and the string range.
                foreach (Dashboard.NumericUpDown h in v10)
                {
                    h.Text = par.fValue.ToString(par.sFormat);
                    h.Parameter.fValue = par.fValue;
                    h.Parameter.sUnit = par.sUnit;
                    h.ParameterMax = par.fParMax.ToString(par.sFormat);
                    h.ParameterMin = par.fParMin.ToString(par.sFormat);
                    UserControls.NumericEdit uc = t.Controls.OfType<UserControls.NumericEdit>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                    {
                        uc.DashObject.Parameter.fValue = par.fValue;
                        // Minimum and Maximum are set before Value, so the new value is checked
                        // against the new range rather than the old one. Convert.ToDecimal throws
                        // OverflowException for NaN or for doubles beyond decimal's range, and
                        // that exception is not caught here.
                        uc.Minimum = Convert.ToDecimal(par.fParMin);
                        uc.Maximum = Convert.ToDecimal(par.fParMax);
                        uc.Value = Convert.ToDecimal(par.fValue);
                        // OldValue is set to the value just written from the parameter, so both
                        // properties hold the same value after the update.
                        uc.OldValue = uc.Value;
                    }
                }

                // Flow layout panels respond only to bit parameters, and only their control is
                // changed; the model is not written.
                foreach (Dashboard.FlowLayoutPanel h in v11)
                {
                    if (par.bBit)
                    {
                        UserControls.FlowLayoutPanel uc = t.Controls.OfType<UserControls.FlowLayoutPanel>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                        if (uc != null)
                        {
                            // The reading is compared for exact equality with the range ends. At
                            // the minimum the control gets true, and at the maximum it gets false.
                            // With min 0 and max 1, a reading of 0 gives true, 1 gives false, and
                            // 0.5 changes nothing.
                            if (par.fValue == par.fParMin)
                            {
                                uc.Value = true;
                            }
                            else
                            {
                                if (par.fValue == par.fParMax)
                                {
                                    uc.Value = false;
                                }
                            }
                        }
                    }
                }

                #endregion

                #region Charts

                // Charts keep no value in the model. The reading goes only to a chart control
                // found on t, narrowed from double to float.
                foreach (Dashboard.Chart h in v12)
                {
                    UserControls.Chart uc = t.Controls.OfType<UserControls.Chart>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                    {
                        uc.Value = (float)par.fValue;
                    }
                }

                #endregion

                #region LTLcontainer

                // The container model's Parameter takes the value, number and unit, and its
                // ParameterMax and ParameterMin strings are refreshed for every reading.
                foreach (Dashboard.LTLcontainer h in v13)
                {
                    h.Parameter.fValue = par.fValue;
                    h.Parameter.lNumber = par.lNumber;
                    h.Parameter.sUnit = par.sUnit;
                    h.ParameterMax = par.fParMax.ToString(par.sFormat);
                    h.ParameterMin = par.fParMin.ToString(par.sFormat);
                    // The caption is replaced only when both checks pass. par.sOriginalUnit must
                    // be in the list IsChangableUnits returns for false. The current caption must
                    // be in the list it returns for the negation of UnitAngloAmerican. In every
                    // other case the existing caption stays.
                    if (Global.MainParameters.IsChangableUnits.Invoke(false).Contains(par.sOriginalUnit) && Global.MainParameters.IsChangableUnits.Invoke(!Global.MainParameters.UnitAngloAmerican).Contains(h.UnitCaption))
                    {
                        h.UnitCaption = par.sUnit;
                    }
                    UserControls.LTLcontainer uc = t.Controls.OfType<UserControls.LTLcontainer>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                    {
                        uc.DashObject.Parameter.fValue = par.fValue;
                        uc.SetControlText();
                        h.Text = uc.TextUC;
                        // The control's caption goes through the same test on its own current
                        // caption, so the model and the control can end up with different captions
                        // if they started out different.
                        if (Global.MainParameters.IsChangableUnits.Invoke(false).Contains(par.sOriginalUnit) && Global.MainParameters.IsChangableUnits.Invoke(!Global.MainParameters.UnitAngloAmerican).Contains(uc.UnitCaption))
                        {
                            uc.UnitCaption = par.sUnit;
                        }
                    }
                }

                #endregion

                #region LNLcontainer

                // This container stores the value and number in its Parameter but not the unit.
                // The unit reaches it only through the caption test below.
                foreach (Dashboard.LNLcontainer h in v14)
                {
                    h.Parameter.fValue = par.fValue;
                    h.Parameter.lNumber = par.lNumber;
                    // This is the same two-list caption test as the LTLcontainer uses, applied
                    // before the range strings are written.
                    if (Global.MainParameters.IsChangableUnits.Invoke(false).Contains(par.sOriginalUnit) && Global.MainParameters.IsChangableUnits.Invoke(!Global.MainParameters.UnitAngloAmerican).Contains(h.UnitCaption))
                    {
                        h.UnitCaption = par.sUnit;
                    }
                    h.ParameterMax = par.fParMax.ToString(par.sFormat);
                    h.ParameterMin = par.fParMin.ToString(par.sFormat);
                    UserControls.LNLcontainer uc = t.Controls.OfType<UserControls.LNLcontainer>().Where(u => u.Tag.ToString() == h.Id).FirstOrDefault();
                    if (uc != null)
                    {
                        uc.DashObject.Parameter.fValue = par.fValue;
                        // The inner numericEdit1 gets its new bounds before the container's Value
                        // is set, so the value is checked against the new range. Convert.ToDecimal
                        // throws OverflowException for NaN or out-of-range doubles.
                        uc.numericEdit1.Minimum = Convert.ToDecimal(par.fParMin);
                        uc.numericEdit1.Maximum = Convert.ToDecimal(par.fParMax);
                        uc.Value = Convert.ToDecimal(par.fValue);
                        uc.OldValue = Convert.ToDecimal(par.fValue);
                        if (Global.MainParameters.IsChangableUnits.Invoke(false).Contains(par.sOriginalUnit) && Global.MainParameters.IsChangableUnits.Invoke(!Global.MainParameters.UnitAngloAmerican).Contains(uc.UnitCaption))
                        {
                            // The control takes the model's caption, which the test above may
                            // already have set to par.sUnit, rather than taking par.sUnit
                            // directly.
                            uc.UnitCaption = h.UnitCaption;
                        }

                    }
                }

                #endregion
            }
        }
    }
}
