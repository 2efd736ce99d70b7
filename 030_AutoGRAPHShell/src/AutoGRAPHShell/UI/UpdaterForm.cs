/*
 * Drives an update dialog that checks for updates, lists the newer packages it finds, downloads
 * them with progress shown in megabytes, and stores two settings (check at startup, beta branch)
 * in the application config. A check runs as a long-running task whose continuation returns to the
 * UI thread in ProcessResult, which fills the package list that the download, the progress
 * callback and installation all read later. A single ManualResetEvent is shared with the update
 * manager: the check and the download reset it, ApplyUpdates sets it, and once it is set the
 * progress callback stops the download and the finish callback shows nothing. SetUpdateManager
 * must be called before the form loads, because OnLoad and every check use the manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.UI.Classes.AutoUpdater;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Properties;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraWaitForm;
using TKCommon.SystemConfiguration;

namespace AutoGRAPHShell.UI
{
    public partial class UpdaterForm : XtraForm
    {
        #region Members

        private const string CheckAtStartupKey = "CheckAtStartup";
        private const string CheckBeta = "CheckBeta";
        private const int FormWidth = 390;

        // One megabyte, precalculated constant
        private const float Megabyte = 1048576.0f;
        /// <summary>
        /// Holds the packages chosen by the last successful check; it is rebuilt on each
        /// UpdatesFound result and is the list that is downloaded, measured for progress and
        /// installed.
        /// </summary>
        private readonly List<VersionApplicationPackage> _downloadableApplicationPackages = new List<VersionApplicationPackage>();
        private readonly ManualResetEvent _manualResetEvent = new ManualResetEvent(false);
        private UpdateManager _updateManager;
        /// <summary>
        /// _checkingNow keeps checks from overlapping; _runtimeInstallationRequired turns the
        /// Update button into a way to open runtime download pages instead of starting a download.
        /// </summary>
        private bool _checkingNow, _runtimeInstallationRequired;

        /// <summary>
        /// These Translatable fields hold the default Russian texts that the form reads each time
        /// it builds a message or a progress line.
        /// </summary>
        [Translatable]
        public string str_PartNameUpdater = "Программа обновления";

        [Translatable]
        public string str_PartNameAg = "Ядро AutoGraph";

        [Translatable]
        public string str_PartNameDx = "Библиотека DevExpress";

        [Translatable]
        public string str_SomeFilesDownloadedWithError = "Невозможно проверить обновления, сервер недоступен или отсутствует подключение к Интернету";

        [Translatable]
        public string str_Warning = "Обновление AutoGRAPH";

        [Translatable]
        public string str_UpdateNow = "Сейчас идет загрузка обновлений.\r\nПопытка обновить AutoGRAPH привидёт к повреждению файлов";

        [Translatable]
        public string str_net5InstallationRequired = "Для обновления необходимо установить/обновить Microsoft .NET Runtime 5.0 x64." + Environment.NewLine + "После установки, перезапустите программу обновлений." +
                                                     Environment.NewLine + "Обновления также можно загрузить вручную с нашего сайта.";

        [Translatable]
        public string CheckForUpdates = "Проверка обновлений AutoGRAPH";

        [Translatable]
        public string UpdatesAvailable = "Есть возможность обновить AutoGRAPH";

        /// <summary>
        /// The {0} placeholder receives the localized application name in ProcessResult.
        /// </summary>
        [Translatable]
        public string UpdatesNotFound = "У вас установлена самая последняя версия {0}";

        [Translatable]
        public string DownloadingUpdate = "Доступны обновления, выполняется загрузка";

        [Translatable]
        public string Of = "из";

        [Translatable]
        public string UpdatesAreDowmloaded = "Задание на обновление AutoGRAPH выполнено успешно";

        [Translatable]
        public string RequiredAdmin = "Запустите программу от лица администратора.";

        [Translatable]
        public string ConnectionFiled = "Невозможно проверить обновления, сервер недоступен или отсутствует подключение к Интернету";

        [Translatable]
        public string CorruptedFile = "Обновления получены, но не установлены: некорректная контрольная сумма файлов";

        [Translatable]
        public string UserCanceled = "Обновление отменено пользователем";

        #endregion

        #region Constructor

        public UpdaterForm()
        {
            InitializeComponent();

            ClearTempFile();
            // The checkboxes are set here, before the window handle exists, so OnSettingChanged
            // returns early and these initial values are not written back to the config or
            // rejected.
            checkEditAtStartup.Checked = CheckAtStartup;
            checkEditBeta.Checked = UserAccessLevel;
            // Any accepted change of the beta option starts a new check; the EditValueChanging
            // handler runs first and can cancel the change, in which case this handler is not
            // reached.
            checkEditBeta.CheckedChanged += (sender, args) => StartUpdateCheck();
        }

        #endregion

        #region Storage

        /// <summary>
        /// Reads the setting from the config; when it is missing or does not parse as a bool, it
        /// defaults to true and writes "True" so later reads find a value.
        /// </summary>
        public static bool CheckAtStartup
        {
            get
            {
                if (!bool.TryParse(AppConfig.GetValue(CheckAtStartupKey), out var result))
                {
                    result = true;
                    AppConfig.AddOrChange(CheckAtStartupKey, "True");
                }

                return result;
            }
        }

        /// <summary>
        /// Same pattern as CheckAtStartup, but the default written for a missing or unparsable
        /// value is "False".
        /// </summary>
        private static bool UserAccessLevel
        {
            get
            {
                if (!bool.TryParse(AppConfig.GetValue(CheckBeta), out var result))
                {
                    result = false;
                    AppConfig.AddOrChange(CheckBeta, "False");
                }

                return result;
            }
        }

        #endregion

        #region Update process

        internal void SetUpdateManager(UpdateManager updateManager)
        {
            _updateManager = updateManager;
        }

        /// <summary>
        /// Returns at once if a check is already running, which also covers OnShown firing again
        /// during a check. Otherwise it locks the controls, swaps the message for the progress
        /// panel, resizes, clears the shared event and runs the check on a long-running task.
        /// </summary>
        internal void StartUpdateCheck()
        {
            if (_checkingNow)
                return;

            simpleButtonUpdate.Enabled = false;
            checkEditAtStartup.Enabled = false;
            checkEditBeta.Enabled = false;
            layoutControlItemMessage.Visibility = LayoutVisibilityConvertor.FromBoolean(false);
            progressPanelMain.Description = CheckForUpdates;
            layoutControlItemProgressPanel.Visibility = LayoutVisibilityConvertor.FromBoolean(true);
            _checkingNow = true;
            UpdateWindowSize();
            _manualResetEvent.Reset();

            // The continuation is bound to the UI synchronization context, so ProcessResult can
            // touch controls directly.
            Task.Factory.StartNew<UpdateState>(_updateManager.CheckUpdates, TaskCreationOptions.LongRunning)
                .ContinueWith(OnCheckCompleted, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Progress is reset on the manager before the controls are unlocked.
        /// </summary>
        internal void SetControlsEnabled()
        {
            _updateManager.ResetProgress();

            simpleButtonUpdate.Enabled = true;
            checkEditAtStartup.Enabled = true;
            checkEditBeta.Enabled = true;
        }

        internal bool HasCompletedPackages()
        {
            // A package counts as completed only when its progress is exactly 100.
            return _downloadableApplicationPackages.Where(package => package.Progress == 100).ToArray().Any();
        }

        internal void SendSelectedPackages()
        {
            // Without a manager this does nothing; otherwise the whole list is sent, whatever each
            // package's progress.
            _updateManager?.InstallPackages(_downloadableApplicationPackages.ToArray());
        }

        private void OnCheckCompleted(Task<UpdateState> task)
        {
            ProcessResult(task.Result);
        }

        /// <summary>
        /// Restores the idle UI, then picks the message and icon from the result code. The Update
        /// button stays disabled except when updates are found, and a result code not listed in the
        /// switch leaves the previous message text.
        /// </summary>
        private void ProcessResult(UpdateState updateState)
        {
            _runtimeInstallationRequired = false;
            _checkingNow = false;
            layoutControlItemProgressPanel.Visibility = LayoutVisibilityConvertor.FromBoolean(false);
            layoutControlItemMessage.Visibility = LayoutVisibilityConvertor.FromBoolean(true);
            checkEditAtStartup.Enabled = true;
            checkEditBeta.Enabled = true;
            simpleButtonUpdate.Enabled = false;

            // A null state is treated the same as a failed connection.
            var resultCode = updateState == null ? UpdateResultCode.ConnectionFailed : updateState.Source;

            switch (resultCode)
            {
                case UpdateResultCode.UpdatesFound:
                    PrepareManageResult(updateState);

                    // The runtime check is made only when at least one found package has an href
                    // other than the fixed value tested in ContainsNonUpdaterPackages.
                    if (ContainsNonUpdaterPackages(_downloadableApplicationPackages))
                    {
                        RuntimeDetector.CheckNet5Runtime(out _, out var runtimeReady);

                        if (!runtimeReady)
                        {
                            labelControlMessage.Appearance.Image = Resources.UpdateInfo;
                            labelControlMessage.Text = str_net5InstallationRequired;
                            _runtimeInstallationRequired = true;
                            simpleButtonUpdate.Enabled = true;

                            // A check can run while the form is hidden; the form is shown over its
                            // owner only when updates are found, not for any other result.
                            if (!Visible)
                                Show(Owner);

                            break;
                        }
                    }

                    labelControlMessage.Appearance.Image = Resources.UpdateInfo;
                    labelControlMessage.Text = UpdatesAvailable + Environment.NewLine + DownloadingProgramList(_downloadableApplicationPackages);
                    simpleButtonUpdate.Enabled = true;

                    if (!Visible)
                        Show(Owner);
                    break;

                case UpdateResultCode.NoUpdates:
                    labelControlMessage.Appearance.Image = Resources.UpdateSuccess;
                    labelControlMessage.Text = string.Format(UpdatesNotFound, AppStartup.AppSettings.GetLocalizedApplicationName());
                    break;

                case UpdateResultCode.ConnectionFailed:
                    labelControlMessage.Appearance.Image = Resources.UpdateError;
                    labelControlMessage.Text = ConnectionFiled;
                    break;

                case UpdateResultCode.ChecksumError:
                    labelControlMessage.Appearance.Image = Resources.UpdateError;
                    labelControlMessage.Text = CorruptedFile;
                    break;

                case UpdateResultCode.Canceled:
                    labelControlMessage.Appearance.Image = Resources.UpdateInfo;
                    labelControlMessage.Text = UserCanceled;
                    break;
            }

            UpdateWindowSize();
        }

        /// <summary>
        /// The event is reset before the null check, so even a call with no catalog clears any
        /// earlier stop signal; with a null catalog nothing starts and the controls stay as the
        /// caller left them.
        /// </summary>
        private void StartDownload(UpdaterBase catalog)
        {
            _manualResetEvent.Reset();

            if (catalog == null)
                return;

            catalog.PackageCheck += OnPackageCheck;
            catalog.Failed += OnUpdateFinished;
            Task.Factory.StartNew(() => catalog.BeginPackageUpdate(_downloadableApplicationPackages.ToArray()));
        }

        /// <summary>
        /// Download progress callback, called off the UI thread. Returning false asks the
        /// downloader to stop, which happens whenever the shared event is set. Overall progress
        /// counts the full length of every package listed before the current one plus the bytes
        /// downloaded so far of the current one. Example: lengths 2 MB and 3 MB, 1 MB of the second
        /// downloaded gives (2097152 + 1048576) / 1048576 = 3 of 5 MB.
        /// </summary>
        private bool OnPackageCheck(VersionApplicationPackage package, int downloadedBytes, int totalBytes, int progress)
        {
            if (_manualResetEvent.WaitOne(0))
                return false;

            package.Progress = progress;

            var totalMegabytes = _downloadableApplicationPackages.Sum(item => item.Length) / Megabyte;
            float previousBytes = 0f;

            foreach (var item in _downloadableApplicationPackages)
            {
                if (ReferenceEquals(item, package))
                    break;

                previousBytes += item.Length;
            }

            var downloadedMegabytes = (previousBytes + downloadedBytes) / Megabyte;

            // The description is updated through Invoke on the panel, and only once the panel's
            // handle exists, because this code runs on the download thread.
            if (progressPanelMain.IsHandleCreated)
            {
                progressPanelMain.Invoke(new Action(() =>
                {
                    progressPanelMain.Description = string.Format(StringResolver.Decode("", 61928), DownloadingUpdate, downloadedMegabytes, Of, totalMegabytes);
                    progressPanelMain.Refresh();
                }));
            }

            // The event is checked again after the UI update, so a stop that arrives during the
            // Invoke is also honoured.
            return !_manualResetEvent.WaitOne(0);
        }

        private void OnUpdateFinished(bool success, Exception exception)
        {
            var context = new ResultContext { Owner = this, Success = success, Error = exception };

            if (_manualResetEvent.WaitOne(0))
                return;

            // Invoke runs ShowResult on the UI thread; a result that arrives after the event was
            // set is dropped.
            Invoke(new Action(context.ShowResult));
        }

        /// <summary>
        /// When the current scheme has been modified, installation runs only if the user answers
        /// Yes to the warning; in every case the event is set afterwards, which stops any running
        /// download and suppresses its result message.
        /// </summary>
        private void ApplyUpdates()
        {
            if (AppStartup.AppSettings.CurrentScheme != null && AppStartup.AppSettings.CurrentScheme.WasModified)
            {
                if (XtraMessageBox.Show(LookAndFeel, str_UpdateNow, str_Warning, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    _updateManager.InstallPackages(_downloadableApplicationPackages.ToArray());
            }
            else
            {
                _updateManager.InstallPackages(_downloadableApplicationPackages.ToArray());
            }

            _manualResetEvent.Set();
        }

        #endregion

        #region Handlers

        private void OnLoad(object sender, EventArgs e)
        {
            if (DesignMode)
                return;

            TranslateExtendersUi.TranslateForm(this);
            // Hands the shared event to the manager.
            _updateManager.ReadySignal = _manualResetEvent;
            UpdateWindowSize();
        }

        private void OnShown(object sender, EventArgs e)
        {
            StartUpdateCheck();
        }

        /// <summary>
        /// Whenever visibility changes, an open settings group is collapsed again.
        /// </summary>
        private void OnVisibleChanged(object sender, EventArgs e)
        {
            if (layoutControlGroupFtp.Visible)
                SwitchFtpClient(false);
        }

        /// <summary>
        /// KeyPreview is enabled on the form, so Enter pressed in any child control reaches this
        /// handler.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                simpleButtonUpdate.PerformClick();
        }

        private void OnSimpleButtonUpdateClicked(object sender, EventArgs e)
        {
            // In this mode the button only opens one decoded link, plus a second one on 64-bit
            // Windows, and starts no download.
            if (_runtimeInstallationRequired)
            {
                OpenUrl(StringResolver.Decode("", 62342));

                if (Environment.Is64BitOperatingSystem)
                    OpenUrl(StringResolver.Decode("", 63317));

                return;
            }

            simpleButtonUpdate.Enabled = false;
            checkEditAtStartup.Enabled = false;
            checkEditBeta.Enabled = false;
            layoutControlItemMessage.Visibility = LayoutVisibilityConvertor.FromBoolean(false);
            progressPanelMain.Description = DownloadingUpdate;
            layoutControlItemProgressPanel.Visibility = LayoutVisibilityConvertor.FromBoolean(true);
            UpdateWindowSize();
            StartDownload(_updateManager.Catalog);
        }

        #endregion

        #region Private

        /// <summary>
        /// Удаление файла в папке временных файлов пользователя
        /// </summary>
        private static void ClearTempFile()
        {
            // Builds the path of a fixed file under the user's temp folder; nothing happens when
            // the file is absent.
            var path = Path.Combine(Path.GetTempPath(), @"AutoGRAPH\AutoGRAPH Commit.txt");

            if (File.Exists(path))
                File.Delete(path);
        }

        private static void OpenUrl(string url)
        {
            try
            {
                // Any failure to start the link is ignored, so the click has no visible effect
                // then.
                Process.Start(url);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Подготавливает обновления доступные для скачивания
        /// </summary>
        /// <param name="updateState">Результат проверки обновлений</param>
        private void PrepareManageResult(UpdateState updateState)
        {
            // The list is cleared first so packages from a previous check never carry over, even
            // when the new state has no application data.
            _downloadableApplicationPackages.Clear();

            if (updateState?.Application is null)
                return;

            // A package is kept only when it is newer than its remote counterpart, has no error
            // flag and has Hidden equal to 0.
            _downloadableApplicationPackages.AddRange(updateState.Application.Items.Where(p => VersionExtensions.IsNewerThan(p, p.remotePackage) && !p.HasError && p.Hidden == 0));
        }

        private bool ContainsNonUpdaterPackages(List<VersionApplicationPackage> packages)
        {
            // True when at least one package has an href different from the fixed value; an empty
            // list gives false because All is true on an empty sequence.
            return !packages.All(package => package.href.Equals(StringResolver.Decode("", 62428)));
        }

        private string DownloadingProgramList(List<VersionApplicationPackage> packages)
        {
            // Produces one line per package, as its display name followed by its version.
            return string.Join(Environment.NewLine, packages.Select(package => $"{GetName(package)} {package.Version}"));
        }

        /// <summary>
        /// Known hrefs map to localized part names; any other package is shown by its raw href.
        /// </summary>
        private string GetName(VersionApplicationPackage package)
        {
            var href = package.href;

            if (href == StringResolver.Decode("", 62950))
                return str_PartNameAg;

            if (href == StringResolver.Decode("", 61647))
                return str_PartNameDx;

            if (href == StringResolver.Decode("", 62672))
                return str_PartNameUpdater;

            return package.href;
        }

        #endregion

        #region Settings

        private void OpenFtpClient(object sender, EventArgs e)
        {
            // Toggles the settings group: it becomes visible unless it is already always visible.
            SwitchFtpClient(layoutControlGroupFtp.Visibility != LayoutVisibility.Always);
        }

        private void SwitchFtpClient(bool value)
        {
            layoutControlGroupFtp.Visibility = LayoutVisibilityConvertor.FromBoolean(value);
            UpdateWindowSize();
        }

        private void UpdateWindowSize()
        {
            // Width is fixed at 390 while height follows the layout root's minimum height, so
            // hiding the message, progress panel or settings group shrinks the window.
            ClientSize = new Size(FormWidth, layoutControlMain.Root.MinSize.Height);
        }

        private void OnAtStartupChecked(object sender, ChangingEventArgs e)
        {
            // nameof yields "CheckAtStartup", the same text as CheckAtStartupKey, so this writes
            // the key the property reads.
            OnSettingChanged(nameof(CheckAtStartup), e);
        }

        private void OnUserAccessLevelChanged(object sender, ChangingEventArgs e)
        {
            OnSettingChanged(nameof(CheckBeta), e);
        }

        /// <summary>
        /// Writes the new value and reads it back. The change is kept only if the stored text
        /// parses as a bool that differs from the old value; otherwise the admin message is shown
        /// and the change is cancelled, so the checkbox keeps its old state.
        /// </summary>
        private void OnSettingChanged(string key, ChangingEventArgs e)
        {
            if (!IsHandleCreated)
                return;


            var newValue = (bool) e.NewValue;

            AppConfig.AddOrChange(key, newValue.ToString());

            // Если новое значение не сохранилось в конфигурации, нет прав на запись
            if (AppConfig.GetValue(key) is string value && !string.IsNullOrWhiteSpace(value) && bool.TryParse(value, out bool result) && result != (bool) e.OldValue)
                return;

            XtraMessageBox.Show(this, RequiredAdmin, str_Warning);
            e.Cancel = true;
        }

        #endregion

        private sealed partial class ResultContext
        {
            public UpdaterForm Owner;
            public bool Success;
            public Exception Error;
        }
    }
}
