// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.ObjectModel;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>The columns shown under a band; a column added here gets the band as its OwnerBand.</summary>
    public class GridBandColumnCollection : Collection<BandedGridColumn>
    {
        private readonly GridBand band;

        internal GridBandColumnCollection(GridBand band)
        {
            this.band = band;
        }

        /// <summary>How many of the band's columns are shown.</summary>
        public int VisibleColumnCount => System.Linq.Enumerable.Count(this, c => c.Visible);

        public void AddRange(BandedGridColumn[] columns)
        {
            foreach (BandedGridColumn column in columns)
                Add(column);
        }

        protected override void InsertItem(int index, BandedGridColumn item)
        {
            item.OwnerBand = band;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].OwnerBand = null;
            base.RemoveItem(index);
        }
    }
}
