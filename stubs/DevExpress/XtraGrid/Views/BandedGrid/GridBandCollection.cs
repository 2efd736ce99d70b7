// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.ObjectModel;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>The bands of a view, or the child bands of a band (which then become their ParentBand).</summary>
    public class GridBandCollection : Collection<GridBand>
    {
        private readonly GridBand owner;

        public GridBandCollection()
        {
        }

        internal GridBandCollection(GridBand owner)
        {
            this.owner = owner;
        }

        public void AddRange(GridBand[] bands)
        {
            foreach (GridBand band in bands)
                Add(band);
        }

        public GridBand AddBand(string caption)
        {
            var band = new GridBand { Caption = caption };
            Add(band);
            return band;
        }

        protected override void InsertItem(int index, GridBand item)
        {
            item.ParentBand = owner;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].ParentBand = null;
            base.RemoveItem(index);
        }
    }
}
