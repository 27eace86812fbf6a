using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using C1.Win.C1Command;
using HwParameters;
using WinDashboard.SetControls;
using WinDashboard.UserControls;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// The dashboard document: its pages, tab groups and window layout. Save writes it to a .dsh
    /// file with BinaryFormatter and Load reads one back as a new Main; DrawPages and
    /// DrawPagesGroup make the tab pages and panels of the pages, and renderAll puts each stored
    /// object on its panel through its SetControls factory.
    /// </summary>
    [Serializable]
    internal class Main
    {
        /// <summary>
        /// The parameters the page objects are bound to, as checked against the parameter set by
        /// VerificationParametersFromFile; not saved.
        /// </summary>
        [NonSerialized]
        private List<Parameter> _parametersFromFile = new List<Parameter>();

        public string FileId { get; set; }
        public List<Pages> PageList { get; set; }
        public Collection<Group> TabGroups { get; set; }
        public Configuration Configuration { get; set; }
        public bool IsTranslated { get; set; }
        public bool IsConditionLoad { get; set; }

        public Main()
        {
            PageList = new List<Pages>();
            TabGroups = new Collection<Group>();
            Configuration = new Configuration();
        }

        #region File

        /// <summary>
        /// Writes the .dsh file, and its copy into the working folder: the saved state that the
        /// unsaved-changes check (CompareDsh) compares with.
        /// </summary>
        internal void Save(string path)
        {
            using (FileStream stream = File.Create(path))
                new BinaryFormatter().Serialize(stream, this);
            string copy = string.IsNullOrEmpty(Global.TempFolder) ? null : Path.Combine(Global.TempFolder, Path.GetFileName(path));
            if (copy != null && Directory.Exists(Global.TempFolder) && Path.GetFullPath(copy) != Path.GetFullPath(path))
                File.Copy(path, copy, true);
        }

        /// <summary>
        /// Reads a .dsh file into a new Main; the current one is left as it is. On a read error
        /// showError shows the error and gives an empty Main, otherwise the error goes to the
        /// caller.
        /// </summary>
        internal Main Load(string path, bool showError)
        {
            try
            {
                Main main;
                using (FileStream stream = File.OpenRead(path))
                    main = (Main)new BinaryFormatter().Deserialize(stream);
                if (main.PageList == null) main.PageList = new List<Pages>();
                if (main.Configuration == null) main.Configuration = new Configuration();
                foreach (Pages page in main.PageList)
                {
                    page.ControlNames = new Collection<string>(Functions.GetDashObjects(page).Select(d => d.ControlName).Where(n => n != null).ToList());
                    page.HostContols = new Collection<object>();
                }
                main.VerificationParametersFromFile();
                return main;
            }
            catch (Exception ex)
            {
                if (!showError)
                    throw;
                Global.ErrorMessageBox(ex);
                return new Main();
            }
        }

        /// <summary>
        /// Writes the parameter set's configuration (Global.VersionDB) as config.ini into the
        /// working folder, which the zip copy of the dashboard takes up; with no working folder it
        /// goes beside the .dsh.
        /// </summary>
        internal void SaveConfigFile(string dshPath)
        {
            string folder = !string.IsNullOrEmpty(Global.TempFolder) && Directory.Exists(Global.TempFolder)
                ? Global.TempFolder : Path.GetDirectoryName(Path.GetFullPath(dshPath));
            using (FileStream stream = File.Create(Path.Combine(folder, "config.ini")))
                new BinaryFormatter().Serialize(stream, Global.VersionDB);
        }

        /// <summary>
        /// Collects the parameters the page objects are bound to, once per number, keeping only
        /// those the current parameter set still holds.
        /// </summary>
        internal void VerificationParametersFromFile()
        {
            _parametersFromFile = new List<Parameter>();
            foreach (Pages page in PageList)
                foreach (DashObject d in Functions.GetDashObjects(page))
                {
                    if (d.Parameter == null || _parametersFromFile.Any(p => p.lNumber == d.Parameter.lNumber))
                        continue;
                    if (Global.MainParameters.NumberExist(d.Parameter.lNumber))
                        _parametersFromFile.Add(d.Parameter);
                }
        }

        /// <summary>
        /// True when an object of the dashboard shows parameter lNumber and the parameter can be
        /// changed there (it is not a read-only list parameter); p is the object's parameter, or
        /// null.
        /// </summary>
        internal bool IsListFromFileContainVariableParameter(int lNumber, out Parameter p)
        {
            if (_parametersFromFile == null)
                VerificationParametersFromFile();
            p = _parametersFromFile.FirstOrDefault(x => x.lNumber == lNumber);
            return p != null && p.wListNumber != 1;
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Makes the tab page and panel of the page, or of every page when page is null, and puts
        /// the page's objects on it; select shows the (first) drawn page.
        /// </summary>
        internal void DrawPages(Helper o, bool select, Pages page)
        {
            List<Pages> pages = page == null ? PageList.ToList() : new List<Pages> { page };
            foreach (Pages pg in pages)
            {
                DBPanel panel = Functions.CreatePanel(o, pg, new C1DockingTabPage(), true, select && pg == pages[0]);
                if (pg.UnDoObject == null)
                {
                    pg.UnDoObject = new UndoRedo(o);
                    pg.UnDoObject.EnableDisableUndoRedoFeature += o.CurrentForm.UnDoObject_EnableDisableUndoRedoFeature;
                }
                renderAll(o, pg, panel);
                SetParentForBulbImage(pg, panel, o);
            }
        }

        /// <summary>
        /// Shows the standard pages of the group and hides the others; a page not drawn yet is
        /// drawn now. The shown tab is selectPage, else the group's first page.
        /// </summary>
        internal void DrawPagesGroup(Helper o, string groupControlName, Pages selectPage)
        {
            C1DockingTab dock = o.CurrentForm.c1DockingTab1;
            Group group = TabGroups.FirstOrDefault(g => g.ControlName == groupControlName);
            string selectId = selectPage != null ? selectPage.Id : group?.FirstPageId;
            C1DockingTabPage shown = null;
            foreach (C1DockingTabPage tp in dock.TabPages.Cast<C1DockingTabPage>().ToList())
            {
                Pages pg = tp.Tag == null ? null : PageList.FirstOrDefault(p => p.Id == tp.Tag.ToString());
                if (pg == null)
                    continue;
                bool inGroup = pg.GroupName == groupControlName;
                if (inGroup && !pg.IsLoaded && tp.Controls.Count > 0)
                {
                    renderAll(o, pg, (DBPanel)tp.Controls[0]);
                    SetParentForBulbImage(pg, (DBPanel)tp.Controls[0], o);
                }
                tp.TabVisible = inGroup;
                if (inGroup && (shown == null || pg.Id == selectId))
                    shown = tp;
            }
            if (shown != null)
                dock.SelectedTab = shown;
        }

        /// <summary>
        /// Puts a control for each object of the page on the panel, in the page's z-order (the
        /// last in ZOrderDisplay on top), at its stored place shifted by the panel's scrolling,
        /// and registers the page's parameters (gauges at the high send priority) and control names.
        /// </summary>
        internal void renderAll(Helper o, Pages page, DBPanel panel)
        {
            if (page.ControlNames == null)
                page.ControlNames = new Collection<string>();
            if (page.HostContols == null)
                page.HostContols = new Collection<object>();
            List<DashObject> objects = Functions.GetDashObjects(page).ToList();
            IEnumerable<DashObject> ordered = (page.ZOrderDisplay ?? new Collection<string>())
                .Select(id => objects.FirstOrDefault(d => d.Id == id))
                .Where(d => d != null)
                .Concat(objects)
                .Distinct();
            // A drawn page is an active page, bound parameters or not.
            Global.MainParameters.ActivePageParameters.TryAdd(page.Id, new Collection<ParameterLight>());
            panel.SuspendLayout();
            foreach (DashObject d in ordered.ToList())
            {
                Control c = GetControl(o, d);
                if (c == null)
                    continue;
                c.Location = Point.Add(d.Location, (Size)panel.AutoScrollPosition);
                panel.Controls.Add(c);
                c.BringToFront();
                if (d.ControlName != null && !page.ControlNames.Contains(d.ControlName))
                    page.ControlNames.Add(d.ControlName);
                d.AddParametersToPage(page.Id, d is GaugeObject ? priorityType.Priority : priorityType.Standart);
            }
            panel.ResumeLayout();
            page.IsLoaded = true;
        }

        /// <summary>
        /// Moves the bulbs whose Parent is a picture from the panel into that picture's control,
        /// where their stored location is relative to the picture.
        /// </summary>
        internal void SetParentForBulbImage(Pages page, DBPanel panel, Helper o)
        {
            foreach (BulbImage b in page.BulbImages.Where(x => x.Parent is Image))
            {
                Control bulb = Functions.GetControlbyTag(b.Id, panel);
                Control image = Functions.GetControlbyTag(b.Parent.Id, panel);
                if (bulb == null || image == null || bulb.Parent == image)
                    continue;
                panel.Controls.Remove(bulb);
                image.Controls.Add(bulb);
                bulb.Location = b.Location;
                bulb.BringToFront();
            }
        }

        /// <summary>
        /// The control of a stored object, built by its SetControls factory; null for kinds that
        /// no factory draws.
        /// </summary>
        private static Control GetControl(Helper o, DashObject d)
        {
            if (d is Textbox) return new SetControls.Textbox().GetTextbox((Textbox)d, o);
            if (d is Label) return new SetControls.Label().GetLabel((Label)d, o);
            if (d is Line) return new SetControls.Line().GetLine((Line)d, o);
            if (d is Rectangle) return new SetControls.Rectangle().GetRect((Rectangle)d, o);
            if (d is Rhombus) return new SetControls.Rhombus().GetRhomb((Rhombus)d, o);
            if (d is Circle) return new SetControls.Circle().GetCircle((Circle)d, o);
            if (d is Gauge1) return new SetControls.Gauge1().GetGauge((Gauge1)d, o);
            if (d is Gauge2) return new SetControls.Gauge2().GetGauge((Gauge2)d, o);
            if (d is Gauge3) return new SetControls.Gauge3().GetGauge((Gauge3)d, o);
            if (d is Gauge4) return new SetControls.Gauge4().GetGauge((Gauge4)d, o);
            if (d is Gauge5) return new SetControls.Gauge5().GetGauge((Gauge5)d, o);
            if (d is Gauge6) return new SetControls.Gauge6().GetGauge((Gauge6)d, o);
            if (d is Gauge7) return new SetControls.Gauge7().GetGauge((Gauge7)d, o);
            if (d is Gauge9) return new SetControls.Gauge9().GetGauge((Gauge9)d, o);
            if (d is Gauge10) return new SetControls.Gauge10().GetGauge((Gauge10)d, o);
            if (d is BulbImage) return new SetControls.BulbImage().GetBulb((BulbImage)d, o);
            if (d is Listbox) return new SetControls.Listbox().GetList((Listbox)d, o);
            if (d is Combobox) return new SetControls.Combobox().GetCombobox((Combobox)d, o);
            if (d is Checkbox) return new SetControls.Checkbox().GetCheckbox((Checkbox)d, o);
            if (d is OnOff) return new SetControls.OnOff().GetOnOff((OnOff)d, o);
            if (d is Image) return new SetControls.Image().GetImage((Image)d, o);
            if (d is NumericUpDown) return new SetControls.NumericUpDown().GetNumericUpDown((NumericUpDown)d, o);
            if (d is FlowLayoutPanel) return new SetControls.FlowLayoutPanel().GetFlowLayoutPanel((FlowLayoutPanel)d, o);
            if (d is Button) return new SetControls.Button().GetButton((Button)d, o);
            if (d is LTLcontainer) return new SetControls.LTLcontainer().GetLTLcontainer((LTLcontainer)d, o);
            if (d is LNLcontainer) return new SetControls.LNLcontainer().GetLNLcontainer((LNLcontainer)d, o);
            return null;
        }

        #endregion
    }
}
