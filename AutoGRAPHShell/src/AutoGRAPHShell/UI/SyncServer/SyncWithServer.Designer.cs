using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Classes;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules.OnlineDeviceProvider;
using DataLoader;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList.Columns;

namespace AutoGRAPHShell.UI.SyncServer
{
    public partial class SyncWithServer : DevExpress.XtraEditors.XtraForm
    {
        private const string ZipExtension = ".zip";
        private RecentStorage recentStorage;
        private AutoGRAPHShell.UI.Classes.InstalledModule installedModule;
        private IAutoGRAPHShell autoGraphShell;
        private DateTime lastSyncTime;
        private const string SchemaDownloadPath = "Api/SchemaDownload";
        private ServerInfo serverInfo;
        private IDataLoader dataLoader;
        private bool isSyncing;
        private CancellationTokenSource cancellationSource;
        [Translatable]
        public string str_FileLoading = "Загрузка файла";
        [Translatable]
        public string str_FileUnpacking = "Распаковка файла...";
        [Translatable]
        public string str_NotFound = "Не найден";
        [Translatable]
        public string str_FileLoaded = "Файл загружен";
        [Translatable]
        public string str_FileDeletedSuccess = "Файл удачно удален";
        [Translatable]
        public string str_FileDeletedError = "Ошибка удаления файла";
        [Translatable]
        public string str_SchemeSaveError = "Схема загружена, но не сохранена:\r\n";
        [Translatable]
        public string str_SchemesSaveError = "Не все схемы удалось сохранить";
        [Translatable]
        public string str_LoadingError = "Ошибка загрузки";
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
        public string str_ReportModuleNotFound = "Не удалось найти модуль для отображения отчета";
        [Translatable]
        public string str_InvalidResponse = "Неверный ответ от сервера";
        [Translatable]
        public string str_OpenSchemeQuestion = "Открыть загруженные схемы?";
        [Translatable]
        public string str_CantDeleteFile = "Не удалось удалить файл";
        [Translatable]
        public string str_FileDownloadingError = "Ошибка загрузки файл";
        private IContainer components = null;
        private SimpleButton syncButton;
        private SimpleButton cancelButton;
        private FileList localFiles;
        private FileList changedFiles;
        private DevExpress.Utils.ImageCollection imageCollection;
        private FileList pageModuleFiles;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup rootGroup;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedGroup;
        private DevExpress.XtraLayout.LayoutControlGroup mapsGroup;
        private DevExpress.XtraLayout.LayoutControlItem pageMapsItem;
        private DevExpress.XtraLayout.LayoutControlGroup schemasGroup;
        private DevExpress.XtraLayout.LayoutControlItem pageSchemasItem;
        private DevExpress.XtraLayout.LayoutControlGroup layoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem pageModulesItem;
        private DevExpress.XtraEditors.LabelControl statusLabel;
        private DevExpress.XtraLayout.LayoutControlGroup reportsGroup;
        private FileList missingFiles;
        private DevExpress.XtraLayout.LayoutControlItem reportsItem;
        private DevExpress.XtraEditors.TreeListLookUpEdit folderLookup;
        private DevExpress.XtraTreeList.TreeList moduleTree;
        private DevExpress.XtraEditors.CheckEdit WebModeCheck;
        private DevExpress.XtraEditors.DropDownButton menuButton;
        private DevExpress.XtraEditors.SpinEdit portSpin;
        private DevExpress.XtraEditors.TextEdit loginEdit;
        private DevExpress.XtraEditors.MRUEdit hostEdit;
        private DevExpress.XtraEditors.MRUEdit LoginEdit;
        private DevExpress.XtraLayout.LayoutControlItem hostItem;
        private DevExpress.XtraLayout.LayoutControlItem portItem;
        private DevExpress.XtraLayout.LayoutControlItem loginItem;
        private DevExpress.XtraLayout.LayoutControlItem passwordItem;
        private DevExpress.XtraLayout.LayoutControlItem addressItem;
        private DevExpress.XtraLayout.LayoutControlItem webItem;
        private DevExpress.XtraLayout.LayoutControlItem schemeItem;
        private DevExpress.XtraLayout.EmptySpaceItem spacerItem;
        private DevExpress.XtraEditors.CheckEdit rememberPasswordCheck;
        private DevExpress.XtraLayout.LayoutControlItem checkItem;
        private readonly System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(866);
        private readonly ManualResetEvent busyEvent = new ManualResetEvent(false);
        private readonly List<UserItem> users = new List<UserItem>();
        private readonly List<RecentConnectionInfo> recentConnections = new List<RecentConnectionInfo>();
        public SyncWithServer()
        {
            InitializeComponent();
        }
        private void OnFormLoad(object sender, EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }

            TranslateExtendersUi.TranslateForm(new OnlineDeviceProviderModIndOptSheet());

            autoGraphShell = new AutoGRAPHShell.UI.Classes.ShellProvider();

            installedModule = (AutoGRAPHShell.UI.Classes.InstalledModule)global::AppState.ModuleRegistry.installedModules.FirstOrDefault(DelegateCache.Instance.IsReporterModule);

            changedFiles.FileListCheckBoxClick += OnCellChangedMode0;
            localFiles.FileListCheckBoxClick += OnCellChangedMode1;
            pageModuleFiles.FileListCheckBoxClick += OnCellChangedMode2;
            missingFiles.FileListCheckBoxClick += OnCellChangedMode4;

            recentConnections.AddRange(LoadRecentConnections());

            var hostSetting = HostSetting.CreateDefault();
            var directConnection = new RecentConnectionInfo
            {
                Created = DateTime.UtcNow,
                Host = hostSetting.Host,
                Port = hostSetting.Port,
                Login = hostSetting.Login,
                Password = hostSetting.Password,
                IsWeb = false
            };
            recentConnections.Add(directConnection);
            var webConnection = new RecentConnectionInfo
            {
                Created = DateTime.Now,
                Host = hostSetting.Host,
                Port = 80,
                Login = hostSetting.Login,
                Password = hostSetting.Password,
                IsWeb = true
            };
            recentConnections.Add(webConnection);

            var hosts = recentConnections.Select(DelegateCache.Instance.GetHost).Distinct().Cast<object>().ToArray();
            if (hosts.Any())
            {
                hostEdit.Properties.Items.AddRange(hosts);
                hostEdit.SelectedIndex = 0;
                OnRecentSelectionChanged(hostEdit, EventArgs.Empty);
            }

            folderLookup.Properties.TreeList.Columns.Add(new TreeListColumn {FieldName = "DeviceId", Visible = true, SortOrder = System.Windows.Forms.SortOrder.Ascending});

            folderLookup.Properties.DataSource = users;

            schemasGroup.Enabled = layoutGroup.Enabled = reportsGroup.Enabled = mapsGroup.Enabled = syncButton.Enabled = progressBar.Enabled = false;
        }
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (cancellationSource == null)
            {
                return;
            }

            cancellationSource.Cancel();
        }
        private void UpdateButtonState(object sender, CellValueChangedEventArgs e, CellChangeKind kind)
        {
            var state = new CellChangeState();
            state.RowEventArgs = e;

            if ((bool)state.RowEventArgs.Value)
            {
                syncButton.Enabled = true;
                return;
            }

            var fileList = (FileList)sender;
            var otherChecked = fileList.SyncFiles != null && fileList.SyncFiles.Where(state.IsDifferentRow).Any(DelegateCache.Instance.IsItemChecked);

            var changedSelected = kind != CellChangeKind.ChangedFiles ? changedFiles.SyncFiles != null && changedFiles.SyncFiles.Any(DelegateCache.Instance.IsItemSelected) : otherChecked;

            var localSelected = kind != CellChangeKind.LocalFiles ? localFiles.SyncFiles != null && localFiles.SyncFiles.Any(DelegateCache.Instance.IsItemChosen) : otherChecked;

            var moduleSelected = kind != CellChangeKind.LocalFiles ? pageModuleFiles.SyncFiles != null && pageModuleFiles.SyncFiles.Any(DelegateCache.Instance.IsItemPicked) : otherChecked;

            var missingSelected = kind != CellChangeKind.LocalFiles ? missingFiles.SyncFiles != null && missingFiles.SyncFiles.Any(DelegateCache.Instance.IsItemMarked) : otherChecked;

            syncButton.Enabled = changedSelected || localSelected || moduleSelected || missingSelected;
        }
        private void SetBusyState(bool state)
        {
            var updater = new ControlStateUpdater();
            updater.Owner = this;
            updater.IsEnabledState = state;

            if (Disposing || IsDisposed)
            {
                return;
            }

            Invoke(new Action(updater.ApplyEnabledState));
        }
    }
}
