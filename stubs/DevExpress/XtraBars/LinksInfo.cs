// Stand-in for DevExpress.XtraBars.LinksInfo: the placements of bar items in one bar, menu or sub-item (or, for an
// item's own list, every place the item is shown). Each change is reported through CollectionChanged.
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DevExpress.XtraBars
{
    public class LinksInfo : Collection<LinkPersistInfo>
    {
        /// <summary>Set for an item's own list of placements; null for the links of a bar or menu.</summary>
        private readonly BarItem placementsOf;

        public LinksInfo() { }

        internal LinksInfo(BarItem placementsOf)
        {
            this.placementsOf = placementsOf;
        }

        /// <summary>The sub-item these links open in; null for a bar or pop-up menu.</summary>
        internal BarItem OwnerItem { get; set; }

        /// <summary>The menu or bar that shows these links (set as a popup menu opens).</summary>
        internal object Holder { get; set; }

        internal event CollectionChangeEventHandler CollectionChanged;

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (var info in infos)
                Add(info);
        }

        protected override void InsertItem(int index, LinkPersistInfo item)
        {
            base.InsertItem(index, item);
            if (placementsOf == null)
                item.Owner = this;
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, item));
        }

        /// <summary>A placement removed here is removed from the other list too (bar or menu, and the item's own).</summary>
        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            if (placementsOf == null)
                item.Item?.LinkInfos.Remove(item);
            else
                item.Owner?.Remove(item);
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, item));
        }

        protected override void ClearItems()
        {
            while (Count > 0)
                RemoveItem(Count - 1);
        }
    }
}
