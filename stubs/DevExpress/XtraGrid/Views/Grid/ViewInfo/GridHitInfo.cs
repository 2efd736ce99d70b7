// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>What lies under a point of a grid view: a row (and a cell of it) or nothing.</summary>
    public class GridHitInfo
    {
        public int RowHandle { get; set; } = int.MinValue;
        public bool InRow { get; set; }
        public bool InRowCell { get; set; }
    }
}
