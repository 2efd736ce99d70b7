/*
 * Lets the user connect to a server, pick users and upload the current scheme to them. On load it
 * fills host and login pickers from stored recent connections and puts the local scheme's size in
 * the caption. The Connect button's click handler, DataLoader_OnCancelAsync, cancels any earlier
 * run, builds a new loader and chains four steps: GetUsersAsync, then DataLoader_OnGetUsers on the
 * UI thread, then DataLoader_OnGetFileList on a pool thread, then DataLoader_OnEnableForm on the
 * UI thread. DataLoader_OnGetFileList fills m_bllUsers and, through DataLoader_OnGetUserInfo,
 * downloads each user's scheme to show its date and size. Upload sends the scheme and layout to
 * the checked users, then closes the form.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using System.Collections.Generic;
using AutoGRAPHShell.UI.Classes;
using System.Threading.Tasks;
using System.IO;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Extenders;
using AGInterfaces;
using AGInterfaces.Classes;
using DataLoader;
using ServerVersion = DataLoader.ServerVersion;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using System.ComponentModel;

using GlobalSettings = AutoGRAPHShell.Classes.GlobalSettings;

namespace AutoGRAPHShell.UI.SyncServer
{
    public partial class UploadSchema : XtraForm
    {
        /// <summary>
        /// Strings the user sees, as public fields marked Translatable.
        /// </summary>
        [Translatable]
        public string StrInvalidResponse = "Сервер вернул некорректные данные";
        [Translatable]
        public string StrKB = "КБ";
        [Translatable]
        public string StrResponseError = "Ошибка при получении ответа";
        [Translatable]
        public string StrCancel = "Отмена";
        [Translatable]
        public string StrOk = "Ok";
        [Translatable]
        public string StrError = "Ошибка";
        [Translatable]
        public string StrUploading = "Передача...";
        [Translatable]
        public string StrImporting = "Импорт диска.";
        /// <summary>
        /// With D2, an integer percent of 5 shows as 05, and D3 pads to three digits. Argument {4}
        /// comes before {3} in the text.
        /// </summary>
        [Translatable]
        public string StrUploadingProgress = "Передача, {0:D2}%, {1:D3} {2} из {4} {3}";
        [Translatable]
        public string StrUploadingCompleted = "Передача успешно завершена";
        [Translatable]
        public string StrUploadingInfo = "{0} ({1:d}). {2}";
        [Translatable]
        public string StrMustBeChecked = "Должна быть выбрана хотя бы одна схема";
        [Translatable]
        public string StrYouDontHaveRights = "У вас нет прав для передачи схемы";
        [Translatable]
        public string UploadSchemeStr = "Передать схему";
        [Translatable]
        public string PleaseWaitStr = "Подождите, идет синхронизация";
        [Translatable]
        public string UsersLoadingStr = "Загрузка списка пользователей";

        /// <summary>
        /// Turns the connection inputs, user tree, layout picker and upload button on or off
        /// together while users load. It does nothing once the form is being disposed, so a late
        /// call does not touch controls that are being torn down.
        /// </summary>
        void SetEnabled(bool e)
        {
            if (Disposing)
                return;
            m_btnUploadScheme.Enabled = e;
            txbPassword.Enabled = mruLogin.Enabled = spinPort.Enabled = mruHost.Enabled = e;
            m_trlUserSchemes.Enabled = e;
            lciLayout.Enabled = e;
            // Hides the tree's vertical scrollbar while it is disabled.
            m_trlUserSchemes.VertScrollVisibility = e ? DevExpress.XtraTreeList.ScrollVisibility.Auto : DevExpress.XtraTreeList.ScrollVisibility.Never;
        }

        /// <summary>
        /// Replaced on every Connect click; each replacement gets its own proxy, timeout and token.
        /// </summary>
        DataLoader.IDataLoader m_DataLoader;

        /// <summary>
        /// Bound to the user tree as its data source, so each node Id is used as an index into this
        /// list.
        /// </summary>
        readonly BindingList<UserItem> m_bllUsers = new BindingList<UserItem>();
        /// <summary>
        /// Reset at the start of each upload and set by Cancel. This class only polls it with
        /// WaitOne(0).
        /// </summary>
        readonly ManualResetEvent m_Event = new ManualResetEvent(false);
        readonly AGInterfaces.IAutoGRAPHShell g_Host = new AutoGRAPHShell.UI.Classes.ShellProvider();
        /// <summary>
        /// Loaded in DataLoader_OnLoadHosts and written back by DataLoader_OnSaveHosts, so Load
        /// must run before any save.
        /// </summary>
        RecentStorage m_Storage;
        /// <summary>
        /// Recent connections from storage. Both picker handlers return early while it is empty.
        /// </summary>
        readonly List<RecentConnectionInfo> m_bllHosts = new List<RecentConnectionInfo>();
        long m_SchemeSize = 0;

        /// <summary>
        /// Created for each upload. Closing the form cancels it, and so does a new Connect click.
        /// </summary>
        CancellationTokenSource m_tokenSource;
        /// <summary>
        /// Token for the user-loading chain. It is replaced on each Connect and cancelled on close.
        /// </summary>
        CancellationTokenSource tokenCancelSource = null;

        public UploadSchema()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Yields, in a fixed order, only those of the eight scheme file paths that exist on disk.
        /// Load sums their lengths for the caption.
        /// </summary>
        static IEnumerable<string> GetSchemeFiles()
        {
            AGScheme scheme = AppState.AppSettings.CurrentScheme;
            if (File.Exists(scheme.OldSchemeFileName))
                yield return scheme.OldSchemeFileName;
            if (File.Exists(scheme.OldSecurityFileName))
                yield return scheme.OldSecurityFileName;
            if (File.Exists(scheme.OldDevicesFileName))
                yield return scheme.OldDevicesFileName;
            if (File.Exists(scheme.OldGeoFencesFileName))
                yield return scheme.OldGeoFencesFileName;
            if (File.Exists(scheme.OldDriversFileName))
                yield return scheme.OldDriversFileName;
            if (File.Exists(scheme.OldImplementsFileName))
                yield return scheme.OldImplementsFileName;
            if (File.Exists(scheme.OldTasksFileName))
                yield return scheme.OldTasksFileName;
            if (File.Exists(scheme.OldDesktopFileName))
                yield return scheme.OldDesktopFileName;
        }

        void UploadSchema_Load(object sender, EventArgs e)
        {
            // The designer also raises Load, and it has no AppState to read.
            if (DesignMode)
                return;
            // Upload, layout and the tree stay off until a successful connect calls
            // SetEnabled(true).
            m_btnUploadScheme.Enabled = lciLayout.Enabled = m_trlUserSchemes.Enabled = false;
            m_bllUsers.ListChanged += Users_ListChanged;
            m_trlUserSchemes.DataSource = m_bllUsers;
            lookUpEdit1.Properties.DataSource = AppState.Layouts;
            // Preselects the layout whose caption matches the main window's current desktop name.
            // With no match, FirstOrDefault leaves the editor empty.
            lookUpEdit1.EditValue = AppState.Layouts.FirstOrDefault(eL => (object)eL.LayoutCaption == (object)AppState.MainWindow.CurrentDesktopName);
            m_bllHosts.AddRange(DataLoader_OnLoadHosts());
            // A host saved with several logins is listed once.
            var hosts = m_bllHosts.Select(eF => eF.Host).Distinct().Cast<object>().ToArray();
            if (hosts.Any())
            {
                mruHost.Properties.Items.AddRange(hosts);
                mruHost.SelectedIndex = 0;
                // Calls the handler directly so the login, port and password fields fill for the
                // first host right away.
                mruHost_SelectedIndexChanged(mruHost, EventArgs.Empty);
            }
            var caption = ((MultiCaption)AppState.AppSettings.CurrentScheme).Caption;
            var modified = AppState.AppSettings.CurrentScheme.Modified;
            var sizes = GetSchemeFiles().Select(eF => new FileInfo(eF).Length).ToArray();
            // Sum over an empty array is already 0. For example, two files of 2048 and 1024 bytes
            // give 3072, which shows as 3 KB in the caption.
            m_SchemeSize = sizes.Any() ? sizes.Sum() : 0L;
            Text = string.Format(StringDecoder.DecodeString("", 57607), UploadSchemeStr, caption, modified, m_SchemeSize / 1024d, StrKB);
        }

        void Users_ListChanged(object sender, ListChangedEventArgs e)
        {
            // The device count is only filled in when a single user is loaded, so the column is
            // hidden once there are two or more users.
            colDevices.Visible = m_bllUsers.Count <= 1;
        }

        /// <summary>
        /// Runs on the UI thread and returns the logins handed to DataLoader_OnGetFileList. An
        /// empty array makes that step do nothing.
        /// </summary>
        string[] DataLoader_OnGetUsers(Task<IEnumerable<string>> e)
        {
            if (e.IsFaulted)
            {
                if (splashScreenManager.IsSplashFormVisible) splashScreenManager.CloseWaitForm();
                var xe = e.TaskException() as DataLoaderException;
                if (xe != null)
                {
                    // The server asked for a user. An account with neither ShowAllSchemes nor
                    // UseAccountingMods rights falls back to its own login, so the chain goes on
                    // for that one user.
                    if (xe.ErrorCode == ServerErrorCode.UserIsRequired)
                    {
                        if (!m_DataLoader.Capabilities.HasFlag(UserRights.ShowAllSchemes)
                            && !m_DataLoader.Capabilities.HasFlag(UserRights.UseAccountingMods))
                            return new string[1] { mruLogin.Text };
                    }
                    else
                        XtraMessageBox.Show(xe.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                    XtraMessageBox.Show(e.TaskException().Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Every other error has already been shown. The empty array ends the load quietly.
                return new string[] { };
            }
            else
            {
                var result = e.Result.ToArray();
                string[] resultWithLogin = null;
                // Puts the typed login first if the server did not list it. For example, a server
                // list ["a","b"] with login "c" gives ["c","a","b"], while login "a" keeps
                // ["a","b"].
                if (result.Contains(mruLogin.Text))
                    resultWithLogin = result.ToArray();
                else
                {
                    resultWithLogin = new string[result.Length + 1];
                    resultWithLogin[0] = mruLogin.Text;
                    if (result.Any())
                        result.CopyTo(resultWithLogin, 1);
                }
                if (resultWithLogin.Any())
                {
                    try
                    {
                        // Fire-and-forget: ApplyUserInfo runs in a continuation when GetUserAsync
                        // completes. The catch here only sees errors thrown while starting the
                        // call.
                        m_DataLoader.GetUserAsync(resultWithLogin).ContinueWith(eT => ApplyUserInfo(eT.Result));
                    }
                    catch (Exception ex)
                    {
                        GlobalSettings.LogError("Не удается получить информацию о пользователе", ex, (InstalledModule)null);
                    }
                }
                return resultWithLogin;

            }
        }

        /// <summary>
        /// Continuation of GetFileListAsync. For each loaded user whose server file list holds the
        /// scheme file, it downloads that file and writes its modified time and size into
        /// UserItem.Data. A faulted or cancelled listing leaves the rows unchanged.
        /// </summary>
        void DataLoader_OnGetUserInfo(Task<Dictionary<string, GetFileListResult>> e)
        {
            if (e.IsFaulted || e.IsCanceled)
                return;
            try
            {
                var schemeFileName = Path.Combine(StringDecoder.DecodeString("", 63549), Path.GetFileName(AppState.AppSettings.CurrentScheme.OldSchemeFileName));
                var lkFl = new Dictionary<UserItem, ResponseFileItem>();
                foreach (var iU in e.Result)
                {
                    var rariA = iU;
                    // Logins are matched without regard to case. Server entries with no loaded
                    // user are skipped.
                    var user = m_bllUsers.FirstOrDefault(eU => eU.Login.Equals(rariA.Key, StringComparison.InvariantCultureIgnoreCase));
                    if (user != null)
                    {
                        var ri = rariA.Value.Items.FirstOrDefault(eRF => String.Compare(eRF.FileName, schemeFileName, true) == 0);
                        if (ri != null)
                        {
                            ri.Length = 1024; // примерно...
                            lkFl[user] = ri;
                        }
                    }
                }
                // One batch download for all matched users. A failure there yields an empty
                // dictionary and no rows are updated.
                var download = DataLoader_OnDownloadFile(lkFl);
                foreach (var download2 in download)
                {
                    var primaryFileName = Path.Combine(StringDecoder.DecodeString("", 57772), Path.GetFileNameWithoutExtension(schemeFileName) + StringDecoder.DecodeString("", 57797));
                    var fallbackFileName = Path.Combine(StringDecoder.DecodeString("", 57772), Path.GetFileNameWithoutExtension(schemeFileName) + StringDecoder.DecodeString("", 59229));
                    var secondaryFileName = Path.Combine(StringDecoder.DecodeString("", 59411), Path.GetFileNameWithoutExtension(schemeFileName) + StringDecoder.DecodeString("", 58829));
                    var userItem = download2.Key;
                    var downR = download2.Value;
                    // The companion files are matched by name, ignoring case, against the three
                    // candidate names. Their server lengths are added to the downloaded scheme's
                    // size.
                    var responseFileItems =
                        e.Result[userItem.Login].Items.Where(eRf =>
                            String.Compare(eRf.FileName, primaryFileName, true) == 0
                            || String.Compare(eRf.FileName, secondaryFileName, true) == 0
                            || String.Compare(eRf.FileName, fallbackFileName, true) == 0).ToArray();
                    var modified = DataLoader_OnParseModified(downR);
                    var localModified = modified.ToLocalTime();
                    var extraLength = responseFileItems.Any() ? responseFileItems.Sum(eRi => eRi.Length) : 0;

                    // The size is in KB. For example, a 2048-byte download plus 1024 bytes of
                    // companion files shows as 3 KB.
                    userItem.Data = String.Format(StringDecoder.DecodeString("", 58553), localModified, (downR.Length + extraLength) / 1024d, StrKB);
                }
                // The connection is stored as recent only when this whole pass succeeds. Any
                // exception skips it, and the empty catch swallows that exception.
                DataLoader_OnSaveHosts();
            }
            catch
            { }
        }

        /// <summary>
        /// Requests every file in one GetFile call. It then pairs results by position: the n-th
        /// item returned goes to the n-th entry of lkFl, whose Values were sent in that same order.
        /// </summary>
        Dictionary<UserItem, GetFileItem> DataLoader_OnDownloadFile(Dictionary<UserItem, ResponseFileItem> lkFl)
        {
            GetFileItem[] data;
            try
            {
                data = m_DataLoader.GetFile(lkFl.Values.ToArray(), null).ToArray();
            }
            catch (Exception)
            {
                GlobalSettings.LogError("Не удалось получить схемы");
                return new Dictionary<UserItem, GetFileItem>(0);
            }

            var result = new Dictionary<UserItem, GetFileItem>();
            var num = 0;
            foreach (var iF in lkFl)
            {
                result[iF.Key] = data[num];
                num++;
            }
            return result;
        }

        /// <summary>
        /// Prefers the Modified time stored inside the downloaded scheme. If the bytes cannot be
        /// read as a scheme, it falls back to the file item's own Modified time.
        /// </summary>
        static DateTime DataLoader_OnParseModified(GetFileItem e)
        {
            try
            {
                using (var ms = new MemoryStream(e.Data))
                {
                    return new AGSchemeInfo(ms, false).Modified;
                }
            }
            catch
            {
                return e.Modified;
            }
        }

        void UploadSchema_OnUpload(object sender, EventArgs e)
        {
            // Clears any Set left by an earlier Cancel before this upload starts.
            m_Event.Reset();
            var checkedNodes = m_trlUserSchemes.GetAllCheckedNodes();
            if (!checkedNodes.Any())
            {
                XtraMessageBox.Show(StrMustBeChecked, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Shows the same warning as an empty check set.
            if (m_bllUsers == null || m_bllUsers.Count == 0)
            {
                XtraMessageBox.Show(StrMustBeChecked, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Stops a second upload, a cancel or a reconnect while the upload call blocks.
            m_btnUploadScheme.Enabled = m_btnCancel.Enabled = m_btnConnect.Enabled = false;
            Thread.Sleep(0);
            var opener = new SchemeOpener(mruHost.Text, (int)spinPort.Value, mruLogin.Text, txbPassword.Text)
            {
                ServerUrl = StrResponseError,
                UserName = StrCancel,
                Password = StrOk,
                OutputPath = StrUploadingCompleted,
                ErrorMessage = StrUploadingInfo,
                DatabaseName = StrUploading,
                SchemeFolder = StrUploadingProgress,
                StatusMessage = StrInvalidResponse,
                LogFilePath = GlobalSettings.CommonFields.str_KBSec,
                ProfileName = GlobalSettings.CommonFields.str_Remaining
            };
            // When a desktop snapshot exists, the layout chosen in the picker overrides its layout
            // strings. With no selection the snapshot is sent unchanged.
            var desktop = AppState.CaptureDesktopStore();
            if (desktop != null)
            {
                var swItem = AppState.Layouts.FirstOrDefault(eL => eL == (Layout)lookUpEdit1.EditValue);
                if (swItem != null)
                {
                    desktop.LayoutCaption = swItem.LayoutCaption;
                    desktop.LayoutString = swItem.LayoutString;
                    desktop.MaximizeLayoutString = swItem.MaximizeLayoutString;
                }
            }
            m_tokenSource = new CancellationTokenSource();
            try
            {
                // Each checked node's Id indexes m_bllUsers to get the login. Upload runs on the
                // UI thread, and the form closes afterwards whether or not it threw.
                opener.Upload(checkedNodes.Select(eN => m_bllUsers[eN.Id].Login).ToArray(), desktop, default(CancellationToken));
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }
            Close();
        }

        void UploadSchemeWidgets_OnCancel(object sender, EventArgs e)
        {
            // Sets the event only if it is not already set.
            if (!m_Event.WaitOne(0))
                m_Event.Set();
            Close();
        }

        /// <summary>
        /// Wired to the Connect button's Click. It stops any upload or user load in progress and
        /// closes the wait form, then rebuilds the loader from the current host, port, login and
        /// password and starts loading users again.
        /// </summary>
        void DataLoader_OnCancelAsync(object sender, EventArgs e)
        {
            var tokenSource = m_tokenSource;
            if (tokenSource != null) tokenSource.Cancel();
            var tokenCancelSource2 = tokenCancelSource;
            if (tokenCancelSource2 != null) tokenCancelSource2.Cancel();
            if (splashScreenManager.IsSplashFormVisible) splashScreenManager.CloseWaitForm();
            try
            {
                // Cancelling the old loader is best-effort. A failure is only traced, so a broken
                // old connection does not block the reconnect.
                if (m_DataLoader != null) m_DataLoader.CancelAsync();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Ошибка при прекращении получения списка пользователей: " + ex.Message);
            }
            try
            {
                m_DataLoader = ((AGInterfaces.UI.IAutoGRAPHShell)g_Host).ProxyProvider.AttachProxy(DataLoaderFactory.Create(ServerVersion.v5, mruHost.Text, (int)spinPort.Value, mruLogin.Text, txbPassword.Text, false), ProxyTarget.SchemeUpload);
                SetEnabled(false);
                m_DataLoader.ConnectionTimeout = 3000;
                // Clears the old check marks and user rows before the new list arrives.
                foreach (var node in m_trlUserSchemes.GetAllCheckedNodes())
                {
                    node.Checked = false;
                }
                m_bllUsers.Clear();
                splashScreenManager.ShowWaitForm();
                splashScreenManager.SetWaitFormCaption(UsersLoadingStr);
                splashScreenManager.SetWaitFormDescription(PleaseWaitStr);
                tokenCancelSource = new CancellationTokenSource();
                var token = tokenCancelSource.Token;
                // All three continuations share the token, so cancelling it skips the steps that
                // have not run yet. The first and last continuations go back to the UI thread to
                // use controls and message boxes. The middle one runs on the default scheduler, so
                // its blocking Wait does not freeze the form.
                m_DataLoader.GetUsersAsync(token)
                          .ContinueWith<string[]>(DataLoader_OnGetUsers, token, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext())
                          .ContinueWith(eT => DataLoader_OnGetFileList(eT.Result), token, TaskContinuationOptions.None, TaskScheduler.Default)
                          .ContinueWith(eT => DataLoader_OnEnableForm(), token, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (Exception ex)
            {
                if (splashScreenManager.IsSplashFormVisible) splashScreenManager.CloseWaitForm();
                XtraMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Takes the logins from DataLoader_OnGetUsers. One login becomes a single preselected row
        /// with its device count. Several logins become plain rows. It then waits up to 60000 ms
        /// for the file lists and for the user details filled in from them.
        /// </summary>
        void DataLoader_OnGetFileList(string[] modified)
        {
            if (modified.Length == 0)
                return;
            if (modified.Length == 1)
            {
                m_bllUsers.Add(new UserItem(mruLogin.Text)
                {
                    Selected = true,
                    Devices = m_DataLoader.GetDeviceList(null).Items.Count
                });
            }
            else
            {
                for (var index = 0; index < modified.Length; index++)
                {
                    var login = modified[index];
                    m_bllUsers.Add(new UserItem(login));
                }
            }
            try
            {
                // A timeout does not throw here. Wait just returns false, and the rows may keep
                // empty Data.
                m_DataLoader.GetFileListAsync(modified).ContinueWith(DataLoader_OnGetUserInfo).Wait(60000);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError(StringDecoder.DecodeString("", 59370), ex, (InstalledModule)null);
            }
        }

        /// <summary>
        /// Last step of the connect chain, run on the UI thread, so it executes only if the token
        /// was not cancelled.
        /// </summary>
        void DataLoader_OnEnableForm()
        {
            m_trlUserSchemes.RefreshDataSource();
            SetEnabled(true);
            // A single user is checked automatically, so Upload is ready at once.
            if (m_bllUsers.Count == 1)
                m_trlUserSchemes.CheckAll();
            if (splashScreenManager.IsSplashFormVisible) splashScreenManager.CloseWaitForm();
            m_btnUploadScheme.Enabled = DataLoader_OnValidating();
        }

        void DataLoader_OnNodeChecked(object sender, NodeEventArgs e)
        {
            m_btnUploadScheme.Enabled = DataLoader_OnValidating();
        }

        /// <summary>
        /// Upload is allowed only while at least one node is checked.
        /// </summary>
        bool DataLoader_OnValidating()
        {
            return m_trlUserSchemes.GetAllCheckedNodes().Count > 0;
        }

        IEnumerable<RecentConnectionInfo> DataLoader_OnLoadHosts()
        {
            // Recent connections are kept in UploadScheme.bin in the user data folder, under this
            // form type's full name as the key.
            m_Storage = RecentStorageExtenders.Load(GlobalSettings.userDataFolder + "UploadScheme.bin");
            return RecentStorageExtenders.GetValues(m_Storage, GetType().FullName);
        }

        void DataLoader_OnSaveHosts()
        {
            // Saves the current host, login and port with a UTC timestamp. No password is set on
            // the record.
            RecentStorageExtenders.SetValues(m_Storage, GetType().FullName, new RecentConnectionInfo
            {
                Created = DateTime.UtcNow,
                Host = mruHost.Text,
                IsWeb = false,
                Login = mruLogin.Text,
                Port = (int)spinPort.Value
            }, true);
        }

        /// <summary>
        /// Reloads the login choices for the selected host and picks the first one, which also
        /// fills the port and password. An unknown host clears the login and password.
        /// </summary>
        void mruHost_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bllHosts.Any())
                return;
            var host = (MRUEdit)sender;
            var hostName = (string)host.SelectedItem;
            var hostItems = m_bllHosts.Where(eF => eF.Host == hostName).ToArray();
            if (hostItems.Any())
            {
                var logins = hostItems.Select(eF => eF.Login).Cast<object>().ToArray();
                mruLogin.Properties.Items.Clear();
                mruLogin.Properties.Items.AddRange(logins);
                mruLogin.SelectedIndex = 0;
                mruLogin_SelectedIndexChanged(mruLogin, EventArgs.Empty);
                return;
            }
            mruLogin.Text = null;
            txbPassword.Text = null;
            mruLogin.Properties.Items.Clear();
            mruLogin.SelectedIndex = -1;
        }

        /// <summary>
        /// Looks up the saved entry for this host and login pair. With no match, the port goes back
        /// to 2230 and the password is cleared.
        /// </summary>
        void mruLogin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bllHosts.Any())
                return;
            var login = (MRUEdit)sender;
            var loginName = (string)login.SelectedItem;
            var hostName = (string)mruHost.SelectedItem;
            var single = m_bllHosts.FirstOrDefault(eF => eF.Host == hostName && eF.Login == loginName);
            if (single == null)
            {
                spinPort.Value = 2230m;
                txbPassword.Text = string.Empty;
                return;
            }
            spinPort.Value = single.Port;
            txbPassword.Text = single.Password;
        }

        /// <summary>
        /// Keeps typed hosts out of the MRU list unless a stored connection already uses them, so
        /// the list shows only saved hosts.
        /// </summary>
        void mruHost_AddingMRUItem(object sender, AddingMRUItemEventArgs e)
        {
            if (!m_bllHosts.Any(eF => eF.Host == (string)e.Item))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Cancels both chains so no pending continuation runs against a closing form.
        /// </summary>
        void UploadSchema_FormClosing(object sender, FormClosingEventArgs e)
        {
            var tokenCancelSource3 = tokenCancelSource;
            if (tokenCancelSource3 != null) tokenCancelSource3.Cancel();
            var tokenSource = m_tokenSource;
            if (tokenSource != null) tokenSource.Cancel();
        }

        void lookUpEdit1_QueryPopUp(object sender, CancelEventArgs e)
        {
            var lookUpEdit = (LookUpEdit)sender;
            // Matches the popup to the editor width and shows at most 7 rows. For example, 10
            // layouts give 7 rows and 3 layouts give 3 rows.
            lookUpEdit.Properties.PopupWidth = lookUpEdit.Width;
            var count = AppState.Layouts.Count;
            lookUpEdit.Properties.DropDownRows = ((count > 7) ? 7 : count);
        }

        /// <summary>
        /// Shared by the host, login, port and password editors. Enter acts as a Connect click, and
        /// the key press is suppressed so the editor does not also handle it.
        /// </summary>
        void mruHost_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.m_btnConnect.PerformClick();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
