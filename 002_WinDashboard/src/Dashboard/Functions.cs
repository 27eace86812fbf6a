using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using C1.C1Zip;
using C1.Win.C1Command;
using HwParameters;
using WinDashboard.Properties;
using WinDashboard.SetControls;
using WinDashboard.UserControls;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Shared helpers: lookups of models and controls, names and places for new elements, sizes
    /// and locations that respect the transparent host, copies and comparisons.
    /// </summary>
    internal static class Functions
    {
        /// <summary>
        /// Names of properties hidden from the property grid, per object.
        /// </summary>
        private static readonly ConditionalWeakTable<object, HashSet<string>> _hidden = new ConditionalWeakTable<object, HashSet<string>>();

        #region Models

        /// <summary>
        /// Every element model of the page, from all of its element collections.
        /// </summary>
        internal static IEnumerable<DashObject> GetDashObjects(Pages page)
        {
            if (page == null)
                yield break;
            foreach (PropertyInfo info in typeof(Pages).GetProperties())
            {
                if (!info.PropertyType.IsGenericType || !typeof(DashObject).IsAssignableFrom(info.PropertyType.GetGenericArguments()[0]))
                    continue;
                var list = info.GetValue(page, null) as IEnumerable;
                if (list == null)
                    continue;
                foreach (DashObject d in list)
                    yield return d;
            }
        }

        internal static DashObject GetDashObjectbyId(string id, Pages page)
        {
            if (id == null)
                return null;
            return GetDashObjects(page).FirstOrDefault(d => d.Id == id);
        }

        internal static DashObject GetDashObjectbyName(string controlName, Pages page)
        {
            return GetDashObjects(page).FirstOrDefault(d => d.ControlName == controlName);
        }

        /// <summary>
        /// True when another page, or an element of this page, already uses the name.
        /// </summary>
        internal static bool CheckEqualControlName(Pages page, string controlName)
        {
            if (Global.MainDashboard.PageList.Any(p => p != page && p.ControlName == controlName))
                return true;
            return GetDashObjects(page).Any(d => d.ControlName == controlName);
        }

        /// <summary>
        /// Gives the model a name no other element of the page has: a copied name that is still
        /// free is kept, otherwise the first free name of its type ("Textbox1", "Textbox2", ...).
        /// </summary>
        internal static void SetDashObjName(Pages page, DashObject obj)
        {
            var used = new HashSet<string>(GetDashObjects(page).Where(d => d != obj).Select(d => d.ControlName));
            if (page.ControlNames != null)
                used.UnionWith(page.ControlNames);
            if (string.IsNullOrEmpty(obj.ControlName) || used.Contains(obj.ControlName))
            {
                string prefix = obj.Type.ToString();
                int i = 1;
                while (used.Contains(prefix + i))
                    i++;
                obj.ControlName = prefix + i;
            }
            obj.Name = obj.ControlName;
        }

        /// <summary>
        /// The first place from StandardControlPlacement, stepping by IncreaseLocation, where no
        /// element of that type of the page already sits.
        /// </summary>
        internal static Point SetMatchedLocation(Pages page, ObjectType type)
        {
            var taken = GetDashObjects(page).Where(d => d.Type == type).Select(d => d.Location).ToList();
            var p = new Point(Constants.StandardControlPlacement, Constants.StandardControlPlacement);
            while (taken.Contains(p))
                p.Offset(Constants.IncreaseLocation, Constants.IncreaseLocation);
            return p;
        }

        internal static Size SetSize(DashObject obj)
        {
            return obj.Size;
        }

        /// <summary>
        /// Next free rule number (Hid) of the page.
        /// </summary>
        internal static int GetNextConditionHeadIndex(Pages page)
        {
            int max = 0;
            if (page.ConditionHeads.Count > 0)
                max = page.ConditionHeads.Max(h => h.Hid);
            if (page.Conditions.Count > 0)
                max = Math.Max(max, page.Conditions.Max(c => c.Hid));
            return max + 1;
        }

        internal static int GetNextGoupNameIndex()
        {
            return NextFreeIndex(Global.MainDashboard.TabGroups.Select(g => g.Name));
        }

        internal static int GetNextControlNameIndex()
        {
            return NextFreeIndex(Global.MainDashboard.TabGroups.Select(g => g.ControlName));
        }

        private static int NextFreeIndex(IEnumerable<string> names)
        {
            var used = new HashSet<string>(names);
            int i = 1;
            while (used.Contains(Resources.GroupName + " " + i))
                i++;
            return i;
        }

        #endregion

        #region Controls

        /// <summary>
        /// The logical container of a control; a transparent host's is its host parent.
        /// </summary>
        internal static Control GetParent(Control control)
        {
            var host = control as TransparentHost;
            return host != null ? host.HostParent : control.Parent;
        }

        internal static Point GetLocation(Control control)
        {
            var host = control as TransparentHost;
            return host != null ? host.HostLocation : control.Location;
        }

        internal static Size GetSize(Control control)
        {
            var host = control as TransparentHost;
            return host != null ? host.HostSize : control.Size;
        }

        internal static DBPanel FindPanelOfControl(Control control)
        {
            Control c = control;
            while (c != null && !(c is DBPanel))
                c = GetParent(c);
            return (DBPanel)c;
        }

        internal static Pages FindPageOfControl(object control)
        {
            DBPanel panel = FindPanelOfControl(control as Control);
            if (panel == null || panel.Tag == null)
                return null;
            return Global.MainDashboard.PageList.FirstOrDefault(p => p.Id == panel.Tag.ToString());
        }

        internal static DashboardForm GetForm(Control control)
        {
            Control c = control;
            while (c != null && !(c is DashboardForm))
                c = GetParent(c);
            return (DashboardForm)c;
        }

        /// <summary>
        /// The element id of a control: its own Tag, or that of the element it is part of.
        /// </summary>
        internal static string GetControlId(Control control)
        {
            for (Control c = control; c != null && !(c is DBPanel); c = GetParent(c))
                if (c.Tag != null)
                    return c.Tag.ToString();
            return null;
        }

        /// <summary>
        /// The element control with that Tag in the container, or in an image box on it.
        /// </summary>
        internal static Control GetControlbyTag(string id, Control container)
        {
            if (id == null || container == null)
                return null;
            foreach (Control c in container.Controls)
            {
                if (c.Tag != null && c.Tag.ToString() == id)
                    return c;
                if (c is ImageBox)
                {
                    Control inner = GetControlbyTag(id, c);
                    if (inner != null)
                        return inner;
                }
            }
            return null;
        }

        /// <summary>
        /// The parameter text box or LTL container that a text box belongs to (or the control itself).
        /// </summary>
        internal static Control GetParentTextBox(Control control)
        {
            for (Control c = control; c != null; c = c.Parent)
                if (c is ParameterTextBox || c is UserControls.LTLcontainer)
                    return c;
            return null;
        }

        /// <summary>
        /// Writes the control's place and size back into its model. Models of elements on the
        /// panel keep the unscrolled place; those inside an image box keep the place in the box.
        /// </summary>
        internal static void SetDashObject(Control control, int mode)
        {
            DashObject obj = GetDashObjectbyId(GetControlId(control), FindPageOfControl(control));
            if (obj == null)
                return;
            Point location = GetLocation(control);
            var panel = GetParent(control) as DBPanel;
            if (panel != null)
                location -= new Size(panel.AutoScrollPosition);
            obj.Location = location;
            obj.Size = GetSize(control);
        }

        /// <summary>
        /// Creates the page's panel in the tab page. With add the tab page joins the standard or
        /// overview docking tab, with select it becomes the shown tab.
        /// </summary>
        internal static DBPanel CreatePanel(Helper o, Pages page, C1DockingTabPage tabPage, bool add, bool select)
        {
            var panel = new DBPanel
            {
                Tag = page.Id,
                Dock = DockStyle.Fill,
                AutoScroll = true,
                BackColor = page.PanelColor,
                AutoScrollMargin = new Size(Math.Max(page.MarginRight, 0), Math.Max(page.MarginBottom, 0))
            };
            panel.MouseDown += o.OnMouseDown;
            panel.MouseMove += o.OnMouseMove;
            panel.MouseUp += o.OnMouseUp;
            if (Global.IsEditMode)
                panel.ContextMenuStrip = o.PanelContextMenuStrip();
            tabPage.Tag = page.Id;
            tabPage.Text = Translation.GetCaption(page);
            tabPage.Controls.Add(panel);
            C1DockingTab dock = page.PageType == Enums.PageType.Overview ? o.CurrentForm.c1DockingTab2 : o.CurrentForm.c1DockingTab1;
            if (add && dock.TabPages.IndexOf(tabPage) < 0)
                dock.TabPages.Add(tabPage);
            if (select)
                dock.SelectedIndex = dock.TabPages.IndexOf(tabPage);
            return panel;
        }

        /// <summary>
        /// Moves the bulbs that lie wholly on the image into it, with their places in the image.
        /// </summary>
        internal static void SetImageboxOnBulbs(ImageBox image, DBPanel panel)
        {
            Pages page = FindPageOfControl(panel);
            DashObject imageObj = GetDashObjectbyId(GetControlId(image), page);
            foreach (UserControls.BulbImage bulb in panel.Controls.OfType<UserControls.BulbImage>().ToList())
            {
                if (!image.Bounds.Contains(bulb.Bounds))
                    continue;
                Point location = new Point(bulb.Left - image.Left, bulb.Top - image.Top);
                panel.Controls.Remove(bulb);
                image.Controls.Add(bulb);
                bulb.Location = location;
                bulb.BringToFront();
                DashObject bulbObj = GetDashObjectbyId(GetControlId(bulb), page);
                if (bulbObj != null)
                {
                    bulbObj.Parent = imageObj;
                    bulbObj.Location = location;
                }
            }
        }

        /// <summary>
        /// Puts the bulbs of the image back on the panel, where they were shown.
        /// </summary>
        internal static void RemoveBulbsFromImageboxToPanel(ImageBox image, DBPanel panel)
        {
            Pages page = FindPageOfControl(panel);
            foreach (UserControls.BulbImage bulb in image.Controls.OfType<UserControls.BulbImage>().ToList())
            {
                Point location = new Point(image.Left + bulb.Left, image.Top + bulb.Top);
                image.Controls.Remove(bulb);
                panel.Controls.Add(bulb);
                bulb.Location = location;
                bulb.BringToFront();
                DashObject bulbObj = GetDashObjectbyId(GetControlId(bulb), page);
                if (bulbObj != null)
                {
                    bulbObj.Parent = null;
                    bulbObj.Location = location - new Size(panel.AutoScrollPosition);
                }
            }
        }

        #endregion

        #region Property grid

        /// <summary>
        /// Shows or hides one property of the object in the property grid.
        /// </summary>
        internal static void ShowProperty(Pages page, string propertyName, bool show = true)
        {
            HashSet<string> hidden = _hidden.GetValue(page, Register);
            if (show)
                hidden.Remove(propertyName);
            else
                hidden.Add(propertyName);
        }

        /// <summary>
        /// Shows every property of the object again.
        /// </summary>
        internal static void ShowProperties(DashObject obj)
        {
            HashSet<string> hidden;
            if (obj != null && _hidden.TryGetValue(obj, out hidden))
                hidden.Clear();
        }

        private static HashSet<string> Register(object obj)
        {
            var hidden = new HashSet<string>();
            TypeDescriptor.AddProvider(new HidingProvider(TypeDescriptor.GetProvider(obj), hidden), obj);
            return hidden;
        }

        /// <summary>
        /// Leaves the hidden properties out of what the property grid sees of one object.
        /// </summary>
        private class HidingProvider : TypeDescriptionProvider
        {
            private readonly HashSet<string> _names;

            internal HidingProvider(TypeDescriptionProvider parent, HashSet<string> names) : base(parent)
            {
                _names = names;
            }

            public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
            {
                return new HidingDescriptor(base.GetTypeDescriptor(objectType, instance), _names);
            }
        }

        private class HidingDescriptor : CustomTypeDescriptor
        {
            private readonly HashSet<string> _names;

            internal HidingDescriptor(ICustomTypeDescriptor parent, HashSet<string> names) : base(parent)
            {
                _names = names;
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                return Filter(base.GetProperties(attributes));
            }

            public override PropertyDescriptorCollection GetProperties()
            {
                return Filter(base.GetProperties());
            }

            private PropertyDescriptorCollection Filter(PropertyDescriptorCollection all)
            {
                return new PropertyDescriptorCollection(all.Cast<PropertyDescriptor>().Where(p => !_names.Contains(p.Name)).ToArray());
            }
        }

        /// <summary>
        /// A gauge label format from a parameter's display format ("0.0", "F2", ...).
        /// </summary>
        internal static string LabelFormat(string sFormat)
        {
            return string.IsNullOrEmpty(sFormat) ? "0" : sFormat;
        }

        #endregion

        #region Copies and comparisons

        /// <summary>
        /// A deep copy through binary serialization; non-serialized fields come back empty.
        /// </summary>
        internal static object DeepClone(object source)
        {
            if (source == null)
                return null;
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                stream.Position = 0;
                return formatter.Deserialize(stream);
            }
        }

        internal static bool CompareImages(System.Drawing.Image a, System.Drawing.Image b)
        {
            if (a == null || b == null)
                return a == b;
            if (a.Size != b.Size)
                return false;
            return ImageBytes(a).SequenceEqual(ImageBytes(b));
        }

        private static byte[] ImageBytes(System.Drawing.Image image)
        {
            using (var stream = new MemoryStream())
            using (var bitmap = new Bitmap(image))
            {
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        internal static bool CompareLists(List<DBMenuItem> a, List<DBMenuItem> b)
        {
            if (a == null || b == null)
                return a == b;
            if (a.Count != b.Count)
                return false;
            for (int i = 0; i < a.Count; i++)
                if (a[i].Name != b[i].Name || a[i].ParentName != b[i].ParentName || a[i].IsBase != b[i].IsBase)
                    return false;
            return true;
        }

        /// <summary>
        /// Returns value with bit bitIndex (from 0) set to bit (0 or 1).
        /// </summary>
        internal static int SetValueInBits(int value, int bitIndex, byte bit)
        {
            return bit != 0 ? value | (1 << bitIndex) : value & ~(1 << bitIndex);
        }

        /// <summary>
        /// Writes a zip copy of the dashboard beside it (same name, .zip): the .dsh and the
        /// working files of the temp folder (pictures, config), not the .dsh copies kept there.
        /// </summary>
        internal static void SaveToZip(string dshPath)
        {
            var zip = new C1ZipFile();
            zip.Create(Path.ChangeExtension(dshPath, ".zip"));
            zip.Add(dshPath);
            if (!string.IsNullOrEmpty(Global.TempFolder) && Directory.Exists(Global.TempFolder))
                foreach (string file in Directory.GetFiles(Global.TempFolder))
                    if (!string.Equals(Path.GetExtension(file), ".dsh", StringComparison.OrdinalIgnoreCase))
                        zip.Add(file);
        }

        #endregion
    }
}
