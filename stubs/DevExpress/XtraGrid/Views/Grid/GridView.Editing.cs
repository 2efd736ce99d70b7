// Stand-in for DevExpress (GridView's in-place editing part), as the tree list stand-in edits its cells: where the view
// and the column allow editing, ShowEditor opens the cell's editor (its repository item's kind: text, spin, button,
// combo box, look-up, colour, date) over the focused cell; Enter or leaving it posts the value into the row's field
// (a value ValidatingEditor refuses keeps it open, in the focused cell), Escape closes it unsaved; a check cell toggles at
// a click. A click on the focused cell (any cell with EditorShowMode MouseDown or Click), a double click, F2, Enter or a
// typed character open the editor.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
    public partial class GridView
    {
        private Control activeEditor;
        private int editorRow;
        private GridColumn editorColumn;
        private object editorValue; // the cell's value the editor shows: only a value the user changed is posted
        private ToolTip editorError;

        /// <summary>The editor open in the focused cell, or null (also for a combo box, which is no BaseEdit here).</summary>
        public BaseEdit ActiveEditor => activeEditor as BaseEdit;

        /// <summary>A cell's editor is open.</summary>
        public bool IsEditing => activeEditor != null;

        /// <summary>Raised after the editor of a cell was opened.</summary>
        public event EventHandler ShownEditor;

        /// <summary>Raised after the editor of a cell was closed.</summary>
        public event EventHandler HiddenEditor;

        /// <summary>The repository item that edits the cell: the column's (a check editor for a yes/no value where it has none), or
        /// the one a CustomRowCellEdit handler gives.</summary>
        private RepositoryItem CellEdit(int rowHandle, GridColumn column)
        {
            object value = GetRowCellValue(rowHandle, column);
            var args = new CustomRowCellEditEventArgs(rowHandle, column, value, column.ColumnEdit ?? (value is bool ? new RepositoryItemCheckEdit() : null));
            CustomRowCellEdit?.Invoke(this, args);
            return args.RepositoryItem;
        }

        /// <summary>Whether the view and the column let the cell be edited (a read-only field of the row is not).</summary>
        private bool CanEdit(int rowHandle, GridColumn column) =>
            column != null && OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly
            && !(GetRow(rowHandle) is object row && TypeDescriptor.GetProperties(row)[column.FieldName]?.IsReadOnly == true);

        /// <summary>
        /// Opens the editor of the focused cell where the view and the column allow editing and the cell's editor is of a kind
        /// the stand-in has (ShowingEditor may refuse it); a check cell has none (a click toggles it).
        /// </summary>
        public void ShowEditor()
        {
            int row = FocusedRowHandle;
            GridColumn column = FocusedColumn;
            var table = GridControl?.Table;
            int index = VisibleColumns.IndexOf(column);
            if (activeEditor != null || table == null || !IsDataRow(row) && row != GridControl.NewItemRowHandle || index < 0 || index >= table.Columns.Count || !CanEdit(row, column))
                return;
            RepositoryItem item = CellEdit(row, column);
            if (item is RepositoryItemCheckEdit)
                return;
            var cancel = new CancelEventArgs();
            ShowingEditor?.Invoke(this, cancel);
            if (cancel.Cancel)
                return;
            Control editor = CreateCellEditor(item);
            if (editor == null)
                return;
            object value = GetRowCellValue(row, column);
            if (editor is ComboBoxEdit combo)
                combo.EditValue = value;
            else
                ((BaseEdit)editor).EditValue = value is string || value == null ? value ?? string.Empty : value;
            // the editor's changes are told as the item's (its handlers see the editor as sender) and as the cell's
            EventHandler changed = (s, e) =>
            {
                CellValueChanging?.Invoke(this, new DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs(row, column, EditorValue(s)));
                item?.RaiseEditValueChanged(s);
                (item as RepositoryItemColorEdit)?.RaiseColorChanged(s);
            };
            if (editor is ComboBoxEdit comboEdit)
                comboEdit.EditValueChanged += changed;
            else
                ((BaseEdit)editor).EditValueChanged += changed;
            MakeRowVisible(row);
            System.Drawing.Rectangle bounds = table.GetCellDisplayRectangle(index, GridControl.TableIndex(row), false);
            bounds.Offset(table.Location);
            editor.Bounds = bounds;
            Control keys = (editor as TextEdit)?.MaskBox ?? editor;
            keys.PreviewKeyDown += (s, e) => e.IsInputKey |= e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape;
            editor.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                    PostActiveEditor(true);
                else if (e.KeyCode == Keys.Escape)
                    HideEditor();
                else
                    return;
                e.Handled = e.SuppressKeyPress = true;
            };
            editor.Leave += (s, e) => { if (s == activeEditor && !GridControl.IsDisposed) PostActiveEditor(true); };
            activeEditor = editor;
            editorRow = row;
            editorValue = value;
            editorColumn = column;
            GridControl.Controls.Add(editor);
            // an editor whose buttons (docked at its right) leave its text less than a row's height grows by them, so its text keeps
            // the cell's width; in a wider cell they stay where the cell shows them
            editor.PerformLayout();
            int buttons = editor.Controls.Cast<Control>().Where(c => c.Dock == DockStyle.Right).Sum(c => c.Width);
            if (bounds.Width - buttons < bounds.Height)
                editor.Width = bounds.Width + buttons;
            editor.BringToFront();
            keys.Focus();
            (editor as TextEdit)?.SelectAll();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The editor of the item's kind with the item's settings (a grid's or a tree list's cell); null for a kind the stand-in edits
        /// no cell with.</summary>
        internal static Control CreateCellEditor(RepositoryItem item)
        {
            Control editor = item == null || item.GetType() == typeof(RepositoryItemTextEdit) || item is RepositoryItemMemoEdit ? new TextEdit()
                : item is RepositoryItemImageComboBox ? item.CreateEditorControl()
                : item is RepositoryItemComboBox ? new ComboBoxEdit()
                : item is RepositoryItemTreeListLookUpEdit ? new TreeListLookUpEdit()
                : item is RepositoryItemLookUpEdit ? new LookUpEdit()
                : item is RepositoryItemSpinEdit ? new SpinEdit()
                : item is RepositoryItemColorEdit ? new ColorEdit()
                : item is RepositoryItemDateEdit ? new DateEdit()
                : item is RepositoryItemCheckedComboBoxEdit ? new CheckedComboBoxEdit()
                : item is RepositoryItemTimeEdit ? new TimeEdit()
                : item is RepositoryItemButtonEdit ? (Control)new ButtonEdit()
                : null;
            if (editor is ComboBoxEdit combo)
                ((editor as ImageComboBoxEdit)?.Properties ?? combo.Properties).Assign(item); // an image combo box's own, which hold its entries
            else if (editor is BaseEdit edit && item != null)
            {
                // a drop-down editor whose item has no buttons keeps its own drop-down button
                bool keepButtons = edit is PopupBaseEdit && ((RepositoryItemButtonEdit)item).Buttons.Count == 0;
                if (!keepButtons)
                    edit.Properties.Assign(item);
                else
                {
                    var buttons = ((PopupBaseEdit)edit).Properties.Buttons.Cast<EditorButton>().ToArray();
                    edit.Properties.Assign(item);
                    foreach (EditorButton button in buttons)
                        ((PopupBaseEdit)edit).Properties.Buttons.Add(button);
                }
            }
            return editor;
        }

        internal static object EditorValue(object editor) => editor is ComboBoxEdit combo ? combo.EditValue : ((BaseEdit)editor).EditValue;

        /// <summary>Posts the open editor's value and closes it; a value ValidatingEditor refuses keeps it open.</summary>
        public override void CloseEditor()
        {
            PostActiveEditor(true);
        }

        /// <summary>Whether the current cell may move to a cell of the table: from the edited cell only once the open editor's value is
        /// posted (it closes); a refused value keeps the editor open, and the keyboard in it.</summary>
        internal bool LeaveEditedCell(int columnIndex, int rowIndex)
        {
            if (activeEditor == null || rowIndex < 0 || rowIndex == GridControl.TableIndex(editorRow) && columnIndex == VisibleColumns.IndexOf(editorColumn))
                return true;
            PostActiveEditor(true);
            return activeEditor == null;
        }

        /// <summary>Closes the cell's editor without saving.</summary>
        public void HideEditor()
        {
            Control editor = activeEditor;
            if (editor == null)
                return;
            activeEditor = null;
            editorColumn = null;
            bool hadFocus = editor.ContainsFocus;
            editorError?.Dispose();
            editorError = null;
            editor.Parent?.Controls.Remove(editor);
            editor.Dispose();
            if (hadFocus)
                GridControl?.Table.Focus();
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Posts the open editor's value (it stays open); a value ValidatingEditor refuses is not posted.</summary>
        public void PostEditor()
        {
            PostActiveEditor(false);
        }

        /// <summary>Shows the edited cell's current value in its editor again.</summary>
        public void RefreshEditor(bool updateEditorValue)
        {
            if (updateEditorValue && activeEditor is BaseEdit edit)
                edit.EditValue = editorValue = GetRowCellValue(editorRow, editorColumn);
        }

        /// <summary>
        /// A changed value is handed to ValidatingEditor and brought to the type of the row's field: refused, the editor stays
        /// open and shows the error; taken, it goes into the row's field (CellValueChanged, then the row's ValidateRow and RowUpdated)
        /// and the editor closes when asked.
        /// </summary>
        private void PostActiveEditor(bool close)
        {
            Control editor = activeEditor;
            if (editor == null)
                return;
            int row = editorRow;
            GridColumn column = editorColumn;
            object old = editorValue;
            object value = EditorValue(editor);
            bool changed = !Equals(value, old) && !(old == null && Equals(value, string.Empty));
            try
            {
                changed &= !Equals(FieldValue(row, column, value), old); // the same value in another type (a spin box's decimal) is no change
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is NotSupportedException || e is OverflowException || e is ArgumentException)
            {
            }
            if (changed)
            {
                var args = new BaseContainerValidateEditorEventArgs(value);
                ValidatingEditor?.Invoke(this, args);
                if (args.Valid)
                {
                    try
                    {
                        value = FieldValue(row, column, args.Value);
                    }
                    catch (Exception e) when (e is FormatException || e is InvalidCastException || e is NotSupportedException || e is OverflowException || e is ArgumentException)
                    {
                        args.Valid = false;
                        args.ErrorText = (e.InnerException ?? e).Message;
                    }
                }
                if (!args.Valid)
                {
                    if (editor is BaseEdit edit)
                        edit.ErrorText = args.ErrorText;
                    (editorError ?? (editorError = new ToolTip())).Show(args.ErrorText ?? string.Empty, editor, 0, editor.Height);
                    Control keys = (editor as TextEdit)?.MaskBox ?? editor;
                    if (keys.IsHandleCreated)
                        keys.BeginInvoke((Action)(() => keys.Focus())); // the editor keeps the keyboard, wherever the focus went
                    return;
                }
            }
            if (close)
                HideEditor();
            if (!changed)
                return;
            editorValue = value; // posted: the new row's focus (AddNewRow) does not post it again
            if (row == GridControl.NewItemRowHandle)
                row = editorRow = AddNewRow();
            SetRowCellValue(row, column, value);
            CellValueChanged?.Invoke(this, new DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs(row, column, value));
            RefreshRow(row); // shown as the handlers left it, as the library draws it after them
            RaiseRowUpdated(row);
        }

        /// <summary>
        /// A value typed in the new-item row adds an item to the bound list (the list's AddNew, or a new item of its items' type) and
        /// focuses its row; InitNewRow lets the view's handlers fill it before the typed value goes in.
        /// </summary>
        private int AddNewRow()
        {
            System.Collections.IList list = GridControl.DataList;
            object item = list is IBindingList bindingList ? bindingList.AddNew() : Activator.CreateInstance(GridControl.ItemType);
            if (!(list is IBindingList))
                list.Add(item);
            int row = list.IndexOf(item);
            (list as ICancelAddNew)?.EndNew(row);
            RefreshData();
            FocusedRowHandle = row;
            InitNewRow?.Invoke(this, new InitNewRowEventArgs(row));
            return row;
        }

        /// <summary>The value brought to the type of the row's field the column shows, a property or a public field (as it is where the row
        /// has no such field); the new-item row's is the field of the list's items.</summary>
        private object FieldValue(int rowHandle, GridColumn column, object value)
        {
            Type type = GridControl.FieldType(GetRow(rowHandle), column.FieldName);
            if (type == null || value == null || type.IsInstanceOfType(value))
                return value;
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (value is string text)
                return text.Length == 0 && !type.IsValueType ? null : TypeDescriptor.GetConverter(type).ConvertFromString(null, System.Globalization.CultureInfo.CurrentCulture, text);
            return type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>Flips a check cell's value as a click does (ShowingEditor may refuse it): the item's and the cell's events are raised.</summary>
        private void ToggleCheck(int row, GridColumn column, RepositoryItemCheckEdit item)
        {
            var cancel = new CancelEventArgs();
            ShowingEditor?.Invoke(this, cancel);
            if (cancel.Cancel)
                return;
            bool value = !(GetRowCellValue(row, column) is bool b && b);
            var editor = new CheckEdit { Checked = value };
            var changing = new ChangingEventArgs(!value, value);
            item.RaiseEditValueChanging(editor, changing);
            if (changing.Cancel)
                return;
            CellValueChanging?.Invoke(this, new DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs(row, column, value));
            item.RaiseCheckedChanged(editor);
            item.RaiseEditValueChanged(editor);
            SetRowCellValue(row, column, value);
            RefreshRow(row);
            CellValueChanged?.Invoke(this, new DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs(row, column, value));
            RaiseRowUpdated(row);
        }

        /// <summary>The user's ways into a cell's editor on the grid's table: a click on the focused cell (any cell where the view
        /// opens its editor at a press), a double click, F2, Enter, a typed character; a click on a check cell toggles it.</summary>
        internal static void HookCellEditing(GridControl grid, DataGridView table)
        {
            bool pressedFocused = false, pressedButton = false;
            table.MouseDown += (s, e) =>
            {
                DataGridView.HitTestInfo hit = table.HitTest(e.X, e.Y);
                pressedFocused = table.CurrentCell != null && hit.RowIndex == table.CurrentCell.RowIndex && hit.ColumnIndex == table.CurrentCell.ColumnIndex;
                pressedButton = grid.CellButtonAt(e.Location, out _) != null; // a cell's button is pressed: the press opens the editor (PressCellButton)
            };
            table.CellMouseClick += (s, e) =>
            {
                var view = grid.MainView as GridView;
                if (view == null || pressedButton || e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0 || e.ColumnIndex >= view.VisibleColumns.Count)
                    return;
                GridColumn column = view.VisibleColumns[e.ColumnIndex];
                int row = grid.RowHandle(e.RowIndex);
                if (row >= 0 && view.CanEdit(row, column) && view.CellEdit(row, column) is RepositoryItemCheckEdit check)
                    view.ToggleCheck(row, column, check);
                else if (pressedFocused || view.OptionsBehavior.EditorShowMode == DevExpress.Utils.EditorShowMode.MouseDown || view.OptionsBehavior.EditorShowMode == DevExpress.Utils.EditorShowMode.Click)
                    view.ShowEditor();
            };
            table.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) (grid.MainView as GridView)?.ShowEditor(); };
            table.KeyDown += (s, e) =>
            {
                var view = grid.MainView as GridView;
                if (view == null || e.Handled || e.Modifiers != Keys.None || (e.KeyCode != Keys.F2 && e.KeyCode != Keys.Enter))
                    return;
                view.ShowEditor();
                e.Handled = e.SuppressKeyPress = view.activeEditor != null;
            };
            table.KeyPress += (s, e) =>
            {
                var view = grid.MainView as GridView;
                if (view == null || e.Handled || char.IsControl(e.KeyChar))
                    return;
                view.ShowEditor();
                if (view.activeEditor is TextEdit text && !text.Properties.ReadOnly && !(text is PopupBaseEdit))
                {
                    // the typed character starts the new text
                    text.MaskBox.Text = e.KeyChar.ToString();
                    text.MaskBox.SelectionStart = 1;
                    e.Handled = true;
                }
                else if (view.activeEditor is ComboBoxEdit combo)
                {
                    combo.Text = e.KeyChar.ToString();
                    combo.SelectionStart = 1;
                    e.Handled = true;
                }
            };
            table.Scroll += (s, e) => (grid.MainView as GridView)?.CloseEditor();
        }
    }
}
