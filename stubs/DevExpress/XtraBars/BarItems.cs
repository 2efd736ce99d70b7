// Stand-in for DevExpress.XtraBars.BarItems: the items a manager owns.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
    public class BarItems : Collection<BarItem>
    {
        private readonly BarManager manager;

        public BarItems(BarManager manager)
        {
            this.manager = manager;
        }

        public void AddRange(BarItem[] items)
        {
            foreach (var item in items)
                Add(item);
        }

        protected override void InsertItem(int index, BarItem item)
        {
            item.Manager = manager;
            base.InsertItem(index, item);
        }

        /// <summary>An item taken out of the manager is taken out of the bars and menus it is shown in.</summary>
        protected override void RemoveItem(int index)
        {
            BarItem item = this[index];
            base.RemoveItem(index);
            item.LinkInfos.Clear();
        }
    }
}
