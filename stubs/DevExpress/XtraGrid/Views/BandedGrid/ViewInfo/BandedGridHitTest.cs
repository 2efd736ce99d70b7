// Stand-in for DevExpress (a plain replacement over Windows Forms): what part of a banded view a point is over.
namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    public enum BandedGridHitTest
    {
        None,
        Row,
        RowCell,
        Column,
        Band
    }
}
