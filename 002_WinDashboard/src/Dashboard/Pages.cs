/*
 * Models one dashboard page: its caption texts, layout settings, one collection per control kind,
 * its conditions, and a count of how often each parameter number is used on the page. Fields
 * marked NonSerialized (selection, undo object, loaded flag, name and host lists) are not part of
 * the serialized state. CreateNew gives the page a fresh id and the first free display name and
 * control name. CreateDuplicate deep-copies another page into this one, points the copied
 * conditions at the new control name and renders the result into a new docking tab page.
 * AddParams, deletePageParamsList and updatePageParamsList keep ParamNumbers as reference counts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinDashboard.Dashboard.Enums;
using WinDashboard.Properties;
using WinDashboard.SetControls;
using WinDashboard.UserControls;
using System.Collections.ObjectModel;

namespace WinDashboard.Dashboard
{
    [Serializable]
    class Pages
    {
        #region Properties

        /// <summary>
        /// CreateNew sets this to a new GUID string, and the parameter cleanup in
        /// deletePageParamsList uses it to identify the page.
        /// </summary>
        internal string Id { get; set; }
        /// <summary>
        /// Display name, built with a space before the index. For a resource text P and index 3,
        /// Name is "P 3" while ControlName is "P3".
        /// </summary>
        internal string Name { get; set; }
        internal string Caption { get; set; }

        /// <summary>
        /// Caption texts per language. CreateNew sets English to the control name.
        /// </summary>
        [Category("Caption")]
        public string Chinese { get; set; }
        [Category("Caption")]
        public string English { get; set; }
        [Category("Caption")]
        public string French { get; set; }
        [Category("Caption")]
        public string German { get; set; }
        [Category("Caption")]
        public string Russian { get; set; }

        [Category("General")]
        public string ControlName { get; set; }

        internal string Notes { get; set; }
        [Category("General")]
        public Color PanelColor { get; set; }
        internal PageType PageType { get; set; }

        [Category("Margin"), DisplayName("Right")]
        public int MarginRight { get; set; }

        [Category("Margin"), DisplayName("Bottom")]
        public int MarginBottom { get; set; }

        /// <summary>
        /// GetNextPageNameIndex and GetNextPageControlNameIndex take the first page with this flag
        /// set to choose between the Page and Overview prefixes.
        /// </summary>
        [NonSerialized]
        private bool _selected;
        internal bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        /// <summary>
        /// The constructor creates one of these with a new Helper, and CreateDuplicate replaces it
        /// twice.
        /// </summary>
        [NonSerialized]
        private UndoRedo _unDoObject;
        internal UndoRedo UnDoObject
        {
            get { return _unDoObject; }
            set { _unDoObject = value; }
        }

        [NonSerialized]
        private bool _isLoaded;
        internal bool IsLoaded
        {
            get { return _isLoaded; }
            set { _isLoaded = value; }
        }

        [Browsable(false)]
        [NonSerialized]
        private Collection<string> _controlNames;
        [Browsable(false)]
        [NonSerialized]
        private Collection<object> _hostContols;

        [Browsable(false)]
        public Collection<string> ZOrderDisplay { get; set; }

        //controls
        [Browsable(false)]
        public Collection<Textbox> Textboxes { get; set; }
        [Browsable(false)]
        public Collection<Label> Labels { get; set; }
        [Browsable(false)]
        public Collection<Line> Lines { get; set; }
        [Browsable(false)]
        public Collection<Rectangle> Rectangles { get; set; }
        [Browsable(false)]
        public Collection<Circle> Circles { get; set; }
        [Browsable(false)]
        public Collection<Gauge1> Gauge1s { get; set; }
        [Browsable(false)]
        public Collection<Gauge2> Gauge2s { get; set; }
        [Browsable(false)]
        public Collection<Gauge3> Gauge3s { get; set; }
        [Browsable(false)]
        public Collection<Gauge4> Gauge4s { get; set; }
        [Browsable(false)]
        public Collection<Gauge5> Gauge5s { get; set; }
        [Browsable(false)]
        public Collection<Gauge6> Gauge6s { get; set; }
        [Browsable(false)]
        public Collection<Gauge7> Gauge7s { get; set; }
        [Browsable(false)]
        public Collection<Gauge9> Gauge9s { get; set; }
        [Browsable(false)]
        public Collection<Gauge10> Gauge10s { get; set; }
        [Browsable(false)]
        public Collection<Bulb> Bulbs { get; set; }
        [Browsable(false)]
        public Collection<BulbImage> BulbImages { get; set; }
        [Browsable(false)]
        public Collection<Listbox> Listboxes { get; set; }
        [Browsable(false)]
        public Collection<Combobox> Comboboxes { get; set; }
        [Browsable(false)]
        public Collection<Checkbox> Checkboxes { get; set; }
        [Browsable(false)]
        public Collection<OnOff> OnOffs { get; set; }
        [Browsable(false)]
        public Collection<Image> Images { get; set; }
        [Browsable(false)]
        public Collection<NumericUpDown> NumericUpDowns { get; set; }
        [Browsable(false)]
        public Collection<FlowLayoutPanel> FlowLayoutPanels { get; set; }
        [Browsable(false)]
        public Collection<RadioButton> RadioButtons { get; set; }
        [Browsable(false)]
        public Collection<Button> Buttons { get; set; }
        [Browsable(false)]
        public Collection<Chart> Charts { get; set; }
        [Browsable(false)]
        public Collection<LTLcontainer> LTLcontainers { get; set; }
        [Browsable(false)]
        public Collection<LNLcontainer> LNLcontainers { get; set; }
        [Browsable(false)]
        public Collection<Rhombus> Rhombuses { get; set; }

        [Browsable(false)]
        public Collection<ConditionHead> ConditionHeads { get; set; }
        [Browsable(false)]
        public Collection<Condition> Conditions { get; set; }
        /// <summary>
        /// Maps a parameter number to the number of uses counted on this page. updatePageParamsList
        /// never adds 0, and deletePageParamsList ignores 0.
        /// </summary>
        [Browsable(false)]
        public Dictionary<int, int> ParamNumbers { get; set; }

        internal Collection<string> ControlNames
        {
            get { return _controlNames; }
            set { _controlNames = value; }
        }

        internal Collection<object> HostContols
        {
            get { return _hostContols; }
            set { _hostContols = value; }
        }

        /// <summary>
        /// CreateNew sets "Default" for standard pages and an empty string for overview pages.
        /// </summary>
        [TypeConverter(typeof(GroupList))]
        [Category("General"), Browsable(true)]
        public string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }
        private string _groupName;

        #endregion

        /// <summary>
        /// Every collection starts empty rather than null, so controls, conditions and parameter
        /// counts can be added at once.
        /// </summary>
        internal Pages()
        {
            Textboxes = new Collection<Textbox>();
            Labels = new Collection<Label>();
            Lines = new Collection<Line>();
            Rectangles = new Collection<Rectangle>();
            Circles = new Collection<Circle>();
            Gauge1s = new Collection<Gauge1>();
            Gauge2s = new Collection<Gauge2>();
            Gauge3s = new Collection<Gauge3>();
            Gauge4s = new Collection<Gauge4>();
            Gauge5s = new Collection<Gauge5>();
            Gauge6s = new Collection<Gauge6>();
            Gauge7s = new Collection<Gauge7>();
            Gauge9s = new Collection<Gauge9>();
            Gauge10s = new Collection<Gauge10>();
            Bulbs = new Collection<Bulb>();
            BulbImages = new Collection<BulbImage>();
            Listboxes = new Collection<Listbox>();
            Comboboxes = new Collection<Combobox>();
            Checkboxes = new Collection<Checkbox>();
            OnOffs = new Collection<OnOff>();
            Images = new Collection<Image>();
            NumericUpDowns = new Collection<NumericUpDown>();
            FlowLayoutPanels = new Collection<FlowLayoutPanel>();
            RadioButtons = new Collection<RadioButton>();
            Buttons = new Collection<Button>();
            Charts = new Collection<Chart>();
            LTLcontainers = new Collection<LTLcontainer>();
            LNLcontainers = new Collection<LNLcontainer>();
            Rhombuses = new Collection<Rhombus>();
            ZOrderDisplay = new Collection<string>();
            Conditions = new Collection<Condition>();
            ConditionHeads = new Collection<ConditionHead>();
            ParamNumbers = new Dictionary<int, int>();
            ControlNames = new Collection<string>();
            HostContols = new Collection<object>();

            UnDoObject = new UndoRedo(new Helper());
        }

        /// <summary>
        /// Returns the smallest i from 1 to the page count for which no page is named prefix + " "
        /// + i. For example, with two pages named "P 1" and "P 3", i = 1 is taken and 2 is
        /// returned. If 1 to n are all taken by the n pages, then n + 1 must be free. The prefix
        /// follows the selected page's type, or Page when none is selected. Any exception is shown
        /// in a message box and 0 is returned.
        /// </summary>
        private int GetNextPageNameIndex(Main main)
        {
            try
            {
                Pages p = main.PageList.Where(n => n.Selected == true).FirstOrDefault();
                string pageName;
                if (p == null)
                    pageName = Resources.Page;
                else
                    pageName = p.PageType == PageType.Standard ? Resources.Page : Resources.Overview;

                List<Pages> pages = main.PageList.Select(x => x).ToList();
                for (int i = 1; i <= pages.Count; i++)
                    if (main.PageList.Where(x => x.Name == pageName + " " + i.ToString()).FirstOrDefault() == null)
                        return i;

                return pages.Count + 1;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
                return 0;
            }
        }

        /// <summary>
        /// Performs the same free-index search on ControlName, which has no space, such as "P2".
        /// The pageType argument only matters when no page is selected, because a selected page's
        /// type overrides it. There is no catch block, so exceptions reach the caller.
        /// </summary>
        internal static int GetNextPageControlNameIndex(Main main, PageType pageType = PageType.Standard)
        {
            Pages p = main.PageList.Where(n => n.Selected == true).FirstOrDefault();
            if (p != null)
                pageType = p.PageType;

            string pageName = pageType == PageType.Standard ? Resources.Page : Resources.Overview;
            List<Pages> pages = main.PageList.Select(x => x).ToList();
            for (int i = 1; i <= pages.Count; i++)
                if (main.PageList.Where(x => x.ControlName == pageName + i.ToString()).FirstOrDefault() == null)
                    return i;

            return pages.Count + 1;
        }

        /// <summary>
        /// When count is 0, the next free indices are computed; any other count is used as the
        /// index as given. If Functions.CheckEqualControlName returns true for the proposed control
        /// name, the control name is recomputed from the free-index search.
        /// </summary>
        internal void CreateNew(Main main, int count = 0)
        {
            Id = Guid.NewGuid().ToString();
            IsLoaded = true;
            PanelColor = Color.White;
            if (PageType == PageType.Standard)
            {
                Name = Resources.Page + " " + (count == 0 ? GetNextPageNameIndex(main) : count);
                ControlName = Resources.Page + (count == 0 ? GetNextPageControlNameIndex(main) : count);
                if (Functions.CheckEqualControlName(this, ControlName))
                    ControlName = Resources.Page + GetNextPageControlNameIndex(main);
                GroupName = "Default";
            }
            else
            {
                Name = Resources.Overview + " " + (count == 0 ? GetNextPageNameIndex(main) : count);
                ControlName = Resources.Overview + (count == 0 ? GetNextPageControlNameIndex(main) : count);
                if (Functions.CheckEqualControlName(this, ControlName))
                    ControlName = Resources.Overview + GetNextPageControlNameIndex(main, PageType.Overview);
                GroupName = "";
            }
            // In CreateDuplicate, this value is later overwritten by the source page's English
            // caption during the property copy.
            English = ControlName;
        }

        internal void CreateDuplicate(Helper o, Pages pageSource)
        {
            try
            {
                UnDoObject = new UndoRedo(o); o.CurrentForm.Cursor = Cursors.WaitCursor;
                CreateNew(Global.MainDashboard);
                // Type.GetProperties() with no binding flags returns only public properties, so
                // internal members such as Id, PageType, Notes and Caption are not copied and keep
                // the values CreateNew or the caller gave them. Generic-typed values, meaning the
                // collections and ParamNumbers, are deep-cloned so the duplicate does not share
                // lists with the source. Other values, such as strings, Color and int, are
                // assigned directly.
                foreach (var prop in pageSource.GetType().GetProperties())
                    if (prop.Name != "Name" && prop.Name != "ControlName")
                        if (GetType().GetProperty(prop.Name).PropertyType.IsGenericType)
                            if (prop.Name == "Conditions")
                                GetType().GetProperty(prop.Name).SetValue(this, Functions.DeepClone(prop.GetValue(pageSource, null)), null);
                            else
                                GetType().GetProperty(prop.Name).SetValue(this, Functions.DeepClone(prop.GetValue(pageSource, null)), null);
                        else
                            GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(pageSource, null), null);

                // The cloned conditions still carry the source page's control name, so this runs
                // after the copy to point them at this page.
                updatePageCondition(pageSource.ControlName);

                Global.MainDashboard.PageList.Add(this);

                DBPanel dbPanel = Functions.CreatePanel(o, this, new C1.Win.C1Command.C1DockingTabPage(), true, true);
                Global.MainDashboard.renderAll(o, this, dbPanel);
                Global.MainDashboard.SetParentForBulbImage(this, dbPanel, o);
                o.CurrentForm.s.CurPage = this;
                o.CurrentForm.Cursor = Cursors.Default;

                // The undo object is replaced once rendering is done, and only this instance is
                // subscribed to the form's enable/disable handler.
                UnDoObject = new UndoRedo(o);
                UnDoObject.EnableDisableUndoRedoFeature += o.CurrentForm.UnDoObject_EnableDisableUndoRedoFeature;
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Renames only the entries whose ControlName equals the source page's name; conditions
        /// that belong to other controls are left unchanged.
        /// </summary>
        private void updatePageCondition(string pageSourceName)
        {
            foreach (ConditionHead item in ConditionHeads)
            {
                if (item.ControlName == pageSourceName)
                    item.ControlName = this.ControlName;
            }
            foreach (Condition item in Conditions)
            {
                if (item.ControlName == pageSourceName)
                    item.ControlName = this.ControlName;
            }

        }

        /// <summary>
        /// Increments the count for paramNum, or adds it with count 1. Adding 12 twice gives {12:
        /// 2}. A null dictionary is recreated first.
        /// </summary>
        internal void AddParams(int paramNum)
        {
            if (ParamNumbers == null)
                ParamNumbers = new Dictionary<int, int>();

            if (ParamNumbers.ContainsKey(paramNum))
                ParamNumbers[paramNum] += 1;
            else
                ParamNumbers.Add(paramNum, 1);
        }

        /// <summary>
        /// Decrements the count while it is above 1. At a count of 1, the entry is removed, the
        /// parameter is deleted from the active page parameters for this page's Id, and, if
        /// isUpdateCondition is set, conditions using the number are deleted. For example, {12: 2}
        /// becomes {12: 1}, and a second call removes 12. Numbers not in the dictionary, and 0, are
        /// ignored.
        /// </summary>
        internal void deletePageParamsList(int lNumber, bool isUpdateCondition = true)
        {
            if (lNumber != 0)
                if (ParamNumbers.ContainsKey(lNumber))
                    if (ParamNumbers[lNumber] > 1)
                        ParamNumbers[lNumber] -= 1;
                    else
                    {
                        ParamNumbers.Remove(lNumber);
                        Global.MainParameters.ActivePageParametersDelete(Id, lNumber);
                        if (isUpdateCondition)
                            WinDashboard.Dashboard.Conditions.DeleteConditions(this, lNumber, WinDashboard.Dashboard.Conditions.deleteBy.paramNum);
                    }
        }

        /// <summary>
        /// Moves one use from the old number to the new one. When the two are equal, nothing is
        /// removed but a nonzero number is still added, so {5: 1} with 5 -&gt; 5 becomes {5: 2}. A
        /// new value of 0 only removes the old one. Exceptions are shown in a message box.
        /// </summary>
        internal void updatePageParamsList(int iOldValue, int iNewValue, bool isUpdateCondition = true)
        {
            try
            {
                if (iOldValue != iNewValue)
                    deletePageParamsList(iOldValue, isUpdateCondition);

                if (iNewValue != 0)
                    AddParams(iNewValue);
            }
            catch (Exception ex)
            {
                Global.ErrorMessageBox(ex);
            }
        }
    }

    /// <summary>
    /// Holds only a page id and its page type.
    /// </summary>
    class PageLight
    {
        internal string id { get; set; }
        internal PageType pageType { get; set; }
    }
}
