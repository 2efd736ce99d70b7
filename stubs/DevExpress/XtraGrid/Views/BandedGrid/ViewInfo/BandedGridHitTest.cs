// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    /// <summary>The kind of banded grid element under a point: a grid element or a band's header.</summary>
    public enum BandedGridHitTest
    {
        None,
        Row,
        RowCell,
        Column,
        Band
    }
}
