/*
 * Maps a mouse point on a DevExpress grid or Windows-Explorer-style view to the data row under it.
 * The GetRowAtPoint overloads first resolve a row handle through the view's hit test, then ask the
 * view's data controller for that row. Null means the point is not over a row.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;
using System.Drawing;
using System.Windows.Forms;

static class GridViewExtensions
{
    public static object GetRowAtPoint(this GridView view, Point pt)
    {
        int? handle = view.GetGridRowHandleAt(pt);
        return handle == null ? null : view.GetRowByHandle(handle.Value);
    }

    public static object GetRowAtPoint(this WinExplorerView view, Point pt)
    {
        int? handle = view.GetExplorerRowHandleAt(pt);
        return handle == null ? null : view.GetRowByHandle(handle.Value);
    }

    /// <summary>
    /// Only hits on a row or a row cell count. Group rows are excluded even when the point is
    /// inside them, so a click on a group header gives null rather than a group handle.
    /// </summary>
    public static int? GetGridRowHandleAt(this GridView view, Point pt)
    {
        GridHitInfo hit = view.CalcHitInfo(pt);
        if ((hit.InRow || hit.InRowCell) && !hit.InGroupRow)
            return hit.RowHandle;
        return null;
    }

    public static int? GetExplorerRowHandleAt(this WinExplorerView view, Point pt)
    {
        WinExplorerViewHitInfo hit = view.CalcHitInfo(pt);
        // In the explorer view, only a hit on an item yields a handle. Any other area of the view
        // returns null.
        if (hit.InItem)
            return hit.RowHandle;
        return null;
    }

    public static object GetRowByHandle(this BaseView view, int row)
        => view.DataController.GetRow(row);
}
