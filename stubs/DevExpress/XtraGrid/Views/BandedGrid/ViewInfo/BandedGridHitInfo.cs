// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    /// <summary>What lies under a point of a banded view; the stand-in's headers are its bands' (a header's band is the band panel).</summary>
    public class BandedGridHitInfo : GridHitInfo
    {
        /// <summary>The band under the point; null when none.</summary>
        public GridBand Band { get; set; }

        public bool InBandPanel => Band != null;

        /// <summary>The banded column under the point; null when none.</summary>
        public new BandedGridColumn Column
        {
            get { return base.Column as BandedGridColumn; }
            set { base.Column = value; }
        }

        /// <summary>What the point is over: a band header, a column header, a row or a cell.</summary>
        public new BandedGridHitTest HitTest => InRowCell ? BandedGridHitTest.RowCell : InRow ? BandedGridHitTest.Row
            : InColumn ? BandedGridHitTest.Column : InBandPanel ? BandedGridHitTest.Band : BandedGridHitTest.None;
    }
}
