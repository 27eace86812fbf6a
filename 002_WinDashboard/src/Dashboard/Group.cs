/*
 * Holds the serialized settings of one tab group. Its attributes decide how the property grid
 * shows it: Browsable(false) hides the bookkeeping fields, and Category sorts the rest into
 * General, Caption and ToolTip. Each tooltip is shown under its language name through DisplayName
 * and is edited in a multi-line editor.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// A tab group of standard pages (pages whose GroupName is the group's ControlName); the
    /// built-in one is "Default". Its caption and tooltip are kept per language.
    /// </summary>
    [Serializable]
    internal class Group
    {
        [Browsable(false)]
        public string Name { get; set; }
        /// <summary>
        /// Pages join the group when their GroupName equals this value, GroupList offers these
        /// values, and DrawPagesGroup looks the group up by it.
        /// </summary>
        [Category("General")]
        public string ControlName { get; set; }
        [Browsable(false)]
        public string Id { get; set; }
        [Browsable(false)]
        public bool IsDefault { get; set; }
        [Category("General")]
        public bool Enabled { get; set; }
        [Browsable(false)]
        public bool Selected { get; set; }
        /// <summary>
        /// DrawPagesGroup shows the page with this Id when it is given no page to select.
        /// </summary>
        [Browsable(false)]
        public string FirstPageId { get; set; }

        [Category("Caption")]
        public string German { get; set; }
        [Category("Caption")]
        public string English { get; set; }
        [Category("Caption")]
        public string Russian { get; set; }
        [Category("Caption")]
        public string French { get; set; }
        [Category("Caption")]
        public string Chinese { get; set; }

        /// <summary>
        /// The property without a language suffix holds the English tooltip.
        /// </summary>
        [Category("ToolTip")]
        [DisplayName("English")]
        [Editor(typeof(MultiLineTextEditor), typeof(UITypeEditor))]
        public string ToolTip { get; set; }
        [Category("ToolTip")]
        [DisplayName("German")]
        [Editor(typeof(MultiLineTextEditor), typeof(UITypeEditor))]
        public string ToolTipGe { get; set; }
        [Category("ToolTip")]
        [DisplayName("Russian")]
        [Editor(typeof(MultiLineTextEditor), typeof(UITypeEditor))]
        public string ToolTipRu { get; set; }
        [Category("ToolTip")]
        [DisplayName("French")]
        [Editor(typeof(MultiLineTextEditor), typeof(UITypeEditor))]
        public string ToolTipFr { get; set; }
        [Category("ToolTip")]
        [DisplayName("Chinese")]
        [Editor(typeof(MultiLineTextEditor), typeof(UITypeEditor))]
        public string ToolTipCh { get; set; }
    }
}
