/*
 * Extension methods for DevExpress grid views and tree lists that handle Delete and Insert keys
 * and the delete button, and build tab-separated text of selected rows. The text builders write a
 * header of visible column captions in visible order, then one line per selected row or node, each
 * cell followed by a tab, and return the row count with the text. The delete handlers remove rows
 * and then refocus and reselect a nearby row before calling the optional postAction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Extenders
{
    public static partial class GridViewExtenders
    {
        internal static void HandleDeleteKey<T>(this GridView gridView, List<T> dataSource, KeyEventArgs e, Action<GridView> postAction = null)
        {
            if (dataSource == null)
                return;

            // Only Delete and Insert set e.Handled; any other key returns early and leaves it
            // unhandled.
            switch (e.KeyCode)
            {
                case Keys.Delete:
                {
                    gridView.BeginUpdate();
                    // The visible index of the focused row is the target to refocus after
                    // deletion.
                    var lastRowHandle = gridView.GetVisibleIndex(gridView.FocusedRowHandle);
                    var selectedRows = gridView.GetSelectedRows();
                    // Walks the selection from its end and lowers the target once for each deleted
                    // row above it. With focus at index 5 and rows 2, 3 and 5 selected, the target
                    // becomes 3, where the former row 6 now sits.
                    for (var i = selectedRows.Length - 1; i >= 0; i--)
                    {
                        var rowHandle = selectedRows[i];
                        if (gridView.GetVisibleIndex(rowHandle) < lastRowHandle) 
                            lastRowHandle--;
                        gridView.DeleteRow(rowHandle);
                    }
                    // Clamps the target to the last item when the deletion removed the tail of the
                    // list.
                    if (lastRowHandle >= dataSource.Count) 
                        lastRowHandle = dataSource.Count - 1;
                    gridView.FocusedRowHandle = gridView.GetVisibleRowHandle(lastRowHandle);
                    gridView.SelectRow(gridView.FocusedRowHandle);
                    gridView.EndUpdate();
                    postAction?.Invoke(gridView);
                    break;
                }
                case Keys.Insert:
                {
                    gridView.ClearSelection();
                    // Focuses the visible position one past the last item of the list.
                    gridView.FocusedRowHandle = gridView.GetVisibleRowHandle(dataSource.Count);
                }
                    break;
                default:
                    return;
            }

            e.Handled = true;
        }

        public static void processDeleteButton(this GridView gv, ButtonPredefines kind, Action<GridView> postAction = null)
        {
            switch (kind)
            {
                case ButtonPredefines.Delete:
                    var rowHandle = gv.FocusedRowHandle;
                    gv.DeleteRow(rowHandle);
                    // When the deleted row was the last one, focus moves to the new last data row.
                    if (rowHandle >= gv.DataRowCount)
                    {
                        gv.FocusedRowHandle = gv.DataRowCount - 1;
                    }
                    gv.SelectRow(gv.FocusedRowHandle);

                    postAction?.Invoke(gv);
                    break;
            }
        }

        public static Tuple<int, string> GetSelectedRowsAsText(this GridView gv, GetCellTextDelegate getCellText = null)
        {
            int count = default;
            var sb = new StringBuilder();
            var columns = gv.Columns.Where(e => e.Visible).OrderBy(e => e.VisibleIndex).ToArray();

            foreach (var col in columns)
            {
                sb.Append(col.Caption);
                sb.Append(@"	");
            }

            sb.AppendLine();

            var sels = gv.GetSelectedRows();
            foreach (var sel in sels)
            {
                for (var i = 0; i < columns.Length; i++)
                {
                    // A supplied getCellText overrides the grid's own display text for every cell.
                    string v = (getCellText != null) ? getCellText(gv, columns[i], sel) : gv.GetRowCellDisplayText(sel, columns[i]);
                    // Trailing NUL characters are trimmed from each cell.
                    sb.Append(v.TrimEnd('\0'));
                    sb.Append(@"	");
                }
                sb.AppendLine();
                // An empty selection yields count 0 and a text holding only the header line.
                count++;
            }
            return new Tuple<int, string>(count, sb.ToString());
        }

        internal static Tuple<int, string> GetTreeListAsText(this TreeList tree)
        {
            int count = default;
            var sb = new StringBuilder();

            var columns = tree.Columns.Where(e => e.Visible).OrderBy(e => e.VisibleIndex).ToArray();

            foreach (var col in columns)
            {
                sb.Append(col.Caption);
                sb.Append(@"	");
            }

            sb.AppendLine();
            WriteNodesText(tree, columns, tree.Nodes, sb, ref count);

            return new Tuple<int, string>(count, sb.ToString());
        }

        private static void WriteNodesText(TreeList tree, TreeListColumn[] cols, TreeListNodes nodes, StringBuilder sb, ref int count)
        {
            // Only selected nodes are written, each before its children. The children of an
            // unselected node are never visited, even when they are selected themselves.
            foreach (var node in nodes.Where(e=>e.Selected))
            {
                for (var i = 0; i < cols.Length; i++)
                {
                    string v = tree.GetRowCellDisplayText(node, cols[i]);
                    sb.Append(v.TrimEnd('\0'));
                    sb.Append(@"	");
                }
                sb.AppendLine();
                count++;

                WriteNodesText(tree, cols, node.Nodes, sb, ref count);
            }
        }
    }
}
