// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Grid over a Windows Forms DataGridView: shows the list it is bound to through the visible
    /// columns of its main view, each cell the value of the column's field in the row's object.
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize, DevExpress.XtraEditors.Container.EditorContainer, DevExpress.XtraPrinting.IPrintable
    {
        /// <summary>The detail levels (master-detail): an expanded master row's detail view shows under the rows.</summary>
        public GridLevelTree LevelTree { get; } = new GridLevelTree();

        /// <summary>A key the grid's table takes (raised before the grid handles it).</summary>
        public event KeyEventHandler ProcessGridKey;

        /// <summary>Whether the grid (its table) has the focus.</summary>
        public bool IsFocused => ContainsFocus;

        /// <summary>Changes between BeginUpdate and EndUpdate are drawn once, at EndUpdate.</summary>
        public void BeginUpdate()
        {
            SuspendLayout();
        }

        public void EndUpdate()
        {
            ResumeLayout();
            Invalidate(true);
        }

        private readonly DataGridView table;
        private object dataSource;
        private bool refreshing;

        public GridControl()
        {
            table = new GridTable
            {
                Dock = DockStyle.Fill,
                ReadOnly = true, // cells are edited in the view's own editors (GridView.ShowEditor)
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoGenerateColumns = false,
                // filled by the grid and bound to nothing, the table keeps a binding context of its own: the form's first one (made when a
                // list editor opens in a cell) would have Mono's table rebind, moving its current cell to the first and closing that editor
                BindingContext = new BindingContext()
            };
            table.MouseUp += (s, e) => OnMouseUp(new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
            table.MouseUp += (s, e) =>
            {
                if (e.Button == MouseButtons.Right)
                    (MainView as GridView)?.RaisePopupMenuShowing(e.Location);
            };
            table.DoubleClick += (s, e) => (MainView as GridView)?.RaiseDoubleClick(DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(table, e));
            table.KeyDown += (s, e) => (MainView as GridView)?.RaiseKeyDown(e);
            table.KeyDown += (s, e) => ProcessGridKey?.Invoke(this, e);
            table.KeyPress += (s, e) =>
            {
                EditorKeyPress?.Invoke(this, e);
                (MainView as GridView)?.RaiseKeyPress(e);
            };
            table.CurrentCellChanged += (s, e) => { if (!refreshing) (MainView as GridView)?.OnCurrentColumnIndexChanged(table.CurrentCell != null ? table.CurrentCell.ColumnIndex : -1); };
            table.CurrentCellChanged += (s, e) => { if (!refreshing) (MainView as GridView)?.RaiseFocusedRowChanged(); };
            table.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex >= 0)
                    ColumnEditAt(e.ColumnIndex)?.RaiseDoubleClick(this);
            };
            table.CellFormatting += (s, e) => (MainView as GridView)?.RaiseCustomDrawCell(e);
            table.CellPainting += (s, e) => (MainView as GridView)?.RaiseCustomDrawColumnHeader(e);
            table.CellPainting += (s, e) => PaintCellButtons(e);
            table.Paint += (s, e) => PaintEx?.Invoke(this, new PaintExEventArgs(new DevExpress.Utils.Drawing.GraphicsCache(e.Graphics)));
            table.MouseDown += (s, e) => (MainView as GridView)?.RaiseMouseDown(e);
            table.MouseMove += (s, e) => (MainView as GridView)?.RaiseMouseMove(e);
            table.MouseLeave += (s, e) => (MainView as GridView)?.RaiseMouseLeave(e);
            table.CellMouseClick += (s, e) =>
            {
                if (e.RowIndex >= 0)
                {
                    (MainView as GridView)?.RaiseRowClick(e, RowHandle(e.RowIndex));
                    (MainView as GridView)?.RaiseRowCellClick(e, RowHandle(e.RowIndex), e.ColumnIndex);
                }
            };
            table.SelectionChanged += (s, e) => (MainView as GridView)?.RaiseSelectionChanged();
            GridView.HookCellEditing(this, table);
            Controls.Add(table);
        }

        public BaseView MainView { get; set; }

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }

        /// <summary>The view that has the focus: a detail view that holds it, else the main view.</summary>
        public BaseView FocusedView => (BaseView)(MainView as GridView)?.FocusedDetailView ?? MainView;
        /// <summary>The view at a point of the control: the grid shows one view.</summary>
        public BaseView GetViewAt(System.Drawing.Point point) => MainView;

        public event KeyPressEventHandler EditorKeyPress;

        /// <summary>Raised after the grid has painted its rows.</summary>
        public event PaintExEventHandler PaintEx;

        /// <summary>The table the rows are shown in.</summary>
        internal DataGridView Table => table;
        public ViewCollection ViewCollection { get; } = new ViewCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        /// <summary>A repository shared with other controls, looked up after RepositoryItems.</summary>
        public DevExpress.XtraEditors.Repository.PersistentRepository ExternalRepository { get; set; }

        /// <summary>Whether only the detail views set up in advance are shown.</summary>
        public bool ShowOnlyPredefinedDetails { get; set; }

        /// <summary>Index of the row holding the current cell (in the focused column); -1 when there is none.</summary>
        internal int FocusedRowIndex
        {
            get => table.CurrentCell != null ? table.CurrentCell.RowIndex : -1;
            set
            {
                int column = MainView is GridView view ? view.VisibleColumns.IndexOf(view.FocusedColumn) : 0;
                DataGridViewCell cell = value >= 0 && value < table.Rows.Count && table.Columns.Count > 0 ? table.Rows[value].Cells[Math.Max(0, Math.Min(table.Columns.Count - 1, column))] : null;
                if (cell != null && cell != table.CurrentCell) // the current cell is no move (Mono's table moves to it again, leaving the open editor)
                    table.CurrentCell = cell;
            }
        }

        /// <summary>The handle of the new-item row, as the library gives it.</summary>
        internal const int NewItemRowHandle = int.MinValue + 1;

        /// <summary>The table row of the new-item row the view asks for (OptionsView.NewItemRowPosition); -1 when none is shown.</summary>
        internal int NewRowIndex { get; private set; } = -1;

        /// <summary>The row handle of a table row, and the table row of a handle: a new-item row at the top puts the data rows one down.</summary>
        internal int RowHandle(int index) => index < 0 ? index : index == NewRowIndex ? NewItemRowHandle : index - (NewRowIndex == 0 ? 1 : 0);

        internal int TableIndex(int rowHandle) => rowHandle == NewItemRowHandle ? NewRowIndex : rowHandle < 0 ? rowHandle : rowHandle + (NewRowIndex == 0 ? 1 : 0);

        private RepositoryItem ColumnEditAt(int columnIndex)
        {
            return columnIndex >= 0 && columnIndex < table.Columns.Count ? table.Columns[columnIndex].Tag as RepositoryItem : null;
        }

        /// <summary>The button editor of a column shown with its buttons (FillRows), or null.</summary>
        private RepositoryItemButtonEdit ButtonsAt(int columnIndex) => ColumnEditAt(columnIndex) as RepositoryItemButtonEdit;

        /// <summary>The shown buttons of a button editor's cell, each a row high and square, at the cell's right (as the tree list shows them).</summary>
        private static List<Tuple<EditorButton, Rectangle>> CellButtons(RepositoryItemButtonEdit item, Rectangle bounds)
        {
            var buttons = new List<Tuple<EditorButton, Rectangle>>();
            int right = bounds.Right;
            foreach (EditorButton button in item.Buttons.Cast<EditorButton>().Where(b => b.Visible).Reverse())
                if ((right -= bounds.Height) >= bounds.Left) // inside the cell: a button with no room in it is not shown
                    buttons.Insert(0, Tuple.Create(button, new Rectangle(right, bounds.Top, bounds.Height, bounds.Height)));
            return buttons;
        }

        /// <summary>Draws a button editor's cell: its text, then its buttons.</summary>
        private void PaintCellButtons(DataGridViewCellPaintingEventArgs e)
        {
            RepositoryItemButtonEdit item = e.RowIndex >= 0 ? ButtonsAt(e.ColumnIndex) : null;
            if (item == null)
                return;
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            e.PaintBackground(e.ClipBounds, selected);
            List<Tuple<EditorButton, Rectangle>> shown = CellButtons(item, e.CellBounds);
            Rectangle text = e.CellBounds;
            if (shown.Count > 0)
                text.Width = shown[0].Item2.Left - text.Left;
            TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, text, selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            foreach (Tuple<EditorButton, Rectangle> button in shown)
            {
                item.RaiseCustomDrawButton(this, button.Item1);
                ControlPaint.DrawButton(e.Graphics, button.Item2, button.Item1.Enabled ? ButtonState.Normal : ButtonState.Inactive);
                TextRenderer.DrawText(e.Graphics, button.Item1.ShownText, e.CellStyle.Font, button.Item2, e.CellStyle.ForeColor);
            }
            e.Handled = true;
        }

        /// <summary>The shown button of a cell at a point of the table, or null.</summary>
        internal EditorButton CellButtonAt(Point point, out RepositoryItemButtonEdit item)
        {
            DataGridView.HitTestInfo hit = table.HitTest(point.X, point.Y);
            item = hit.Type == DataGridViewHitTestType.Cell ? ButtonsAt(hit.ColumnIndex) : null;
            return item == null ? null
                : CellButtons(item, table.GetCellDisplayRectangle(hit.ColumnIndex, hit.RowIndex, false)).FirstOrDefault(b => b.Item2.Contains(point))?.Item1;
        }

        /// <summary>A click at a point of the table on a shown button of a cell presses that button (the click has focused its cell): in the
        /// cell's editor, opened for it (the button's events get the editor as sender), or, where the cell opens none, on the grid.</summary>
        private void PressCellButton(Point point)
        {
            EditorButton pressed = CellButtonAt(point, out RepositoryItemButtonEdit item);
            if (pressed == null)
                return;
            item.RaiseCustomDrawButton(this, pressed);
            if (!pressed.Enabled)
                return;
            var view = MainView as GridView;
            bool editing = view?.IsEditing == true;
            view?.ShowEditor();
            int index = item.Buttons.IndexOf(pressed);
            if (!editing && view?.ActiveEditor is DevExpress.XtraEditors.ButtonEdit editor && index < editor.Properties.Buttons.Count)
                editor.PerformClick(editor.Properties.Buttons[index]);
            else
                item.RaiseButtonClick(this, pressed);
        }

        public object DataSource
        {
            get => dataSource;
            set
            {
                // A bound list that tells its changes (IBindingList) has its rows shown again on each change.
                if (dataSource is IBindingList oldList)
                    oldList.ListChanged -= OnDataListChanged;
                dataSource = value;
                if (dataSource is IBindingList newList)
                    newList.ListChanged += OnDataListChanged;
                RefreshDataSource();
            }
        }

        /// <summary>The list the rows come from: the data source, the list a list source (a DataTable: its DataView) gives, or a
        /// sequence's items as they were when the rows were last built.</summary>
        internal IList DataList => dataSource as IList ?? (dataSource as IListSource)?.GetList() ?? sequenceItems;

        /// <summary>The type of the bound list's items (a binding source's: those of the list it binds).</summary>
        internal Type ItemType => ListBindingHelper.GetListItemType((DataList as BindingSource)?.List ?? DataList);

        /// <summary>The type of a row's field, a property or a public field (as GetValue reads them); for no row (the new-item row), of the list's items.</summary>
        internal Type FieldType(object row, string fieldName)
        {
            Type type = row?.GetType() ?? ItemType;
            return (row != null ? TypeDescriptor.GetProperties(row) : TypeDescriptor.GetProperties(type))[fieldName]?.PropertyType ?? type.GetField(fieldName ?? "")?.FieldType;
        }

        /// <summary>A bound sequence's items, read once a rebuild of the rows (RefreshDataSource), not at each row read.</summary>
        private IList sequenceItems;

        /// <summary>The menus the grid's editors use (kept as a setting).</summary>
        public object MenuManager { get; set; }

        /// <summary>Rows and cells shown now, one string array per row.</summary>
        public string[][] DisplayedRows =>
            table.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.FormattedValue)).ToArray()).ToArray();

        private void OnDataListChanged(object sender, ListChangedEventArgs e) => RefreshDataSource();

        /// <summary>The grid binds its list once it is made (as the real grid does when it loads): items put in before show.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RefreshDataSource();
        }

        /// <summary>Builds the shown rows again from the bound list.</summary>
        public void RefreshDataSource()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(RefreshDataSource));
                return;
            }
            sequenceItems = dataSource is IList || dataSource is IListSource ? null : (dataSource as IEnumerable)?.Cast<object>().ToList();
            if (MainView is DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView explorer)
            {
                explorer.ShowRows(table);
                return;
            }
            // The focused cell stays where it was across the rebuild (FocusedRowChanged only when it moves).
            int focused = FocusedRowIndex;
            refreshing = true;
            try
            {
                FillRows();
                FocusedRowIndex = Math.Min(focused, table.Rows.Count - 1);
            }
            finally
            {
                refreshing = false;
            }
            (MainView as GridView)?.OnCurrentColumnIndexChanged(table.CurrentCell != null ? table.CurrentCell.ColumnIndex : -1);
            (MainView as GridView)?.RaiseFocusedRowChanged();
        }

        private void FillRows()
        {
            GridColumn[] columns = (MainView as GridView)?.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToArray() ?? new GridColumn[0];
            table.Columns.Clear();
            table.Rows.Clear();
            NewRowIndex = -1;
            foreach (GridColumn column in columns)
            {
                // A column edited by buttons shows the editor's buttons in each row (PaintCellButtons).
                DataGridViewColumn shown = column.ColumnEdit is RepositoryItemButtonEdit
                    ? new DataGridViewButtonColumn()
                    : new DataGridViewTextBoxColumn();
                shown.HeaderText = column.Caption;
                shown.Width = Math.Max(shown.MinimumWidth, column.Width); // a narrower column (0 before it is laid out) shows at the least width
                if ((MainView as GridView)?.OptionsView.ColumnAutoWidth == true && !column.OptionsColumn.FixedWidth)
                {
                    // the view fits its columns to its width: each one not of a fixed width takes a share as wide as it is
                    shown.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    shown.FillWeight = Math.Min(Math.Max(1, column.Width), 1000);
                }
                shown.Tag = column.ColumnEdit;
                table.Columns.Add(shown);
            }
            IList list = DataList;
            if (list == null || columns.Length == 0)
                return;
            var view = (GridView)MainView;
            int index = 0;
            foreach (object item in Items(list))
            {
                int row = index++;
                table.Rows.Add(columns.Select(c => (object)view.DisplayTextOf(c, GetValue(item, c.FieldName), row)).ToArray());
            }
            // an empty row for a new item, where the view asks for one (GridView.PostActiveEditor adds the item)
            if (view.OptionsView.NewItemRowPosition != NewItemRowPosition.None)
                table.Rows.Insert(NewRowIndex = view.OptionsView.NewItemRowPosition == NewItemRowPosition.Top ? 0 : table.Rows.Count, 1);
        }

        /// <summary>
        /// The list's items read by index, as the grid's data controller reads them: a list that a worker thread fills (telling
        /// its changes once a chunk) may grow meanwhile, which an enumerator of it would refuse.
        /// </summary>
        internal static object[] Items(IList list) => Enumerable.Range(0, list.Count).Select(i => list[i]).ToArray();

        internal GridHitInfo CalcHitInfo(Point point)
        {
            DataGridView.HitTestInfo hit = table.HitTest(point.X, point.Y);
            var info = new GridHitInfo { HitPoint = point };
            if (hit.RowIndex >= 0)
            {
                info.RowHandle = RowHandle(hit.RowIndex);
                info.InRow = true;
                info.InRowCell = hit.Type == DataGridViewHitTestType.Cell;
            }
            info.InColumn = hit.Type == DataGridViewHitTestType.ColumnHeader;
            if (hit.ColumnIndex >= 0 && MainView is GridView view)
            {
                var shown = view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToArray();
                if (hit.ColumnIndex < shown.Length)
                    info.Column = shown[hit.ColumnIndex];
            }
            return info;
        }

        internal static object GetValue(object item, string fieldName)
        {
            if (item == null || string.IsNullOrEmpty(fieldName))
                return null;
            if (item is ICustomTypeDescriptor described)
                return described.GetProperties()[fieldName]?.GetValue(item);
            var property = item.GetType().GetProperty(fieldName);
            if (property != null)
                return property.GetValue(item);
            return item.GetType().GetField(fieldName)?.GetValue(item);
        }

        private DevExpress.XtraGrid.Registrator.InfoCollection availableViews;

        /// <summary>The kinds of views the grid can make, registered the first time they are asked for.</summary>
        public DevExpress.XtraGrid.Registrator.InfoCollection AvailableViews
        {
            get
            {
                if (availableViews == null)
                {
                    availableViews = new DevExpress.XtraGrid.Registrator.InfoCollection();
                    RegisterAvailableViewsCore(availableViews);
                }
                return availableViews;
            }
        }

        /// <summary>Registers the kinds of views; grids with their own views override it.</summary>
        protected virtual void RegisterAvailableViewsCore(DevExpress.XtraGrid.Registrator.InfoCollection collection)
        {
            collection.Add(new DevExpress.XtraGrid.Registrator.GridInfoRegistrator());
        }

        /// <summary>A new view of the kind registered under the name, or null.</summary>
        public BaseView CreateView(string viewName)
        {
            return AvailableViews[viewName]?.CreateView(this);
        }

        /// <summary>The view a grid shows when it was given none.</summary>
        protected virtual BaseView CreateDefaultView()
        {
            return CreateView("GridView");
        }

        /// <summary>The table: a right button's press is told to the view only and leaves the current cell and the chosen rows as
        /// they are (Mono's table chooses the row under any button).</summary>
        private sealed class GridTable : DataGridView
        {
            private bool pressRefused; // a press on another cell while the open editor's value is refused: nothing is clicked

            protected override void OnMouseDown(MouseEventArgs e)
            {
                var view = (Parent as GridControl)?.MainView as GridView;
                HitTestInfo hit = HitTest(e.X, e.Y);
                pressRefused = e.Button != MouseButtons.Right && view != null && hit.Type == DataGridViewHitTestType.Cell && !view.LeaveEditedCell(hit.ColumnIndex, hit.RowIndex);
                if (e.Button == MouseButtons.Right)
                    view?.RaiseMouseDown(e);
                else if (!pressRefused)
                    base.OnMouseDown(e);
            }

            protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
            {
                if (!pressRefused)
                    base.OnCellMouseClick(e);
            }

            /// <summary>A left click on a cell's button presses it once the table has done with the click, so a handler may rebuild the table.</summary>
            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                if (e.Button == MouseButtons.Left && !pressRefused)
                    (Parent as GridControl)?.PressCellButton(e.Location);
            }

            /// <summary>While a cell's editor is open the current cell moves to another cell only once the editor's value is posted: a value
            /// the view refuses keeps the focused cell, and the keyboard, in the edited cell.</summary>
            protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick) =>
                (!(Parent is GridControl grid) || grid.refreshing || !(grid.MainView is GridView view) || view.LeaveEditedCell(columnIndex, rowIndex))
                && base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);

            /// <summary>A key that opened a cell's editor (F2, Enter) is not handled by the table again.</summary>
            protected override bool ProcessDataGridViewKey(KeyEventArgs e) => ((Parent as GridControl)?.MainView as GridView)?.IsEditing == true || base.ProcessDataGridViewKey(e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (MainView == null)
                MainView = CreateDefaultView();
        }
    }
}
