/*
 * Connects the host shell to a set of data servers: it builds the loaders, stores, task queue and
 * panels that download device files, photos, logs and tachograph data, and then exposes them
 * through the shell's module interfaces. The constructor wires every collaborator to the others,
 * but none can reach the shell until GetModuleControls first assigns baseShellProvider, which
 * pushes that shell into all of them at once. Loading tasks go to the shared
 * fileLoadingTaskProvider, whose events come back here to be logged, to be restored, or to report
 * which devices are sending data. The server list is edited on a cloned copy, innerServerList, and
 * is written back only by isSettingsChanged. Toolbar and context-menu items are built lazily and
 * rebuilt whenever the server list changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using RennoNo.Module.Settings;
using RennoNo.UI.Module.Form;
using RennoNo.UI.Module.Form.Settings;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;
using RennoNo.UI.Properties;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using DevExpress.Images;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using AGInterfaces;
using AGInterfaces.UI;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.DataLoaders;

namespace RennoNo.UI.Module {
  /// <summary>
  /// Модуль загрузки данных с устройств через сервер. 
  /// </summary>
  public partial class DeviceDataLoaderModule : global::RennoNo.Module.DeviceDataLoaderModule,
    IDeviceContextMenuItemProvider, AGInterfaces.UI.IAutoGRAPHModule, IContextMenuItemProvider,
    AGInterfaces.UI.IDeviceProvider, IServerInfo, IBarItems {
    /// <summary>
    /// Backing field for baseShellProvider; it stays null until the first GetModuleControls call,
    /// and members that check it for null return early until then.
    /// </summary>
    private AGInterfaces.UI.IAutoGRAPHShell _baseShellProvider;
    private readonly IAccessTokenRepository accessTokenRepository;
    private readonly IDataLoaderCreator dataLoaderCreator;
    private readonly ProxyDataLoaderCreator proxyDataLoaderCreator;
    private readonly ServerSettingsProvider serverSettingsProvider;
    /// <summary>
    /// Cloned copy of the server settings, taken by LoadInnerServerList for the explorer forms to
    /// edit; null outside an editing session and reset to null after its changes are applied.
    /// </summary>
    private List<Server> innerServerList;
    private IErrorLogger errorLogger;
    private readonly LocalFileProvider localFileProvider;
    private readonly PhotoFileStore photoDirAccessProvider;
    private readonly ILoadedFileHandler fileSaver;
    private readonly DirectoryLockerBase directoryLocker;
    private readonly PhotoDirectoryLockerBase photoDirectoryLocker;
    private readonly ParallelTaskCreator parallelTaskCreator;

    /// <summary>
    /// Central source of server kits, devices and credentials, shared by the loaders, panels, forms
    /// and commands below.
    /// </summary>
    [Translatable]
    public readonly ServerDeviceProvider _serverDeviceProvider;

    private readonly PeriodicLastDataLoader periodicLastDataLoader;
    private readonly PeriodicDeviceListUpdater periodicDeviceListUpdater;

    [Translatable]
    private readonly TachoLoadingCommand tachoLoadingCommand;

    private readonly DeviceSettingsAccessor deviceSettingsAccessor;
    private readonly CommonFileStore commonFileStore;
    private readonly NullDeviceSettingsAccessor nullDeviceSettingsAccessor;
    private readonly CompressingFileStore logFileStore;
    private readonly IFileLoadingTaskProvider fileLoadingTaskProvider;
    private readonly LastDataLoader lastDataLoader;
    private readonly RequestQueue credentialsRequester;
    private readonly SchemeSettingsStore schemeSettingsStore;
    private readonly BinarySortWatcher binarySortWatcher;
    private readonly BinaryResorter binaryResorter;
    private readonly LastInfoStore lastInfoStore;
    private readonly LogMessageTranslator logMessageTranslator;
    /// <summary>
    /// Data folder last recorded by LoadItemProvider_ChangeFolder; InvalidSources compares it with
    /// the shell's current folder to detect a change.
    /// </summary>
    private string dataFolder;
    private OnlineDeviceProviderPanel onlineDeviceProviderPanel;
    /// <summary>
    /// Constant true, so the debug message block in RequestDataForElements is always built and
    /// written.
    /// </summary>
    private const bool isDebugMode = true;
    private AGBarMenu userManagementMenu;
    private AGBarButton loginButton;
    private AGBarButton downloadTachoButton;

    /// <summary>
    /// Интерфейс доступа к AutoGRAPH. Задаётся один раз.
    /// </summary>
    private AGInterfaces.UI.IAutoGRAPHShell baseShellProvider {
      get {
        return _baseShellProvider;
      }
      set {
        // The shell is assigned once: a null value or a second assignment is ignored, so the
        // collaborators below are wired exactly once.
        if (value is null || _baseShellProvider is not null) {
          return;
        }

        _baseShellProvider = value;

        // devicePasswordProvider is already in the password provider array given to
        // DataLoaderCreator; setting its inner provider here lets shell-based passwords reach that
        // loader creator without rebuilding it.
        devicePasswordProvider.InnerDevicePasswordProvider = new AutoGRAPHShellDevicePasswordProvider(_baseShellProvider);
        proxyDataLoaderCreator.ProxyProvider = _baseShellProvider.ProxyProvider;
        _serverDeviceProvider.ShellProvider = _baseShellProvider;
        localFileProvider.ShellProvider = _baseShellProvider;
        photoDirAccessProvider.Shell = _baseShellProvider;
        directoryLocker.Shell = _baseShellProvider;
        photoDirectoryLocker.Shell = _baseShellProvider;
        parallelTaskCreator.ShellProvider = _baseShellProvider;
        lastDataLoader.ShellProvider = _baseShellProvider;
        tachoLoadingCommand.Shell = _baseShellProvider;
        deviceSettingsAccessor.Shell = _baseShellProvider;
        commonFileStore.Shell = _baseShellProvider;
        nullDeviceSettingsAccessor.Shell = _baseShellProvider;
        logFileStore.Shell = _baseShellProvider;
        schemeSettingsStore.Shell = _baseShellProvider;
        credentialsRequester.Shell = _baseShellProvider;
        binaryResorter.Shell = _baseShellProvider;
        binarySortWatcher.Shell = _baseShellProvider;
        lastInfoStore.Shell = _baseShellProvider;
        // The module name is read from the public translatable field at the moment the shell is
        // assigned.
        _serverDeviceProvider.TranslatedModuleName = str_TranslatableModuleName;
      }
    }

    /// <summary>
    /// Public fields marked Translatable; their values come from StringLookup when the module is
    /// constructed and are read wherever captions, popups or questions are shown.
    /// </summary>
    [Translatable]
    public string str_TranslatableModuleName = StringLookup.cud(29065);

    [Translatable]
    public string str_DownloadOldDataCaption = StringLookup.cud(29156);

    /// <summary>
    /// Format string for the old-data question in LoadingPeriodOrDownloadOldData, which fills four
    /// placeholders: previous age, new age or the download-all text, start date and end date.
    /// </summary>
    [Translatable]
    public string str_DownloadOldDataQuestion = string.Concat(StringLookup.cud(29176), Environment.NewLine, StringLookup.cud(28955));

    [Translatable]
    public string str_DownloadAll = StringLookup.cud(28852);

    [Translatable]
    public BasicLogMessageTranslator _basicLogMessageTranslator = new BasicLogMessageTranslator();

    [Translatable]
    public AttemptFailedLogMessageTranslator _attemptFailedLogMessageTranslator = new AttemptFailedLogMessageTranslator();

    [Translatable]
    public EmptyFileLoadedLogMessageTranslator _emptyFileLoadedLogMessageTranslator = new EmptyFileLoadedLogMessageTranslator();

    [Translatable]
    public TaskEndedLogMessageTranslator _taskEndedLogMessageTranslator = new TaskEndedLogMessageTranslator();

    [Translatable]
    public FileSizeLogMessageTranslator _fileSizeLogMessageTranslator = new FileSizeLogMessageTranslator();

    [Translatable]
    public FileLoadingTaskNameFormats FileLoadingTaskNameFormats = new FileLoadingTaskNameFormats();

    /// <summary>
    /// Set in Initialize to true only when the shell reports no device nodes; isSettingsChanged
    /// refreshes server kits on an active-server change only when this is false.
    /// </summary>
    private bool HavePhotoDevices = true;

    /// <summary>
    /// Initialised as a field so it already exists when the constructor passes it to
    /// DataLoaderCreator; its inner provider is filled in later from the shell.
    /// </summary>
    private readonly DevicePasswordProvider devicePasswordProvider = new DevicePasswordProvider();

    [Translatable]
    public string str_LogLoadingTaskName = StringLookup.cud(28856);

    [Translatable]
    public string str_ContextMenuLogs = StringLookup.cud(28823);

    [Translatable]
    public string str_ContextMenuLogsDownload = StringLookup.cud(28829);

    [Translatable]
    public string str_ContextMenuLogsOpenFolder = StringLookup.cud(28911);

    [Translatable]
    public string str_NoAvailableDevices = StringLookup.cud(28869);

    [Translatable]
    public string str_NoServersSupportingCommand = StringLookup.cud(28734);

    [Translatable]
    public string str_CommandFailed = StringLookup.cud(28782);

    [Translatable]
    public string str_UserManagementCaption = StringLookup.cud(28785);

    [Translatable]
    public string str_LoginButtonCaption = StringLookup.cud(28795);

    [Translatable]
    public string str_ChangeUserButtonCaption = StringLookup.cud(28736);

    [Translatable]
    public string str_LogoutButtonCaption = StringLookup.cud(28756);

    [Translatable]
    public string str_DownloadTachoFilesCaption = StringLookup.cud(28767);

    public static NLog.Logger Logger = NLog.LogManager.GetLogger(StringLookup.cud(30298));

    /// <summary>
    /// Built once by CreateImageCollection when the type is first used, and shared by every
    /// instance.
    /// </summary>
    private static readonly ImageCollection Images = CreateImageCollection();

    /// <summary>
    /// Конструктор модуля.
    /// </summary>
    public DeviceDataLoaderModule() {
      // Errors reported through this logger are passed to ErrorHasOccured, which writes them to
      // the shell log once a shell is available.
      errorLogger = new ErrorLogger("Error: ", ErrorHasOccured);

      var sortTypeController = new SortTypeController();
      var fileCompressor = new WindowsFileCompressor();

      accessTokenRepository = new AccessTokenRepository();
      // Loaders get two password sources, the shell-backed devicePasswordProvider first and then a
      // fixed provider.
      dataLoaderCreator = new DataLoaderCreator(accessTokenRepository, new IDevicePasswordProvider[] { devicePasswordProvider, new AtgDevicePasswordProvider(StringLookup.cud(30602)) });

      proxyDataLoaderCreator = new ProxyDataLoaderCreator(dataLoaderCreator);
      localFileProvider = new LocalFileProvider(sortTypeController, fileCompressor);
      photoDirAccessProvider = new PhotoFileStore(errorLogger);
      // The file saver writes through the same localFileProvider the tasks use, so both share one
      // data path and one compression setting.
      fileSaver = new FileSaver(localFileProvider);
      directoryLocker = new DeviceDirectoryLocker();
      photoDirectoryLocker = new DeviceDirectoryManager();
      parallelTaskCreator = new ParallelTaskCreator();
      // Created active; the shell it needs is set later in the baseShellProvider setter.
      credentialsRequester = new RequestQueue { IsActive = true };

      // Single queue for all loading tasks; its three events route log messages, receiving-device
      // changes and restore requests back into this module.
      fileLoadingTaskProvider = new SynchronizedFileLoadingTaskProvider();
      fileLoadingTaskProvider.AutoGraphLogMessageAppeared += StartupProvider_AutoGRAPHLogMessageAppeared;
      fileLoadingTaskProvider.ReceivingArrayChanged += StartupProvider_ReceivingArrayChanged;
      fileLoadingTaskProvider.RequestRestoreTask += StartupProvider_RequestRestoreTask;

      _serverDeviceProvider = new ServerDeviceProvider(credentialsRequester, fileLoadingTaskProvider,
        proxyDataLoaderCreator);
      // A change in the server list rebuilds the user-management menu on the shell's thread.
      _serverDeviceProvider.ServerListChanged += ServerDeviceProvider_ServerListChanged;

      // The last-data loader combines the server provider, file and photo stores, directory
      // lockers and the shared queue; both the periodic loader and the restore handler call it.
      lastDataLoader = new LastDataLoader(_serverDeviceProvider, this.FileLoadingTaskNameFormats, localFileProvider,
        photoDirAccessProvider, fileSaver, directoryLocker, photoDirectoryLocker, fileLoadingTaskProvider,
        parallelTaskCreator);
      periodicLastDataLoader = new PeriodicLastDataLoader(this._serverDeviceProvider, lastDataLoader);

      periodicDeviceListUpdater = new PeriodicDeviceListUpdater(_serverDeviceProvider);
      schemeSettingsStore = new SchemeSettingsStore();
      // The resorter and the sort watcher share the fileCompressor and sortTypeController with
      // localFileProvider, so sorting and compression follow the same settings.
      binaryResorter = new BinaryResorter(StringLookup.cud(30614), fileCompressor);
      lastInfoStore = new LastInfoStore(localFileProvider);
      binarySortWatcher = new BinarySortWatcher(localFileProvider, sortTypeController, directoryLocker, binaryResorter,
        lastInfoStore);

      // The combined translator is given the public translator fields, so changes to those
      // instances show up in every translated log message.
      logMessageTranslator = new LogMessageTranslator(new ILogMessageTranslator[]
        {
          _basicLogMessageTranslator, _attemptFailedLogMessageTranslator, _emptyFileLoadedLogMessageTranslator,
          _taskEndedLogMessageTranslator, _fileSizeLogMessageTranslator
        });

      serverSettingsProvider = new ServerSettingsProvider();
      deviceSettingsAccessor = new DeviceSettingsAccessor();
      commonFileStore = new CommonFileStore(fileCompressor);
      tachoLoadingCommand = new TachoLoadingCommand(deviceSettingsAccessor, commonFileStore, parallelTaskCreator,
        _serverDeviceProvider, fileLoadingTaskProvider);
      nullDeviceSettingsAccessor = new NullDeviceSettingsAccessor();
      logFileStore = new CompressingFileStore(fileCompressor);
    }

    #region Переопределение Module

    /// <summary>
    ///  Дополнительная инициализация модуля.
    /// </summary>
    public override void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider) {
      // The settings provider needs the shell before LoadPwd can read stored passwords, and it
      // must have them before it is handed to the device provider.
      serverSettingsProvider.ShellProvider = shellProvider;

      serverSettingsProvider.LoadPwd();

      _serverDeviceProvider.SetServerSettingsProvider(serverSettingsProvider);

      var deviceNodes = shellProvider.GetElementNodes(ElementType.Device, Guid.Empty, true);
      // True when the shell returns no device nodes for any group; the Guid.Empty root and the
      // true flag are passed as the search scope.
      HavePhotoDevices = !deviceNodes.Any();

      ((ISettingsEventNotifier)shellProvider).SettingsApplied += SettingsEventNotifier_SettingsApplied;
    }

    /// <summary>
    ///  Действие при получении лога от сервера.
    /// </summary>
    public void ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, ServerLog serverLog, HostSetting hostSetting,
      Guid senderGuid) {
    }

    /// <summary>
    /// Получить доступ к настройкам.
    /// </summary>
    /// <param name="baseShellProvider">Интерфейс доступа к AutoGRAPH.</param>
    /// <param name="type">Тип элемента, который запросил настройки.</param>
    /// <param name="element">Тип элемента.</param>
    /// <param name="flags">Флаги вызова.</param>
    /// <param name="modComSettingsObject">объект общих настроек модуля (должен быть приведён к типу ModComSettings).</param>
    /// <param name="modIndSettingsObject">объект индивидуальных настроек модуля (должен быть приведён к типу ModIndSettings).</param>
    /// <param name="grpComSettingsObject">объект общих настроек группы (не приведён).</param>
    /// <param name="elmComSettingsObject">объект общих настроек устройства (должен быть приведён к типу ElmComSettings).</param>
    /// <returns>Элементы управления, помещаемые на форму настроек.</returns>
    public ModuleControl[] GetModuleControls(
      AGInterfaces.UI.IAutoGRAPHShell baseShellProvider,
      SettingsType type,
      ElementType element,
      ModuleControlsFlags flags,
      object modComSettingsObject,
      object modIndSettingsObject,
      object grpComSettingsObject,
      object elmComSettingsObject) 
    {
      // Only the first non-null shell sticks, because the property setter ignores later
      // assignments.
      this.baseShellProvider = baseShellProvider;

      // Device settings, or the common-settings element, get the device panel, a photo loader
      // panel and the download queue view; the device panel is created once and reused, the other
      // two are new on each call.
      if (type == SettingsType.Device || element == ElementType.CommonSetts) {
        if (onlineDeviceProviderPanel is null) {
          onlineDeviceProviderPanel = new OnlineDeviceProviderPanel(baseShellProvider, periodicLastDataLoader,
            _serverDeviceProvider, serverSettingsProvider, fileLoadingTaskProvider, logMessageTranslator);
          // The panel's settings request opens DialogExplorerForm through
          // OnlineDeviceProviderPanel_SettingsRequested.
          onlineDeviceProviderPanel.SettingsRequested += OnlineDeviceProviderPanel_SettingsRequested;
        }

        return new ModuleControl[]
        {
          onlineDeviceProviderPanel,
              new PhotoLoaderPanel
              {
                Shell = baseShellProvider,
                DeviceProvider = _serverDeviceProvider
              },
            new DownloadsQueueForm
            {
              FileLoadingTaskProvider = fileLoadingTaskProvider
            },
        };
      }

      // Shell-level settings: the AutoGRAPH or Options element gets the loading and explorer
      // forms, the Device element gets the password form, and anything else gets null.
      if (type == SettingsType.AutoGRAPH) {
        if (element == ElementType.AutoGRAPH || element == ElementType.Options) {
          // The explorer form edits a fresh clone of the server list; isSettingsChanged later
          // compares that clone with the provider and copies it back.
          LoadInnerServerList();

          // The same LoadingSettingsForm instance is both returned and passed to ExplorerForm, so
          // the two forms work on one object.
          var loadingSettingsForm = new LoadingSettingsForm();

          return new ModuleControl[]
          {
              loadingSettingsForm,
              new ExplorerForm(
                  baseShellProvider,
                  this.FileLoadingTaskNameFormats, fileLoadingTaskProvider, localFileProvider, fileSaver,
                  directoryLocker,
                  photoDirAccessProvider,
                  photoDirectoryLocker, _serverDeviceProvider, innerServerList, loadingSettingsForm,
                  proxyDataLoaderCreator)
              {
                TranslatedModuleName = str_TranslatableModuleName
              },
              new PanelViewModeForm(),
              new AdditionalPathsSettingsForm()
          };
        }

        if (element == ElementType.Device) {
          return new ModuleControl[]
          {
            new DevPasswordSettingsForm()
          };
        }

        return null;
      }

      // Group and common settings add sorting and extra loading forms only for devices; every
      // other combination returns null.
      if (type == SettingsType.Group || type == SettingsType.Common) {
        if (element == ElementType.Device) {
          return new ModuleControl[]
          {
            new DevDataSortSettingsForm(),
            new AdditionalLoadingDevSettingsForm()
          };
        }

        return null;
      }

      return null;
    }

    /// <summary>
    /// Обработать изменение источников данных.
    /// </summary>
    public override void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid) {
      // Only a full source change is acted on; other change types leave the recorded folder as it
      // is.
      if (changeType != SourceChangeType.AnythingChanged)
          return;

      // Если сменилась папка данных:
      if (dataFolder != baseShellProvider?.DevicesProvider.GetDataFolder()) {
        // Runs when the recorded folder differs from the shell's data folder; while the shell is
        // unset the right side is null, so any recorded folder counts as changed.
        this.LoadItemProvider_ChangeFolder();
      }
    }
    #endregion

    /// <summary>
    /// Восстановить сохранённые задачи загрузки.
    /// </summary>
    private void RestoreTasks() {
      // Restoring needs the module's individual settings, because each snapshot applies the
      // old-data limits DisallowDownloadOldData and AgeOfOldData.
      var moduleSettings = AutoGraphSettingsExtensions.FirstSettingOfType<ModIndSettings>(
        this.baseShellProvider.GetMySettings(SettingsType.AutoGRAPH, ElementType.AutoGRAPH));

      // A null snapshot list gives a null query, which the loop below replaces with an empty
      // array; snapshots that restore to null are dropped.
      var tasks = schemeSettingsStore.CaptureSnapshots()?
        .Select(snapshot => snapshot.RestoreTask(_serverDeviceProvider, localFileProvider, fileSaver, directoryLocker,
          moduleSettings.DisallowDownloadOldData, moduleSettings.AgeOfOldData))
        .Where(task => task != null);

      foreach (var task in tasks ?? new IFileLoadingTask[0]) {
        fileLoadingTaskProvider.Add(task);
      }
    }

    /// <summary>
    ///  Загрузка настроек после их запроса.
    /// </summary>
    /// <param name="settings"> Индивидуальные настройки модуля. </param>
    private void LoadInnerModuleSettings(ModIndSettings settings) {
      // Loads the server list from the ServersOnly setting.
      serverSettingsProvider.LoadServers(settings.ServersOnly);
    }

    /// <summary>
    ///  Действия при изменении настроек.
    /// </summary>
    /// <param name="settings"> Индивидуальные настройки модуля. </param>
    /// <param name="oldSettings"> Старые настройки модуля. </param>
    private void Settings_SettingsChanged(ModIndSettings settings, ModIndSettings oldSettings) {
      // Pushes the new settings into each collaborator in turn; the compression flag goes to four
      // stores, and binaryResorter receives it inverted as SkipCompression.
      SubscribeOnUserManagementEvent(baseShellProvider, settings);
      localFileProvider.CompressCompletedFiles = settings.CompressCompletedFiles;
      binaryResorter.SkipCompression = !settings.CompressCompletedFiles;
      commonFileStore.CompressFiles = settings.CompressCompletedFiles;
      logFileStore.CompressFiles = settings.CompressCompletedFiles;
      fileLoadingTaskProvider.RequestAttempts = settings.RequestAttempts;
      parallelTaskCreator.UpdateModuleSettings(settings);
      // The device list refresh interval is fixed at 60 seconds whatever the settings say.
      periodicDeviceListUpdater.IntervalSeconds = 60;
      periodicLastDataLoader.Interval = settings.LoadingPeriodLength;
      tachoLoadingCommand.PeriodSetting2 = settings.TachoLoadingSetting;
      // The log folder is resolved against the shell's user data folder, so a relative LogPath
      // ends up under that folder.
      logFileStore.FolderPath = baseShellProvider.GetAbsoluteFileName(baseShellProvider.UserDataFolder, settings.LogPath, true);
      // Compares the old and new settings last, after every collaborator already holds the new
      // values.
      LoadingPeriodOrDownloadOldData(oldSettings, settings);
    }

    /// <summary>
    /// Применить настройки отображения к панели устройств.
    /// </summary>
    private void SubscribeOnUserManagementEvent(AGInterfaces.UI.IAutoGRAPHShell baseShell, ModIndSettings settings) {
       // Only the first OnlineDeviceProviderPanel among the shell's panels is updated; when there
       // is none, the display settings are not applied.
       var panelInner = ModuleControlExtensions.FirstModuleControlOfType<OnlineDeviceProviderPanel>(baseShell.GetMyPanels());
             if (panelInner != null) {
               panelInner.ViewMode = settings.PanelViewMode;
               panelInner.DisplayRole = settings.DisplayRole;
               panelInner.DisplayServerVersion = settings.DisplayServerVersion;
             }
    }
    
    /// <summary>
    /// Действия при любых изменениях в настройках периода загрузки и загрузки старых данных.
    /// </summary>
    /// <param name="oldSettings"> Старые настройки модуля. </param>
    /// <param name="settings"> Индивидуальные настройки модуля. </param>
    private void LoadingPeriodOrDownloadOldData(ModIndSettings oldSettings, ModIndSettings settings) {
      // No earlier settings means nothing to compare, so neither the old-data prompt nor the
      // forced period load happens.
      if (oldSettings is null) {
        return;
      }

      // Загружать старые данные или нет:
      if (oldSettings.DisallowDownloadOldData && !(settings.DisallowDownloadOldData && oldSettings.AgeOfOldData >= settings.AgeOfOldData)) {
        // Значение начала периода.
        DateTime dateStart = settings.DisallowDownloadOldData
          ? DateTime.Now.Date.AddDays(-settings.AgeOfOldData * 7)
          : new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // Ages are in weeks. Example: the limit goes from 4 to 8 weeks with the limit still on, so
        // the condition holds because 4 >= 8 is false, and the range runs from today minus 56 days
        // to today minus 28 days. Turning the limit off starts the range on 1 Jan 2000 UTC. Going
        // from 8 down to 4 weeks, or having no limit before, asks nothing.
        DateTime dateEnd = DateTime.Now.Date.AddDays(-oldSettings.AgeOfOldData * 7);
        var oldAgeOfOldData = oldSettings.AgeOfOldData;
        // The question shows either the new age in weeks or the download-all text when the limit
        // is turned off.
        var translatedDownloadOldDataSize = settings.DisallowDownloadOldData ? settings.AgeOfOldData.ToString() : str_DownloadAll;

        IFileLoadingTask fileLoadingTask = null;

        // The period task is only created and queued when the user answers Yes; a null result,
        // meaning no task was built, is not queued.
        if (XtraMessageBox.Show(string.Format(str_DownloadOldDataQuestion, oldAgeOfOldData, translatedDownloadOldDataSize, dateStart, dateEnd),
            str_DownloadOldDataCaption,
            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
          fileLoadingTask = CreateFileLoadingPeriodAllDevicesTask(dateStart, dateEnd);

          if (fileLoadingTask is not null) {
            fileLoadingTaskProvider.Add(fileLoadingTask);
          }
        }
      }

      // The periodic loader is force-started only when the loading period is non-zero and
      // different from the previous one; both zero and unchanged periods return here.
      if (settings.LoadingPeriodLength == 0 || settings.LoadingPeriodLength == oldSettings.LoadingPeriodLength) {
        return;
      }

      periodicLastDataLoader.ForceStart();
    }

    /// <summary>
    /// Создать задачу для загрузки всех файлов за выбранный период.
    /// </summary>
    /// <returns>Задача для загрузки всех файлов за выбранный период.</returns>
    private IFileLoadingTask CreateFileLoadingPeriodAllDevicesTask(DateTime dateStart, DateTime dateEnd) {
      // Filled inside LocalLoading from the provider's current server kits.
      IList<ServerDeviceProvider.ServerKit> serverKitList;
      List<IFileLoadingTask> fileLoadingTaskList = new List<IFileLoadingTask>();

      // Builds a delta-mode period task for one file type on one loader, requesting the given
      // devices' files between dateStart and dateEnd.
      IFileLoadingTask Action(RequestFileType fileType, IDataLoader dataLoader, IList<Device> devices) {
        var filesRequestForPeriodList = dataLoader.GetFilesRequestsForPeriods(devices, dateStart, dateEnd).ToList();

        return new FileLoadingPeriodTask(LoadingMode.Delta, fileType, dataLoader, filesRequestForPeriodList,
          localFileProvider, fileSaver,
          directoryLocker);
      }

      // Builds a photo period task only for loaders that support photos, covering the devices'
      // serial numbers over the same range; other loaders get null.
      IFileLoadingTask PhotoFilter(IDataLoader dataLoader, IList<Device> devices) {
        if (dataLoader.SupportPhotoLoading) {
          var deviceSerialNumebrList = devices.Select(it => it.SerialNumber);

          return new PhotoLoadingPeriodTask(dataLoader.GetPhotoLoader(),
            photoDirAccessProvider,
            photoDirectoryLocker, deviceSerialNumebrList, dateStart, dateEnd, LoadingMode.Delta);
        } else {
          return null;
        }
      }

      // Asks parallelTaskCreator for file tasks for each of lastDataLoader.FileTypes and for photo
      // tasks across all current server kits, collecting both into one list.
      void LocalLoading() {
        serverKitList = _serverDeviceProvider.ServerKits;

        fileLoadingTaskList.AddRange(parallelTaskCreator.CreateLoadingTasks(
          serverKitList, lastDataLoader.FileTypes,
          Action));

        fileLoadingTaskList.AddRange(parallelTaskCreator.CreatePhotoLoadingTask(
          serverKitList, PhotoFilter));
      }

      LocalLoading();

      // The sub-tasks are wrapped in one pool with priority 2 and a name formatted from the two
      // dates; with no sub-tasks the method returns null and the caller queues nothing.
      if (fileLoadingTaskList.Any()) {
        return new FileLoadingTaskPool(15, fileLoadingTaskList)
        {
          Name = string.Format(this.FileLoadingTaskNameFormats.str_LoadingPeriodAllDevicesTaskName, dateStart, dateEnd),
          Priority = 2
        };
      }

      return null;
    }

    /// <summary>
    /// Обработчик сообщений после передачи логов главным окну.
    /// </summary>
    private void StartupProvider_AutoGRAPHLogMessageAppeared(object sender,
      MainLogMessageEventArgsBase logMessageEventArgsBase) {
      // Translation runs before logging, so the shell log gets the translated message text.
      logMessageTranslator.Translate(logMessageEventArgsBase);

      // Failed-task messages are logged as errors together with their exception and skip the
      // level-based branch below.
      if (logMessageEventArgsBase is TaskFailedLogMessageEventArgs taskFailedArgs) {
        if (baseShellProvider is null) {
          return;
        }

        baseShellProvider.Logger.LogError(taskFailedArgs.Message, taskFailedArgs.Exception);
        return;
      }

      // Other messages are logged by level: Error and Warning map to those levels, and any other
      // level is logged as info.
      switch (logMessageEventArgsBase.Level) {
        case MessageLevel.Error:
          if (baseShellProvider is null) {
            return;
          }

          baseShellProvider.Logger.LogError(logMessageEventArgsBase.Message);
          break;
        case MessageLevel.Warning:
          if (baseShellProvider is null) {
            return;
          }

          baseShellProvider.Logger.LogWarn(logMessageEventArgsBase.Message);
          break;
        default:
          if (baseShellProvider is null) {
            return;
          }

          baseShellProvider.Logger.LogInfo(logMessageEventArgsBase.Message);
          break;
      }
    }

    /// <summary>
    /// Обработчик случая изменения массива подающих сигнал устройств.
    /// </summary>
    private void StartupProvider_ReceivingArrayChanged(object sender, EventArgs e) {
      // Runs on a thread-pool task; MethodReceivingFactory then marshals the notification to the
      // shell's thread.
      Task.Factory.StartNew<object>(MethodReceivingFactory);
    }

    /// <summary>
    /// Обработчик случая запроса восстановления задачи.
    /// </summary>
    private void StartupProvider_RequestRestoreTask(object sender, RequestRestoreTaskEventArgs e) {
      // A pool snapshot whose name matches the last-data-for-all-devices task name is not
      // restored; a fresh last-data load for all found devices is started instead.
      if (e.Snapshot is FileLoadingTaskPoolSnapshot snapshotInner &&
          snapshotInner.Name == this.FileLoadingTaskNameFormats.str_LoadingLastDataForAllDevicesTaskName) {
        lastDataLoader.LoadLastDataAsync(); // Загрузка последних файлов для всех найденных устройств.

        return;
      }

      var settings = AutoGraphSettingsExtensions.FirstSettingOfType<ModIndSettings>(
        this.baseShellProvider.GetMySettings(SettingsType.AutoGRAPH, ElementType.AutoGRAPH));

      IFileLoadingTask task;

      // Any other snapshot is restored with the current old-data limits, and a null result is not
      // queued.
      task = e.Snapshot.RestoreTask(_serverDeviceProvider, localFileProvider, fileSaver, directoryLocker, settings.DisallowDownloadOldData, settings.AgeOfOldData);

      if (task != null) {
        fileLoadingTaskProvider.Add(task);
      }
    }

    /// <summary>
    /// Запомнить папку данных и обновить путь наблюдения.
    /// </summary>
    private void LoadItemProvider_ChangeFolder() {
      // Records null when local storage is unavailable, so the next InvalidSources comparison
      // differs from any real folder.
      dataFolder = localFileProvider.IsAvailable ? localFileProvider.DataPath : null;

      // The sort watcher is re-pointed at the current data path.
      binarySortWatcher.RefreshWatcherPath();
    }

    /// <summary>
    /// Обработчик открытия окна.
    /// </summary>
    private void OnlineDeviceProviderPanel_SettingsRequested(object sender, EventArgs e) {
      // A fresh clone is taken for each dialog, so edits from a cancelled dialog never reach the
      // provider.
      LoadInnerServerList();

      // The dialog gets the same collaborators as ExplorerForm plus the cloned server list it
      // edits.
      var dialogExplorerForm = new DialogExplorerForm(_baseShellProvider,
        this.FileLoadingTaskNameFormats, fileLoadingTaskProvider, localFileProvider, fileSaver,
        directoryLocker,
        photoDirAccessProvider,
        photoDirectoryLocker, this._serverDeviceProvider, innerServerList, proxyDataLoaderCreator);

      try {
        baseShellProvider.TranslateForm(dialogExplorerForm);
        if (baseShellProvider.ShowDialog(dialogExplorerForm) == DialogResult.OK) {
          // Passwords are saved only after OK and only when the server list itself changed; the servers are then the
          // module's own settings, as the options window keeps them.
          if (isSettingsChanged()) {
            serverSettingsProvider.SavePwd();
            baseShellProvider.SetMySettings(new IAutoGRAPHSettings[] { dialogExplorerForm.Settings }, SettingsType.AutoGRAPH, ElementType.AutoGRAPH, Guid.Empty);
          }
        }
      }
      finally {
        // The dialog is disposed whether it was closed with OK, cancelled or failed while showing.
        if (!ReferenceEquals(dialogExplorerForm, null)) {
          dialogExplorerForm.Dispose();
        }
      }
    }

    /// <summary>
    /// Сохранить пароли при изменении настроек.
    /// </summary>
    private void SettingsEventNotifier_SettingsApplied(object sender, EventArgs e) {
      // After the shell applies settings, passwords are saved only if isSettingsChanged reports
      // that the edited server list differed.
      if (isSettingsChanged()) {
        serverSettingsProvider.SavePwd();
      }
    }

    /// <summary>
    /// Проверить, был ли изменен список серверов.
    /// </summary>
    /// <returns> Да - список был изменен, нет - список не был изменен. </returns>
    private bool isSettingsChanged() {
      // A null clone means no editing session is open, so nothing is compared or applied.
      if (innerServerList is not { }) {
        return false;
      }

      // Both comparisons are taken before the clone is consumed, because the apply step below
      // clears it.
      var listChanged = !serverSettingsProvider.ListEquals(innerServerList);
      var activeServerChanged = !serverSettingsProvider.OnlyActiveServerEquals(innerServerList);
      if (listChanged) {
        // The provider's list is replaced with the edited clone, then the clone is cleared and
        // dropped so a second call returns false until LoadInnerServerList runs again;
        // UpdateServers then picks up the new list.
        serverSettingsProvider.Clear();

        foreach (var curServerItem in innerServerList) {
          serverSettingsProvider.Add(curServerItem);
        }

        innerServerList.Clear();
        innerServerList = null;

        _serverDeviceProvider.UpdateServers();
      }

      // An active-server change refreshes server kits in the background, but only when
      // HavePhotoDevices is false; it does not affect the return value.
      if (activeServerChanged && !HavePhotoDevices) {
        this._serverDeviceProvider.UpdateServerKitsAsync();
      }

      // Only a changed list reports true, which is what makes the callers save passwords and
      // settings.
      return listChanged;
    }

    #region Выполнение main и дополнительных команд

    /// <summary>
    /// Загрузить внутренний список серверов.
    /// </summary>
    private void LoadInnerServerList()
    {
      // Each server is cloned so the forms edit copies and the provider's list stays unchanged
      // until isSettingsChanged copies it back.
      var serverList = serverSettingsProvider.Select(curElm => (Server)curElm.Clone());
      this.innerServerList = new List<Server>(serverList);
    }
    #endregion

    #region BarItems

    /// <summary>
    /// Возвращает группу кнопок в контекстное меню.
    /// </summary>
    public AgContextBarItem[] GetBarItems(IList<Guid> elementIds) {
      // Multi-element selections get no context items.
      return null;
    }

    /// <summary>
    /// Возвращает группу кнопок в контекстное меню.
    /// </summary>
    public AgContextBarItem[] GetBarItems(Guid elementId) {
      // The node lookup goes through the backing field; an unknown element id gives null and no
      // menu.
      var groupOrElementInfo = _baseShellProvider.GetElementNodeInfo(ElementType.Device, elementId);
      if (groupOrElementInfo is null) {
        return null;
      }

      // The menu has one Logs submenu with two buttons.
      var agContextBarMenu = CreateLogsItem(groupOrElementInfo);
      return new AgContextBarItem[] { agContextBarMenu };
    }

    /// <summary>
    /// Создать группу кнопок.
    /// </summary>
    private AgContextBarMenu CreateLogsItem(GroupOrElementInfo groupOrElementInfo) {
      // Загрузить логи.
      var buttonLogsDownload = new AgContextBarButton(str_ContextMenuLogsDownload, false);
      // Each handler captures the node info it was built for, so a click acts on the element the
      // menu was opened on.
      buttonLogsDownload.Click += (_, _) => LoadLogInDevices(groupOrElementInfo);

      // Открыть папку с логами.
      var buttonLogsOpenFolder =
        new AgContextBarButton(str_ContextMenuLogsOpenFolder, false);
      buttonLogsOpenFolder.Click += (_, _) => OpenLogFolder(groupOrElementInfo);

      // Создаем группу:
      var agContextBarMenu = new AgContextBarMenu(str_ContextMenuLogs, true, new AgContextBarItem[]
        { buttonLogsDownload, buttonLogsOpenFolder });

      // The caption, the true flag and the two buttons make up the submenu handed back to
      // GetBarItems.
      return agContextBarMenu;
    }

    /// <summary>
    /// Загрузить логи с устройств.
    /// </summary>
    private void LoadLogInDevices(GroupOrElementInfo deviceInfo) {
      if (deviceInfo is null) {
        return;
      }

      // Serial numbers are collected from the element or from every device under the group and put
      // into a set, so a device reached twice is requested once.
      var deviceSerialNumbers = new HashSet<int>(GetDeviceSerialNumbersFromNode(deviceInfo));

      StartLogLoadingTask(deviceSerialNumbers);
    }

    /// <summary>
    /// Открыть папку сохранения логов.
    /// </summary>
    private void OpenLogFolder(GroupOrElementInfo devOrGroupInfo) {
      if (devOrGroupInfo is null) {
        return;
      }

      // The log root is LogPath from the module's individual settings, resolved against the user
      // data folder in the same way as in Settings_SettingsChanged.
      var moduleSettings = AutoGraphSettingsExtensions.FirstSettingOfType<ModIndSettings>(
        this.baseShellProvider.GetMySettings(SettingsType.AutoGRAPH, ElementType.AutoGRAPH));

      var logPath = moduleSettings.LogPath;
      var dataPath = this.baseShellProvider.GetAbsoluteFileName(this.baseShellProvider.UserDataFolder, logPath, true);

      // For a group, one path per device serial number under the log root is built, and the paths
      // are passed to ShellHelper.SelectFilesGroupedByFolder.
      if (devOrGroupInfo.Type == GroupNodeType.Group) {
        var deviceSerialNumbers = GetDeviceSerialNumbersFromNode(devOrGroupInfo).ToArray();
        var dataPathList = deviceSerialNumbers.Select(it => Path.Combine(dataPath, it.ToString(StringLookup.cud(30123))))
          .ToArray();

        ShellHelper.SelectFilesGroupedByFolder(dataPathList);

        return;
      }

      // For a single element, its own folder is opened; an element without a serial number opens
      // nothing.
      if (devOrGroupInfo.Type == GroupNodeType.Element) {
        var serialNumber = this.baseShellProvider.GetSerialNumber(devOrGroupInfo.GUID);
        if (serialNumber is not null) {
          var dataPathInner = Path.Combine(dataPath, serialNumber.Value.ToString(StringLookup.cud(30379)));
          ShellHelper.OpenFolderInExplorer(dataPathInner);
        }
      }
    }
    #endregion

    /// <summary>
    ///  Получить информацию о доступе к устройствам.
    /// </summary>
    public override IDeviceAccessInfo GetDevAccessInfo(AGInterfaces.IAutoGRAPHShell shellProvider)
    {
        // Delegates to the server provider, with the shell passed through.
        return _serverDeviceProvider.GetDevAccessInfo(shellProvider);
    }

    /// <summary>
    /// Получить набор внутренних GUID устройств, от которых исходят данные в данный момент.
    /// </summary>
    /// <returns> Массив внутренних GUID устройств, от которых исходят данные в данный момент. 
    /// Либо null, если информация не может быть предоставлена.</returns>
    public override HashSet<Guid> GetReceivingArray(AGInterfaces.IAutoGRAPHShell shellProvider) {
      // A null queue or a null array means receiving devices cannot be reported, and null is
      // returned.
      var receivingSerialNumbers = fileLoadingTaskProvider?.GetReceivingArray();
      // Если список не задан, то значит нельзя предоставить данные о подающих сигнал устройствах.
      if (receivingSerialNumbers is null) {
        return null;
      }

      // One serial number can match several device infos; null infos are skipped and each
      // remaining GUID is kept.
      var devices =
        receivingSerialNumbers.SelectMany(it => _serverDeviceProvider.GetDeviceInfos(it))
          .Where(it => it is not null)
          .Select(it => it.GUID);

      if (devices is null) {
        return null;
      }

      // The set removes GUIDs that appear more than once.
      return new HashSet<Guid>(devices);
    }

    /// <summary>
    /// Запросить последние файлы для выбранных устройств.
    /// </summary>
    public void RequestDataForElements(AGInterfaces.UI.IAutoGRAPHShell shellProvider, GroupOrElementInfo[] elements) {
      // A null element array requests last data for all devices.
      if (elements is null) {
        lastDataLoader.LoadLastDataAsync();
        return;
      }

      // Group nodes are expanded to their devices and repeated serial numbers are removed before
      // availability is checked.
      var deviceSerialNumbers = GetDeviceSerialNumbersFromNode(elements).Distinct().ToList();
      List<int> curDeviceSerialNumbers;

      // Keeps only the serial numbers the server provider reports as available.
      curDeviceSerialNumbers = _serverDeviceProvider.GetAvailableDevices(deviceSerialNumbers);

      #region Message generation
      // Logs the requested and available counts; isDebugMode is a constant true, so this always
      // runs.
      if (isDebugMode) {
        var infoDebugMessgae = string.Concat(typeof(DeviceDataLoaderModule).Name, StringLookup.cud(30390),
          deviceSerialNumbers.Count.ToString(), @"; fileredDeviceSerialNumbers.Count: ",
          curDeviceSerialNumbers.Count.ToString(), StringLookup.cud(30358));

        DebugLog.Write(isDebugMode, string.Format(DebugLog.DebugMessageFormat, infoDebugMessgae));
      }
      #endregion

      // When no requested device is available, the user sees a popup and no load starts.
      if (!curDeviceSerialNumbers.Any()) {
        baseShellProvider.ShowPopup(str_TranslatableModuleName, str_NoAvailableDevices, false);
        return;
      }

      lastDataLoader.LoadLastDataAsync(curDeviceSerialNumbers);
    }

    /// <summary>
    ///  Включить/выключить канал.
    /// </summary>
    public void SetRouteStatus(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid deviceGuid, int status) {
      // A device with no serial number in the shell is ignored without any message.
      var serialNumber = baseShellProvider.GetSerialNumber(deviceGuid);
      if (serialNumber is null) {
        return;
      }

      bool predicate(Device device) => device.SerialNumber == serialNumber.Value;

      // Collects one data loader for each server kit whose device list contains this serial
      // number.
      var DataLoaders = _serverDeviceProvider.ServerKits.Where(it => it.Devices.Any(predicate))
        .Select(it => it.GetDataLoader()).ToList();

      // The local function compares each device with the serial number resolved above.
      if (!DataLoaders.Any()) {
        return; // Нет подключённых к устройству серверов.
      }

      var isSuccess = false;
      var isHaveServerSupported = false;

      // Servers are tried in order until one returns Success. NotSupportedException skips a server
      // without counting it; any other result or exception counts it as supporting. Example: the
      // first server throws NotSupportedException and the second returns a non-success result,
      // which ends in the command-failed popup.
      foreach (var dataLoader in DataLoaders) {
        try {
          // Each server may keep its own password for the device, so the password is looked up per
          // host.
          var password = _serverDeviceProvider.GetDevicePassword(dataLoader.Host, serialNumber.Value);

          var result = dataLoader.SetRouteStatus(serialNumber.Value, status, password);

          if (result == RouteStatusResult.Success) {
            isSuccess = true;

            break;
          }

          isHaveServerSupported = true;
        }
        catch (NotSupportedException) {
          continue;
        }
        catch (Exception e) {
          DebugLog.Write(string.Format(DebugLog.DebugMessageFormat, StringLookup.cud(30360) + e));
          isHaveServerSupported = true;
        }
      }

      if (isSuccess) {
        return;
      }

      // After a failure the popup names the cause: at least one server tried and failed, or no
      // server supported the command.
      baseShellProvider.ShowPopup(str_TranslatableModuleName,
        isHaveServerSupported ? str_CommandFailed : str_NoServersSupportingCommand, false);
    }

    /// <summary>
    /// Получить серийные номера устройств в заданных группах.
    /// </summary>
    /// <param name="nodes">Элементы.</param>
    /// <returns>Серийные номера устройств из групп.</returns>
    private IEnumerable<int> GetDeviceSerialNumbersFromNode(IEnumerable<GroupOrElementInfo> nodes) {
      // Flattens each node through the single-node overload, so nested groups resolve to device
      // serial numbers; results are produced lazily as they are enumerated.
      return nodes.SelectMany(node => GetDeviceSerialNumbersFromNode(node));
    }

    /// <summary>
    /// Получить серийные номера устройств в заданной группе.
    /// </summary>
    /// <param name="node">Элемент.</param>
    /// <returns>Серийные номера устройств из группы.</returns>
    private IEnumerable<int> GetDeviceSerialNumbersFromNode(GroupOrElementInfo node) {
      // An element gives its own serial number, or nothing when the shell has none.
      if (node.Type == GroupNodeType.Element) {
        var serialNumber = baseShellProvider.GetSerialNumber(node.GUID);

        if (serialNumber is not null) {
          yield return serialNumber.Value;
        }

        yield break;
      }

      // A group lists every device node beneath it through the shell's GetElementNodes call,
      // removes the group's own node, and recurses on the rest.
      if (node.Type == GroupNodeType.Group) {
        var elementNodeInfoList = baseShellProvider
          .GetElementNodes(ElementType.Device, node.GUID, true)
          .Where(it => it.GUID != node.GUID);

        foreach (var serialNumber in GetDeviceSerialNumbersFromNode(elementNodeInfoList)) {
          yield return serialNumber;
        }
      }
    }

    /// <summary>
    /// Получить настройки подключения ко всем серверам.
    /// </summary>
    public IEnumerable<HostSetting> GetServers() {
      // One host setting per server kit, built from the server and its credentials.
      return _serverDeviceProvider.ServerKits
        .Select(kit => ServerExtensions.ToHostSetting(kit.Server, kit.UserCredentials));
    }

    /// <summary>
    /// Получить загрузчики для поддерживаемых серверов.
    /// </summary>
    public IEnumerable<IServerLoader> GetLoaders() {
      // Only servers of unknown version or version 3 get a ServerLoader; ToList builds the loaders
      // once.
      return GetServers()
        .Where(it => it.Version == ServerVersion.Unknown || it.Version == ServerVersion.Version3)
        .Select(it => new ServerLoader(it))
        .ToList();
    }

    /// <summary>
    /// Получить серверы, на которых есть устройства из заданных узлов.
    /// </summary>
    public GetServersFromNodesResult GetServersFromNodes(IEnumerable<GroupOrElementInfo> deviceNodes, GetModuleSettings getMySettings = null) {
      // Nodes without a serial number map to 0 through GetValueOrDefault and are removed.
      var serialNumbers = deviceNodes
        .Select(node => baseShellProvider.GetSerialNumber(node.GUID).GetValueOrDefault())
        .Where(it => it != 0)
        .ToArray();

      // Non-SMB servers are keyed by host end point and user name; only servers holding at least
      // one of the requested devices are kept.
      var endPointServers = _serverDeviceProvider.ServerKits
        .Where(kit => !(kit.Server is ServerSmb))
        .Select(kit => Tuple.Create(
          ServerExtensions.ToHostEndPoint(kit.Server, kit.UserCredentials?.Username),
          _serverDeviceProvider.GetServerDeviceItems(kit.Host, serialNumbers)))
        .Where(it => it.Item2.Any())
        .ToDictionary(it => it.Item1, it => it.Item2);

      // SMB servers are keyed by their address string instead, with the same rule of keeping only
      // servers that hold requested devices.
      var smbServers = _serverDeviceProvider.ServerKits
        .Where(kit => kit.Server is ServerSmb)
        .Select(kit => Tuple.Create(
          kit.Server.Address.ToString(),
          _serverDeviceProvider.GetServerDeviceItems(kit.Host, serialNumbers)))
        .Where(it => it.Item2.Any())
        .ToDictionary(it => it.Item1, it => it.Item2);

      return new GetServersFromNodesResult(endPointServers, smbServers);
    }

    /// <summary>
    /// Получить результаты авторизации на серверах.
    /// </summary>
    public Dictionary<HostEndPoint, ServerAuthenticateResult> GetAuthenticateResults() {
      // Builds one result per kit, keyed by end point, with the kit's device serial numbers, role,
      // role support, and whether the user may manage security.
      return _serverDeviceProvider.ServerKits.ToDictionary(
        kit => ServerExtensions.ToHostEndPoint(kit.Server, kit.UserCredentials?.Username),
        kit => new ServerAuthenticateResult(false, new HashSet<int>(kit.Devices.Select(device => device.SerialNumber)), false)
        {
          SupportRoles = kit.Server.SupportRoles,
          RoleName = kit.Role,
          ShowSecurityTab = kit.HasUserRight(RightType.ManageSecurity)
        });
    }

    public event EventHandler BarItemsChanged;

    /// <summary>
    /// Обработчик изменения списка серверов.
    /// </summary>
    private void ServerDeviceProvider_ServerListChanged(object sender, EventArgs e) {
      // The event can come from outside the UI thread, so the menu is rebuilt through the shell's
      // InvokeMethod.
      baseShellProvider.InvokeMethod(new Action(UpdateUserManagementMenu));
    }

    /// <summary>
    /// Получить кнопки модуля для панели инструментов.
    /// </summary>
    public AGBarItem[] GetModuleBarItems(AGInterfaces.UI.IAutoGRAPHShell shellProvider, ModuleControlsFlags flags, int maxGroupIndex) {
      // The menu and login button are created once, on the first call; the initial fill has to run
      // after both exist because UpdateUserManagementMenu uses both.
      if (userManagementMenu is null) {
        loginButton = new AGBarButton(str_LoginButtonCaption, Resources.Login, new Size(16, 16), true, true, false);
        loginButton.ItemClick += LoginButton_ItemClick;
        userManagementMenu = new AGBarMenu(str_UserManagementCaption, Resources.Users, new Size(32, 32), null, true, true, false);
        UpdateUserManagementMenu();
      }

      if (downloadTachoButton is null) {
        // The tacho button is also created once, starts a new group on the bar, and its click
        // resets tachoLoadingCommand.
        downloadTachoButton = new AGBarButton(str_DownloadTachoFilesCaption, Resources.TachoLoad, new Size(32, 32), true, true, false)
        {
          BeginGroup = true
        };
        downloadTachoButton.ItemClick += DownloadTachoButton_ItemClick;
      }

      return new AGBarItem[] { userManagementMenu, downloadTachoButton };
    }

    /// <summary>
    /// Обновить меню управления пользователями.
    /// </summary>
    private void UpdateUserManagementMenu() {
      // Login is enabled only when the settings provider reports an active server with users.
      loginButton.Enabled = serverSettingsProvider.AnyActiveServersWithUsers();

      // Only kits with credentials get a change-user or logout submenu.
      var serverItems = _serverDeviceProvider.ServerKits
        .Where(kit => kit.UserCredentials != null)
        .Select(CreateServerUserMenu)
        .ToArray();

      // The menu is cleared and rebuilt on each change: the login button first, then the server
      // submenus.
      userManagementMenu.ClearItems();
      loginButton.Caption = str_LoginButtonCaption;
      userManagementMenu.AddItems(new AGBarItem[] { loginButton });

      if (!serverItems.Any()) {
        return;
      }

      // The first server submenu starts a new group, separating it from the login button.
      serverItems[0].BeginGroup = true;
      userManagementMenu.AddItems(serverItems);
    }

    /// <summary>
    /// Сменить пользователя на выбранном сервере.
    /// </summary>
    private void ChangeUserButton_ItemClick(object sender, AGBarEventArgs e) {
      // The Tag holds the server kit attached in CreateServerUserMenu; clicks from items without
      // one are ignored.
      if ((sender as AGBarItem)?.Tag is not ServerDeviceProvider.ServerKit serverKit) {
        return;
      }

      _serverDeviceProvider.ChangeUser(serverKit);
    }

    /// <summary>
    /// Выйти из учётной записи на выбранном сервере.
    /// </summary>
    private void LogoutButton_ItemClick(object sender, AGBarEventArgs e) {
      if ((sender as AGBarItem)?.Tag is not ServerDeviceProvider.ServerKit serverKit) {
        return;
      }

      _serverDeviceProvider.Logout(serverKit);
    }

    /// <summary>
    /// Войти на серверы.
    /// </summary>
    private void LoginButton_ItemClick(object sender, AGBarEventArgs e) {
      // Login covers the servers as a whole, not a single kit.
      _serverDeviceProvider.Login();
    }

    /// <summary>
    /// Обновить заголовок меню управления пользователями.
    /// </summary>
    private void UpdateUserManagementCaption() {
      // When more than one module of this exact type is loaded, the caption adds a separator and
      // this module's name; otherwise it is the plain caption.
      var hasSeveralModules = baseShellProvider.GetModulesGuidArray(IsSameModuleType).Length > 1;
      var moduleInfo = baseShellProvider.GetModuleInfo(baseShellProvider.Guid);

      userManagementMenu.Caption = str_UserManagementCaption +
        (hasSeveralModules ? StringLookup.cud(30441) + moduleInfo?.Name : null);
    }

    /// <summary>
    /// Создать набор изображений меню.
    /// </summary>
    private static ImageCollection CreateImageCollection() {
      // Four gallery images of 16 by 16 pixels are added at indexes 0 to 3 in the order shown.
      var images = new ImageCollection { ImageSize = new Size(16, 16) };
      var index = 0;

      images.InsertGalleryImage(StringLookup.cud(30453), StringLookup.cud(30463), ImageResourceCache.Default.GetImage(StringLookup.cud(30463)), index++);
      images.InsertGalleryImage(StringLookup.cud(30242), StringLookup.cud(30255), ImageResourceCache.Default.GetImage(StringLookup.cud(30255)), index++);
      images.InsertGalleryImage(StringLookup.cud(30220), StringLookup.cud(30227), ImageResourceCache.Default.GetImage(StringLookup.cud(30227)), index++);
      images.InsertGalleryImage(StringLookup.cud(30334), StringLookup.cud(30329), ImageResourceCache.Default.GetImage(StringLookup.cud(30329)), index++);

      return images;
    }

    /// <summary>
    /// Запустить загрузку файлов тахографа.
    /// </summary>
    private void DownloadTachoButton_ItemClick(object sender, AGBarEventArgs e) {
      // A click on the tacho button resets the tachograph loading command.
      tachoLoadingCommand.Reset();
    }

    /// <summary>
    /// Записать ошибку в журнал.
    /// </summary>
    private void ErrorHasOccured(Exception exception) {
      // Errors that arrive before the shell is assigned are dropped.
      var logMessageEventArgs = new ErrorHasOccuredLogMessageEventArgs(exception.Message);

      if (baseShellProvider is null) {
        return;
      }

      baseShellProvider.Logger.LogError(logMessageEventArgs.Message, exception);
    }

    /// <summary>
    /// Действия после запуска загрузки.
    /// </summary>
    private void OnStartupCompleted(Task task) {
      // Saved tasks are restored first, and only then is the tacho command enabled.
      RestoreTasks();
      tachoLoadingCommand.Enabled = true;
    }

    /// <summary>
    /// Сообщить в главном потоке о подающих сигнал устройствах.
    /// </summary>
    private object MethodReceivingFactory() {
      // With no shell there is nowhere to report, so null is returned; otherwise the result is
      // whatever InvokeMethod returns.
      if (baseShellProvider is null) {
        return null;
      }

      return baseShellProvider.InvokeMethod(new Action(NotifyReceiving));
    }

    private void NotifyReceiving() {
      // Runs on the shell's thread through InvokeMethod and tells the devices provider that data
      // is arriving.
      baseShellProvider.DevicesProvider.Receiving();
    }

    /// <summary>
    /// Создать меню пользователя сервера.
    /// </summary>
    private AGBarItem CreateServerUserMenu(ServerDeviceProvider.ServerKit serverKit) {
      // Both buttons carry the same kit in their Tag, which the click handlers read back to act on
      // that server.
      var changeUserButton = new AGBarButton(str_ChangeUserButtonCaption, Resources.ChangeUser, new Size(16, 16), true, true, false)
      {
        Tag = serverKit
      };
      changeUserButton.ItemClick += ChangeUserButton_ItemClick;

      var logoutButton = new AGBarButton(str_LogoutButtonCaption, Resources.Logout, new Size(16, 16), true, true, false)
      {
        Tag = serverKit
      };
      logoutButton.ItemClick += LogoutButton_ItemClick;

      // The submenu caption is the kit's end point text, including the user name when credentials
      // exist.
      var caption = ServerExtensions.ToHostEndPoint(serverKit.Server, serverKit.UserCredentials?.Username).ToString();

      return new AGBarMenu(caption, Resources.User, new Size(16, 16), new AGBarItem[] { changeUserButton, logoutButton }, true, true, false);
    }

    private bool IsSameModuleType(AGInterfaces.IAutoGRAPHModule module) {
      // Compares exact runtime types, so a module of a derived type does not count as the same
      // type.
      return module.GetType() == GetType();
    }
  }
}
