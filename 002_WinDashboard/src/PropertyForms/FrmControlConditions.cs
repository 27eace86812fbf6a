/*
 * Edits the conditions of one control on a dashboard page in a grid. Each data row pairs a
 * parameter test (number, sign, value) with a control property and the value it gets. The grid
 * always ends with one blank row, and typing a parameter number into that row makes it a new
 * condition. AfterEdit routes each edited column to a set* helper that clamps, formats or
 * completes the row. Rows with equal property values can be chained with And/Or into groups, shown
 * as merged ranges tracked by a GroupId column and rebuilt after moves and deletions. The two
 * combos pick the control and property, which loads the stored rows for that pair; saving
 * validates the grid and hands it to Conditions.Save.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using HwParameters;
using WinDashboard.Dashboard;

namespace WinDashboard.PropertyForms
{
    public partial class FrmControlConditions : Form
    {
        private string cmbParentParamStr = string.Empty;
        /// <summary>
        /// Page whose ConditionHeads, Conditions and control names this form reads and writes. Only
        /// the internal constructor sets it, and Load, InitFlexGrid and the combo fillers
        /// dereference it.
        /// </summary>
        private Dashboard.Pages currentPage;
        private Condition tmpCondition = new Condition();
        /// <summary>
        /// Head of the condition set being edited. Load replaces it with the stored head matching
        /// Id, and loadCondition with the head found for the chosen control and property or a fresh
        /// one. save passes it to Conditions.Save, or deletes by its Hid.
        /// </summary>
        private ConditionHead tmpConditionHead = new ConditionHead();
        /// <summary>
        /// Unsaved-change flag. It enables OK after an edit and makes FormClosing ask whether to
        /// save. Paths that close on purpose clear it first, so the question is not asked twice.
        /// </summary>
        private bool isChanged;
        /// <summary>
        /// Set when an AndOr cell is about to be edited while it is still empty. AfterEdit only
        /// tries to form a group while it is set and then clears it, so changing an existing And to
        /// Or does not regroup.
        /// </summary>
        private bool isAndOrChanged;
        /// <summary>
        /// Raised by CellChanged for column 5. setControlProperty acts only while it is set, then
        /// clears it.
        /// </summary>
        private bool isPropertyChanged;
        /// <summary>
        /// Raised by CellChanged for column 2 and recomputed inside setParamNumber, which only
        /// updates the page parameters and the row while it is true.
        /// </summary>
        private bool isParamChanged;
        /// <summary>
        /// Instance used for FillCurrentConditions; the other Conditions calls in this form are
        /// static.
        /// </summary>
        Conditions conditions = new Conditions();
        /// <summary>
        /// Shared cell style that OwnerDrawCell recolours for each colour cell it paints. It is
        /// created once in InitFlexGrid.
        /// </summary>
        private C1.Win.C1FlexGrid.CellStyle hStyle;
        /// <summary>
        /// Id of the dashboard object the form was opened for. When it is set for a new head, Load
        /// fixes the control combo to that object's control name.
        /// </summary>
        private string DashObjectId;
        /// <summary>
        /// Control and property texts captured when the control dropdown opens.
        /// c1Combo1_TextChanged can then save the grid under the previous pair after the selection
        /// has changed.
        /// </summary>
        private string oldControlName;
        private string oldPropValue;
        /// <summary>
        /// True from construction until Load finds an existing head. While it is true,
        /// c1Combo2_TextChanged loads the stored rows without asking.
        /// </summary>
        private bool firstFormload;
        /// <summary>
        /// Hid of the head being edited; 0 means a new head. The constructor leaves it at 0, so it
        /// must be assigned before Load runs to open an existing head. save stores the id returned
        /// by Conditions.Save, and deleting every row resets it to 0.
        /// </summary>
        internal int Id;
        /// <summary>
        /// Parameter number of the row when its number cell was clicked for editing, or 0 for a
        /// blank row. setParamNumber compares against it and passes it to updatePageParamsList as
        /// the number being replaced.
        /// </summary>
        private int oldParamNumber;

        /// <summary>
        /// Builds the controls only. currentPage stays null, and Load and InitFlexGrid dereference
        /// it, so the internal constructor is the one that sets up a page to edit.
        /// </summary>
        public FrmControlConditions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the page and the optional dashboard object id before Load runs. firstFormload
        /// starts true so the first property load happens without a prompt.
        /// </summary>
        internal FrmControlConditions(Dashboard.Pages currentPage, string dashObjectId)
        {
            InitializeComponent();
            this.currentPage = currentPage;
            this.DashObjectId = dashObjectId;
            this.firstFormload = true;
        }


        /// <summary>
        /// Replaces the designer captions with texts from Global.sLanguage, including the grid
        /// header cells in row 0, addressed by column name. CellChanged ignores row 0, so writing
        /// the headers does not mark the form as changed.
        /// </summary>
        public void SetLanguageText()
        {
            Text = Global.sLanguage[1622];
            cmdCancel.Text = Global.sLanguage[1560];
            cmdOk.Text = Global.sLanguage[1980];
            c1FlexGrid1[0, "ControlName"] = Global.sLanguage[1640];
            c1FlexGrid1[0, "ParamNumber"] = Global.sLanguage[1627];
            c1FlexGrid1[0, "Sign"] = Global.sLanguage[1413];
            c1FlexGrid1[0, "ParamValue"] = Global.sLanguage[1632];
            c1FlexGrid1[0, "ControlProperty"] = Global.sLanguage[1641];
            c1FlexGrid1[0, "PropValue"] = Global.sLanguage[550];

            toolStripButton8.Text = Global.sLanguage[847];
            toolStripButton9.Text = Global.sLanguage[1753];
            toolStripButton10.Text = Global.sLanguage[1754];

            c1Label1.Value = Global.sLanguage[1640];
            c1Label2.Value = Global.sLanguage[1641];
            toolStripButton12.Text = Global.sLanguage[1821];
        }

        /// <summary>
        /// AddItemTitles with one blank title gives each combo the single column that AddItem fills
        /// later. That column is sized 3 pixels narrower than the box, and the property combo's
        /// dropdown is made as wide as the box.
        /// </summary>
        private void setComboWidth()
        {
            this.c1Combo1.AddItemTitles(" ");
            this.c1Combo2.AddItemTitles(" ");
       
            this.c1Combo1.Splits[0].DisplayColumns[0].Width = this.c1Combo1.Width - 3;
            this.c1Combo2.Splits[0].DisplayColumns[0].Width = this.c1Combo2.Width - 3;
            this.c1Combo2.DropDownWidth=this.c1Combo2.Width;


        }



        /// <summary>
        /// Order matters. The combos are set up before InitFlexGrid, which reads c1Combo1 and
        /// c1Combo2 text, and SetLanguageText runs after InitFlexGrid has fixed the column count.
        /// The change flags are cleared last because setting combo texts and filling the grid run
        /// TextChanged and CellChanged handlers that set them.
        /// </summary>
        private void FrmControlConditions_Load(object sender, EventArgs e)
        {
            this.setComboWidth();
            this.AcceptButton = cmdOk;
            this.CancelButton = cmdCancel;
            
            // New head: OK stays off until a property is chosen, which c1Combo2_TextChanged turns
            // on.
            if (Id == 0)
            {
                cmdOk.Enabled = false;
                if (tmpConditionHead == null) tmpConditionHead = new ConditionHead();
                if (DashObjectId != null && DashObjectId.Length > 0)
                {
                    // The object's control name is shown and the combo locked, so conditions can
                    // only be added for that control.
                    c1Combo1.Text = Functions.GetDashObjectbyId(DashObjectId, currentPage).ControlName;
                    c1Combo1.Enabled = false;
                }
                else
                {
                    c1Combo1.Enabled = true;
                }
            }
            else
            {
                cmdOk.Enabled = true;
                // Looks the head up by Hid. If none matches, tmpConditionHead becomes null and the
                // combos are left as they are.
                tmpConditionHead = currentPage.ConditionHeads.Where(x => x.Hid == Id).FirstOrDefault();
                if (tmpConditionHead != null)
                {
                    this.c1Combo1.Enabled = false;
                    this.c1Combo1.Text = tmpConditionHead.ControlName;
                    this.c1Combo2.Text = tmpConditionHead.ControlProperty;
                    // Cleared only after c1Combo2.Text is set above, so a TextChanged raised by
                    // that assignment still sees true and loads the stored rows without a prompt.
                    // Later property changes ask first.
                    firstFormload = false;
                    c1FlexGrid1.Focus();
                    c1FlexGrid1.Row = 1;
                    toolStripButton8.Enabled = true;
                    // A stored head without a control name leaves the control combo open for a
                    // choice.
                    if (tmpConditionHead.ControlName.Length == 0)
                    {
                        this.c1Combo1.Enabled = true;
                    }
                }
            }

            this.InitFlexGrid();
            SetLanguageText();
            isChanged = false;
            isParamChanged = false;
        }

        /// <summary>
        /// Resets the grid to a header row and one blank row in 11 columns. It is owner drawn so
        /// colour cells can be painted, with row selection and custom merging so groups show as
        /// merged ranges. Every column is locked and only column 2, the parameter number, is
        /// reopened. The other cells are opened one at a time by BeforeMouseDown once a row has a
        /// number.
        /// </summary>
        private void InitFlexGrid()
        {
            List<Condition> currentConditions = new List<Condition>();


            this.c1FlexGrid1.Rows.Count = 2;
            this.c1FlexGrid1.Cols.Count = 11;
            this.c1FlexGrid1.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Custom;
            this.c1FlexGrid1.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.c1FlexGrid1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.c1FlexGrid1.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
            this.c1FlexGrid1.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.c1FlexGrid1.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            // Blank, And, Or; the leading blank entry stands for no connector.
            this.c1FlexGrid1.Cols["AndOr"].ComboList = " |And|Or";
            foreach (C1.Win.C1FlexGrid.Column c in this.c1FlexGrid1.Cols)
            {
                c.AllowEditing = false;
                c.AllowDragging = false;
                c.AllowResizing = false;
                c.AllowSorting = false;
            }
            c1FlexGrid1.Cols[2].AllowEditing = true;

            // New head: make sure the page has collections to add to, then list the controls that
            // can get conditions.
            if (Id == 0)
            {
                if (this.currentPage.ConditionHeads == null)
                {
                    this.currentPage.ConditionHeads = new Collection<ConditionHead>();
                    ConditionHead conditionHead = new ConditionHead();
                }
                if (this.currentPage.Conditions == null)
                {
                    this.currentPage.Conditions = new Collection<Condition>();
                    Condition condition = new Condition();
                }

                // With an empty property text, fillC1Combo1 lists the page's own control and all
                // others.
                fillC1Combo1(c1Combo2.Text);                
            }
            else
            {
                // Existing head: the control list is only needed when the head has no control
                // name, because otherwise Load has locked the combo.
                if (c1Combo1.Text.Length == 0)
                {
                    fillC1Combo1(c1Combo2.Text);
                }
                                   
                // Loads the stored rows of head Id. PropValue then gets Color type only for the
                // BackColor property, so colour values can be painted and picked by dialog.
                conditions.FillCurrentConditions(this.c1FlexGrid1, this.currentPage, this.Id, false);
                if (c1Combo2.Text != Dashboard.Enums.ConditionProperties.BackColor.ToString())
                {
                    c1FlexGrid1.Cols["PropValue"].DataType = typeof(string);
                }
                else
                {
                    c1FlexGrid1.Cols["PropValue"].DataType = typeof(Color);
                }
                c1FlexGrid1.Cols["PropValue"].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
                c1FlexGrid1.Focus();
                // Adds the trailing blank row that the grid keeps for entering a new condition.
                c1FlexGrid1.Rows.Count = c1FlexGrid1.Rows.Count + 1;

            }

            this.setDeleteEnabled();
            this.setUpDownEnabled();
            this.setUngroupEnabled();


            // Base style for OwnerDrawCell; its colours are overwritten for each cell drawn with a
            // Color value.
            hStyle = c1FlexGrid1.Styles.Add("mystyle");
            hStyle.BackColor = SystemColors.Window;
            hStyle.ForeColor = SystemColors.ControlText;

            // Flags that loading may have raised are cleared, so no set* helper acts on rows that
            // were only loaded.
            isAndOrChanged = false;
            isPropertyChanged = false;
            isParamChanged = false;

        }

        /// <summary>
        /// Fills the control combo from the page's control names, sorted, with the page's own
        /// control name placed first. When a property is given, a control is listed only if no page
        /// condition already uses it with that property and Conditions.getPropertyList reports the
        /// property for it. Example: with ConditionProperty "BackColor", a control that already has
        /// BackColor conditions is left out.
        /// </summary>
        private void fillC1Combo1(string ConditionProperty)
        {
            List<string> lst = currentPage.ControlNames.ToList();
            lst.Sort();           
            if (ConditionProperty.Length == 0)
            {
                c1Combo1.AddItem(currentPage.ControlName);
                foreach (string item in lst)
                {
                    c1Combo1.AddItem(item);
                }
            }
            else
            {
                var filterConditions = currentPage.Conditions.Where(x => x.ControlProperty == ConditionProperty).ToList();
                if (filterConditions.Where(x => x.ControlName == currentPage.ControlName).FirstOrDefault() == null)
                {
                    if (Conditions.getPropertyList(currentPage.ControlName, currentPage).Contains(ConditionProperty))
                    {
                        c1Combo1.AddItem(currentPage.ControlName);
                    }
                }
               
                
                foreach (string item in lst)
                {
                    if (filterConditions.Where(x => x.ControlName == item).FirstOrDefault() == null)
                    {
                        if (Conditions.getPropertyList(item, currentPage).Contains(ConditionProperty))
                        {
                            c1Combo1.AddItem(item);
                        }
                    }
                }              
            }
        }


        /// <summary>
        /// Runs after a PropValue edit. For a bit parameter with a property other than BackColor,
        /// each condition needs a partner row with the opposite True/False value. If findRowInd
        /// finds none from row 1, a partner is inserted directly below with the parameter value
        /// inverted. Example: parameter 12, sign =, value 1, True gets a new row 12, =, 0, False
        /// with the same AndOr and GroupId.
        /// </summary>
        private void setPropValue()
        {
            try
            {
                int row = this.c1FlexGrid1.Row;
                // BackColor rows hold colours, so no True/False partner is built for them.
                if (this.c1FlexGrid1[row, "ControlProperty"].ToString() != Dashboard.Enums.ConditionProperties.BackColor.ToString())
                {
                    if (!FGFunctions.isEmptyCell(this.c1FlexGrid1[row, "PropValue"]) && !FGFunctions.isEmptyCell(this.c1FlexGrid1[row, "ControlProperty"]) && (!FGFunctions.isEmptyCell(this.c1FlexGrid1[row, "ParamNumber"])))
                    {
                        if (
                            this.getParameterType(Convert.ToInt32(this.c1FlexGrid1[row, "ParamNumber"]))== Dashboard.Enums.ParamTypes.Boolean.ToString())
                        {
                            if (this.findRowInd(this.c1FlexGrid1[row, "ControlProperty"].ToString(), this.c1FlexGrid1[row, "ParamNumber"].ToString(), this.c1Combo1.Text, this.c1FlexGrid1[row, "PropValue"].ToString() == "True" ? "False" : "True", 1) == -1)
                            {
                                Parameter tmpForSet = Global.MainParameters.ParameterCollection.Where(x => x.lNumber == Convert.ToInt32(this.c1FlexGrid1[row, "ParamNumber"])).FirstOrDefault();
                                // Inserting at row + 1 shifts the rows below down; the source row
                                // keeps its index.
                                C1.Win.C1FlexGrid.Row _newRow = this.c1FlexGrid1.Rows.Insert(row + 1);
                                _newRow["ParamNumber"] = this.c1FlexGrid1[row, "ParamNumber"];
                                _newRow["Sign"] = this.c1FlexGrid1[row, "Sign"];
                                // Bit parameters flip the value: "0" becomes "1", anything else
                                // "0", and an empty value stays empty.
                                if (tmpForSet.bBit)
                                {
                                    if (FGFunctions.isEmptyCell(this.c1FlexGrid1[row, "ParamValue"]))
                                    {
                                        _newRow["ParamValue"] = "";
                                    }
                                    else
                                    {
                                        _newRow["ParamValue"] = this.c1FlexGrid1[row, "ParamValue"].ToString() == "0" ? "1" : "0";
                                    }
                                }
                                else
                                {
                                    _newRow["ParamValue"] = this.c1FlexGrid1[row, "ParamValue"];
                                }
                                // Row + 1 is the inserted row. Its UserData gets the number, as
                                // typed values do; an empty value gets none.
                                if (!FGFunctions.isEmptyCell(_newRow["ParamValue"])) this.c1FlexGrid1.SetUserData(this.c1FlexGrid1.Row + 1, "ParamValue", Convert.ToDouble(_newRow["ParamValue"].ToString()));
                                _newRow["ControlProperty"] = this.c1FlexGrid1[row, "ControlProperty"];
                                _newRow["PropValue"] = this.c1FlexGrid1[row, "PropValue"].ToString() == "True" ? "False" : "True";
                                _newRow["AndOr"] = this.c1FlexGrid1[row, "AndOr"];
                                _newRow["GroupId"] = this.c1FlexGrid1[row, "GroupId"];
                                isPropertyChanged = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// After the property cell (column 5) changes, the old PropValue is wiped because
        /// True/False and colour values do not carry over. BackColor gets a "..." cell button with
        /// Color type, which opens the colour dialog through CellButtonClick; other properties get
        /// a True|False list. It reads the cell at the current column, and AfterEdit only calls it
        /// while the ControlProperty column is the one edited.
        /// </summary>
        private void setControlProperty()
        {
            if (isPropertyChanged == true)
            {
                this.c1FlexGrid1[this.c1FlexGrid1.Row, "PropValue"] = string.Empty;
                if (this.c1FlexGrid1[this.c1FlexGrid1.Row, this.c1FlexGrid1.Col].ToString() == Dashboard.Enums.ConditionProperties.BackColor.ToString())
                {
                    this.c1FlexGrid1.Cols["PropValue"].ComboList = "...";
                    this.c1FlexGrid1.Cols["PropValue"].DataType = typeof(Color);
                    this.c1FlexGrid1.Cols["PropValue"].AllowEditing = true;
                }
                else
                {
                    this.c1FlexGrid1.Cols["PropValue"].AllowEditing = false;
                    this.c1FlexGrid1.Cols["PropValue"].ComboList = "True|False";
                }
                this.c1FlexGrid1.Cols["PropValue"].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
                isPropertyChanged = false;
            }
        }

        /// <summary>
        /// Normalises the typed parameter value of the current row. Hex parameters are parsed as
        /// hexadecimal ("1A" gives 26) and re-rendered by Conditions.setHexValue. Other parameters
        /// are parsed as a number, clamped to fParMin..fParMax and formatted with sFormat, so with
        /// range 0..100 a typed 150 shows as 100. The numeric value is kept as the cell's UserData,
        /// which setParamNumber and the empty-cell branch below reuse.
        /// </summary>
        private void setParamValue()
        {
            Parameter tmp = null;
            double newValue = 0;
            if (!FGFunctions.isEmptyCell(this.c1FlexGrid1[this.c1FlexGrid1.Row, "ParamNumber"]))
            {
                tmp = Global.MainParameters.ParameterCollection.Where(x => x.lNumber == Convert.ToInt32(this.c1FlexGrid1[this.c1FlexGrid1.Row, "ParamNumber"])).FirstOrDefault();
            }
            if (!FGFunctions.isEmptyCell(this.c1FlexGrid1[this.c1FlexGrid1.Row, "ParamValue"]))
            {
                if (tmp != null)
                {
                    if (tmp.bHexValue == true)
                    {
                        newValue = int.Parse(this.c1FlexGrid1[this.c1FlexGrid1.Row, "ParamValue"].ToString(), System.Globalization.NumberStyles.HexNumber);
                        this.c1FlexGrid1[this.c1FlexGrid1.Row, "ParamValue"] = Conditions.setHexValue(tmp.lNumber, newValue, false, true);
                        
                    }
                    else
                    {
                        newValue = Convert.ToDouble(this.c1FlexGrid1[this.c1FlexGrid1.Row, "ParamValue"].ToString());
                        if (newValue< tmp.fParMin)
                            newValue = tmp.fParMin;
                        if (newValue > tmp.fParMax)
                            newValue = tmp.fParMax;
                        this.c1FlexGrid1[this.c1FlexGrid1.Row, "ParamValue"] = newValue.ToString(tmp.sFormat);
                      
                    }
                    this.c1FlexGrid1.SetUserData(this.c1FlexGrid1.Row, "ParamValue", newValue);
                }
            }
            else
            {
                // A cleared cell is refilled from the last accepted value in UserData, so deleting
                // the text brings that value back.
                if (this.c1FlexGrid1.GetUserData(this.c1FlexGrid1.Row, "ParamValue") != null)
                {
                    newValue = (double)this.c1FlexGrid1.GetUserData(this.c1FlexGrid1.Row, "ParamValue");
                    if (tmp.bHexValue == true)
                    {
                        this.c1FlexGrid1[this.c1FlexGrid1.Row, "ParamValue"] = Conditions.setHexValue(tmp.lNumber,newValue, false, true);
                    }
                    else
                    {
                        this.c1FlexGrid1[this.c1FlexGrid1.Row, "ParamValue"] = newValue.ToString(tmp.sFormat);
                    }
                   
                }
            }
            this.isChanged = true;
        }

        /// <summary>
        /// After a parameter number is typed, the number actually used comes from
        /// Global.MainParameters.SearchNextNumber, invoked with one less than the typed number.
        /// When that result differs from the edit-start number or the typed one, the cell takes it
        /// and the page's parameter list gets the old and new numbers. The row is then adapted: the
        /// sign is locked to = for bit parameters, the value is clamped and re-rendered for the new
        /// parameter, and a row without a Cid gets one.
        /// </summary>
        private void setParamNumber()
        {
            try
            {
                Parameter tmp = null;
                // Local copy of the cell's number. It shadows the field of the same name, which
                // holds the number from edit start.
                int oldParamNumber = Convert.ToInt32(this.c1FlexGrid1[c1FlexGrid1.Row, "ParamNumber"]);
                bool cancel;
                // Negative numbers count as 0, so the search is invoked with -1 at the lowest.
                if (oldParamNumber < 0) oldParamNumber = 0;
                int nextParamNumber = Global.MainParameters.SearchNextNumber.Invoke(oldParamNumber - 1, true, out cancel, 1);
                // True unless the found number equals both the typed number and the edit-start
                // number, which means the row already refers to this parameter.
                if (nextParamNumber != this.oldParamNumber || nextParamNumber != oldParamNumber)
                {
                    this.c1FlexGrid1[this.c1FlexGrid1.Row, "ParamNumber"] = nextParamNumber;
                    this.isParamChanged=true;
                   }
                else
                {
                    isParamChanged = false;
                }
                if (!FGFunctions.isEmptyCell(this.c1FlexGrid1[this.c1FlexGrid1.Row, "ParamNumber"]) && this.isParamChanged == true)
                {
                    tmp = Global.MainParameters.ParameterCollection.Where(x => x.lNumber == nextParamNumber).FirstOrDefault();
                    // A number with no parameter behind it leaves the row as it is, and
                    // isParamChanged stays set.
                    if (tmp == null) return;                    
                    currentPage.updatePageParamsList(this.oldParamNumber, nextParamNumber, false);
                    Global.MainParameters.ActivePageParametersAdd(currentPage.Id, tmp.CopyLight(priorityType.Standart));                   
                    // Becomes the old number for the next change made without a fresh click on the
                    // cell.
                    this.oldParamNumber = nextParamNumber;
                    // Bit parameters only allow equality, so the sign is fixed to =.
                    if (tmp.bBit == true)
                    {
                        this.c1FlexGrid1.Cols["Sign"].AllowEditing = false;
                        this.c1FlexGrid1[this.c1FlexGrid1.Row, "Sign"] = "=";
                    }
                    else
                    {
                        this.c1FlexGrid1.Cols["Sign"].AllowEditing = true;
                        this.c1FlexGrid1.Cols["Sign"].ComboList = "|<|=|>|>=|<=|<>";
                    }

                    // A value entered before the number changed is clamped to the new range and
                    // re-rendered; with a new range of 0..255, a value of 300 becomes 255.
                    if (this.c1FlexGrid1.GetUserData(this.c1FlexGrid1.Row, "ParamValue") != null)
                    {
                        double newValue = (double)this.c1FlexGrid1.GetUserData(this.c1FlexGrid1.Row, "ParamValue");
                        if (newValue < tmp.fParMin) newValue = tmp.fParMin;
                        if (newValue > tmp.fParMax) newValue = tmp.fParMax;
                          
                        if (tmp.bHexValue == true)
                        {
                            this.c1FlexGrid1[this.c1FlexGrid1.Row, "ParamValue"] = Conditions.setHexValue(tmp.lNumber,newValue,false,true);
                        }
                        else
                        {
                            this.c1FlexGrid1[this.c1FlexGrid1.Row, "ParamValue"] = newValue.ToString(tmp.sFormat);
                        }
                        this.c1FlexGrid1.SetUserData(this.c1FlexGrid1.Row, "ParamValue", newValue);
                    }
                    // New rows get a Cid from Conditions.getMaxValue over the Cid column.
                    if (this.c1FlexGrid1[this.c1FlexGrid1.Row, "Cid"] == null)
                    {
                        this.c1FlexGrid1[this.c1FlexGrid1.Row, "Cid"] = Conditions.getMaxValue(this.c1FlexGrid1, this.c1FlexGrid1.Cols["Cid"].Index);
                    }
                    this.isParamChanged = false;
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Tries to merge the row whose AndOr was just set with its neighbours into one group,
        /// returning early when the row below is the trailing blank row. Three passes follow. The
        /// first extends the current group down when the row above also has a connector and the row
        /// below has the same PropValue. The second fills an empty PropValue below with the current
        /// value and merges down to it. The third joins the lower group when this is row 1 or the
        /// row above has no connector.
        /// </summary>
        private void makeGroup(int curRow, int curCol)
        {
            try
            {
                int startMerge;
                int endMerge;
                int newGroup;
                // Convert.ToInt16 turns a null cell into 0.
                int groupId = Convert.ToInt16(this.c1FlexGrid1[curRow, "GroupId"]);
                startMerge = curRow - 1;
                endMerge = curRow + 1;            

                object andOr = this.c1FlexGrid1[startMerge, "AndOr"];
                object startProp = this.c1FlexGrid1[startMerge, "PropValue"];
                object curProp = this.c1FlexGrid1[curRow, "PropValue"];
                object endProp = this.c1FlexGrid1[endMerge, "PropValue"];
                object endFinalProp = this.c1FlexGrid1[endMerge, "ParamNumber"];
                object startGroupId = this.c1FlexGrid1[startMerge, "GroupId"];
                object curGroupId = this.c1FlexGrid1[curRow, "GroupId"];
                object endGroupId = this.c1FlexGrid1[endMerge, "GroupId"];

                // Nothing can be merged with the trailing blank row.
                if (endMerge == this.c1FlexGrid1.Rows.Count - 1)
                {
                    return;
                }
                if (!FGFunctions.isEmptyCell(this.c1FlexGrid1[curRow, "AndOr"]))
                {
                    if (!FGFunctions.isEmptyCell(andOr) && !FGFunctions.isEmptyCell(startProp) && !FGFunctions.isEmptyCell(curProp))
                    {
                        if (curRow > 1 && endMerge != this.c1FlexGrid1.Rows.Count - 1)
                        {
                            if ((endProp.ToString() == curProp.ToString()))
                            {

                                // The top of the current row's merged range becomes the start of
                                // the new span, and the old range is removed before the wider one
                                // is set.
                                startMerge = c1FlexGrid1.GetMergedRange(curRow, 0).r1;
                                this.removeMerged(curRow);
                                // A start of 0 would take in the header row, so the current row is
                                // used instead.
                                if (startMerge == 0)
                                    startMerge = curRow;
                                // With no group id on the row below, the span is merged directly.
                                // Otherwise the else branch may first dissolve the lower group,
                                // removing its range and ungrouping each of its rows, before
                                // merging the wider span with this row's group id.
                                if (FGFunctions.isEmptyCell(endGroupId))
                                {
                                    Conditions.setMerged(this.c1FlexGrid1, startMerge, endMerge, groupId);
                                }
                                else
                                {
                                    if (curGroupId != endGroupId)
                                    {
                                        C1.Win.C1FlexGrid.CellRange merged = this.c1FlexGrid1.GetMergedRange(endMerge, 0);
                                        this.removeMerged(endMerge);
                                        for (int i = merged.r1; i <= merged.r2; i++)
                                        {
                                            this.unGroup(i);
                                        }
                                    }
                                    Conditions.setMerged(this.c1FlexGrid1, startMerge, endMerge, groupId);
                                }
                            }
                        }
                    }

                    // The row below has a parameter but no PropValue yet, so it takes the current
                    // value and the two rows can be grouped.
                    if (FGFunctions.isEmptyCell(endProp) && !FGFunctions.isEmptyCell(endFinalProp))
                    {
                        this.c1FlexGrid1[endMerge, "PropValue"] = curProp;
                        if (curRow == 1)
                        {
                            Conditions.setMerged(this.c1FlexGrid1, curRow, endMerge, groupId);
                        }
                        else
                        {
                            startMerge = c1FlexGrid1.GetMergedRange(curRow, 0).r1;
                            this.removeMerged(curRow);
                            if (startMerge == 0)
                                startMerge = curRow;
                            Conditions.setMerged(this.c1FlexGrid1, startMerge, endMerge, groupId);
                        }
                    }

                    if (!FGFunctions.isEmptyCell(curProp))
                    {
                        if (FGFunctions.isEmptyCell(andOr) || curRow == 1)
                        {
                            if ((curProp.ToString() == endProp.ToString()))
                            {
                                // Joins the lower group: its id is adopted and the span runs to
                                // that group's last row. Example: current row 2 and rows 3-5
                                // grouped with id 4 and equal values give rows 2-5 merged under id
                                // 4.
                                groupId = Convert.ToInt16(this.c1FlexGrid1[endMerge, "GroupId"]);
                                newGroup = c1FlexGrid1.GetMergedRange(endMerge, 0).r2;
                                this.removeMerged(endMerge);
                                if (newGroup != 0)
                                    endMerge = newGroup;
                                Conditions.setMerged(this.c1FlexGrid1, curRow, endMerge, groupId);
                            }
                        }
                    }
                }
                this.setUngroupEnabled();
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Takes one row out of its group: blank connector, GroupId 0, and the change flag set. If
        /// an editor is open on column 7, its item list is reset to blank, And and Or with the
        /// blank entry selected, so the open dropdown matches the cleared cell. The merged range
        /// itself is not touched; makeGroup and UngroupAll remove it with removeMerged before
        /// calling this.
        /// </summary>
        private void unGroup(int rowId)
        {
            try
            {
                this.c1FlexGrid1[rowId, "AndOr"] = " ";
          
                if (this.c1FlexGrid1.Editor != null && this.c1FlexGrid1.ColSel == 7)
                {
                    ComboBox comb = (ComboBox)this.c1FlexGrid1.Editor;
                    comb.Items.Clear();
                    comb.Items.Add(" ");
                    comb.Items.Add("And");
                    comb.Items.Add("Or");
                    comb.SelectedIndex = 0;
                }
                this.setUpDownEnabled();
                this.c1FlexGrid1[rowId, "GroupId"] = 0;
                

                this.isChanged = true;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Rebuilds every merged range from the grid data through Conditions.setAllMerge. It is
        /// called after rows are moved, cut or deleted, because merged ranges hold row indices and
        /// do not follow the rows. It is skipped when no data row is selected.
        /// </summary>
        private void updateMerge()
        {
            try
            {
                if (this.c1FlexGrid1.RowSel < 1)
                {
                    return;
                }
                this.c1FlexGrid1.MergedRanges.Clear();
                Conditions.setAllMerge(this.c1FlexGrid1);
                this.setUngroupEnabled();
                this.c1FlexGrid1.FinishEditing();
                this.isChanged = true;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }


        }

        /// <summary>
        /// Clears the PropValue and AndOr cells, sets GroupId to "0" on every row from 1 to the
        /// last, including the trailing blank row, and drops all merged ranges. Callers use it
        /// before reloading or retagging rows, because groups depend on those values.
        /// </summary>
        private void removeAllMerged()
        {
            try
            {

                C1.Win.C1FlexGrid.CellRange rg = this.c1FlexGrid1.GetCellRange(1, this.c1FlexGrid1.Cols["PropValue"].Index, this.c1FlexGrid1.Rows.Count - 1, this.c1FlexGrid1.Cols["PropValue"].Index);
                C1.Win.C1FlexGrid.CellRange rg1 = this.c1FlexGrid1.GetCellRange(1, this.c1FlexGrid1.Cols["AndOr"].Index, this.c1FlexGrid1.Rows.Count - 1, this.c1FlexGrid1.Cols["AndOr"].Index);
                C1.Win.C1FlexGrid.CellRange rg2 = this.c1FlexGrid1.GetCellRange(1, this.c1FlexGrid1.Cols["GroupId"].Index, this.c1FlexGrid1.Rows.Count - 1, this.c1FlexGrid1.Cols["GroupId"].Index);

                rg.Data = string.Empty;
                rg1.Data = string.Empty;
                rg2.Data = "0";
                this.c1FlexGrid1.MergedRanges.Clear();
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Removes the merged ranges at columns 0, 5 and 6 of the given row, but only when the
        /// column-0 range spans more than one row, since a single-row range is no group. The change
        /// flag is set either way.
        /// </summary>
        private void removeMerged(int rowind)
        {
            try
            {
                C1.Win.C1FlexGrid.CellRange rgPropValue = this.c1FlexGrid1.GetMergedRange(rowind, 0);
                C1.Win.C1FlexGrid.CellRange rgAndOr = this.c1FlexGrid1.GetMergedRange(rowind, 5);
                C1.Win.C1FlexGrid.CellRange rgGroup = this.c1FlexGrid1.GetMergedRange(rowind, 6);
                if (rgPropValue.r1 != rgPropValue.r2)
                {
                    this.c1FlexGrid1.MergedRanges.Remove(rgPropValue);
                    this.c1FlexGrid1.MergedRanges.Remove(rgAndOr);
                    this.c1FlexGrid1.MergedRanges.Remove(rgGroup);
                    rgPropValue.Style = this.c1FlexGrid1.Styles.Fixed;
                }
                this.isChanged = true;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }




        /// <summary>
        /// Returns true only when the rows were stored. A grid whose first row is fully empty holds
        /// no conditions; after confirmation, with xxx in the message replaced by the head's Hid,
        /// all conditions of the head are deleted, and either answer returns false. Otherwise
        /// checkBeforeSave must return an empty string before Conditions.Save stores the grid under
        /// the chosen control and property; if it does not, its message is shown instead.
        /// </summary>
        private bool save()
        {
            string checkTxt = string.Empty;
            if (this.checkEmptyRow(1))
            {
                if (MessageBox.Show(Global.sLanguage[1819].Replace("xxx",this.tmpConditionHead.Hid.ToString()), Global.sLanguage[1285], MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    Conditions.DeleteConditions(this.currentPage, this.tmpConditionHead.Hid, Conditions.deleteBy.hId);
                    // Cleared before Close, so the FormClosing that Close raises does not ask to
                    // save again.
                    this.isChanged = false;
                    this.Id = 0;
                    this.Close();
                    return false;
                }
                else
                {
                    return false;
                }
            }

            checkTxt = this.checkBeforeSave();
               
            if (checkTxt == string.Empty)
            {
                // The id returned for the stored head becomes Id.
                this.Id = Conditions.Save(this.c1FlexGrid1, this.currentPage, this.tmpConditionHead, this.c1Combo1.Text, this.c1Combo2.Text);
                this.isChanged = false;
                this.Close();
                return true;
            }
            else
            {
                MessageBox.Show(checkTxt, Global.sLanguage[138], MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

        }

        /// <summary>
        /// Any error raised while saving is shown in a message box rather than passed on.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                this.save();
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// isChanged is cleared first, so FormClosing closes without asking and the edits are
        /// dropped.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.isChanged = false;
            this.Close();

        }

        /// <summary>
        /// Central handler after any cell edit. Column 2 first keeps the one-blank-row rule:
        /// emptying a number removes that row unless it is the trailing row, and filling the
        /// trailing row appends a new blank one. Then the edited column is routed to its set*
        /// helper, and a new AndOr connector is checked and grouped. Finally the edit is committed
        /// and the buttons refreshed.
        /// </summary>
        private void C1FlexGrid1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            try
            {
                if (e.Col == 2) //param
                {
                    // Number cleared: the row is blanked and removed unless it is the trailing
                    // row. A blank row is added again if the removal left the last row filled.
                    if (FGFunctions.isEmptyCell(this.c1FlexGrid1[e.Row, "ParamNumber"]))
                    {
                        // пустой - убрать строку
                        FGFunctions.setEmptyRow(e.Row, this.c1FlexGrid1);
                        if (e.Row != this.c1FlexGrid1.Rows.Count - 1)
                        {
                            this.c1FlexGrid1.Rows.Remove(e.Row);
                            if (!FGFunctions.isEmptyCell(this.c1FlexGrid1[this.c1FlexGrid1.Rows.Count - 1, "ParamNumber"]))
                            {
                                this.c1FlexGrid1.Rows.Add();
                            }
                        }
                        return;
                    }
                    else
                    {
                        // The trailing row has just received a number: it takes the chosen
                        // property and group 0, and a fresh blank row is appended below it.
                        if (this.c1FlexGrid1[this.c1FlexGrid1.Rows.Count - 1, "ParamNumber"] != null && this.c1FlexGrid1[this.c1FlexGrid1.Rows.Count - 1, "ParamNumber"].ToString() != string.Empty)
                        {
                            //добавить новую пустую строку
                            this.c1FlexGrid1[e.Row, "ControlProperty"] = this.c1Combo2.Text;
                            this.c1FlexGrid1[e.Row, "GroupId"] = 0;
                            Condition newC = new Condition();
                            this.c1FlexGrid1.Rows.Count = this.c1FlexGrid1.Rows.Count + 1;
                            FGFunctions.setEmptyRow(this.c1FlexGrid1.Rows.Count - 1, c1FlexGrid1);
                            this.toolStripButton8.Enabled = true;
                        }
                    }
                }
                if (e.Col == this.c1FlexGrid1.Cols["ParamNumber"].Index)
                {
                    this.setParamNumber();
                }
                if (e.Col == this.c1FlexGrid1.Cols["ParamValue"].Index)
                {
                    this.setParamValue();
                }
                if (e.Col == this.c1FlexGrid1.Cols["ControlProperty"].Index)
                {
                    this.setControlProperty();
                }
                if (e.Col == this.c1FlexGrid1.Cols["PropValue"].Index)
                {
                    this.setPropValue();
                }
                if (e.Col == this.c1FlexGrid1.Cols["AndOr"].Index)
                {


                    // A connector needs a property value to compare with, so it is refused on a
                    // row without one.
                    if (FGFunctions.isEmptyCell(this.c1FlexGrid1[e.Row, "PropValue"]))
                    {
                        MessageBox.Show(Global.sLanguage[1794], Global.sLanguage[1285], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.c1FlexGrid1[e.Row, "AndOr"] = "";
                    }
                    else
                    {
                        if (!FGFunctions.isEmptyCell(this.c1FlexGrid1[e.Row, "AndOr"]))
                        {
                            // Only a connector set on a previously empty cell tries grouping. The
                            // row below must carry the same PropValue, for example True and True;
                            // otherwise the connector is refused with a message.
                            if (this.isAndOrChanged)
                            {
                                if (!FGFunctions.isEmptyCell(this.c1FlexGrid1[e.Row + 1, "PropValue"]))
                                {
                                    if ((this.c1FlexGrid1[e.Row + 1, "PropValue"].ToString() == this.c1FlexGrid1[e.Row, "PropValue"].ToString()))
                                    {
                                        this.makeGroup(e.Row, e.Col);
                                    }
                                    else
                                    {
                                        MessageBox.Show(Global.sLanguage[1793], Global.sLanguage[138], MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        this.c1FlexGrid1[e.Row, "AndOr"] = "";
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(Global.sLanguage[1794], Global.sLanguage[138], MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    this.c1FlexGrid1[e.Row, "AndOr"] = "";
                                }
                                isAndOrChanged = false;
                            }
                        }
                        this.isChanged = true;
                    }
                }

                this.c1FlexGrid1.FinishEditing();
                // Keeps the edited row selected so the button states set below refer to it.
                this.c1FlexGrid1.RowSel = e.Row;

                if (this.isChanged)
                {
                    this.cmdOk.Enabled = true;
                }
                this.setUpDownEnabled();
                this.toolStripButton8.Enabled = true;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Decides for each column how a click opens a cell, since InitFlexGrid locked all columns
        /// but 2. Where an editor is started here, e.Cancel is set, except on the header row.
        /// chkEmpty is true when the clicked data row already has a parameter number, and only such
        /// rows get the sign, value, property value and connector editors.
        /// </summary>
        private void C1FlexGrid1_BeforeMouseDown(object sender, C1.Win.C1FlexGrid.BeforeMouseDownEventArgs e)
        {
            try
            {
                bool chkEmpty = false;

                int r = c1FlexGrid1.HitTest(e.X, e.Y).Row;
                int c = this.c1FlexGrid1.HitTest(e.X, e.Y).Column;

                if (r == -1)
                {
                    return;
                }

                // Rows marked as not editable are left to the grid's default handling.
                if (!this.c1FlexGrid1.Rows[r].AllowEditing) return;

                // Column 0 acts as a group selector. Clicking it selects every column of the row's
                // merged range, or of the single row when it is not grouped.
                if (c == 0 && r > 0) //для выбора группы
                {
                    C1.Win.C1FlexGrid.CellRange group = this.c1FlexGrid1.GetMergedRange(r, 0);
                    this.c1FlexGrid1.Select(group.r1, 0, group.r2, this.c1FlexGrid1.Cols.Count - 1, true);
                    this.setUngroupEnabled();
                    this.c1FlexGrid1.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
                    return;
                }

                if (r == 0 || c == 0)
                {
                    chkEmpty = false;
                }
                else
                {
                    chkEmpty = !FGFunctions.isEmptyCell(this.c1FlexGrid1[r, "ParamNumber"]);
                }
                
                if (c == 2) //param
                {
                    if (chkEmpty)
                    {
                        // Reopens the number cell of a filled row and remembers its number in
                        // oldParamNumber for setParamNumber.
                        this.c1FlexGrid1.StartEditing(r, c);
                        if (!FGFunctions.isEmptyCell(this.c1FlexGrid1[r, "ParamNumber"]))
                            oldParamNumber = Convert.ToInt32(this.c1FlexGrid1[r, "ParamNumber"]);
                        else
                            oldParamNumber = 0;
                        if (r != 0) e.Cancel = true;
                    }
                    else
                    {
                        // A blank row has no previous number, so setParamNumber sees 0 as the old
                        // one.
                        oldParamNumber = 0;
                    }
                }
  
                if (c == 3) //sign
                {
                    if (chkEmpty == false || FGFunctions.isEmptyCell(this.c1FlexGrid1[r, "ParamNumber"])) return;
                    // Bit parameters only compare for equality: the sign is set to = and the
                    // column locked.
                    if (Global.MainParameters.ParameterCollection.Where(x => x.lNumber == Convert.ToInt32(this.c1FlexGrid1[r, "ParamNumber"])).FirstOrDefault().bBit == true)
                    {
                        chkEmpty = false;
                        this.c1FlexGrid1.Cols["Sign"].AllowEditing = false;
                        this.c1FlexGrid1[r, "Sign"] = "=";
                    }
                    else
                    {
                        this.c1FlexGrid1.Cols["Sign"].AllowEditing = true;
                        this.c1FlexGrid1.Cols["Sign"].ComboList = "|<|=|>|>=|<=|<>";
                        this.c1FlexGrid1.StartEditing(r, c);
                    }

                 

                }
               
                if (c == 4) //ParamValue
                {
                    if (chkEmpty == true && !FGFunctions.isEmptyCell(this.c1FlexGrid1[r, "ParamNumber"]))
                    {
                        // Bit parameters get a list of blank, 0 and 1. Other parameters are typed
                        // freely and filtered in KeyPressEdit.
                        if (Global.MainParameters.ParameterCollection.Where(x => x.lNumber == Convert.ToInt32(this.c1FlexGrid1[r, "ParamNumber"])).FirstOrDefault().bBit == true)
                        {                        
                            this.c1FlexGrid1.Cols["ParamValue"].ComboList = "|0|1";
                        }
                        else
                        {
                            this.c1FlexGrid1.Cols["ParamValue"].ComboList = null;
                        }
                        this.c1FlexGrid1.StartEditing(r, c);
                    }

                    if (r != 0) e.Cancel = true;
                }
                
                if (c == 6) //PropValue
                {
                    // The editor depends on the row's property. Most properties get a True|False
                    // list; BackColor gets a "..." button with Color type, and the button opens
                    // the colour dialog in CellButtonClick.
                    if (chkEmpty == true && !FGFunctions.isEmptyCell(this.c1FlexGrid1[r, "ControlProperty"]))
                    {
                        if (this.c1FlexGrid1[r, "ControlProperty"].ToString() != Dashboard.Enums.ConditionProperties.BackColor.ToString())
                        {
                            this.c1FlexGrid1.Cols["PropValue"].ComboList = "True|False";
                            this.c1FlexGrid1.Cols["PropValue"].DataType = typeof(string);
                        }
                        else
                        {
                            this.c1FlexGrid1.Cols["PropValue"].ComboList = "...";
                            this.c1FlexGrid1.Cols["PropValue"].DataType = typeof(Color);
                        }
                        this.c1FlexGrid1.Cols["PropValue"].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
                        if (chkEmpty == true) this.c1FlexGrid1.StartEditing(r, c);
                       
                    }
                    else
                    {
                        // Rows without a number or property keep PropValue closed.
                        this.c1FlexGrid1.Cols["PropValue"].AllowEditing = false;
                    }
                    if (r != 0) e.Cancel = true;
                }
                
                if (c == 7)
                {
                    if (chkEmpty == true)
                    {
                        // An empty connector marks this edit as new, so AfterEdit will try to
                        // group.
                        if (FGFunctions.isEmptyCell(this.c1FlexGrid1[r, "AndOr"])) this.isAndOrChanged = true;
                        // Example: with rows 2 and 3 both in group 5, row 2 is offered only And
                        // and Or, so a connector inside a group can be switched here but not
                        // cleared; UngroupAll clears it. The last row of a group, whose lower
                        // neighbour has GroupId 0, may still pick blank.
                        if (Convert.ToInt16(this.c1FlexGrid1[r, "GroupId"]) == 0)
                        {
                            this.c1FlexGrid1.Cols["AndOr"].ComboList = " |And|Or";
                        }
                        else
                        {
                            if (Convert.ToInt16(this.c1FlexGrid1[r + 1, "GroupId"]) == 0)
                            {
                                this.c1FlexGrid1.Cols["AndOr"].ComboList = " |And|Or";
                            }
                            else
                            {
                                this.c1FlexGrid1.Cols["AndOr"].ComboList = "And|Or";
                            }
                        }
                        this.c1FlexGrid1.StartEditing(r, c);
                      
                    }
                    if (r != 0) e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Filters typed keys; setting e.Handled to true drops the key. Columns with a ComboList
        /// take no typing. In ParamValue the key is checked against the parameter. A minus sign is
        /// accepted only when fParMin is below 0 and the caret is at the start or all text is
        /// selected. A separator is accepted only once and not when fNk is 1. Hex parameters take
        /// 0-9 and A-F, others digits only, and nothing may go before an existing minus sign.
        /// </summary>
        private void C1FlexGrid1_KeyPressEdit(object sender, C1.Win.C1FlexGrid.KeyPressEditEventArgs e)
        {
            if (this.c1FlexGrid1.Cols[e.Col].ComboList == null || this.c1FlexGrid1.Cols[e.Col].ComboList == string.Empty)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
            if (e.Col == this.c1FlexGrid1.Cols["ParamValue"].Index)
            {                
                // Any editor other than a TextBox, such as the bit parameters' list, takes no
                // typed keys in this column.
                TextBox editBox = this.c1FlexGrid1.Editor as TextBox;
                if (editBox == null)
                {
                    e.Handled = true;
                    return;
                }
                Parameter paramTmp = Global.MainParameters.ParameterCollection.Where(x => x.lNumber == Convert.ToInt32(this.c1FlexGrid1[e.Row, "ParamNumber"])).FirstOrDefault();
                if (paramTmp != null)
                {
                    switch (e.KeyChar)
                    {
                        // Enter keeps whatever the ComboList check above decided; Backspace,
                        // handled next, always passes.
                        case ((char)(13)):                   
                            return;                     
                        case ((char)(Keys.Back)):
                            e.Handled = false;
                            return;
                        case '-':
                            if (paramTmp.fParMin >= 0)
                            {
                                e.Handled = true;
                                return;
                            }
                            // A minus sign is accepted at position 0 or when the whole text is
                            // selected and will be replaced; with the caret after "12", '-' is
                            // refused.
                            if (editBox.SelectionLength != editBox.TextLength && editBox.SelectionStart > 0)
                            {
                                e.Handled = true;
                                return;
                            }
                            return;
                          case '.':                  
                        case ',':
                            if (paramTmp.fNk == 1)
                            {
                                e.Handled = true;
                                return;
                            }
                            // With the whole text selected the separator replaces it, so the
                            // existing-separator test only applies to partial selections.
                            if ((editBox.SelectionLength != editBox.TextLength))
                            {
                                if (editBox.Text.Contains(".") || editBox.Text.Contains(","))
                                {
                                    e.Handled = true;
                                    return;
                                }
                            }
                            return;
                    
                     }

                    // A first filter drops characters that are neither hex digits nor separators,
                    // before the type-specific checks below.
                    if (!Regex.Match(e.KeyChar.ToString(), "[A-Fa-f-0-9.," + Convert.ToChar((Keys.Back)) + "]").Success)
                    {
                        e.Handled = true;
                        return;
                    }
                    if (paramTmp.bHexValue == true)
                    {
                        if (!Regex.Match(e.KeyChar.ToString(), "[0-9A-Fa-f]").Success)
                        {
                            e.Handled = true;
                            return;
                        } 
                    }
                    else
                    {
                        if (!Regex.Match(e.KeyChar.ToString(), "[0-9]").Success)
                        {
                            e.Handled = true;
                        }
                        // Nothing can be typed in front of a minus sign: with "-5" and the caret
                        // at 0, the key is dropped.
                        if (editBox.Text.Contains("-") && editBox.SelectionStart == 0)
                        {
                            e.Handled = true;
                        }
                    }
                                       
                }
            }
        }

        /// <summary>
        /// Delete and the move buttons are turned off while an editor is open; AfterEdit,
        /// RowColChange and MouseDown turn them back on. For hex parameters the ParamValue column
        /// gets an edit mask of four positions when fIntMax exceeds 255 and two otherwise, since
        /// 255 is the largest two-digit hex value. Decimal parameters get no mask.
        /// </summary>
        private void c1FlexGrid1_StartEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            try
            {
                this.toolStripButton8.Enabled = false;
                this.toolStripButton9.Enabled = false;
                this.toolStripButton10.Enabled = false;

                if (!this.c1FlexGrid1.Rows[e.Row].AllowEditing) return;

                if (!FGFunctions.isEmptyCell(this.c1FlexGrid1[e.Row, "ParamNumber"]))
                {
                    Parameter tmpParam = Global.MainParameters.ParameterCollection.Where(x => x.lNumber == Convert.ToInt32(this.c1FlexGrid1[e.Row, "ParamNumber"])).FirstOrDefault();
                    if (tmpParam != null)
                    {
                        if (tmpParam.bHexValue == true)
                        {
                            if (tmpParam.fIntMax > 255)
                            {
                                this.c1FlexGrid1.Cols["ParamValue"].EditMask = "&&&&";
                            }
                            else
                            {
                                this.c1FlexGrid1.Cols["ParamValue"].EditMask = "&&";
                            }
                        }
                        else
                        {
                            this.c1FlexGrid1.Cols["ParamValue"].EditMask = "";
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Handles the "..." button set up on PropValue for BackColor rows. The colour dialog
        /// starts from the cell's current Color, and the chosen Color object is stored in the cell,
        /// where OwnerDrawCell paints it. Rows without a parameter number are ignored.
        /// </summary>
        private void C1FlexGrid1_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            try
            {
                ColorDialog cd = new ColorDialog();
                if (FGFunctions.isEmptyCell(this.c1FlexGrid1[e.Row, "ParamNumber"])) return;
                if (this.c1FlexGrid1[e.Row, e.Col] != null && this.c1FlexGrid1[e.Row, e.Col].GetType() == typeof(Color))
                {
                    cd.Color = (Color)this.c1FlexGrid1[e.Row, e.Col];
                }
                if (cd.ShowDialog(this) == DialogResult.OK)
                {
                    this.c1FlexGrid1[e.Row, e.Col] = cd.Color;

                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }


        }

        private void C1FlexGrid1_DragDrop(object sender, DragEventArgs e)
        {

        }

        private void C1FlexGrid1_DragOver(object sender, DragEventArgs e)
        {

        }

        /// <summary>
        /// A right click on a cell outside the selection first moves the current row there, so the
        /// menu acts on the clicked row. A new context menu is built each time. Copy, cut and
        /// delete need a row with a parameter number, and delete is also offered for an empty row
        /// that is not the trailing one. Paste needs clipboard data in the "Condition" format.
        /// </summary>
        private void C1FlexGrid1_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    if (this.c1FlexGrid1.HitTest(e.X, e.Y).Type == C1.Win.C1FlexGrid.HitTestTypeEnum.Cell)
                    {
                        if (!this.c1FlexGrid1.Rows[this.c1FlexGrid1.HitTest(e.X, e.Y).Row].Selected)
                        {
                            this.c1FlexGrid1.Row = this.c1FlexGrid1.HitTest(e.X, e.Y).Row;
                        }

                        ContextMenuStrip myContextMenu = new ContextMenuStrip();
                        ToolStripMenuItem menuItemCopy = new ToolStripMenuItem(Global.sLanguage[860], Properties.Resources.CopyHS, new EventHandler(this.menuItemCopy_Click));
                        ToolStripMenuItem menuItemCut = new ToolStripMenuItem(Global.sLanguage[859], Properties.Resources.CutHS, new EventHandler(this.menuItemCut_Click));
                        ToolStripMenuItem menuItemPaste = new ToolStripMenuItem(Global.sLanguage[858], Properties.Resources.PasteHS, new EventHandler(this.menuItemPaste_Click));
                        ToolStripMenuItem menuItemDelete = new ToolStripMenuItem(Global.sLanguage[258], Properties.Resources.DeleteHS, new EventHandler(this.menuItemDelete_Click));

                        myContextMenu.Items.Add(menuItemCopy);
                        myContextMenu.Items.Add(menuItemPaste);
                        myContextMenu.Items.Add(menuItemCut);
                        myContextMenu.Items.Add(menuItemDelete);
                        menuItemCopy.Enabled = false;
                        menuItemCut.Enabled = false;
                        menuItemDelete.Enabled = false;
                        menuItemPaste.Enabled = false;
                        if (!FGFunctions.isEmptyCell(this.c1FlexGrid1[this.c1FlexGrid1.RowSel, "ParamNumber"]))
                        {
                            menuItemCopy.Enabled = true;
                            menuItemCut.Enabled = true;
                            menuItemDelete.Enabled = true;
                        }
                        else if (this.c1FlexGrid1.RowSel != this.c1FlexGrid1.Rows.Count - 1)
                        {
                            menuItemDelete.Enabled = true;
                        }

                        if (Clipboard.GetData("Condition") != null)
                        {
                            menuItemPaste.Enabled = true;
                        }

                        int r = this.c1FlexGrid1.HitTest(e.X, e.Y).Row;

                        myContextMenu.Show(this.c1FlexGrid1, new Point(e.X, e.Y));
                    }
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Records which kind of cell changed: column 2 for setParamNumber and column 5 for
        /// setControlProperty. Any change below the header row marks the form as unsaved.
        /// </summary>
        private void C1FlexGrid1_CellChanged(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (e.Col == 2)
            {
                this.isParamChanged = true;
            }
            if (e.Col == 5)
            {
                this.isPropertyChanged = true;
            }
            if (e.Row != 0)
            {
                this.isChanged = true;
            }

        }

        /// <summary>
        /// PropValue cells (column 6) that hold a Color are drawn with that colour as both
        /// foreground and background, so the cell shows a solid swatch instead of text. hStyle is
        /// shared, and its colours are set again for each such cell before use.
        /// </summary>
        private void C1FlexGrid1_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            if (!FGFunctions.isEmptyCell(this.c1FlexGrid1[e.Row, e.Col]) && e.Col == 6 && this.c1FlexGrid1[e.Row, e.Col].GetType() == typeof(Color))
            {
                hStyle.ForeColor = (Color)this.c1FlexGrid1[e.Row, e.Col];
                hStyle.BackColor = (Color)this.c1FlexGrid1[e.Row, e.Col];
                e.Style = hStyle;
            }
        }

        /// <summary>
        /// A left click on a data row turns on delete and the move checks when the row's
        /// ParamNumber cell is not null, and turns delete, up and down off otherwise.
        /// </summary>
        private void c1FlexGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                int r = this.c1FlexGrid1.HitTest(e.X, e.Y).Row;

                if (e.Button == MouseButtons.Left && r > 0)
                {
                    if (this.c1FlexGrid1[r, "ParamNumber"] != null)
                    {
                        this.toolStripButton8.Enabled = true;
                        this.setUpDownEnabled();
                    }
                    else
                    {
                        this.toolStripButton8.Enabled = false;
                        this.toolStripButton9.Enabled = false;
                        this.toolStripButton10.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Marks a connector edit as new when the AndOr cell (column 7) is still empty; AfterEdit
        /// groups only in that case.
        /// </summary>
        private void c1FlexGrid1_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (e.Col == 7 && FGFunctions.isEmptyCell(this.c1FlexGrid1[e.Row, "AndOr"]))
            {
                this.isAndOrChanged = true;
            }
        }

        /// <summary>
        /// The move buttons stay off when an editor closes; AfterEdit or RowColChange turns them
        /// back on according to the row's position.
        /// </summary>
        private void c1FlexGrid1_LeaveEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            this.toolStripButton9.Enabled = false;
            this.toolStripButton10.Enabled = false;
        }

        /// <summary>
        /// These shortcuts only work while Global.IsEditMode is set. Delete removes the selected
        /// row and the key press is suppressed. Ctrl+C stores the selection's Clip text under the
        /// "Condition" clipboard format that paste and the context menu check.
        /// </summary>
        private void c1FlexGrid1_KeyDown(object sender, KeyEventArgs e)
        {
            if (Global.IsEditMode)
            {
                switch (e.KeyCode)
                {
                    case Keys.Delete:
                        this.delete();
                        e.SuppressKeyPress = true;
                        break;
                }
                if (e.KeyCode == Keys.C && e.Modifiers == Keys.Control)
                {
                    Clipboard.SetData("Condition", this.c1FlexGrid1.Clip);
                }
                if (e.KeyCode == Keys.V && e.Modifiers == Keys.Control)
                {
                    this.paste();

                }
                if (e.KeyCode == Keys.X && e.Modifiers == Keys.Control)
                {
                    this.cut();

                }
            }
        }

        /// <summary>
        /// Each move of the cursor re-evaluates delete, up/down and ungroup for the new row.
        /// </summary>
        private void c1FlexGrid1_RowColChange(object sender, EventArgs e)
        {
            this.setDeleteEnabled();
            this.setUpDownEnabled();
            this.setUngroupEnabled();
        }

        /// <summary>
        /// The context menu items call the same copy, paste, cut and delete paths as the keyboard
        /// shortcuts.
        /// </summary>
        private void menuItemCopy_Click(object Sender, EventArgs e)
        {
            this.copy();

        }

        private void menuItemPaste_Click(object Sender, EventArgs e)
        {
            this.paste();
        }

        private void menuItemCut_Click(object Sender, EventArgs e)
        {
            this.cut();
        }

        private void menuItemDelete_Click(object Sender, EventArgs e)
        {
            this.delete();
        }

        /// <summary>
        /// Puts the selection's Clip text on the clipboard under the "Condition" format, as Ctrl+C
        /// does.
        /// </summary>
        private void copy()
        {
            Clipboard.SetData("Condition", this.c1FlexGrid1.Clip);

        }

        /// <summary>
        /// Writes the clipboard text into the selection through Clip. The PropValue column type is
        /// set first, to Color when the text contains "BackColor", so colour values are read as
        /// colours. A grouped target is ungrouped, and the pasted row starts without connector or
        /// group. A blank row is appended if the paste filled the last row.
        /// </summary>
        private void paste()
        {
            try
            {
                string s = Clipboard.GetData("Condition").ToString();
                if (s.Contains(Dashboard.Enums.ConditionProperties.BackColor.ToString()))
                {
                    this.c1FlexGrid1.Cols["PropValue"].DataType = typeof(Color);

                }
                else
                {
                    this.c1FlexGrid1.Cols["PropValue"].DataType = typeof(string);
                }
                this.c1FlexGrid1.Cols["PropValue"].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
                if (Convert.ToInt16(this.c1FlexGrid1[this.c1FlexGrid1.RowSel, "GroupId"]) != 0)
                {
                    this.UngroupAll();
                }
                this.c1FlexGrid1.Clip = s;
                this.c1FlexGrid1[this.c1FlexGrid1.RowSel, "GroupId"] = 0;
                this.c1FlexGrid1[this.c1FlexGrid1.RowSel, "AndOr"] = " ";

                if (!FGFunctions.isEmptyCell(this.c1FlexGrid1[this.c1FlexGrid1.Rows.Count - 1, "ParamNumber"]))
                {
                    this.c1FlexGrid1.Rows.Add();
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Copies the selection, then removes the selected row. If that row is the last of its
        /// merged range and lies below row 1, the connector of the row above is blanked, since that
        /// connector pointed at the removed row. Merges are then rebuilt and the trailing blank row
        /// restored.
        /// </summary>
        private void cut()
        {
            try
            {

                Clipboard.SetData("Condition", this.c1FlexGrid1.Clip);
                C1.Win.C1FlexGrid.CellRange group = this.c1FlexGrid1.GetMergedRange(this.c1FlexGrid1.RowSel, 0);
                if (group.r2 == this.c1FlexGrid1.RowSel && group.r2 > 1)
                {
                    this.c1FlexGrid1[group.r2 - 1, "AndOr"] = " ";
                }
                this.c1FlexGrid1.RemoveItem(this.c1FlexGrid1.RowSel);
                this.updateMerge();
                if (!FGFunctions.isEmptyCell(this.c1FlexGrid1[this.c1FlexGrid1.Rows.Count - 1, "ParamNumber"]))
                {
                    this.c1FlexGrid1.Rows.Add();
                }

            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }

        }

        /// <summary>
        /// Removes the selected row like cut, but leaves the clipboard alone. When the row closes
        /// its merged range, the connector above is blanked, or its own connector when it is row 1.
        /// Merges and buttons are rebuilt. If no trailing blank row is left, one is added and
        /// selected. If a new head has no conditions left, OK is turned off and the change flag
        /// dropped, so closing does not ask to save an empty set.
        /// </summary>
        private void delete()
        {
            try
            {

                C1.Win.C1FlexGrid.CellRange group = this.c1FlexGrid1.GetMergedRange(this.c1FlexGrid1.RowSel, 0);
                if (group.r2 == this.c1FlexGrid1.RowSel)
                {
                    if (group.r2 > 1)
                    {
                        this.c1FlexGrid1[group.r2 - 1, "AndOr"] = " ";
                    }
                    else
                    {
                        this.c1FlexGrid1[group.r2, "AndOr"] = " ";
                    }
                }
                this.c1FlexGrid1.RemoveItem(this.c1FlexGrid1.RowSel);
                this.updateMerge();
                this.setDeleteEnabled();
                this.setUpDownEnabled();
                this.setUngroupEnabled();
                this.isChanged = true;
                if (!FGFunctions.isEmptyCell(this.c1FlexGrid1[this.c1FlexGrid1.Rows.Count - 1, "ParamNumber"]))
                {
                    C1.Win.C1FlexGrid.Row rw = this.c1FlexGrid1.Rows.Add();
                    this.c1FlexGrid1.Select(rw.Index, 0, rw.Index, this.c1FlexGrid1.Cols.Count - 1);
                }
                else
                {
                    if (Id == 0 && FGFunctions.isEmptyCell(c1FlexGrid1[1, "ParamNumber"]))
                    {
                        cmdOk.Enabled = false;
                        isChanged = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Returns the first row at or after rowInd whose ParamNumber, ControlProperty and
        /// PropValue equal the given texts, or -1. FindRow searches column 2 without full match, so
        /// "1" can stop on "10"; each hit is therefore checked exactly, and on a mismatch the
        /// search resumes one row further by recursion. Example: rows 1 (12, True) and 2 (12,
        /// False), looking for 12/False from row 1: row 1 fails on PropValue, so row 2 is returned.
        /// Any exception yields -1.
        /// </summary>
        private int findRowInd(string conditionProperty, string pNumber, string chNumber, string PropValue, int rowInd)
        {
            try
            {
                rowInd = c1FlexGrid1.FindRow(pNumber, rowInd, 2, false, false, false);
                if (rowInd == -1)
                {
                    return -1;
                }
                else
                {
                    if (this.c1FlexGrid1[rowInd, "ParamNumber"].ToString() == pNumber && this.c1FlexGrid1[rowInd, "ControlProperty"].ToString() == conditionProperty && this.c1FlexGrid1[rowInd, "PropValue"].ToString() == PropValue)
                    {
                        return rowInd;
                    }
                    else
                    {
                        return findRowInd(conditionProperty, pNumber, chNumber, PropValue, rowInd + 1);
                    }
                }
            }
            catch
            {
                return -1;
            }

        }

        /// <summary>
        /// Walks the data rows from the bottom. It fails when the grid holds only one blank row,
        /// when a row other than the trailing one lacks a parameter number, or when a numbered row
        /// lacks its sign, value, property or property value. Example: rows 1-2 filled with a blank
        /// trailing row 3 pass; a blank row between two filled rows fails.
        /// </summary>
        private bool checkAllCells()
        {
            try
            {
                for (int i = this.c1FlexGrid1.Rows.Count - 1; i > 0; i += -1)
                {

                    if (FGFunctions.isEmptyCell(this.c1FlexGrid1[i, "ParamNumber"]) && this.c1FlexGrid1.Rows.Count == 2)
                    {
                        return false;
                    }
                    if (FGFunctions.isEmptyCell(this.c1FlexGrid1[i, "ParamNumber"]) && i != this.c1FlexGrid1.Rows.Count - 1)
                    {
                        return false;
                    }
                    if (!FGFunctions.isEmptyCell(this.c1FlexGrid1[i, "ParamNumber"]))
                    {
                        if (FGFunctions.isEmptyCell(this.c1FlexGrid1[i, "ParamNumber"]) || FGFunctions.isEmptyCell(this.c1FlexGrid1[i, "Sign"]) || FGFunctions.isEmptyCell(this.c1FlexGrid1[i, "ParamValue"]) || FGFunctions.isEmptyCell(this.c1FlexGrid1[i, "ControlProperty"]) || FGFunctions.isEmptyCell(this.c1FlexGrid1[i, "PropValue"]))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return false;
            }


        }

        /// <summary>
        /// True only when the row's number, sign, value, property and property value cells are all
        /// empty. save uses it on row 1 to detect a grid without conditions, and setUpDownEnabled
        /// to test the row after the top block.
        /// </summary>
        private bool checkEmptyRow(int rowInd)
        {
            if (FGFunctions.isEmptyCell(this.c1FlexGrid1[rowInd, "ParamNumber"]))
            {
                if (FGFunctions.isEmptyCell(this.c1FlexGrid1[rowInd, "ParamNumber"]) && FGFunctions.isEmptyCell(this.c1FlexGrid1[rowInd, "Sign"]) && FGFunctions.isEmptyCell(this.c1FlexGrid1[rowInd, "ParamValue"]) && FGFunctions.isEmptyCell(this.c1FlexGrid1[rowInd, "ControlProperty"]) && FGFunctions.isEmptyCell(this.c1FlexGrid1[rowInd, "PropValue"]))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Passes the head's control name to Conditions.DeleteConditions for the current page.
        /// </summary>
        private void deleteConditionHead()
        {
            Conditions.DeleteConditions(this.currentPage, this.tmpConditionHead.ControlName);
        }

        /// <summary>
        /// Returns an empty string when the rows may be saved, otherwise a message. After
        /// checkAllCells, each row's index is written to column 8, that column is hidden, and the
        /// data rows are sorted descending by it, which reverses their order. Before each return
        /// they are sorted back ascending. In that reversed order, each row with a bit parameter
        /// and a property other than BackColor must find a later row with the same number and
        /// property and the opposite True/False value.
        /// </summary>
        private string checkBeforeSave()
        {
            try
            {
                Collection<Condition> tmpConditions = new Collection<Condition>();
                if (this.checkAllCells() == false)
                {
                    return Global.sLanguage[1822];
                }

                #region Double insert check, sorted list for check

                this.c1FlexGrid1.BeginUpdate();
                if (this.c1FlexGrid1.Cols.Count == 8)
                {
                    this.c1FlexGrid1.Cols.Add();
                }
                for (int i = 0; i < this.c1FlexGrid1.Rows.Count; i++)
                {
                    // The stored indices let the ascending sort restore the exact original order.
                    this.c1FlexGrid1[i, 8] = i;
                }
                this.c1FlexGrid1.Cols[8].Visible = false;
                this.c1FlexGrid1.Sort(C1.Win.C1FlexGrid.SortFlags.Descending, 8);

                for (int i = 1; i < this.c1FlexGrid1.Rows.Count; i++)
                {

                    if (!FGFunctions.isEmptyCell(this.c1FlexGrid1[i, "ParamNumber"]))
                    {
                        if (this.c1FlexGrid1[i, "ControlProperty"].ToString() != Dashboard.Enums.ConditionProperties.BackColor.ToString())
                        {
                            Condition tmp = new Condition();
                            tmp.ControlName = this.c1Combo1.Text;
                            tmp.ParamNumber = Convert.ToInt32(this.c1FlexGrid1[i, "ParamNumber"]);
                            tmp.ControlProperty = this.c1FlexGrid1[i, "ControlProperty"].ToString();
                            tmp.PropValue = this.c1FlexGrid1[i, "PropValue"].ToString();
                            // A row already recorded as part of a verified pair is skipped, so
                            // each pair is checked once.
                            if (tmpConditions.Where(x => x.ControlName.ToString() == tmp.ControlName.ToString() && x.ParamNumber == tmp.ParamNumber && x.ControlProperty.ToString() == tmp.ControlProperty.ToString() && x.PropValue.ToString() == tmp.PropValue.ToString()).FirstOrDefault() == null)
                            {
                                if (this.getParameterType(Convert.ToInt32(this.c1FlexGrid1[i, "ParamNumber"])) == Dashboard.Enums.ParamTypes.Boolean.ToString())
                                {
                                    // Example: original rows 1 (12, True) and 2 (12, False) become
                                    // row 1 False and row 2 True once reversed. From row 1 the
                                    // search for True starting at row 2 finds it, and both rows
                                    // are recorded in tmpConditions.
                                    int fInd = this.findRowInd(this.c1FlexGrid1[i, "ControlProperty"].ToString(), this.c1FlexGrid1[i, "ParamNumber"].ToString(), this.c1Combo1.Text, this.c1FlexGrid1[i, "PropValue"].ToString() == "True" ? "False" : "True", i + 1);
                                    if (fInd == -1)
                                    {
                                        string tt = this.c1Combo1.Text + " with property: " + this.c1FlexGrid1[i, "ControlProperty"].ToString() + " should has row with opposite value (true/false)";
                                        // The original order is restored before the message is
                                        // returned.
                                        this.c1FlexGrid1.Sort(C1.Win.C1FlexGrid.SortFlags.Ascending, 8);
                                        this.c1FlexGrid1.EndUpdate();
                                        return tt;
                                    }
                                    else
                                    {
                                        Condition cond1Tmp = new Condition();
                                        cond1Tmp.ControlName = this.c1Combo1.Text;
                                        cond1Tmp.ParamNumber = Convert.ToInt32(this.c1FlexGrid1[i, "ParamNumber"]);
                                        cond1Tmp.ControlProperty = this.c1Combo2.Text;
                                        cond1Tmp.PropValue = this.c1FlexGrid1[i, "PropValue"].ToString();
                                        tmpConditions.Add(cond1Tmp);
                                        Condition cond2Tmp = new Condition();
                                        cond2Tmp.ControlName = this.c1Combo1.Text;
                                        cond2Tmp.ParamNumber = Convert.ToInt32(this.c1FlexGrid1[fInd, "ParamNumber"]);
                                        cond2Tmp.ControlProperty = this.c1Combo2.Text;
                                        cond2Tmp.PropValue = this.c1FlexGrid1[fInd, "PropValue"].ToString();
                                        tmpConditions.Add(cond2Tmp);
                                    }

                                }
                            }
                        }
                    }
                }
                this.c1FlexGrid1.Sort(C1.Win.C1FlexGrid.SortFlags.Ascending, 8);
                this.c1FlexGrid1.EndUpdate();

                #endregion

                return string.Empty;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Replaces the property list with the properties Conditions.getPropertyList reports for
        /// the control; a null list leaves the combo empty.
        /// </summary>
        private void fillC1Combo2(string controlName)
        {
            c1Combo2.ClearItems();
            if (Conditions.getPropertyList(controlName,currentPage)!= null)
            {
                foreach (string item in Conditions.getPropertyList(controlName,currentPage))
                {
                    c1Combo2.AddItem(item);
                }
            }
        }

        /// <summary>
        /// Clears the whole clipboard, which also removes any copied "Condition" rows. With unsaved
        /// changes, No closes without saving. Yes runs save and keeps the form open when save
        /// returns false, for example after a failed check whose message was shown.
        /// </summary>
        private void FrmControlConditions_FormClosing(object sender, FormClosingEventArgs e)
        {
            Clipboard.Clear();
            if (this.isChanged)
            {
                if (MessageBox.Show(Global.sLanguage[1645], Global.sLanguage[1648], MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    e.Cancel = false;
                }
                else
                {

                    if (!this.save())
                    {
                        e.Cancel = true;
                    }

                }
            }
        }

        /// <summary>
        /// Classifies a parameter number by its flags in a fixed priority: bBit gives Boolean, then
        /// bText String, then bHexValue Hex, otherwise Decimal. An unknown number gives an empty
        /// string, and a parameter with both bBit and bHexValue counts as Boolean.
        /// </summary>
        private string getParameterType(int currentParam)
        {
            try
            {
                Parameter returnP = Global.MainParameters.ParameterCollection.Where(x => x.lNumber == currentParam).FirstOrDefault();
                if (returnP != null)
                {
                    if (returnP.bBit)
                    {
                        return Dashboard.Enums.ParamTypes.Boolean.ToString();
                    }
                    else if (returnP.bText)
                    {
                        return Dashboard.Enums.ParamTypes.String.ToString();
                    }
                    else if (returnP.bHexValue)
                    {
                        return Dashboard.Enums.ParamTypes.Hex.ToString();
                    }
                    else
                    {
                        return Dashboard.Enums.ParamTypes.Decimal.ToString();
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return "";
            }
        }

        /// <summary>
        /// The toolbar delete uses the same path as the Delete key and the context menu.
        /// </summary>
        private void toolStripButton8_Click(object sender, EventArgs e)
        {
            this.delete();
        }

        /// <summary>
        /// Moves the selected row, or its whole group, above the row or group directly above it.
        /// Nothing happens when the last data row, just above the trailing blank row, has no
        /// number. Example: with rows 3-4 grouped and row 2 single, MoveRange(3, 2, 2) puts the
        /// group at 2-3 and the former row 2 at 4. Merges are rebuilt afterwards because they stay
        /// at the old indices.
        /// </summary>
        private void toolStripButton9_Click(object sender, EventArgs e)
        {
            try
            {
                int r = c1FlexGrid1.RowSel;

                if (FGFunctions.isEmptyCell(this.c1FlexGrid1[this.c1FlexGrid1.Rows.Count - 2, "ParamNumber"])) return;

                if (Convert.ToInt16(this.c1FlexGrid1[r, "GroupId"]) != 0)
                {
                    r = this.c1FlexGrid1.GetMergedRange(r, 0).r1;
                }

                int r2;
                // Row 1 is the top data row, so a move never targets the header.
                r2 = r > 1 ? r - 1 : 1;

                if (Convert.ToInt16(this.c1FlexGrid1[r2, "GroupId"]) != 0)
                {
                    C1.Win.C1FlexGrid.CellRange cr = this.c1FlexGrid1.GetMergedRange(r2, 0);
                    if (cr.r1 != cr.r2)
                    {
                        r2 = cr.r1;
                    }
                }

                if (Convert.ToInt16(this.c1FlexGrid1[r, "GroupId"]) != 0)
                {
                    C1.Win.C1FlexGrid.CellRange cr = this.c1FlexGrid1.GetMergedRange(r, 0);
                    this.c1FlexGrid1.Rows.MoveRange(cr.r1, cr.r2 - cr.r1 + 1, r2);
                }
                else
                {
                    this.c1FlexGrid1.Rows.Move(r, r2);
                }
                this.updateMerge();
                this.setUpDownEnabled();
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Mirror of the up move. r is the bottom row of the block, and the target is the next row,
        /// or the last row at the end; the move stops when that row has no number, which keeps the
        /// trailing blank row last. A multi-row group below makes its bottom row the target.
        /// Example: group 2-3 above single row 4 gives MoveRange(2, 2, 4 - 1), which puts the group
        /// at 3-4 and the former row 4 at 2.
        /// </summary>
        private void toolStripButton10_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits any open editor first, so the moved rows carry its value.
                this.c1FlexGrid1.FinishEditing();
                int r = this.c1FlexGrid1.RowSel;

                if (Convert.ToInt16(this.c1FlexGrid1[r, "GroupId"]) != 0)
                {
                    r = this.c1FlexGrid1.GetMergedRange(r, 0).r2;
                }

                int r2;
                r2 = r < this.c1FlexGrid1.Rows.Count - 2 ? r + 1 : this.c1FlexGrid1.Rows.Count - 1;

                if (FGFunctions.isEmptyCell(this.c1FlexGrid1[r2, "ParamNumber"])) return;

                if (Convert.ToInt16(this.c1FlexGrid1[r2, "GroupId"]) != 0)
                {
                    C1.Win.C1FlexGrid.CellRange cr = this.c1FlexGrid1.GetMergedRange(r2, 0);
                    if (cr.r1 != cr.r2)
                    {
                        r2 = cr.r2;
                    }
                }

                if (Convert.ToInt16(this.c1FlexGrid1[r, "GroupId"]) != 0)
                {
                    C1.Win.C1FlexGrid.CellRange cr = this.c1FlexGrid1.GetMergedRange(r, 0);
                    this.c1FlexGrid1.Rows.MoveRange(cr.r1, cr.r2 - cr.r1 + 1, r2 - (cr.r2 - cr.r1));
                }
                else
                {
                    this.c1FlexGrid1.Rows.Move(r, r2);
                }
                this.updateMerge();
                this.setUpDownEnabled();
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        private void toolStripButton11_Click(object sender, EventArgs e)
        {

        }

        private void toolStripButton12_Click(object sender, EventArgs e)
        {
            try
            {
                UngroupAll();
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Dissolves the group of the current row. The merged range is removed and each row in it
        /// loses its connector and group id, then the ungroup button is refreshed. For an ungrouped
        /// row only that row is cleared.
        /// </summary>
        private void UngroupAll()
        {
            C1.Win.C1FlexGrid.CellRange row = this.c1FlexGrid1.GetMergedRange(this.c1FlexGrid1.Row, 0);
            this.removeMerged(this.c1FlexGrid1.Row);
            for (int i = row.r1; i <= row.r2; i++)
            {

                this.unGroup(i);
            }
            this.c1FlexGrid1.FinishEditing();
            this.setUngroupEnabled();
        }

        /// <summary>
        /// Enables up/down for the selected block, which is the selected row's merged group or the
        /// row alone. Data rows are 1..Rows.Count-2, because the last row is the trailing blank
        /// one. A block at the top can only go down, and only if a filled row follows. A block
        /// ending at the last data row can only go up, a block in between can go both ways, and a
        /// lone data row (Rows.Count 3) cannot move. Example: Rows.Count 5 with row 2 selected
        /// enables both.
        /// </summary>
        private void setUpDownEnabled()
        {
            try
            {

                this.toolStripButton9.Enabled = false;
                this.toolStripButton10.Enabled = false;
                if (this.c1FlexGrid1.RowSel < 1)
                {
                    return;
                }

                int rw1;
                int rw2;
                if (Convert.ToInt16(this.c1FlexGrid1[this.c1FlexGrid1.RowSel, "GroupId"]) != 0)
                {
                    C1.Win.C1FlexGrid.CellRange cr = this.c1FlexGrid1.GetMergedRange(this.c1FlexGrid1.RowSel, 0);
                    rw1 = cr.r1;
                    rw2 = cr.r2;
                }
                else
                {
                    rw1 = this.c1FlexGrid1.RowSel;
                    rw2 = this.c1FlexGrid1.RowSel;
                }
                //up
                if (rw1 == 1 && this.c1FlexGrid1.Rows.Count > rw2 - rw1 + 2)
                {
                    this.toolStripButton9.Enabled = false;
                    // With rw1 = 1, rw2 - rw1 + 2 is the row right after the block.
                    if (this.checkEmptyRow(rw2 - rw1 + 2))
                    {
                        this.toolStripButton10.Enabled = false;
                    }
                    else
                    {
                        this.toolStripButton10.Enabled = true;
                    }
                }

                if (rw2 == this.c1FlexGrid1.Rows.Count - 2 && this.c1FlexGrid1.Rows.Count > rw2 - rw1 + 3)
                {
                    this.toolStripButton9.Enabled = true;
                    this.toolStripButton10.Enabled = false;
                }

                if (rw1 > 1 && rw2 < this.c1FlexGrid1.Rows.Count - 2)
                {
                    this.toolStripButton9.Enabled = true;
                    this.toolStripButton10.Enabled = true;
                }

                if (rw1 == 1 && this.c1FlexGrid1.Rows.Count == 3)
                {
                    this.toolStripButton9.Enabled = false;
                    this.toolStripButton10.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Delete is enabled only for a data row whose ParamNumber cell is not null; the header row
        /// or no selection leaves it off.
        /// </summary>
        private void setDeleteEnabled()
        {
            this.toolStripButton8.Enabled = false;

            if (this.c1FlexGrid1.RowSel < 1)
            {
                return;
            }

            if (this.c1FlexGrid1[this.c1FlexGrid1.RowSel, "ParamNumber"] != null)
            {
                this.toolStripButton8.Enabled = true;
                return;
            }
            this.toolStripButton8.Enabled = false;


        }

        /// <summary>
        /// Ungroup needs a selected row with a nonzero GroupId and, if the row has a number, a
        /// parameter that Global.MainParameters.NumberExist still finds. With no data row selected,
        /// the button keeps its previous state.
        /// </summary>
        private void setUngroupEnabled()
        {
            try
            {
                bool boolEnabled = true;

                if (this.c1FlexGrid1.RowSel < 1)
                {
                    return;
                }
                if (FGFunctions.isEmptyCell(this.c1FlexGrid1[this.c1FlexGrid1.RowSel, "GroupId"]))
                {
                    boolEnabled = false;
                }
                if (Convert.ToInt16(this.c1FlexGrid1[this.c1FlexGrid1.RowSel, "GroupId"]) == 0)
                {
                    boolEnabled = false;
                }
                if (!FGFunctions.isEmptyCell(this.c1FlexGrid1[this.c1FlexGrid1.RowSel, "ParamNumber"]))
                {
                        if (!Global.MainParameters.NumberExist(Convert.ToInt32(this.c1FlexGrid1[this.c1FlexGrid1.RowSel, "ParamNumber"])))
                        {
                            boolEnabled = false;
                        }
                }
                this.toolStripButton12.Enabled = boolEnabled;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Switches the grid to the stored conditions for a control and property pair. If a head
        /// exists and withOutMessage is true or the user agrees, all data rows except the trailing
        /// one are removed and the head's rows filled in, unchanged. If the user declines, the
        /// current rows stay but lose their property values, connectors and groups and take the new
        /// property name. With no stored head the same happens, and a new empty head is started.
        /// </summary>
        private void loadCondition(string controlName, string controlProperty,bool withOutMessage=false)
        {
            try
            {
                this.tmpConditionHead = currentPage.ConditionHeads.Where(x => x.ControlName == controlName && x.ControlProperty == controlProperty).FirstOrDefault();
                if (tmpConditionHead != null)
                {
                    
                    if (withOutMessage || MessageBox.Show(Global.sLanguage[1755].Replace("xxx", controlName).Replace("yyy", controlProperty), Global.sLanguage[1758], MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        removeAllMerged();
                        // RemoveRange(1, Rows.Count - 2) keeps the header and the last row, so the
                        // trailing blank row survives: with 6 rows, rows 1-4 go and the former row
                        // 5 becomes row 1.
                        this.c1FlexGrid1.Rows.RemoveRange(1, this.c1FlexGrid1.Rows.Count - 2);
                        this.c1FlexGrid1.Cols["PropValue"].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
                        conditions.FillCurrentConditions(this.c1FlexGrid1, this.currentPage, this.tmpConditionHead.Hid, false);
                        this.setDeleteEnabled();
                        this.setUpDownEnabled();
                        this.c1FlexGrid1.Rows.Count = this.c1FlexGrid1.Rows.Count + 1;
                        this.isChanged = false;

                    }
                    else
                    {
                        this.removeAllMerged();
                        // Rows 1 to Rows.Count-2 take the new property; the trailing blank row is
                        // left out.
                        C1.Win.C1FlexGrid.CellRange r = this.c1FlexGrid1.GetCellRange(1, this.c1FlexGrid1.Cols["ControlProperty"].Index, this.c1FlexGrid1.Rows.Count - 2, this.c1FlexGrid1.Cols["ControlProperty"].Index);
                        r.Data = this.c1Combo2.Text;
                        Conditions.setAllMerge(this.c1FlexGrid1);
                    }
                }
                else
                {
                    this.removeAllMerged();
                    C1.Win.C1FlexGrid.CellRange r= this.c1FlexGrid1.GetCellRange(1, this.c1FlexGrid1.Cols["ControlProperty"].Index, this.c1FlexGrid1.Rows.Count-2, this.c1FlexGrid1.Cols["ControlProperty"].Index);
                    r.Data=this.c1Combo2.Text;
                    Conditions.setAllMerge(this.c1FlexGrid1);
                    this.tmpConditionHead = new ConditionHead();
                }
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }

        }

        /// <summary>
        /// Reacts to a newly chosen control by refilling the property list for it. If no property
        /// is chosen yet, rows already in the grid can first be saved under the previous control
        /// and property captured in c1Combo1_BeforeOpen, and the grid is then cleared to a single
        /// blank row. With a property already chosen, a new head loads the stored conditions for
        /// the new pair.
        /// </summary>
        private void c1Combo1_TextChanged(object sender, EventArgs e)
        {
            if (c1Combo2.Enabled)
            {
                fillC1Combo2(this.c1Combo1.Text);
            }
            if (this.c1Combo2.Text.Length == 0 )
            {
                if (c1Combo2.Enabled && this.c1FlexGrid1.Rows.Count > 1 && !checkEmptyRow(1))
                {
                    if (MessageBox.Show(Global.sLanguage[1823], Global.sLanguage[1285], MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        if (this.checkBeforeSave() == string.Empty)
                        {
                            // Saves under oldControlName and oldPropValue rather than the combo
                            // texts, because the combos already show the new choice.
                            Conditions.Save(this.c1FlexGrid1, this.currentPage, this.tmpConditionHead, this.oldControlName, this.oldPropValue);
                            Id = 0;
                            isChanged = false;
                        }
                    }
                }
                removeAllMerged();
                this.c1FlexGrid1.Rows.RemoveRange(1, this.c1FlexGrid1.Rows.Count - 2);
                if (this.c1FlexGrid1.Rows.Count == 2)
                     this.c1FlexGrid1.Rows[1].Clear(C1.Win.C1FlexGrid.ClearFlags.All);
            }
            else
            {
                if (Id == 0)
                {
                        loadCondition(this.c1Combo1.Text,this.c1Combo2.Text,false);
                }

            }

        }

        /// <summary>
        /// Needs both a control and a property. For a new head, the PropValue editor is set up for
        /// the property (colour button for BackColor, True|False otherwise), OK is enabled and any
        /// stored conditions for the pair are offered. For an existing head the stored rows are
        /// loaded, and a prompt appears only once firstFormload has been cleared.
        /// </summary>
        private void c1Combo2_TextChanged(object sender, EventArgs e)
        {
            if (this.c1Combo1.Text.Length == 0)
            {
                return;
            }
            if (this.c1Combo2.Text.Length == 0)
            {
                return;
            }

            if (Id == 0)
            {
                if (this.c1Combo2.Text != Dashboard.Enums.ConditionProperties.BackColor.ToString())
                {
                    this.c1FlexGrid1.Cols["PropValue"].ComboList = "True|False";
                    this.c1FlexGrid1.Cols["PropValue"].DataType = typeof(string);
                }
                else
                {
                    this.c1FlexGrid1.Cols["PropValue"].ComboList = "...";
                    this.c1FlexGrid1.Cols["PropValue"].DataType = typeof(Color);
                }
                
                cmdOk.Enabled = true;
                loadCondition(this.c1Combo1.Text, this.c1Combo2.Text,false);
            }        
            else
            {
                loadCondition(this.c1Combo1.Text, this.c1Combo2.Text,firstFormload);
            }
               
        }

       

        /// <summary>
        /// Ctrl+Q is passed to Global.MainParameters.GlobalKeyHandler with this form. KeyPreview is
        /// on, so the form sees the key before the focused control does.
        /// </summary>
        private void FrmControlConditions_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Q && e.Modifiers == Keys.Control) //ctrl+q
            {
                Form form_local = this;
                Global.MainParameters.GlobalKeyHandler(e, out form_local);
            }
        }

        /// <summary>
        /// Captures the current control and property before the user picks another control, for the
        /// save offered in c1Combo1_TextChanged.
        /// </summary>
        private void c1Combo1_BeforeOpen(object sender, CancelEventArgs e)
        {
            this.oldControlName = this.c1Combo1.Text;
            this.oldPropValue = this.c1Combo2.Text;
        }

    }
}
