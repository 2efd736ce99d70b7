// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>The kind of grid element under a point.</summary>
    public enum GridHitTest
    {
        None,
        Row,
        RowCell,
        Column
    }
}
