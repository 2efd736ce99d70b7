/*
 * Shows one device's inspected objects as a grid, with the remaining amount of each parameter, the
 * predicted date and a row colour for the notification state, and hosts the inspection,
 * correction, history and export actions. After a mileage load, OnPrmFullMileageLoadCompleted
 * stores _mileage, _lastUpdateDate and _predictTimes, then ClearTableColumns rebuilds _dataTable
 * through FillDataTable and regenerates the grid columns. The grid handlers for row style, custom
 * filter and footer summary read the hidden notification column and the same shared fields,
 * chiefly _currentDeviceGuid, _inspectedObjects, _availableDevPrms and _mileage. FillDataTable
 * produces nothing until _inspectedObjects holds items, and rows carry notification state only
 * when _availableDevPrms is also set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.TechControl;
using AutoGRAPHShell.UI.Modules.TechControl.CustomGridControl;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using Cursor = System.Windows.Forms.Cursor;

namespace AutoGRAPHShell.UI.Modules.TechControl
{
    public partial class TechControlPanel : ModuleControl
    {
        private const string DateTimeKey = "DateTime";
        private const string InspectionKey = "Inspection";
        private const string InitialValueKey = "InitialValue";
        private const string CorrectionKey = "Correction";

        /// <summary>
        /// Fields marked Translatable hold display text. NameStr, DescriptionStr, PredictedDateStr
        /// and NotificationStr are also used as DataTable column names and grid field names, so
        /// every lookup by those names uses whatever text the field currently holds.
        /// </summary>
        [Translatable] public string TechControlStr = "Технический контроль";
        [Translatable] public string PageStr = "Страница";
        [Translatable] public string OfStr = "из";
        [Translatable] public string NameStr = "Наименование";
        [Translatable] public string DescriptionStr = "Описание";
        [Translatable] public string PredictedDateStr = "Прогнозируемая дата";
        [Translatable] public string NotificationStr = "Оповещение";
        [Translatable] public string LeftOnStr = "Осталось";
        [Translatable] public string NoItemsStr = "Нет данных для отображения";
        [Translatable] public string DoInspectionQuestionStr = "Выполнить инспекцию?";
        [Translatable] public string CurrentValuesStr = "Текущие значения";
        [Translatable] public string IntervalExceededStr = "Интервал превышен";

        /// <summary>
        /// Remembers the history dialog size between openings. Size.Empty means the dialog has not
        /// been closed yet, so its own default size is kept the first time.
        /// </summary>
        private Size _historyWindowSize = Size.Empty;

        private readonly AGInterfaces.UI.IAutoGRAPHShell _shell;
        private readonly AutoGRAPHShell.Modules.TechControl.TechControl _tcMgr;
        /// <summary>
        /// Device whose data is shown. It is passed to every _tcMgr call, and SetBusyState ignores
        /// calls for any other device.
        /// </summary>
        private Guid _currentDeviceGuid;
        /// <summary>
        /// Null when the last load returned no result. In that case the correction button is
        /// disabled and OnCorrectionButtonClick returns at once.
        /// </summary>
        private PrmMileage[] _mileage;
        /// <summary>
        /// When null or empty, FillDataTable adds no columns, so the grid shows only the empty-grid
        /// text.
        /// </summary>
        private InspectedObject[] _inspectedObjects;
        /// <summary>
        /// When null, rows get only name, description and predicted date with state WithoutNotice,
        /// and footer summaries for parameter columns are left blank.
        /// </summary>
        private DevPrmInfo[] _availableDevPrms;
        /// <summary>
        /// UTC start of the loaded mileage period, or the load time when nothing was loaded. It is
        /// the base for the time left on "mth" and the default initial date in the correction
        /// dialog.
        /// </summary>
        private DateTime _lastUpdateDate;
        private TimeZoneInfo _currentDeviceTimeZoneInfo;
        private bool _isBusy;
        /// <summary>
        /// Callback that runs a calculation. The export drop-down click passes false, and the
        /// Calculate menu item passes true.
        /// </summary>
        private readonly Action<bool> _runCalculationAction;

        /// <summary>
        /// The single DataSource of the grid, bound once in OnLoad. ClearTableColumns empties and
        /// refills this same instance, so the binding never needs to be reassigned.
        /// </summary>
        private readonly DataTable _dataTable = new DataTable();
        private readonly Type _mainColumnType = typeof(string);
        private readonly Type _notificationType = typeof(NotificationFilter);

        /// <summary>
        /// Parameter name to value map that seeds the inspection dialog; names missing here start
        /// at 0. ClearData empties it.
        /// </summary>
        private readonly Dictionary<string, double> _updateParameters = new Dictionary<string, double>();

        /// <summary>
        /// Invoked on the UI thread after an inspection has been saved and the data reloaded.
        /// </summary>
        private Action _onMileageUpdatedAction;
        public Action OnMileageUpdatedAction
        {
            get { return _onMileageUpdatedAction; }
            set { _onMileageUpdatedAction = value; }
        }

        /// <summary>
        /// Round-trips through ViewSettings in OnGetControlSettings and OnControlSettings.
        /// </summary>
        private DateTime _lastUpdateDateTime;
        public DateTime LastUpdateDateTime
        {
            get { return _lastUpdateDateTime; }
            set { _lastUpdateDateTime = value; }
        }

        /// <summary>
        /// Object name to predicted UTC date, replaced on every load. Objects with no entry leave
        /// the predicted date cell empty.
        /// </summary>
        private Dictionary<string, DateTime> _predictTimes = new Dictionary<string, DateTime>();

        #region Инициализация

        /// <summary>
        /// The error flag makes any call from code fail to compile, while the designer can still
        /// use this constructor.
        /// </summary>
        [Obsolete("Please, use constructor with parameters", true)]
        public TechControlPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent must run first because it creates the view and the buttons that the
        /// following lines subscribe to.
        /// </summary>
        public TechControlPanel(AGInterfaces.UI.IAutoGRAPHShell shell, AutoGRAPHShell.Modules.TechControl.TechControl tc, Action<bool> runCalculationAction)
        {
            InitializeComponent();

            _tempCustomGridView.TakeShell(shell);
            _tempCustomGridView.FilterItemChanged += OnFilterItemChanged;
            _tcMgr = tc;
            _shell = shell;
            SubscribeExportItems();
            _runCalculationAction = runCalculationAction;

            _tempCustomGridView.PopupMenuShowing += OnPopupMenuShowing;
        }

        /// <summary>
        /// Binds the table, then narrows the first visible column to a fixed 30 pixels. At load
        /// time the table may have no columns yet, and in that case no width is changed.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            _tempCustomGridControl.DataSource = _dataTable;
            var column = _tempCustomGridView.VisibleColumns.FirstOrDefault();
            if (column != null)
            {
                column.OptionsColumn.FixedWidth = true;
                column.OptionsColumn.AllowSize = false;
                column.Width = 30;
            }
            _updateProgressBar.Visible = false;
        }

        /// <summary>
        /// Copies the saved last update time from the settings object into the panel;
        /// OnControlSettings copies it back the other way.
        /// </summary>
        private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is ViewSettings viewSettings)
                LastUpdateDateTime = viewSettings.LastUpdateDateTime;
        }

        private void OnControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is ViewSettings viewSettings)
                viewSettings.LastUpdateDateTime = LastUpdateDateTime;
        }

        /// <summary>
        /// Wires each export menu item to its format. Every handler ends in Export with one
        /// Extension value.
        /// </summary>
        private void SubscribeExportItems()
        {
            _exportRtfItem.ItemClick += _exportRtfItem_ItemClick;
            _exportPngItem.ItemClick += _exportPngItem_ItemClick;
            _exportPdfItem.ItemClick += _exportPdfItem_ItemClick;
            _exportCsvItem.ItemClick += ExportCSV;
            _exportXlsxItem.ItemClick += ExportXlsx;
            _exportHTMLItem.ItemClick += ExportHTML;
            _exportMHTItem.ItemClick += _exportMHTItem_ItemClick;
            _exportXlsItem.ItemClick += _exportXlsItem_ItemClick;
        }

        #endregion

        #region Функции

        /// <summary>
        /// Only records the flag. The inspection button reflects it the next time SetSelectionState
        /// runs, after a selection change or a table rebuild.
        /// </summary>
        public void SetBusyState(bool isBusy, Guid deviceGuid)
        {
            if (deviceGuid == _currentDeviceGuid)
                _isBusy = isBusy;
        }

        /// <summary>
        /// With _inspectedObjects now null, the rebuild leaves the table with no columns and hides
        /// the headers. _availableDevPrms is cleared afterwards, which is harmless because
        /// FillDataTable already returned early.
        /// </summary>
        public void ClearData()
        {
            _inspectedObjects = null;
            _updateParameters.Clear();
            ClearTableColumns();
            _availableDevPrms = null;
        }

        #endregion Функции

        #region Таблица

        /// <summary>
        /// Перестраивает колонки таблицы _dataTable и представления
        /// </summary>
        private void ClearTableColumns()
        {
            // Dropping all columns discards the parameter columns of the previous data, so a
            // device with different parameters does not keep stale columns.
            _dataTable.Columns.Clear();
            _dataTable.Rows.Clear();
            FillDataTable();
            // Grid columns are regenerated from the table. Headers are hidden when there are no
            // columns, so an empty grid shows only the no-data text.
            _tempCustomGridView.PopulateColumns(_dataTable);
            _tempCustomGridView.OptionsView.ShowColumnHeaders = _dataTable.Columns.Count > 0;

            // Pins columns only when the last column is not the predicted date, that is, when at
            // least one parameter column follows the three base columns. For example, a table of
            // name, description and predicted date is not pinned. Adding one parameter column pins
            // all three left so they stay visible while that column scrolls.
            if (_tempCustomGridView.Columns.Any() && _tempCustomGridView.Columns.Last().FieldName != PredictedDateStr)
            {
                var nameColumn = _tempCustomGridView.Columns[NameStr];
                if (nameColumn != null)
                    nameColumn.Fixed = FixedStyle.Left;
                var descriptionColumn = _tempCustomGridView.Columns[DescriptionStr];
                if (descriptionColumn != null)
                    descriptionColumn.Fixed = FixedStyle.Left;
                var predictedDateColumn = _tempCustomGridView.Columns[PredictedDateStr];
                if (predictedDateColumn != null)
                    predictedDateColumn.Fixed = FixedStyle.Left;
            }

            foreach (GridColumn column in _tempCustomGridView.Columns)
            {
                // Custom summaries make CustomGridView_CustomSummaryCalculate produce each footer
                // value. A failing GetBestWidth leaves that column with its default minimum width.
                column.SummaryItem.SummaryType = SummaryItemType.Custom;
                try
                {
                    column.MinWidth = column.GetBestWidth();
                }
                catch
                {
                    // ignored
                }
            }
            // The rebuild resets the rows, so the inspection button state is recomputed from the
            // new selection.
            SetSelectionState(_tempCustomGridView);
        }

        /// <summary>
        /// Runs just before export. Only columns currently visible are switched to an unbound
        /// Object type.
        /// </summary>
        private void ClearGridColumns()
        {
            foreach (GridColumn c in _tempCustomGridView.Columns)
            {
                if (_tempCustomGridView.VisibleColumns.Contains(c))
                    c.UnboundType = UnboundColumnType.Object;
            }
        }

        /// <summary>
        /// Наполняет таблицу данными DataTable на основе полученных прогнозов
        /// </summary>        
        private void FillDataTable()
        {
            // With no objects, the table is left with no columns and no rows.
            if (_inspectedObjects == null || _inspectedObjects.Length == 0) return;

            // Hidden column holding each row's NotificationFilter. _gridView1_RowStyle reads it to
            // colour the row, and _gridView1_CustomRowFilter reads it to filter.
            _dataTable.Columns.Add(NotificationStr, _notificationType).ColumnMapping = MappingType.Hidden;
            _dataTable.Columns.Add(NameStr, _mainColumnType);
            _dataTable.Columns.Add(DescriptionStr, _mainColumnType);
            _dataTable.Columns.Add(PredictedDateStr, _mainColumnType);

            // One timestamp for all rows, so every "mth" time left is measured against the same
            // instant.
            var now = DateTime.UtcNow;
            var value = _shell.GetFormatters();
            for (var i = 0; i < _inspectedObjects.Length; i++)
            {
                var inspectionObject = _inspectedObjects[i];
                var r = _dataTable.NewRow();
                r[NameStr] = inspectionObject.Name;
                r[DescriptionStr] = inspectionObject.Description;
                // Stored UTC prediction shown in the device's time zone, formatted with the
                // general short date and time pattern.
                if (_predictTimes.TryGetValue(inspectionObject.Name, out DateTime timeUTC))
                    r[PredictedDateStr] = TimeZoneInfo.ConvertTimeFromUtc(timeUTC, _currentDeviceTimeZoneInfo).ToString("g");


                // Without device parameter info, the row gets no parameter cells. WithoutNotice
                // leaves it uncoloured and shown only by the "all" filter or the WithoutNotice
                // filter.
                if (_availableDevPrms == null)
                {
                    r[NotificationStr] = NotificationFilter.WithoutNotice;
                    _dataTable.Rows.Add(r);
                    continue;
                }

                var currentStateRows = new List<NotificationFilter>();
                // A column is added the first time a parameter name appears and is shared by later
                // objects. Objects without that parameter leave the cell null. Parameters unknown
                // to the device are skipped and do not affect the row state.
                foreach (var parameter in inspectionObject.Parameters)
                {
                    var prm = _availableDevPrms.FirstOrDefault(e => e.alias == parameter.Name);
                    if (prm == null) continue;
                    if (!_dataTable.Columns.Contains(parameter.Name))
                    {
                        DataColumn column = _dataTable.Columns.Add(parameter.Name, _mainColumnType);

                        string prmCaption = prm.caption;
                        // Adds the unit to every caption except "mth", whose value is a time span.
                        // For a parameter with caption A and unit u, the header reads LeftOnStr, a
                        // line break, then «A, u».
                        if (!string.IsNullOrWhiteSpace(prm.unit) && parameter.Name != "mth")
                            prmCaption += ", " + prm.unit;
                        column.Caption = string.Format("{0}\r\n«{1}»", LeftOnStr, prmCaption);
                    }

                    var text = string.Empty;
                    // "mth" is a time-based interval. The remaining TimeSpan is formatted with the
                    // "c" pattern, and a negative value adds the interval-exceeded line.
                    if (parameter.Name == "mth")
                    {
                        var timeLeft = _tcMgr.GetLeftValueForDateTime(_currentDeviceGuid, inspectionObject, parameter, _lastUpdateDate, now);
                        text += value.ToCustomString(timeLeft, "c");
                        currentStateRows.Add(GetNotificationState(parameter, timeLeft));
                        if (timeLeft < TimeSpan.Zero)
                            text += Environment.NewLine + IntervalExceededStr;
                    }
                    else
                    {
                        // Other parameters use their remaining numeric value from the loaded
                        // mileage, formatted with the parameter's own format. A value below zero
                        // means the interval is already exceeded.
                        var mthLeft = _tcMgr.GetLeftValue(_currentDeviceGuid, inspectionObject, parameter, _mileage);
                        text += value.ToCustomString(mthLeft, prm.format);
                        currentStateRows.Add(GetNotificationState(parameter, mthLeft));
                        if (mthLeft < 0)
                            text += Environment.NewLine + IntervalExceededStr;
                    }
                    r[parameter.Name] = text;
                }
                // The row takes the most urgent state among its parameters.
                r[NotificationStr] = GetSummaryFilter(currentStateRows);
                _dataTable.Rows.Add(r);
            }
        }

        /// <summary>
        /// Alert is tested first, so a value under both thresholds counts as Alert. With Alert 100
        /// and Reminder 500, a left value of 80 gives Alert, 100 gives Alert, 300 gives Reminder
        /// and 600 gives WithoutNotice.
        /// </summary>
        private static NotificationFilter GetNotificationState(TechControlParameter param, double leftValue)
        {
            if (leftValue <= param.Alert) return NotificationFilter.Alert;
            if (leftValue <= param.Reminder) return NotificationFilter.Reminder;
            return NotificationFilter.WithoutNotice;
        }

        /// <summary>
        /// Compares the moment the interval ends with now advanced by each threshold through
        /// AddDoubleValue, testing Alert first as the numeric overload does. It reads its own
        /// UtcNow, separate from the timestamp FillDataTable uses.
        /// </summary>
        private static NotificationFilter GetNotificationState(TechControlParameter param, TimeSpan timeLeft)
        {
            var now = DateTime.UtcNow;
            var endTime = now + timeLeft;
            if (endTime <= now.AddDoubleValue(param.Alert)) return NotificationFilter.Alert;
            if (endTime <= now.AddDoubleValue(param.Reminder)) return NotificationFilter.Reminder;
            return NotificationFilter.WithoutNotice;
        }

        /// <summary>
        /// Priority is Alert, then Reminder, then WithoutNotice. For example, [Reminder, Alert]
        /// gives Alert, and an empty collection gives WithoutNotice.
        /// </summary>
        private static NotificationFilter GetSummaryFilter(ICollection<NotificationFilter> filters)
        {
            var containsAlert = filters.Contains(NotificationFilter.Alert);
            if (containsAlert) return NotificationFilter.Alert;
            var containsReminder = filters.Contains(NotificationFilter.Reminder);
            if (containsReminder) return NotificationFilter.Reminder;
            return NotificationFilter.WithoutNotice;
        }

        #endregion

        #region Фильтр

        /// <summary>
        /// RefreshData re-runs _gridView1_CustomRowFilter for every row against the newly chosen
        /// filter item.
        /// </summary>
        private void OnFilterItemChanged(object sender, EventArgs e)
        {
            _tempCustomGridView.RefreshData();
        }

        #endregion

        #region Таблица menu

        private void _choosenRecordInspectionBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowInspectionForm();
        }

        private void _toolStripButtonInspection_Click(object sender, EventArgs e)
        {
            ShowInspectionForm();
        }

        /// <summary>
        /// Показывает форму подверждения инспекции и выполняет инспекцию
        /// </summary>
        private void ShowInspectionForm()
        {
            // Does nothing when there are no objects or the view is not bound to a DataView.
            if (_inspectedObjects.Length == 0) return;
            if (!(_tempCustomGridView.DataSource is DataView dataView)) return;

            var selectedNames = new List<string>(_tempCustomGridView.SelectedRowsCount);

            // Selected row handles follow the grid's sorted and filtered order, so each one is
            // mapped through GetDataSourceRowIndex to its table row. A missing row cancels the
            // whole action.
            foreach (var r in _tempCustomGridView.GetSelectedRows())
            {
                var row = dataView.Table.Rows[_tempCustomGridView.GetDataSourceRowIndex(r)];
                if (row == null) return;
                selectedNames.Add((string)row[NameStr]);
            }

            // Objects are matched by name, so every object sharing a selected name is included.
            var selectedObjects = _inspectedObjects.Where(e => selectedNames.Contains(e.Name)).ToArray();
            // Collects the distinct non-empty parameter names of the selected objects, except
            // "mth", and pairs each with its value from _updateParameters or 0.
            var availablePrm = selectedObjects
                .SelectMany(e => e.Parameters)
                .Where(e => !string.IsNullOrEmpty(e.Name))
                .Select(e => e.Name)
                .Distinct()
                .Where(e => e != "mth")
                .ToDictionary(e => e, e=> _updateParameters.TryGetValue(e, out double value) ? value : 0 );

            var availableObjects = selectedObjects.Select(e => e.Name).ToArray();

            // The dialog receives GetPrmMileagesOnDate so it can look up parameter mileages for
            // the date the user picks.
            using (var inspectionForm = new InspectionForm(_shell, _currentDeviceTimeZoneInfo, availablePrm, _availableDevPrms, availableObjects, GetPrmMileagesOnDate))
            {
                _shell.TranslateForm(inspectionForm);
                if (inspectionForm.ShowDialog() != DialogResult.OK) return;
                // The results are copied into locals before the form is disposed at the end of the
                // using block. The task captures these locals, not the form.
                var inspDate = inspectionForm.InspectionDateTime;
                var mileages = inspectionForm.PrmMileages;
                var correctionProps = inspectionForm.Corrections;
                var comment = inspectionForm.Comment;
                var inspName = inspectionForm.InspectionName;

                // The save runs on a worker thread. The continuation is scheduled on the context
                // captured here, the UI thread, because it rebuilds controls. ContinueWith has no
                // options, so the refresh runs whether the save completed or failed.
                Task.Factory.StartNew(() =>
                {
                    _tcMgr.CreateInspectionProperties(_currentDeviceGuid, mileages, correctionProps, selectedObjects,
                        inspDate.ToUniversalTime(), inspName, comment);
                }).ContinueWith(t =>
                {
                    RemoveUnusedProprs();
                    UpdateData(_currentDeviceGuid);
                    OnMileageUpdatedAction?.Invoke();
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        /// <summary>
        /// The Inspection item is enabled only while rows are selected. The menu opens at the click
        /// point converted from grid to screen coordinates.
        /// </summary>
        private void OnPopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            _choosenRecordInspectionBarButtonItem.Enabled = _tempCustomGridView.SelectedRowsCount > 0;
            _gridPopupMenu.ShowPopup(_tempCustomGridView.GridControl.PointToScreen(e.Point));
        }

        #endregion

        #region Таблица view

        /// <summary>
        /// Right-aligns every column except name and description, such as the remaining values and
        /// the predicted date.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var column = e.Column.FieldName;
            if (column == NameStr || column == DescriptionStr) return;
            e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        }

        /// <summary>
        /// Left-aligns the footer cell under the name column, where the summary puts the
        /// current-values label.
        /// </summary>
        private void gridView1_CustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName != NameStr) return;
            e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        }

        /// <summary>
        /// Draws the no-data text centred whenever the view has no rows, including when the filter
        /// hides them all.
        /// </summary>
        private void CustomGridView_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            var view = (GridView)sender;
            if (view.RowCount != 0) return;

            using (var format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(NoItemsStr, e.Appearance.Font, SystemBrushes.ControlDark,
                    new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), format);
            }
        }

        /// <summary>
        /// Cancels every editor, so no cell can enter edit mode.
        /// </summary>
        private void OnShowingEditor(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            _runCalculationAction(false);
        }

        private void OnCalculateClick(object sender, ItemClickEventArgs e)
        {
            _runCalculationAction(true);
        }

        /// <summary>
        /// Opens the history dialog modally. The size it had on closing is reused the next time.
        /// </summary>
        private void HistoryButton_Click(object sender, EventArgs e)
        {
            using (var t = new InspectionHistoryForm(_shell, _tcMgr, _currentDeviceGuid, _availableDevPrms,
                _currentDeviceTimeZoneInfo, _shell.GetCurrentDeviceInfo(_currentDeviceGuid)))
            {
                _shell.TranslateForm(t);
                if (_historyWindowSize != Size.Empty)
                    t.Size = _historyWindowSize;

                t.ShowDialog(this);
                _historyWindowSize = t.Size;
            }
        }

        private void OnCorrectionButtonClick(object sender, EventArgs e)
        {
            // Correction needs loaded mileage. The parameter list is built from all inspected
            // objects, not just the selected rows, and excludes "mth".
            var mileages = _mileage;
            if (mileages == null) return;
            var availablePrm = _inspectedObjects
                .SelectMany(o => o.Parameters)
                .Where(p => !string.IsNullOrEmpty(p.Name))
                .Select(p => p.Name)
                .Distinct()
                .Where(n => n != "mth")
                .ToArray();

            var currentParams = availablePrm.Select(GetCurrentParameter).ToArray();
            DateTime initialDate;
            // A saved initial date is used as stored. Otherwise the last update moment is
            // converted from UTC to the device's time zone.
            DateTime? savedInitialDate = _tcMgr.GetInitialValueDateTime(_currentDeviceGuid);
            if (savedInitialDate == null)
            {
                TimeZoneInfo deviceTimeZone = _shell.GetDeviceTimeZone(_currentDeviceGuid);
                initialDate = TimeZoneInfo.ConvertTimeFromUtc(_lastUpdateDate, deviceTimeZone);
            }
            else
                initialDate = savedInitialDate.Value;

            using (var correctingForm = new CorrectionForm(currentParams, initialDate, _availableDevPrms, _shell, _currentDeviceTimeZoneInfo, GetPrmMileagesOnDate))
            {
                if (correctingForm.ShowDialog(this) != DialogResult.OK) return;

                // Stores the chosen initial date first, then the corrected values computed against
                // the current _mileage.
                _tcMgr.CreateInitialValueDateTime(_currentDeviceGuid, correctingForm.InitialDate);
                _tcMgr.CreateCorrectionProperties(_currentDeviceGuid, _mileage, correctingForm.Values);
            }
        }

        private ParameterValue GetCurrentParameter(string name)
        {
            return _tcMgr.GetCurrentValue(_currentDeviceGuid, name, _mileage);
        }

        /// <summary>
        /// Keeps every property whose name starts with an object name, is "cor" followed by a
        /// non-"mth" parameter name, or is "init" or "mth". For an object named A, that keeps A,
        /// A_user and any other name beginning with A. Every other property gets a null value and
        /// is written back, which is how its removal is stored, and then the inspection history is
        /// pruned.
        /// </summary>
        public void RemoveUnusedProprs()
        {
            var unusedProprs = _tcMgr.GetAllPropertyTechControl(_currentDeviceGuid);
            if (unusedProprs == null || unusedProprs.Length == 0) return;

            var usedParameters =
                _inspectedObjects
                    .Select(e => e.Name)
                    .SelectMany(name => unusedProprs.Where(p => p.name.StartsWith(name)))
                .Concat(
                    _inspectedObjects.SelectMany(e => e.Parameters)
                        .Select(e => e.Name)
                        .Where(e => e != "mth")
                        .Distinct()
                        .SelectMany(name => unusedProprs.Where(p => p.name == "cor" + name))
                    )
                .Concat(unusedProprs.Where(e => e.name == "init" || e.name == "mth"));
            var removedProps = unusedProprs.Except(usedParameters);
            foreach (RegistryProperty prop in removedProps)
                prop.value = null;
            _shell.PropertiesRegistry.SetPropsTable(ElementType.Device, _currentDeviceGuid, removedProps.ToArray());
            ClearPropertyHistory();
        }

        private void ClearPropertyHistory()
        {
            // Reads the device table stored under the property "test". If it is absent or empty,
            // nothing is pruned.
            var flag = new RegistryProperty("test");
            _shell.PropertiesRegistry.GetPropsTable(ElementType.Device, _currentDeviceGuid, false, flag, false);
            if (!(flag.value is PropertyTable table) || table.Entries.Length == 0) return;
            
            // Gathers every start date found in each object's "_user" table. These dates are the
            // ones that still belong to some object.
            var properties = _inspectedObjects.Select(e => new RegistryProperty(e.Name + "_user")).ToArray();
            if (properties.Length != 0)
                _shell.PropertiesRegistry.GetPropsTable(ElementType.Device, _currentDeviceGuid, false, properties, false);

            var dates = new HashSet<DateTime>();
            foreach (RegistryProperty p in properties)
            {
                if (!(p.value is PropertyTable pt))
                    continue;
                if (pt.Entries.Length != 0)
                {
                    foreach (PropertyTableItem pti in pt.Entries)
                        dates.Add(pti.startDT.Value);
                }
            }
            // Walks backwards so that removing an entry does not shift the entries still to be
            // checked. For example, entries at d1, d2 and d3 with the user tables holding d1 and
            // d3 leave only d1 and d3.
            for (var i = table.Entries.Length - 1; i >= 0; i--)
            {
                if (!dates.Contains(table.Entries[i].startDT.Value))
                    table.removeEntry(table.Entries[i]);
            }
            // An emptied table is stored as a null value rather than as a table with no entries.
            if (table.Entries.Length == 0)
                flag.value = null;

            _shell.PropertiesRegistry.SetPropsTable(ElementType.Device, _currentDeviceGuid, flag);
        }

        #endregion Таблица

        #region Печать

        /// <summary>
        /// Passed to the inspection and correction dialogs for looking up mileage on a chosen date,
        /// which they can cancel.
        /// </summary>
        private PrmMileage[] GetPrmMileagesOnDate(DateTime date, CancellationToken token)
        {
            return _tcMgr.GetPrmMileagesOnDate(_currentDeviceGuid, date, token);
        }

        private PrmMileagesOnPeriod GetFullPrmMileages()
        {
            return _tcMgr.GetFullPrmMileages(_currentDeviceGuid, CancellationToken.None);
        }

        /// <summary>
        /// Обработчик события вызываемый при завершении задачи загрузки пробегов
        /// </summary>
        private void OnPrmFullMileageLoadCompleted(Task<PrmMileagesOnPeriod> task)
        {
            // Result rethrows if the load task faulted. A null result leaves no mileage and takes
            // now as the last update, so the correction button is disabled.
            var result = task.Result;

            if (result != null)
            {
                _mileage = result.Mileages;
                _lastUpdateDate = result.Start;
            }
            else
            {
                _mileage = null;
                _lastUpdateDate = DateTime.UtcNow;
            }
            _predictTimes = _tcMgr.GetPredictObjectDates(_currentDeviceGuid);
            ClearTableColumns();
            // The history button is enabled only when the device has at least one saved
            // inspection.
            _btnHistory.Enabled = _tcMgr.GetInspectionsHistory(_currentDeviceGuid).Length > 0;
            _btnCorrection.Enabled = _mileage != null;
        }

        private void _exportRtfItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            Export(Extension.Rtf);
        }

        private void _exportXlsItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            Export(Extension.Xls);
        }

        private void ExportXlsx(object sender, ItemClickEventArgs e)
        {
            Export(Extension.Xlsx);
        }

        private void ExportHTML(object sender, ItemClickEventArgs e)
        {
            Export(Extension.Html);
        }

        private void _exportMHTItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            Export(Extension.Mht);
        }

        private void ExportCSV(object sender, ItemClickEventArgs e)
        {
            Export(Extension.Csv);
        }

        private void _exportPdfItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            Export(Extension.Pdf);
        }

        private void _exportPngItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            Export(Extension.Png);
        }

        /// <summary>
        /// Экспортирует содержимое GridView в указанный документ PrintableComponentLinkExtenders.Extension
        /// </summary>
        /// <param name="ex">Возможные форматы: RTF, Xls, XlsX, Html, Mht, Csv, Pdf.</param>
        private void Export(Extension ex)
        {
            if (_dataTable == null) return;

            // Adjusts the grid columns before the printable link is built from the grid.
            ClearGridColumns();

            var ps = new PrintingSystem();
            PrintableComponentLink link = new PrintableComponentLink(ps)
            {
                Component = _tempCustomGridControl
            };
            // Scales the document so the grid fits into the width of one page.
            ps.Document.AutoFitToPagesWidth = 1;
            // Page settings are shared through AppStartup by every export. If the saved bytes
            // cannot be restored, the defaults from InitPSLink are used instead.
            if (AppStartup.SavedPageSettings == null)
            {
                InitPSLink(link);
            }
            else
            {
                try
                {
                    using (MemoryStream stream = new MemoryStream(AppStartup.SavedPageSettings))
                        ps.PageSettings.RestoreFromStream(stream);
                }
                catch
                {
                    InitPSLink(link);
                }
            }

            link.CreateMarginalHeaderArea += CreateMarginalHeaderArea;
            link.CreateMarginalFooterArea += CreateMarginalFooterArea;
            link.CreateDocument();

            try
            {
                // The base name is in the temp folder and uses local time; the format is passed
                // separately to Export.
                var fileName = string.Format(@"{0}TechControl_{1:yyyy-MM-dd_hh-mm-ss}", Path.GetTempPath(),
                    DateTime.Now);
                
                PrintableComponentLinkExtenders.Export(link, ex, fileName, this);
                using (var streamData = new MemoryStream())
                {
                    // The page settings are saved only after a successful export, so the next
                    // export reuses them. Any exception skips this step and is swallowed.
                    ps.PageSettings.SaveToStream(streamData);
                    AppStartup.SavedPageSettings = streamData.ToArray();
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Default layout: A4 landscape, narrow side margins, and taller top and bottom margins
        /// that leave room for the marginal header and footer.
        /// </summary>
        private static void InitPSLink(PrintableComponentLink l)
        {
            l.Landscape = true;
            l.PaperKind = PaperKind.A4;
            l.Margins.Left = 5;
            l.Margins.Right = 5;
            l.Margins.Top = 70;
            l.Margins.Bottom = 40;
        }

        /// <summary>
        /// No header is drawn when no device is set. The header shows the title, then the current
        /// local time and the device info on the second line.
        /// </summary>
        private void CreateMarginalHeaderArea(object sender, CreateAreaEventArgs e)
        {
            if(_currentDeviceGuid == Guid.Empty) return;

            var currentDeviceInfo = _shell.GetCurrentDeviceInfo(_currentDeviceGuid);
            if (!(sender is PrintableComponentLink link)) return;
            var headerText = string.Format("{0}\r\n{1:g}, {2}", TechControlStr, DateTime.Now, currentDeviceInfo);
            PrintableComponentLinkExtenders.SetMarginalHeaderArea(link, e, headerText, null);
        }

        private void CreateMarginalFooterArea(object sender, CreateAreaEventArgs e)
        {
            if (!(sender is PrintableComponentLink link)) return;
            // Passes a "Page {0} of {1}" pattern built from the translatable words, with two
            // placeholders for SetMarginalFooterArea.
            PrintableComponentLinkExtenders.SetMarginalFooterArea(link, e, PageStr + " {0} " + OfStr + " {1}");
        }

        #endregion

        #region Управление

        private void _gridView1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetSelectionState((GridView)sender);
        }

        private void SetSelectionState(ColumnView view)
        {
            // Inspection needs at least one selected row and no calculation running for the
            // current device.
            _btnInspection.Enabled = view.SelectedRowsCount > 0 && !_isBusy;
        }

        #endregion Управление

        #region Представление

        /// <summary>
        /// Устанавливает стиль строки в зависимости от ее статуса.
        /// </summary>
        private void _gridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
            var grv = (GridView)sender;

            // Negative handles are not data rows, so they keep the default style.
            if (e.RowHandle < 0 || !(grv.DataSource is DataView dataView)) return;

            var dataRowIndex = grv.GetDataSourceRowIndex(e.RowHandle);
            var dataRow = dataView.Table.Rows[dataRowIndex];           
            if (dataRow == null) return;

            // Alert rows are tinted orange-red and Reminder rows yellow, both at half alpha.
            // WithoutNotice rows keep the default appearance.
            var rowState = (NotificationFilter)dataRow[NotificationStr];
            switch (rowState)
            {
                case NotificationFilter.Alert:
                    e.Appearance.BackColor = Color.FromArgb(128, Color.OrangeRed);
                    e.Appearance.BackColor2 = Color.Transparent;
                    break;
                case NotificationFilter.Reminder:
                    e.Appearance.BackColor = Color.FromArgb(128, Color.Yellow);
                    e.Appearance.BackColor2 = Color.Transparent;
                    break;
            }
        }

        /// <summary>
        /// Пользовательский фильтр
        /// </summary>       
        private void _gridView1_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            CustomGridView cgv = ((CustomGridView)sender);
            if (!(cgv.DataSource is DataView dataView)) return;
            var row = dataView.Table.Rows[e.ListSourceRow];
            if (row == null || !row.ItemArray.Any())
            {
                return;
            }
            
            // A filter of 0 shows every row; otherwise only rows in that state are shown.
            // Combining with e.Visible keeps rows hidden by the grid's other filtering, such as
            // the find panel. For example, with the Reminder filter an Alert row is hidden, while
            // a Reminder row stays only if it also matches the find text.
            var currentFilter = cgv.CurrentFilter;
            var state = (NotificationFilter)row[NotificationStr];
            e.Visible = e.Visible && (currentFilter == 0 || currentFilter == state);
            e.Handled = true;
        }

        private void CustomGridView_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
        {
            // Only the Finalize pass sets a value; the start and per-row passes are ignored.
            if (e.SummaryProcess != CustomSummaryProcess.Finalize)
                return;

            var si = e.Item as GridColumnSummaryItem;
            if (si == null)
                return;

            if (si.FieldName == NameStr)
            {
                e.TotalValue = CurrentValuesStr + ":";
                return;
            }

            if (_availableDevPrms == null)
                return;
            DevPrmInfo prm = _availableDevPrms.FirstOrDefault(x => x.alias == si.FieldName);
            var formatter = _shell.GetFormatters();
            // "mth" shows the current time value since the last update, using the same "c" format
            // as its cells.
            if (si.FieldName == "mth")
            {
                var timeValue = _tcMgr.GetCurrentValueForDateTime(_currentDeviceGuid, _lastUpdateDate);
                e.TotalValue = formatter.ToCustomString(timeValue, "c");
                return;
            }

            // A column with no matching device parameter, such as a base column, gets the value's
            // plain ToString instead of a parameter format.
            var current = _tcMgr.GetCurrentValue(_currentDeviceGuid, si.FieldName, _mileage);
            e.TotalValue = prm == null ? current.Value.ToString() : formatter.ToCustomString(current.Value, prm.format);
        }
        #endregion Представление

        /// <summary>
        /// Disposes the designer's component container, which owns the bar manager and both popup
        /// menus.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (_components != null))
            {
                _components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
