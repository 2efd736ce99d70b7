namespace RennoNo.UI.Module.Form
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using AGInterfaces;
    using ServerProtocol;
    using ServerProtocol.Structure;
    using ServerProtocol.Universal;
    using ServerProtocol.Universal.Requests;
    using RennoNo.Module.Settings;
    using RennoNo.UI.Controls;
    using Module.Loading;
    using Module.Loading.LoadingTask;

    /// <summary>
    /// <para>Форма настроек загрузки с устройств места хранения.</para>
    /// <para>Download settings form.</para>
    /// </summary>
    public partial class DownloadSettingsForm : XtraForm
    {
        private readonly IAutoGRAPHShell _autoGraphShell;
        private readonly FileLoadingTaskNameFormats _fileLoadingTaskNameFormats;

        private readonly IServer _server;
        private readonly IUserCredentials _userCredentials;

        private readonly List<DeviceFileList> _devices;
        private readonly IFileProvider _fileProvider;
        private readonly ILoadedFileHandler _loadedFileHandler;
        private readonly IDirectoryLocker _directoryLocker;
        private readonly IPhotoProvider _photoProvider;
        private readonly IPhotoDirectoryLocker _photoDirectoryLocker;
        private readonly IProxyDataLoaderCreator _proxyDataLoaderCreator;

        private IContainer components = null;
        private ListBoxControl lbcDevices;
        private SimpleButton bttnDownload;
        private RadioGroup rgLoadingMode;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem ltciDevList;
        private DevExpress.XtraLayout.LayoutControlItem lblciLoadingMode;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem ltciDwnldBtn;
        private SimpleButton simpleButton1;
        private DevExpress.XtraLayout.LayoutControlItem ltciCancelBtn;
        private DateTimeIntervalSelector dtiSelector;
        private DevExpress.XtraLayout.LayoutControlItem ltciDTIS;
        private CheckEdit checkDownloadPhotoEdit;
        private DevExpress.XtraLayout.LayoutControlItem ltciDownloadPhoto;

        /// <summary>
        /// <para>Фоновая задача загрузки.</para>
        /// <para>Background loading'task.</para>
        /// </summary>
        public IFileLoadingTask LoadingTask { get; private set; }

        #region Элементы предустановленных интервалов времени

        /// <summary>
        /// <para>Предустановленный интервал времени пользователя.</para>
        /// <para>User-defined preset.</para>
        /// </summary>
        [Translatable]
        public string str_UserDefinedPreset = "User-defined";
        /// <summary>
        /// <para>Предустановленный интервал времени для текущей недели.</para>
        /// <para>Preset for current week.</para>
        /// </summary>
        [Translatable]
        public string str_CurrentWeek = "Current week";
        /// <summary>
        /// <para>Предустановленный интервал времени для текущего месяца.</para>
        /// <para>Preset for current month.</para>
        /// </summary>
        [Translatable]
        public string str_CurrentMonth = "Current month";
        /// <summary>
        /// <para>Предустановленный интервал времени для текущего года.</para>
        /// <para>Preset for current year.</para>
        /// </summary>
        [Translatable]
        public string str_CurrentYear = "Current year";
        /// <summary>
        /// <para>Предустановленный интервал времени для прошлой недели.</para>
        /// <para>Preset for last week.</para>
        /// </summary>
        [Translatable]
        public string str_LastWeek = "Last week";
        /// <summary>
        /// <para>Предустановленный интервал времени для прошлого месяца.
        /// </summary>
        /// <para>Preset for last month.</para>
        [Translatable]
        public string str_LastMonth = "Last month";
        /// <summary>
        /// <para>Предустановленный интервал времени для прошлого года.
        /// </summary>
        /// <para>Preset for last year.</para>
        [Translatable]
        public string str_LastYear = "Last year";
        /// <summary>
        /// <para>Предустановленный интервал времени для предыдущей недели.</para>
        /// <para>Preset for previous week.</para>
        /// </summary>
        [Translatable]
        public string str_PreviousWeek = "Previous week";
        /// <summary>
        /// <para>Предустановленный интервал времени для предыдущего месяца.</para>
        /// <para>Preset for previous month.</para>
        /// </summary>
        [Translatable]
        public string str_PreviousMonth = "Previous month";
        /// <summary>
        /// <para>Предустановленный интервал времени для предыдущего года.</para>
        /// <para>Preset for previous year.</para>
        /// </summary>
        [Translatable]
        public string str_PreviousYear = "Previous year";

        #endregion

        #region Элементы обработки предустановленной загрузки панели переключения одна/покадровая загрузки

        /// <summary>
        /// <para>Элемент предустановленной загрузки панели переключения одна/покадровая загрузки (загрузка заголовков файлов).</para>
        /// <para>Panel item for preset of switching between one-/chunks-receiving mode of data reception (loading of file headers).</para>
        /// </summary>
        [Translatable]
        public string str_DeltaLoading = "Delta-load";
        /// <summary>
        /// <para>Элемент предустановленной загрузки панели переключения одна/покадровая загрузки (полная загрузка).</para>
        /// <para>Panel item for preset of switching between one-/chunks-receiving mode of data reception (full loading).</para>
        /// </summary>
        [Translatable]
        public string str_FullLoading = "Full-load";

        #endregion

        /// <summary>
        /// <para>Конструктор формы для дизайнера.</para>
        /// <para>Form constructor for the designer.</para>
        /// </summary>
        public DownloadSettingsForm()
        {
            // This constructor leaves every service field null, which is why InitializePresets
            // tolerates a missing shell. The load, closing and download handlers read the shell
            // directly, so it suits only the designer.
            InitializeComponent();
        }

        /// <summary>
        /// <para>Конструктор формы.</para>
        /// <para>Form constructor.</para>
        /// </summary>
        internal DownloadSettingsForm(IAutoGRAPHShell autoGraphShell, FileLoadingTaskNameFormats fileLoadingTaskNameFormats,
            IServer server, IUserCredentials userCredentials, IEnumerable<DeviceFileList> devices,
            IFileProvider fileProvider, ILoadedFileHandler loadedFileHandler, IDirectoryLocker directoryLocker,
            IPhotoProvider photoProvider, IPhotoDirectoryLocker photoDirectoryLocker, IProxyDataLoaderCreator proxyDataLoaderCreator)
        {
            if (autoGraphShell == null)
                throw new ArgumentNullException("autoGraphShell");
            if (fileLoadingTaskNameFormats == null)
                throw new ArgumentNullException("fileLoadingTaskNameFormats");
            if (server == null)
                throw new ArgumentNullException("server");
            if (devices == null)
                throw new ArgumentNullException("devices");
            if (fileProvider == null)
                throw new ArgumentNullException("fileProvider");
            if (loadedFileHandler == null)
                throw new ArgumentNullException("loadedFileHandler");
            if (directoryLocker == null)
                throw new ArgumentNullException("directoryLocker");
            if (photoProvider == null)
                throw new ArgumentNullException("photoProvider");
            if (photoDirectoryLocker == null)
                throw new ArgumentNullException("photoDirectoryLocker");
            if (proxyDataLoaderCreator == null)
                throw new ArgumentNullException("proxyDataLoaderCreator");

            this._autoGraphShell = autoGraphShell;
            this._fileLoadingTaskNameFormats = fileLoadingTaskNameFormats;
            this._server = server;
            this._userCredentials = userCredentials;
            // The sequence is copied to a list once here, so the emptiness check, the list box
            // binding and every later task build all read the same fixed set of devices, and a
            // lazy sequence is never enumerated twice.
            this._devices = devices.ToList();
            this._fileProvider = fileProvider;
            this._loadedFileHandler = loadedFileHandler;
            this._directoryLocker = directoryLocker;
            this._photoProvider = photoProvider;
            this._photoDirectoryLocker = photoDirectoryLocker;
            this._proxyDataLoaderCreator = proxyDataLoaderCreator;

            // Runs after the fields are set but before any control exists, so a dialog with no
            // devices is never built and a caller must always pass at least one device.
            if (!this._devices.Any())
                throw new ArgumentException("No devices", "devices");

            // The controls are created here, so this call must come before InitializeDeviceList,
            // which binds lbcDevices.
            InitializeComponent();

            this.InitializeDeviceList();
        }

        /// <summary>
        /// <para>Инициализация предустановленных интервалов времени.</para>
        /// <para>Initialization of pre-defined date-time intervals.</para>
        /// </summary>
        private void InitializePresets()
        {
            // Without a shell or a language, the week presets fall back to "en" so that a first
            // day of the week is always available.
            var currentCulture = this._autoGraphShell != null ? this._autoGraphShell.TwoLetterLang : null;
            if (currentCulture == null)
                currentCulture = "en";
            // Only the current and previous week presets take this value, so only they follow the
            // culture's week start, for example Monday or Sunday.
            var firstDayOfWeek = WeekDateTimeIntervalPresetBase.GetCultureInfo(currentCulture).DateTimeFormat.FirstDayOfWeek;

            // The order of these calls fixes each preset's index, and that index is what the
            // settings save and restore. Reordering or inserting presets changes which preset a
            // stored index selects.
            this.dtiSelector.AddPreset(this.str_UserDefinedPreset, new UserDefinedDateTimeIntervalPreset());
            this.dtiSelector.AddPreset(this.str_CurrentWeek, new CurrWeekDateTimeIntervalPreset(firstDayOfWeek));
            this.dtiSelector.AddPreset(this.str_CurrentMonth, new CurrMonthDateTimeIntervalPreset());
            this.dtiSelector.AddPreset(this.str_CurrentYear, new CurrYearDateTimeIntervalPreset());
            this.dtiSelector.AddPreset(this.str_LastWeek, new LastWeekDateTimeIntervalPreset());
            this.dtiSelector.AddPreset(this.str_LastMonth, new LastMonthDateTimeIntervalPreset());
            this.dtiSelector.AddPreset(this.str_LastYear, new LastYearDateTimeIntervalPreset());
            this.dtiSelector.AddPreset(this.str_PreviousWeek, new PrevWeekDateTimeIntervalPreset(firstDayOfWeek));
            this.dtiSelector.AddPreset(this.str_PreviousMonth, new PrevMonthDateTimeIntervalPreset());
            this.dtiSelector.AddPreset(this.str_PreviousYear, new PrevYearDateTimeIntervalPreset());
        }

        /// <summary>
        /// <para>Инициализация элементов предустановленной загрузки панели переключения одна/покадровая загрузки.</para>
        /// <para>Initialization panel items for preset of switching between one-/chunks-receiving mode of data reception.</para>
        /// </summary>
        private void InitializeLoadingModePanel()
        {
            this.rgLoadingMode.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new RadioGroupItem(LoadingMode.Delta, this.str_DeltaLoading),
                new RadioGroupItem(LoadingMode.Full, this.str_FullLoading)
            });
            // Delta is preselected, so the cast in OnDownloadButtonClick always finds a
            // LoadingMode even if the user never touches the group.
            this.rgLoadingMode.EditValue = LoadingMode.Delta;
        }

        /// <summary>
        /// <para>Инициализация списка выбора устройств.</para>
        /// <para>Initialization of the devices register.</para>
        /// </summary>
        private void InitializeDeviceList()
        {
            this.lbcDevices.DataSource = this._devices;
        }

        /// <summary>
        /// <para>Обработчик события - при загрузке формы.</para>
        /// <para>Handling of the event - when the form is loaded.</para>
        /// </summary>
        private void OnDownloadSettingFormLoad(object sender, EventArgs e)
        {
            // Presets must be added before the saved CurrentPresetIndex is restored below, or the
            // restored index would point into an empty preset list. The mode panel is filled here
            // too, so EditValue is already set when the download button reads it.
            this.InitializePresets();
            this.InitializeLoadingModePanel();

            var mySettings = AutoGraphSettingsExtensions.FirstSettingOfType<ViewSettings>(this._autoGraphShell.
                GetMySettings(SettingsType.Controls, ElementType._Empty, Guid.Empty, InheritType.WithExtraction));
            var dlSett = mySettings != null ? mySettings.DownloadSettingsFormSettings : null;

            // With no stored settings, the designer defaults stay in place: 2000-01-01 to
            // 2010-12-31 with no preset selected.
            if (dlSett == null)
                return;

            this.Size = dlSett.WindowSize;
            this.dtiSelector.DateTimeFrom = dlSett.SelectedStartDateTime;
            this.dtiSelector.DateTimeTo = dlSett.SelectedEndDateTime;
            this.dtiSelector.CurrentPresetIndex = dlSett.SelectedPresetIndex;
            this.checkDownloadPhotoEdit.Checked = dlSett.DownloadPhoto;
        }

        /// <summary>
        /// <para>Обработчик события - при закрытии формы.</para>
        /// <para>Handling of the event - when the form is closed.</para>
        /// </summary>
        private void OnDownloadSettingFormClosing(object sender, FormClosingEventArgs e)
        {
            var viewSettings = AutoGraphSettingsExtensions.FirstSettingOfType<ViewSettings>(this._autoGraphShell.
                GetMySettings(SettingsType.Controls, ElementType._Empty, Guid.Empty, InheritType.WithExtraction));
            var dlSett = viewSettings == null ? null : viewSettings.DownloadSettingsFormSettings;

            if (dlSett == null)
                return;

            // This runs on every close, including Cancel and the close after Download. It writes
            // into the settings object the shell returned, so the next opening shows the last
            // window size, range, preset and photo choice.
            dlSett.WindowSize = this.Size;
            dlSett.SelectedStartDateTime = this.dtiSelector.DateTimeFrom;
            dlSett.SelectedPresetIndex = this.dtiSelector.CurrentPresetIndex;
            dlSett.SelectedEndDateTime = this.dtiSelector.DateTimeTo;
            dlSett.DownloadPhoto = this.checkDownloadPhotoEdit.Checked;
        }

        /// <summary>
        /// <para>Обработчик события - клик по кнопке загрузки файлов.</para>
        /// <para>Handling of the event - Click on the file loading'button.</para>
        /// </summary>
        private void OnDownloadButtonClick(object sender, EventArgs e)
        {
            // LoadingTask is assigned only here. When the dialog is cancelled or closed any other
            // way, it stays null and the caller gets no task.
            this.LoadingTask = this.CreateFileLoadingTask(this.dtiSelector.DateTimeFrom, this.dtiSelector.DateTimeTo, (LoadingMode)this.rgLoadingMode.EditValue);
            this.Close();
        }

        /// <summary>
        /// <para>Создать задачу загрузки файлов.</para>
        /// <para>Create a new file loading task.</para>
        /// </summary>
        /// <param name="startDateTime">
        /// <para>Дата-время начала интервала времени.</para>
        /// <para>Start date-time of the period.</para>
        /// </param>
        /// <param name="endDateTime">
        /// <para>Дата-время окончания интервала времени.</para>
        /// <para>End date-time of the period.</para>
        /// </param>
        /// <param name="loadingMode">
        /// <para>Режим загрузки.</para>
        /// <para>Loading mode.</para>
        /// </param>
        /// <returns>
        /// <para>Задача загрузки.</para>
        /// <para>File loading task.</para>
        /// </returns>
        private IFileLoadingTask CreateFileLoadingTask(DateTime startDateTime, DateTime endDateTime, LoadingMode loadingMode)
        {
            var dataLoader = this._proxyDataLoaderCreator.Create(this._server, this._userCredentials, ProxyTarget.DataLoader);
            // The request list is built once and materialized, so the log, route and library tasks
            // all share one copy instead of each asking the data loader again.
            var filesRequestsForPeriods = dataLoader.
                GetFilesRequestsForPeriods(this._devices.Select(device => device.DeviceRecord), startDateTime, endDateTime).
                ToList();

            var dss = AutoGraphSettingsExtensions.FirstSettingOfType<ModIndSettings>(this._autoGraphShell.
                GetMySettings(SettingsType.Devices, ElementType._Empty, Guid.Empty, InheritType.WithExtraction));
            // The same thread limit and block size apply to every task built below, including the
            // photo chunks.
            var maxLoadingThreadCount = dss.MaxLoadingThreadCount;
            var minBlockSize = dss.MinDeviceBlockSize;

            // Задача загрузки файлов указанного типа за период.
            // Task of loading files of the given type for the period.
            IFileLoadingTask CreateRequestDownloadingTask(RequestFileType requestFileType)
            {
                return this.CreateDownloadingTask(loadingMode, requestFileType, dataLoader, filesRequestsForPeriods,
                    maxLoadingThreadCount, minBlockSize);
            }

            #region Задачи загрузки для загрузки файлов

            // These three tasks are always created, whatever the photo checkbox says. A photo task
            // can only be added after them.
            var downloadingTasks = new List<IFileLoadingTask>
        {
          //Задача загрузки временных файлов журнала сообщений.
          //Task of loading temporary log message'files.
          CreateRequestDownloadingTask(RequestFileType.TemporaryLogMessageFile),
          //Задача загрузки временных журнального файла маршрута.
          //Task of loading a temporary log file route.
          CreateRequestDownloadingTask(RequestFileType.TemporaryLogRouteFile),
          //Задача загрузки библиотечных файлов устройства.
          //Task of loading library files device.
          CreateRequestDownloadingTask(RequestFileType.LibraryFile)
        };
            // Photos are requested only when the user asks for them and the server-side loader
            // reports support. Otherwise the photo list is never computed.
            if (this.checkDownloadPhotoEdit.Checked
              && dataLoader.SupportPhotoLoading)
            {
                // This list covers every device in the shell that allows photos from the server,
                // not just the devices in this dialog.
                var serialNumbers = this.GetPhotoSerialNumbers();
                if (serialNumbers.Any())
                {
                    // Intersecting with the dialog's devices keeps photo loading to the selected
                    // devices, in their list order. For example, permitted {5, 7, 9} with selected
                    // {7, 8} gives {7}.
                    var photoSerialNumbers = this._devices.
                        Where(device => serialNumbers.Contains(device.SerialNumber)).
                        Select(device => device.SerialNumber).ToArray();
                    // If none of the selected devices may load photos, no photo task is added, so
                    // the pool never gets an empty photo task.
                    if (photoSerialNumbers.Any())
                        downloadingTasks.Add(this.CreateDownloadingTask(loadingMode,
                            dataLoader.GetPhotoLoader(), photoSerialNumbers,
                            startDateTime, endDateTime, maxLoadingThreadCount, minBlockSize));
                }
            }

            #endregion

            // All tasks run under one pool. Its name is formatted with the device count as {0} and
            // the period start and end as {1} and {2}.
            return new FileLoadingTaskPool(10, downloadingTasks) { Name = string.Format(this._fileLoadingTaskNameFormats.str_LoadingForPeriodTaskName, this._devices.Count, startDateTime, endDateTime) };
        }

        /// <summary>
        /// <para>Конвертировать Device в кортеж (SerialNumber, GUID).</para>
        /// <para>Convert Device in tuple (SerialNumber, GUID).</para>
        /// </summary>
        /// <param name="groupOrElementInfo">
        /// <para>Device.</para>
        /// </param>
        /// <returns>
        /// <para>Кортеж (SerialNumber, GUID).</para>
        /// <para>Tuple (SerialNumber, GUID).</para>
        /// </returns>
        private Tuple<int, Guid> ConvertDeviceToSerialsAndGuidTuple(GroupOrElementInfo groupOrElementInfo)
        {
            // Devices without a serial number become null here. They are dropped by
            // CheckPhotoAddingPermission before Item1 is read.
            var serialN = this._autoGraphShell.GetSerialNumber(groupOrElementInfo.GUID);
            if (!serialN.HasValue)
                return null;

            return new Tuple<int, Guid>(serialN.Value, groupOrElementInfo.GUID);
        }
        /// <summary>
        /// <para>Допустимо ли добавление/обновление фотографий для указанного в кортеже
        /// зарегистрированного устройства?</para>
        /// <para>Is it permissible to add/update photos for 
        /// the specified in the tuple, registered device?</para>
        /// </summary>
        /// <param name="serialsAndGuidDevice">
        /// <para>Кортеж зарегистрированного устройства (SerialNumber, GUID).</para>
        /// <para>A tuple of registered device (SerialNumber, GUID).</para>
        /// </param>
        /// <returns>
        /// <para>Признак, допустимо ли добавление/обновление фотографий. True - является допустимым.</para>
        /// <para>A sign of whether adding/updating photos is permissible. True - it is permissible.</para>
        /// </returns>
        private bool CheckPhotoAddingPermission(Tuple<int, Guid> serialsAndGuidDevice)
        {
            // A null tuple stands for a device without a serial number and is always rejected,
            // which keeps the following Select from reading a null tuple.
            if (serialsAndGuidDevice == null)
                return false;

            // The setting is read per device GUID, with inheritance, so each device can allow or
            // block server photos on its own.
            var genSett = AutoGraphSettingsExtensions.FirstSettingOfType<AdditionalLoadingDevSettings>(this._autoGraphShell.
                GetMySettings(SettingsType.General, ElementType.Device, serialsAndGuidDevice.Item2, InheritType.WithExtraction));

            return genSett != null && genSett.PhotoFromServer;
        }

        /// <summary>
        /// <para>Проверка типа GroupNodeType на Device.</para>
        /// <para>Check GroupNodeType for Device.</para>
        /// </summary>
        /// <param name="groupOrElementInfo">
        /// <para>Группа или элемент.</para>
        /// <para>Group or element.</para>
        /// </param>
        /// <returns>
        /// <para>Результат проверки присваивания типа GroupNodeType на Device.</para>
        /// <para>The result of checking assignment type GroupNodeType on Device.</para>
        /// </returns>
        private static bool GrNotOrElementInfoCheck(GroupOrElementInfo groupOrElementInfo)
        {
            return groupOrElementInfo.Type == GroupNodeType.Device;
        }

        /// <summary>
        /// <para>Вернуть серийные номера устройств, для которых необходимо выполнить загрузку фотографий.</para>
        /// <para>Get serial numbers of the devices on which photo loading needs to be performed.</para>
        /// </summary>
        /// <returns>
        /// <para>Серийные номера устройств, для которых необходимо выполнить загрузку фотографий.</para>
        /// <para>Serial numbers of the devices on which photo loading needs to be performed.</para>
        /// </returns>
        private int[] GetPhotoSerialNumbers()
        {
            // An empty array rather than null lets callers call Any() without a null check.
            if (this._autoGraphShell == null)
                return new int[0];

            // The call passes Guid.Empty and true. Only nodes of type Device are kept below, so
            // group nodes in the result are harmless.
            var hostGroupInfo = this._autoGraphShell.GetElementNodes(ElementType.Device, Guid.Empty, true);

            // This pipeline is lazy. Filtering by node type, resolving the serial number and
            // checking the permission all run only when ToArray enumerates it.
            var requestedSerialNumbers = hostGroupInfo == null ? null :
                hostGroupInfo.Where(DownloadSettingsForm.GrNotOrElementInfoCheck).
                    Select(this.ConvertDeviceToSerialsAndGuidTuple).
                        Where(this.CheckPhotoAddingPermission).Select(serialsAndGuidDevice => serialsAndGuidDevice.Item1);

            // A null node list from the shell yields an empty array, the same result as having no
            // permitted devices.
            return requestedSerialNumbers == null ? new int[0] : requestedSerialNumbers.ToArray();
        }

        /// <summary>
        /// <para>Освобождение ресурсов формы.</para>
        /// <para>Releases the form resources.</para>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The form disposes only the components container here. The base form disposes its
            // child controls.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// <para>Инициализация компонентов формы.</para>
        /// <para>Initialization of the form components.</para>
        /// </summary>
        private void InitializeComponent()
        {
            this.lbcDevices = new ListBoxControl();
            this.bttnDownload = new SimpleButton();
            this.rgLoadingMode = new RadioGroup();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButton1 = new SimpleButton();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ltciDevList = new DevExpress.XtraLayout.LayoutControlItem();
            this.lblciLoadingMode = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ltciCancelBtn = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ltciDwnldBtn = new DevExpress.XtraLayout.LayoutControlItem();
            this.dtiSelector = new DateTimeIntervalSelector();
            this.ltciDTIS = new DevExpress.XtraLayout.LayoutControlItem();
            this.checkDownloadPhotoEdit = new DevExpress.XtraEditors.CheckEdit();
            this.ltciDownloadPhoto = new DevExpress.XtraLayout.LayoutControlItem();
            ((ISupportInitialize)(this.lbcDevices)).BeginInit();
            ((ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((ISupportInitialize)(this.rgLoadingMode.Properties)).BeginInit();
            ((ISupportInitialize)(this.Root)).BeginInit();
            ((ISupportInitialize)(this.ltciCancelBtn)).BeginInit();
            ((ISupportInitialize)(this.ltciDwnldBtn)).BeginInit();
            ((ISupportInitialize)(this.ltciDevList)).BeginInit();
            ((ISupportInitialize)(this.lblciLoadingMode)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((ISupportInitialize)(this.checkDownloadPhotoEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.ltciDownloadPhoto)).BeginInit();
            ((ISupportInitialize)(this.ltciDTIS)).BeginInit();
            ((ISupportInitialize)(this.dtiSelector.PropertiesDate.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize)(this.dtiSelector.PropertiesDate)).BeginInit();
            ((ISupportInitialize)(this.dtiSelector.PropertiesTime)).BeginInit();
            this.SuspendLayout();
            // 
            // lbcDevices
            // 
            this.lbcDevices.Cursor = Cursors.Default;
            this.lbcDevices.DisplayMember = "UniqueName";
            this.lbcDevices.Location = new Point(2, 18);
            this.lbcDevices.MaximumSize = new Size(215, 0);
            this.lbcDevices.MinimumSize = new Size(100, 0);
            this.lbcDevices.Name = "lbcDevices";
            this.lbcDevices.Size = new Size(124, 206);
            this.lbcDevices.StyleController = this.layoutControl1;
            this.lbcDevices.TabIndex = 0;
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.checkDownloadPhotoEdit);
            this.layoutControl1.Controls.Add(this.dtiSelector);
            this.layoutControl1.Controls.Add(this.simpleButton1);
            this.layoutControl1.Controls.Add(this.bttnDownload);
            this.layoutControl1.Controls.Add(this.rgLoadingMode);
            this.layoutControl1.Controls.Add(this.lbcDevices);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new Point(5, 5);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(-1048, 217, 635, 350);
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new Size(312, 226);
            this.layoutControl1.TabIndex = 8;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // simpleButton1
            // 
            this.simpleButton1.AutoWidthInLayoutControl = true;
            this.simpleButton1.DialogResult = DialogResult.Cancel;
            this.simpleButton1.Location = new Point(269, 202);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new Size(41, 22);
            this.simpleButton1.StyleController = this.layoutControl1;
            this.simpleButton1.TabIndex = 9;
            this.simpleButton1.Text = @"Cancel";
            // 
            // bttnDownload
            // 
            this.bttnDownload.AutoWidthInLayoutControl = true;
            this.bttnDownload.Location = new Point(195, 202);
            this.bttnDownload.Name = "bttnDownload";
            this.bttnDownload.Size = new Size(70, 22);
            this.bttnDownload.StyleController = this.layoutControl1;
            this.bttnDownload.TabIndex = 5;
            this.bttnDownload.Text = @"Download";
            this.bttnDownload.Click += new EventHandler(this.OnDownloadButtonClick);
            // 
            // rgLoadingMode
            // 
            this.rgLoadingMode.AutoSizeInLayoutControl = true;
            this.rgLoadingMode.Location = new Point(130, 118);
            this.rgLoadingMode.Name = "rgLoadingMode";
            this.rgLoadingMode.Properties.Appearance.BackColor = Color.Transparent;
            this.rgLoadingMode.Properties.Appearance.Options.UseBackColor = true;
            this.rgLoadingMode.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgLoadingMode.Size = new Size(180, 8);
            this.rgLoadingMode.StyleController = this.layoutControl1;
            this.rgLoadingMode.TabIndex = 7;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.ltciDTIS, this.ltciDwnldBtn, this.ltciDevList, this.emptySpaceItem2, this.ltciCancelBtn, this.lblciLoadingMode, this.emptySpaceItem1, this.ltciDownloadPhoto });
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new Size(312, 226);
            this.Root.TextVisible = false;
            // 
            // ltciDevList
            // 
            this.ltciDevList.Control = this.lbcDevices;
            this.ltciDevList.Location = new Point(0, 0);
            this.ltciDevList.Name = "ltciDevList";
            this.ltciDevList.Size = new Size(128, 226);
            this.ltciDevList.Text = @"Devices";
            this.ltciDevList.TextLocation = DevExpress.Utils.Locations.Top;
            this.ltciDevList.TextSize = new Size(84, 13);
            // 
            // lblciLoadingMode
            // 
            this.lblciLoadingMode.Control = this.rgLoadingMode;
            this.lblciLoadingMode.Location = new Point(128, 100);
            this.lblciLoadingMode.Name = "lblciLoadingMode";
            this.lblciLoadingMode.Size = new Size(184, 30);
            this.lblciLoadingMode.Text = @"Loading mode";
            this.lblciLoadingMode.TextLocation = DevExpress.Utils.Locations.Top;
            this.lblciLoadingMode.TextSize = new Size(84, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new Point(128, 153);
            this.emptySpaceItem1.MinSize = new Size(1, 1);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(184, 47);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // ltciCancelBtn
            // 
            this.ltciCancelBtn.Control = this.simpleButton1;
            this.ltciCancelBtn.Location = new Point(267, 200);
            this.ltciCancelBtn.Name = "ltciCancelBtn";
            this.ltciCancelBtn.Size = new Size(45, 26);
            this.ltciCancelBtn.Text = @"ltciCancelBtn";
            this.ltciCancelBtn.TextSize = new Size(0, 0);
            this.ltciCancelBtn.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new Point(128, 200);
            this.emptySpaceItem2.MinSize = new Size(1, 1);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem2.Size = new Size(65, 26);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new Size(0, 0);
            // 
            // ltciDwnldBtn
            // 
            this.ltciDwnldBtn.Control = this.bttnDownload;
            this.ltciDwnldBtn.Location = new Point(193, 200);
            this.ltciDwnldBtn.Name = "ltciDwnldBtn";
            this.ltciDwnldBtn.Size = new Size(74, 26);
            this.ltciDwnldBtn.Text = @"ltciDwnldBtn";
            this.ltciDwnldBtn.TextSize = new Size(0, 0);
            this.ltciDwnldBtn.TextVisible = false;
            // 
            // dtiSelector
            // 
            this.dtiSelector.CurrentPresetIndex = -1;
            this.dtiSelector.Location = new Point(130, 2);
            this.dtiSelector.Name = "dtiSelector";
            this.dtiSelector.DateTimeFrom = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtiSelector.DateTimeKind = DateTimeKind.Utc;
            this.dtiSelector.DateTimeTo = new DateTime(2010, 12, 31, 23, 59, 59, 998);
            this.dtiSelector.ExcludePeriodEnd = false;
            this.dtiSelector.GroupTextVisible = true;
            this.dtiSelector.PropertiesDate.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dtiSelector.PropertiesDate.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dtiSelector.PropertiesTime.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dtiSelector.Size = new Size(180, 96);
            this.dtiSelector.PresetSelectorEnabled = true;
            this.dtiSelector.PresetSelectorVisible = true;
            this.dtiSelector.TabIndex = 10;
            this.dtiSelector.WithTime = false;
            // 
            // ltciDTIS
            // 
            this.ltciDTIS.Control = this.dtiSelector;
            this.ltciDTIS.Location = new Point(128, 0);
            this.ltciDTIS.Name = "ltciDTIS";
            this.ltciDTIS.Size = new Size(184, 100);
            this.ltciDTIS.Text = "ltciDTIS";
            this.ltciDTIS.TextSize = new Size(0, 0);
            this.ltciDTIS.TextVisible = false;
            // 
            // checkDownloadPhotoEdit
            // 
            this.checkDownloadPhotoEdit.Location = new Point(130, 132);
            this.checkDownloadPhotoEdit.Name = "checkDownloadPhotoEdit";
            this.checkDownloadPhotoEdit.Properties.Caption = "Download photo";
            this.checkDownloadPhotoEdit.Size = new Size(180, 19);
            this.checkDownloadPhotoEdit.StyleController = this.layoutControl1;
            this.checkDownloadPhotoEdit.TabIndex = 11;
            // 
            // ltciDownloadPhoto
            // 
            this.ltciDownloadPhoto.Control = this.checkDownloadPhotoEdit;
            this.ltciDownloadPhoto.Location = new Point(128, 130);
            this.ltciDownloadPhoto.Name = "ltciDownloadPhoto";
            this.ltciDownloadPhoto.Size = new Size(184, 23);
            this.ltciDownloadPhoto.Text = @"Download photo check";
            this.ltciDownloadPhoto.TextSize = new Size(0, 0);
            this.ltciDownloadPhoto.TextVisible = false;
            // 
            // DownloadSettingsForm
            // 
            this.AcceptButton = this.bttnDownload;
            this.Appearance.ForeColor = Color.Transparent;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.simpleButton1;
            this.ClientSize = new Size(322, 236);
            this.Controls.Add(this.layoutControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(338, 275);
            this.Name = "DownloadSettingsForm";
            this.Padding = new Padding(5);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Download";
            this.FormClosing += new FormClosingEventHandler(this.OnDownloadSettingFormClosing);
            this.Load += new EventHandler(this.OnDownloadSettingFormLoad);
            ((ISupportInitialize)(this.lbcDevices)).EndInit();
            ((ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.rgLoadingMode.Properties)).EndInit();
            ((ISupportInitialize)(this.Root)).EndInit();
            ((ISupportInitialize)(this.ltciCancelBtn)).EndInit();
            ((ISupportInitialize)(this.ltciDwnldBtn)).EndInit();
            ((ISupportInitialize)(this.ltciDevList)).EndInit();
            ((ISupportInitialize)(this.lblciLoadingMode)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((ISupportInitialize)(this.checkDownloadPhotoEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.ltciDownloadPhoto)).EndInit();
            ((ISupportInitialize)(this.ltciDTIS)).EndInit();
            ((ISupportInitialize)(this.dtiSelector.PropertiesDate.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize)(this.dtiSelector.PropertiesDate)).EndInit();
            ((ISupportInitialize)(this.dtiSelector.PropertiesTime)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// <para>Создать задачу загрузки файлов.</para>
        /// <para>Create a new file loading task.</para>
        /// </summary>
        /// <param name="loadingMode">
        /// <para>Режим загрузки.</para>
        /// <para>Loading mode.</para>
        /// </param>
        /// <param name="dataLoader">
        /// <para>Реализующий взаимодействие с устройствами со стороны сервера.</para>
        /// <para>Realizing interaction with devices on the server side.</para>
        /// </param>
        /// <param name="serialNumbers">
        /// <para>Серийные номера устройств, для которых необходимо выполнить загрузку фотографий.</para>
        /// <para>Serial numbers of the devices on which photo loading needs to be performed.</para>
        /// </param>
        /// <param name="startDateTime">
        /// <para>Дата-время начала интервала времени.</para>
        /// <para>Start date-time of the period.</para>
        /// </param>
        /// <param name="endDateTime">
        /// <para>Дата-время окончания интервала времени.</para>
        /// <para>End date-time of the period.</para>
        /// </param>
        /// <param name="maxLoadingThreadCount">
        /// <para>Максимальное количество потоков загрузки.</para>
        /// <para>Maximum number of loading threads.</para>
        /// </param>
        /// <param name="stepValue">
        /// <para>Минимальный размер блока устройств.</para>
        /// <para>Minimum device block size.</para>
        /// </param>
        /// <returns>
        /// <para>Задача загрузки.</para>
        /// <para>File loading task.</para>
        /// </returns>
        private IFileLoadingTask CreateDownloadingTask(LoadingMode loadingMode, IPhotoLoader dataLoader, int[] serialNumbers,
            DateTime startDateTime, DateTime endDateTime, int maxLoadingThreadCount, int stepValue)
        {
            // The serial numbers are split into chunks according to the thread limit and the
            // minimum block size.
            var serialNumbersChunks = ListChunkExtensions.SplitIntoChunks<int>(serialNumbers, maxLoadingThreadCount, stepValue);
            // With a single chunk, one task gets the original array and no pool is created.
            if (serialNumbersChunks.Count == 1)
                return new PhotoLoadingPeriodTask(dataLoader, this._photoProvider, this._photoDirectoryLocker, serialNumbers, startDateTime, endDateTime, loadingMode);

            #region Задачи периодической загрузки

            // Each chunk becomes its own photo task over the same period and mode. Each chunk is
            // copied to an array so the tasks do not share one collection.
            var photoLoadingPeriodTasks = new List<IFileLoadingTask>(serialNumbersChunks.
                Select(serialNumbersWChunk => new PhotoLoadingPeriodTask(dataLoader, this._photoProvider, this._photoDirectoryLocker, serialNumbersWChunk.ToArray(), startDateTime, endDateTime, loadingMode)));

            #endregion

            // The chunk tasks are pooled with the same thread limit that was used to size the
            // chunks.
            return new CombiningLogMessagesFileLoadingTaskPool(maxLoadingThreadCount, photoLoadingPeriodTasks);
        }
    }
}
