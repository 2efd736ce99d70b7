// Stand-in for DevExpress (ColumnView): a grid view that shows its rows in columns; base of GridView.
using System;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class ColumnView : BaseView
    {
        /// <summary>Handle of the focused row; -1 when no row is focused.</summary>
        public abstract int FocusedRowHandle { get; set; }

        /// <summary>The bound object of the row, or null for a handle that is no row.</summary>
        public abstract object GetRow(int rowHandle);

        public abstract int GetVisibleIndex(int rowHandle);

        public abstract int GetVisibleRowHandle(int visibleIndex);

        /// <summary>Handles of the selected rows, in ascending order.</summary>
        public abstract int[] GetSelectedRows();

        public abstract void SelectRow(int rowHandle);

        public abstract void ClearSelection();

        /// <summary>Removes the row's object from the bound list.</summary>
        public abstract void DeleteRow(int rowHandle);

        /// <summary>Selects every row.</summary>
        public void SelectAll()
        {
            GridControl?.Table.SelectAll();
        }

        /// <summary>Selects the rows from the first handle to the last, both included.</summary>
        public void SelectRange(int startRowHandle, int endRowHandle)
        {
            for (int rowHandle = Math.Min(startRowHandle, endRowHandle); rowHandle <= Math.Max(startRowHandle, endRowHandle); rowHandle++)
                SelectRow(rowHandle);
        }

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public string ViewCaption { get; set; }

        /// <summary>Text the find panel searches the rows for (empty: no search).</summary>
        public string FindFilterText { get; set; } = string.Empty;
    
        /// <summary>Number of data rows: the items of the bound list.</summary>
        public int DataRowCount => (GridControl?.DataSource as System.Collections.IList)?.Count ?? 0;

        /// <summary>Writes the value into the row's field the column shows and redraws the grid.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            if (row == null || column == null || string.IsNullOrEmpty(column.FieldName))
                return;
            var property = System.ComponentModel.TypeDescriptor.GetProperties(row)[column.FieldName];
            if (property == null || property.IsReadOnly)
                return;
            property.SetValue(row, value);
            GridControl?.Table?.Invalidate();
        }
}
}
