/*
 * Delegate type for a callback that returns the display text of one grid cell from its view,
 * column and row handle.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Extenders
{
    public delegate string GetCellTextDelegate(GridView gv, GridColumn col, int rowHandle);
}
