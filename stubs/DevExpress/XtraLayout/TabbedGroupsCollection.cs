// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.Generic;

namespace DevExpress.XtraLayout
{
    /// <summary>The pages of a tabbed group.</summary>
    public class TabbedGroupsCollection : BaseItemCollection
    {
        private readonly List<LayoutControlGroup> pages = new List<LayoutControlGroup>();
        private readonly TabbedControlGroup group;

        internal TabbedGroupsCollection(TabbedControlGroup group)
        {
            this.group = group;
        }

        public int Count => pages.Count;
        public LayoutControlGroup this[int index] => pages[index];

        /// <summary>Adds a page; the owning layout control takes its items' controls.</summary>
        public void Add(LayoutControlGroup page)
        {
            pages.Add(page);
            group.Owner?.OnItemAdded(page);
        }

        /// <summary>Adds the groups among the items as pages.</summary>
        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (var item in items)
                if (item is LayoutControlGroup page)
                    Add(page);
        }

        public override IEnumerator<BaseLayoutItem> GetEnumerator()
        {
            foreach (var page in pages)
                yield return page;
        }
    }
}
