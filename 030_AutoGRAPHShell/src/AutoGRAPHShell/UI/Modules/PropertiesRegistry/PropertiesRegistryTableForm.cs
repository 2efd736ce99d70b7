/*
 * Shows a dialog for editing a property's table of time-bounded values. Each grid row holds a
 * start time, an end time, a value whose editor depends on the property type, and a comment. Load
 * copies the table's non-empty entries into a local binding list that backs the grid. FormClosed
 * writes that list back only when the dialog ends with OK. Times are stored in UTC but shown and
 * typed in the device's time zone through the unbound-column handler, and ValidateRow keeps the
 * intervals from overlapping. The value editors' buttons are routed to Repository_ButtonPressed,
 * which can open the tare-table editor, toggle booleans, load files or remove rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.PropertiesRegistry;
using AutoGRAPHShell.UI.Classes;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTableForm : XtraForm
    {
        private readonly AGInterfaces.UI.IAutoGRAPHShell _shell;
        private readonly Guid _elementGuid;
        private readonly Guid _deviceGuid;
        private readonly PropertyTable _propertyTable;
        /// <summary>
        /// Time zone of the element's device, taken from the shell; every start and end time
        /// crosses it when shown and when stored.
        /// </summary>
        private readonly TimeZoneInfo _timeZone;
        /// <summary>
        /// Filled from the registry module's common settings in the constructor; if that lookup
        /// throws, it stays at zero, which means midnight.
        /// </summary>
        private TimeSpan _defaultTimeStart;
        private TimeSpan _defaultTimeEnd;
        private readonly string _propertyName;
        private IContainer components;
        private GridControl gridControl;
        private GridView gridView;
        private GridColumn colEndTime;
        private GridColumn colStartTime;
        private GridColumn colValue;
        private SimpleButton btnCancel;
        private SimpleButton btnOk;
        private BindingSource bindingSource;
        private RepositoryItemDateEdit repositoryItemDateEdit;
        private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit;
        private GridColumn colComment;
        private RepositoryItemMemoExEdit repositoryItemMemoExEdit;
        private OpenFileDialog openFileDialog;
        private ToolTipController toolTipController;
        /// <summary>
        /// Working list bound to the grid. Load adds the table's own item objects by reference, so
        /// edits to their fields reach those objects directly; only the set of rows waits for OK.
        /// </summary>
        private readonly BindingList<PropertyTableItem> _entries = new BindingList<PropertyTableItem>();
        private bool _endTimeEditorHidden = true;

        /// <summary>
        /// These public fields hold the messages the form shows: the file-size warning and its
        /// caption in LoadFileValue, and the column errors set by gridView_ValidateRow.
        /// </summary>
        [Translatable]
        public string str_StartDateTimeValueError = StringResolver.Decode("", 61253);
        [Translatable]
        public string StrFileTooLarge = StringResolver.Decode("", 61915);
        [Translatable]
        public string StrWarning = StringResolver.Decode("", 60437);
        [Translatable]
        public string StrIncorrectTimeInterval = StringResolver.Decode("", 63051);
        [Translatable]
        public string StrIntersectTimeInterval = StringResolver.Decode("", 58138);
        [Translatable]
        public string StrFieldRequired = StringResolver.Decode("", 59768);

        /// <summary>
        /// Marked obsolete with the error flag set, so code cannot call it; it only builds the
        /// controls and leaves every other field unset.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public PropertiesRegistryTableForm()
        {
            InitializeComponent();
        }

        public PropertiesRegistryTableForm(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid elementGuid, Guid deviceGuid, PropertyTable propertyTable, string propertyName)
        {
            InitializeComponent();
            try
            {
                // Takes the first installed PropertiesRegistry module and casts its first
                // common-settings object; an empty list, a missing setting or a wrong type throws
                // and lands in the catch below.
                List<InstalledModule> modules = AppStartup.ModuleRegistry.GetModulesIncludesAutoAdded()
                    .Where(module => module.Module is PropertiesRegistry)
                    .ToList();
                _defaultTimeStart = ((ModComSettings)modules[0].CommonSettings[0]).defaultTimeStartProp;
                _defaultTimeEnd = ((ModComSettings)modules[0].CommonSettings[0]).defaultTimeEndProp;
            }
            catch (Exception)
            {
            }
            _shell = shellProvider;
            _elementGuid = elementGuid;
            _deviceGuid = deviceGuid;
            _propertyTable = propertyTable;
            _timeZone = shellProvider.GetDeviceTimeZone(elementGuid);
            _propertyName = propertyName;
            // The tooltip controller, and so the hover preview, is attached only for image tables.
            if (_propertyTable.type == PropType.Image)
            {
                gridControl.ToolTipController = toolTipController;
            }
        }

        private void PropertiesRegistryTableForm_Load(object sender, EventArgs e)
        {
            // The external repository supplies the per-type value editors and sends their button
            // presses to Repository_ButtonPressed.
            gridControl.ExternalRepository = new RegistryValuePersistentRepository(_shell, gridControl.LookAndFeel, null, _elementGuid, Repository_ButtonPressed, false, true, true);
            if (_propertyTable.Entries != null)
            {
                PropertyTableItem[] entries = _propertyTable.Entries;
                for (int i = 0; i < entries.Length; i++)
                {
                    PropertyTableItem entry = entries[i];
                    // Entries with no value, no start and no end are left out of the grid; Shown
                    // may still add one back for tare tables.
                    if (entry.value != null || entry.endDT.HasValue || entry.startDT.HasValue)
                    {
                        _entries.Add(entry);
                    }
                }
            }
            bindingSource.DataSource = _entries;
            // The end column's editor is the same date repository item the start column uses, so
            // this handler also fires for start-time edits; buffered mode raises it after a pause
            // in typing rather than on each keystroke.
            colEndTime.ColumnEdit.EditValueChanged += EndTimeEdit_EditValueChanged;
            colEndTime.ColumnEdit.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            Text += StringResolver.Decode("", 61873) + _propertyName;
        }

        private void PropertiesRegistryTableForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Cancel or closing the window any other way leaves the table's entry set untouched.
            if (DialogResult != DialogResult.OK)
            {
                return;
            }
            // A non-empty list replaces all entries; an empty list clears the table instead.
            if (_entries.Any())
            {
                _propertyTable.setEntries(_entries);
                return;
            }
            _propertyTable.removeAllEntries();
        }

        private void gridView_KeyDown(object sender, KeyEventArgs e)
        {
            Keys keyCode = e.KeyCode;
            if (keyCode == Keys.Escape)
            {
                // While the row shows column errors, Escape is consumed so the grid does not act
                // on it.
                if (gridView.HasColumnErrors)
                {
                    e.Handled = true;
                }
            }
            else if (keyCode == Keys.Insert)
            {
                gridView.ClearSelection();
                // The visible index just after the last data row is the new-item row, which sits
                // at the bottom, so Insert starts a new entry.
                gridView.FocusedRowHandle = gridView.GetVisibleRowHandle(gridView.DataRowCount);
                e.Handled = true;
            }
            else if (keyCode == Keys.Delete)
            {
                gridView.BeginUpdate();
                int focusedIndex = gridView.GetVisibleIndex(gridView.FocusedRowHandle);
                int[] selectedRows = gridView.GetSelectedRows();
                if (selectedRows.Length != 0)
                {
                    // Rows are deleted from last to first so the handles of earlier selected rows
                    // stay valid. The focus index drops once for each deleted row above it.
                    // Example: five rows, focus on index 3, rows 1 and 3 selected: row 3 is not
                    // above, row 1 is, so the index becomes 2, which is the row that was index 4.
                    for (int i = selectedRows.Length - 1; i >= 0; i--)
                    {
                        int rowHandle = selectedRows[i];
                        if (gridView.GetVisibleIndex(rowHandle) < focusedIndex)
                        {
                            focusedIndex--;
                        }
                        gridView.DeleteRow(rowHandle);
                    }
                    // If the deletion removed the tail, focus moves to the new last row, or to -1
                    // when none remain.
                    if (focusedIndex >= gridView.DataRowCount)
                    {
                        focusedIndex = gridView.DataRowCount - 1;
                    }
                    gridView.FocusedRowHandle = gridView.GetVisibleRowHandle(focusedIndex);
                    gridView.SelectRow(gridView.FocusedRowHandle);
                }
                gridView.EndUpdate();
                e.Handled = true;
            }
        }

        private void gridView_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
        }

        private void Repository_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            PropertyTableItem item = (PropertyTableItem)gridView.GetFocusedRow();
            switch (e.Button.Kind)
            {
                // Tare-table button: with no focused row a new entry is created. Any value that is
                // not a TareTable is replaced by an empty one before the editor opens on it in
                // place.
                case ButtonPredefines.Close:
                    {
                        bool isNew = false;
                        if (item == null)
                        {
                            item = new PropertyTableItem();
                            _entries.Add(item);
                            isNew = true;
                        }
                        if (!(item.value is TareTable))
                        {
                            item.value = new TareTable();
                        }
                        EditTareTable((TareTable)item.value);
                        // A row added here is not yet shown in the grid, so the grid is refreshed
                        // and focus moves to the last list position.
                        if (isNew)
                        {
                            gridControl.RefreshDataSource();
                            gridView.ClearSelection();
                            gridView.FocusedRowHandle = _entries.Count - 1;
                            gridView.SelectRow(gridView.FocusedRowHandle);
                        }
                        break;
                    }
                case ButtonPredefines.Ellipsis:
                    {
                        if (item == null)
                        {
                            break;
                        }
                        // Convert.ToBoolean treats null as false, so an unset value flips to true.
                        // The editor is closed first so it cannot write its old value back over
                        // the new one.
                        bool value = Convert.ToBoolean(item.value);
                        value = !value;
                        gridView.CloseEditor();
                        item.value = value;
                        gridView.RefreshRowCell(gridView.FocusedRowHandle, colValue);
                        break;
                    }
                case ButtonPredefines.Up:
                    // File loading applies only to File and Image tables.
                    if (item == null || (_propertyTable.type != PropType.File && _propertyTable.type != PropType.Image))
                    {
                        break;
                    }
                    gridView.HideEditor();
                    LoadFileValue(item);
                    break;
                case ButtonPredefines.Right:
                    // Removes the focused row outright, clearing its value first.
                    if (item != null)
                    {
                        item.value = null;
                        _entries.Remove(item);
                    }
                    break;
                case ButtonPredefines.Left:
                    break;
                default:
                    return;
            }
        }

        private void LoadFileValue(PropertyTableItem item)
        {
            // The dialog filter depends on whether the table holds images or general files.
            if (_propertyTable.type == PropType.Image)
            {
                openFileDialog.Filter = StringResolver.Decode("", 57798);
            }
            else
            {
                openFileDialog.Filter = StringResolver.Decode("", 58632);
            }
            if (openFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            try
            {
                using (Stream stream = openFileDialog.OpenFile())
                {
                    // Files over 10,000,000 bytes only raise a warning and leave the value as it
                    // was.
                    if (stream.Length > 10000000L)
                    {
                        XtraMessageBox.Show(this, StrFileTooLarge, StrWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        // The whole file is read into one buffer and stored with its bare file
                        // name, without the directory; any exception while opening or reading
                        // leaves the item unchanged.
                        byte[] buffer = new byte[stream.Length];
                        RegistryPropertyBinaryData data = new RegistryPropertyBinaryData();
                        stream.Read(buffer, 0, buffer.Length);
                        data.content = buffer;
                        data.name = Path.GetFileName(openFileDialog.FileName);
                        item.value = data;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void EditTareTable(TareTable tareTable)
        {
            gridView.HideEditor();
            IAutoGRAPHSettings[] settings = AppStartup.ModuleRegistry.propertiesRegistryModule.ShellProvider.GetMySettings(AGInterfaces.SettingsType.View, AGInterfaces.ElementType.User, default(Guid), AGInterfaces.InheritType.Self);
            // The user's own view settings are used when the first result is a ViewSettings;
            // otherwise a fresh default object is passed.
            ViewSettings viewSettings = (settings != null && settings.Length >= 1 ? settings[0] as ViewSettings : null) ?? new ViewSettings();
            PropertiesRegistryTaringForm taringForm = new PropertiesRegistryTaringForm(_shell, _deviceGuid);
            taringForm.ViewSettings = viewSettings;
            taringForm.RightToLeft = RightToLeft;
            _shell.TranslateForm(taringForm);
            // The taring form edits the given TareTable object directly; nothing is copied back
            // after the dialog closes.
            taringForm.CurrentTable = tareTable;
            taringForm.ShowDialog(this);
            // When the form ends maximized, its restore bounds are kept instead, so the remembered
            // size is the normal window size.
            viewSettings.taringFormSize = taringForm.WindowState != FormWindowState.Maximized ? taringForm.Size : taringForm.RestoreBounds.Size;
            viewSettings.TaringFormState = taringForm.WindowState;
            taringForm.Dispose();
        }

        private void PropertiesRegistryTableForm_Shown(object sender, EventArgs e)
        {
            // Picks the entry nearest before the current UTC time. ElementAtOrDefault returns null
            // for an index outside the array, and IndexOf then gives -1 for that null or for an
            // entry that Load skipped.
            int index = _propertyTable.GetNearestEntryIndex(DateTime.UtcNow, PositionType.Before);
            PropertyTableItem item = _propertyTable.Entries?.ElementAtOrDefault(index);
            gridView.ClearSelection();
            gridView.FocusedRowHandle = gridView.GetRowHandle(_entries.IndexOf(item));
            gridView.SelectRow(gridView.FocusedRowHandle);
            // For tare tables, the editor opens at once on that entry. An entry that Load filtered
            // out as empty is added back so that edits made there are kept on OK.
            if (_propertyTable.type != PropType.TareTable)
            {
                return;
            }
            if (item == null)
            {
                return;
            }
            if (!(item.value is TareTable))
            {
                item.value = new TareTable();
            }
            if (!_entries.Contains(item))
            {
                _entries.Add(item);
            }
            EditTareTable((TareTable)item.value);
        }

        private void gridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column != colValue)
            {
                return;
            }
            PropertyTableItem item = ((GridView)sender).GetRow(e.RowHandle) as PropertyTableItem;
            // A null boolean is set to false before the editor is chosen, so the cell shows a
            // definite state and ValidateRow does not report the value as missing.
            if (item != null && _propertyTable.type == PropType.Boolean && item.value == null)
            {
                item.value = false;
            }
            RegistryValuePersistentRepository repository = (RegistryValuePersistentRepository)gridControl.ExternalRepository;
            // The repository picks the editor from the table type and the row's current value; the
            // new-item row has no item and passes null.
            e.RepositoryItem = repository.GetRepositoryItem(_propertyTable.type, item == null ? null : item.value);
        }

        private void gridView_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            ((GridView)sender).GetDataSourceRowIndex(e.RowHandle);
        }

        private void repositoryItemMemoExEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            MemoExEdit edit = (MemoExEdit)sender;
            // The memo popup opens exactly as wide as the comment cell's editor.
            edit.Properties.PopupFormWidth = edit.Width;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Setting OK before Close is what lets FormClosed commit the list.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void gridView_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            PropertyTableItem item = (PropertyTableItem)e.Row;
            GridView view = sender as GridView;
            // Columns 0 and 2 are the start and value columns, in the order InitializeComponent
            // adds them.
            view.ClearColumnErrors();
            if (item == null)
            {
                return;
            }
            if (item.value == null)
            {
                view.SetColumnError(view.Columns[2], StrFieldRequired);
                e.Valid = false;
            }
            // Only one row may lack a start time; a second one is flagged on the start column.
            if (!item.startDT.HasValue)
            {
                if (_entries.FirstOrDefault(entry => entry != item && !entry.startDT.HasValue) != null)
                {
                    view.SetColumnError(view.Columns[0], StrFieldRequired);
                    e.Valid = false;
                    return;
                }
            }
            // A row with neither start nor end skips the interval checks.
            if (!item.startDT.HasValue && !item.endDT.HasValue)
            {
                return;
            }
            // A missing start counts as the earliest possible time, and a missing end as one
            // second after the start. Example: start 10:00 with no end becomes [10:00, 10:00:01).
            DateTime start = item.startDT.HasValue ? item.startDT.Value : DateTime.MinValue;
            DateTime end = item.endDT.HasValue ? item.endDT.Value : item.startDT.Value.AddSeconds(1d);
            if (start >= end)
            {
                e.Valid = false;
                view.SetColumnError(view.Columns[0], StrIncorrectTimeInterval);
                return;
            }
            foreach (PropertyTableItem other in _entries)
            {
                if (other == item)
                {
                    continue;
                }
                if (!other.startDT.HasValue && !other.endDT.HasValue)
                {
                    continue;
                }
                DateTime otherStart = other.startDT.HasValue ? other.startDT.Value : DateTime.MinValue;
                DateTime otherEnd = other.endDT.HasValue ? other.endDT.Value : other.startDT.Value.AddSeconds(1d);
                // Overlap means the same start, this start inside the other interval, this end
                // inside it, or this interval containing it. Ends are exclusive, so 09:00–10:00
                // next to an open row starting at 10:00 passes: none of the four tests holds.
                if (otherStart == start
                    || (otherStart <= start && start < otherEnd)
                    || (otherStart < end && end <= otherEnd)
                    || (start <= otherStart && otherEnd <= end))
                {
                    e.Valid = false;
                    view.SetColumnError(view.Columns[0], StrIntersectTimeInterval);
                    return;
                }
            }
        }

        private void gridView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // NoAction keeps the invalid row focused with its column errors and shows no message
            // box.
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        private void gridView_ShownEditor(object sender, EventArgs e)
        {
            GridView view = sender as GridView;
            if (view.ActiveEditor == null || view.FocusedColumn != colStartTime)
            {
                return;
            }
            if (view.ActiveEditor.EditValue != null)
            {
                return;
            }
            // An empty start cell is prefilled with today's date from this machine's clock plus
            // the configured default start time.
            DateTime value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, _defaultTimeStart.Hours, _defaultTimeStart.Minutes, _defaultTimeStart.Seconds);
            view.ActiveEditor.EditValue = value;
        }

        private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            try
            {
                // Runs only when no other handler has supplied tooltip info yet.
                if (e.Info != null)
                {
                    return;
                }
                if (e.SelectedControl != gridControl)
                {
                    return;
                }
                GridHitInfo hitInfo = gridView.CalcHitInfo(e.ControlMousePosition);
                if (hitInfo.Column != colValue || !hitInfo.InRow)
                {
                    return;
                }
                PropertyTableItem item = (PropertyTableItem)gridView.GetRow(hitInfo.RowHandle);
                if (item == null || !(item.value is RegistryPropertyBinaryData))
                {
                    return;
                }
                RegistryPropertyBinaryData data = item.value as RegistryPropertyBinaryData;
                using (MemoryStream stream = new MemoryStream(data.content))
                {
                    Bitmap bitmap = new Bitmap(stream);
                    Size size;
                    // Scales the image so its longer side is 300 pixels and keeps the aspect
                    // ratio. Example: 600×400 gives ratio 0.667 and a 300×200 preview.
                    if (bitmap.Width > bitmap.Height)
                    {
                        double ratio = (double)bitmap.Height / (double)bitmap.Width;
                        if (ratio == 0d)
                        {
                            ratio = 1d;
                        }
                        size = new Size(300, (int)(300d * ratio));
                    }
                    else
                    {
                        double ratio = (double)bitmap.Width / (double)bitmap.Height;
                        if (ratio == 0d)
                        {
                            ratio = 1d;
                        }
                        size = new Size((int)(300d * ratio), 300);
                    }
                    bitmap = new Bitmap(bitmap, size);
                    e.Info = new ToolTipControlInfo(item, string.Empty);
                    SuperToolTip superToolTip = new SuperToolTip();
                    SuperToolTipSetupArgs setupArgs = new SuperToolTipSetupArgs();
                    setupArgs.Contents.Image = bitmap;
                    // The footer with the file name is added only when the name is non-empty.
                    if (data.name != string.Empty)
                    {
                        setupArgs.ShowFooterSeparator = true;
                        setupArgs.Footer.Font = new Font(StringResolver.Decode("", 63246), 12f);
                        setupArgs.Footer.Text = data.name;
                    }
                    superToolTip.Setup(setupArgs);
                    e.Info.SuperTip = superToolTip;
                }
            }
            catch (Exception ex)
            {
                // Content that is not a readable image makes the Bitmap constructor throw; the
                // message is logged and no tooltip is shown.
                _shell.Logger.LogError(StringResolver.Decode("", 59505) + ex.Message);
            }
        }

        private void gridView_HiddenEditor(object sender, EventArgs e)
        {
            if (gridView.FocusedColumn == colEndTime)
            {
                _endTimeEditorHidden = true;
            }
        }

        private void repositoryItemDateEdit_QueryProcessKey(object sender, QueryProcessKeyEventArgs e)
        {
            // The date editor keeps the arrow keys so they move through its advancing-caret mask
            // instead of moving between grid cells.
            if (e.KeyData == Keys.Up || e.KeyData == Keys.Down || e.KeyData == Keys.Left || e.KeyData == Keys.Right)
            {
                e.IsNeededKey = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void gridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // The first branch serves the start time and the second the end time. Reading converts
            // the stored UTC value to the device zone; writing treats the typed value as device
            // wall-clock time. Example: with the zone at UTC+3, a stored 07:00 shows as 10:00, and
            // typing 10:00 stores 07:00.
            if (e.Column.FieldName == StringResolver.Decode("", 60465))
            {
                if (e.IsGetData)
                {
                    PropertyTableItem item = e.Row as PropertyTableItem;
                    if (item != null && item.startDT.HasValue)
                    {
                        e.Value = TimeZoneInfo.ConvertTimeFromUtc(item.startDT.Value, _timeZone);
                    }
                }
                else
                {
                    PropertyTableItem item = e.Row as PropertyTableItem;
                    if (item != null)
                    {
                        object value = e.Value;
                        if (value is DateTime)
                        {
                            DateTime time = (DateTime)value;
                            // The kind is reset to Unspecified because ConvertTimeToUtc with a
                            // source zone rejects a Local or Utc kind that does not match that
                            // zone.
                            item.startDT = TimeZoneInfo.ConvertTimeToUtc(new DateTime(time.Ticks, DateTimeKind.Unspecified), _timeZone);
                        }
                        else
                        {
                            // A cleared cell gives a non-DateTime value, which clears the stored
                            // time.
                            item.startDT = null;
                        }
                    }
                }
            }
            if (e.Column.FieldName == StringResolver.Decode("", 59981))
            {
                if (e.IsGetData)
                {
                    PropertyTableItem item = e.Row as PropertyTableItem;
                    if (item != null && item.endDT.HasValue)
                    {
                        e.Value = TimeZoneInfo.ConvertTimeFromUtc(item.endDT.Value, _timeZone);
                    }
                }
                else
                {
                    PropertyTableItem item = e.Row as PropertyTableItem;
                    if (item != null)
                    {
                        object value = e.Value;
                        if (value is DateTime)
                        {
                            DateTime time = (DateTime)value;
                            item.endDT = TimeZoneInfo.ConvertTimeToUtc(new DateTime(time.Ticks, DateTimeKind.Unspecified), _timeZone);
                        }
                        else
                        {
                            item.endDT = null;
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with start, end, value and comment columns in that order; ValidateRow
        /// reaches them by index. The grid is sorted by start time, allows multi-select for Delete,
        /// and places the new-item row at the bottom for Insert. Both time columns share one date
        /// editor limited to the years 2000 through 2099.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl = new GridControl();
            this.bindingSource = new BindingSource();
            this.gridView = new GridView();
            this.colStartTime = new GridColumn();
            this.repositoryItemDateEdit = new RepositoryItemDateEdit();
            this.colEndTime = new GridColumn();
            this.colValue = new GridColumn();
            this.colComment = new GridColumn();
            this.repositoryItemMemoExEdit = new RepositoryItemMemoExEdit();
            this.repositoryItemPopupContainerEdit = new RepositoryItemPopupContainerEdit();
            this.btnCancel = new SimpleButton();
            this.btnOk = new SimpleButton();
            this.openFileDialog = new OpenFileDialog();
            this.toolTipController = new ToolTipController();
            ((ISupportInitialize)this.gridControl).BeginInit();
            ((ISupportInitialize)this.bindingSource).BeginInit();
            ((ISupportInitialize)this.gridView).BeginInit();
            ((ISupportInitialize)this.repositoryItemDateEdit).BeginInit();
            ((ISupportInitialize)this.repositoryItemDateEdit.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)this.repositoryItemMemoExEdit).BeginInit();
            ((ISupportInitialize)this.repositoryItemPopupContainerEdit).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridControl.Cursor = Cursors.Default;
            this.gridControl.DataSource = this.bindingSource;
            this.gridControl.Location = new Point(9, 9);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Margin = new Padding(0, 0, 0, 9);
            this.gridControl.Name = StringResolver.Decode("", 59940);
            this.gridControl.RepositoryItems.AddRange(new RepositoryItem[] {
                this.repositoryItemDateEdit,
                this.repositoryItemPopupContainerEdit,
                this.repositoryItemMemoExEdit});
            this.gridControl.Size = new Size(649, 204);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new BaseView[] {
                this.gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new GridColumn[] {
                this.colStartTime,
                this.colEndTime,
                this.colValue,
                this.colComment});
            this.gridView.FocusRectStyle = DrawFocusRectStyle.None;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = StringResolver.Decode("", 60407);
            this.gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            this.gridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
            this.gridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            this.gridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView.OptionsNavigation.UseTabKey = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.gridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.gridView.SortInfo.AddRange(new GridColumnSortInfo[] {
                new GridColumnSortInfo(this.colStartTime, ColumnSortOrder.Ascending)});
            this.gridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.gridView_CustomRowCellEdit);
            this.gridView.InitNewRow += new InitNewRowEventHandler(this.gridView_InitNewRow);
            this.gridView.HiddenEditor += new EventHandler(this.gridView_HiddenEditor);
            this.gridView.ShownEditor += new EventHandler(this.gridView_ShownEditor);
            this.gridView.InvalidRowException += new InvalidRowExceptionEventHandler(this.gridView_InvalidRowException);
            this.gridView.ValidateRow += new ValidateRowEventHandler(this.gridView_ValidateRow);
            this.gridView.CustomUnboundColumnData += new CustomColumnDataEventHandler(this.gridView_CustomUnboundColumnData);
            this.gridView.KeyDown += new KeyEventHandler(this.gridView_KeyDown);
            this.gridView.ValidatingEditor += new BaseContainerValidateEditorEventHandler(this.gridView_ValidatingEditor);
            // 
            // colStartTime
            // 
            this.colStartTime.AppearanceCell.Options.UseTextOptions = true;
            this.colStartTime.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this.colStartTime.AppearanceHeader.Options.UseTextOptions = true;
            this.colStartTime.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colStartTime.Caption = StringResolver.Decode("", 63318);
            this.colStartTime.ColumnEdit = this.repositoryItemDateEdit;
            this.colStartTime.FieldName = StringResolver.Decode("", 62809);
            this.colStartTime.Name = StringResolver.Decode("", 61648);
            this.colStartTime.OptionsColumn.AllowSize = false;
            this.colStartTime.OptionsColumn.FixedWidth = true;
            this.colStartTime.SortMode = ColumnSortMode.Value;
            this.colStartTime.UnboundType = UnboundColumnType.DateTime;
            this.colStartTime.Visible = true;
            this.colStartTime.VisibleIndex = 0;
            this.colStartTime.Width = 140;
            // 
            // repositoryItemDateEdit
            // 
            this.repositoryItemDateEdit.AutoHeight = false;
            this.repositoryItemDateEdit.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemDateEdit.CalendarTimeEditing = DefaultBoolean.True;
            this.repositoryItemDateEdit.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemDateEdit.Mask.EditMask = StringResolver.Decode("", 59867);
            this.repositoryItemDateEdit.Mask.MaskType = MaskType.DateTimeAdvancingCaret;
            this.repositoryItemDateEdit.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemDateEdit.MaxValue = new DateTime(2099, 12, 31, 23, 59, 0, 0);
            this.repositoryItemDateEdit.MinValue = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.repositoryItemDateEdit.Name = StringResolver.Decode("", 57799);
            this.repositoryItemDateEdit.QueryProcessKey += new QueryProcessKeyEventHandler(this.repositoryItemDateEdit_QueryProcessKey);
            // 
            // colEndTime
            // 
            this.colEndTime.AppearanceCell.Options.UseTextOptions = true;
            this.colEndTime.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this.colEndTime.AppearanceHeader.Options.UseTextOptions = true;
            this.colEndTime.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colEndTime.Caption = StringResolver.Decode("", 61357);
            this.colEndTime.ColumnEdit = this.repositoryItemDateEdit;
            this.colEndTime.FieldName = StringResolver.Decode("", 61746);
            this.colEndTime.Name = StringResolver.Decode("", 60912);
            this.colEndTime.OptionsColumn.AllowSize = false;
            this.colEndTime.OptionsColumn.FixedWidth = true;
            this.colEndTime.UnboundType = UnboundColumnType.DateTime;
            this.colEndTime.Visible = true;
            this.colEndTime.VisibleIndex = 1;
            this.colEndTime.Width = 140;
            // 
            // colValue
            // 
            this.colValue.AppearanceHeader.Options.UseTextOptions = true;
            this.colValue.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colValue.Caption = StringResolver.Decode("", 57754);
            this.colValue.FieldName = StringResolver.Decode("", 63264);
            this.colValue.Name = StringResolver.Decode("", 61726);
            this.colValue.OptionsColumn.AllowSize = false;
            this.colValue.Visible = true;
            this.colValue.VisibleIndex = 2;
            this.colValue.Width = 163;
            // 
            // colComment
            // 
            this.colComment.AppearanceHeader.Options.UseTextOptions = true;
            this.colComment.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colComment.Caption = StringResolver.Decode("", 60499);
            this.colComment.ColumnEdit = this.repositoryItemMemoExEdit;
            this.colComment.FieldName = StringResolver.Decode("", 57512);
            this.colComment.Name = StringResolver.Decode("", 61103);
            this.colComment.OptionsColumn.AllowSize = false;
            this.colComment.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.colComment.Visible = true;
            this.colComment.VisibleIndex = 3;
            this.colComment.Width = 188;
            // 
            // repositoryItemMemoExEdit
            // 
            this.repositoryItemMemoExEdit.AutoHeight = false;
            this.repositoryItemMemoExEdit.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemMemoExEdit.Name = StringResolver.Decode("", 60232);
            this.repositoryItemMemoExEdit.PopupFormMinSize = new Size(10, 10);
            this.repositoryItemMemoExEdit.ShowIcon = false;
            this.repositoryItemMemoExEdit.QueryPopUp += new CancelEventHandler(this.repositoryItemMemoExEdit_QueryPopUp);
            // 
            // repositoryItemPopupContainerEdit
            // 
            this.repositoryItemPopupContainerEdit.AutoHeight = false;
            this.repositoryItemPopupContainerEdit.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemPopupContainerEdit.Name = StringResolver.Decode("", 60002);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(578, 222);
            this.btnCancel.Margin = new Padding(0);
            this.btnCancel.Name = StringResolver.Decode("", 57900);
            this.btnCancel.Size = new Size(80, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = StringResolver.Decode("", 61024);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(494, 222);
            this.btnOk.Margin = new Padding(0, 0, 4, 0);
            this.btnOk.Name = StringResolver.Decode("", 57902);
            this.btnOk.Size = new Size(80, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = StringResolver.Decode("", 58795);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // toolTipController
            // 
            this.toolTipController.ToolTipType = ToolTipType.SuperTip;
            this.toolTipController.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController_GetActiveObjectInfo);
            // 
            // PropertiesRegistryTableForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(667, 254);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gridControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(420, 240);
            this.Name = StringResolver.Decode("", 59866);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringResolver.Decode("", 58315);
            this.FormClosed += new FormClosedEventHandler(this.PropertiesRegistryTableForm_FormClosed);
            this.Load += new EventHandler(this.PropertiesRegistryTableForm_Load);
            this.Shown += new EventHandler(this.PropertiesRegistryTableForm_Shown);
            ((ISupportInitialize)this.gridControl).EndInit();
            ((ISupportInitialize)this.bindingSource).EndInit();
            ((ISupportInitialize)this.gridView).EndInit();
            ((ISupportInitialize)this.repositoryItemDateEdit.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)this.repositoryItemDateEdit).EndInit();
            ((ISupportInitialize)this.repositoryItemMemoExEdit).EndInit();
            ((ISupportInitialize)this.repositoryItemPopupContainerEdit).EndInit();
            this.ResumeLayout(false);
        }
    }
}
