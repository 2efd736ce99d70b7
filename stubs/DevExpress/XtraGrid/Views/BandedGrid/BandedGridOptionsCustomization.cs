// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>What the user may change in a banded view: also whether columns and bands may be dragged under other bands.</summary>
    public class BandedGridOptionsCustomization : GridOptionsCustomization
    {
        public bool AllowChangeColumnParent { get; set; }

        public bool AllowChangeBandParent { get; set; }
    }
}
