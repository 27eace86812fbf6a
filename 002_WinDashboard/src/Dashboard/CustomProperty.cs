using System;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// One entry of the multi-selection property set (GeneralObject). A null Value means the
    /// selected objects hold different values.
    /// </summary>
    internal class CustomProperty
    {
        internal CustomProperty(string name, object value, bool readOnly, string category)
        {
            Name = name;
            Value = value;
            ReadOnly = readOnly;
            Category = category;
            PropertyType = value == null ? typeof(object) : value.GetType();
            Attributes = new Attribute[0];
        }

        public string Name { get; set; }
        public object Value { get; set; }
        internal bool ReadOnly { get; set; }
        internal string Category { get; set; }
        internal Type PropertyType { get; set; }
        /// <summary>
        /// Attributes of the model property (editor, converter, display name) shown in the grid.
        /// </summary>
        internal Attribute[] Attributes { get; set; }
    }
}
