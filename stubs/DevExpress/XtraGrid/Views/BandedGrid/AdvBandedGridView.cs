// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>A banded view whose columns may sit on several rows of a band (laid out like the banded view here).</summary>
    public class AdvBandedGridView : BandedGridView
    {
    }
}
