// Stand-in for DevExpress.XtraBars.BarSubItem: an item that opens the items linked to it.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarSubItem : BarItem
    {
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();

        /// <summary>Raised when the sub-item's list opens.</summary>
        public event System.EventHandler Popup;

        /// <summary>The links of the sub-items, in order.</summary>
        public BarItemLinkCollection ItemLinks => new BarItemLinkCollection(LinksPersistInfo);

        public void AddItems(BarItem[] items)
        {
            foreach (var item in items)
                LinksPersistInfo.Add(new LinkPersistInfo(item));
        }

        protected override ToolStripItem CreateStripItemCore(bool inMenu)
        {
            ToolStripDropDownItem stripItem = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            stripItem.DropDownOpening += delegate
            {
                Popup?.Invoke(this, System.EventArgs.Empty);
                stripItem.DropDownItems.Clear();
                ItemLinks.AddTo(stripItem.DropDownItems, true);
            };
            // One placeholder entry so the drop-down arrow shows before the first opening.
            stripItem.DropDownItems.Add(new ToolStripMenuItem());
            return stripItem;
        }
    }
}
