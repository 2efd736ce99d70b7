// Stand-in for DevExpress XtraBars (a plain replacement over Windows Forms): only what the code calls.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>An item that holds other items' links and opens them as a list.</summary>
    public class BarLinkContainerItem : BarItem
    {
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();

        public BarItemLinkCollection ItemLinks => new BarItemLinkCollection(LinksPersistInfo);

        protected override ToolStripItem CreateStripItemCore(bool inMenu)
        {
            ToolStripDropDownItem stripItem = inMenu ? new ToolStripMenuItem() : new ToolStripDropDownButton();
            stripItem.DropDownOpening += delegate
            {
                stripItem.DropDownItems.Clear();
                ItemLinks.AddTo(stripItem.DropDownItems, true);
            };
            stripItem.DropDownItems.Add(new ToolStripMenuItem());
            return stripItem;
        }
    }
}
