// Stand-in for DevExpress (ColumnView): a grid view that shows its rows in columns; base of GridView.
using System;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class ColumnView : BaseView
    {
        protected ColumnView()
        {
            Columns = CreateColumnCollection();
            Columns.View = this;
        }

        /// <summary>The collection the view's columns are kept in; a banded view keeps banded columns.</summary>
        protected virtual GridColumnCollection CreateColumnCollection() => new GridColumnCollection();

        /// <summary>The shown columns, in the order they are shown.</summary>
        public System.Collections.Generic.List<GridColumn> VisibleColumns =>
            System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(System.Linq.Enumerable.Where(Columns, c => c.Visible), c => c.VisibleIndex));

        /// <summary>The focused row changed (raised by the view that shows the rows).</summary>
        public event FocusedRowChangedEventHandler FocusedRowChanged;

        protected void OnFocusedRowChanged(FocusedRowChangedEventArgs e)
        {
            FocusedRowChanged?.Invoke(this, e);
        }

        /// <summary>How many rows are selected.</summary>
        public int SelectedRowsCount => GetSelectedRows().Length;

        /// <summary>
        /// The list the rows are taken from: the grid's data source, or the list a list source (such as a DataTable)
        /// gives (its default DataView).
        /// </summary>
        public object DataSource => GridControl?.DataList;

        /// <summary>Makes the columns again: a shown column for each field of the bound rows.</summary>
        public void PopulateColumns()
        {
            PopulateColumns(GridControl?.DataList);
        }

        /// <summary>Makes the columns again: a shown column for each field of the rows of the list (or list source) given.</summary>
        public void PopulateColumns(object dataSource)
        {
            System.Collections.IList list = dataSource as System.Collections.IList ?? (dataSource as System.ComponentModel.IListSource)?.GetList();
            Columns.Clear();
            System.ComponentModel.PropertyDescriptorCollection fields = list is System.ComponentModel.ITypedList typed
                ? typed.GetItemProperties(null)
                : list != null && list.Count > 0 ? System.ComponentModel.TypeDescriptor.GetProperties(list[0]) : null;
            if (fields == null)
                return;
            int index = 0;
            foreach (System.ComponentModel.PropertyDescriptor field in fields)
                Columns.Add(new GridColumn { FieldName = field.Name, Caption = field.DisplayName, Name = "col" + field.Name, Visible = true, VisibleIndex = index++ });
        }
        /// <summary>How many rows the view shows.</summary>
        public int RowCount => (GridControl?.DataList)?.Count ?? 0;

        /// <summary>The handle of the row of the bound list's index (rows are shown in the list's order).</summary>
        public virtual int GetRowHandle(int listSourceRowIndex) => listSourceRowIndex;

        /// <summary>The bound list's index of the row (rows are shown in the list's order).</summary>
        public int GetDataSourceRowIndex(int rowHandle) => rowHandle;

        /// <summary>Shows the bound list's rows again.</summary>
        public void RefreshData() => GridControl?.RefreshDataSource();

        /// <summary>Handle of the focused row; -1 when no row is focused.</summary>
        public abstract int FocusedRowHandle { get; set; }

        /// <summary>The bound object of the row, or null for a handle that is no row.</summary>
        public abstract override object GetRow(int rowHandle);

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

        public GridColumnCollection Columns { get; }
        public string ViewCaption { get; set; }

        /// <summary>Text the find panel searches the rows for (empty: no search).</summary>
        public string FindFilterText { get; set; } = string.Empty;
    
        /// <summary>Number of data rows: the items of the bound list.</summary>
        public int DataRowCount => GridControl?.DataList?.Count ?? 0;

        /// <summary>Writes the value into the row's field the column shows (a property or a public field) and redraws the grid.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            if (row == null || column == null || string.IsNullOrEmpty(column.FieldName))
                return;
            var property = System.ComponentModel.TypeDescriptor.GetProperties(row)[column.FieldName];
            var field = property == null ? row.GetType().GetField(column.FieldName) : null;
            if (property == null ? field == null || field.IsInitOnly : property.IsReadOnly)
                return;
            if (property != null)
                property.SetValue(row, value);
            else
                field.SetValue(row, value);
            GridControl?.Table?.Invalidate();
        }
}
}
