// Stand-in for DevExpress XtraBars (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.Specialized;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// An item that opens a list of strings; a click on an entry makes it the current one
    /// (ItemIndex, checked when ShowChecks) and raises ListItemClick with its index.
    /// </summary>
    public class BarListItem : BarItem
    {
        public StringCollection Strings { get; } = new StringCollection();
        public bool ShowChecks { get; set; }
        public int ItemIndex { get; set; } = -1;

        public event ListItemClickEventHandler ListItemClick;

        /// <summary>Does what a click on entry index does.</summary>
        public void PerformListItemClick(int index)
        {
            ItemIndex = index;
            ListItemClick?.Invoke(this, new ListItemClickEventArgs(this, index));
        }

        protected override ToolStripItem CreateStripItemCore(bool inMenu)
        {
            ToolStripDropDownItem stripItem = inMenu ? new ToolStripMenuItem() : new ToolStripDropDownButton();
            stripItem.DropDownOpening += delegate
            {
                stripItem.DropDownItems.Clear();
                for (int i = 0; i < Strings.Count; i++)
                {
                    int index = i;
                    var entry = new ToolStripMenuItem(Strings[i]) { Checked = ShowChecks && i == ItemIndex };
                    entry.Click += delegate { PerformListItemClick(index); };
                    stripItem.DropDownItems.Add(entry);
                }
            };
            stripItem.DropDownItems.Add(new ToolStripMenuItem());
            return stripItem;
        }
    }
}
