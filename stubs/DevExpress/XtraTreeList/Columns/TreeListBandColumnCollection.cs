// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.ObjectModel;

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>The columns of a band; a column added names the band as its parent.</summary>
    public class TreeListBandColumnCollection : Collection<TreeListColumn>
    {
        private readonly TreeListBand band;

        public TreeListBandColumnCollection(TreeListBand band)
        {
            this.band = band;
        }

        protected override void InsertItem(int index, TreeListColumn item)
        {
            base.InsertItem(index, item);
            item.ParentBand = band;
        }

        protected override void SetItem(int index, TreeListColumn item)
        {
            this[index].ParentBand = null;
            base.SetItem(index, item);
            item.ParentBand = band;
        }

        protected override void RemoveItem(int index)
        {
            this[index].ParentBand = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var column in this)
                column.ParentBand = null;
            base.ClearItems();
        }
    }
}
