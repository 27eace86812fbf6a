/*
 * Lets the user browse and change the condition heads of a dashboard page. The upper grid lists
 * one head per row, with row 0 as the header. The lower grid shows the conditions of the selected
 * head through Conditions.FillCurrentConditions. With an empty dashObjectId every head of the page
 * is listed and its control name can be picked from a per-property combo list; otherwise only
 * heads whose ControlName matches that dashboard object are listed and names stay read-only.
 * Adding and editing go through a modal FrmControlConditions dialog, after which the upper grid is
 * rebuilt from the page and the returned Id is selected again. Paste, Delete, Up/Down and row
 * drag-and-drop change the grid and the page list together so their order stays aligned.
 */
#region UsingDirectives

using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using WinDashboard.Dashboard;
using C1.Win.C1FlexGrid;
using WinDashboard.Dashboard.Enums;
using HwParameters;

#endregion

namespace WinDashboard.PropertyForms
{
    /// <summary>
    /// The form keeps no copy of the heads: paste, delete, reorder and rename change currentPage's
    /// lists at once, and the grids are rebuilt from those lists.
    /// </summary>
    public class FrmConditions : Form
    {
        /// <summary>
        /// Page whose condition heads and conditions this form reads and changes in place.
        /// </summary>
        private Pages currentPage;
        /// <summary>
        /// Id of one dashboard object. Null or empty selects the all-heads mode. Any other value
        /// limits the upper grid to heads whose ControlName equals that object's ControlName and
        /// turns off renaming and pasting.
        /// </summary>
        private string dashObjectId = "";
        /// <summary>
        /// Scratch buffer reused by createCmbControlNameStr while it builds each pipe-separated
        /// combo list.
        /// </summary>
        private string cmbControlNameStr = string.Empty;
        private string cmbParentParamStr = string.Empty;
        /// <summary>
        /// One style shared by every owner-drawn colour cell; C1FlexGrid1_OwnerDrawCell overwrites
        /// its colours before each use. It is created at the end of initFlexGrid.
        /// </summary>
        private C1.Win.C1FlexGrid.CellStyle hStyle;
        /// <summary>
        /// Helper instance used only to call FillCurrentConditions, which loads the lower grid for
        /// a head Id.
        /// </summary>
        private Dashboard.Conditions c = new Dashboard.Conditions();
        /// <summary>
        /// Combo list of selectable control names per ConditionProperties name.
        /// createCmbControlNameStr fills it once in all-heads mode, and it stays empty otherwise.
        /// BeforeMouseDown treats an empty dictionary as "no renaming".
        /// </summary>
        private Dictionary<string, string> cmbControlName = new Dictionary<string, string>();
        /// <summary>
        /// Editor text captured in c1FlexGrid2_ValidateEdit and compared in c1FlexGrid2_AfterEdit,
        /// which runs after it for the same edit.
        /// </summary>
        private string newvalue;

        private System.ComponentModel.IContainer components;
        private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer1;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel2;
        private C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel4;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        /// <summary>
        /// Upper grid: one condition head per row with Id, ControlName and ControlProperty columns.
        /// Row 0 is the header, and column 0 is the drag handle used by BeforeMouseDown.
        /// </summary>
        internal C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid2;
        /// <summary>
        /// Lower grid: the conditions of the head selected above. It is disabled in
        /// InitializeComponent, so it only displays.
        /// </summary>
        internal C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
        private System.Windows.Forms.ToolStripButton toolStripButton6;

        /// <summary>
        /// Only stores the page and object id; the grids are set up and filled in Conditions_Load,
        /// when the form is first shown.
        /// </summary>
        internal FrmConditions(Pages currentPage, string dashObjectId)
        {
            this.InitializeComponent();
            this.currentPage = currentPage;
            this.dashObjectId = dashObjectId;
        }

        /// <summary>
        /// Puts localised text from Global.sLanguage into the caption, the header cells of both
        /// grids and the six toolbar buttons.
        /// </summary>
        public void SetLanguageText()
        {
            try
            {
                // Keeps everything from the first space of the current caption, so this must run
                // after initFlexGrid has set "title + space + name": for "Conditions Page1", msg
                // is " Page1". On a caption with no space, IndexOf gives -1 and Substring throws,
                // which the catch reports.
                string msg = this.Text.Substring(this.Text.IndexOf(" "), this.Text.Length - this.Text.IndexOf(" "));
                this.Text = Global.sLanguage[1622] + msg;
                // Header cells are addressed by column name in row 0, so they follow the columns
                // wherever the resource column layout places them.
                this.c1FlexGrid2[0, "Id"] = "Id";
                this.c1FlexGrid2[0, "ControlName"] = Global.sLanguage[1640];
                this.c1FlexGrid2[0, "ControlProperty"] = Global.sLanguage[1641];

                this.c1FlexGrid1[0, "ControlName"] = Global.sLanguage[1640];
                this.c1FlexGrid1[0, "ParamNumber"] = Global.sLanguage[1627];
                this.c1FlexGrid1[0, "Sign"] = Global.sLanguage[1413];
                this.c1FlexGrid1[0, "ParamValue"] = Global.sLanguage[1632];
                this.c1FlexGrid1[0, "ControlProperty"] = Global.sLanguage[1641];
                this.c1FlexGrid1[0, "PropValue"] = Global.sLanguage[550];

                this.toolStripButton3.Text = Global.sLanguage[1564];
                this.toolStripButton5.Text = Global.sLanguage[232];
                this.toolStripButton4.Text = Global.sLanguage[847];
                this.toolStripButton1.Text = Global.sLanguage[1753];
                this.toolStripButton2.Text = Global.sLanguage[1754];
                this.toolStripButton6.Text = Global.sLanguage[1818];
            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Sets the first toolbar state, then builds and localises the grids. initFlexGrid and
        /// fillConditionHeads may switch buttons off again for empty or filtered lists.
        /// SetLanguageText relies on the caption initFlexGrid sets, so these two calls must stay in
        /// this order.
        /// </summary>
        private void Conditions_Load(object sender, EventArgs e)
        {
            try
            {
                // With no heads at all, only Add stays usable.
                if (this.currentPage.ConditionHeads.Count == 0)
                {
                    this.toolStripButton1.Enabled = false;
                    this.toolStripButton2.Enabled = false;
                    this.toolStripButton5.Enabled = false;
                    this.toolStripButton4.Enabled = false;
                    this.toolStripButton6.Enabled = false;
                }
                else
                {
                    // Paste needs at least one control name on the page. Up and Down start off,
                    // and setUpDownEnabled sets them once a row is selected.
                    if (this.currentPage.ControlNames.Count == 0)
                        this.toolStripButton6.Enabled = false;
                    else
                        this.toolStripButton6.Enabled = true;
                    this.toolStripButton5.Enabled = true;
                    this.toolStripButton4.Enabled = true;
                    this.toolStripButton1.Enabled = false;
                    this.toolStripButton2.Enabled = false;
                }
                this.initFlexGrid();
                this.SetLanguageText();
            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Runs on every close. Pasted heads keep an empty ControlName until one is chosen. If any
        /// remain, OK deletes each of them by head id, and Cancel keeps the form open.
        /// </summary>
        private void Conditions_FormClosing(object sender, FormClosingEventArgs e)
        {

            try
            {
                Clipboard.Clear();
                // ToList snapshots the matching heads so the loop below can delete from the page
                // list while it iterates.
                var nullList = currentPage.ConditionHeads.Where(x => x.ControlName == "").ToList();
                if (nullList.Count != 0)
                {
                    if (MessageBox.Show(Global.sLanguage[1820], Global.sLanguage[697], MessageBoxButtons.OKCancel, MessageBoxIcon.Warning)
                                                == System.Windows.Forms.DialogResult.OK)
                    {
                        foreach (var conditionHead in nullList)
                        {
                            Dashboard.Conditions.DeleteConditions(currentPage, conditionHead.Hid, Dashboard.Conditions.deleteBy.hId);
                        }
                    }
                    else
                        e.Cancel = true;
                }
            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// KeyPreview is set on the form, so Ctrl+Q reaches this handler even while the upper grid
        /// has focus and marks its own keys handled.
        /// </summary>
        private void Conditions_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Q && e.Modifiers == Keys.Control)
                {
                    Form form = this;
                    Global.MainParameters.GlobalKeyHandler(e, out form);
                }
            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Close goes through Conditions_FormClosing, which may cancel it.
        /// </summary>
        private void c1Button2_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        private void c1Button1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Up moves the selected row one place towards the top, stopping at row 1 because row 0 is
        /// the header. Row 3 goes to 2, and row 1 stays at 1.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            try
            {
                int rowoldInd = c1FlexGrid2.RowSel;
                int rownewInd = rowoldInd > 1 ? rowoldInd - 1 : 1;
                c1FlexGrid2.Rows.Move(rowoldInd, rownewInd);
                // The grid row has already moved, so updateConditionHead replays the same old and
                // new row numbers on the list to keep rows and heads in the same order.
                updateConditionHead(rowoldInd, rownewInd);
                setUpDownEnabled();
            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Down: with Rows.Count 5 (data rows 1 to 4), row 2 goes to 3, while rows 3 and 4 both
        /// land on row 4, the last row.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            try
            {
                int rowoldInd = c1FlexGrid2.RowSel;
                int rownewInd = rowoldInd < c1FlexGrid2.Rows.Count - 2 ? rowoldInd + 1 : c1FlexGrid2.Rows.Count - 1;
                c1FlexGrid2.Rows.Move(rowoldInd, rownewInd);
                updateConditionHead(rowoldInd, rownewInd);
                setUpDownEnabled();
            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Add opens the dialog with Id 0. It then rebuilds the upper grid from the page and
        /// selects the row whose column 1 holds the Id the dialog handed back.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            try
            {
                FrmControlConditions f = new FrmControlConditions(currentPage, dashObjectId);
                f.Id = 0;
                f.ShowInTaskbar = false;
                f.ShowDialog(this);
                int index = f.Id;
                this.fillConditionHeads();
                c1FlexGrid2.Focus();
                // After the rebuild, RowSel below 1 means no data row is selected, so nothing is
                // selected again or shown below.
                if (c1FlexGrid2.RowSel < 1) return;
                // FindRow searches column 1 from row 1 without wrapping and gives -1 when the Id
                // is not there.
                c1FlexGrid2.RowSel = c1FlexGrid2.FindRow(index, 1, 1, false);
                c1FlexGrid2.Select(c1FlexGrid2.RowSel, 0, c1FlexGrid2.RowSel, c1FlexGrid2.Cols.Count - 1);
                // Head ids go through Convert.ToInt16, so they must fit in a short.
                c.FillCurrentConditions(this.c1FlexGrid1, currentPage, Convert.ToInt16(c1FlexGrid2[c1FlexGrid2.RowSel, "Id"]), true);
                if (c1FlexGrid2.Cols.Count > 0)
                {
                    this.toolStripButton5.Enabled = true;
                    this.toolStripButton4.Enabled = true;
                    // Paste stays off in single-object mode and when the page has no control
                    // names, as in Conditions_Load.
                    if (dashObjectId == null || dashObjectId.Length == 0)
                    {
                        if (currentPage.ControlNames.Count == 0)
                            this.toolStripButton6.Enabled = false;
                        else
                            this.toolStripButton6.Enabled = true;
                    }
                    else
                     this.toolStripButton6.Enabled = false;
                }
            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Delete removes the head through Conditions.DeleteConditions by head id and empties the
        /// lower grid down to its header. It then drops the grid row, so the remaining rows still
        /// follow the list order.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Conditions.isEmptyCell(c1FlexGrid2[c1FlexGrid2.RowSel, "Id"]))
                {
                    Conditions.DeleteConditions(currentPage, Convert.ToInt16(c1FlexGrid2[c1FlexGrid2.RowSel, "Id"]), Conditions.deleteBy.hId);

                    this.c1FlexGrid1.Rows.RemoveRange(1, this.c1FlexGrid1.Rows.Count - 1);
                    c1FlexGrid2.RemoveItem(c1FlexGrid2.RowSel);
                    // RowSel below 1 after the removal means no data row is selected any more, so
                    // every action that needs a selected head is switched off.
                    if (c1FlexGrid2.RowSel < 1)
                    {
                        this.toolStripButton4.Enabled = false;
                        this.toolStripButton5.Enabled = false;
                        this.toolStripButton1.Enabled = false;
                        this.toolStripButton2.Enabled = false;
                        this.toolStripButton6.Enabled = false;
                        return;
                    }
                    // The selection the grid moves to after RemoveItem decides which head is shown
                    // below.
                    c.FillCurrentConditions(this.c1FlexGrid1, currentPage, Convert.ToInt16(c1FlexGrid2[c1FlexGrid2.RowSel, "Id"]), true);
                }
            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Edit sends the selected head's Id to the dialog, or 0 when the Id cell is empty. It then
        /// rebuilds the upper grid and selects the returned Id.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            try
            {
                int index = 0;
                if (!Conditions.isEmptyCell(c1FlexGrid2[c1FlexGrid2.RowSel, "Id"]))
                    index = Convert.ToInt16(c1FlexGrid2[c1FlexGrid2.RowSel, "Id"]);
                FrmControlConditions f = new FrmControlConditions(currentPage, dashObjectId);
                f.Id = index;
                f.ShowInTaskbar = false;
                f.ShowDialog(this);
                index = f.Id;
                if (c1FlexGrid2.RowSel < 1) return;
                this.fillConditionHeads();
                c1FlexGrid2.Focus();
                if (index != 0)
                {
                    c1FlexGrid2.RowSel = c1FlexGrid2.FindRow(index, 1, 1, false);
                }
                // Rows.Count 1 means only the header is left, so the lower grid and its caption
                // are cleared instead.
                if (c1FlexGrid2.Rows.Count > 1)
                {
                    c1FlexGrid2.Select(c1FlexGrid2.RowSel, 0, c1FlexGrid2.RowSel, c1FlexGrid2.Cols.Count - 1);
                    c.FillCurrentConditions(this.c1FlexGrid1, currentPage, Convert.ToInt16(c1FlexGrid2[c1FlexGrid2.RowSel, "Id"]), true);
                    this.toolStripButton5.Enabled = true;
                    this.toolStripButton4.Enabled = true;
                    if (dashObjectId == null || dashObjectId.Length == 0)
                        this.toolStripButton6.Enabled = true;
                    else
                        this.toolStripButton6.Enabled = false;
                }
                else
                    c1FlexGrid1Clear();
            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Paste clones the selected head right below itself, with the same property, an empty
        /// control name and a new id from Functions.GetNextConditionHeadIndex. It also copies each
        /// of the head's conditions to the new id. The user then picks a name in the ControlName
        /// combo; a clone left unnamed is offered for deletion on close.
        /// </summary>
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            try
            {
                if (c1FlexGrid2.RowSel < 0) return;
                if (!Conditions.isEmptyCell(c1FlexGrid2[c1FlexGrid2.RowSel, "Id"]))
                {
                    ConditionHead conditionHeadSelected;
                    ConditionHead conditionHeadNew = new ConditionHead();
                    // The head is found by the Id in the selected row, not by row position.
                    conditionHeadSelected = currentPage.ConditionHeads.Where(x => x.Hid == Convert.ToInt16(c1FlexGrid2[c1FlexGrid2.RowSel, "Id"])).FirstOrDefault();
                    if (conditionHeadSelected.Hid != 0)
                    {
                        conditionHeadNew.ControlName = "";
                        conditionHeadNew.ControlProperty = conditionHeadSelected.ControlProperty;
                        conditionHeadNew.Hid = Functions.GetNextConditionHeadIndex(currentPage);
                        // Inserting after the source in both the list and the grid keeps them
                        // aligned. With heads [A, B] and row 1 (A) selected, the list becomes [A,
                        // clone, B] and the clone lands on row 2.
                        currentPage.ConditionHeads.Insert(currentPage.ConditionHeads.IndexOf(conditionHeadSelected) + 1, conditionHeadNew);
                        this.c1FlexGrid2.Rows.Insert(this.c1FlexGrid2.RowSel + 1);
                        this.c1FlexGrid2[this.c1FlexGrid2.RowSel + 1, "ControlName"] = "";
                        this.c1FlexGrid2[this.c1FlexGrid2.RowSel + 1, "ControlProperty"] = conditionHeadNew.ControlProperty;
                        this.c1FlexGrid2[this.c1FlexGrid2.RowSel + 1, "Id"] = conditionHeadNew.Hid;
                    }
                    // ToList snapshots the source's conditions because the loop adds to the same
                    // Conditions list it filters. Cid, parameter, sign, values, AndOr and GroupId
                    // are copied as they are; ControlName is blanked and Hid points to the clone.
                    foreach (Condition currentCondition in currentPage.Conditions.Where(x => x.Hid == conditionHeadSelected.Hid).ToList())
                    {
                        Condition conditionNew = new Condition();
                        conditionNew.Cid = currentCondition.Cid;
                        conditionNew.ControlName = "";
                        conditionNew.ParamNumber = currentCondition.ParamNumber;
                        conditionNew.Sign = currentCondition.Sign;
                        conditionNew.ParamValue = currentCondition.ParamValue;
                        conditionNew.ControlProperty = currentCondition.ControlProperty;
                        conditionNew.PropValue = currentCondition.PropValue;
                        conditionNew.AndOr = currentCondition.AndOr;
                        conditionNew.GroupId = currentCondition.GroupId;
                        conditionNew.Hid = conditionHeadNew.Hid;
                        currentPage.Conditions.Add(conditionNew);
                    }
                    // Selects the clone's whole row.
                    c1FlexGrid2.Select(c1FlexGrid2.RowSel + 1, 0, c1FlexGrid2.RowSel + 1, c1FlexGrid2.Cols.Count - 1);

                }
            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Paints each cell of column 6 that holds a Color with that colour as both text and
        /// background, so the cell shows as a plain swatch. The shared hStyle is recoloured for
        /// each such cell and handed back through e.Style.
        /// </summary>
        private void C1FlexGrid1_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            try
            {
                if (!Conditions.isEmptyCell(c1FlexGrid1[e.Row, e.Col]) && e.Col == 6 && c1FlexGrid1[e.Row, e.Col].GetType() == typeof(Color))
                {
                    this.hStyle.ForeColor = (Color)c1FlexGrid1[e.Row, e.Col];
                    this.hStyle.BackColor = (Color)c1FlexGrid1[e.Row, e.Col];
                    e.Style = this.hStyle;
                }
            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Runs whenever the selected cell moves. It sets the lower panel caption to the row's
        /// control name, using a single space when the name is empty or the cell is null. It then
        /// reloads the lower grid for the row's Id and refreshes Up and Down.
        /// </summary>
        private void c1FlexGrid2_RowColChange(object sender, EventArgs e)
        {
            try
            {
                if (c1FlexGrid2.RowSel < 0) return;
                if (c1FlexGrid2[c1FlexGrid2.RowSel, "ControlName"] != null)
                {
                    this.c1SplitterPanel4.Text = c1FlexGrid2[c1FlexGrid2.RowSel, "ControlName"].ToString().Length == 0 ? " " : c1FlexGrid2[c1FlexGrid2.RowSel, "ControlName"].ToString();
                    this.c1FlexGrid1.Rows.RemoveRange(1, this.c1FlexGrid1.Rows.Count - 1);
                    c.FillCurrentConditions(this.c1FlexGrid1, currentPage, Convert.ToInt16(c1FlexGrid2[c1FlexGrid2.RowSel, "Id"]), true);
                    this.setUpDownEnabled();
                }
                else
                    this.c1SplitterPanel4.Text = " ";
            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// A double-click on a data row outside column 2 opens the same dialog as Edit and
        /// refreshes the grids the same way.
        /// </summary>
        private void c1FlexGrid2_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Row 0 is the header, so double-clicks there are ignored.
                if (c1FlexGrid2.RowSel < 1) return;
                if (c1FlexGrid2.ColSel != 2)
                {
                    int index = 0;
                    if (!Conditions.isEmptyCell(c1FlexGrid2[c1FlexGrid2.RowSel, "Id"]))
                        index = Convert.ToInt16(c1FlexGrid2[c1FlexGrid2.RowSel, "Id"]);
                    FrmControlConditions f = new FrmControlConditions(currentPage, dashObjectId);
                    f.Id = index;
                    f.ShowInTaskbar = false;
                    f.ShowDialog(this);
                    index = f.Id;
                    this.fillConditionHeads();
                    c1FlexGrid2.Focus();
                    if (index != 0)
                    {
                        c1FlexGrid2.RowSel = c1FlexGrid2.FindRow(index, 1, 1, false);
                    }
                    if (c1FlexGrid2.Rows.Count > 1)
                    {
                        c1FlexGrid2.Select(c1FlexGrid2.RowSel, 0, c1FlexGrid2.RowSel, c1FlexGrid2.Cols.Count - 1);
                        c.FillCurrentConditions(this.c1FlexGrid1, currentPage, Convert.ToInt16(c1FlexGrid2[c1FlexGrid2.RowSel, "Id"]), true);
                        this.toolStripButton5.Enabled = true;
                        this.toolStripButton4.Enabled = true;
                        if (dashObjectId == null || dashObjectId.Length == 0)
                            this.toolStripButton6.Enabled = true;
                        else
                            this.toolStripButton6.Enabled = false;
                    }
                    else 
                        c1FlexGrid1Clear();
                }
            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Leaves only the header row in the lower grid and blanks the panel caption; used when the
        /// upper grid has no data rows left.
        /// </summary>
        private void c1FlexGrid1Clear()
        {
            this.c1SplitterPanel4.Text = "";
           c1FlexGrid1.Rows.Count = 1;
        }

        /// <summary>
        /// Finishes a row drag started in c1FlexGrid2_BeforeMouseDown. The source sr is the
        /// selected row, and the target r2 is the row under the drop point. The source row is
        /// removed, a blank row is inserted at the target and the dragged text is pasted back
        /// through Clip, while updateConditionHead makes the same move in the page list.
        /// </summary>
        private void c1FlexGrid2_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                C1FlexGrid c1flex = (C1FlexGrid)sender;
                Point p = c1flex.PointToClient(new Point(e.X, e.Y));
                HitTestInfo info = c1flex.HitTest(p.X, p.Y);
                int r2 = info.Row;
                int sr = c1flex.RowSel;
                // A drop below the last row (hit row -1) becomes an append, and a drop on the
                // header becomes row 1.
                if (r2 < 0)
                {
                    r2 = c1flex.Rows.Count;
                }
                if (r2 < 1) r2 = 1;
                c1flex.Rows.Remove(sr);
                // After the removal Rows.Count is one less, so a target past the end goes in at r2
                // - 1, the new last row. With 4 data rows (Count 5), dragging row 2 to empty space
                // gives r2 = 5, Count 4, and the row ends on row 4.
                if (r2 > c1flex.Rows.Count)
                {
                    updateConditionHead(sr, r2 - 1);
                    c1flex.Rows.Insert(r2 - 1);
                    c1flex.Select(r2 - 1, 0, r2 - 1, c1flex.Cols.Count - 1, false);
                    // Clip on a full-row selection spreads the dragged tab-separated text across
                    // the new row's cells.
                    c1flex.Clip = Convert.ToString(e.Data.GetData(typeof(string)));
                    // The row was still empty when the selection moved onto it, so the lower grid,
                    // caption and Up/Down are refreshed now that it holds the rule.
                    c1FlexGrid2_RowColChange(c1flex, EventArgs.Empty);
                }
                else
                {
                    // Dragging row 2 onto row 4 gives r2 = 4, which is not above the new Count 4,
                    // so it lands on row 4. Dragging row 4 onto row 1 reinserts it at 1 and moves
                    // list item 3 to index 0.
                    updateConditionHead(sr, r2);
                    c1flex.Rows.Insert(r2);
                    string sss = Convert.ToString(e.Data.GetData(typeof(string)));
                    c1flex.Select(r2, 0, r2, c1flex.Cols.Count - 1, false);
                    c1flex.Clip = sss;
                    c.FillCurrentConditions(this.c1FlexGrid1, currentPage, Convert.ToInt16(c1FlexGrid2[c1FlexGrid2.RowSel, "Id"]), true);
                    this.c1SplitterPanel4.Text = c1FlexGrid2[c1FlexGrid2.RowSel, "ControlName"].ToString().Length == 0 ? " " : c1FlexGrid2[c1FlexGrid2.RowSel, "ControlName"].ToString();
                    setUpDownEnabled();
                }
            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Accepts a drop as Copy only when the data carries a string, which is what
        /// BeforeMouseDown hands to DoDragDrop.
        /// </summary>
        private void c1FlexGrid2_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(typeof(string)))
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Runs before the grid handles a mouse press. A press on column 0 of a data row selects
        /// that whole row, and a left press on a row with an Id starts a drag of its Clip text. A
        /// press on the ControlName column loads the combo list that fits the row's property.
        /// </summary>
        private void c1FlexGrid2_BeforeMouseDown(object sender, BeforeMouseDownEventArgs e)
        {
            try
            {
                int row = c1FlexGrid2.HitTest(e.X, e.Y).Row;
                int col = c1FlexGrid2.HitTest(e.X, e.Y).Column;
                // -1 is outside any row and 0 is the header.
                if (row == -1 || row == 0) return;
                c1FlexGrid2.SelectionMode = SelectionModeEnum.Row;
                if (col == 0 && row > 0)
                {
                    c1FlexGrid2.Select(row, 0, row, c1FlexGrid2.Cols.Count - 1, false);
                    if (!Conditions.isEmptyCell(c1FlexGrid2[row, "Id"]) && e.Button == MouseButtons.Left) c1FlexGrid2.DoDragDrop(c1FlexGrid2.Clip, DragDropEffects.Copy);
                    return;
                }
                // The dictionary stays empty in single-object mode, so renaming is never set up
                // there.
                if (cmbControlName.Count == 0) return;
                // Column 3 holds the row's property name, which is used as the dictionary key.
                // Only keys added by createCmbControlNameStr exist, and a missing key throws into
                // the catch below.
                if (col == ((C1.Win.C1FlexGrid.RowCol)this.c1FlexGrid2.Cols["ControlName"]).Index)
                {
                    ((C1.Win.C1FlexGrid.RowCol)this.c1FlexGrid2.Cols["ControlName"]).ComboList = cmbControlName[c1FlexGrid2[row, 3].ToString()];
                    ((C1.Win.C1FlexGrid.RowCol)this.c1FlexGrid2.Cols["ControlName"]).AllowEditing = true;
                }
            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Checks a new control name before the grid commits it. If another head already has the
        /// same name and property, a localised message is shown with xxx and yyy replaced by the
        /// name and property; the old value is restored and the edit cancelled. Otherwise the head
        /// found by the row's Id takes the new name, and Conditions.Save is called with the lower
        /// grid, the head, the name and the property.
        /// </summary>
        private void c1FlexGrid2_ValidateEdit(object sender, ValidateEditEventArgs e)
        {
            try
            {
                if (c1FlexGrid2.Cols[e.Col].Name == "ControlName")
                {
                    // Any exception inside this block, such as a null cell value, is dropped
                    // without a message.
                    try
                    {
                        // Kept in the field so c1FlexGrid2_AfterEdit can compare against it.
                        newvalue = this.c1FlexGrid2.Editor.Text;
                        string oldValue = c1FlexGrid2[e.Row, e.Col].ToString();
                        if (newvalue != oldValue)
                        {
                            // Only exactly one match is refused. Renaming a Visible row to Lamp1
                            // while one other Visible head is named Lamp1 gives a count of 1.
                            if (currentPage.ConditionHeads.Where(x => x.ControlName == newvalue && x.ControlProperty == c1FlexGrid2[e.Row, 3].ToString()).ToList().Count ==1)
                            {
                                MessageBox.Show(Global.sLanguage[1755].Replace("xxx",newvalue).Replace("yyy", c1FlexGrid2[e.Row, 3].ToString()), Global.sLanguage[138], MessageBoxButtons.OK, MessageBoxIcon.Information);

                                c1FlexGrid2.Editor.Text = oldValue;
                                c1FlexGrid2[e.Row, e.Col] = oldValue;
                                c1SplitterPanel4.Text = oldValue.ToString();
                                e.Cancel = true;
                            }
                            else
                            {
                                ConditionHead conditionHead = currentPage.ConditionHeads.Where(x => x.Hid == Convert.ToInt16(c1FlexGrid2[c1FlexGrid2.RowSel, "Id"])).FirstOrDefault();
                                conditionHead.ControlName = newvalue;
                                c1SplitterPanel4.Text = newvalue.ToString();
                                Conditions.Save(this.c1FlexGrid1, currentPage, conditionHead, newvalue, c1FlexGrid2[e.Row, 3].ToString());
                            }
                        }

                    }
                    catch
                    { }
                }
            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// After an edit, rewrites the cell with the editor's text, or "" when there is no editor,
        /// whenever the cell does not already equal the newvalue captured in ValidateEdit.
        /// </summary>
        private void c1FlexGrid2_AfterEdit(object sender, RowColEventArgs e)
        {
            try
            {
                if (c1FlexGrid2[e.Row, e.Col].ToString() != newvalue)
                {
                    c1FlexGrid2[e.Row, e.Col] = this.c1FlexGrid2.Editor == null ? "" : this.c1FlexGrid2.Editor.Text;
                }

            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Sets both grids up and loads them for the chosen mode. The lower grid gets 11 columns,
        /// owner drawing for the colour cells and no editing. The upper grid selects whole rows and
        /// keeps its highlight when it loses focus.
        /// </summary>
        private void initFlexGrid()
        {
            try
            {
                this.c1FlexGrid1.Rows.Count = 1;
                this.c1FlexGrid1.Cols.Count = 11;
                this.c1FlexGrid1.DrawMode = DrawModeEnum.OwnerDraw;
                this.c1FlexGrid1.SelectionMode = SelectionModeEnum.Default;
                this.c1FlexGrid1.HighLight = HighLightEnum.Never;
                this.c1FlexGrid1.VisualStyle = VisualStyle.Custom;
                this.c1FlexGrid1.AllowMerging = AllowMergingEnum.Custom;
                this.c1FlexGrid1.AllowEditing = false;

                this.c1FlexGrid2.Rows.Count = 1;
                this.c1FlexGrid2.SelectionMode = SelectionModeEnum.Row;
                this.c1FlexGrid2.HighLight = HighLightEnum.Always;
                this.c1FlexGrid2.VisualStyle = VisualStyle.Custom;
                this.currentPage.ControlNames.ToList().Sort();
                // All-heads mode builds the combo lists and allows ControlName editing. It shows
                // the first head's conditions and name and lists every head.
                if (dashObjectId == null || dashObjectId.Length == 0)
                {
                    createCmbControlNameStr();
                    ((C1.Win.C1FlexGrid.RowCol)this.c1FlexGrid2.Cols["ControlName"]).AllowEditing = true;
                    if (currentPage.ConditionHeads.Count >= 1)
                    {
                        // The lower grid is filled for ConditionHeads[0], the same head
                        // fillConditionHeads puts on row 1.
                        c.FillCurrentConditions(this.c1FlexGrid1, this.currentPage, this.currentPage.ConditionHeads[0].Hid, true);
                        this.c1FlexGrid2.Select(this.c1FlexGrid2.RowSel, 0, this.c1FlexGrid2.RowSel, this.c1FlexGrid2.Cols.Count - 1);
                        if (currentPage.ConditionHeads.Count > 0)
                            this.c1FlexGrid2.Rows.Count = currentPage.ConditionHeads.Count + 1;
                        this.c1SplitterPanel4.Text = currentPage.ConditionHeads[0].ControlName.ToString();
                    }
                    if (currentPage.ConditionHeads.Count > 0)
                        this.c1FlexGrid2.Rows.Count = currentPage.ConditionHeads.Count + 1;
                    this.fillConditionHeads();
                    this.setUpDownEnabled();
                    // SetLanguageText later keeps everything from the first space of this caption.
                    this.Text = Global.sLanguage[1622] + " " + this.currentPage.ControlName;
                }
                else
                {
                    // Single-object mode lists only heads whose ControlName equals the object's
                    // name. Renaming is off, and Paste is switched off whatever the list holds.
                    DashObject CurrentDashObject = Functions.GetDashObjectbyId(dashObjectId, currentPage);
                    ((C1.Win.C1FlexGrid.RowCol)this.c1FlexGrid2.Cols["ControlName"]).AllowEditing = false;
                    List<ConditionHead> condHdlist = currentPage.ConditionHeads.Where(x => x.ControlName == CurrentDashObject.ControlName).ToList();
                    // With no matching head, Edit, Delete and Paste have nothing to act on.
                    if (condHdlist.Count >= 1)
                    {
                        this.c1SplitterPanel4.Text = CurrentDashObject.ControlName;
                        c.FillCurrentConditions(this.c1FlexGrid1, this.currentPage, condHdlist[0].Hid, true);
                        this.c1FlexGrid2.Select(this.c1FlexGrid2.RowSel, 0, this.c1FlexGrid2.RowSel, this.c1FlexGrid2.Cols.Count - 1);
                        if (currentPage.ConditionHeads.Count > 0)
                            this.c1FlexGrid2.Rows.Count = condHdlist.Count + 1;
                    }
                    else
                    {
                        this.toolStripButton5.Enabled = false;
                        this.toolStripButton4.Enabled = false;
                        this.toolStripButton6.Enabled = false;
                    }
                    this.fillConditionHeads();
                    this.setUpDownEnabled();
                    this.toolStripButton6.Enabled = false;
                    this.Text = Global.sLanguage[1622] + " " + CurrentDashObject.ControlName;
                }
                // hStyle is created after the grids are filled; C1FlexGrid1_OwnerDrawCell needs it
                // when the lower grid paints.
                this.hStyle = this.c1FlexGrid1.Styles.Add("mystyle");
                this.hStyle.BackColor = System.Drawing.SystemColors.Window;
                this.hStyle.ForeColor = System.Drawing.SystemColors.ControlText;
                this.c1FlexGrid2.Focus();

            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Rebuilds the upper grid from the page, taking only heads that match the object's
        /// ControlName in single-object mode. Head i goes on row i + 1 with its name, property and
        /// Hid, and the current row moves to row 1. With no heads, Edit, Delete and Paste are
        /// switched off; switching them back on is left to the callers.
        /// </summary>
        private void fillConditionHeads()
        {
            try 
            {
                int index = 1;
                List<ConditionHead> cdHeads = currentPage.ConditionHeads.ToList();
                if (dashObjectId != null && dashObjectId.Length != 0)
                {
                    DashObject CurrentDashObject = Functions.GetDashObjectbyId(dashObjectId, currentPage);
                    cdHeads = currentPage.ConditionHeads.Where (x => x.ControlName == CurrentDashObject.ControlName).ToList();
                }
                // Setting the count first drops rows left over from a longer previous list, so no
                // stale rows remain below the new ones.
                c1FlexGrid2.Rows.Count = cdHeads.Count + 1;
                foreach (var ch in cdHeads)
                {
                    this.c1FlexGrid2[index, "ControlName"] = ch.ControlName;
                    this.c1FlexGrid2[index, "ControlProperty"] = ch.ControlProperty;
                    this.c1FlexGrid2[index, "Id"] = ch.Hid;
                    index++;
                }
                if (cdHeads.Count > 0) 
                    c1FlexGrid2.Row = 1;
                else
                {
                    this.toolStripButton5.Enabled = false;
                    this.toolStripButton4.Enabled = false;
                    this.toolStripButton6.Enabled = false;
                }
            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Sets Up and Down from the selected row. With Rows.Count 5, row 1 gives Up off and Down
        /// on, row 4 gives Up on and Down off, and rows 2 and 3 give both on. A single data row
        /// (Count 2) gives both off. RowSel 0 or -1 matches no case and leaves the buttons as they
        /// were.
        /// </summary>
        private void setUpDownEnabled()
        {
            try
            {
                if (c1FlexGrid2.RowSel == 1 && c1FlexGrid2.Rows.Count > 2)
                {
                    this.toolStripButton1.Enabled = false;
                    this.toolStripButton2.Enabled = true;
                }
                if (c1FlexGrid2.RowSel == c1FlexGrid2.Rows.Count - 1 && c1FlexGrid2.Rows.Count > 2)
                {
                    this.toolStripButton1.Enabled = true;
                    this.toolStripButton2.Enabled = false;
                }
                if (c1FlexGrid2.RowSel > 1 && c1FlexGrid2.RowSel < c1FlexGrid2.Rows.Count - 1)
                {
                    this.toolStripButton1.Enabled = true;
                    this.toolStripButton2.Enabled = true;
                }
                if (c1FlexGrid2.RowSel == 1 && c1FlexGrid2.Rows.Count == 2)
                {
                    this.toolStripButton1.Enabled = false;
                    this.toolStripButton2.Enabled = false;
                }

            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Grid row r shows ConditionHeads[r - 1] because row 0 is the header, so this repeats a
        /// grid row move in the page list. Moving row 3 to row 1 takes item 2 out and reinserts it
        /// at index 0. In single-control mode the rows are that control's heads only: they are
        /// moved among themselves and put back in the page list slots they held.
        /// </summary>
        private void updateConditionHead(int oldindex, int newindex)
        {
            try
            {
                // name stays null in all-heads mode; otherwise it is the object's ControlName,
                // which filters the rows.
                string name = dashObjectId == null || dashObjectId.Length == 0 ? null : Functions.GetDashObjectbyId(dashObjectId, currentPage).ControlName;
                // In all-heads mode heads is the page list itself and is changed directly. In
                // single-object mode it is a filtered copy.
                IList<ConditionHead> heads = name == null ? currentPage.ConditionHeads : (IList<ConditionHead>)currentPage.ConditionHeads.Where(x => x.ControlName == name).ToList();
                ConditionHead ch = heads[oldindex - 1];
                heads.RemoveAt(oldindex - 1);
                heads.Insert(newindex - 1, ch);
                // Writes the reordered copy back, in order, into the slots that hold the object's
                // heads, and name == null ends the loop at once. Example: page [X1(A), Y(B),
                // X2(A)] for object A, moving row 2 to row 1, gives heads [X2, X1] and the page
                // [X2, Y, X1].
                for (int i = 0, k = 0; name != null && i < currentPage.ConditionHeads.Count; i++)
                    if (currentPage.ConditionHeads[i].ControlName == name) currentPage.ConditionHeads[i] = heads[k++];
            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Builds, per ConditionProperties value, the "|"-joined sorted list of page control names
        /// that the ControlName combo offers. Visible lists every control, Flashing and Activate
        /// share the BulbImage controls, and Enabled and BackColor list the control types checked
        /// below. Dictionary.Add throws on a repeated key, so this may run only once per form.
        /// </summary>
        private void createCmbControlNameStr()
        {
            try
            {
                List<string> tmp = currentPage.ControlNames.ToList();
                tmp.Sort();
                foreach (ConditionProperties p in Enum.GetValues(typeof(ConditionProperties)))
                {
                    if (p == ConditionProperties.Visible)
                    {
                        // Visible starts with the page's own ControlName, and the other lists
                        // start with "|". For page P with controls B and A, where only A is a
                        // BulbImage, Visible gets "P|A|B" and Flashing "|A".
                        cmbControlNameStr = currentPage.ControlName;
                        foreach (string str in tmp)
                            cmbControlNameStr += "|" + str;
                        cmbControlName.Add(ConditionProperties.Visible.ToString(), cmbControlNameStr);
                    }
                    else if (p == ConditionProperties.Flashing)
                    {
                        cmbControlNameStr = "";
                        foreach (string str in tmp)
                        {
                            DashObject dObj = Functions.GetDashObjectbyName(str, currentPage);
                            if (dObj != null && dObj.GetType() == typeof(BulbImage))
                                cmbControlNameStr += "|" + str;
                        }
                        cmbControlName.Add(ConditionProperties.Flashing.ToString(), cmbControlNameStr);
                        // Activate has no branch of its own here and takes the Flashing list.
                        cmbControlName.Add(ConditionProperties.Activate.ToString(), cmbControlNameStr);
                    }
                    else if (p == ConditionProperties.Enabled)
                    {
                        cmbControlNameStr = "";
                        foreach (string str in tmp)
                        {
                            DashObject dObj = Functions.GetDashObjectbyName(str, currentPage);
                            // Names that resolve to no dashboard object are skipped. The type
                            // checks compare exact types, so subclasses of these types are not
                            // listed.
                            if (dObj != null)
                            {
                                if (dObj.GetType() == typeof(OnOff) || dObj.GetType() == typeof(Checkbox) ||
                                    dObj.GetType() == typeof(Dashboard.FlowLayoutPanel) || dObj.GetType() == typeof (Dashboard.Button) ||
                                    dObj.GetType() == typeof (Listbox) || dObj.GetType() == typeof (Combobox) || dObj.GetType() == typeof(Dashboard.Label) || dObj.GetType() == typeof(Textbox) ||
                                    dObj.GetType() == typeof(Dashboard.NumericUpDown) || dObj.GetType() == typeof(LNLcontainer) || dObj.GetType() == typeof(LTLcontainer)
                                    )
                                    cmbControlNameStr += "|" + str;
                            }
                        }
                        cmbControlName.Add(ConditionProperties.Enabled.ToString(), cmbControlNameStr);
                    }
                    else if (p == ConditionProperties.BackColor)
                    {
                        cmbControlNameStr = "";
                        foreach (string str in tmp)
                        {
                            DashObject dObj = Functions.GetDashObjectbyName(str, currentPage);
                            if (dObj != null)
                            {
                                if (dObj.GetType() == typeof(Dashboard.Label) || dObj.GetType() == typeof(Textbox) || dObj.GetType() == typeof(Dashboard.NumericUpDown) ||
                                    dObj.GetType() == typeof(LNLcontainer) || dObj.GetType() == typeof(LTLcontainer))
                                    cmbControlNameStr += "|" + str;
                            }
                        }
                        cmbControlName.Add(ConditionProperties.BackColor.ToString(), cmbControlNameStr);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
            }
         }

        /// <summary>
        /// Looks in the lower grid, from rowInd down, for a row whose column 1 contains chNumber
        /// (case-insensitive, partial match, no wrap) and whose ParamNumber, ControlProperty and
        /// PropValue equal the given strings. A row that matches only on column 1 restarts the
        /// search at the next row: a hit on row 3 with another ParamNumber searches again from row
        /// 4. It returns -1 when nothing more is found or any step throws.
        /// </summary>
        private int findRowInd(string conditionProperty, string pNumber, string chNumber, string PropValue, int rowInd)
        {
            try
            {
                int f = c1FlexGrid1.FindRow(chNumber, rowInd, 1, false, false, false);
                if (f == -1)
                {
                    return -1;
                }
                if (c1FlexGrid1[f, "ParamNumber"].ToString() == pNumber &&
                    c1FlexGrid1[f, "ControlProperty"].ToString() == conditionProperty
                    && c1FlexGrid1[f, "PropValue"].ToString() == PropValue)
                {
                    return f;
                }
                else
                    return findRowInd(conditionProperty, pNumber, chNumber, PropValue, f + 1);
            }
            catch
            { return -1; }
        }

        /// <summary>
        /// Maps a parameter number to a ParamTypes name, using the first matching entry in
        /// Global.MainParameters.ParameterCollection. The flags are tried in the order bBit, bText,
        /// bHexValue, so a bit parameter is Boolean even with other flags set, and one with none
        /// set is Decimal. An unknown number gives an empty string, and so does an exception, after
        /// its message is shown.
        /// </summary>
        private string getParameterType(int currentParam)
        {
            try
            {
                Parameter parameter = Global.MainParameters.ParameterCollection.Where(x => x.lNumber == currentParam).FirstOrDefault();
                if (parameter != null)
                {
                    if (parameter.bBit) return WinDashboard.Dashboard.Enums.ParamTypes.Boolean.ToString();
                    if (parameter.bText) return WinDashboard.Dashboard.Enums.ParamTypes.String.ToString();
                    if (parameter.bHexValue) return WinDashboard.Dashboard.Enums.ParamTypes.Hex.ToString();
                    return WinDashboard.Dashboard.Enums.ParamTypes.Decimal.ToString();
                }
                else return string.Empty;
            }
            catch(System.Exception ex)
            {
                Dashboard.Global.ErrorMessageBox(ex);
                return "";
            }
        }

        /// <summary>
        /// Every key event of the upper grid and its cell editor is marked handled. Ctrl+Q still
        /// reaches Conditions_KeyDown because the form previews keys.
        /// </summary>
        private void c1FlexGrid2_KeyDownEdit(object sender, KeyEditEventArgs e)
        {
            e.Handled = true;
        }

        private void c1FlexGrid2_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }

        private void c1FlexGrid2_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void c1FlexGrid2_KeyUpEdit(object sender, KeyEditEventArgs e)
        {
            e.Handled = true;
        }

        private void c1FlexGrid2_KeyPressEdit(object sender, KeyPressEditEventArgs e)
        {
            e.Handled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a split container with the toolbar and upper grid on top and the
        /// lower grid below. Toolbar items come in the order Add, PasteFrom, Edit, Delete, Up,
        /// Down, with Up and Down hidden. Column layouts come from the form's resources. The lower
        /// grid is disabled, and the form has KeyPreview set and a fixed border.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConditions));
            this.c1SplitContainer1 = new C1.Win.C1SplitContainer.C1SplitContainer();
            this.c1SplitterPanel2 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            this.c1FlexGrid2 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.c1SplitterPanel4 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
            ((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer1)).BeginInit();
            this.c1SplitContainer1.SuspendLayout();
            this.c1SplitterPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.c1SplitterPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.SuspendLayout();
            // 
            // c1SplitContainer1
            // 
            this.c1SplitContainer1.AutoSizeElement = C1.Framework.AutoSizeElement.Both;
            this.c1SplitContainer1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.c1SplitContainer1.CollapsingCueColor = System.Drawing.Color.FromArgb(133, 133, 150);
            this.c1SplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1SplitContainer1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.c1SplitContainer1.Location = new System.Drawing.Point(3, 3);
            this.c1SplitContainer1.Name = "c1SplitContainer1";
            this.c1SplitContainer1.Panels.Add(this.c1SplitterPanel2);
            this.c1SplitContainer1.Panels.Add(this.c1SplitterPanel4);
            this.c1SplitContainer1.Size = new System.Drawing.Size(547, 517);
            this.c1SplitContainer1.TabIndex = 9;
            // 
            // c1SplitterPanel2
            // 
            this.c1SplitterPanel2.Controls.Add(this.c1FlexGrid2);
            this.c1SplitterPanel2.Controls.Add(this.toolStrip1);
            this.c1SplitterPanel2.Height = 256;
            this.c1SplitterPanel2.Location = new System.Drawing.Point(0, 0);
            this.c1SplitterPanel2.Name = "c1SplitterPanel2";
            this.c1SplitterPanel2.Padding = new System.Windows.Forms.Padding(3);
            this.c1SplitterPanel2.Size = new System.Drawing.Size(547, 256);
            this.c1SplitterPanel2.SizeRatio = 49.891D;
            this.c1SplitterPanel2.TabIndex = 1;
            // 
            // c1FlexGrid2
            // 
            this.c1FlexGrid2.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.c1FlexGrid2.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.c1FlexGrid2.ColumnInfo = resources.GetString("c1FlexGrid2.ColumnInfo");
            this.c1FlexGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1FlexGrid2.DropMode = C1.Win.C1FlexGrid.DropModeEnum.Manual;
            this.c1FlexGrid2.ExtendLastCol = true;
            this.c1FlexGrid2.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.c1FlexGrid2.Location = new System.Drawing.Point(3, 28);
            this.c1FlexGrid2.Name = "c1FlexGrid2";
            this.c1FlexGrid2.Rows.Count = 5;
            this.c1FlexGrid2.Rows.DefaultSize = 19;
            this.c1FlexGrid2.Size = new System.Drawing.Size(541, 225);
            this.c1FlexGrid2.TabIndex = 0;
            this.c1FlexGrid2.BeforeMouseDown += new C1.Win.C1FlexGrid.BeforeMouseDownEventHandler(this.c1FlexGrid2_BeforeMouseDown);
            this.c1FlexGrid2.RowColChange += new System.EventHandler(this.c1FlexGrid2_RowColChange);
            this.c1FlexGrid2.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid2_AfterEdit);
            this.c1FlexGrid2.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.c1FlexGrid2_ValidateEdit);
            this.c1FlexGrid2.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.c1FlexGrid2_KeyDownEdit);
            this.c1FlexGrid2.KeyUpEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.c1FlexGrid2_KeyUpEdit);
            this.c1FlexGrid2.KeyPressEdit += new C1.Win.C1FlexGrid.KeyPressEditEventHandler(this.c1FlexGrid2_KeyPressEdit);
            this.c1FlexGrid2.DragDrop += new System.Windows.Forms.DragEventHandler(this.c1FlexGrid2_DragDrop);
            this.c1FlexGrid2.DragOver += new System.Windows.Forms.DragEventHandler(this.c1FlexGrid2_DragOver);
            this.c1FlexGrid2.DoubleClick += new System.EventHandler(this.c1FlexGrid2_DoubleClick);
            this.c1FlexGrid2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.c1FlexGrid2_KeyDown);
            this.c1FlexGrid2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.c1FlexGrid2_KeyPress);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton3,
            this.toolStripButton6,
            this.toolStripButton5,
            this.toolStripButton4,
            this.toolStripButton1,
            this.toolStripButton2});
            this.toolStrip1.Location = new System.Drawing.Point(3, 3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(541, 25);
            this.toolStrip1.TabIndex = 195;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(49, 22);
            this.toolStripButton3.Text = "Add";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton6.Image")));
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(83, 22);
            this.toolStripButton6.Tag = "";
            this.toolStripButton6.Text = "PasteFrom";
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton5.Image")));
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(47, 22);
            this.toolStripButton5.Text = "Edit";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(60, 22);
            this.toolStripButton4.Text = "Delete";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(42, 22);
            this.toolStripButton1.Text = "Up";
            this.toolStripButton1.Visible = false;
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(58, 22);
            this.toolStripButton2.Text = "Down";
            this.toolStripButton2.Visible = false;
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // c1SplitterPanel4
            // 
            this.c1SplitterPanel4.Controls.Add(this.c1FlexGrid1);
            this.c1SplitterPanel4.Height = 257;
            this.c1SplitterPanel4.Location = new System.Drawing.Point(0, 281);
            this.c1SplitterPanel4.Name = "c1SplitterPanel4";
            this.c1SplitterPanel4.Padding = new System.Windows.Forms.Padding(3);
            this.c1SplitterPanel4.Size = new System.Drawing.Size(547, 236);
            this.c1SplitterPanel4.TabIndex = 2;
            this.c1SplitterPanel4.Tag = "";
            this.c1SplitterPanel4.Text = "  ";
            // 
            // c1FlexGrid1
            // 
            this.c1FlexGrid1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.c1FlexGrid1.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.c1FlexGrid1.ColumnInfo = resources.GetString("c1FlexGrid1.ColumnInfo");
            this.c1FlexGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1FlexGrid1.DropMode = C1.Win.C1FlexGrid.DropModeEnum.Manual;
            this.c1FlexGrid1.Enabled = false;
            this.c1FlexGrid1.ExtendLastCol = true;
            this.c1FlexGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1FlexGrid1.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Never;
            this.c1FlexGrid1.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.c1FlexGrid1.Location = new System.Drawing.Point(3, 3);
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.Rows.Count = 6;
            this.c1FlexGrid1.Rows.DefaultSize = 19;
            this.c1FlexGrid1.ShowSortPosition = C1.Win.C1FlexGrid.ShowSortPositionEnum.None;
            this.c1FlexGrid1.Size = new System.Drawing.Size(541, 230);
            this.c1FlexGrid1.StyleInfo = resources.GetString("c1FlexGrid1.StyleInfo");
            this.c1FlexGrid1.TabIndex = 195;
            this.c1FlexGrid1.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Custom;
            this.c1FlexGrid1.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.C1FlexGrid1_OwnerDrawCell);
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Owner = this;
            // 
            // FrmConditions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(553, 523);
            this.Controls.Add(this.c1SplitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConditions";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Conditions";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Conditions_FormClosing);
            this.Load += new System.EventHandler(this.Conditions_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Conditions_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer1)).EndInit();
            this.c1SplitContainer1.ResumeLayout(false);
            this.c1SplitterPanel2.ResumeLayout(false);
            this.c1SplitterPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.c1SplitterPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
