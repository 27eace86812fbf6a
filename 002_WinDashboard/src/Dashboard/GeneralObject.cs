/*
 * Collects the properties that a multi-selection has in common into one editable set and offers it
 * to the property grid through ICustomTypeDescriptor. Read turns an object's properties into
 * entries, and Merge intersects those entries with the set, keeping only matching name and type
 * pairs. Create drives Read and Merge against the shared Global.genObject. GetProperties wraps
 * each entry in a descriptor whose getter and setter use the entry itself, so grid edits stay in
 * the entries and no DashObject changes here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// The properties shared by all selected objects (Global.genObject), shown in the property
    /// grid for a multi-selection. An entry whose objects disagree has a null Value;
    /// DashObject.UpdateGeneralProperties writes the non-null entries back to each object.
    /// </summary>
    internal class GeneralObject : IEnumerable<CustomProperty>, ICustomTypeDescriptor
    {
        /// <summary>
        /// Entries keep the order in which reflection listed the first merged object's properties;
        /// Merge only removes entries or nulls values, so a later object never adds one.
        /// </summary>
        private readonly List<CustomProperty> _items = new List<CustomProperty>();

        /// <summary>
        /// Merges the object into Global.genObject: an empty set takes all of its properties,
        /// otherwise only properties it shares are kept and differing values become null. The
        /// selected elements are read anew, as one may have been moved or resized since.
        /// </summary>
        internal static void Create(DashObject obj)
        {
            if (obj == null)
                return;
            GeneralObject g = Global.genObject;
            // A non-empty set is rebuilt from the whole current selection. For example, with A and
            // B selected and obj C, the set takes all of A's entries, is cut down by B and then by
            // C. If no other selected object is found, the set stays empty after Clear and takes
            // all of obj's entries.
            if (g._items.Count != 0)
            {
                g._items.Clear();
                foreach (System.Windows.Forms.Control c in Global.SelectedControls)
                {
                    // Controls that have no object on their page give null and are skipped; obj is
                    // skipped here because it is merged once below.
                    DashObject selected = Functions.GetDashObjectbyId(Functions.GetControlId(c), Functions.FindPageOfControl(c));
                    if (selected != null && selected != obj)
                        Merge(g, Read(selected));
                }
            }
            Merge(g, Read(obj));
        }

        private static void Merge(GeneralObject g, List<CustomProperty> props)
        {
            if (g._items.Count == 0)
            {
                g._items.AddRange(props);
                return;
            }
            // The loop iterates over a copy because Remove would otherwise change the list while
            // it is being enumerated.
            foreach (CustomProperty item in g._items.ToList())
            {
                // A property with the same name but another type drops out. Values are compared
                // with object.Equals, so two distinct instances of a type that does not override
                // Equals count as different, and their value becomes null.
                CustomProperty p = props.FirstOrDefault(x => x.Name == item.Name && x.PropertyType == item.PropertyType);
                if (p == null)
                    g._items.Remove(item);
                else if (!Equals(p.Value, item.Value))
                    item.Value = null;
            }
        }

        /// <summary>
        /// Starts Global.genObject afresh from the properties of one object.
        /// </summary>
        internal static void CreateDefault(DashObject obj)
        {
            // After Clear the count is zero, so Create skips the rebuild and takes all of obj's
            // entries.
            Global.genObject.Clear();
            Create(obj);
        }

        private static List<CustomProperty> Read(DashObject obj)
        {
            var list = new List<CustomProperty>();
            foreach (PropertyInfo info in obj.GetType().GetProperties())
            {
                // GetCustomAttribute gives null when the attribute is absent, and a property
                // without one counts as browsable.
                BrowsableAttribute browsable = (BrowsableAttribute)Attribute.GetCustomAttribute(info, typeof(BrowsableAttribute));
                // UpdateGeneralProperties writes every shared value back, so only writable ones are shared.
                if (!info.CanRead || !info.CanWrite || info.GetIndexParameters().Length > 0 || (browsable != null && !browsable.Browsable))
                    continue;
                ReadOnlyAttribute readOnly = (ReadOnlyAttribute)Attribute.GetCustomAttribute(info, typeof(ReadOnlyAttribute));
                CategoryAttribute category = (CategoryAttribute)Attribute.GetCustomAttribute(info, typeof(CategoryAttribute));
                // The value is a snapshot taken now. A missing CategoryAttribute files the entry
                // under "General properties". Only ReadOnly(true) makes the entry read-only. All
                // attributes are kept so the descriptor can carry editors, converters and display
                // names.
                list.Add(new CustomProperty(info.Name, info.GetValue(obj, null), readOnly != null && readOnly.IsReadOnly,
                    category != null ? category.Category : "General properties")
                {
                    PropertyType = info.PropertyType,
                    Attributes = Attribute.GetCustomAttributes(info)
                });
            }
            return list;
        }

        internal void Add(CustomProperty p)
        {
            _items.Add(p);
        }

        internal void Clear()
        {
            _items.Clear();
        }

        /// <summary>
        /// Gives the first entry with that name, or null when the set has none.
        /// </summary>
        internal CustomProperty GetProperty(string name)
        {
            return _items.FirstOrDefault(x => x.Name == name);
        }

        public IEnumerator<CustomProperty> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        #region ICustomTypeDescriptor

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The attributes filter is ignored, so every entry is listed.
            return new PropertyDescriptorCollection(_items.Select(x => (PropertyDescriptor)new CustomPropertyDescriptor(x)).ToArray());
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        /// <summary>
        /// The descriptors read only their entry and never the component, so the owner is just this
        /// set.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        /// <summary>
        /// Passing true makes TypeDescriptor use the default type description instead of calling
        /// back into this ICustomTypeDescriptor, which would recurse.
        /// </summary>
        public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
        public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
        public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
        public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
        public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
        public PropertyDescriptor GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(this, true); }
        public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
        public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
        public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }

        #endregion

        private class CustomPropertyDescriptor : PropertyDescriptor
        {
            private readonly CustomProperty _item;

            /// <summary>
            /// The property's own Category and ReadOnly attributes are dropped and replaced by the
            /// entry's category; read-only state comes from IsReadOnly instead.
            /// </summary>
            internal CustomPropertyDescriptor(CustomProperty item)
                : base(item.Name, item.Attributes.Where(a => !(a is CategoryAttribute) && !(a is ReadOnlyAttribute)).Concat(new Attribute[] { new CategoryAttribute(item.Category) }).ToArray())
            {
                _item = item;
            }

            public override Type ComponentType { get { return typeof(GeneralObject); } }
            public override bool IsReadOnly { get { return _item.ReadOnly; } }
            public override Type PropertyType { get { return _item.PropertyType; } }
            /// <summary>
            /// Reset is never offered, and ShouldSerializeValue is false, so the grid never shows a
            /// value as changed from its default.
            /// </summary>
            public override bool CanResetValue(object component) { return false; }
            public override object GetValue(object component) { return _item.Value; }
            public override void ResetValue(object component) { }
            /// <summary>
            /// ValueChanged is raised so that listeners on this descriptor see the edit.
            /// </summary>
            public override void SetValue(object component, object value) { _item.Value = value; OnValueChanged(component, EventArgs.Empty); }
            public override bool ShouldSerializeValue(object component) { return false; }
        }
    }
}
