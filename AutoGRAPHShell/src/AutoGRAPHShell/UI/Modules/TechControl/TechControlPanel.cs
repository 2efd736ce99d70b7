/*
 * Shows one device's inspections in a grid, with what remains for each of their parameters and a
 * row colour for the notification state, and lets the user record inspections, set corrections,
 * open the history and export the grid. UpdateData loads the device's time zone, parameters,
 * inspection objects and corrections at once, then loads mileages on a pool thread. The
 * continuation, OnMileageUpdated, runs on the UI thread, stores the mileages and predicted dates,
 * refreshes the table and enables the buttons. The grid handlers, the dialogs and the export all
 * read the fields UpdateData and OnMileageUpdated fill, so they show or save data for whichever
 * device was loaded last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.TechControl;
using AutoGRAPHShell.UI.Classes.ModuleProviders;
using AutoGRAPHShell.UI.Modules.TechControl.CustomGridControl;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace AutoGRAPHShell.UI.Modules.TechControl
{
    public partial class TechControlPanel: ModuleControl
    {
        const string ColumnTodos = "Inspection";
        const string ColumnCurrentValue = "InitialValue";
        const string ColumnCorrection = "Correction";
        const string ColumnDateTime = "DateTime";

        /// <summary>
        /// Shell services used throughout: time zones, formatters, inspected objects, the
        /// properties registry and form translation.
        /// </summary>
        readonly AGInterfaces.UI.IAutoGRAPHShell _ags;
        /// <summary>
        /// Technical-control logic that computes remaining values, predicted dates and current
        /// values, and that writes inspection and correction properties.
        /// </summary>
        readonly AutoGRAPHShell.Modules.TechControl.TechControl _tc;
        /// <summary>
        /// Device whose data is shown; SetBusyState and ReportProgress act only on messages for
        /// this device.
        /// </summary>
        Guid _deviceGuid;
        /// <summary>
        /// Mileages loaded by GetFullPrmMileages; stays null until the first background load ends,
        /// or after one that returned nothing, and then the correction button stays disabled.
        /// </summary>
        PrmMileage[] _mileages;
        InspectedObject[] _inspectionObjects;
        DevPrmInfo[] _deviceParameters;
        /// <summary>
        /// Reference moment for time-based remaining values and the initial-value footer: the Start
        /// of the loaded mileage period, or UtcNow when none was loaded.
        /// </summary>
        DateTime _dateTimeNow;
        TimeZoneInfo _timeZone;
        /// <summary>
        /// Set by SetBusyState; while true, UpdateCheckButtonEnabled keeps simpleButton1 disabled
        /// even when rows are selected.
        /// </summary>
        bool _isBusy;
        /// <summary>
        /// Callback given by the owner; the popup item passes true and exportButton passes false.
        /// </summary>
        readonly Action<bool> _runCalculationAction;

        /// <summary>
        /// Raised on the UI thread after an inspection created in AddInspection has been saved and
        /// the data reloaded.
        /// </summary>
        public Action OnMileageUpdatedAction { get; set; }

        /// <summary>
        /// Copied into and out of the persisted ViewSettings by the settings handlers below.
        /// </summary>
        public DateTime LastUpdateDateTime { get; set; }

        /// <summary>
        /// Last size of the history dialog; Size.Empty means it has not been opened yet, so its
        /// default size is used.
        /// </summary>
        Size _baseFormSize = Size.Empty;

        /// <summary>
        /// Bound to the grid in TechControlPanel_Load; AddTodosRows adds its columns and rows, and
        /// the grid handlers read rows back by data source index.
        /// </summary>
        readonly DataTable _dataTable = new DataTable();
        readonly Type _typeString = typeof(string);
        readonly Type _typeNotificationFilter = typeof(NotificationFilter);

        /// <summary>
        /// Correction per parameter alias, filled in UpdateData; AddInspection reads it with
        /// TryGetValue, so an alias that is missing gives 0.
        /// </summary>
        readonly Dictionary<string, double> _correctionDictionary = new Dictionary<string, double>();
        /// <summary>
        /// Predicted date per inspection name, in UTC, replaced in OnMileageUpdated and converted
        /// to the device time zone when rows are built.
        /// </summary>
        Dictionary<string, DateTime> _dictionary = new Dictionary<string, DateTime>();

        #region Localization

        /// <summary>
        /// The public Translatable strings below are captions, and some also serve as DataTable
        /// column names and as lookup keys. NameStr, DescriptionStr, PredictedDateStr and
        /// NotificationStr must keep the same text between building the table and reading it back,
        /// or the lookups by column name fail.
        /// </summary>
        [Translatable]
        public string TechControlStr = "Technical control";

        [Translatable]
        public string PageStr = "Page";

        [Translatable]
        public string OfStr = "of ";

        [Translatable]
        public string NameStr = "Inspection";

        [Translatable]
        public string DescriptionStr = "Description";

        [Translatable]
        public string PredictedDateStr = "Expected time";

        [Translatable]
        public string NotificationStr = "Notification";

        [Translatable]
        public string LeftOnStr = "Remaining at ";

        [Translatable]
        public string NoItemsStr = "Inspections are missing";

        [Translatable]
        public string DoInspectionQuestionStr = "Conduct an inspection of the selected units?";

        [Translatable]
        public string CurrentValuesStr = "Current inspection values";

        [Translatable]
        public string IntervalExceededStr = "Interval exceeded";

        #endregion

        /// <summary>
        /// Passed as a delegate to InspectionForm and CorrectionForm so they can load mileages for
        /// a date the user picks, always for the current device.
        /// </summary>
        private PrmMileage[] GetPrmMileagesOnDate(DateTime dateTime, System.Threading.CancellationToken cancellationToken)
        {
            return _tc.GetPrmMileagesOnDate(_deviceGuid, dateTime, cancellationToken);
        }

        /// <summary>
        /// Marked obsolete with error set to true, so any compiled call to it fails; it only runs
        /// InitializeComponent and leaves the shell and logic fields unset.
        /// </summary>
        [Obsolete("Please, use constructor with parameters", true)]
        public TechControlPanel()
        {
            InitializeComponent();
        }

        public TechControlPanel(AGInterfaces.UI.IAutoGRAPHShell shell, AutoGRAPHShell.Modules.TechControl.TechControl tc, Action<bool> runCalculationAction)
        {
            InitializeComponent();
            // Hooks the export menu items; each one maps to a fixed file format in ExportTable.
            SubscribeExportItems();
            _ags = shell;
            _tc = tc;
            _runCalculationAction = runCalculationAction;
            // The grid view gets the shell before its handlers are wired, so its filter menu can
            // use shell services when it first appears.
            customGridView.TakeShell(shell);
            customGridView.PopupMenuShowing += new PopupMenuShowingEventHandler(customGridView_PopupMenuShowing);
            // When the view's notification filter changes, RefreshData makes
            // customGridView_CustomRowFilter run again for every row.
            customGridView.FilterItemChanged += Customization_FilterItemChanged;
        }

        private void TechControlPanel_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ViewSettings settings = e.SettingsObject as ViewSettings;
            if (settings != null)
            {
                LastUpdateDateTime = settings.LastUpdateDateTime;
            }
        }

        private void TechControlPanel_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ViewSettings settings = e.SettingsObject as ViewSettings;
            if (settings != null)
            {
                settings.LastUpdateDateTime = LastUpdateDateTime;
            }
        }

        /// <summary>
        /// Binding happens on Load, not in the constructor, so the grid builds its columns from
        /// whatever columns the table has at this point.
        /// </summary>
        private void TechControlPanel_Load(object sender, EventArgs e)
        {
            customGrid.DataSource = _dataTable;

            // Pins the first visible column at a fixed 30-pixel width that the user cannot resize;
            // this does nothing when the table has no columns yet.
            GridColumn firstCol = customGridView.VisibleColumns.FirstOrDefault();
            if (firstCol != null)
            {
                firstCol.OptionsColumn.FixedWidth = true;
                firstCol.OptionsColumn.AllowSize = false;
                firstCol.Width = 30;
            }

            progressBar1.Visible = false;
        }

        /// <summary>
        /// Busy messages for another device are ignored, so a calculation running for another
        /// device does not block this panel.
        /// </summary>
        public void SetBusyState(bool isBusy, Guid deviceGuid)
        {
            if (deviceGuid == _deviceGuid)
            {
                _isBusy = isBusy;
            }
        }

        /// <summary>
        /// Can be called from any thread. Invoke runs the update on the UI thread, and the early
        /// return avoids Invoke before a window handle exists.
        /// </summary>
        public void ReportProgress(int percent, Guid deviceGuid)
        {
            if (!IsHandleCreated)
            {
                return;
            }
            progressBar1.Invoke(new Action(() =>
            {
                // A report for another device hides the bar instead of showing that device's
                // progress.
                if (deviceGuid != _deviceGuid)
                {
                    progressBar1.Visible = false;
                    return;
                }
                // A percent of -1 signals the end of the work and hides the bar; any other value
                // is shown as the bar position.
                if (percent == -1)
                {
                    progressBar1.Visible = false;
                    return;
                }

                progressBar1.Visible = true;
                progressBar1.Position = percent;
            }));
        }

        public void ClearData()
        {
            _inspectionObjects = null;
            _correctionDictionary.Clear();
            _deviceParameters = null;
            RefreshTable();
        }

        /// <summary>
        /// Must be called on the UI thread, because FromCurrentSynchronizationContext captures the
        /// calling thread's context for the continuation. Everything but the mileages is loaded at
        /// once on the calling thread.
        /// </summary>
        public void UpdateData(Guid currentDevice)
        {
            _deviceGuid = currentDevice;
            _timeZone = _ags.GetDeviceTimeZone(_deviceGuid);
            _deviceParameters = ((TechControlProvider)_ags.TechControl).GetParameters(_deviceGuid);
            _inspectionObjects = _ags.GetInspectedObjects(_deviceGuid);
            _correctionDictionary.Clear();
            if (_deviceParameters != null && _deviceParameters.Length != 0)
            {
                foreach (var deviceParameter in _deviceParameters)
                {
                    // The "KoefMassa" parameter is time-based, so no mileage correction is read
                    // for it; every other alias gets the value GetCorrection returns.
                    if (deviceParameter.alias != "KoefMassa")
                    {
                        _correctionDictionary[deviceParameter.alias] = _tc.GetCorrection(_deviceGuid, deviceParameter.alias);
                    }
                }
            }
            // The history, correction and simpleButton1 buttons stay disabled until
            // OnMileageUpdated has mileages and history to enable them against.
            simpleButton1.Enabled = simpleButton3.Enabled = simpleButton4.Enabled = false;
            Task.Factory.StartNew(GetFullPrmMileages, System.Threading.CancellationToken.None,
                    TaskCreationOptions.None, TaskScheduler.Default).ContinueWith(
                OnMileageUpdated, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Builds one row per inspected object; with none, the table gets no columns at all. The
        /// columns are added without a check, so the table must not already have columns with these
        /// names, since DataColumnCollection.Add rejects a duplicate name.
        /// </summary>
        private void AddTodosRows()
        {
            if (_inspectionObjects == null || _inspectionObjects.Length == 0)
            {
                return;
            }

            // Holds the row's NotificationFilter, which the row style and the row filter read. The
            // Hidden mapping keeps it out of the table's XML output.
            _dataTable.Columns.Add(NotificationStr, _typeNotificationFilter)
                .ColumnMapping = MappingType.Hidden;
            _dataTable.Columns.Add(NameStr, _typeString);
            _dataTable.Columns.Add(DescriptionStr, _typeString);
            _dataTable.Columns.Add(PredictedDateStr, _typeString);

            DateTime utcNow = DateTime.UtcNow;
            IDataViewerFormatters formatters = _ags.GetFormatters();
            InspectedObject[] rowObjects = _inspectionObjects;
            for (int objectIndex = 0; objectIndex < rowObjects.Length; objectIndex++)
            {
                InspectedObject inspectedObject = rowObjects[objectIndex];
                DataRow dataRow = _dataTable.NewRow();
                dataRow[NameStr] = inspectedObject.Name;
                dataRow[DescriptionStr] = inspectedObject.Description;
                // Inspections with no predicted date leave the column empty (DBNull).
                if (_dictionary.TryGetValue(inspectedObject.Name, out DateTime predictDateTime))
                {
                    dataRow[PredictedDateStr] = TimeZoneInfo.ConvertTimeFromUtc(predictDateTime, _timeZone).ToString("g");
                }

                // Without device parameters no remaining values can be computed, so the row gets
                // only name, description and date, and is marked WithoutNotice.
                if (_deviceParameters != null && _deviceParameters.Length != 0)
                {
                    List<NotificationFilter> notificationStates = new List<NotificationFilter>();
                    TechControlParameter[] parameters = inspectedObject.Parameters;
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        var controlParameter = parameters[i];
                        // Parameters that the device does not have are skipped: they get no column
                        // and do not count towards the row's notification state.
                        DevPrmInfo param = _deviceParameters.FirstOrDefault(c => c.alias == controlParameter.Name);
                        if (param == null)
                        {
                            continue;
                        }
                        // A parameter column is created once, by the first inspection that uses
                        // it; later inspections with the same parameter fill the same column, and
                        // the others leave it empty.
                        if (!_dataTable.Columns.Contains(controlParameter.Name))
                        {
                            var col = _dataTable.Columns.Add(controlParameter.Name, _typeString);
                            string caption = param.caption;
                            if (!string.IsNullOrWhiteSpace(param.unit))
                            {
                                // The unit is appended to every parameter caption except the
                                // time-based "KoefMassa".
                                if (controlParameter.Name != "KoefMassa")
                                {
                                    caption = caption + ", " + param.unit;
                                }
                            }
                            col.Caption = string.Format("{0} {1}", LeftOnStr, caption);
                        }
                        // "KoefMassa" is measured in time: the remaining span is computed from
                        // _dateTimeNow and the current UTC time, and shown with the "DbgTimeSpan"
                        // format.
                        if (controlParameter.Name == "KoefMassa")
                        {
                            TimeSpan leftValue = _tc.GetLeftValueForDateTime(_deviceGuid, inspectedObject, controlParameter, _dateTimeNow, utcNow);
                            string leftTimeText = formatters.ToCustomString(leftValue, "DbgTimeSpan");
                            notificationStates.Add(CheckNotificationByTimeSpan(controlParameter, leftValue));
                            // A negative remaining span means the interval has already passed, so
                            // the exceeded text is added to the cell.
                            if (leftValue < TimeSpan.Zero)
                            {
                                leftTimeText = leftTimeText + " (" + IntervalExceededStr;
                            }
                            dataRow[controlParameter.Name] = leftTimeText;
                        }
                        else
                        {
                            // Any other parameter is measured in amount: the remaining value is
                            // computed from the loaded mileages and formatted with the parameter's
                            // own format.
                            double leftAmount = _tc.GetLeftValue(_deviceGuid, inspectedObject, controlParameter, _mileages);
                            string leftAmountText = formatters.ToCustomString(leftAmount, param.format);
                            notificationStates.Add(CheckNotificationByMass(controlParameter, leftAmount));
                            if (leftAmount < 0.0)
                            {
                                leftAmountText = leftAmountText + " (" + IntervalExceededStr;
                            }
                            dataRow[controlParameter.Name] = leftAmountText;
                        }
                    }
                    // The row takes the most urgent state among its parameters.
                    dataRow[NotificationStr] = CheckNotificationByList(notificationStates);
                }
                else
                {
                    dataRow[NotificationStr] = NotificationFilter.WithoutNotice;
                }
                _dataTable.Rows.Add(dataRow);
            }
        }

        /// <summary>
        /// Compares the remaining amount with the parameter's thresholds, Alert first. For example,
        /// with Alert 100 and Reminder 500, a remaining 50 gives Alert, 300 gives Reminder and 800
        /// gives WithoutNotice. A negative remainder is below any threshold that is not negative.
        /// </summary>
        private static NotificationFilter CheckNotificationByMass(TechControlParameter parameter, double leftValue)
        {
            double x = leftValue;

            if (x <= parameter.Alert)
            {
                return NotificationFilter.Alert;
            }
            if (leftValue <= parameter.Reminder)
            {
                return NotificationFilter.Reminder;
            }
            return NotificationFilter.WithoutNotice;
        }

        /// <summary>
        /// Turns the remaining span into a due moment and compares it with now shifted by each
        /// threshold through AddDoubleValue. In effect, a remainder no longer than the Alert shift
        /// gives Alert, and one no longer than the Reminder shift gives Reminder.
        /// </summary>
        private static NotificationFilter CheckNotificationByTimeSpan(TechControlParameter parameter, TimeSpan leftValue)
        {
            DateTime utcNow = DateTime.UtcNow;
            DateTime dueDateTime = utcNow + leftValue;
            if (dueDateTime <= utcNow.AddDoubleValue(parameter.Alert))
            {
                return NotificationFilter.Alert;
            }

            if (dueDateTime <= utcNow.AddDoubleValue(parameter.Reminder))
            {
                return NotificationFilter.Reminder;
            }
            return NotificationFilter.WithoutNotice;
        }

        /// <summary>
        /// Priority is Alert over Reminder over WithoutNotice; an empty list, from a row whose
        /// parameters were all skipped, gives WithoutNotice.
        /// </summary>
        private static NotificationFilter CheckNotificationByList(ICollection<NotificationFilter> states)
        {
            if (states.Contains(NotificationFilter.Alert))
            {
                return NotificationFilter.Alert;
            }
            if (states.Contains(NotificationFilter.Reminder))
            {
                return NotificationFilter.Reminder;
            }
            return NotificationFilter.WithoutNotice;
        }

        private void Customization_FilterItemChanged(object sender, EventArgs e)
        {
            customGridView.RefreshData();
        }

        private void MassVerification_Click(object sender, ItemClickEventArgs e)
        {
            AddInspection();
        }

        /// <summary>
        /// Entry point for recording an inspection on the selected rows, reached from the context
        /// menu item and from simpleButton1.
        /// </summary>
        private void AddInspection()
        {
            DataRow selectedRow = null;
            if (_inspectionObjects.Length == 0)
            {
                return;
            }
            DataView dataView = customGridView.DataSource as DataView;
            if (dataView == null)
            {
                return;
            }
            List<string> selectedNames = new List<string>(customGridView.SelectedRowsCount);
            int[] selectedRows = customGridView.GetSelectedRows();
            for (int rowNum = 0; rowNum < selectedRows.Length; rowNum++)
            {
                int viewIndex = selectedRows[rowNum];
                // Selected indices are view row handles, which differ from table row positions
                // once the grid is sorted or filtered, so each one is translated to its data
                // source index before the table row is read.
                int dataSourceRowIndex = customGridView.GetDataSourceRowIndex(viewIndex);
                selectedRow = dataView.Table.Rows[dataSourceRowIndex];
                if (selectedRow == null)
                {
                    return;
                }

                selectedNames.Add((string)selectedRow[NameStr]);
            }

            if (selectedNames.Count == 0)
            {
                return;
            }

            // Only inspection objects whose names were selected take part; rows share names with
            // objects because AddTodosRows copies Name into NameStr.
            InspectedObject[] inspectedObjects =
                _inspectionObjects.Where(delegate (InspectedObject c)
                {
                    return selectedNames.Contains(c.Name);
                }).ToArray();
            // Builds the corrections offered in the dialog: each distinct named parameter of the
            // selected inspections except "InitialValue", with its stored correction or 0 when
            // none is stored. Distinct keeps ToDictionary from meeting a duplicate key.
            Dictionary<string, double> selectInspectionCorrections =
                inspectedObjects
                    .SelectMany((InspectedObject c) => c.Parameters).Where((TechControlParameter c) => !string.IsNullOrEmpty(c.Name))
                    .Select((TechControlParameter c) => c.Name)
                    .Where((string c) => c != "InitialValue")
                    .Distinct()
                    .ToDictionary((string c) => c, (string c) => {
                        this._correctionDictionary.TryGetValue(c, out double correction);
                        return correction;
                    });
            string[] selectInspectionNames = inspectedObjects.Select((InspectedObject c) => c.Name).ToArray();
            InspectionForm inspectionForm = new InspectionForm(_ags, _timeZone, selectInspectionCorrections, _deviceParameters,
                selectInspectionNames, GetPrmMileagesOnDate);
            _ags.TranslateForm(inspectionForm);
            // Nothing is saved unless the dialog returns OK.
            if (inspectionForm.ShowDialog() == DialogResult.OK)
            {
                DateTime inspectionDateTime = inspectionForm.InspectionDateTime;
                string inspectionName = inspectionForm.InspectionName;
                string comment = inspectionForm.Comment;
                PrmMileage[] prmMileages = inspectionForm.PrmMileages;
                Dictionary<string, double> corrections = inspectionForm.Corrections;
                // The inspection is saved on a pool thread with the time changed to UTC. The
                // continuation runs on the UI thread whether or not saving succeeded, because
                // ContinueWith is given no continuation options.
                Task.Factory.StartNew(() => _tc.CreateInspectionProperties(_deviceGuid, prmMileages, corrections, inspectedObjects,
                        inspectionDateTime.ToUniversalTime(), inspectionName, comment)).ContinueWith(delegate (Task t)
                        {
                            // Stale properties are cleared before UpdateData reloads, so the
                            // rebuilt table and the owner's callback see the cleaned registry.
                            RemoveUnusedProprs();
                            UpdateData(_deviceGuid);
                            if (OnMileageUpdatedAction != null)
                            {
                                OnMileageUpdatedAction.Invoke();
                            }
                        }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        private void SubscribeExportItems()
        {
            // Each menu item exports to one format: XLSX, HTML, PDF, RTF, TXT, DOCX, XLS and CSV,
            // in the order of the lines below.
            barButtonItemReportsConsumptionStop.ItemClick += new ItemClickEventHandler(exportToExcelButton_ItemClick);
            barButtonItemReportsConsumptionPassport.ItemClick += new ItemClickEventHandler(exportToHtmlButton_ItemClick);
            barButtonItemReportsConsumptionHistory.ItemClick += new ItemClickEventHandler(exportToPdfButton_ItemClick);
            barButtonItemReportsConsumptionCheck.ItemClick += new ItemClickEventHandler(exportToRtfButton_ItemClick);
            barButtonItemReportsConsumptionReglament.ItemClick += new ItemClickEventHandler(exportToTxtButton_ItemClick);
            barButtonItemReportsConsumptionWrite.ItemClick += new ItemClickEventHandler(exportToDocxButton_ItemClick);
            barButtonItemReportsConsumptionCorrelation.ItemClick += new ItemClickEventHandler(exportToXlsButton_ItemClick);
            barButtonItemReportsConsumptionClear.ItemClick += new ItemClickEventHandler(exportToCsvButton_ItemClick);
        }

        /// <summary>
        /// Clears every technical-control property of the device that no current inspection still
        /// uses, then trims the initial-value table in updeInitialValue.
        /// </summary>
        public void RemoveUnusedProprs()
        {
            var properties = _tc.GetAllPropertyTechControl(_deviceGuid);
            if (properties == null)
            {
                return;
            }
            if (properties.Length == 0)
            {
                return;
            }
            // The kept set is made of three parts: properties whose name starts with an inspection
            // name; "InitiaDateTime" followed by a parameter name, for every parameter except
            // "InitialValue"; and the two fixed properties "InitiaDateTime" and
            // "TechControlInitialValueTable".
            var allParamsForProperty = _inspectionObjects.Select(c => c.Name)
                .SelectMany(c => properties.Where(o => o.name.StartsWith(c)))
                .Concat(_inspectionObjects.SelectMany(c => c.Parameters)
                    .Select(c => c.Name)
                    .Where(c => c != "InitialValue")
                    .Distinct()
                    .SelectMany(c => properties.Where(o => o.name == "InitiaDateTime" + c)))
                .Concat(properties.Where((RegistryProperty c) => c.name == "InitiaDateTime" || c.name == "TechControlInitialValueTable"));

            // The rest get a null value and are written back for the device in one SetPropsTable
            // call.
            var unExistingProperties = properties.Except(allParamsForProperty);
            foreach (RegistryProperty unusedProperty in unExistingProperties)
            {
                unusedProperty.value = null;
            }
            _ags.PropertiesRegistry.SetPropsTable(ElementType.Device, _deviceGuid, unExistingProperties.ToArray());
            this.updeInitialValue();
        }

        /// <summary>
        /// Removes rows of the device's "TechControlInitialValueTable" whose start time no
        /// inspection's "&lt;name&gt;.Parameters" table contains. Returns early when that table is
        /// missing or empty.
        /// </summary>
        private void updeInitialValue()
        {
            RegistryProperty onlyProp = new RegistryProperty("TechControlInitialValueTable");
            this._ags.PropertiesRegistry.GetPropsTable(ElementType.Device, this._deviceGuid, false, onlyProp,
                false);
            PropertyTable existsTable = onlyProp.value as PropertyTable;
            if (existsTable == null || existsTable.Entries.Length == 0)
            {
                return;
            }
            InspectedObject[] inspectedObjects = this._inspectionObjects;
            RegistryProperty[] properties = inspectedObjects.Select(c => new RegistryProperty(c.Name + ".Parameters")).ToArray();
            if (properties.Length != 0)
            {
                this._ags.PropertiesRegistry.GetPropsTable(ElementType.Device, this._deviceGuid, false, properties,
                    false);
            }
            // Gathers the start times of all entries of all the inspections' parameter tables;
            // every entry is expected to have a startDT value.
            HashSet<DateTime> deviceProerties = new HashSet<DateTime>();
            RegistryProperty[] parameterProperties = properties;
            for (int i = 0; i < parameterProperties.Length; i++)
            {
                RegistryProperty param = parameterProperties[i];
                PropertyTable InitailValue = param.value as PropertyTable;
                if (InitailValue != null && InitailValue.Entries.Length != 0)
                {
                    foreach (PropertyTableItem entry in InitailValue.Entries)
                    {
                        deviceProerties.Add(entry.startDT.Value);
                    }
                }
            }
            // Walks backwards so removing an entry does not shift the entries still to be checked.
            for (int i = existsTable.Entries.Length - 1; i >= 0; i--)
            {
                var row = existsTable.Entries[i].startDT.Value;
                if (!deviceProerties.Contains(row))
                {
                    existsTable.removeEntry(existsTable.Entries[i]);
                }
            }
            // A table left with no entries is stored as a null value, not as an empty table.
            if (existsTable.Entries.Length == 0)
            {
                onlyProp.value = null;
            }
            this._ags.PropertiesRegistry.SetPropsTable(ElementType.Device, this._deviceGuid, onlyProp);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region генерация

        /// <summary>
        /// The fields below are the controls and menus that InitializeComponent creates and wires.
        /// </summary>
        private IContainer components;
        private CustomGridControl.CustomGridControl customGrid;
        private CustomGridView customGridView;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarSubItem barSubItemReports;
        private BarButtonItem barButtonItemReportsConsumptionRun;
        private BarButtonItem barButtonItemReportsConsumptionStop;
        private BarButtonItem barButtonItemReportsConsumptionPassport;
        private BarButtonItem barButtonItemReportsConsumptionHistory;
        private BarButtonItem barButtonItemReportsConsumptionCheck;
        private BarButtonItem barButtonItemReportsConsumptionReglament;
        private BarButtonItem barButtonItemReportsConsumptionWrite;
        private BarButtonItem barButtonItemReportsConsumptionCorrelation;
        private BarButtonItem barButtonItemReportsEdit;
        private BarButtonItem barButtonItemReportsConsumptionClear;
        private BarButtonItem barButtonExportMode;
        private PopupMenu addInspectionBarManager;
        private PopupMenu popupMenu;
        private BarButtonItem ExportToRtf;
        private PanelControl panelControl1;
        private SimpleButton simpleButton1;
        private ProgressBarControl progressBar1;
        internal DropDownButton exportButton;
        private SimpleButton simpleButton3;
        private SimpleButton simpleButton4;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TechControlPanel));
            customGrid = new AutoGRAPHShell.UI.Modules.TechControl.CustomGridControl.CustomGridControl();
            customGridView = new AutoGRAPHShell.UI.Modules.TechControl.CustomGridControl.CustomGridView();
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            barButtonItemReportsConsumptionRun = new DevExpress.XtraBars.BarButtonItem();
            barSubItemReports = new DevExpress.XtraBars.BarSubItem();
            barButtonItemReportsConsumptionStop = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemReportsConsumptionPassport = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemReportsConsumptionHistory = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemReportsConsumptionCheck = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemReportsConsumptionReglament = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemReportsConsumptionWrite = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemReportsConsumptionCorrelation = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemReportsEdit = new DevExpress.XtraBars.BarButtonItem();
            barButtonItemReportsConsumptionClear = new DevExpress.XtraBars.BarButtonItem();
            barButtonExportMode = new DevExpress.XtraBars.BarButtonItem();
            ExportToRtf = new DevExpress.XtraBars.BarButtonItem();
            addInspectionBarManager = new DevExpress.XtraBars.PopupMenu(components);
            popupMenu = new DevExpress.XtraBars.PopupMenu(components);
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            progressBar1 = new DevExpress.XtraEditors.ProgressBarControl();
            simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            exportButton = new DevExpress.XtraEditors.DropDownButton();
            simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)customGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)customGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupMenu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)addInspectionBarManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)progressBar1.Properties).BeginInit();
            SuspendLayout();
            // 
            // customGrid
            // 
            customGrid.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            customGrid.Location = new Point(0, 0);
            customGrid.MainView = customGridView;
            customGrid.Margin = new Padding(3, 3, 3, 0);
            customGrid.MenuManager = barManager1;
            customGrid.Name = "customGrid";
            customGrid.Size = new Size(657, 397);
            customGrid.TabIndex = 0;
            customGrid.ViewCollection.AddRange(new BaseView[] { customGridView });
            // 
            // customGridView
            // 
            customGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            customGridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            customGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            customGridView.GridControl = customGrid;
            customGridView.Name = "customGridView";
            customGridView.OptionsBehavior.ReadOnly = true;
            customGridView.OptionsCustomization.AllowColumnMoving = false;
            customGridView.OptionsCustomization.AllowColumnResizing = false;
            customGridView.OptionsCustomization.AllowQuickHideColumns = false;
            customGridView.OptionsFind.AlwaysVisible = true;
            customGridView.OptionsFind.FindDelay = 100;
            customGridView.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            customGridView.OptionsFind.ShowClearButton = false;
            customGridView.OptionsFind.ShowFindButton = false;
            customGridView.OptionsMenu.EnableFooterMenu = false;
            customGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            customGridView.OptionsSelection.MultiSelect = true;
            customGridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
            customGridView.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
            customGridView.OptionsView.ShowColumnHeaders = false;
            customGridView.OptionsView.ShowFooter = true;
            customGridView.OptionsView.ShowGroupPanel = false;
            customGridView.OptionsView.ShowIndicator = false;
            customGridView.CustomDrawCell += new RowCellCustomDrawEventHandler(customGridView_CustomDrawCell);
            customGridView.CustomDrawFooterCell += new FooterCellCustomDrawEventHandler(customGridView_CustomDrawFooterCell);
            customGridView.RowStyle += new RowStyleEventHandler(customGridView_RowStyle);
            customGridView.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(customGridView_CustomSummaryCalculate);
            customGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(customGridView_SelectionChanged);
            customGridView.CustomDrawEmptyForeground += new CustomDrawEventHandler(customGridView_CustomDrawEmptyForeground);
            customGridView.ShowingEditor += new CancelEventHandler(customGridView_ShowingEditor);
            customGridView.CustomRowFilter += new RowFilterEventHandler(customGridView_CustomRowFilter);
            // 
            // barManager1
            // 
            barManager1.AllowShowToolbarsPopup = false;
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new BarItem[] { barButtonItemReportsConsumptionClear, barSubItemReports, barButtonItemReportsConsumptionRun, barButtonItemReportsConsumptionStop, barButtonItemReportsConsumptionPassport, barButtonItemReportsConsumptionHistory, barButtonItemReportsConsumptionCheck, barButtonItemReportsConsumptionReglament, barButtonItemReportsConsumptionWrite, barButtonItemReportsConsumptionCorrelation, barButtonItemReportsEdit, barButtonExportMode, ExportToRtf });
            barManager1.MaxItemId = 51;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new System.Drawing.Size(657, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 430);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new System.Drawing.Size(657, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new System.Drawing.Size(0, 430);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(657, 0);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new System.Drawing.Size(0, 430);
            // 
            // barButtonItemReportsConsumptionRun
            // 
            barButtonItemReportsConsumptionRun.Caption = "&Запустить на выполнение";
            barButtonItemReportsConsumptionRun.Id = 34;
            barButtonItemReportsConsumptionRun.Name = "barButtonItemReportsConsumptionRun";
            barButtonItemReportsConsumptionRun.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barSubItemReports
            // 
            barSubItemReports.Caption = "Отчеты";
            barSubItemReports.Id = 33;
            barSubItemReports.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(barButtonItemReportsConsumptionRun), new LinkPersistInfo(barButtonItemReportsConsumptionStop), new LinkPersistInfo(barButtonItemReportsConsumptionPassport), new LinkPersistInfo(barButtonItemReportsConsumptionHistory), new LinkPersistInfo(barButtonItemReportsConsumptionCheck), new LinkPersistInfo(barButtonItemReportsConsumptionReglament), new LinkPersistInfo(barButtonItemReportsConsumptionWrite), new LinkPersistInfo(barButtonItemReportsConsumptionCorrelation), new LinkPersistInfo(barButtonItemReportsEdit) });
            barSubItemReports.Name = "barSubItemReports";
            // 
            // barButtonItemReportsConsumptionStop
            // 
            barButtonItemReportsConsumptionStop.Caption = "Остановить выполнение";
            barButtonItemReportsConsumptionStop.Id = 35;
            barButtonItemReportsConsumptionStop.Name = "barButtonItemReportsConsumptionStop";
            // 
            // barButtonItemReportsConsumptionPassport
            // 
            barButtonItemReportsConsumptionPassport.Caption = "&Паспорт прибора";
            barButtonItemReportsConsumptionPassport.Id = 36;
            barButtonItemReportsConsumptionPassport.Name = "barButtonItemReportsConsumptionPassport";
            // 
            // barButtonItemReportsConsumptionHistory
            // 
            barButtonItemReportsConsumptionHistory.Caption = "&История поверок";
            barButtonItemReportsConsumptionHistory.Id = 37;
            barButtonItemReportsConsumptionHistory.Name = "barButtonItemReportsConsumptionHistory";
            // 
            // barButtonItemReportsConsumptionCheck
            // 
            barButtonItemReportsConsumptionCheck.Caption = "Ведомость событий";
            barButtonItemReportsConsumptionCheck.Id = 38;
            barButtonItemReportsConsumptionCheck.Name = "barButtonItemReportsConsumptionCheck";
            // 
            // barButtonItemReportsConsumptionReglament
            // 
            barButtonItemReportsConsumptionReglament.Caption = "Регламентные действия";
            barButtonItemReportsConsumptionReglament.Id = 39;
            barButtonItemReportsConsumptionReglament.Name = "barButtonItemReportsConsumptionReglament";
            // 
            // barButtonItemReportsConsumptionWrite
            // 
            barButtonItemReportsConsumptionWrite.Caption = "Результаты записи параметров прибора";
            barButtonItemReportsConsumptionWrite.Id = 40;
            barButtonItemReportsConsumptionWrite.Name = "barButtonItemReportsConsumptionWrite";
            // 
            // barButtonItemReportsConsumptionCorrelation
            // 
            barButtonItemReportsConsumptionCorrelation.Caption = "Корреляция";
            barButtonItemReportsConsumptionCorrelation.Id = 41;
            barButtonItemReportsConsumptionCorrelation.Name = "barButtonItemReportsConsumptionCorrelation";
            // 
            // barButtonItemReportsEdit
            // 
            barButtonItemReportsEdit.Caption = "Внесение изменений ТО";
            barButtonItemReportsEdit.Id = 42;
            barButtonItemReportsEdit.Name = "barButtonItemReportsEdit";
            barButtonItemReportsEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItemReportsConsumptionClear
            // 
            barButtonItemReportsConsumptionClear.Caption = "&Очистить список запусков";
            barButtonItemReportsConsumptionClear.Id = 25;
            barButtonItemReportsConsumptionClear.Name = "barButtonItemReportsConsumptionClear";
            // 
            // barButtonExportMode
            // 
            barButtonExportMode.Caption = "Экспортировать выделенные строки";
            barButtonExportMode.Id = 49;
            barButtonExportMode.Name = "barButtonExportMode";
            barButtonExportMode.ItemClick += new ItemClickEventHandler(MassVerification_Click);
            // 
            // ExportToRtf
            // 
            ExportToRtf.Caption = "Пересчитать";
            ExportToRtf.Id = 490;
            ExportToRtf.Name = "ExportToRtf";
            ExportToRtf.ItemClick += new ItemClickEventHandler(addInpectionButton_ItemClick);
            // 
            // pictrueGuardPopupMenu1
            // 
            addInspectionBarManager.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(barButtonExportMode), new LinkPersistInfo(barSubItemReports), new LinkPersistInfo(barButtonItemReportsConsumptionClear) });
            addInspectionBarManager.Manager = barManager1;
            addInspectionBarManager.Name = "pictrueGuardPopupMenu1";
            // 
            // pictrueGuardPopupMenu
            // 
            popupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(ExportToRtf) });
            popupMenu.Manager = barManager1;
            popupMenu.Name = "pictrueGuardPopupMenu";
            // 
            // panelControl1
            // 
            panelControl1.Controls.Add(exportButton);
            panelControl1.Controls.Add(progressBar1);
            panelControl1.Controls.Add(simpleButton4);
            panelControl1.Controls.Add(simpleButton3);
            panelControl1.Controls.Add(simpleButton1);
            panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelControl1.Location = new System.Drawing.Point(0, 397);
            panelControl1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(657, 33);
            panelControl1.TabIndex = 5;
            // 
            // progressBar1
            // 
            progressBar1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            progressBar1.Location = new Point(425, 5);
            progressBar1.MenuManager = barManager1;
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(125, 23);
            progressBar1.TabIndex = 3;
            // 
            // simpleButton4
            // 
            simpleButton4.Location = new Point(187, 5);
            simpleButton4.Name = "simpleButton4";
            simpleButton4.Size = new Size(75, 23);
            simpleButton4.TabIndex = 2;
            simpleButton4.Text = "Очистить";
            simpleButton4.Click += new EventHandler(correctionButton_Click);
            // 
            // exportButton
            // 
            exportButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            exportButton.DropDownControl = popupMenu;
            exportButton.Enabled = false;
            exportButton.Location = new Point(556, 5);
            exportButton.Name = "exportButton";
            exportButton.Size = new Size(95, 23);
            exportButton.TabIndex = 4;
            exportButton.Text = "Экспорт";
            exportButton.Click += new EventHandler(exportButton_Click);
            // 
            // simpleButton1
            // 
            simpleButton1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            simpleButton1.Enabled = false;
            simpleButton1.ImageOptions.Image = (Image)resources.GetObject("refreshButton.Image");
            simpleButton1.Location = new Point(5, 5);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new Size(100, 23);
            simpleButton1.TabIndex = 0;
            simpleButton1.Text = "Обновить";
            simpleButton1.Click += new EventHandler(refreshButton_Click);
            // 
            // simpleButton3
            // 
            simpleButton3.Location = new System.Drawing.Point(112, 5);
            simpleButton3.Name = "simpleButton3";
            simpleButton3.Size = new System.Drawing.Size(69, 23);
            simpleButton3.TabIndex = 1;
            simpleButton3.Text = "История";
            simpleButton3.Click += new System.EventHandler(historyButton_Click);
            // 
            // TechControlPanel
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panelControl1);
            Controls.Add(customGrid);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            DefaultVisible = false;
            Name = "TechControlPanel";
            Size = new Size(657, 430);
            Text = "Технический контроль";
            SetControlSettings += new ControlSettingsEventHandler(TechControlPanel_SetControlSettings);
            GetControlSettings += new ControlSettingsEventHandler(TechControlPanel_GetControlSettings);
            Load += new EventHandler(TechControlPanel_Load);
            ((System.ComponentModel.ISupportInitialize)customGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)customGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenu).EndInit();
            ((System.ComponentModel.ISupportInitialize)addInspectionBarManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)progressBar1.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        /// <summary>
        /// Replaces the grid's own context menu with addInspectionBarManager at the click point;
        /// its inspection item works only when at least one row is selected.
        /// </summary>
        private void customGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            barButtonExportMode.Enabled = customGridView.SelectedRowsCount > 0;
            addInspectionBarManager.ShowPopup(customGridView.GridControl.PointToScreen(e.Point));
        }

        /// <summary>
        /// Runs on a pool thread and cannot be cancelled, since it passes CancellationToken.None.
        /// </summary>
        private PrmMileagesOnPeriod GetFullPrmMileages()
        {
            return _tc.GetFullPrmMileages(_deviceGuid, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Continuation of UpdateData, on the UI thread. It stores the mileage period, reloads
        /// predicted dates, refreshes the table and then sets the button states.
        /// </summary>
        private void OnMileageUpdated(Task<PrmMileagesOnPeriod> task)
        {
            PrmMileagesOnPeriod fullMileages = task.Result;
            if (fullMileages != null)
            {
                _mileages = fullMileages.Mileages;
                _dateTimeNow = fullMileages.Start;
            }
            else
            {
                _mileages = null;
                _dateTimeNow = DateTime.UtcNow;
            }

            _dictionary = this._tc.GetPredictObjectDates(_deviceGuid);
            RefreshTable();
            InspectionHistory[] inspectionsHistory = _tc.GetInspectionsHistory(_deviceGuid);
            // History opens only when the device has at least one recorded inspection, and
            // corrections only when mileages were loaded.
            simpleButton3.Enabled = inspectionsHistory.Length != 0;
            simpleButton4.Enabled = _mileages != null;
        }

        private void exportToExcelButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportTable(Extension.XLSX);
        }

        private void exportToHtmlButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportTable(Extension.HTML);
        }

        private void exportToPdfButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportTable(Extension.PDF);
        }

        private void exportToRtfButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportTable(Extension.RTF);
        }

        private void exportToTxtButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportTable(Extension.TXT);
        }

        private void exportToDocxButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportTable(Extension.DOCX);
        }

        private void exportToXlsButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportTable(Extension.XLS);
        }

        private void exportToCsvButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportTable(Extension.CSV);
        }

        /// <summary>
        /// Reads the current value of a parameter against the loaded mileages; used by the footer
        /// summaries and the correction dialog.
        /// </summary>
        private ParameterValue GetParameterValue(string s)
        {
            return this._tc.GetCurrentValue(this._deviceGuid, s, this._mileages);
        }

        private void ExportTable(Extension extension)
        {
            if (_dataTable == null)
            {
                return;
            }
            // Each visible column gets UnboundType Object before the grid is printed.
            foreach (GridColumn col in customGridView.Columns)
            {
                if (customGridView.VisibleColumns.Contains(col))
                {
                    col.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                }
            }
            PrintingSystem printingSystem = new PrintingSystem();
            // AutoFitToPagesWidth 1 shrinks the grid to one page wide.
            printingSystem.Document.AutoFitToPagesWidth = 1;
            PrintableComponentLink link = new PrintableComponentLink(printingSystem)
            {
                Component = customGrid
            };
            // Page settings saved by an earlier export are restored from AppState.ProtectedData;
            // if they cannot be read, or none exist, landscape A4 with fixed margins is used.
            if (AppState.ProtectedData != null)
            {
                try
                {
                    using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(AppState.ProtectedData))
                    {
                        printingSystem.PageSettings.RestoreFromStream(memoryStream);
                    }
                }
                catch
                {
                    SetupDefaultPageSettings(link);
                }
            }
            else
            {
                SetupDefaultPageSettings(link);
            }
            link.CreateMarginalHeaderArea += new CreateAreaEventHandler(link_CreateMarginalHeaderArea);
            link.CreateMarginalFooterArea += new CreateAreaEventHandler(link_CreateMarginalFooterArea);
            link.CreateDocument();

            try
            {
                // The file goes to the temp folder, named Technical_Control_ plus the local time
                // as dd-MM-yyyy_HH-mm-ss, so each export gets a new name; link.Export takes the
                // extension.
                string exportPath = string.Format("{0}Technical_Control_{1:dd-MM-yyyy_HH-mm-ss}", System.IO.Path.GetTempPath(), DateTime.Now);
                link.Export(extension, exportPath, this);
                using (System.IO.MemoryStream pageSettingsStream = new System.IO.MemoryStream())
                {
                    // After a successful export the current page settings are saved for the next
                    // export. Any exception from exporting or saving is caught and nothing is
                    // reported.
                    printingSystem.PageSettings.SaveToStream(pageSettingsStream);
                    AppState.ProtectedData = pageSettingsStream.ToArray();
                }
            }
            catch (Exception)
            {
            }
        }

        private static void SetupDefaultPageSettings(LinkBase link)
        {
            link.Landscape = true;
            // Margins are in hundredths of an inch: 5 left and right, 70 top and 40 bottom, which
            // leaves room for the header and footer.
            link.Margins = new System.Drawing.Printing.Margins(5, 5, 70, 40);
            link.PaperKind = System.Drawing.Printing.PaperKind.A4;
        }

        private void link_CreateMarginalHeaderArea(object sender, CreateAreaEventArgs e)
        {
            // With no device loaded the header stays empty.
            if (this._deviceGuid == Guid.Empty)
            {
                return;
            }
            string deviceInfo = _ags.GetCurrentDeviceInfo(_deviceGuid);
            string reportHeader = string.Format("{0} {1} {2}", this.TechControlStr, DateTime.Now, deviceInfo);
            var link = sender as PrintableComponentLink;
            if (null != link)
            {
                link.SetMarginalHeaderArea(e, reportHeader, null);
            }
        }

        private void link_CreateMarginalFooterArea(object sender, CreateAreaEventArgs e)
        {
            var link = sender as PrintableComponentLink;
            if (null != link)
            {
                // [#Page] and [#PageCount] are DevExpress page-number placeholders, filled in when
                // the document is built.
                link.SetMarginalFooterArea(e, this.PageStr + " [#Page] " + this.OfStr + " [#PageCount]");
            }
        }

        private void customGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Cancelling every editor keeps cells from being edited, in addition to the view's
            // ReadOnly option.
            e.Cancel = true;
        }

        /// <summary>
        /// simpleButton1 does not refresh: it opens the inspection dialog for the selected rows,
        /// just as the context menu item does.
        /// </summary>
        private void refreshButton_Click(object sender, EventArgs e)
        {
            AddInspection();
        }

        private void customGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            UpdateCheckButtonEnabled((GridView)sender);
        }

        private void UpdateCheckButtonEnabled(ColumnView view)
        {
            // The same rule as for the popup item, plus the busy flag from SetBusyState.
            simpleButton1.Enabled = view.SelectedRowsCount > 0 && !_isBusy;
        }

        private void customGridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            GridView viewRow = (GridView)sender;
            // Negative handles belong to rows such as group rows that have no DataRow behind them.
            if (e.RowHandle < 0)
            {
                return;
            }
            var dataView = viewRow.DataSource as DataView;
            if (dataView == null)
            {
                return;
            }
            int dataSourceRowIndex = viewRow.GetDataSourceRowIndex(e.RowHandle);
            DataRow dataRow = dataView.Table.Rows[dataSourceRowIndex];
            if (dataRow == null)
            {
                return;
            }
            NotificationFilter notificationFilter = (NotificationFilter)dataRow[NotificationStr];

            if (notificationFilter == NotificationFilter.Alert)
            {
                // The colours are half transparent (alpha 128); WithoutNotice rows keep the
                // default look.
                e.Appearance.BackColor = Color.FromArgb(128, Color.OrangeRed);
                e.Appearance.BackColor2 = Color.Transparent;
            }
            else if (notificationFilter == NotificationFilter.Reminder)
            {
                e.Appearance.BackColor = Color.FromArgb(128, Color.Yellow);
                e.Appearance.BackColor2 = Color.Transparent;
            }

        }

        /// <summary>
        /// Hides rows whose notification state differs from the view's CurrentFilter. When
        /// CurrentFilter is the enum's default value every row passes, and a row that an earlier
        /// filter, such as the find panel, already hid stays hidden.
        /// </summary>
        private void customGridView_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            var view = (CustomGridView)sender;
            var dataView = view.DataSource as DataView;
            if (dataView == null)
            {
                return;
            }
            DataRow dataRow = dataView.Table.Rows[e.ListSourceRow];
            if (dataRow == null)
            {
                return;
            }
            // A row with no values is left to the default filtering.
            if (dataRow.ItemArray.Any() == false)
            {
                return;
            }
            NotificationFilter currentFilter = view.CurrentFilter;
            NotificationFilter notificationFilter = (NotificationFilter)dataRow[NotificationStr];
            e.Visible = e.Visible && (default(NotificationFilter) == currentFilter || currentFilter == notificationFilter);
            // Handled tells the grid to use this result instead of its own filter for the row.
            e.Handled = true;
        }

        private void customGridView_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            // Only the Finalize stage sets a value; the start and per-row stages are ignored, so
            // each footer cell is computed once.
            if (e.SummaryProcess != DevExpress.Data.CustomSummaryProcess.Finalize)
            {
                return;
            }
            var summaryItem = e.Item as DevExpress.XtraGrid.GridColumnSummaryItem;
            if (summaryItem == null)
            {
                return;
            }
            // The name column's footer holds the label for the current values shown in the other
            // footer cells.
            if (summaryItem.FieldName == NameStr)
            {
                e.TotalValue = CurrentValuesStr + ":";
                return;
            }
            if (_deviceParameters == null)
            {
                return;
            }
            DevPrmInfo param = _deviceParameters.FirstOrDefault(c => c.alias == summaryItem.FieldName);
            IDataViewerFormatters formatters = _ags.GetFormatters();
            // The "InitialValue" footer is a time span worked out for _dateTimeNow and shown with
            // the "CustomTimeSpan" format.
            if (summaryItem.FieldName == "InitialValue")
            {
                var initialValueSpan = this._tc.GetCurrentValueForDateTime(this._deviceGuid, this._dateTimeNow);
                e.TotalValue = formatters.ToCustomString(initialValueSpan, "CustomTimeSpan");
                return;
            }
            ParameterValue currentValue = GetParameterValue(summaryItem.FieldName);
            // Footers of device parameters use the parameter's format; any other field shows the
            // raw double.
            if (param != null)
            {
                e.TotalValue = formatters.ToCustomString(currentValue.Value, param.format);
            }
            else
            {
                double value = currentValue.Value;
                e.TotalValue = value.ToString();
            }
        }

        private void customGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            string fieldName;
            // Name and description keep the default alignment; every other column, the parameter
            // values and the date, is aligned right.
            if ((fieldName = e.Column.FieldName) == NameStr || fieldName == DescriptionStr)
            {
                return;
            }
            e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        }

        private void customGridView_CustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName != NameStr)
            {
                return;
            }
            e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        }

        private void addInpectionButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            _runCalculationAction(true);
        }

        /// <summary>
        /// Only when the view has no rows is the NoItemsStr message drawn, centred on the empty
        /// area.
        /// </summary>
        private void customGridView_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            int rowCount = ((GridView)sender).RowCount;
            if (rowCount != 0)
            {
                return;
            }
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = stringFormat.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(NoItemsStr, e.Appearance.Font, System.Drawing.SystemBrushes.ControlDark, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), stringFormat);
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            _runCalculationAction(false);
        }

        private void historyButton_Click(object sender, EventArgs e)
        {
            // The dialog gets the device's parameters, time zone and info, and opens at the size
            // it was last closed with.
            InspectionHistoryForm form = new InspectionHistoryForm(_ags, _tc, _deviceGuid, _deviceParameters, _timeZone, _ags.GetCurrentDeviceInfo(_deviceGuid));
            _ags.TranslateForm(form);
            if (_baseFormSize != Size.Empty)
            {
                form.Size = _baseFormSize;
            }
            form.ShowDialog(this);
            _baseFormSize = form.Size;
        }

        /// <summary>
        /// Opens the correction dialog with the current value of each distinct parameter except
        /// "InitialValue", and saves the initial date and corrections on OK. Does nothing until
        /// mileages are loaded.
        /// </summary>
        private void correctionButton_Click(object sender, EventArgs e)
        {
            if (_mileages == null)
            {
                return;
            }
            IEnumerable<string> parameterNames = _inspectionObjects
                .SelectMany((InspectedObject c) => c.Parameters)
                .Where((TechControlParameter c) => !string.IsNullOrEmpty(c.Name))
                .Select((TechControlParameter c) => c.Name)
                .Where((string c) => c != "InitialValue")
                .Distinct();
            DateTime initialDate;
            // A stored initial date is used as it is; with none, _dateTimeNow is converted from
            // UTC to the device time zone.
            DateTime? initialValueDateTime = _tc.GetInitialValueDateTime(_deviceGuid);
            if (!initialValueDateTime.HasValue)
            {
                TimeZoneInfo deviceTimeZone = _ags.GetDeviceTimeZone(_deviceGuid);
                initialDate = TimeZoneInfo.ConvertTimeFromUtc(_dateTimeNow, deviceTimeZone);
            }
            else
            {
                initialDate = initialValueDateTime.Value;
            }
            CorrectionForm correctionForm = new CorrectionForm(parameterNames.Select(c => GetParameterValue(c)).ToArray(), initialDate,
                _deviceParameters, _ags, _timeZone, GetPrmMileagesOnDate);
            if (correctionForm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // The initial date is written before the corrections, and both use the device and
            // mileages loaded at this moment.
            _tc.CreateInitialValueDateTime(_deviceGuid, correctionForm.InitialDate);
            _tc.CreateCorrectionProperties(_deviceGuid, _mileages, correctionForm.Values);
        }
        #endregion
    }
}
