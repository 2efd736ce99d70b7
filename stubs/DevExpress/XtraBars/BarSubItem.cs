// Stand-in for DevExpress.XtraBars.BarSubItem: an item that opens the items linked to it.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarSubItem : BarItem, BarLinksHolder
    {
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        private BarItemLinkCollection itemLinks;

        public BarSubItem()
        {
            LinksPersistInfo.OwnerItem = this;
        }

        public BarSubItem(BarManager manager, string caption) : this()
        {
            Caption = caption;
            manager?.Items.Add(this);
        }

        public BarSubItem(BarManager manager, string caption, BarItem[] itemLinks) : this(manager, caption)
        {
            AddItems(itemLinks);
        }

        public BarSubItem(BarManager manager, string caption, int id) : this(manager, caption)
        {
            Id = id;
        }

        public BarSubItem(BarManager manager, string caption, int id, BarItem[] itemLinks) : this(manager, caption, id)
        {
            AddItems(itemLinks);
        }

        public BarItemLink AddItem(BarItem item)
        {
            return ItemLinks.Add(item);
        }

        /// <summary>Raised when the sub-item's list opens.</summary>
        public event System.EventHandler Popup;

        /// <summary>Raised when the sub-item's list closes.</summary>
        public event System.EventHandler CloseUp;

        /// <summary>Places the item before the link (at the end when the link is not in this list).</summary>
        public BarItemLink InsertItem(BarItemLink beforeLink, BarItem item)
        {
            int index = beforeLink?.Info != null ? LinksPersistInfo.IndexOf(beforeLink.Info) : -1;
            var info = new LinkPersistInfo(item);
            LinksPersistInfo.Insert(index >= 0 ? index : LinksPersistInfo.Count, info);
            return info.Link;
        }

        /// <summary>The links of the sub-items, in order.</summary>
        public BarItemLinkCollection ItemLinks => itemLinks ?? (itemLinks = new BarItemLinkCollection(LinksPersistInfo));

        public void ClearLinks()
        {
            LinksPersistInfo.Clear();
        }

        public void AddItems(BarItem[] items)
        {
            foreach (var item in items)
                LinksPersistInfo.Add(new LinkPersistInfo(item));
        }

        protected override ToolStripItem CreateStripItemCore(bool inMenu)
        {
            ToolStripDropDownItem stripItem = inMenu ? new ToolStripMenuItem() : new ToolStripDropDownButton { AutoToolTip = false };
            stripItem.DropDownOpening += delegate
            {
                GetItemData?.Invoke(this, System.EventArgs.Empty);
                Popup?.Invoke(this, System.EventArgs.Empty);
                stripItem.DropDownItems.Clear();
                ItemLinks.AddTo(stripItem.DropDownItems, true);
            };
            stripItem.DropDownClosed += delegate { CloseUp?.Invoke(this, System.EventArgs.Empty); };
            // One placeholder entry so the drop-down arrow shows before the first opening.
            stripItem.DropDownItems.Add(new ToolStripMenuItem());
            return stripItem;
        }

        /// <summary>Raised before the submenu opens (its items may be updated).</summary>
        public event System.EventHandler GetItemData;
    }
}
