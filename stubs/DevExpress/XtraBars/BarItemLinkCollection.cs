// Stand-in for DevExpress.XtraBars.BarItemLinkCollection: the links of a bar, menu or sub-item.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarItemLinkCollection : IEnumerable
    {
        private readonly List<BarItemLink> links;

        public BarItemLinkCollection(IEnumerable<LinkPersistInfo> infos)
        {
            links = infos.Where(i => i.Item != null).Select(i => i.Link ?? new BarItemLink(i.Item, i.BeginGroup)).ToList();
        }

        public int Count => links.Count;
        public BarItemLink this[int index] => links[index];

        public IEnumerator GetEnumerator()
        {
            return links.GetEnumerator();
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
