// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.ViewInfo.WinExplorerViewHitInfo: the item under a point.
namespace DevExpress.XtraGrid.Views.WinExplorer.ViewInfo
{
    public class WinExplorerViewHitInfo
    {
        public bool InItem { get; internal set; }
        public int RowHandle { get; internal set; } = -1;
    }
}
