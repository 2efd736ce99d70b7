/*
 * Computes processed fields for the devices and geofences selected in the viewer, over a chosen
 * period, source type and divider, and lists them in a grid. lcProcess_Click checks the period,
 * removes the previous run's temporary image files and map overlay, empties the shared _pFields
 * list and starts the background worker. DoWork then streams rows from FieldsComputing into that
 * list on the UI thread, and RunWorkerCompleted shows the first row on every map module.
 * Double-clicking a row swaps the map overlay; _ImageFileLastOpenedName is the state that
 * ViewField, HideLastOpenedImage, the cleanup methods and the saved settings share. The settings
 * handlers keep the period, both lookups, the splitter proportions and the last overlay name, and
 * a right-click menu exports the grid through a printing link.
 */
namespace AutoGRAPHFieldsProcessing.UI
{
    using System;
    using System.IO;
    using System.Linq;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Globalization;
    using System.Collections.Generic;

    using DevExpress.XtraPrinting;
    using DevExpress.XtraGrid.Views.Grid;

    using AGInterfaces;
    using AGInterfaces.UI;
    using AGInterfaces.UI.ModuleProviders;

    /// <summary>Панель модуля распознавания полей.</summary>
    public partial class FieldsProcessingPanel : ModuleControl
    {
        #region поля и константы
        /// <summary>
        ///     Интерфейс сервиса приложения предоставляющий доступ к общим функциям приложения.
        /// </summary>
        private readonly AGInterfaces.IAutoGRAPHShell shellProvider;

        /// <summary>
        ///     Настройки для распознавателя.
        /// </summary>
        private readonly ModIndSettings moduleSettings;

        /// <summary>
        /// Data source of the source-type lookup, so only these two values can be picked in the
        /// toolbar; Load defaults the editor to OriginalData when nothing was restored.
        /// </summary>
        private readonly SourceType[] _permisseedSourceTypes = { SourceType.OriginalData, SourceType.Smoothed };

        /// <summary>
        ///     Коллекция рассчитанных полей.
        /// </summary>
        private readonly List<ProcessedField> _pFields = new List<ProcessedField>();

        /// <summary>
        ///     Путь к каталогу модуля в общей папке данных
        /// </summary>
        private readonly string _ProgramDataDirectory;

        /// <summary>
        ///     Доля ширины области выбора устройств
        ///     относительно ширины левой и правой частей панели
        /// </summary>
        private Double _sizeCoefMapW = 0.0;

        /// <summary>
        ///     Доля высоты области выбора устройств
        ///     относительно высоты областей выбора устройств и геозон
        /// </summary>
        private Double _sizeCoefMapH = 0.0;

        /// <summary>
        ///     Наименование последнего изображения,
        ///     открытого на карте
        /// </summary>
        private String _ImageFileLastOpenedName = null;

        /// <summary>
        ///     Размеры областей нужно восстановить
        ///     по сохраненным коэффициентам
        /// </summary>
        private bool _openedCloseFieldsProcessingPanel = false;

        #endregion

        /// <summary>
        /// Shown by ShowOutOfMemoryMessage after a run when FieldsProcessing.CheckOutOfMemory
        /// reports a memory failure; the panel's Text is used as the caption.
        /// </summary>
        [Translatable]
        public String OutOfMemory = "Источник навигационных данных не позволяет произвести расчет " +
            "(возможно, он слишком подробный) из-за ограничений 32-хбитного приложения.";

        /// <summary>
        /// Bound to the divider lookup in the constructor; Load picks ElementType.Square when
        /// nothing was restored, and DoWork and SetControlSettings cast the selected value back to
        /// ElementType.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] Dividers =
            {
                new LookUpEditItem(ElementType.Circle, "Ч/Ч"),
                new LookUpEditItem(ElementType.Point, "дБ"),
                new LookUpEditItem(ElementType.Square, "КМ/Ч")
            };

        /// <summary>
        /// Passed to the page-header format in ReportLicCreateMarginalHeaderArea together with the
        /// two period bounds.
        /// </summary>
        [Translatable]
        public String StrReportHeader =
            "Проектная площадь уч. NN          с ..... по                                                            Дата:";

        /// <summary>
        /// Set as the progress bar's error text by CheckParameters when either end of the period is
        /// empty.
        /// </summary>
        [Translatable]
        public String StrPeriodNotSpecified = "Не указан период";

        /// <summary>
        /// Set by CheckParameters when the start is later than the end; equal bounds pass.
        /// </summary>
        [Translatable]
        public String StrPeriodIncorrectly = "Некорректно указан период";

        [Translatable]
        public String StrImplementNotDefined = "Источник навигационных данных не определен.";

        /// <summary>
        /// Set by DoWork when the viewer has no selected devices; the run stops before the buttons
        /// are toggled.
        /// </summary>
        [Translatable]
        public String StrDevicesNotSelected = "Не установлен фильтр трекеров.";

        [Translatable]
        public String StrTrackPointsNotFound = "Данные по заданному источнику и диапазону дат отсутствуют.";

        /// <summary>
        /// Checked after the device test, so when neither devices nor geofences are selected only
        /// the device message appears.
        /// </summary>
        [Translatable]
        public String StrGeoFencesNotSelected = "Не установлен фильтр геозон.";

        [Translatable]
        public String StrLowest = "";

        [Translatable]
        public String StrNormal = "";

        [Translatable]
        public String StrAboveNormal = "";

        [Translatable]
        public String StrHighest = "";

        [Translatable]
        public String StrTrackPreparation = "";

        [Translatable]
        public String StrCalculation = "";

        [Translatable]
        public String StrExecutionError = "";

        [Translatable]
        public String StrComplete = "";

        [Translatable]
        public String StrReport = "";

        /// <summary>
        /// Label for each device's serial number in BuildReport; StrModel, StrRegNumber and
        /// StrDuration label the next lines of the same device block.
        /// </summary>
        [Translatable]
        public String StrSerial = "";

        [Translatable]
        public String StrModel = "";

        [Translatable]
        public String StrRegNumber = "";

        [Translatable]
        public String StrDrivers = "";

        [Translatable]
        public String StrPeriod = "";

        /// <summary>
        /// Heading that BuildReport writes above each device's list of implements.
        /// </summary>
        [Translatable]
        public String StrImplements = "КМ/Ч";

        [Translatable]
        public String StrName = "";

        [Translatable]
        public String StrId = "";

        [Translatable]
        public String StrDuration = "";

        [Translatable]
        public String StrFieldName = "";

        /// <summary>
        /// Marked obsolete with error set to true, so any call to it is a compile error; it only
        /// builds the controls and leaves the shell, the settings and all data sources unset.
        /// </summary>
        [Obsolete ("Use constructor with parameters", true)]
        public FieldsProcessingPanel()
        {
            InitializeComponent();
        }

        public FieldsProcessingPanel(AGInterfaces.IAutoGRAPHShell shellProvider, ModIndSettings moduleSettings)
        {
            // Controls must exist before the lookups and the grid receive their data sources
            // below.
            InitializeComponent();

            this.shellProvider = shellProvider;
            this.moduleSettings = moduleSettings;

            // repositoryItemLookUpEdit1 is the editor of beiSourceType and
            // repositoryItemLookUpEdit that of beSIDivideFactor, as wired in InitializeComponent.
            this.repositoryItemLookUpEdit1.DataSource = _permisseedSourceTypes;
            this.repositoryItemLookUpEdit.DataSource = Dividers;

            // The grid is bound to the live list; List<T> raises no change events, so every Add or
            // Clear is followed by gcReport.RefreshDataSource.
            this.gcReport.DataSource = _pFields;

            // Export handlers are attached here; InitializeComponent wires only the process and
            // cancel buttons, bbiProcessing, the grid events and the worker.
            BindButtons();

            // Without a shell the directory stays null, and Path.Combine with a null argument
            // throws ArgumentNullException; DirectoryDataCleaning swallows that.
            if (shellProvider != null)
                _ProgramDataDirectory = Path.Combine(shellProvider.CommonDataFolder, "PhotosFields");
        }

        /// <summary>
        /// Updates the instance the panel already holds rather than replacing it, since the field
        /// is readonly; only the two image options are taken from settings.
        /// </summary>
        internal void SetSettingOptions (ModIndSettings settings)
        {
            moduleSettings.SaveImages = settings.SaveImages;
            moduleSettings.ImagesFolderPath = settings.ImagesFolderPath;
        }

        #region загрузка данных, установка/сохранение свойств
        /// <summary> Обработчик загрузки панели: значения по умолчанию. </summary>
        /// <param name="s"> Объект вызвавший событие </param>
        /// <param name="e"> Аргументы события </param>
        private void FieldsProcessingPanelLoad(object s, EventArgs e)
        {
            // Defaults fill only editors that GetControlSettings left empty, so restored values
            // take precedence.
            if (beiSourceType.EditValue == null)
                beiSourceType.EditValue = SourceType.OriginalData;

            if (beSIDivideFactor.EditValue == null)
                beSIDivideFactor.EditValue = ElementType.Square;

            var now = DateTime.Now;

            // Default period is the year up to now; both bounds come from one DateTime.Now
            // reading.
            if (PeriodFrom.EditValue == null)
                PeriodFrom.EditValue = now.AddYears(-1);

            if (PeriodTo.EditValue == null)
                PeriodTo.EditValue = now;

            // Unsubscribes itself, so the defaults are applied on the first Load only.
            this.Load -= FieldsProcessingPanelLoad;
        }

        /// <summary> Обработчик восстановления настроек панели. </summary>
        /// <param name="s"> Объект вызвавший событие </param>
        /// <param name="e"> Аргументы события </param>
        private void FieldsProcessingPanelGetControlSettings(object s, ControlSettingsEventArgs e)
        {
            // The cast assumes the host passes a ViewSettings; any other type throws
            // InvalidCastException.
            var set = (ViewSettings) e.SettingsObject;

            // Диапазон дат в распознавателе
            PeriodFrom.EditValue = set.DateTimeFrom;
            PeriodTo.EditValue = set.DateTimeTo;

            // Делитель
            beSIDivideFactor.EditValue = set.Divider;

            // Тип навигационных данных
            beiSourceType.EditValue = set.SourceType;

            // The restored proportions are applied by the next OnResize, which the flag set below
            // enables.
            _sizeCoefMapW = set.WidthFactor;
            _sizeCoefMapH = set.HeightFactor;

            // Keeps the overlay name, so a later run can remove that overlay and its files.
            this._ImageFileLastOpenedName = set.LastOpenedFieldName;

            // Tells OnResize to size the selector areas from the restored factors once, instead of
            // recording the current ones.
            _openedCloseFieldsProcessingPanel = true;
        }

        /// <summary> Обработчик сохранения настроек панели. </summary>
        /// <param name="s"> Объект вызвавший событие </param>
        /// <param name="e"> Аргументы события </param>
        private void FieldsProcessingPanelSetControlSettings(
            object                    s, 
            ControlSettingsEventArgs  e)
        {
            // The divider and source-type casts below unbox EditValue, so they rely on Load or
            // GetControlSettings having set both editors; a null value would throw.
            var set = (ViewSettings) e.SettingsObject;

            // Диапазон дат в распознавателе
            set.DateTimeFrom = PeriodFrom.EditValue == null ? (DateTime?) null : (DateTime) PeriodFrom.EditValue;
            set.DateTimeTo = PeriodTo.EditValue == null ? (DateTime?) null : (DateTime) PeriodTo.EditValue;

            // Делитель
            set.Divider = (ElementType) beSIDivideFactor.EditValue;

            // Тип навигационных данных
            set.SourceType = (SourceType) beiSourceType.EditValue;

            // Share of the device-selector column in both columns, for example 327 / (327 + 869) ≈
            // 0.273 with the designer sizes; the int width is divided by a double, so the result
            // is not truncated.
            Double width = layoutControlItem1.Width + layoutControlItem3.Width;
            set.WidthFactor = layoutControlItem1.Width / width;

            // Share of the device selector in the left column, for example 288 / (288 + 295) ≈
            // 0.494.
            Double height = layoutControlItem1.Height + layoutControlItem4.Height;
            set.HeightFactor = layoutControlItem1.Height / height;

            set.LastOpenedFieldName = this._ImageFileLastOpenedName;
        }
        #endregion

        /// <summary>
        ///     Обработчик изменения размера панели: восстанавливает размер
        ///     области выбора устройств по сохраненным коэффициентам
        ///     либо запоминает текущие коэффициенты
        /// </summary>
        /// <param name="sender"> Объект вызвавший событие </param>
        /// <param name="e"> Аргументы события </param>
        private void OnResize(object sender, EventArgs e)
        {
            // Totals cover only the resizable items; the 5-pixel splitters are not counted.
            Double width = layoutControlItem1.Width + layoutControlItem3.Width;
            Double height = layoutControlItem1.Height + layoutControlItem4.Height;

            if(_openedCloseFieldsProcessingPanel)
            {
                // A zero factor means nothing was stored, so the fallback is 30 percent of the
                // width and half of the height.
                if (_sizeCoefMapW.Equals(0d))
                    _sizeCoefMapW = 0.3;

                if (_sizeCoefMapH.Equals(0d))
                    _sizeCoefMapH = 0.5;

                // Convert.ToInt32 rounds to nearest, with ties to even: with totals 1196 and 583,
                // 1196 × 0.3 = 358.8 gives 359 and 583 × 0.5 = 291.5 gives 292.
                int wMapPanel = Convert.ToInt32(width * _sizeCoefMapW);
                int hMapPanel = Convert.ToInt32(height * _sizeCoefMapH);

                // Назначаем  размер
                layoutControlItem1.Width = wMapPanel;
                layoutControlItem1.Height = hMapPanel;

                // Cleared so that only the first resize after a restore uses the stored factors;
                // later resizes take the branch below.
                _openedCloseFieldsProcessingPanel = false;

                return;
            }

            // Otherwise the factors follow the current item sizes, including a splitter the user
            // has moved.
            _sizeCoefMapW = layoutControlItem1.Width / width;
            _sizeCoefMapH = layoutControlItem1.Height / height;
        }

        #region Кнопки

        private void lcProcess_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync throws InvalidOperationException on a busy worker, so a click during
            // a run is ignored.
            if (outOfMemoryErrorBackgroundWorker.IsBusy) return;

            if (!this.CheckParameters()) return;

            // Must run before _pFields is cleared, since it walks that list; it skips the image
            // still shown on the map, which the block below removes.
            this.DeleteTemporaryFiles();

            // Если путь к файлу заполнен, очищаем папку с временными данными
            if (!string.IsNullOrWhiteSpace(_ImageFileLastOpenedName))
            {
                // Deletes the shown image's files, then HideLastOpenedImage takes its overlay off
                // every map module and resets the name.
                this.DirectoryDataCleaning(_ImageFileLastOpenedName);

                this.HideLastOpenedImage();
            }

            // Очищаем список полей
            this._pFields.Clear();

            // Refreshing after Clear keeps stale rows out of the grid while the worker starts.
            gcReport.RefreshDataSource();
            outOfMemoryErrorBackgroundWorker.RunWorkerAsync();
        }

        private void lcCancel_Click(object sender, EventArgs e)
        {
            // Only requests cancellation; DoWork passes the worker's CancellationToken to
            // FieldsComputing, and RunWorkerCompleted restores the buttons afterwards.
            outOfMemoryErrorBackgroundWorker.CancelAsync();
        }

        /// <summary> Открывает редактор свойств распознавания. </summary>
        private void bbiProcessing_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the shell's group property editor for the fields-processing property type,
            // aimed at the viewer's current group or device.
            var property = new RegistryProperty("") { type = PropType.FieldsProcessing };

            ((IPropertiesRegistryProvider) shellProvider.PropertiesRegistry).ShowGroupPropertyEditor(
                ElementType.PerMin,
                ((IViewerProvider) shellProvider.Viewer).GetCurrentDSGroupOrDevice(),
                property,
                false,
                false);
        }

        /// <summary>
        /// Called once from the constructor; a second call would add duplicate handlers, and each
        /// click would then export twice.
        /// </summary>
        private void BindButtons()
        {
            bbiSaveText.ItemClick += bbiSaveText_ItemClick;
            bbiSaveHTML.ItemClick += bbiSaveHTML_ItemClick;
            bbiSaveRTF.ItemClick += bbiSaveRTF_ItemClick;
            bbiSaveCSV.ItemClick += bbiSaveCSV_ItemClick;
            bbiSaveXLS.ItemClick += bbiSaveXLS_ItemClick;
            bbiSaveImage.ItemClick += bbiSaveImage_ItemClick;
            bbiSavePDF.ItemClick += bbiSavePDF_ItemClick;
            bbiSettings.ItemClick += bbiSettings_ItemClick;
        }

        private void bbiSaveText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PrintProcessor(Extension.TXT);
        }

        private void bbiSaveHTML_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PrintProcessor(Extension.HTM);
        }

        private void bbiSaveRTF_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PrintProcessor(Extension.RTF);
        }

        private void bbiSaveCSV_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PrintProcessor(Extension.CSV);
        }

        private void bbiSaveXLS_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PrintProcessor(Extension.XLS);
        }

        private void bbiSaveImage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PrintProcessor(Extension.BMP);
        }

        private void bbiSavePDF_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PrintProcessor(Extension.PDF);
        }

        /// <summary>
        /// bbiSettings, the first item of the grid's context menu, exports to XLSX like the save
        /// items.
        /// </summary>
        private void bbiSettings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PrintProcessor(Extension.XLSX);
        }
        #endregion

        /// <summary>Проверяет параметры расчета.</summary>
        /// <returns>true, если период задан корректно.</returns>
        private bool CheckParameters()
        {
            // Either bound missing stops the run before the worker starts.
            if (PeriodFrom.EditValue == null || PeriodTo.EditValue == null)
            {
                SetError(StrPeriodNotSpecified);
                return false;
            }

            // Null в типе даты и времени
            var dateTimeFrom = PeriodFrom.EditValue as DateTime?;
            var dateTimeTo = PeriodTo.EditValue as DateTime?;

            // as DateTime? gives null for a value that is not a DateTime, and a lifted comparison
            // with null is false, so such a value passes this check.
            if (dateTimeFrom > dateTimeTo)
            {
                SetError(StrPeriodIncorrectly);
                return false;
            }

            return true;
        }

        /// <summary> Выполняет расчет полей в фоновом процессе. </summary>
        /// <param name="sender"> Объект вызвавший событие </param>
        /// <param name="progressBarTickEventArgs"> Аргументы события </param>
        private void outOfMemoryErrorBackgroundWorker_DoWork(object sender, DoWorkEventArgs progressBarTickEventArgs)
        {
            // Runs on a worker thread; every control change below goes through Invoke or through
            // the worker's progress event.
            var workerWithToken = (BackgroundWorkerWithToken) sender;

            var selectedDeviceIDs = ((IViewerProvider) shellProvider.Viewer).GetSelectedDSDevices(false).ToArray();

            // On this early return the buttons were never disabled, and the error text stays until
            // a run that passes both checks clears it with SetError(null).
            if (selectedDeviceIDs.Any() == false)
            {
                this.SetError(this.StrDevicesNotSelected);
                return;
            }

            var geoFenceIDs = ((IViewerProvider) shellProvider.Viewer).GetSelectedGeoFences(false).ToArray();

            if (!geoFenceIDs.Any())
            {
                this.SetError(this.StrGeoFencesNotSelected);
                return;
            }

            // Both period bounds are unboxed directly; CheckParameters checked them on the UI
            // thread before the worker started.
            var readerDevicesArgs = new ReportTimeSpan((DateTime)PeriodFrom.EditValue, (DateTime)PeriodTo.EditValue);

            var views = (SourceType)beiSourceType.EditValue;

            var divideFactor = (ElementType) beSIDivideFactor.EditValue;
            
            // Passed to FieldsComputing unchanged; nothing on the panel sets it.
            var overSpeedCount = 1;

            // Disables process and enables cancel, zeroes the bar and clears any earlier error
            // before computing.
            SetProcessButtonEnabled(false);
            ResetProgress();
            SetError(null);

            var fields = new FieldsProcessing(shellProvider);

            // Rows are handled one by one as the enumeration yields them, so the grid fills during
            // the run; progress is reported through workerWithToken.ReportProgress, which raises
            // ProgressChanged.
            foreach (var row in 
                    fields.FieldsComputing(
                        geoFenceIDs, 
                        selectedDeviceIDs, 
                        readerDevicesArgs, 
                        views, 
                        divideFactor,
                        overSpeedCount,
                        true,
                        workerWithToken.CancellationToken,
                        new ReportProgress(workerWithToken.ReportProgress)))
            {
                // Each row receives the translated metre unit before it reaches the grid.
                row.StrM = StrM;
                // Invoke blocks until the UI thread has added the row and refreshed the grid, so
                // _pFields is only changed on the UI thread.
                Invoke(new Action(() =>
                {
                    _pFields.Add(row);
                    gcReport.RefreshDataSource();
                }));

                // A failure while rendering one row's report is swallowed, so the rest of the rows
                // are still processed and listed.
                try
                {
                    RenderReport(row, divideFactor);
                }
                catch
                {
                    // ignored
                }
            }

            // Проверяем на исключения, связанные с нехваткой памяти
            if (fields.CheckOutOfMemory())
                Invoke(new Action(ShowOutOfMemoryMessage));

            // Sets the bar to full at the end, after cancellation too; RunWorkerCompleted then
            // resets it to zero.
            workerWithToken.ReportProgress(100);
        }

        /// <summary> Обработчик изменения прогресса фонового процесса. </summary>
        /// <param name="sender"> Объект вызвавший событие </param>
        /// <param name="e"> Аргументы события. </param>
        private void outOfMemoryErrorBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Receives both the percentages from FieldsComputing and the final 100 sent by DoWork.
            SetProgress(e.ProgressPercentage);
        }

        /// <summary> Обработчик завершения фонового процесса. </summary>
        /// <param name="sender"> Объект вызвавший событие </param>
        /// <param name="e"> Аргументы события </param>
        private void outOfMemoryErrorBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Если есть рассчитанные поля, показываем первое на карте
            if (_pFields.Any())
                ViewField(0);

            // Once the first row, if there is one, has been handed to ViewField, the bar is zeroed
            // and the process button made available again.
            this.ResetProgress();

            SetProcessButtonEnabled(true);

            // The two collections around WaitForPendingFinalizers also reclaim objects whose
            // finalizers ran after the first pass, which frees memory held by the finished run.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        ///     Очищает контрол прогресса
        /// </summary>
        private void ResetProgress()
        {
            // Control.Invoke runs synchronously, so this can be called from the worker as well as
            // from the UI thread.
            pbProgress.Invoke(new Action(() => pbProgress.EditValue = 0));
        }

        /// <summary> Выводит в контрол ProgressBar уведомление об ошибке </summary>
        /// <param name="message"> Текст выводимой ошибки </param>
        private void SetError(string message)
        {
            // Passing null clears the error shown on the bar.
            Invoke(new Action(() => pbProgress.ErrorText = message));
        }

        /// <summary> Переключает доступность кнопок запуска и отмены расчета. </summary>
        /// <param name="enabled"> Доступность кнопки запуска </param>
        private void SetProcessButtonEnabled(bool enabled)
        {
            // lcCancel always gets the opposite state of lcProcess, so after any call exactly one
            // of the two is enabled.
            Invoke(new Action(() =>
            {
                lcProcess.Enabled = enabled;
                lcCancel.Enabled = !enabled;
            }));
        }

        private void ShowOutOfMemoryMessage()
        {
            // Reached through Invoke from DoWork, so the box opens on the UI thread, modal over
            // the panel.
            DevExpress.XtraEditors.XtraMessageBox.Show(this, OutOfMemory, this.Text);
        }

        #region обработчики событий таблицы GridControl
        /// <summary>
        /// Opens the double-clicked row's image on the maps.
        /// </summary>
        private void gvReport_DoubleClick(object sender, EventArgs e)
        {
            var view = (GridView)sender;

            // MousePosition is in screen coordinates and EventArgs carries no location, so the
            // point is converted for the hit test.
            var point = view.GridControl.PointToClient(Control.MousePosition);

            var info = view.CalcHitInfo(point);

            // Clicks on headers, the footer or empty space are ignored.
            if (!info.InRow && !info.InRowCell)
                return;

            ViewField(info.RowHandle);
        }

        private void gcReport_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            // Shows popupMenu1, which holds bbiSettings and the report submenu, at the click point
            // converted to screen coordinates.
            popupMenu1.ShowPopup(gcReport.PointToScreen(e.Location));
        }

        /// <summary>
        ///     Показывает на карте изображение поля из строки таблицы
        /// </summary>
        private void ViewField(int rowHandle)
        {
            // GetRow gives null for a handle without a data row, which the check below treats like
            // a row without an image.
            var field = gvReport.GetRow(rowHandle) as ProcessedField;

            // Rows without an image or a file name leave the current overlay as it is.
            if (field == null || field.FieldImage == null || string.IsNullOrWhiteSpace(field.FilesName))
                return;

            var invalidChars = Path.GetInvalidFileNameChars().ToArray();

            // A name that contains characters not allowed in file names is logged and never put
            // into a path.
            if (field.FilesName.Where(c => invalidChars.Contains(c)).ToArray().Any())
            {
                shellProvider.Logger.LogError("", field.FilesName);
                return;
            }

            // Every loaded module that implements ISignalModuleMap receives the overlay.
            var mapModules = shellProvider.GetModulesGuidArray(module => module is ISignalModuleMap);
            // Copied before the loop because the callback overwrites _ImageFileLastOpenedName in
            // the first module; with the copy, every map module deletes the same previous overlay.
            var lastOpenedName = _ImageFileLastOpenedName;

            foreach (Guid mapModule in mapModules)
            {
                shellProvider.ExecuteByAnotherProvider(
                     shell =>
                     {
                         var objectMap = (ISignalModuleMap) shell.module;

                         // The previous overlay's .xml is removed before the new one is added, so
                         // each map shows at most one field image from this panel.
                         if (!string.IsNullOrWhiteSpace(lastOpenedName))
                             objectMap.DeleteLocalMap(
                                (AGInterfaces.UI.IAutoGRAPHShell) shell,
                                Path.Combine(_ProgramDataDirectory, lastOpenedName + ".xml"));

                         objectMap.AddAndShowLocalMap(
                             (AGInterfaces.UI.IAutoGRAPHShell) shell,
                             Path.Combine(_ProgramDataDirectory, field.FilesName + ".xml"));

                         // Records the name for the next swap, for HideLastOpenedImage and for the
                         // saved settings.
                         _ImageFileLastOpenedName = field.FilesName;
                         return null;
                     },
                mapModule);
            }
        }

        /// <summary>
        ///     Убирает с карты последнее открытое изображение
        /// </summary>
        private void HideLastOpenedImage()
        {
            var mapModules = shellProvider.GetModulesGuidArray(module => module is ISignalModuleMap);

            foreach (Guid mapModule in mapModules)
                shellProvider.ExecuteByAnotherProvider(RemoveLastOpenedImage, mapModule);

            // The name is reset after every map has removed the image, so a second call does not try to delete it again.
            _ImageFileLastOpenedName = null;
        }

        /// <summary>
        /// Reads the field itself rather than a copy; this works for every module because
        /// HideLastOpenedImage resets the name only after all of them have run.
        /// </summary>
        private object RemoveLastOpenedImage(AGInterfaces.IAutoGRAPHShell shell)
        {
            var objectMap = (ISignalModuleMap) shell.module;

            // When nothing is open, this module has nothing to delete.
            if (string.IsNullOrWhiteSpace(_ImageFileLastOpenedName))
                return null;

            objectMap.DeleteLocalMap(
                (AGInterfaces.UI.IAutoGRAPHShell) shell,
                Path.Combine(_ProgramDataDirectory, _ImageFileLastOpenedName + ".xml"));

            return null;
        }

        /// <summary>
        /// Each export builds a new printing system and link and disposes both in finally, even
        /// when the export fails.
        /// </summary>
        private void PrintProcessor(Extension extension)
        {
            var printingSystem = new PrintingSystem();

            // Scales the grid so that it fits one page wide.
            printingSystem.Document.AutoFitToPagesWidth = 1;
            var link = new PrintableComponentLink(printingSystem) { Component = gcReport };

            // Обработчик создания верхнего колонтитула
            link.CreateMarginalHeaderArea += ReportLicCreateMarginalHeaderArea;

            // Обработчик создания нижнего колонтитула
            link.CreateMarginalFooterArea += ReportLicCreateMarginalFooterArea;
            // Page settings and the header and footer handlers must be in place before
            // CreateDocument builds the pages.
            ReportSettings(link);
            link.CreateDocument();

            try
            {
                // The file goes to the user's temp folder, stamped with the current time in
                // dd-MM-yy hh-mm-ss form, where hh is the 12-hour clock.
                var reportName = string.Format(@"{0}\FieldsProcessingPanelReport_{1:dd-MM-yy hh-mm-ss}",
                          Path.GetTempPath(), DateTime.Now);

                // Any export error is swallowed, so the user gets no message.
                link.Export(extension, reportName, this);
            }
            catch (Exception)
            {
                // ignored
            }
            finally
            {
                link.Dispose();
                printingSystem.Dispose();
            }
        }

        private static void ReportSettings(LinkBase link)
        {
            // Landscape A4; Margins takes left, right, top and bottom, so 70 and 40 leave room for
            // the header and footer next to the 5-pixel side margins.
            link.Landscape = true;
            link.Margins = new System.Drawing.Printing.Margins(5, 5, 70, 40);
            link.PaperKind = System.Drawing.Printing.PaperKind.A4;
        }
        #endregion

        #region Манипуляции с ресурсами

        /// <summary>
        ///     Удаляет временные файлы всех полей, кроме открытого на карте
        /// </summary>
        internal void DeleteTemporaryFiles()
        {
            // Entries with an empty name or with the name shown on the map are skipped; the files
            // of the shown image stay until lcProcess_Click removes them.
            foreach (var pField in _pFields)
            {
                if (string.IsNullOrWhiteSpace(pField.FilesName))
                    continue;

                if (pField.FilesName == _ImageFileLastOpenedName)
                    continue;

                DirectoryDataCleaning(pField.FilesName);
            }
        }

        /// <summary>
        ///     Удаляет временные файлы изображения 
        /// </summary>
        private void DirectoryDataCleaning(string filename)
        {
            // File.Delete does nothing for a missing file, and any other error is ignored, so
            // cleanup never interrupts a run.
            try
            {
                var path = Path.Combine(_ProgramDataDirectory, filename);
                File.Delete(path + ".xml");
                File.Delete(path + ".jpg");
            }
            catch (Exception)
            {
                // ignored
            }
        }
        #endregion

        #region Колонтитулы отчета

        /// <summary>
        /// Builds each page's header from the translated template and the current period bounds.
        /// </summary>
        private void ReportLicCreateMarginalHeaderArea(
            object sender,
            CreateAreaEventArgs e)
        {
            // Заголовок отчета таблицы 
            var reportHeader = string.Format("", StrReportHeader, (DateTime)PeriodFrom.EditValue, (DateTime)PeriodTo.EditValue);

            // Only a PrintableComponentLink receives the header; any other sender is ignored.
            var link = sender as PrintableComponentLink;

            if (link != null)
                link.SetMarginalHeaderArea(e, reportHeader, null);
        }

        /// <summary>
        ///     Создает нижний колонтитул страницы
        /// </summary>
        /// <param name="s"> Объект вызвавший событие </param>
        /// <param name="e"> Аргументы события </param>
        private void ReportLicCreateMarginalFooterArea(
            object                  s, 
            CreateAreaEventArgs     e)
        {
            // The footer joins the translated words around the {0} and {1} placeholders; with the
            // default strings it reads "Page {0} Of {1}".
            var link = s as PrintableComponentLink;

            if (link != null)
                link.SetMarginalFooterArea(
                     e,
                        (StrPage + " {0}" + " " + StrOf +" {1}"));
        }
        #endregion

        /// <summary>
        /// Builds a text block with a generator line, the aperture and file name, 30 POINT lines,
        /// ENDDATA and coordinate listings. bindingPoint must hold at least four entries, because
        /// indexes 0 to 3 are read without a check.
        /// </summary>
        private static string ReportProcessor(
            IList<BindingPoint> bindingPoint, 
            string aperture, 
            int distinctrowCount,
            int imageNumber, 
            string fileName)
        {
            const int maxPoint = 30;
            int row;
            string report = "GENERATOR = GDS2GERB V1.0 2010/07/30;" + Environment.NewLine;
            report = report + aperture + Environment.NewLine;
            report = report + fileName + Environment.NewLine;
            report = report + "" + Environment.NewLine;
            report = report + "" + Environment.NewLine;
            report = report + "" + Environment.NewLine;
            report = report + "" + Environment.NewLine;
            report = report + "" + Environment.NewLine;
            report = report + "" + Environment.NewLine;

            // Only rows 0 to 3 use binding points, numbered 1 to 4; rows 4 to 8 format POINT =
            // 1{0} and rows 9 to 29 POINT = 2{0} with row + 1, so row 4 writes POINT = 15 and row
            // 9 POINT = 210, both with the same fixed X and Y.
            for (row = 0; row < maxPoint; row++)
            {
                if (row < 4)
                {
                    // Latitude and longitude go through FormatCoordinate, while their type fields
                    // are written as they are.
                    report = report + string.Format("POINT = {0}; X = {1}; Y = {2}; LAT = {3}; LAT_TYPE = {4}; LON = {5}; LON_TYPE = {6};" + Environment.NewLine,
                        row + 1,
                        bindingPoint[row].X, bindingPoint[row].Y, 
                        FormatCoordinate(bindingPoint[row].Lat), bindingPoint[row].LatType, 
                        FormatCoordinate(bindingPoint[row].Lng), bindingPoint[row].LngType);
                }
                else if (row < 9)
                    report += string.Format("POINT = 1{0}; X = 2764561.4981406391412000000000; Y = 5200848.9730823468789500000000;" + Environment.NewLine, row + 1);
                else
                    report += string.Format("POINT = 2{0}; X = 2764561.4981406391412000000000; Y = 5200848.9730823468789500000000;" + Environment.NewLine, row + 1);
            }

            report = report + "ENDDATA;" + Environment.NewLine;
            report = report + "" + Environment.NewLine;
            report = report + "" + Environment.NewLine;
            report = report + "" + Environment.NewLine;
            report = report + "" + Environment.NewLine;
            report = report + "" + Environment.NewLine;

            for (var i = 0; i < 4; i++)
                report += string.Format("" + Environment.NewLine, i + 1, bindingPoint[i].X, bindingPoint[i].Y);

            // Longitude comes before latitude here, each rounded to six decimals and printed with
            // the invariant culture, so the decimal separator is a point.
            for (var i = 0; i < 4; i++)
            {
                report = report + string.Format("" + Environment.NewLine,
                    i + 1,
                    Math.Round(bindingPoint[i].Lng, 6).ToString(new CultureInfo("")),
                    Math.Round(bindingPoint[i].Lat, 6).ToString(new CultureInfo("")));
            }

            report = report + "" + Environment.NewLine;
            report = report + "" + Environment.NewLine;
            report += string.Format("" + Environment.NewLine, distinctrowCount, imageNumber);
            return report;
        }

        /// <summary>
        /// Converts decimal degrees into whole degrees plus decimal minutes.
        /// </summary>
        private static string FormatCoordinate(double coordinate)
        {
            // Дробная часть градусов, переведенная в минуты
            var value = Math.Abs(coordinate);
            // Works on the absolute value, so the minutes are never negative: 55.5 gives 60 × 55.5
            // − 60 × 55 = 30.
            var minutes = 60d * value - 60 * (int)value;

            // The cast truncates toward zero and the sign stays on the degrees: −55.5 gives −55,
            // with the same 30 minutes as above.
            var degrees = (int)coordinate;

            // "##.00" drops a leading zero, so 30 minutes prints as 30.00 and 0.5 as .50; 55.5
            // therefore becomes 55°30.00, and en-GB fixes the point as the separator.
            string report = degrees.ToString() + "°" + minutes.ToString("##.00", new CultureInfo("en-GB"));

            return report;
        }

        /// <summary>
        /// Assembles HTML-style text for one field: a heading with the creation time and the
        /// period, then for each device its serial, model, registration number, geofence time span
        /// and implements, then the field name, the areas and the over-speed count.
        /// </summary>
        private string BuildReport(ProcessedField field)
        {
            string report = String.Format("<p align=\"center\">{0}</p>" + "Дата создания отчета: {1}", StrReport, DateTime.Now);

            report = report + String.Format("<p><br />Устройства:</p>" + "{0}: {1}", StrPeriod, (DateTime)PeriodFrom.EditValue, (DateTime)PeriodTo.EditValue);
            report = report + Environment.NewLine;
            report = report + Environment.NewLine;

            foreach (var theDevice in field.DevicesImplements)
            {
                report = report + String.Format("<p><br />{0}: {1}", StrSerial, theDevice.DeviceSerialNo);

                report = report + Environment.NewLine;

                report = report + String.Format("<p>{0}: {1}</p>", StrModel, theDevice.DeviceName);

                report = report + Environment.NewLine;

                report = report + String.Format("<p>{0}: {1}</p>", StrRegNumber, theDevice.DeviceRegNumber);

                report = report + Environment.NewLine;

                report = report + String.Format("<p>{0}:</p>" + "{1} - {2}",
                    StrDuration,
                    theDevice.GeoFenceTime.startDateTime, 
                    theDevice.GeoFenceTime.endDateTime);

                report = report + Environment.NewLine;

                report = report + String.Format("<p>{0}:</p>", StrImplements);

                report = report + Environment.NewLine;

                // Each implement is written as name: id, followed by a line break tag.
                foreach (var count in theDevice.Implements)
                {
                    report = report + String.Format("{0}: {1}<br />", count.Name, count.Id);

                    report = report + Environment.NewLine;
                }

                report = report + Environment.NewLine;
            }

            report = report + String.Format("<p>{0}: {1}</p>", StrFieldName, field.GeofenceName);

            report = report + Environment.NewLine;

            // Areas are in square metres, and multiplying by 0.0001 gives hectares, for example
            // 25000 m² → 2.5 ha.
            report = report + String.Format("<p>{0}:</p>" + "{1} {2} ({3} {4})", 
                StrTotalSquare, 
                field.TotalSquare, StrSqM,
                (field.TotalSquare * 0.0001), StrHa);

            report = report + Environment.NewLine;

            // P2 prints the share of the total area as a percent with two decimals in the current
            // culture, for example 20000 of 25000 → 0.8 → 80.00 %.
            report = report + String.Format("<p>{0}:</p>" + "{1} {2} ({3} {4}) ({5:P2})", 
                StrCompleteSquare, 
                field.ComplSquare, StrSqM,
                (field.ComplSquare * 0.0001), StrHa, 
                (field.ComplSquare / field.TotalSquare));

            report = report + Environment.NewLine;

            report = report + String.Format("<p>{0}:</p>" + "{1} {2} ({3} {4}) ({5:P2})", 
                StrOverSquare, 
                field.OverSquare, StrSqM, 
                (field.OverSquare * 0.0001), StrHa,
                (field.OverSquare / field.TotalSquare));

            report = report + Environment.NewLine;

            report = report + String.Format("<p>{0}:</p>" + "{1} {2} ({3} {4}) ({5:P2})", 
                StrIncompleteSquare, 
                field.IncomplSquare, StrSqM, 
                (field.IncomplSquare * 0.0001), StrHa,
                (field.IncomplSquare / field.TotalSquare));

            report = report + Environment.NewLine;

            report = report + String.Format("<p>{0}: {1}</p>", StrOverCntrMax, field.OverCntrMax);

            return report;
        }
    }
}
