// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo (a plain replacement over Windows Forms): where a
// cell of the grid is shown, and the view info of the editor that draws it.
using System.Drawing;
using DevExpress.XtraEditors.ViewInfo;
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

        public GridCellInfo(BaseEditViewInfo viewInfo)
        {
            ViewInfo = viewInfo;
        }

        public BaseEditViewInfo ViewInfo { get; }

        /// <summary>The row the cell is in (its bound object set by the view that shows it).</summary>
        public GridRowInfo RowInfo { get; set; }
    }
}
