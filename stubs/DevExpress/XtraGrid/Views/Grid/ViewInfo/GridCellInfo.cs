// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo (a plain replacement over Windows Forms): where a
// cell of the grid is shown.
using System.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridCellInfo
    {
        public GridCellInfo(GridColumn column, int rowHandle, Rectangle bounds)
        {
            Column = column;
            RowHandle = rowHandle;
            Bounds = bounds;
        }

        public GridColumn Column { get; }

        public int RowHandle { get; }

        public Rectangle Bounds { get; }
    }
}
