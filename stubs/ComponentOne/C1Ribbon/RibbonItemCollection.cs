// Stand-in for the ComponentOne library: the items of a ribbon group, menu, split button or list.
using System;

namespace C1.Win.C1Ribbon
{
    public class RibbonItemCollection : RibbonCollection<RibbonItem>
    {
        internal RibbonItemCollection(Action changed) : base(changed) { }

        protected override void OnItemAdded(RibbonItem item)
        {
            item.Owner = this;
        }
    }
}
