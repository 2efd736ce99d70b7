/*
 * Lets the user edit one device's tare table and draws a chart from it. The table is a grid of
 * rows plus an approximation type, a supply-dependence flag and auto-taring settings (device input
 * and time interval). On load the form restores its saved size and state, builds pens and brushes
 * that match the skin, copies the table's items into a binding list as chart rows, and draws the
 * chart. A cell edit redraws the chart at once, while a selection change only restarts a timer.
 * Closing with OK is refused while any row has an error; after an OK close, the rows without
 * errors and the settings are written back into the tare table.
 */
namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using AGInterfaces;
    using DevExpress.LookAndFeel;
    using DevExpress.Skins;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraLayout;
    using DevExpress.XtraTab;
    using AutoGRAPHShell.Modules.PropertiesRegistry;
    using AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls;

    public partial class PropertiesRegistryTaringForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Items for the approximation lookup, each pairing an ApproximationType value with its
        /// name; on load they become the lookup's data source, and the drop-down height is set to
        /// their count so every item shows without scrolling.
        /// </summary>
        [Translatable] public LookUpEditItem[] approximationLookUpEditItems = { new LookUpEditItem(ApproximationType.Linear, nameof(ApproximationType.Linear)), new LookUpEditItem(ApproximationType.Spline, nameof(ApproximationType.Spline)) };
        [Translatable] public string str_ErrorMessageCantBeEmpty;
        [Translatable] public string str_ErrorMessageCantBeNegative;
        [Translatable] public string str_ErrorMessageCantBeZero;
        [Translatable] public string str_ErrorMessageSameInputValue;
        [Translatable] public string str_ErrorMessageHasErrors;
        [Translatable] public string str_ErrorMessageTareTableHasSomeErrors;
        [Translatable] public string str_SelectInput;
        [Translatable] public string str_SeriesDataAdc;
        [Translatable] public string str_SeriesDataHz;
        [Translatable] public string str_SeriesVoltage;
        [Translatable] public string str_SeriesDataVoltageRatio;
        [Translatable] public string str_AxisYAdc;
        [Translatable] public string str_AxisYHz;
        [Translatable] public string str_AxisYRatio;
        [Translatable] public string str_CombinationsOutsideSelection;
        [Translatable] public string str_CombinationsInsideSelectionFocused;
        [Translatable] public string str_CombinationsInsideSelection;
        [Translatable] public string str_ColumnOutputIsNotEmpty;
        [Translatable] public string str_CustomChangesDetected;
        [Translatable] public string str_TaringTableWillBeRefilled;
        [Translatable] public string str_TaringTableWillBeRefilledQuestion;

        /// <summary>
        /// Must be set before the form loads, since LoadTareTable reads it; an exception there is
        /// only logged, so a missing table leaves the form empty rather than failing.
        /// </summary>
        internal TareTable tareTable;
        private readonly ChartBindingList chartBindingList;
        /// <summary>
        /// These four drawing objects stay null until OnFormLoad creates them from the skin
        /// colours.
        /// </summary>
        private Pen foregroundPen;
        private Pen dashedPen;
        private Brush fillBrush;
        private Brush backgroundBrush;
        private readonly AGInterfaces.UI.IAutoGRAPHShell autoGraphShell;
        private readonly Guid deviceGuid;
        private readonly int serialNumber;
        private readonly TareCalibrator calibrator;
        /// <summary>
        /// Restarted on every selection change, so the chart is rebuilt only after the selection
        /// stops changing.
        /// </summary>
        private readonly System.Windows.Forms.Timer refreshTimer;
        private Point dragStartPoint;
        private bool isDragging;
        private bool isLoadingData;
        private bool hasCustomChanges;
        private bool hasSelection;
        private ViewSettings viewSettings;
        private IContainer components;
        private GridControl gridControl;
        private GridView gridView;
        private GridColumn inputColumn;
        private GridColumn nameColumn;
        private GridColumn errorColumn;
        private CheckEdit dependsOnSupplyCheck;
        private LabelControl periodLabel;
        private LookUpEdit approximationLookUp;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
        private RepositoryItemSpinEdit valueSpinEdit;
        private PictureBox chartPictureBox;
        private XtraTabControl settingsTabs;
        private XtraTabPage generalTab;
        private XtraTabPage chartTab;
        private LayoutControl layoutControl;
        private LayoutControlGroup rootGroup;
        private LayoutControlItem chartLayoutItem;
        private DateTimeIntervalSelector intervalSelector;
        private LayoutControlItem intervalLayoutItem;
        private SimpleButton refreshButton;
        private LayoutControlItem buttonLayoutItem;
        private LookUpEdit deviceInputLookUpEdit;
        private LayoutControlItem deviceInputLayoutItem;
        private TrackBarControl divisionTrackBar;
        private LayoutControlItem thresholdLayoutItem;
        private LabelControl thresholdLabel;
        private LabelControl divisionLabel;
        private TrackBarControl durationTrackBar;
        private LayoutControlItem toleranceLayoutItem;
        private LayoutControlItem chartLayoutItem2;
        private LayoutControlItem gridLayoutItem;
        private CheckEdit autoTaringCheck;
        private LayoutControlItem autoTaringLayoutItem;
        private MovableLineChartControl chartControl;
        private RepositoryItemSpinEdit thresholdSpinEdit;
        private EmptySpaceItem spaceItem;
        private LayoutControlGroup chartGroup;
        private LayoutControlGroup gridGroup;
        private SimpleLabelItem captionItem;
        private RepositoryItemSpinEdit toleranceSpinEdit;

        /// <summary>
        /// Returns null when the focused row is not a ChartTareTableItem, for example when nothing
        /// is focused.
        /// </summary>
        private ChartTareTableItem FocusedTareRow
        {
            get { return this.gridView.GetFocusedRow() as ChartTareTableItem; }
        }

        private DeviceInput? SelectedDeviceInput
        {
            // A null EditValue gives null, so callers use HasValue to tell whether an input has
            // been chosen.
            get { return (DeviceInput?)this.deviceInputLookUpEdit.EditValue; }
        }

        private DevExpress.XtraCharts.XYDiagram ChartDiagram
        {
            get { return (DevExpress.XtraCharts.XYDiagram)this.chartControl.Diagram; }
        }

        private DevExpress.XtraCharts.ConstantLineCollection ConstantLines
        {
            get { return this.ChartDiagram.AxisY.ConstantLines; }
        }

        private DevExpress.XtraCharts.Series AdcSeries
        {
            // The four series are found by position (0 ADC, 1 Hz, 2 voltage, 3 ratio), so the
            // order of series in the chart control must stay the same.
            get { return this.chartControl.Series[0]; }
        }

        private DevExpress.XtraCharts.Series HzSeries
        {
            get { return this.chartControl.Series[1]; }
        }

        private DevExpress.XtraCharts.Series VoltageSeries
        {
            get { return this.chartControl.Series[2]; }
        }

        private DevExpress.XtraCharts.Series RatioSeries
        {
            get { return this.chartControl.Series[3]; }
        }

        /// <summary>
        /// False both when the device had no serial number (no calibrator was made) and when the
        /// calibrator holds no data items.
        /// </summary>
        private bool HasTareData
        {
            get
            {
                TareCalibrator tareCalibrator = this.calibrator;
                if (tareCalibrator == null)
                {
                    return false;
                }

                return tareCalibrator.DataItems.Any();
            }
        }

        public ViewSettings ViewSettings
        {
            get { return this.viewSettings; }
            set { this.viewSettings = value; }
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="PropertiesRegistryTaringForm"/>.
        /// </summary>
        public PropertiesRegistryTaringForm
        (AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid deviceGuid)
            : this()
        {
            // Fails early, because the time zone, the serial number and the logger all come from
            // this shell.
            if (shellProvider is null)
            {
                throw new ArgumentNullException("shellProvider");
            }

            this.autoGraphShell = shellProvider;
            this.deviceGuid = deviceGuid;

            this.intervalSelector.TimeZone = autoGraphShell.GetDeviceTimeZone(this.deviceGuid);

            // A device with no serial number gets 0 here; 0 then means no calibrator is created,
            // and HasTareData reports false.
            this.serialNumber = autoGraphShell.GetSerialNumber(deviceGuid) ?? 0;

            if (this.serialNumber != 0)
            {
                this.calibrator = new TareCalibrator(autoGraphShell, serialNumber);
            }
        }

        /// <summary>
        /// Метод-обработчик события загрузки формы "Градуировочные таблицы", в котором выполняется
        /// установка начальных значений и параметров отображения для элементов пользовательского
        /// интерфейса формы.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            // An empty saved size means there are no saved settings, so both the size and the
            // window state keep their designer defaults.
            if (ViewSettings.taringFormSize.IsEmpty == false)
            {
                Size = ViewSettings.taringFormSize;
            }

            // Centering after the size is applied puts the restored size in the middle of the
            // parent.
            this.CenterToParent();

            if (ViewSettings.taringFormSize.IsEmpty == false)
            {
                WindowState = ViewSettings.TaringFormState;
            }

            this.approximationLookUp.Properties.DataSource = this.approximationLookUpEditItems;
            this.approximationLookUp.Properties.DropDownRows = this.approximationLookUpEditItems.Length;

            this.InitializeControls();

            UserLookAndFeel lookAndFeel = this.gridControl.LookAndFeel;
            Skin gridSkin = GridSkins.GetSkin(lookAndFeel);

            // When the grid row text is white (a dark skin), the grid's own row colours are used.
            // Otherwise the skin's general window text and window colours are used instead.
            Color foreColor = gridSkin[GridSkins.SkinGridRow].Color.ForeColor;
            Color backColor = gridSkin[GridSkins.SkinGridRow].Color.BackColor;

            if (foreColor != Color.White)
            {
                Skin skin = CommonSkins.GetSkin(lookAndFeel);

                foreColor = skin.Colors[CommonColors.WindowText];
                backColor = skin.Colors[CommonColors.Window];
            }

            this.foregroundPen = new Pen(foreColor);
            this.fillBrush = new SolidBrush(foreColor);
            this.backgroundBrush = new SolidBrush(backColor);
            // Alpha 100 out of 255 makes the dashed lines a faded form of the foreground colour.
            this.dashedPen = new Pen(Color.FromArgb(100, foreColor)) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash };

            // the table's values redraw the chart as they are set: after the pens and brushes it draws with
            this.LoadTareTable();
            this.RedrawChart();
        }

        /// <summary>
        /// Метод-обработчик события закрытия формы "Градуировочные таблицы", в котором выполняется
        /// проверка данных и подготовка к закрытию формы.
        /// </summary>
        private void OnFormClosing
        (object sender, FormClosingEventArgs e)
        {
            // The checks run only for an OK close; Cancel or closing the window lets the form shut
            // without validation.
            if (this.DialogResult == DialogResult.OK)
            {
                if (chartBindingList.HasError)
                {
                    // Keeps the form open so the user can correct the bad rows.
                    e.Cancel = true;

                    // Walks rows in visible order and stops at the first with an error. If none is
                    // found, row is left at the handle of the last visible row checked.
                    int row = 0;
                    for (int i = 0; i < chartBindingList.Count; i++)
                    {
                        row = gridView.GetVisibleRowHandle(i);

                        if (((ChartTareTableItem)gridView.GetRow(row)).HasError)
                        {
                            break;
                        }
                    }

                    // Clearing first leaves the bad row as the only selected one, so the user sees
                    // exactly which row is wrong.
                    this.gridView.ClearSelection();

                    this.gridView.FocusedRowHandle = row;
                    this.gridView.SelectRow(gridView.FocusedRowHandle);

                    this.gridView.MakeRowVisible(gridView.FocusedRowHandle);

                    // Calls the timer's handler directly so the chart reflects the new selection
                    // at once, without waiting for the delay.
                    this.OnRefreshTimerTick();
                }
            }
        }

        /// <summary>
        /// Метод-обработчик события закрытия формы "Градуировочные таблицы", в котором выполняется
        /// заполнение и сохранение данных, введенных пользователем.
        /// </summary>
        private void OnFormClosed
        (object sender, FormClosedEventArgs e)
        {
            // OnFormClosing has already refused an OK close while errors remain, so this save runs
            // only after that check has passed.
            if (this.DialogResult == DialogResult.OK)
            {
                SaveTareTable();
            }
        }

        /// <summary>
        /// Метод, в котором выполняется установка значений для элементов пользовательского интерфейса
        /// формы.
        /// </summary>
        private void LoadTareTable()
        {
            try
            {
                // Setting these editors may fire their change handlers, which is why the pens and
                // brushes are created before this call.
                this.dependsOnSupplyCheck.Checked = this.tareTable.dependsOnSupply;
                this.approximationLookUp.EditValue = this.tareTable.approximation;

                if (this.tareTable.items != null)
                {
                    // Each stored item is wrapped in a ChartTareTableItem, which the grid and
                    // chart use and which converts back through ToTareTableItem when saving.
                    foreach (var item in
                        this.tareTable.items
                            .Select(i => new ChartTareTableItem(i)))
                    {
                        this.chartBindingList.Add(item);
                    }
                }

                // Bound after the list is filled, so the grid does not react to each Add during
                // loading.
                this.gridControl.DataSource = this.chartBindingList;

                // Auto-taring starts checked only for a new table, one with no rows and no saved
                // auto-taring settings.
                this.autoTaringCheck.Checked = !chartBindingList.Any() && (tareTable.AutoTaringSettings == null);

                if (this.tareTable.AutoTaringSettings != null)
                {
                    this.intervalSelector.DateTimeFromUtc = tareTable.AutoTaringSettings.TaringPeriodStart;
                    this.intervalSelector.DateTimeToUtc = tareTable.AutoTaringSettings.TaringPeriodEnd;
                    this.deviceInputLookUpEdit.EditValue = tareTable.AutoTaringSettings.DeviceInput;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so the form still opens with whatever was
                // loaded before the failure.
                if (this.autoGraphShell != null)
                {
                    this.autoGraphShell.Logger.LogError("Error Loading Data:" + ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Метод, в котором выполняется запись значений, заданных пользователем в элементах
        /// пользовательского интерфейса формы, в свойства объекта.
        /// </summary>
        private void SaveTareTable()
        {
            this.tareTable.dependsOnSupply = this.dependsOnSupplyCheck.Checked;
            this.tareTable.approximation = (ApproximationType)this.approximationLookUp.EditValue;

            // Rows still marked with errors are dropped. The SortedSet orders the rest by
            // TareTableItem's comparison and merges any rows that compare as equal.
            this.tareTable.items =
                new SortedSet<TareTableItem>
                    (this.chartBindingList
                        .Where(i => i.HasError == false)
                        .Select(i => i.ToTareTableItem()));

            var deviceInput = SelectedDeviceInput;
            // When no input is chosen, the table keeps its previous AutoTaringSettings, null or
            // not; they are only replaced, never cleared, here.
            if (deviceInput.HasValue)
            {
                this.tareTable.AutoTaringSettings = new AutoTaringSettings()
                {
                    DeviceInput = deviceInput.Value,
                    TaringPeriodStart = intervalSelector.DateTimeFromUtc,
                    TaringPeriodEnd = intervalSelector.DateTimeToUtc
                };
            }

        }

        /// <summary>
        /// Метод-обработчик события завершения изменения значения в ячейке таблицы построчного вывода.
        /// </summary>
        /// <remarks>
        /// Данный метод выполняется при завершении изменения значения в любой ячейке таблицы
        /// построчного вывода градуировочной таблицы. По результату работы метода выполняется перестройка
        /// контрольной панели с действительными значениями градуировочной таблицы.
        /// </remarks>
        private void OnCellValueChanged
        (object sender, CellValueChangedEventArgs e)
        {
            // Unlike a selection change, an edited value redraws the chart at once, without the
            // timer.
            RedrawChart();
        }

        /// <summary>
        /// Метод-обработчик события нажатия клавиши на клавиатуре, когда таблица построчного вывода
        /// градуировочной таблицы находится в фокусе.
        /// </summary>
        private void OnGridKeyDown
        (object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.C:
                    if (e.Control)
                    {
                        // Marking the key handled stops the grid's own copy from running as well.
                        this.CopyTableToClipboard();
                        e.Handled = true;
                    }

                    break;

                case Keys.V:
                    if (e.Control)
                    {
                        this.PasteTableFromClipboard();
                        e.Handled = true;
                        // SuppressKeyPress also stops the V character from reaching a cell editor
                        // after the paste.
                        e.SuppressKeyPress = true;
                    }

                    break;

                case Keys.X:
                    if (e.Control)
                    {
                        // Ctrl+X is consumed here, so the grid's own cut does not run.
                        this.DoNothing();
                        e.Handled = true;
                    }

                    break;

                case Keys.Insert:
                    if (e.Control)
                    {
                        this.CopyTableToClipboard();
                    }
                    else if (e.Shift)
                    {
                        this.PasteTableFromClipboard();
                    }
                    else
                    {
                        this.gridView.ClearSelection();
                        // Focuses the visible position just past the last list item, clearing the
                        // selection first.
                        this.gridView.FocusedRowHandle = this.gridView.GetVisibleRowHandle(this.chartBindingList.Count);
                    }

                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;

                case Keys.Delete:
                    if (e.Shift)
                    {
                        // Shift+Delete is consumed without deleting rows.
                        this.DoNothing();
                    }
                    else
                    {
                        // BeginUpdate and EndUpdate group the deletions into one repaint.
                        this.gridView.BeginUpdate();

                        int[] selectedHandles = this.gridView.GetSelectedRows();
                        int dindex = this.gridView.GetVisibleIndex(this.gridView.FocusedRowHandle);
                        int i;
                        // Deletion walks the selected handles from the end of the array. Each
                        // deleted row above the focused one moves the focus index up by one.
                        // Example: focus at visible index 5 with rows 1, 3 and 7 selected.
                        // Deleting 7 changes nothing, deleting 3 gives 4, deleting 1 gives 3, so
                        // focus stays on the same row.
                        for (i = selectedHandles.Length - 1; i >= 0; i--)
                        {
                            int handle = selectedHandles[i];

                            if (gridView.GetVisibleIndex(handle) < dindex)
                            {
                                dindex--;
                            }

                            this.gridView.DeleteRow(handle);
                        }

                        // Needed when the focused row was at or near the end and was deleted; an
                        // emptied list leaves the index at -1.
                        if (dindex >= this.chartBindingList.Count)
                        {
                            dindex = this.chartBindingList.Count - 1;
                        }

                        gridView.FocusedRowHandle = gridView.GetVisibleRowHandle(dindex);

                        // The row that now has focus becomes the only selected one, which in turn
                        // restarts the chart timer.
                        gridView.SelectRow(gridView.FocusedRowHandle);
                        this.gridView.EndUpdate();
                    }

                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Метод-обработчик события изменения выделения строк в таблице градуировочной таблицы.
        /// </summary>
        /// <remarks>
        /// <para>Данный метод выполняется при изменении выделенных строк таблицы построчного вывода
        /// градуировочной таблицы. По результату работы метода выполняется перестройка графиков контрольной
        /// панели, отображающих действительные значения градуировочной таблицы.</para>
        /// <para>Для уменьшения вычислительной нагрузки перестройка графиков выполняется после завершения
        /// таймаута, который перезапускается при каждом выполнении данного метода.</para>
        /// </remarks>
        private void OnSelectionChanged
        (object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            this.refreshTimer.Stop();
            this.refreshTimer.Start();
        }
    }
}
