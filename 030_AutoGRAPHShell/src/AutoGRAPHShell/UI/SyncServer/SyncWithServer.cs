/*
 * A form that connects to a sync server and lists files whose check boxes decide whether the
 * action button can run. On load it fills the host list with saved connections plus two default
 * entries, binds the user lookup to a shared list and disables the file groups. Connect either
 * posts an empty request to a web URL or builds a proxied data loader and starts three async
 * requests (server version, users, file list). Their continuations run on the UI thread, so they
 * can update controls directly. A cancellation source and a reset event link the connection, form
 * closing and the cancel button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Classes;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules.OnlineDeviceProvider;
using DataLoader;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList.Columns;

namespace AutoGRAPHShell.UI.SyncServer
{
    public partial class SyncWithServer : XtraForm
    {
        /// <summary>
        /// Each public string marked Translatable holds a message shown to the user, with the
        /// Russian text as its default value.
        /// </summary>
        [Translatable]
        public string str_FileLoading = "Загрузка файла";

        [Translatable]
        public string str_FileUnpacking = "Распаковка файла";

        [Translatable]
        public string str_NotFound = "Файл не найден на сервере";

        [Translatable]
        public string str_FileLoaded = "Файлы загружены";

        [Translatable]
        public string str_FileDeletedSuccess = "Файл удалён";

        [Translatable]
        public string str_FileDeletedError = "Ошибка при удалении файла";

        [Translatable]
        public string str_SchemeSaveError = "Ошибка при сохранении схемы";

        [Translatable]
        public string str_SchemesSaveError = "Ошибка при сохранении схем";

        [Translatable]
        public string str_LoadingError = "Ошибка при загрузке карт";

        [Translatable]
        public string str_File = "Файл";

        [Translatable]
        public string str_PageMaps = "Карты";

        [Translatable]
        public string str_PageSchemas = "Схемы";

        [Translatable]
        public string str_PageModules = "Модули";

        [Translatable]
        public string str_Error = "Ошибка";

        [Translatable]
        public string str_ReportModuleNotFound = "Не найденно подходящих отчётов";

        [Translatable]
        public string str_InvalidResponse = "Неверный ответ от сервера";

        /// <summary>
        /// The {0} placeholder comes straight after the word with no space, so any separator has to
        /// be part of the formatted argument.
        /// </summary>
        [Translatable]
        public string str_OpenSchemeQuestion = "Открыть схему{0}?";

        [Translatable]
        public string str_CantDeleteFile = "Файл {0} невозможно удалить!";

        [Translatable]
        public string str_FileDownloadingError = "Ошибка при загрузке файла {0}";

        private const string archiveExtension = ".zip";
        /// <summary>
        /// Relative API path, kept as a constant next to the archive extension used for downloaded
        /// files.
        /// </summary>
        private const string API_GET_SCHEMA_FILE = "Api/SchemaDownload";

        private RecentStorage recentStorage;
        private InstalledModule installedModule;
        private IAutoGRAPHShell shellProvider;
        private DateTime lastSyncTime;
        private ServerInfo serverInfo;

        /// <summary>
        /// The user lookup is bound to this same list instance, so clearing or filling it changes
        /// what the lookup offers.
        /// </summary>
        private readonly List<UserItem> users = new List<UserItem>();
        private readonly Encoding dosCyrillicEncoding = Encoding.GetEncoding(866);
        /// <summary>
        /// Starts unsignalled and is set only by StopAndClose, which lets code waiting on it learn
        /// that the user stopped the operation.
        /// </summary>
        private readonly ManualResetEvent syncEvent = new ManualResetEvent(false);
        private IDataLoader dataLoader;
        private bool isWebConnection;
        /// <summary>
        /// Null until the first non-web Connect; each new connection cancels the previous source
        /// before replacing it.
        /// </summary>
        private CancellationTokenSource cancellationSource;

        /// <summary>
        /// Saved connections come first, followed by the two defaults added on load, so index 0 of
        /// the host list prefers a saved host.
        /// </summary>
        private readonly List<RecentConnectionInfo> recentConnections = new List<RecentConnectionInfo>();

        private IContainer components;
        private SimpleButton actionButton;
        private SimpleButton cancelButton;
        private FileList filesToUpdate;
        private FileList filesToDelete;
        private ImageCollection imageCollection;
        private FileList filesToRemove;
        private ProgressBarControl progressBar;
        private LayoutControl layoutControl;
        private LayoutControlGroup rootGroup;
        private TabbedControlGroup tabbedGroup;
        private LayoutControlGroup moduleGroup;
        private LayoutControlItem moduleItem;
        private LayoutControlGroup assetsGroup;
        private LayoutControlItem assetsItem;
        private LayoutControlGroup layoutGroup;
        private LayoutControlItem reportItem;
        private LabelControl statusLabel;
        private LayoutControlGroup schemeGroup;
        private FileList filesList;
        private LayoutControlItem filesItem;
        private TreeListLookUpEdit moduleLookUp;
        private DevExpress.XtraTreeList.TreeList moduleTree;
        private CheckEdit isWebCheck;
        private DropDownButton settingsButton;
        private SpinEdit portEdit;
        private TextEdit passwordEdit;
        private MRUEdit hostEdit;
        private MRUEdit loginEdit;
        private LayoutControlItem hostItem;
        private LayoutControlItem userItem;
        private LayoutControlItem passwordItem;
        private LayoutControlItem portItem;
        private LayoutControlItem settingsItem;
        private LayoutControlItem moduleLookUpItem;
        private LayoutControlItem progressItem;
        private EmptySpaceItem spacerItem;
        private CheckEdit overwriteCheck;
        private LayoutControlItem overwriteItem;

        public SyncWithServer()
        {
            InitializeComponent();
        }

        private void HandleFormLoad(object sender, EventArgs e)
        {
            // The designer also raises Load, and the settings and connection loading below must
            // not run there.
            if (DesignMode)
            {
                return;
            }

            TranslateExtendersUi.TranslateForm(new OnlineDeviceProviderModIndOptSheet());
            shellProvider = new ShellProvider();

            installedModule = AppStartup.AppSettings.installedModules.FirstOrDefault(module => module.Module is IReporter);

            filesToDelete.FileListCheckBoxClick += HandleSyncModeNone;
            filesToUpdate.FileListCheckBoxClick += HandleSyncModeOne;
            filesToRemove.FileListCheckBoxClick += HandleSyncModeTwo;
            filesList.FileListCheckBoxClick += HandleSyncModeFour;

            recentConnections.AddRange(LoadRecentConnections());

            var hostSetting = HostSetting.CreateDefault();
            // Default TCP entry using the port from the default host settings.
            recentConnections.Add(new RecentConnectionInfo
            {
                Created = DateTime.UtcNow,
                Host = hostSetting.Host,
                Port = hostSetting.Port,
                Login = hostSetting.Login,
                Password = hostSetting.Password,
                IsWeb = false
            });

            // Default web entry with the same host and credentials but fixed to port 80.
            recentConnections.Add(new RecentConnectionInfo
            {
                Created = DateTime.Now,
                Host = hostSetting.Host,
                Port = 80,
                Login = hostSetting.Login,
                Password = hostSetting.Password,
                IsWeb = true
            });

            // Several saved connections can share a host, so Distinct keeps one list entry per
            // host name.
            object[] recentHosts = recentConnections.Select(it => it.Host).Distinct().Cast<object>().ToArray();

            if (recentHosts.Any())
            {
                hostEdit.Properties.Items.AddRange(recentHosts);
                hostEdit.SelectedIndex = 0;
                // Called directly with hostEdit as the sender so the first host's stored settings
                // are applied when the form opens, as if the user had picked it.
                OnRecentSelected(hostEdit, EventArgs.Empty);
            }

            moduleLookUp.Properties.TreeList.Columns.Add(new TreeListColumn
            {
                FieldName = "Name",
                Visible = true,
                SortOrder = SortOrder.Ascending
            });

            // The lookup's single tree column shows each user's Name, sorted ascending.
            moduleLookUp.Properties.DataSource = users;

            // Every file group, the action button and the progress bar start disabled, and nothing
            // in this method turns them back on.
            assetsGroup.Enabled = layoutGroup.Enabled = schemeGroup.Enabled =
                moduleGroup.Enabled = actionButton.Enabled = progressBar.Enabled = false;
        }

        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the token passed to the user request in Connect is cancelled; the source is
            // null if only web connections were made.
            if (cancellationSource != null)
            {
                cancellationSource.Cancel();
            }
        }

        private void UpdateButtonsState(object sender,
            CellValueChangedEventArgs e, SelectionState selectionState)
        {
            // A box that has just been checked is enough to allow the action, so no list needs to
            // be scanned.
            if ((bool)e.Value)
            {
                actionButton.Enabled = true;
                return;
            }

            var list = (FileList)sender;
            // The row being unchecked is skipped because its item may still report the old
            // IsChecked value while this event runs. Example: two rows with row 1 checked and row
            // 0 being unchecked gives true, so the button stays enabled.
            bool otherChecked = list.SyncFiles != null &&
                                list.SyncFiles.Where((item, index) => index != e.RowHandle).Any(t => t.IsChecked);

            // For the list that raised the event, the row-excluding result replaces a full scan.
            // filesToDelete is matched against Map, while filesToUpdate, filesToRemove and
            // filesList are each matched against Report.
            bool mapsChecked = selectionState != SelectionState.Map
                ? filesToDelete.SyncFiles != null && filesToDelete.SyncFiles.Any(t => t.IsChecked)
                : otherChecked;
            bool reportsChecked = selectionState != SelectionState.Report
                ? filesToUpdate.SyncFiles != null && filesToUpdate.SyncFiles.Any(t => t.IsChecked)
                : otherChecked;
            bool linkedChecked = selectionState != SelectionState.Report
                ? filesToRemove.SyncFiles != null && filesToRemove.SyncFiles.Any(t => t.IsChecked)
                : otherChecked;
            bool schemasChecked = selectionState != SelectionState.Report
                ? filesList.SyncFiles != null && filesList.SyncFiles.Any(t => t.IsChecked)
                : otherChecked;

            actionButton.Enabled = mapsChecked | reportsChecked | linkedChecked | schemasChecked;
        }

        private void Connect(object sender, EventArgs e)
        {
            // Clearing the selection and the bound list first means a failed or slow connection
            // never shows users from the previous server.
            moduleLookUp.EditValue = null;
            users.Clear();

            if (cancellationSource != null)
                cancellationSource.Cancel();

            settingsButton.Enabled = false;
            // Saved so later handlers know which connection type is in use even if the check box
            // changes afterwards.
            isWebConnection = isWebCheck.Checked;

            if (isWebCheck.Checked)
            {
                var url = HttpExtenders.BuildSyncUrl(hostEdit.Text, (int)portEdit.Value, serverRoot);
                var client = new TimeoutWebClient();
                HttpExtenders.AddStandardHeaders(client, loginEdit.Text, passwordEdit.Text);
                client.UploadDataCompleted += OnSchemeUploadCompleted;
                // Posts an empty body asynchronously, and OnSchemeUploadCompleted handles the
                // reply. This path creates no cancellation source, so closing the form does not
                // cancel it.
                client.UploadDataAsync(new Uri(url), new byte[0]);
                LoadUsers(true);
                // The web path loads users without the data loader and locks the lookup
                // afterwards.
                moduleLookUp.Enabled = false;
                return;
            }

            // A fresh source is needed because the previous one may already have been cancelled
            // above.
            cancellationSource = new CancellationTokenSource();
            var token = cancellationSource.Token;
            var dataLoaderProxy = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).ProxyProvider.AttachProxy(DataLoaderFactory.Create(
                ServerVersion.Old,
                hostEdit.Text,
                (int)portEdit.Value,
                loginEdit.Text,
                passwordEdit.Text,
                false), ProxyTarget.Internal);

            dataLoader = dataLoaderProxy;
            // Set before any request below starts, so all three requests use this timeout.
            dataLoader.ConnectionTimeout = 3000;

            string OldDevicesFolder = GlobalSettings.schemesFolder;
            string unAttachedDevices = GlobalSettings.olddevicesFolder;
            string oldGeozonesFolder = GlobalSettings.oldgeoFencesFolder;
            string oldDriversFolder = GlobalSettings.olddriversFolder;
            string oldTasksFolder = GlobalSettings.oldtasksFolder;
            string oldImplementsFolder = GlobalSettings.oldimplementsFolder;
            string oldTemplatesFolder = GlobalSettings.commonDataFolder + "Templates\\" + GlobalSettings.DSC;
            // Empty when no installed module implements IReporter.
            string basicReportsTemplatePath = installedModule != null ? (installedModule.Module as IReporter).GetBasicTemplatePath() : string.Empty;
            string desktopsFolder = GlobalSettings.desktopsFolder;
            SyncFileLoader dataSynchronizer = new SyncFileLoader(
                 dataLoader, OldDevicesFolder, unAttachedDevices, oldGeozonesFolder, oldDriversFolder, oldTasksFolder, oldImplementsFolder,
                 oldTemplatesFolder, basicReportsTemplatePath, desktopsFolder, str_Error, this);

            try
            {
                // Each continuation is scheduled on the UI synchronization context because the
                // handlers update controls. Only the users request receives the cancellation
                // token.
                dataLoader.GetServerVersionAsync().ContinueWith(ShowVersionTooltip, TaskScheduler.FromCurrentSynchronizationContext());

                dataLoader.GetUsersAsync(token).ContinueWith(OnUsersLoaded, TaskScheduler.FromCurrentSynchronizationContext());

                dataSynchronizer.LoadFileListAsync(null).ContinueWith(OnSyncFilesLoaded, TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (Exception ex)
            {
                LoadUsers(true);
                settingsButton.ToolTip = string.Empty;
                // A message box needs a window handle, so the error is shown only once the form's
                // handle exists.
                if (IsHandleCreated)
                    XtraMessageBox.Show(UserLookAndFeel.Default, ex.Message);
            }
        }

        private void StopAndClose(object sender, EventArgs args)
        {
            // An enabled action button is treated as a sign that work may be waiting, so the event
            // is signalled first.
            if (actionButton.Enabled)
            {
                syncEvent.Set();
                // Sleep(0) gives up the rest of the time slice, so a thread waiting on the event
                // can run before the form closes.
                Thread.Sleep(0);
            }
            Close();
        }
    }
}
