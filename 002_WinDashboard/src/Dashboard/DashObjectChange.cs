using System.Collections.Generic;
using System.Drawing;
using WinDashboard.Dashboard.Enums;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// One step of the undo and redo history: what was done (action) to which object of which
    /// page, with the location, size or property value to go back to, and the conditions of an
    /// element that a step removes.
    /// </summary>
    internal class DashObjectChange
    {
        public ActionType action;
        public DashObject dashObject;
        public string controlId;
        public string pageId;
        public string parentId;
        public Point location;
        public Size size;
        public string propertyName;
        public object propertyValue;
        public List<ConditionHead> conditionHeads;
        public List<Condition> conditions;
    }
}
