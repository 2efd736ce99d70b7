// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraLayout
{
    /// <summary>Items of a layout group; adding or removing one tells the owning layout control.</summary>
    public class LayoutItemCollection : BaseItemCollection
    {
        private readonly List<BaseLayoutItem> items = new List<BaseLayoutItem>();
        private readonly LayoutControlGroup group;

        internal LayoutItemCollection(LayoutControlGroup group)
        {
            this.group = group;
        }

        public int Count => items.Count;

        public BaseLayoutItem this[int index] => items[index];

        public void Add(BaseLayoutItem item)
        {
            if (items.Contains(item))
                return;
            items.Add(item);
            item.Parent = group;
            group.Owner?.OnItemAdded(item);
        }

        public void AddRange(BaseLayoutItem[] newItems)
        {
            foreach (var item in newItems)
                Add(item);
        }

        public int IndexOf(BaseLayoutItem item) => items.IndexOf(item);

        /// <summary>The item of the given name, or null.</summary>
        public BaseLayoutItem FindByName(string name) => items.Find(item => item.Name == name);

        public void RemoveAt(int index) => Remove(items[index]);

        public bool Remove(BaseLayoutItem item)
        {
            if (!items.Remove(item))
                return false;
            group.Owner?.OnItemDetached(item);
            return true;
        }

        public void Clear()
        {
            foreach (var item in items.ToArray())
                Remove(item);
        }

        public override IEnumerator<BaseLayoutItem> GetEnumerator() => items.GetEnumerator();
    }
}
