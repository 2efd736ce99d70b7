// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo (a plain replacement over Windows Forms): the sizes
// of what a grid view shows, measured on the stand-in's table.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridViewInfo
    {
        private readonly GridView view;

        public GridViewInfo(GridView view)
        {
            this.view = view;
        }

        /// <summary>
        /// The height the view needs to show all its rows (column headers included when shown), but
        /// no more than the given rectangle's height.
        /// </summary>
        public int CalcRealViewHeight(Rectangle viewRect, bool calcGroupFooter)
        {
            DataGridView table = view.GridControl?.Table;
            if (table == null)
                return 0;
            int height = table.Rows.Cast<DataGridViewRow>().Sum(row => row.Height) + 2;
            if (table.ColumnHeadersVisible)
                height += table.ColumnHeadersHeight;
            return Math.Min(height, viewRect.Height);
        }

        /// <summary>Where the cell of the row and column is shown on the table; null when it is not shown.</summary>
        public GridCellInfo GetGridCellInfo(int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column)
        {
            DataGridView table = view.GridControl?.Table;
            var shown = view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            int columnIndex = shown.IndexOf(column);
            int index = view.GridControl?.TableIndex(rowHandle) ?? -1;
            if (table == null || index < 0 || index >= table.Rows.Count || columnIndex < 0 || columnIndex >= table.Columns.Count)
                return null;
            return new GridCellInfo(column, rowHandle, table.GetCellDisplayRectangle(columnIndex, index, false)) { RowInfo = new GridRowInfo(rowHandle, view.GetRow(rowHandle)) };
        }

        /// <summary>The rows the table shows now, with their bounds.</summary>
        public System.Collections.Generic.List<GridRowInfo> RowsInfo
        {
            get
            {
                DataGridView table = view.GridControl?.Table;
                var rows = new System.Collections.Generic.List<GridRowInfo>();
                if (table == null)
                    return rows;
                foreach (DataGridViewRow row in table.Rows)
                    if (row.Displayed)
                        rows.Add(new GridRowInfo { RowHandle = view.GridControl.RowHandle(row.Index), Bounds = table.GetRowDisplayRectangle(row.Index, false) });
                return rows;
            }
        }

        /// <summary>The footer (the stand-in's table shows none).</summary>
        public GridFooterInfo FooterInfo { get; } = new GridFooterInfo();

        /// <summary>The height of a data row of the table.</summary>
        public int MinRowHeight => view.GridControl?.Table?.RowTemplate.Height ?? 20;
    }
}
