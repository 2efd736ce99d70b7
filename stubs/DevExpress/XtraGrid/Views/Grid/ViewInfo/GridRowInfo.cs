// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>A shown row: its handle and the bound object.</summary>
    public class GridRowInfo
    {
        public GridRowInfo(int rowHandle, object rowKey)
        {
            RowHandle = rowHandle;
            RowKey = rowKey;
        }

        public int RowHandle { get; }

        public object RowKey { get; }
    }
}
