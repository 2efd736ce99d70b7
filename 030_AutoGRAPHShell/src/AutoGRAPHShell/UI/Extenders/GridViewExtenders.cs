/*
 * Extension methods for DevExpress grid views and tree lists that delete rows and copy selected
 * rows as text. The delete helpers remove rows and then move focus and selection to a nearby
 * surviving row. The copy helpers build a tab-separated block. It has a header of visible column
 * captions in display order, then one line per selected row. They return that text together with
 * the row count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using BINParser;
using DevExpress.XtraBars;
using DevExpress.Data;
using AGInterfaces;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Extenders
{
    public static class GridViewExtenders
    {
        public static void processDeleteButton(this GridView gv, ButtonPredefines kind, Action<GridView> postAction = null)
        {
            switch (kind)
            {
                case ButtonPredefines.Minus:
                    {
                        // The handle is saved before deletion because afterwards it may point past
                        // the end; e.g. with 5 rows and handle 4 deleted, DataRowCount becomes 4
                        // and focus moves to 3.
                        int rowIndex = gv.FocusedRowHandle; //record current focused row index
                        gv.DeleteRow(rowIndex); //delete current row;
                        if (rowIndex >= gv.DataRowCount) gv.FocusedRowHandle = gv.DataRowCount - 1; //Focus to last row
                        gv.SelectRow(gv.FocusedRowHandle);
                        break;
                    }

                // Any other button kind returns here, so postAction runs only after a Minus
                // deletion.
                default:
                    return;
            }

            postAction?.Invoke(gv);
        }

        internal static void DeleteSelectedRowsOnKey<T>(this GridView e, List<T> calParameters, KeyEventArgs key, Action<GridView> step = null)
        {
            // With no backing list the key is left unhandled, so the grid processes it normally.
            if (calParameters == null) return;
            if (key.KeyCode == Keys.Insert)
            {
                e.ClearSelection();
                // Focuses the visible row whose index equals the list count and marks the key
                // handled.
                e.FocusedRowHandle = e.GetVisibleRowHandle(calParameters.Count);
                key.Handled = true;
                return;
            }
            if (key.KeyCode != Keys.Delete) return;
            var selectedRows = e.GetSelectedRows();
            var visibleIndex = e.GetVisibleIndex(e.FocusedRowHandle);
            e.BeginUpdate();
            // Walks selected rows from the end and lowers the saved focus index for each deleted
            // row above it; e.g. focus at visible index 3 with rows 1 and 3 selected ends at index
            // 2.
            for (int i = selectedRows.Length - 1; i >= 0; i--)
            {
                var gridRow = selectedRows[i];
                if (e.GetVisibleIndex(gridRow) < visibleIndex) visibleIndex -= 1;
                e.DeleteRow(gridRow);
            }
            // The clamp reads the list count after the deletions, so focus lands on the last
            // remaining item when the focused row was at or near the end.
            if (visibleIndex >= calParameters.Count) visibleIndex = calParameters.Count - 1;
            e.FocusedRowHandle = e.GetVisibleRowHandle(visibleIndex);
            e.SelectRow(e.FocusedRowHandle);
            e.EndUpdate();
            if (step != null) step(e);
            // cancel "delete" of cell data
            key.Handled = true;
        }

        /// <summary>
        /// An empty selection yields only the header line and a count of 0.
        /// </summary>
        public static Tuple<int, string> GetSelectedRowsAsText(this GridView gv, GetCellTextDelegate getCellText = null)
        {
            int numberOfRows = 0;
            StringBuilder sb = new StringBuilder();
            var cols = gv.Columns.Where(x => x.Visible).OrderBy(x => x.VisibleIndex).ToArray();

            foreach (var c in cols)
            {
                sb.Append(c.Caption);
                sb.Append("	");
            }

            sb.AppendLine();

            var selectedRowHandles = gv.GetSelectedRows();
            int rowHandle = -1;
            for (int i = 0; i < selectedRowHandles.Length; i++)
            {
                rowHandle = selectedRowHandles[i];
                for (int j = 0; j < cols.Length; j++)
                {
                    // A supplied getCellText replaces the grid's display text for every cell.
                    string text = (getCellText != null) ? getCellText(gv, cols[j], rowHandle) : gv.GetRowCellDisplayText(rowHandle, cols[j]);
                    // Trailing null characters are stripped; every cell, including the last, is
                    // followed by a tab.
                    sb.Append(text.TrimEnd('\0'));
                    sb.Append("	");
                }

                sb.AppendLine();
                numberOfRows++;
            }

            return new Tuple<int, string> (numberOfRows, sb.ToString());
        }

        #region tree list

        internal static Tuple<int, string> GetTreeListAsText(this TreeList tl)
        {
            int numberOfRows = 0;
            StringBuilder sb = new StringBuilder();
            var cols = tl.Columns.Where(x => x.Visible).OrderBy(x => x.VisibleIndex).ToArray();

            foreach (var c in cols)
            {
                sb.Append(c.Caption);
                sb.Append("	");
            }

            sb.AppendLine();

            GetTreeListSelectedRowsAsTestRow(tl, cols, tl.Nodes, sb, ref numberOfRows);

            return new Tuple<int, string>(numberOfRows, sb.ToString());
        }

        #endregion

        #region private methods - tree list

        /// <summary>
        /// Depth-first and parent before children: only selected nodes are written and descended
        /// into, so selected children of an unselected node are skipped.
        /// </summary>
        private static void GetTreeListSelectedRowsAsTestRow(
            TreeList tl, TreeListColumn[] cols, TreeListNodes nodes,
            StringBuilder sb, ref int numberOfRows)
        {
            foreach (var n in nodes.Where(x => x.Selected))
            {
                for (int j = 0; j < cols.Length; j++)
                {
                    string text = tl.GetRowCellDisplayText(n, cols[j]);
                    sb.Append(text.TrimEnd('\0'));
                    sb.Append("	");
                }
                sb.AppendLine();
                numberOfRows++;

                GetTreeListSelectedRowsAsTestRow(tl, cols, n.Nodes, sb, ref numberOfRows);
            }
        }

        #endregion
    }
}
