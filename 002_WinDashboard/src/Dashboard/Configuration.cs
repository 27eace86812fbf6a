using System;
using WinDashboard.Dashboard.Enums;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Layout of a dashboard's window: where the side panel docks and how wide (or high) it is,
    /// and whether it shows the overview pages and the groups.
    /// </summary>
    [Serializable]
    internal class Configuration
    {
        public int LeftPanelWidth { get; set; }
        public bool ShowOvewView { get; set; }
        public PanelDock PanelDock { get; set; }
        public bool ShowGroups { get; set; }
    }
}
