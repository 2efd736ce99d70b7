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
    public partial class GridView : ColumnView
    {
        /// <summary>The first row shown at the top of the table.</summary>
        public int TopRowIndex
        {
            get { return GridControl?.Table == null ? 0 : System.Math.Max(0, GridControl.Table.FirstDisplayedScrollingRowIndex); }
            set
            {
                if (GridControl?.Table != null && value >= 0 && value < GridControl.Table.RowCount)
                    GridControl.Table.FirstDisplayedScrollingRowIndex = value;
            }
        }

        /// <summary>The summaries shown in group rows.</summary>
        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();

        /// <summary>Sorting changes between BeginSort and EndSort are shown once, at EndSort.</summary>
        public void BeginSort()
        {
            GridControl?.Table?.SuspendLayout();
        }

        public void EndSort()
        {
            GridControl?.Table?.ResumeLayout();
            GridControl?.Table?.Invalidate();
        }

        public void InvalidateFooter()
        {
            GridControl?.Invalidate();
        }

        /// <summary>The handle of the row bound to the object; -1 when no row is.</summary>
        public int FindRow(object row)
        {
            System.Collections.IList list = GridControl?.DataList;
            return list == null ? -1 : list.IndexOf(row);
        }

        private DevExpress.XtraGrid.Controls.FindControl findPanel;

        public GridView()
        {
        }

        public GridView(GridControl ownerGrid)
        {
            GridControl = ownerGrid;
        }

        /// <summary>The view's find panel, made by CreateFindPanel the first time it is asked for.</summary>
        public DevExpress.XtraGrid.Controls.FindControl FindPanel => findPanel ?? (findPanel = CreateFindPanel(null));

        /// <summary>Makes the find panel; views with their own panel override it.</summary>
        protected virtual DevExpress.XtraGrid.Controls.FindControl CreateFindPanel(object findPanelProperties)
        {
            return new DevExpress.XtraGrid.Controls.FindControl(this, findPanelProperties);
        }

        /// <summary>Name of the kind of view.</summary>
        protected virtual string ViewName => "GridView";

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization => optionsCustomization ?? (optionsCustomization = CreateOptionsCustomization());

        private GridOptionsCustomization optionsCustomization;

        /// <summary>The view's customization options (a banded view's are BandedGridOptionsCustomization).</summary>
        protected virtual GridOptionsCustomization CreateOptionsCustomization() => new GridOptionsCustomization();
        public GridOptionsView OptionsView => optionsView ?? (optionsView = new GridOptionsView { View = this });

        private GridOptionsView optionsView;
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsClipboard OptionsClipboard { get; } = new GridOptionsClipboard();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();

        /// <summary>Focuses the last row (none when there are no rows).</summary>
        public void MoveLast()
        {
            if (RowCount > 0)
                FocusedRowHandle = RowCount - 1;
        }

        /// <summary>Focuses the last row shown (the grid shows every row).</summary>
        public void MoveLastVisible() => MoveLast();

        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        /// <summary>How many of the first SortInfo columns group the rows, and the caption format of a group row.</summary>
        public int GroupCount { get; set; }
        public string GroupFormat { get; set; }
        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();

        /// <summary>Handle (list index) of the focused row; -1 when no row is focused.</summary>
        public override int FocusedRowHandle
        {
            get => GridControl != null ? GridControl.RowHandle(GridControl.FocusedRowIndex) : -1;
            set
            {
                if (GridControl == null)
                    return;
                int current = FocusedRowHandle;
                if (value != current && current >= 0 && BeforeLeaveRow != null)
                {
                    RowAllowEventArgs e = new RowAllowEventArgs(current, true);
                    BeforeLeaveRow(this, e);
                    if (!e.Allow)
                        return;
                }
                GridControl.FocusedRowIndex = GridControl.TableIndex(value);
                RaiseFocusedRowChanged(current);
            }
        }

        private int lastFocusedRowHandle = -1;

        /// <summary>Raises FocusedRowChanged when the focused row is another than the one last reported.</summary>
        internal void RaiseFocusedRowChanged(int previous)
        {
            int now = FocusedRowHandle;
            if (now == lastFocusedRowHandle)
                return;
            lastFocusedRowHandle = now;
            OnFocusedRowChanged(new FocusedRowChangedEventArgs(previous, now));
        }

        internal void RaiseFocusedRowChanged()
        {
            RaiseFocusedRowChanged(lastFocusedRowHandle);
        }

        /// <summary>Raised when another row gets the focus.</summary>

        /// <summary>Raised after a cell's value was changed in the view.</summary>
        public event CellValueChangedEventHandler CellValueChanged;
        /// <summary>A column's width or place changed (the stand-in's columns are laid out by the grid alone: not raised).</summary>
        public event DevExpress.XtraGrid.Views.Base.ColumnEventHandler ColumnWidthChanged;
        public event System.EventHandler ColumnPositionChanged;

        /// <summary>Master-detail requests; the stand-in grid shows no detail rows, so they are not raised.</summary>
        public event MasterRowGetChildListEventHandler MasterRowGetChildList;
        public event MasterRowGetRelationCountEventHandler MasterRowGetRelationCount;
        public event MasterRowGetRelationNameEventHandler MasterRowGetRelationName;
        public event MasterRowGetRelationNameEventHandler MasterRowGetRelationDisplayCaption;
        public event MasterRowGetLevelDefaultViewEventHandler MasterRowGetLevelDefaultView;

        /// <summary>Raised while a cell's editor changes its value.</summary>
        public event CellValueChangedEventHandler CellValueChanging;

        /// <summary>Raised when an edit of a row's cells is finished.</summary>
        public event RowObjectEventHandler RowUpdated;

        internal void RaiseRowUpdated(int rowHandle)
        {
            if (rowHandle < 0)
                return;
            var validate = new ValidateRowEventArgs(rowHandle, GetRow(rowHandle));
            ValidateRow?.Invoke(this, validate);
            if (!validate.Valid)
            {
                InvalidRowException?.Invoke(this, new InvalidRowExceptionEventArgs(rowHandle, validate.Row, validate.ErrorText));
                return;
            }
            RowUpdated?.Invoke(this, new RowObjectEventArgs(rowHandle, GetRow(rowHandle)));
        }

        /// <summary>Raised before an edited row is kept; a handler clears Valid to keep it from being kept.</summary>
        public event ValidateRowEventHandler ValidateRow;

        /// <summary>Raised for a row that did not pass ValidateRow.</summary>
        public event InvalidRowExceptionEventHandler InvalidRowException;

        private readonly System.Collections.Generic.Dictionary<GridColumn, string> columnErrors = new System.Collections.Generic.Dictionary<GridColumn, string>();

        /// <summary>Marks a column of the focused row as wrong (an empty text clears the mark).</summary>
        public void SetColumnError(GridColumn column, string errorText)
        {
            if (column == null)
                return;
            if (string.IsNullOrEmpty(errorText))
                columnErrors.Remove(column);
            else
                columnErrors[column] = errorText;
        }

        public void ClearColumnErrors()
        {
            columnErrors.Clear();
        }

        public bool HasColumnErrors => columnErrors.Count > 0;

        /// <summary>Deletes the selected rows (the last first, so the handles stay right).</summary>
        public void DeleteSelectedRows()
        {
            int[] rows = GetSelectedRows();
            System.Array.Sort(rows);
            for (int i = rows.Length - 1; i >= 0; i--)
                DeleteRow(rows[i]);
        }

        public void RefreshRowCell(int rowHandle, GridColumn column)
        {
            RefreshRow(rowHandle);
        }

        /// <summary>Raised when a right click on the grid asks for a context menu.</summary>
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        /// <summary>Raised when the selected rows change.</summary>
        public event DevExpress.Data.SelectionChangedEventHandler SelectionChanged;

        internal void RaiseSelectionChanged()
        {
            SelectionChanged?.Invoke(this, new DevExpress.Data.SelectionChangedEventArgs());
        }

        /// <summary>Raised for each stage of a custom footer summary (the stand-in draws no footer).</summary>
        public event DevExpress.Data.CustomSummaryEventHandler CustomSummaryCalculate;

        /// <summary>Raised for each footer cell about to be drawn (the stand-in draws no footer).</summary>
        public event FooterCellCustomDrawEventHandler CustomDrawFooterCell;

        internal void RaisePopupMenuShowing(Point point)
        {
            PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(point) { HitInfo = GridControl?.CalcHitInfo(point) ?? new DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo() });
        }

        /// <summary>Shows the row's cells again from its bound object.</summary>
        public void RefreshRow(int rowHandle)
        {
            var table = GridControl?.Table;
            object row = GetRow(rowHandle);
            if (table == null || row == null || GridControl.TableIndex(rowHandle) >= table.Rows.Count)
                return;
            GridColumn[] shown = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToArray();
            for (int i = 0; i < shown.Length && i < table.Columns.Count; i++)
                table.Rows[GridControl.TableIndex(rowHandle)].Cells[i].Value = DisplayTextOf(shown[i], GridControl.GetValue(row, shown[i].FieldName), rowHandle);
            // a row whose object checks itself is asked for its error, as the library asks it when it draws the row
            (row as DevExpress.XtraEditors.DXErrorProvider.IDXDataErrorInfo)?.GetError(new DevExpress.XtraEditors.DXErrorProvider.ErrorInfo());
        }

        /// <summary>The value of the cell of the row in the column.</summary>
        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return column == null ? null : GridControl.GetValue(GetRow(rowHandle), column.FieldName);
        }

        /// <summary>True while the view shows that its rows are being loaded.</summary>
        public bool IsLoadingPanelVisible { get; private set; }

        /// <summary>Shows that the rows are being loaded: the grid shows the wait cursor until HideLoadingPanel.</summary>
        public void ShowLoadingPanel()
        {
            IsLoadingPanelVisible = true;
            if (GridControl != null)
                GridControl.UseWaitCursor = true;
        }

        public void HideLoadingPanel()
        {
            IsLoadingPanelVisible = false;
            if (GridControl != null)
                GridControl.UseWaitCursor = false;
        }

        /// <summary>Lets a handler replace the text a cell shows.</summary>
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        internal string DisplayTextOf(GridColumn column, object value, int listSourceRowIndex = -1)
        {
            string text = (column.ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox)?.Items.GetItem(value)?.Description; // an image combo box's entry shows its text
            var e = new CustomColumnDisplayTextEventArgs(column, value, text ?? column.DisplayFormat.GetDisplayText(value)) { ListSourceRowIndex = listSourceRowIndex };
            CustomColumnDisplayText?.Invoke(this, e);
            return e.DisplayText;
        }

        /// <summary>Lets a handler give one cell another editor than its column's.</summary>
        public event CustomRowCellEditEventHandler CustomRowCellEdit;

        /// <summary>Raised before a cell's editor opens; a handler that sets Cancel keeps it closed.</summary>
        public event System.ComponentModel.CancelEventHandler ShowingEditor;

        /// <summary>Lets a handler hide rows of the bound list (the stand-in's table shows every row).</summary>
        public event RowFilterEventHandler CustomRowFilter;

        public StyleFormatConditionCollection FormatConditions { get; } = new StyleFormatConditionCollection();


        /// <summary>Look of printed rows (kept as settings).</summary>
        public GridViewPrintAppearances AppearancePrint { get; } = new GridViewPrintAppearances();
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public int GroupRowHeight { get; set; } = -1;

        /// <summary>Height of a data row in pixels; -1: the default.</summary>
        public int RowHeight { get; set; } = -1;

        /// <summary>Raised when a mouse button is pressed over the grid.</summary>
        public event MouseEventHandler MouseDown;

#pragma warning disable 67 // the stand-in's table scrolls by itself; the wheel is not handed to the view
        public event MouseEventHandler MouseWheel;
#pragma warning restore 67

        /// <summary>The pictures of the rows and headers.</summary>
        public object Images { get; set; }

        /// <summary>Shows only the rows holding the text (the find panel's filter).</summary>
        public void ApplyFindFilter(string text) => FindFilterText = text ?? string.Empty;

        /// <summary>Shows the rows ungrouped.</summary>
        public void ClearGrouping() => GroupCount = 0;

        /// <summary>Whether the handle is the filter row's (the stand-in shows none).</summary>
        public bool IsFilterRow(int rowHandle) => false;

        /// <summary>Whether the view is the grid's shown one and the grid has the focus.</summary>
        public bool IsFocusedView => GridControl != null && GridControl.MainView == this && GridControl.ContainsFocus;

        internal void RaiseMouseDown(MouseEventArgs e)
        {
            MouseDown?.Invoke(this, e);
        }
        public int LevelIndent { get; set; } = -1;
        public ScrollVisibility VertScrollVisibility { get; set; } = ScrollVisibility.Auto;

        /// <summary>Raised to draw a group row; a handler may change its appearance.</summary>
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        /// <summary>Raised to let a handler colour a row.</summary>
        public event RowStyleEventHandler RowStyle;
        /// <summary>Raised before a group row collapses; a handler that clears Allow keeps it open.</summary>
        public event RowAllowEventHandler GroupRowCollapsing;
        /// <summary>Lets a handler put rows in groups its own way (Handled and Result).</summary>
        public event CustomColumnSortEventHandler CustomColumnGroup;
        /// <summary>Lets a handler colour one cell.</summary>
        public event RowCellStyleEventHandler RowCellStyle;
        /// <summary>Raised to draw the empty space of the view; a handler may draw it itself.</summary>
        public event CustomDrawEventHandler CustomDrawEmptyForeground;
        /// <summary>Lets a handler sort rows its own way (Handled and Result).</summary>
        public event CustomColumnSortEventHandler CustomColumnSort;
        /// <summary>Asks handlers for (or hands them) the values of unbound columns.</summary>
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        /// <summary>Raised when a row is clicked.</summary>
        public event RowClickEventHandler RowClick;
        public event MouseEventHandler MouseMove;
        public event EventHandler MouseLeave;
        /// <summary>The find panel's settings (the stand-in shows no find panel).</summary>
        public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();

        internal void RaiseMouseMove(MouseEventArgs e)
        {
            MouseMove?.Invoke(this, e);
        }

        internal void RaiseMouseLeave(EventArgs e)
        {
            MouseLeave?.Invoke(this, e);
        }

        internal void RaiseRowClick(MouseEventArgs e, int rowHandle)
        {
            RowClick?.Invoke(this, new RowClickEventArgs(e, rowHandle));
        }

        /// <summary>Raised when a cell is clicked.</summary>
        public event RowCellClickEventHandler RowCellClick;

        internal void RaiseRowCellClick(MouseEventArgs e, int rowHandle, int shownIndex)
        {
            GridColumn[] shown = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToArray();
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(e, rowHandle, shownIndex >= 0 && shownIndex < shown.Length ? shown[shownIndex] : null));
        }

        /// <summary>
        /// The group a data row is in: the rows are grouped by the values of the first GroupCount
        /// SortInfo columns, and the k-th group (in list order) has the handle -(k + 1). A row of an
        /// ungrouped view, or a handle that is no data row, has no group (int.MinValue).
        /// </summary>
        public int GetParentRowHandle(int rowHandle)
        {
            if (rowHandle < 0 || rowHandle >= RowCount)
                return int.MinValue;
            var keys = GroupKeys();
            if (keys == null)
                return int.MinValue;
            return -(keys.Distinct().ToList().IndexOf(keys[rowHandle]) + 1);
        }

        /// <summary>How many data rows a group row holds (0 for a handle that is no group).</summary>
        public int GetChildRowCount(int rowHandle)
        {
            return ChildRows(rowHandle).Length;
        }

        /// <summary>The handle of the index-th data row of a group, or int.MinValue past its rows.</summary>
        public int GetChildRowHandle(int rowHandle, int index)
        {
            int[] rows = ChildRows(rowHandle);
            return index >= 0 && index < rows.Length ? rows[index] : int.MinValue;
        }

        private int[] ChildRows(int groupHandle)
        {
            var keys = GroupKeys();
            if (keys == null || groupHandle >= 0)
                return new int[0];
            var groups = keys.Distinct().ToList();
            int group = -groupHandle - 1;
            if (group >= groups.Count)
                return new int[0];
            return Enumerable.Range(0, keys.Count).Where(i => Equals(keys[i], groups[group])).ToArray();
        }

        /// <summary>One key per row: the values of the grouping columns joined; null when the view is not grouped.</summary>
        private System.Collections.Generic.List<string> GroupKeys()
        {
            var columns = SortInfo.Take(GroupCount).Select(info => info.Column).ToArray();
            if (columns.Length == 0)
                return null;
            return Enumerable.Range(0, RowCount)
                .Select(i => string.Join("\u0001", columns.Select(c => Convert.ToString(GridControl.GetValue(GetRow(i), c.FieldName)))))
                .ToList();
        }

        /// <summary>The value of the focused cell, or null.</summary>
        public object FocusedValue
        {
            get
            {
                var cell = GridControl?.Table.CurrentCell;
                return cell == null ? null : GetRowCellValue(GridControl.RowHandle(cell.RowIndex), cell.ColumnIndex);
            }
        }

        private object GetRowCellValue(int rowHandle, int shownColumnIndex)
        {
            GridColumn[] shown = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToArray();
            return shownColumnIndex >= 0 && shownColumnIndex < shown.Length ? GridControl.GetValue(GetRow(rowHandle), shown[shownColumnIndex].FieldName) : null;
        }

        /// <summary>The sizes of what the view shows now.</summary>
        public object GetViewInfo()
        {
            return new DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo(this);
        }

        /// <summary>The visible index after the given one, or -1 after the last row.</summary>
        public int GetNextVisibleRow(int visibleIndex)
        {
            return visibleIndex + 1 < RowCount ? visibleIndex + 1 : -1;
        }

        /// <summary>The visible index before the given one, or -1 before the first row.</summary>
        public int GetPrevVisibleRow(int visibleIndex)
        {
            return visibleIndex > 0 && visibleIndex - 1 < RowCount ? visibleIndex - 1 : -1;
        }

        /// <summary>Raised before the focus leaves a row; a handler that clears Allow keeps it there.</summary>
        public event RowAllowEventHandler BeforeLeaveRow;

        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        /// <summary>Raised for an item a value typed in the new-item row has added (GridView.PostActiveEditor), before the value goes into it.</summary>
        public event InitNewRowEventHandler InitNewRow;
        /// <summary>Raised before an edited value is posted; a handler clears Valid to refuse it.</summary>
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


        /// <summary>The bound object of the row, or null for a handle that is no row.</summary>
        public override object GetRow(int rowHandle)
        {
            IList list = GridControl?.DataList;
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

        /// <summary>The row under a point given in the grid control's client coordinates.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            return GridControl != null ? GridControl.CalcHitInfo(point) : new GridHitInfo();
        }

        /// <summary>Raised for each column header about to be drawn; a handler that sets Handled draws it itself.</summary>
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;

        internal void RaiseCustomDrawColumnHeader(System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            if (CustomDrawColumnHeader == null || e.RowIndex != -1 || e.ColumnIndex < 0)
                return;
            GridColumn[] shown = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToArray();
            if (e.ColumnIndex >= shown.Length)
                return;
            var args = new ColumnHeaderCustomDrawEventArgs(e.Graphics, e.CellBounds, shown[e.ColumnIndex]);
            CustomDrawColumnHeader(this, args);
            e.Handled = args.Handled;
        }

        /// <summary>Redraws the header of the column.</summary>
        public void InvalidateColumnHeader(GridColumn column)
        {
            GridControl?.Table?.Invalidate();
        }

        /// <summary>
        /// Raised for each cell about to be drawn; the colours and the text a handler sets are the cell's. What a handler
        /// draws itself goes to a scratch surface (the stand-in's cells are drawn by the table).
        /// </summary>
        public event DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler CustomDrawCell;

        private static readonly System.Drawing.Bitmap scratchSurface = new System.Drawing.Bitmap(1, 1);

        internal void RaiseCustomDrawCell(System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            if (CustomDrawCell == null || e.RowIndex < 0)
                return;
            GridColumn column = System.Linq.Enumerable.ElementAtOrDefault(
                System.Linq.Enumerable.OrderBy(System.Linq.Enumerable.Where(Columns, c => c.Visible), c => c.VisibleIndex), e.ColumnIndex);
            string text = e.Value as string;
            System.Drawing.Graphics scratch;
            lock (scratchSurface)
                scratch = System.Drawing.Graphics.FromImage(scratchSurface);
            // the cell's size as the column and row give it (a handler may paint into it)
            var bounds = new System.Drawing.Rectangle(0, 0, System.Math.Max(1, column?.Width ?? 75), RowHeight > 0 ? RowHeight : 20);
            var args = new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs(GridControl.RowHandle(e.RowIndex), column, scratch, bounds, text);
            try
            {
                CustomDrawCell(this, args);
            }
            finally
            {
                scratch.Dispose();
            }
            if (args.DisplayText != text)
            {
                e.Value = args.DisplayText;
                e.FormattingApplied = true;
            }
            if (!args.Appearance.BackColor.IsEmpty)
                e.CellStyle.BackColor = args.Appearance.BackColor;
            if (!args.Appearance.ForeColor.IsEmpty)
                e.CellStyle.ForeColor = args.Appearance.ForeColor;
            if (args.Appearance.Font != null)
                e.CellStyle.Font = args.Appearance.Font;
        }

        /// <summary>The row showing the list item at the index (rows are shown in list order).</summary>
        public int GetRowHandle(int dataSourceIndex)
        {
            return dataSourceIndex >= 0 && dataSourceIndex < RowCount ? dataSourceIndex : int.MinValue;
        }

        /// <summary>Whether the row is in the scrolled-to part of the grid.</summary>
        public RowVisibleState IsRowVisible(int rowHandle)
        {
            var table = GridControl?.Table;
            rowHandle = GridControl?.TableIndex(rowHandle) ?? rowHandle;
            if (table == null || rowHandle < 0 || rowHandle >= table.Rows.Count)
                return RowVisibleState.Hidden;
            int first = table.FirstDisplayedScrollingRowIndex;
            int shown = table.DisplayedRowCount(false);
            if (first >= 0 && rowHandle >= first && rowHandle < first + shown)
                return RowVisibleState.Visible;
            return table.Rows[rowHandle].Displayed ? RowVisibleState.Partially : RowVisibleState.Hidden;
        }

        /// <summary>Scrolls the grid so that the row shows.</summary>
        public void MakeRowVisible(int rowHandle)
        {
            var table = GridControl?.Table;
            int index = GridControl?.TableIndex(rowHandle) ?? rowHandle;
            if (table == null || index < 0 || index >= table.Rows.Count)
                return;
            if (IsRowVisible(rowHandle) != RowVisibleState.Visible)
                table.FirstDisplayedScrollingRowIndex = index;
        }

        internal void RaiseDoubleClick(EventArgs e)
        {
            DoubleClick?.Invoke(this, e);
        }

        private int updateLevel;

        /// <summary>Rows of the bound list (the stand-in neither groups nor filters them).</summary>

        /// <summary>The stand-in shows rows in list order: a row's visible index is its handle.</summary>
        public override int GetVisibleIndex(int rowHandle)
        {
            return rowHandle;
        }

        public override int GetVisibleRowHandle(int visibleIndex)
        {
            return visibleIndex;
        }

        /// <summary>Handles of the selected rows, in ascending order.</summary>
        public override int[] GetSelectedRows()
        {
            if (GridControl == null)
                return new int[0];
            DataGridView table = GridControl.Table;
            int[] selected = table.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex)
                .Concat(table.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index))
                .Distinct().Select(GridControl.RowHandle).Where(IsDataRow).OrderBy(i => i).ToArray();
            // without multiple selection the focused row is the selected one
            if (selected.Length == 0 && !OptionsSelection.MultiSelect && FocusedRowHandle >= 0)
                return new[] { FocusedRowHandle };
            return selected;
        }

        public override void SelectRow(int rowHandle)
        {
            if (GridControl != null && rowHandle >= 0 && GridControl.TableIndex(rowHandle) < GridControl.Table.Rows.Count)
                GridControl.Table.Rows[GridControl.TableIndex(rowHandle)].Selected = true;
        }

        public override void ClearSelection()
        {
            GridControl?.Table.ClearSelection();
        }

        /// <summary>Removes the row's object from the bound list; an open editor is closed unsaved.</summary>
        public override void DeleteRow(int rowHandle)
        {
            IList list = GridControl?.DataList;
            if (list == null || rowHandle < 0 || rowHandle >= list.Count)
                return;
            HideEditor();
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
            return DisplayTextOf(column, GridControl.GetValue(GetRow(rowHandle), column.FieldName), rowHandle);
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

        /// <summary>Opens every group row (the table shows the rows of all groups).</summary>
        public void ExpandAllGroups()
        {
            RefreshData();
        }

        /// <summary>Raised for each cell of the row indicator column the view draws.</summary>
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;

        /// <summary>Width of the row indicator column; -1 for the default width.</summary>
        public int IndicatorWidth { get; set; } = -1;

        /// <summary>True when the row is among the selected ones.</summary>
        public bool IsRowSelected(int rowHandle)
        {
            return System.Array.IndexOf(GetSelectedRows(), rowHandle) >= 0;
        }

        /// <summary>Group rows have negative handles (the stand-in shows none).</summary>
        public bool IsGroupRow(int rowHandle) => rowHandle < 0 && rowHandle != int.MinValue && rowHandle != GridControl.NewItemRowHandle;

        /// <summary>Whether the handle is a row of the bound list.</summary>
        public bool IsDataRow(int rowHandle) => rowHandle >= 0 && rowHandle < RowCount;

        /// <summary>Closes every group row (the stand-in shows none, so nothing changes).</summary>
        public void CollapseAllGroups()
        {
        }

        /// <summary>The appearances the view paints with now: its own.</summary>
        public GridViewAppearances PaintAppearance => Appearance;

        /// <summary>What the view prints.</summary>
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();

        /// <summary>The bands or columns changed: the table is laid out again.</summary>
        public void LayoutChanged() => GridControl?.Table?.Invalidate();

        /// <summary>The group summaries are computed again (the stand-in shows none): the table is drawn again.</summary>
        public void UpdateGroupSummary() => GridControl?.Table?.Invalidate();

        /// <summary>A data row's handle (0 .. rows-1) or a group row's (negative) with rows in it.</summary>
        public bool IsValidRowHandle(int rowHandle) => IsDataRow(rowHandle) || GetChildRowCount(rowHandle) > 0;
    }
}
