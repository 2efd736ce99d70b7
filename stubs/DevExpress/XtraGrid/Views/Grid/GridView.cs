// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Collections;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Rows of the bound list shown in columns; a row handle is the row's index in the list.
    /// </summary>
    public class GridView : ColumnView
    {
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        /// <summary>How many of the first SortInfo columns group the rows, and the caption format of a group row.</summary>
        public int GroupCount { get; set; }
        public string GroupFormat { get; set; }
        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();

        /// <summary>Handle (list index) of the focused row; -1 when no row is focused.</summary>
        public int FocusedRowHandle
        {
            get => GridControl != null ? GridControl.FocusedRowIndex : -1;
            set
            {
                if (GridControl == null)
                    return;
                int current = GridControl.FocusedRowIndex;
                if (value != current && current >= 0 && BeforeLeaveRow != null)
                {
                    RowAllowEventArgs e = new RowAllowEventArgs(current, true);
                    BeforeLeaveRow(this, e);
                    if (!e.Allow)
                        return;
                }
                GridControl.FocusedRowIndex = value;
            }
        }

        /// <summary>Raised before the focus leaves a row; a handler that clears Allow keeps it there.</summary>
        public event RowAllowEventHandler BeforeLeaveRow;

        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        /// <summary>Raised for a row added through the new item row (the stand-in's table adds none).</summary>
        public event InitNewRowEventHandler InitNewRow;
        /// <summary>Raised before an edited value is committed (the stand-in's table is read-only).</summary>
        public event DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler ValidatingEditor;

        internal void RaiseKeyPress(KeyPressEventArgs e)
        {
            KeyPress?.Invoke(this, e);
        }

        internal void RaiseKeyDown(KeyEventArgs e)
        {
            KeyDown?.Invoke(this, e);
        }

        public event EventHandler DoubleClick;

        public int RowCount => (GridControl?.DataSource as IList)?.Count ?? 0;

        /// <summary>The bound object of the row, or null for a handle that is no row.</summary>
        public object GetRow(int rowHandle)
        {
            IList list = GridControl?.DataSource as IList;
            return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }

        /// <summary>The bound object of the focused row, or null.</summary>
        public object GetFocusedRow()
        {
            return GetRow(FocusedRowHandle);
        }

        /// <summary>Shows the bound list again after it changed.</summary>
        public void RefreshData()
        {
            int count = RowCount;
            GridControl?.RefreshDataSource();
            if (count != shownRowCount)
            {
                shownRowCount = count;
                RowCountChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private int shownRowCount;

        /// <summary>Raised when the view shows the bound list again with another number of rows.</summary>
        public event EventHandler RowCountChanged;

        /// <summary>Opens the editor of the focused cell.</summary>
        public void ShowEditor()
        {
            GridControl?.Table.BeginEdit(true);
        }

        /// <summary>The row under a point given in the grid control's client coordinates.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            return GridControl != null ? GridControl.CalcHitInfo(point) : new GridHitInfo();
        }

        internal void RaiseDoubleClick(EventArgs e)
        {
            DoubleClick?.Invoke(this, e);
        }

        private int updateLevel;

        /// <summary>Rows of the bound list (the stand-in neither groups nor filters them).</summary>
        public int DataRowCount => RowCount;

        /// <summary>The stand-in shows rows in list order: a row's visible index is its handle.</summary>
        public int GetVisibleIndex(int rowHandle)
        {
            return rowHandle;
        }

        public int GetVisibleRowHandle(int visibleIndex)
        {
            return visibleIndex;
        }

        /// <summary>Handles of the selected rows, in ascending order.</summary>
        public int[] GetSelectedRows()
        {
            if (GridControl == null)
                return new int[0];
            DataGridView table = GridControl.Table;
            return table.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex)
                .Concat(table.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index))
                .Distinct().OrderBy(i => i).ToArray();
        }

        public void SelectRow(int rowHandle)
        {
            if (GridControl != null && rowHandle >= 0 && rowHandle < GridControl.Table.Rows.Count)
                GridControl.Table.Rows[rowHandle].Selected = true;
        }

        public void ClearSelection()
        {
            GridControl?.Table.ClearSelection();
        }

        /// <summary>Removes the row's object from the bound list.</summary>
        public void DeleteRow(int rowHandle)
        {
            IList list = GridControl?.DataSource as IList;
            if (list == null || rowHandle < 0 || rowHandle >= list.Count)
                return;
            list.RemoveAt(rowHandle);
            if (updateLevel == 0)
                RefreshData();
        }

        public void BeginUpdate()
        {
            updateLevel++;
        }

        /// <summary>Ends a batch of changes; the last one shows the bound list again.</summary>
        public void EndUpdate()
        {
            if (updateLevel > 0 && --updateLevel == 0)
                RefreshData();
        }

        /// <summary>The cell's value as the column shows it.</summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return column.DisplayFormat.GetDisplayText(GridControl.GetValue(GetRow(rowHandle), column.FieldName));
        }

        private GridColumn focusedColumn;

        public event FocusedColumnChangedEventHandler FocusedColumnChanged;

        /// <summary>Column of the current cell.</summary>
        public GridColumn FocusedColumn
        {
            get => focusedColumn;
            set
            {
                if (focusedColumn == value)
                    return;
                GridColumn previous = focusedColumn;
                focusedColumn = value;
                FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(previous, value));
            }
        }

        /// <summary>Called when the table's current cell moves to the shown column with this index.</summary>
        internal void OnCurrentColumnIndexChanged(int shownIndex)
        {
            GridColumn[] shown = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToArray();
            if (shownIndex >= 0 && shownIndex < shown.Length)
                FocusedColumn = shown[shownIndex];
        }
    }
}
