// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridRowInfo (a plain replacement over Windows Forms): a row
// of the grid as it is drawn (its handle and bounds).
using System.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridRowInfo
    {
        public GridRowInfo(int rowHandle, Rectangle bounds)
        {
            RowHandle = rowHandle;
            Bounds = bounds;
        }

        public int RowHandle { get; }
        public Rectangle Bounds { get; }
    }
}
