/*
 * Lists the user's schemes, both local ones and those on the server, in a grid, and lets the user
 * upload a scheme, add a key version, download, synchronize or delete one. Each action button
 * locks the form with LockControls(false) and starts a BackgroundWorkerWithToken. Its DoWork
 * resolves the focused row to a SchemesSynchronizerForForm and calls the scheme loader, with
 * progress shown in the status bar. The completion handler then shows the outcome, saves
 * connection info on success, reloads the list with LoadSchemes(true) and unlocks. LoadSchemes
 * uses the user's granted rights to decide which action columns appear, merges local new-format
 * schemes with the server list, and restores row focus. CustomRowCellEdit swaps in an empty editor
 * wherever an action does not apply to a row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AutoGRAPHShell.UI.Controls;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DryIoc;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using IContainer = System.ComponentModel.IContainer;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public partial class SchemesManagerForm : XtraForm
    {
        /// <summary>
        /// Status text written by LockControls whenever the form is unlocked.
        /// </summary>
        [Translatable]
        public string str_Ready = "Готов";

        [Translatable]
        public string str_SchemeOpening = "Открытие схемы...";

        [Translatable]
        public string str_Confirmation = "Подтверждение";

        [Translatable]
        public string str_SureConfirmation = "Вы уверены?";

        [Translatable]
        public string str_SchemeWasAdded = "Схема успешно добавлена.";

        /// <summary>
        /// Texts ending in ": " get either the exception message or the returned SchemeAccessResult
        /// appended to them.
        /// </summary>
        [Translatable]
        public string str_SchemeCantBeAdded = "Схема не удалось добавить: ";

        [Translatable]
        public string str_KeyRevisionWasAdded = "Ключевая версия успешно добавлена.";

        [Translatable]
        public string str_KeyRevisionCantBeAdded = "Ключевую версию не удалось добавить: ";

        [Translatable]
        public string str_SchemeWasDeleted = "Схема успешно удалена.";

        [Translatable]
        public string str_SchemeCantBeDeleted = "Схему не удалось удалить: ";

        /// <summary>
        /// Asked only when synchronization is available. Yes becomes a merge through
        /// Synchronizer_SynchronizeScheme, No a plain download, and Cancel aborts. The Yes and No
        /// buttons are relabelled with str_Merge and str_Discard.
        /// </summary>
        [Translatable]
        public string str_SchemeDownloadQuestion = "Схема была изменена локально. Выполнить слияние локальных изменений с серверной версией? \"Нет\" - локальные изменения будут уничтожены. \"Отмена\" - действие будет отменено.";

        [Translatable]
        public string str_SchemeWasDownloaded = "Схема успешно загружена.";

        [Translatable]
        public string str_SchemeDownloadError = "Не удалось загрузить схему: ";

        [Translatable]
        public string str_SchemeWasSynchronized = "Схема успешно синхронизирована.";

        [Translatable]
        public string str_SchemeSynchronizeError = "Не удалось синхронизировать схему: ";

        [Translatable]
        public string str_OpenSchemeQuestion = "Открыть новую версию схемы?";

        [Translatable]
        public string str_ListIsEmpty = "Список схем пуст.";

        [Translatable]
        public string str_Loading = "Загрузка...";

        [Translatable]
        public string str_DeletingScheme = "Удаление схемы...";

        [Translatable]
        public string str_LoadingListError = "Не удалось загрузить список схем: ";

        [Translatable]
        public string str_Merge = "Слияние";

        [Translatable]
        public string str_Discard = "Уничтожить";

        /// <summary>
        /// Follows the availability message when merging is impossible. Answering OK leads to a
        /// plain download, which discards local changes.
        /// </summary>
        [Translatable]
        public string str_DiscardLocalChanges = "Выполнить загрузку схемы с уничтожением локальных изменений??";

        [Translatable]
        public string str_AddScheme = "Загрузка схемы на сервер...";

        [Translatable]
        public string str_ReadSchemeFilesForUpload = "Чтение файлов схемы для загрузки ...";

        [Translatable]
        public string str_UploadFilesToServer = "Загрузка файлов на сервер...";

        [Translatable]
        public string str_DownloadSchemeInfo = "Получение информации о схеме...";

        [Translatable]
        public string str_IncorrectInfoFile = "Получен некорректный файл информации о схеме. Обратитесь к администратору.";

        [Translatable]
        public string str_DownloadFilesFromServer = "Загрузка файлов с сервера...";

        [Translatable]
        public string str_SaveSchemeFiles = "Сохранение файлов схемы на диск...";

        [Translatable]
        public string str_DeleteSchemeFiles = "Удаление временных файлов с сервера...";

        [Translatable]
        public string str_GetSchemeStructure = "Получение структуры схемы...";

        [Translatable]
        public string str_ReadSchemeFiles = "Чтение файлов схемы...";

        [Translatable]
        public string str_ReadSyncFiles = "Чтение файлов синхронизации...";

        [Translatable]
        public string str_CheckChanges = "Проверка изменений...";

        [Translatable]
        public string str_SynchronizeFiles = "Синхронизация файлов...";

        [Translatable]
        public string str_DeleteFilesFromServer = "Удаление временных файлов с сервера...";

        [Translatable]
        public string str_NewRevision = "Получена новая ключевая версия с сервера...";

        [Translatable]
        public string str_SaveFileToSync = "Обновление файла на сервере...";

        [Translatable]
        public string str_DeleteFileFromSync = "Удаление файла с сервера...";

        [Translatable]
        public string str_Completing = "Завершение...";

        /// <summary>
        /// Supplies the user's rights and the scheme loader to LoadSchemes. It is set to null when
        /// authentication starts.
        /// </summary>
        private IDataLoader _dataLoader;
        /// <summary>
        /// Replaced on every LoadSchemes call. Each worker DoWork and the download dialog use it.
        /// </summary>
        private ISchemeLoader _schemeLoader;
        /// <summary>
        /// Bound as the grid's data source. LoadSchemes replaces it with a sorted or filtered copy,
        /// so the grid must be rebound afterwards.
        /// </summary>
        private List<SchemesSynchronizerForForm> _schemes;
        /// <summary>
        /// Chooses between the loading text and the empty-list text in
        /// GridView_CustomDrawEmptyForeground.
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// Controls whether the upload column is visible and whether upload buttons are offered.
        /// </summary>
        private bool _hasUploadRights;
        /// <summary>
        /// Controls whether the delete column is visible and whether delete buttons are offered.
        /// </summary>
        private bool _hasDeleteRights;
        /// <summary>
        /// True when the user holds UserManagement, which also grants upload and delete rights.
        /// </summary>
        private bool _launchedByAdmin;
        /// <summary>
        /// Connection captured at the end of a successful LoadSchemes. SaveServerInfo stores it per
        /// scheme, and a disconnect clears it.
        /// </summary>
        private RecentConnectionInfo _lastServerInfo;
        /// <summary>
        /// Background used for the row under the mouse, set in UpdateHighlightColor.
        /// </summary>
        private Color _highlightColor;
        /// <summary>
        /// Bare editor placed in action cells where the action does not apply, so no button is
        /// drawn there.
        /// </summary>
        private readonly RepositoryItem _emptyItem = new RepositoryItem();
        /// <summary>
        /// Row under the mouse pointer. -1 means no row is highlighted.
        /// </summary>
        private int _highlightedRowHandle = -1;

        /// <summary>
        /// Holds components owned by the form, such as the tooltip controller. Dispose releases
        /// them.
        /// </summary>
        private IContainer components;
        private LabelControl _labelControl;
        private GridControl _gridControl;
        private GridView _gridView;
        private TabbedControlGroup _tabbedControlGroup;
        private GridColumn _colCaption;
        private GridColumn _colServerModified;
        private GridColumn _colUpload;
        private RepositoryItemButtonEdit _btnUpload;
        private GridColumn _colDownload;
        private RepositoryItemButtonEdit _btnDownload;
        private GridColumn _colSynchronize;
        private RepositoryItemButtonEdit _btnSynchronize;
        private GridColumn _colDelete;
        private RepositoryItemButtonEdit _btnDelete;
        private GridColumn _colModified;
        private SimpleButton _btnClose;
        private PanelControl _bottomPanel;
        private GroupControl _groupControl;
        private LabelControl _lblStatus;
        private ProgressBarControl _progressBarControl1;
        private PanelControl _statusPanel;
        private PanelControl _loadingPanel;
        private AuthControl _authControl;
        private PanelControl _topPanel;
        /// <summary>
        /// Uses the same glyph as the synchronize button, but its EditorButton is built with the
        /// enabled flag false. It is shown when AvailabilityMessage is non-empty.
        /// </summary>
        private RepositoryItemButtonEdit _btnSynchronizeUnavailable;
        private GridColumn _colKeyVersion;
        private RepositoryItemButtonEdit _btnKeyVersion;
        private ToolTipController _toolTipController;

        /// <summary>
        /// The list is created empty so that LoadSchemes can always call Clear on it.
        /// </summary>
        public SchemesManagerForm()
        {
            InitializeComponent();
            _schemes = new List<SchemesSynchronizerForForm>();
        }

        #region Form closing

        /// <summary>
        /// Blocks only user-initiated closes, and only while _btnClose is disabled, that is, while
        /// a worker runs. Other close reasons pass through.
        /// </summary>
        private void XtraForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = !_btnClose.Enabled;
        }

        #endregion

        #region Schemes loading

        /// <summary>
        /// DoWork for loading the list on a worker thread. The grid belongs to the UI thread, so it
        /// is cleared through Invoke. Progress moves through 5, 25, 35 and 100.
        /// </summary>
        private void DataLoader_RetrieveList(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorkerWithToken;
            (sender as BackgroundWorkerWithToken)?.ReportProgress(5, str_Loading);
            // Clearing first keeps the grid from showing the old list while it is being rebuilt.
            if (InvokeRequired) Invoke((Action) ClearDataSource);
            else _gridControl.DataSource = null;
            worker?.ReportProgress(25, str_Loading);
            worker?.ReportProgress(35, str_Loading);
            // Called with selectKeyVersionAfter false, so a failure propagates into e.Error and is
            // reported by DataLoader_RetrieveCompleted.
            LoadSchemes();
            worker?.ReportProgress(100, str_Completing);
        }

        /// <summary>
        /// Logs and shows a load failure, then unlocks the form in every case.
        /// </summary>
        private void DataLoader_RetrieveCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                GlobalSettings.LogError(str_LoadingListError + e.Error.Message, e.Error);
                XtraMessageBox.Show(this, str_LoadingListError + e.Error.Message, string.Empty, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            LockControls();
            _isLoading = false;
        }

        /// <summary>
        /// Rebuilds the grid's list and can run on either thread, because every grid access checks
        /// InvokeRequired. With selectKeyVersionAfter false, exceptions are rethrown for the worker
        /// to catch. With true, they are shown and logged here, as the UI-thread completion
        /// handlers need.
        /// </summary>
        private void LoadSchemes(bool selectKeyVersionAfter = false)
        {
            try
            {
                _isLoading = true;
                // Read before rebinding, because clearing the data source loses the focused row.
                var selectedRowHandle = _gridView.FocusedRowHandle;

                // Only rights in the Granted state count.
                var user = _dataLoader.GetUserManager().GetRights().Where(r => r.RightState == RightState.Granted)
                    .ToArray();
                _launchedByAdmin = user.Any(r => r.RightType == RightType.UserManagement);
                _hasUploadRights = _launchedByAdmin || user.Any(r => r.RightType == RightType.SchemeWriter);
                _hasDeleteRights = _launchedByAdmin || user.Any(r => r.RightType == RightType.SchemeAdmin);
                if (InvokeRequired) Invoke((Action) ClearDataSourceAndUpdateColumns);
                else
                {
                    _gridControl.DataSource = null;
                    // A VisibleIndex of -1 hides the column. 3 and 7 are the positions the
                    // designer gives these columns.
                    _colUpload.VisibleIndex = _hasUploadRights ? 3 : -1;
                    _colDelete.VisibleIndex = _hasDeleteRights ? 7 : -1;
                }

                // Fetched again on each load so that it matches the current connection.
                _schemeLoader = _dataLoader.GetSchemeLoader();

                _schemes.Clear();
                // Local entries come first, taken only from included schemes with NewFormat set.
                foreach (var scheme in AppStartup.AppSettings.includedSchemes.Where(s => s.NewFormat))
                {
                    _schemes.Add(new SchemesSynchronizerForForm(scheme,
                        (GlobalSettings) AppStartup.AppSettings, GlobalSettings.Container.Resolve<ISchemeItemsStorage>(), _schemeLoader));
                }

                // If the server result is not Ok, the grid is not rebound. It stays empty and
                // shows the empty-list text.
                var list = _schemeLoader.GetSchemeList();
                if (list.Result == SchemeAccessResult.Ok)
                {
                    foreach (var info in list.Schemes)
                    {
                        // A server scheme that matches a local entry by id gets its server info
                        // and server modified time, converted to local time. Otherwise a
                        // server-only entry is added.
                        var scheme = _schemes.FirstOrDefault(s => s.SchemeId == info.Id);
                        if (scheme != null)
                        {
                            scheme.ServerSchemeInfo = info;
                            var localInfo = info.GetSchemeStoreInfo();
                            scheme.ModifiedTimeOnServer = localInfo.Modified.ToLocalTime();
                        }
                        else _schemes.Add(scheme = new SchemesSynchronizerForForm(info,
                            (GlobalSettings) AppStartup.AppSettings, GlobalSettings.Container.Resolve<ISchemeItemsStorage>(),
                            _schemeLoader));

                        // The availability check runs without being awaited. Its result is read
                        // later through AvailabilityMessage by CustomRowCellEdit and the tooltip.
                        Task.Factory.StartNew(scheme.RefreshAvailability);
                    }

                    // Without upload rights, local-only schemes are dropped, since upload is the
                    // only action that applies to them. For example, local A, server B and
                    // local-only C become just B.
                    _schemes = (_hasUploadRights
                        ? _schemes.OrderBy(s => s.Caption).ToList()
                        : _schemes.Where(s => s.HasServerInfo).OrderBy(s => s.Caption).ToList());

                    if (InvokeRequired) Invoke((Action) LoadSchemesToDataSource);
                    else _gridControl.DataSource = _schemes;
                }

                // Restores the previous row handle if there was one. Otherwise it focuses the
                // currently open scheme.
                if (selectedRowHandle > -1)
                {
                    if (InvokeRequired) Invoke((Action) (() => _gridView.FocusedRowHandle = selectedRowHandle));
                    else _gridView.FocusedRowHandle = selectedRowHandle;
                }
                else
                {
                    // IndexOf(null) yields -1 when no entry matches, so nothing is focused.
                    var selectedIndex =
                        _schemes.IndexOf(_schemes.FirstOrDefault(s =>
                            s.SchemeId == AppStartup.AppSettings.CurrentScheme?.GUID));
                    if (selectedIndex > -1)
                    {
                        // GetRowHandle maps the list index to a row handle, because the grid's
                        // sort can reorder rows.
                        if (InvokeRequired) Invoke((Action) (() =>
                            _gridView.FocusedRowHandle = _gridView.GetRowHandle(selectedIndex)));
                        else _gridView.FocusedRowHandle = _gridView.GetRowHandle(selectedIndex);
                    }
                }

                // Reached only if the whole load succeeded, so SaveServerInfo never stores the
                // connection of a failed load.
                _lastServerInfo = _authControl.GetConnectionInfo();
            }
            catch (Exception ex)
            {
                // A bare throw keeps the stack trace for the worker's e.Error.
                if (!selectKeyVersionAfter) throw;
                XtraMessageBox.Show(this, str_LoadingListError + ex.Message, string.Empty, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                GlobalSettings.LogError(str_LoadingListError + ex.Message, ex);
            }
            finally
            {
                // Runs on both the success and error paths.
                _isLoading = false;
            }
        }

        /// <summary>
        /// Writes the last successful connection for the focused scheme. It does nothing without a
        /// focused scheme or after a disconnect. If that scheme is currently open, the main
        /// window's update menu state is refreshed.
        /// </summary>
        private void SaveServerInfo()
        {
            var scheme = GetSchemeByRowHandle(_gridView.FocusedRowHandle);
            if (scheme == null) return;
            if (_lastServerInfo == null) return;
            SchemeServerInfoCrypt.SaveDataToFile(scheme.SchemeId, _lastServerInfo);
            if (AppStartup.AppSettings.CurrentScheme?.GUID == scheme.SchemeId)
                AppStartup.MainWindow.UpdateSchemeUpdatesMenuState(true);
        }

        /// <summary>
        /// Delegate passed to Invoke by DataLoader_RetrieveList.
        /// </summary>
        private void ClearDataSource()
        {
            _gridControl.DataSource = null;
        }

        /// <summary>
        /// UI-thread version of the clear-and-hide branch in LoadSchemes. It must run after the
        /// right flags are set.
        /// </summary>
        private void ClearDataSourceAndUpdateColumns()
        {
            _gridControl.DataSource = null;
            _colUpload.VisibleIndex = _hasUploadRights ? 3 : -1;
            _colDelete.VisibleIndex = _hasDeleteRights ? 7 : -1;
        }

        /// <summary>
        /// Rebinds to the list LoadSchemes just replaced.
        /// </summary>
        private void LoadSchemesToDataSource()
        {
            _gridControl.DataSource = _schemes;
        }

        #endregion

        #region Upload new version

        /// <summary>
        /// Upload handler. The desktop layout is saved only when the open scheme has no unsaved
        /// modifications, then the form locks and the worker starts.
        /// </summary>
        private void ucScheme_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (AppStartup.AppSettings.CurrentScheme != null &&
                !AppStartup.AppSettings.CurrentScheme.WasModified)
                AppStartup.SaveDesktopLayout();

            LockControls(false);
            var worker = new BackgroundWorkerWithToken {WorkerReportsProgress = true};
            worker.DoWork += Synchronizer_AddSchemeWithKeyVersion;
            worker.ProgressChanged += OnSynchronizerProgressChanged;
            worker.RunWorkerCompleted += Synchronizer_AddSchemeCompleted;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread but reads FocusedRowHandle. Focus cannot change meanwhile,
        /// because LockControls(false) disables the group containing the grid.
        /// </summary>
        private void Synchronizer_AddSchemeWithKeyVersion(object sender, DoWorkEventArgs e)
        {
            var scheme = GetSchemeByRowHandle(_gridView.FocusedRowHandle);
            if (scheme == null) return;
            var worker = sender as BackgroundWorkerWithToken;
            // The callback forwards the synchronizer's progress and state to ReportProgress, which
            // reaches OnSynchronizerProgressChanged.
            e.Result = scheme.UploadToServer(_schemeLoader, (progress, state) => worker.ReportProgress(progress, state));
        }

        /// <summary>
        /// Errors are logged and shown. A non-Ok result is shown with its enum name, and an Ok
        /// result also stores the connection info.
        /// </summary>
        private void Synchronizer_AddSchemeCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                GlobalSettings.LogError(str_SchemeCantBeAdded + e.Error.Message, e.Error);
                XtraMessageBox.Show(this, str_SchemeCantBeAdded + e.Error.Message, string.Empty, 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                var result = (SchemeAccessResult) e.Result;
                if (result == SchemeAccessResult.Ok)
                {
                    SaveServerInfo();
                    XtraMessageBox.Show(this, str_SchemeWasAdded, string.Empty,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    XtraMessageBox.Show(this, str_SchemeCantBeAdded + result, string.Empty, MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }

            // Reloads after every outcome so the grid reflects the server's state.
            // LoadSchemes(true) reports its own errors, and the form is unlocked afterwards.
            LoadSchemes(true);
            LockControls();
        }

        #endregion

        #region New key version

        /// <summary>
        /// Follows the same flow as the upload handler, but with Synchronizer_AddKeyVersion as the
        /// work and its own completion handler.
        /// </summary>
        private void KeyVersion_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (AppStartup.AppSettings.CurrentScheme != null &&
                !AppStartup.AppSettings.CurrentScheme.WasModified)
                AppStartup.SaveDesktopLayout();

            LockControls(false);
            var worker = new BackgroundWorkerWithToken {WorkerReportsProgress = true};
            worker.DoWork += Synchronizer_AddKeyVersion;
            worker.ProgressChanged += OnSynchronizerProgressChanged;
            worker.RunWorkerCompleted += Synchronizer_AddKeyVersionCompleted;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Mirrors Synchronizer_AddSchemeCompleted with key-version messages.
        /// </summary>
        private void Synchronizer_AddKeyVersionCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                GlobalSettings.LogError(str_KeyRevisionCantBeAdded + e.Error.Message, e.Error);
                XtraMessageBox.Show(this, str_KeyRevisionCantBeAdded + e.Error.Message, string.Empty,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                var result = (SchemeAccessResult) e.Result;
                if (result == SchemeAccessResult.Ok)
                {
                    SaveServerInfo();
                    XtraMessageBox.Show(this, str_KeyRevisionWasAdded, string.Empty,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    XtraMessageBox.Show(this, str_KeyRevisionCantBeAdded + result, string.Empty,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            LoadSchemes(true);
            LockControls();
        }

        #endregion

        #region Download scheme

        /// <summary>
        /// Chooses between merging and a plain download. If the scheme cannot be edited locally or
        /// is not present, result stays No and a plain download follows without asking.
        /// </summary>
        private void Download_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var scheme = GetSchemeByRowHandle(_gridView.FocusedRowHandle);
            if (scheme == null) return;
            var result = DialogResult.No;
            if (scheme.CanEditScheme && scheme.HasScheme)
            {
                // An empty message means synchronization is possible.
                var message = scheme.IsSynchronizeAvailable(_schemeLoader);
                if (string.IsNullOrEmpty(message))
                {
                    // Localizer.Active is global, so the previous localizer is restored right
                    // after the dialog. Otherwise other message boxes would keep the Merge and
                    // Discard captions.
                    var localizer = DevExpress.XtraEditors.Controls.Localizer.Active;
                    DevExpress.XtraEditors.Controls.Localizer.Active =
                        new XtraMessageBoxLocalizer(localizer, str_Merge, str_Discard);
                    result = XtraMessageBox.Show(this, str_SchemeDownloadQuestion, str_Confirmation,
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question);
                    DevExpress.XtraEditors.Controls.Localizer.Active = localizer;
                }
                else result = XtraMessageBox.Show(this, message + Environment.NewLine + str_DiscardLocalChanges, str_Confirmation,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question);
                // Only Cancel aborts. An OK answer is not Yes, so it takes the plain download
                // path.
                if (result == DialogResult.Cancel) return;
            }

            LockControls(false);
            var worker = new BackgroundWorkerWithToken {WorkerReportsProgress = true};
            // Yes runs Synchronizer_SynchronizeScheme. No and OK run Scheme_Download_DoWork.
            if (result == DialogResult.Yes)
            {
                worker.DoWork += Synchronizer_SynchronizeScheme;
                worker.ProgressChanged += OnSynchronizerProgressChanged;
                worker.RunWorkerCompleted += Synchronizer_SynchronizeCompleted;
            }
            else
            {
                worker.DoWork += Scheme_Download_DoWork;
                worker.ProgressChanged += OnSynchronizerProgressChanged;
                worker.RunWorkerCompleted += Scheme_Download_Completed;
            }
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Returns an error string from DownloadWithoutSynchronization. Null or empty means
        /// success.
        /// </summary>
        void Scheme_Download_DoWork(object sender, DoWorkEventArgs e)
        {
            var scheme = GetSchemeByRowHandle(_gridView.FocusedRowHandle);
            if (scheme == null) return;
            var worker = sender as BackgroundWorkerWithToken;
            e.Result = scheme.DownloadWithoutSynchronization(_schemeLoader,
                (progress, state) => worker.ReportProgress(progress, state), null);
        }

        /// <summary>
        /// Unlocks first, which re-enables _btnClose. Otherwise the Close inside OpenScheme would
        /// be cancelled by XtraForm_FormClosing.
        /// </summary>
        private void Scheme_Download_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            LockControls();
            if (e.Error != null)
            {
                GlobalSettings.LogError(str_SchemeDownloadError + e.Error.Message, e.Error);
                XtraMessageBox.Show(this, str_SchemeDownloadError + e.Error.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                LoadSchemes(true);
                return;
            }

            var error = (string) e.Result;
            if (string.IsNullOrEmpty(error))
            {
                var scheme = GetSchemeByRowHandle(_gridView.FocusedRowHandle);
                if (scheme != null)
                {
                    SaveServerInfo();
                    // The local list is refreshed so the newly downloaded scheme can be found by
                    // id.
                    AppStartup.AppSettings.RefreshLocalSchemesList();
                    var localScheme = AppStartup.AppSettings.includedSchemes.FirstOrDefault(r => r.GUID == scheme.SchemeId);
                    if (localScheme != null)
                    {
                        // If the downloaded scheme is the one currently open, it reopens without
                        // asking. Otherwise the user is asked.
                        bool openScheme = localScheme.GUID == AppStartup.AppSettings.CurrentScheme?.GUID || XtraMessageBox.Show(this,
                                              str_SchemeWasDownloaded + Environment.NewLine + str_OpenSchemeQuestion + Environment.NewLine + scheme.Caption + "?",
                                              str_Confirmation, MessageBoxButtons.YesNo) == DialogResult.Yes;

                        if (openScheme)
                        {
                            OpenScheme(localScheme);
                            // Returns without reloading, because the form is closing.
                            return;
                        }
                    }
                }
            }
            else XtraMessageBox.Show(this, str_SchemeDownloadError + error, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Reached after a failure, a declined open, or when the scheme is not found locally.
            LoadSchemes(true);
        }

        #endregion

        #region Synchronize scheme

        /// <summary>
        /// Runs the synchronize column's action, Synchronize with true, sharing its completion
        /// handler with the merge path.
        /// </summary>
        private void Synchronize_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            LockControls(false);
            var worker = new BackgroundWorkerWithToken {WorkerReportsProgress = true};
            worker.DoWork += Synchronizer_DownloadWithSync;
            worker.ProgressChanged += OnSynchronizerProgressChanged;
            worker.RunWorkerCompleted += Synchronizer_SynchronizeCompleted;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Merge path chosen in the download dialog. It differs from Synchronizer_DownloadWithSync
        /// only in the boolean passed to Synchronize. Here the layout is saved on the worker
        /// thread.
        /// </summary>
        private void Synchronizer_SynchronizeScheme(object sender, DoWorkEventArgs e)
        {
            var scheme = GetSchemeByRowHandle(_gridView.FocusedRowHandle);
            if (scheme == null) return;
            var worker = sender as BackgroundWorkerWithToken;
            if (AppStartup.AppSettings.CurrentScheme != null &&
                !AppStartup.AppSettings.CurrentScheme.WasModified)
                AppStartup.SaveDesktopLayout();
            e.Result = scheme.Synchronize(_schemeLoader, false,
                (progress, state) => worker.ReportProgress(progress, state), null, null, null);
        }

        /// <summary>
        /// Worker for the synchronize column button.
        /// </summary>
        private void Synchronizer_DownloadWithSync(object sender, DoWorkEventArgs e)
        {
            var scheme = GetSchemeByRowHandle(_gridView.FocusedRowHandle);
            if (scheme == null) return;
            var worker = sender as BackgroundWorkerWithToken;
            if (AppStartup.AppSettings.CurrentScheme != null &&
                !AppStartup.AppSettings.CurrentScheme.WasModified)
                AppStartup.SaveDesktopLayout();
            e.Result = scheme.Synchronize(_schemeLoader, true,
                (progress, state) => worker.ReportProgress(progress, state), null, null, null);
        }

        /// <summary>
        /// Shared completion for both synchronize paths. It unlocks before any OpenScheme call for
        /// the same reason as Scheme_Download_Completed.
        /// </summary>
        private void Synchronizer_SynchronizeCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            LockControls();
            if (e.Error != null)
            {
                GlobalSettings.LogError(str_SchemeSynchronizeError + e.Error.Message, e.Error);
                XtraMessageBox.Show(this, str_SchemeSynchronizeError + e.Error.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                LoadSchemes(true);
                return;
            }

            var result = (SchemeAccessResult) e.Result;
            if (result == SchemeAccessResult.Ok)
            {
                var synchronizer = GetSchemeByRowHandle(_gridView.FocusedRowHandle);
                if (synchronizer != null)
                {
                    SaveServerInfo();
                    AppStartup.AppSettings.RefreshLocalSchemesList();
                    // The list was refreshed just before, so the local scheme record reflects the
                    // synchronized files.
                    AGScheme scheme = AppStartup.AppSettings.includedSchemes.FirstOrDefault(r => r.GUID == synchronizer.SchemeId);
                    if (scheme != null)
                    {
                        var openScheme = scheme.GUID == AppStartup.AppSettings.CurrentScheme?.GUID || XtraMessageBox.Show(this,
                                             str_SchemeWasSynchronized + Environment.NewLine + str_OpenSchemeQuestion + Environment.NewLine + synchronizer.Caption + "?",
                                             str_Confirmation,
                                             MessageBoxButtons.YesNo) == DialogResult.Yes;

                        if (openScheme)
                        {
                            OpenScheme(scheme);
                            return;
                        }
                    }
                }
            }
            else XtraMessageBox.Show(this, str_SchemeSynchronizeError + result, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            LoadSchemes(true);
        }

        #endregion

        #region Scheme deleting

        /// <summary>
        /// Asks for confirmation before deleting. No aborts before anything is locked.
        /// </summary>
        private void Delete_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var scheme = GetSchemeByRowHandle(_gridView.FocusedRowHandle);
            if (scheme == null) return;
            if (XtraMessageBox.Show(this, str_SureConfirmation, str_Confirmation, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.No) return;
            if (AppStartup.AppSettings.CurrentScheme != null &&
                !AppStartup.AppSettings.CurrentScheme.WasModified)
                AppStartup.SaveDesktopLayout();

            LockControls(false);
            var worker = new BackgroundWorkerWithToken {WorkerReportsProgress = true};
            worker.DoWork += Synchronizer_DeleteScheme;
            worker.ProgressChanged += OnSynchronizerProgressChanged;
            worker.RunWorkerCompleted += Synchronizer_DeleteSchemeCompleted;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Passes the server scheme info with true to DeleteScheme, and reports 25 before the call
        /// and 100 after it.
        /// </summary>
        private void Synchronizer_DeleteScheme(object sender, DoWorkEventArgs e)
        {
            var scheme = GetSchemeByRowHandle(_gridView.FocusedRowHandle);
            if (scheme == null) return;
            var worker = sender as BackgroundWorkerWithToken;
            if (sender is BackgroundWorkerWithToken)
                worker.ReportProgress(25, str_DeletingScheme);
            e.Result = _schemeLoader.DeleteScheme(scheme.ServerSchemeInfo, true);
            worker?.ReportProgress(100, str_Completing);
        }

        /// <summary>
        /// The scheme is read only to log its id. The null-conditional access lets logging proceed
        /// without a focused row.
        /// </summary>
        private void Synchronizer_DeleteSchemeCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var scheme = GetSchemeByRowHandle(_gridView.FocusedRowHandle);
            if (e.Error != null)
            {
                GlobalSettings.LogError(str_SchemeCantBeDeleted + e.Error.Message, e.Error);
                XtraMessageBox.Show(this, str_SchemeCantBeDeleted + e.Error.Message, string.Empty, 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                var result = (SchemeAccessResult) e.Result;
                if (result == SchemeAccessResult.Ok)
                {
                    GlobalSettings.LogInfo(str_SchemeWasDeleted + scheme?.SchemeId);
                    XtraMessageBox.Show(this, str_SchemeWasDeleted, string.Empty,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    XtraMessageBox.Show(this, str_SchemeCantBeDeleted + result, string.Empty, MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }

            LoadSchemes(true);
            LockControls();
        }

        #endregion

        #region Form controls, actions and status

        /// <summary>
        /// The argument reads inverted. True unlocks: controls enabled, default cursor, ready
        /// status. False enters the busy state: progress reset to 0, loading panel shown, wait
        /// cursor, and grid, auth control and close button disabled.
        /// </summary>
        private void LockControls(bool lockSchemeList = true)
        {
            if (!lockSchemeList) _progressBarControl1.Position = 0;
            _loadingPanel.Visible = !lockSchemeList;
            Cursor = lockSchemeList ? Cursors.Default : Cursors.WaitCursor;
            _groupControl.Enabled = _authControl.Enabled = _btnClose.Enabled = lockSchemeList;
            if (lockSchemeList) _lblStatus.Text = str_Ready;
        }

        /// <summary>
        /// Non-string or empty states move only the bar. Other states are shown with ".." appended.
        /// </summary>
        private void OnSynchronizerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            _progressBarControl1.Position = e.ProgressPercentage;
            if (!(e.UserState is string state) || string.IsNullOrEmpty(state)) return;
            _lblStatus.Text = state + "..";
        }

        private void LookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            // Recomputed when the skin changes, so the hover tint follows the current theme.
            UpdateHighlightColor((UserLookAndFeel) sender);
        }

        /// <summary>
        /// Alpha 40 out of 255 turns the skin's highlight color into a faint tint over the row.
        /// </summary>
        private void UpdateHighlightColor(ISkinProvider provider)
        {
            _highlightColor = CommonSkins.GetSkin(provider).Colors[CommonColors.Highlight];
            _highlightColor = Color.FromArgb(40, _highlightColor);
        }

        private void XtraForm_Close(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only the hovered row is restyled. Other rows keep their default appearance.
        /// </summary>
        private void GridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.RowHandle == _highlightedRowHandle) e.Appearance.BackColor = _highlightColor;
        }

        /// <summary>
        /// Shows the loading text while LoadSchemes runs and the empty-list text otherwise,
        /// centered in the grid.
        /// </summary>
        private void GridView_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            e.Cache.DrawString(_isLoading ? str_Loading : str_ListIsEmpty, e.Appearance.Font,
                e.Appearance.GetForeBrush(e.Cache), e.Bounds,
                new StringFormat {Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center});
        }

        /// <summary>
        /// Highlights the row under the pointer. Outside rows the hit handle is invalid, so no data
        /// row matches it.
        /// </summary>
        private void GridView_MouseMove(object sender, MouseEventArgs e)
        {
            SetHighlight(_gridView.CalcHitInfo(e.Location).RowHandle);
        }

        private void GridView_MouseLeave(object sender, EventArgs e)
        {
            // -1 clears the highlight when the pointer leaves the grid.
            SetHighlight(-1);
        }

        /// <summary>
        /// Picks the editor for each action cell. Negative handles, which are not data rows, are
        /// skipped. For example, a local-only scheme shows only upload, when the user has upload
        /// rights.
        /// </summary>
        private void GridView_CustomCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.RowHandle < 0) return;
            var iVersion = GetSchemeByRowHandle(e.RowHandle);
            if (iVersion == null) return;
            // Upload is offered only for schemes that have no server info yet.
            if (_hasUploadRights && e.Column == _colUpload)
                e.RepositoryItem = iVersion.HasServerInfo ? _emptyItem : _btnUpload;

            if (e.Column == _colDownload)
                e.RepositoryItem = iVersion.HasServerInfo ? _btnDownload : _emptyItem;

            if (e.Column == _colSynchronize)
            {
                var message = iVersion.AvailabilityMessage;
                // Needs server info, a local copy and edit rights. The disabled button appears
                // when an availability message exists, and nothing appears otherwise.
                e.RepositoryItem = iVersion.HasServerInfo && iVersion.HasScheme && iVersion.CanEditScheme
                    ? (string.IsNullOrEmpty(message) ? _btnSynchronize : _btnSynchronizeUnavailable)
                    : _emptyItem;
            }

            if (e.Column == _colKeyVersion)
            {
                // Key version additionally requires IsSynchronizeSupported but not CanEditScheme.
                e.RepositoryItem = iVersion.HasServerInfo && iVersion.HasScheme && iVersion.IsSynchronizeSupported
                    ? _btnKeyVersion
                    : _emptyItem;
            }

            // Delete is offered only with delete rights, for server schemes whose items are
            // editable.
            if (!_hasDeleteRights || e.Column != _colDelete) return;
            e.RepositoryItem = iVersion.HasServerInfo && iVersion.CanEditItems ? _btnDelete : _emptyItem;
        }

        #endregion

        #region Custom sorting

        /// <summary>
        /// Custom sort for the caption column. Rows with a server time sort before rows without
        /// one. Ties leave Handled false, so the grid falls back to comparing captions. For
        /// example, descending negates -1 to 1, putting local-only rows first.
        /// </summary>
        private void GridView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Column != _colCaption) return;
            var row1 = (SchemesSynchronizerForForm) e.RowObject1;
            var row2 = (SchemesSynchronizerForForm) e.RowObject2;
            e.Result = CompareDates(row1, row2);
            if (e.SortOrder == DevExpress.Data.ColumnSortOrder.Descending) e.Result = -e.Result;

            if (e.Result != 0) e.Handled = true;
        }

        /// <summary>
        /// Returns nonzero only when exactly one row has a server time, which is why XOR is used.
        /// Returns -1 when the first row has it and 1 when the second does.
        /// </summary>
        private static int CompareDates(SchemesSynchronizerForForm info1, SchemesSynchronizerForForm info2)
        {
            if (info1.ModifiedTimeOnServer.HasValue ^ info2.ModifiedTimeOnServer.HasValue)
                return info1.ModifiedTimeOnServer.HasValue ? -1 : 1;
            return 0;
        }

        #endregion

        #region Tooltips

        /// <summary>
        /// Explains a disabled synchronize button. The conditions match those that choose
        /// _btnSynchronizeUnavailable in CustomCellEdit.
        /// </summary>
        private void SchemesManagerForm_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != _gridControl) return;
            var hitInfo = _gridView.CalcHitInfo(e.ControlMousePosition);
            if (hitInfo.Column != _colSynchronize || !hitInfo.InRow) return;
            var schemeInfo = GetSchemeByRowHandle(hitInfo.RowHandle);
            if (schemeInfo == null || !schemeInfo.HasServerInfo || !schemeInfo.HasScheme ||
                !schemeInfo.CanEditScheme) return;
            if (string.IsNullOrEmpty(schemeInfo.AvailabilityMessage)) return;
            // The Object key combines hit test and row handle, so moving to another row produces a
            // separate tooltip.
            e.Info = new ToolTipControlInfo(schemeInfo, schemeInfo.AvailabilityMessage)
                {Object = hitInfo.HitTest + hitInfo.RowHandle};
        }

        #endregion

        /// <summary>
        /// Drops the old loader and locks the form while authentication runs.
        /// </summary>
        private void AuthControl_AuthenticationStarted(object sender, EventArgs e)
        {
            _dataLoader = null;
            LockControls(false);
        }

        /// <summary>
        /// Shows the authentication error, then unlocks the form.
        /// </summary>
        private void AuthControl_Error(object sender, ErrorEventArgs e)
        {
            XtraMessageBox.Show(this, e.Message, str_LoadingListError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            LockControls();
        }

        /// <summary>
        /// Clearing the connection info makes SaveServerInfo do nothing until a new load succeeds.
        /// </summary>
        private void AuthControl_Disconnected(object sender, EventArgs e)
        {
            _gridControl.DataSource = null;
            _lastServerInfo = null;
        }

        /// <summary>
        /// Repaints both the old and the new row, so RowCellStyle removes the old tint and applies
        /// the new one.
        /// </summary>
        private void SetHighlight(int rowHandle)
        {
            if (_highlightedRowHandle == rowHandle) return;
            _gridView.RefreshRow(_highlightedRowHandle);
            _highlightedRowHandle = rowHandle;
            _gridView.RefreshRow(_highlightedRowHandle);
        }

        /// <summary>
        /// Returns null for handles that are not data rows, such as -1. Every caller checks for
        /// that.
        /// </summary>
        private SchemesSynchronizerForForm GetSchemeByRowHandle(int rowHandle)
        {
            return _gridView.GetRow(rowHandle) as SchemesSynchronizerForForm;
        }

        /// <summary>
        /// The form closes before the scheme starts. Being async void, its exceptions are not seen
        /// by callers.
        /// </summary>
        private async void OpenScheme(AGScheme scheme)
        {
            _lblStatus.Text = str_SchemeOpening;
            Close();
            if (scheme == null) return;
            await AppStartup.StartModuleAsync(scheme.GUID, default(LaunchOptions), null);
        }

        /// <summary>
        /// Releases designer-owned components, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: auth panel on top, grid in the middle, status and progress bar at the
        /// bottom. Grid columns sit at positions 0 to 7, which LoadSchemes reuses. The six button
        /// editors are registered with the grid so CustomCellEdit can swap them per cell.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var editorButtonImageOptions1 = new EditorButtonImageOptions();
            var serializableAppearanceObject1 = new SerializableAppearanceObject();
            var serializableAppearanceObject2 = new SerializableAppearanceObject();
            var serializableAppearanceObject3 = new SerializableAppearanceObject();
            var serializableAppearanceObject4 = new SerializableAppearanceObject();
            var editorButtonImageOptions2 = new EditorButtonImageOptions();
            var serializableAppearanceObject5 = new SerializableAppearanceObject();
            var serializableAppearanceObject6 = new SerializableAppearanceObject();
            var serializableAppearanceObject7 = new SerializableAppearanceObject();
            var serializableAppearanceObject8 = new SerializableAppearanceObject();
            var editorButtonImageOptions3 = new EditorButtonImageOptions();
            var serializableAppearanceObject9 = new SerializableAppearanceObject();
            var serializableAppearanceObject10 = new SerializableAppearanceObject();
            var serializableAppearanceObject11 = new SerializableAppearanceObject();
            var serializableAppearanceObject12 = new SerializableAppearanceObject();
            var editorButtonImageOptions4 = new EditorButtonImageOptions();
            var serializableAppearanceObject13 = new SerializableAppearanceObject();
            var serializableAppearanceObject14 = new SerializableAppearanceObject();
            var serializableAppearanceObject15 = new SerializableAppearanceObject();
            var serializableAppearanceObject16 = new SerializableAppearanceObject();
            var editorButtonImageOptions5 = new EditorButtonImageOptions();
            var serializableAppearanceObject17 = new SerializableAppearanceObject();
            var serializableAppearanceObject18 = new SerializableAppearanceObject();
            var serializableAppearanceObject19 = new SerializableAppearanceObject();
            var serializableAppearanceObject20 = new SerializableAppearanceObject();
            var editorButtonImageOptions6 = new EditorButtonImageOptions();
            var serializableAppearanceObject21 = new SerializableAppearanceObject();
            var serializableAppearanceObject22 = new SerializableAppearanceObject();
            var serializableAppearanceObject23 = new SerializableAppearanceObject();
            var serializableAppearanceObject24 = new SerializableAppearanceObject();
            _gridControl = new GridControl();
            _gridView = new GridView();
            _colCaption = new GridColumn();
            _colModified = new GridColumn();
            _colServerModified = new GridColumn();
            _colUpload = new GridColumn();
            _btnUpload = new RepositoryItemButtonEdit();
            _colKeyVersion = new GridColumn();
            _btnKeyVersion = new RepositoryItemButtonEdit();
            _colDownload = new GridColumn();
            _btnDownload = new RepositoryItemButtonEdit();
            _colSynchronize = new GridColumn();
            _btnSynchronize = new RepositoryItemButtonEdit();
            _colDelete = new GridColumn();
            _btnDelete = new RepositoryItemButtonEdit();
            _btnSynchronizeUnavailable = new RepositoryItemButtonEdit();
            _toolTipController = new ToolTipController(components);
            _labelControl = new LabelControl();
            _tabbedControlGroup = new TabbedControlGroup();
            _btnClose = new SimpleButton();
            _authControl = new AuthControl();
            _bottomPanel = new PanelControl();
            _statusPanel = new PanelControl();
            _lblStatus = new LabelControl();
            _loadingPanel = new PanelControl();
            _progressBarControl1 = new ProgressBarControl();
            _groupControl = new GroupControl();
            _topPanel = new PanelControl();
            ((ISupportInitialize) _gridControl).BeginInit();
            ((ISupportInitialize) _gridView).BeginInit();
            ((ISupportInitialize) _btnUpload).BeginInit();
            ((ISupportInitialize) _btnKeyVersion).BeginInit();
            ((ISupportInitialize) _btnDownload).BeginInit();
            ((ISupportInitialize) _btnSynchronize).BeginInit();
            ((ISupportInitialize) _btnDelete).BeginInit();
            ((ISupportInitialize) _btnSynchronizeUnavailable).BeginInit();
            ((ISupportInitialize) _tabbedControlGroup).BeginInit();
            ((ISupportInitialize) _bottomPanel).BeginInit();
            _bottomPanel.SuspendLayout();
            ((ISupportInitialize) _statusPanel).BeginInit();
            _statusPanel.SuspendLayout();
            ((ISupportInitialize) _loadingPanel).BeginInit();
            _loadingPanel.SuspendLayout();
            ((ISupportInitialize) _progressBarControl1.Properties).BeginInit();
            ((ISupportInitialize) _groupControl).BeginInit();
            _groupControl.SuspendLayout();
            ((ISupportInitialize) _topPanel).BeginInit();
            _topPanel.SuspendLayout();
            SuspendLayout();
            // 
            // _gridControl
            // 
            _gridControl.DataSource = typeof(SchemesSynchronizer);
            _gridControl.Dock = DockStyle.Fill;
            _gridControl.Location = new Point(2, 20);
            _gridControl.MainView = _gridView;
            _gridControl.Name = StringResolver.Decode("", 58355);
            _gridControl.RepositoryItems.AddRange(new RepositoryItem[]
            {
                _btnUpload, _btnDownload, _btnSynchronize, _btnDelete, _btnSynchronizeUnavailable, _btnKeyVersion
            });
            _gridControl.Size = new Size(630, 315);
            _gridControl.TabIndex = 0;
            _gridControl.ToolTipController = _toolTipController;
            _gridControl.ViewCollection.AddRange(new BaseView[] {_gridView});
            // 
            // _gridView
            // 
            _gridView.Columns.AddRange(new[]
            {
                _colCaption, _colModified, _colServerModified, _colUpload, _colKeyVersion, _colDownload,
                _colSynchronize, _colDelete
            });
            _gridView.FocusRectStyle = DrawFocusRectStyle.None;
            _gridView.GridControl = _gridControl;
            _gridView.Name = StringResolver.Decode("", 60936);
            _gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            _gridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            _gridView.OptionsCustomization.AllowColumnMoving = false;
            _gridView.OptionsCustomization.AllowGroup = false;
            _gridView.OptionsCustomization.AllowQuickHideColumns = false;
            _gridView.OptionsMenu.EnableColumnMenu = false;
            _gridView.OptionsMenu.EnableFooterMenu = false;
            _gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            _gridView.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DefaultBoolean.False;
            _gridView.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DefaultBoolean.False;
            _gridView.OptionsView.ShowDetailButtons = false;
            _gridView.OptionsView.ShowGroupPanel = false;
            _gridView.OptionsView.ShowIndicator = false;
            _gridView.SortInfo.AddRange(new[]
            {
                new GridColumnSortInfo(_colCaption, DevExpress.Data.ColumnSortOrder.Ascending)
            });
            _gridView.RowCellStyle += GridView_RowCellStyle;
            _gridView.CustomRowCellEdit += GridView_CustomCellEdit;
            _gridView.CustomDrawEmptyForeground += GridView_CustomDrawEmptyForeground;
            _gridView.CustomColumnSort += GridView_CustomColumnSort;
            _gridView.MouseMove += GridView_MouseMove;
            _gridView.MouseLeave += GridView_MouseLeave;
            // 
            // _colCaption
            // 
            _colCaption.Caption = StringResolver.Decode("", 60542);
            _colCaption.FieldName = StringResolver.Decode("", 60542);
            _colCaption.Name = StringResolver.Decode("", 59848);
            _colCaption.OptionsColumn.AllowEdit = false;
            _colCaption.OptionsColumn.ReadOnly = true;
            _colCaption.Visible = true;
            _colCaption.VisibleIndex = 0;
            _colCaption.Width = 168;
            // 
            // _colModified
            // 
            _colModified.Caption = StringResolver.Decode("", 60708);
            _colModified.DisplayFormat.FormatString = StringResolver.Decode("", 59709);
            _colModified.DisplayFormat.FormatType = FormatType.DateTime;
            _colModified.FieldName = StringResolver.Decode("", 63119);
            _colModified.Name = StringResolver.Decode("", 59704);
            _colModified.OptionsColumn.AllowEdit = false;
            _colModified.OptionsColumn.AllowGroup = DefaultBoolean.False;
            _colModified.OptionsColumn.AllowMove = false;
            _colModified.OptionsColumn.ReadOnly = true;
            _colModified.OptionsFilter.AllowFilter = false;
            _colModified.Visible = true;
            _colModified.VisibleIndex = 1;
            _colModified.Width = 130;
            // 
            // _colServerModified
            // 
            _colServerModified.Caption = StringResolver.Decode("", 61654);
            _colServerModified.DisplayFormat.FormatString = StringResolver.Decode("", 59709);
            _colServerModified.DisplayFormat.FormatType = FormatType.DateTime;
            _colServerModified.FieldName = StringResolver.Decode("", 63042);
            _colServerModified.Name = StringResolver.Decode("", 60018);
            _colServerModified.OptionsColumn.AllowEdit = false;
            _colServerModified.OptionsColumn.AllowGroup = DefaultBoolean.False;
            _colServerModified.OptionsColumn.AllowMove = false;
            _colServerModified.OptionsColumn.ReadOnly = true;
            _colServerModified.OptionsFilter.AllowFilter = false;
            _colServerModified.Visible = true;
            _colServerModified.VisibleIndex = 2;
            _colServerModified.Width = 130;
            // 
            // _colUpload
            // 
            _colUpload.Caption = StringResolver.Decode("", 57680);
            _colUpload.ColumnEdit = _btnUpload;
            _colUpload.ImageOptions.Alignment = StringAlignment.Center;
            _colUpload.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.wgm;
            _colUpload.MaxWidth = 40;
            _colUpload.MinWidth = 40;
            _colUpload.Name = StringResolver.Decode("", 58382);
            _colUpload.OptionsColumn.AllowGroup = DefaultBoolean.False;
            _colUpload.OptionsColumn.AllowMove = false;
            _colUpload.OptionsColumn.AllowSort = DefaultBoolean.False;
            _colUpload.OptionsColumn.ShowCaption = false;
            _colUpload.OptionsFilter.AllowFilter = false;
            _colUpload.ToolTip = StringResolver.Decode("", 63328);
            _colUpload.Visible = true;
            _colUpload.VisibleIndex = 3;
            _colUpload.Width = 40;
            // 
            // _btnUpload
            // 
            _btnUpload.AutoHeight = false;
            editorButtonImageOptions1.SvgImage = AutoGRAPHShell.UI.Properties.Resources.wgm;
            _btnUpload.Buttons.AddRange(new[]
            {
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1,
                    new KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2,
                    serializableAppearanceObject3, serializableAppearanceObject4, StringResolver.Decode("", 63328),
                    null, (SuperToolTip) null, ToolTipAnchor.Default)
            });
            _btnUpload.Name = StringResolver.Decode("", 60912);
            _btnUpload.TextEditStyle = TextEditStyles.HideTextEditor;
            _btnUpload.ButtonClick += ucScheme_ButtonPressed;
            // 
            // _colKeyVersion
            // 
            _colKeyVersion.Caption = StringResolver.Decode("", 62810);
            _colKeyVersion.ColumnEdit = _btnKeyVersion;
            _colKeyVersion.ImageOptions.Alignment = StringAlignment.Center;
            _colKeyVersion.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.wju;
            _colKeyVersion.MaxWidth = 40;
            _colKeyVersion.MinWidth = 40;
            _colKeyVersion.Name = StringResolver.Decode("", 63615);
            _colKeyVersion.OptionsColumn.AllowGroup = DefaultBoolean.False;
            _colKeyVersion.OptionsColumn.AllowMove = false;
            _colKeyVersion.OptionsColumn.AllowSort = DefaultBoolean.False;
            _colKeyVersion.OptionsColumn.ShowCaption = false;
            _colKeyVersion.OptionsFilter.AllowFilter = false;
            _colKeyVersion.ToolTip = StringResolver.Decode("", 62810);
            _colKeyVersion.Visible = true;
            _colKeyVersion.VisibleIndex = 4;
            _colKeyVersion.Width = 40;
            // 
            // _btnKeyVersion
            // 
            _btnKeyVersion.AutoHeight = false;
            editorButtonImageOptions2.SvgImage = AutoGRAPHShell.UI.Properties.Resources.wju;
            _btnKeyVersion.Buttons.AddRange(new[]
            {
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions2,
                    new KeyShortcut(Keys.None), serializableAppearanceObject5, serializableAppearanceObject6,
                    serializableAppearanceObject7, serializableAppearanceObject8, "", null, (SuperToolTip) null,
                    ToolTipAnchor.Default)
            });
            _btnKeyVersion.Name = StringResolver.Decode("", 60969);
            _btnKeyVersion.TextEditStyle = TextEditStyles.HideTextEditor;
            _btnKeyVersion.ButtonClick += KeyVersion_ButtonClick;
            // 
            // _colDownload
            // 
            _colDownload.Caption = StringResolver.Decode("", 61662);
            _colDownload.ColumnEdit = _btnDownload;
            _colDownload.ImageOptions.Alignment = StringAlignment.Center;
            _colDownload.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.whw;
            _colDownload.MaxWidth = 40;
            _colDownload.MinWidth = 40;
            _colDownload.Name = StringResolver.Decode("", 63370);
            _colDownload.OptionsColumn.AllowGroup = DefaultBoolean.False;
            _colDownload.OptionsColumn.AllowMove = false;
            _colDownload.OptionsColumn.AllowSort = DefaultBoolean.False;
            _colDownload.OptionsColumn.ShowCaption = false;
            _colDownload.OptionsFilter.AllowFilter = false;
            _colDownload.ToolTip = StringResolver.Decode("", 59629);
            _colDownload.Visible = true;
            _colDownload.VisibleIndex = 5;
            _colDownload.Width = 40;
            // 
            // _btnDownload
            // 
            _btnDownload.AutoHeight = false;
            editorButtonImageOptions3.ImageIndex = 1;
            editorButtonImageOptions3.SvgImage = AutoGRAPHShell.UI.Properties.Resources.whw;
            _btnDownload.Buttons.AddRange(new[]
            {
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions3,
                    new KeyShortcut(Keys.None), serializableAppearanceObject9, serializableAppearanceObject10,
                    serializableAppearanceObject11, serializableAppearanceObject12, StringResolver.Decode("", 59629),
                    null, (SuperToolTip) null, ToolTipAnchor.Default)
            });
            _btnDownload.Name = StringResolver.Decode("", 60871);
            _btnDownload.TextEditStyle = TextEditStyles.HideTextEditor;
            _btnDownload.ButtonClick += Download_ButtonClick;
            // 
            // _colSynchronize
            // 
            _colSynchronize.Caption = StringResolver.Decode("", 61494);
            _colSynchronize.ColumnEdit = _btnSynchronize;
            _colSynchronize.ImageOptions.Alignment = StringAlignment.Center;
            _colSynchronize.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.wse;
            _colSynchronize.MaxWidth = 40;
            _colSynchronize.MinWidth = 40;
            _colSynchronize.Name = StringResolver.Decode("", 59465);
            _colSynchronize.OptionsColumn.AllowGroup = DefaultBoolean.False;
            _colSynchronize.OptionsColumn.AllowMove = false;
            _colSynchronize.OptionsColumn.AllowSort = DefaultBoolean.False;
            _colSynchronize.OptionsColumn.ShowCaption = false;
            _colSynchronize.OptionsFilter.AllowFilter = false;
            _colSynchronize.ToolTip = StringResolver.Decode("", 59594);
            _colSynchronize.Visible = true;
            _colSynchronize.VisibleIndex = 6;
            _colSynchronize.Width = 40;
            // 
            // _btnSynchronize
            // 
            _btnSynchronize.AutoHeight = false;
            editorButtonImageOptions4.ImageIndex = 2;
            editorButtonImageOptions4.SvgImage = AutoGRAPHShell.UI.Properties.Resources.wse;
            _btnSynchronize.Buttons.AddRange(new[]
            {
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions4,
                    new KeyShortcut(Keys.None), serializableAppearanceObject13, serializableAppearanceObject14,
                    serializableAppearanceObject15, serializableAppearanceObject16, StringResolver.Decode("", 59594),
                    null, (SuperToolTip) null, ToolTipAnchor.Default)
            });
            _btnSynchronize.Name = StringResolver.Decode("", 61475);
            _btnSynchronize.TextEditStyle = TextEditStyles.HideTextEditor;
            _btnSynchronize.ButtonClick += Synchronize_ButtonClick;
            // 
            // _colDelete
            // 
            _colDelete.Caption = StringResolver.Decode("", 60757);
            _colDelete.ColumnEdit = _btnDelete;
            _colDelete.ImageOptions.Alignment = StringAlignment.Center;
            _colDelete.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.whp;
            _colDelete.MaxWidth = 40;
            _colDelete.MinWidth = 40;
            _colDelete.Name = StringResolver.Decode("", 61272);
            _colDelete.OptionsColumn.AllowGroup = DefaultBoolean.False;
            _colDelete.OptionsColumn.AllowMove = false;
            _colDelete.OptionsColumn.AllowSort = DefaultBoolean.False;
            _colDelete.OptionsColumn.ShowCaption = false;
            _colDelete.OptionsFilter.AllowFilter = false;
            _colDelete.ToolTip = StringResolver.Decode("", 60167);
            _colDelete.Visible = true;
            _colDelete.VisibleIndex = 7;
            _colDelete.Width = 40;
            // 
            // _btnDelete
            // 
            _btnDelete.AutoHeight = false;
            editorButtonImageOptions5.ImageIndex = 3;
            editorButtonImageOptions5.SvgImage = AutoGRAPHShell.UI.Properties.Resources.whp;
            _btnDelete.Buttons.AddRange(new[]
            {
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions5,
                    new KeyShortcut(Keys.None), serializableAppearanceObject17, serializableAppearanceObject18,
                    serializableAppearanceObject19, serializableAppearanceObject20, StringResolver.Decode("", 60167),
                    null, (SuperToolTip) null, ToolTipAnchor.Default)
            });
            _btnDelete.Name = StringResolver.Decode("", 61566);
            _btnDelete.TextEditStyle = TextEditStyles.HideTextEditor;
            _btnDelete.ButtonClick += Delete_ButtonClick;
            // 
            // _btnSynchronizeUnavailable
            // 
            _btnSynchronizeUnavailable.AutoHeight = false;
            editorButtonImageOptions6.ImageIndex = 2;
            editorButtonImageOptions6.SvgImage = AutoGRAPHShell.UI.Properties.Resources.wse;
            _btnSynchronizeUnavailable.Buttons.AddRange(new[]
            {
                new EditorButton(ButtonPredefines.Glyph, "", -1, false, true, false, editorButtonImageOptions6,
                    new KeyShortcut(Keys.None), serializableAppearanceObject21, serializableAppearanceObject22,
                    serializableAppearanceObject23, serializableAppearanceObject24, "", null, (SuperToolTip) null,
                    ToolTipAnchor.Default)
            });
            _btnSynchronizeUnavailable.Name = StringResolver.Decode("", 62755);
            _btnSynchronizeUnavailable.TextEditStyle = TextEditStyles.HideTextEditor;
            // 
            // _toolTipController
            // 
            _toolTipController.GetActiveObjectInfo += SchemesManagerForm_GetActiveObjectInfo;
            // 
            // _labelControl
            // 
            _labelControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _labelControl.AutoSizeMode = LabelAutoSizeMode.None;
            _labelControl.Location = new Point(295, 446);
            _labelControl.Name = StringResolver.Decode("", 59082);
            _labelControl.Size = new Size(169, 13);
            _labelControl.TabIndex = 25;
            // 
            // _tabbedControlGroup
            // 
            _tabbedControlGroup.CustomizationFormText = StringResolver.Decode("", 58004);
            _tabbedControlGroup.Location = new Point(0, 74);
            _tabbedControlGroup.Name = StringResolver.Decode("", 58004);
            _tabbedControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            _tabbedControlGroup.SelectedTabPage = null;
            _tabbedControlGroup.SelectedTabPageIndex = -1;
            _tabbedControlGroup.Size = new Size(885, 292);
            // 
            // _btnClose
            // 
            _btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _btnClose.DialogResult = DialogResult.Cancel;
            _btnClose.Location = new Point(412, 3);
            _btnClose.Name = StringResolver.Decode("", 58613);
            _btnClose.Size = new Size(100, 23);
            _btnClose.TabIndex = 0;
            _btnClose.Text = StringResolver.Decode("", 61050);
            _btnClose.Click += XtraForm_Close;
            // 
            // _authControl
            // 
            _authControl.AutoValidate = AutoValidate.EnableAllowFocusChange;
            _authControl.CanDisconnect = true;
            _authControl.ClearPasswordAfterAuth = false;
            _authControl.Dock = DockStyle.Left;
            _authControl.Location = new Point(2, 2);
            _authControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            _authControl.MinimumSize = new Size(250, 80);
            _authControl.Name = StringResolver.Decode("", 58394);
            _authControl.Size = new Size(420, 98);
            _authControl.TabIndex = 0;
            _authControl.AuthenticationStarted += AuthControl_AuthenticationStarted;
            _authControl.Error += AuthControl_Error;
            _authControl.Authenticated += AuthControl_Authenticated;
            _authControl.Disconnected += AuthControl_Disconnected;
            // 
            // _bottomPanel
            // 
            _bottomPanel.Controls.Add(_statusPanel);
            _bottomPanel.Controls.Add(_loadingPanel);
            _bottomPanel.Dock = DockStyle.Bottom;
            _bottomPanel.Location = new Point(0, 439);
            _bottomPanel.Name = StringResolver.Decode("", 61399);
            _bottomPanel.Size = new Size(634, 33);
            _bottomPanel.TabIndex = 2;
            // 
            // _statusPanel
            // 
            _statusPanel.BorderStyle = BorderStyles.NoBorder;
            _statusPanel.Controls.Add(_lblStatus);
            _statusPanel.Controls.Add(_btnClose);
            _statusPanel.Dock = DockStyle.Fill;
            _statusPanel.Location = new Point(117, 2);
            _statusPanel.Name = StringResolver.Decode("", 57353);
            _statusPanel.Size = new Size(515, 29);
            _statusPanel.TabIndex = 1;
            // 
            // _lblStatus
            // 
            _lblStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _lblStatus.Location = new Point(6, 8);
            _lblStatus.Name = StringResolver.Decode("", 62714);
            _lblStatus.Size = new Size(31, 13);
            _lblStatus.TabIndex = 28;
            _lblStatus.Text = StringResolver.Decode("", 59183);
            // 
            // _loadingPanel
            // 
            _loadingPanel.BorderStyle = BorderStyles.NoBorder;
            _loadingPanel.Controls.Add(_progressBarControl1);
            _loadingPanel.Dock = DockStyle.Left;
            _loadingPanel.Location = new Point(2, 2);
            _loadingPanel.Name = StringResolver.Decode("", 58920);
            _loadingPanel.Size = new Size(115, 29);
            _loadingPanel.TabIndex = 0;
            _loadingPanel.Visible = false;
            // 
            // _progressBarControl1
            // 
            _progressBarControl1.Location = new Point(8, 5);
            _progressBarControl1.Name = StringResolver.Decode("", 59952);
            _progressBarControl1.Size = new Size(101, 18);
            _progressBarControl1.TabIndex = 0;
            // 
            // _groupControl
            // 
            _groupControl.Controls.Add(_gridControl);
            _groupControl.Dock = DockStyle.Fill;
            _groupControl.Location = new Point(0, 102);
            _groupControl.Name = StringResolver.Decode("", 63090);
            _groupControl.Size = new Size(634, 337);
            _groupControl.TabIndex = 1;
            _groupControl.Text = StringResolver.Decode("", 60704);
            // 
            // _topPanel
            // 
            _topPanel.Controls.Add(_authControl);
            _topPanel.Dock = DockStyle.Top;
            _topPanel.Location = new Point(0, 0);
            _topPanel.Name = StringResolver.Decode("", 61892);
            _topPanel.Size = new Size(634, 102);
            _topPanel.TabIndex = 0;
            // 
            // SchemesManagerForm
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(634, 472);
            Controls.Add(_groupControl);
            Controls.Add(_topPanel);
            Controls.Add(_bottomPanel);
            Controls.Add(_labelControl);
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(650, 330);
            Name = StringResolver.Decode("", 58709);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = StringResolver.Decode("", 60520);
            FormClosing += XtraForm_FormClosing;
            Load += XtraForm_Load;
            Shown += XtraForm_Shown;
            ((ISupportInitialize) _gridControl).EndInit();
            ((ISupportInitialize) _gridView).EndInit();
            ((ISupportInitialize) _btnUpload).EndInit();
            ((ISupportInitialize) _btnKeyVersion).EndInit();
            ((ISupportInitialize) _btnDownload).EndInit();
            ((ISupportInitialize) _btnSynchronize).EndInit();
            ((ISupportInitialize) _btnDelete).EndInit();
            ((ISupportInitialize) _btnSynchronizeUnavailable).EndInit();
            ((ISupportInitialize) _tabbedControlGroup).EndInit();
            ((ISupportInitialize) _bottomPanel).EndInit();
            _bottomPanel.ResumeLayout(false);
            ((ISupportInitialize) _statusPanel).EndInit();
            _statusPanel.ResumeLayout(false);
            _statusPanel.PerformLayout();
            ((ISupportInitialize) _loadingPanel).EndInit();
            _loadingPanel.ResumeLayout(false);
            ((ISupportInitialize) _progressBarControl1.Properties).EndInit();
            ((ISupportInitialize) _groupControl).EndInit();
            _groupControl.ResumeLayout(false);
            ((ISupportInitialize) _topPanel).EndInit();
            _topPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
