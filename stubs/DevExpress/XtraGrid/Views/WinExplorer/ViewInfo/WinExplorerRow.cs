// Stand-in for DevExpress (the row an item of a WinExplorer view shows): its handle and bound object (RowKey).
namespace DevExpress.XtraGrid.Views.WinExplorer.ViewInfo
{
    public class WinExplorerRow
    {
        public WinExplorerRow(int rowHandle, object rowKey)
        {
            RowHandle = rowHandle;
            RowKey = rowKey;
        }

        public int RowHandle { get; }
        public object RowKey { get; }
    }
}
