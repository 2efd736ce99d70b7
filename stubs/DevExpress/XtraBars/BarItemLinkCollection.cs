// Stand-in for DevExpress.XtraBars.BarItemLinkCollection: the links of a bar, menu or sub-item, read live from its
// placements; adding, inserting and removing links changes those placements.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly IEnumerable<LinkPersistInfo> infos;

        public BarItemLinkCollection(IEnumerable<LinkPersistInfo> infos)
        {
            this.infos = infos;
        }

        private List<BarItemLink> links => infos.Where(i => i.Item != null).Select(i => i.Link ?? BarItemLink.Create(i.Item, i.BeginGroup)).ToList();

        private List<LinkPersistInfo> placed => infos.Where(i => i.Item != null).ToList();

        /// <summary>Raised after a link is added to or removed from the placements behind this collection.</summary>
        public event CollectionChangeEventHandler CollectionChanged
        {
            add { if (infos is LinksInfo list) list.CollectionChanged += value; }
            remove { if (infos is LinksInfo list) list.CollectionChanged -= value; }
        }

        public int Count => links.Count;
        public BarItemLink this[int index] => links[index];

        public BarItemLink Add(BarItem item)
        {
            return Insert(Count, item);
        }

        /// <summary>Places the item before the link now at the index (at the end for Count).</summary>
        public BarItemLink Insert(int index, BarItem item)
        {
            var list = (LinksInfo)infos;
            var before = index < Count ? placed[index] : null;
            var info = new LinkPersistInfo(item);
            list.Insert(before != null ? list.IndexOf(before) : list.Count, info);
            return info.Link;
        }

        public void RemoveAt(int index)
        {
            ((LinksInfo)infos).Remove(placed[index]);
        }

        /// <summary>Removes the placement the link shows (nothing when the link is not in this list).</summary>
        public void Remove(BarItemLink link)
        {
            if (link?.Info != null)
                ((LinksInfo)infos).Remove(link.Info);
        }

        public void Clear()
        {
            ((LinksInfo)infos).Clear();
        }

        public IEnumerator<BarItemLink> GetEnumerator()
        {
            return links.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>Adds a WinForms item for each link (a separator before a link that begins a group).</summary>
        internal void AddTo(ToolStripItemCollection target, bool inMenu)
        {
            foreach (var link in links)
            {
                if (link.BeginGroup && target.Count > 0)
                    target.Add(new ToolStripSeparator());
                target.Add(link.Item.CreateStripItem(link, inMenu));
            }
        }
    }
}
