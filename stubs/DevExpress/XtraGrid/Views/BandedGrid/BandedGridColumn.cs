// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>A column of a banded grid view: a grid column shown under a band.</summary>
    public class BandedGridColumn : GridColumn
    {
        public GridBand OwnerBand { get; internal set; }

        /// <summary>The row of its band's header rows the column stands in, and how many rows it spans.</summary>
        public int RowIndex { get; set; }
        public int RowCount { get; set; } = 1;
    }
}
