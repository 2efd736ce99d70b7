// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.ViewInfo.WinExplorerItemViewInfo: one drawn item and its row.
using System.Drawing;

namespace DevExpress.XtraGrid.Views.WinExplorer.ViewInfo
{
    public class WinExplorerItemViewInfo
    {
        public WinExplorerItemViewInfo(WinExplorerRow row, Rectangle bounds)
        {
            Row = row;
            Bounds = bounds;
        }

        public WinExplorerRow Row { get; }
        public Rectangle Bounds { get; }
    }
}
