// Stand-in for DevExpress (a plain replacement over Windows Forms): a shown row of a grid view, where it stands and
// the bound object.
using System.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridRowInfo
    {
        public GridRowInfo()
        {
        }

        public GridRowInfo(int rowHandle, object rowKey)
        {
            RowHandle = rowHandle;
            RowKey = rowKey;
        }

        public GridRowInfo(int rowHandle, Rectangle bounds)
        {
            RowHandle = rowHandle;
            Bounds = bounds;
        }

        public int RowHandle { get; set; }

        public Rectangle Bounds { get; set; }

        public object RowKey { get; }
    }
}
