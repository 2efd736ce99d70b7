// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>What the user may change in a banded view (whether columns and bands may be dragged under other bands is kept by the base).</summary>
    public class BandedGridOptionsCustomization : GridOptionsCustomization
    {
    }
}
