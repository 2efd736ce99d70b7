// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.Generic;

namespace DevExpress.XtraLayout
{
    /// <summary>The pages of a tabbed group.</summary>
    public class TabbedGroupsCollection : BaseItemCollection
    {
        private readonly List<LayoutControlGroup> pages = new List<LayoutControlGroup>();

        public int Count => pages.Count;
        public LayoutControlGroup this[int index] => pages[index];

        public void Add(LayoutControlGroup page)
        {
            pages.Add(page);
        }

        /// <summary>Adds the groups among the items as pages.</summary>
        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (var item in items)
                if (item is LayoutControlGroup page)
                    pages.Add(page);
        }

        public override IEnumerator<BaseLayoutItem> GetEnumerator()
        {
            foreach (var page in pages)
                yield return page;
        }
    }
}
