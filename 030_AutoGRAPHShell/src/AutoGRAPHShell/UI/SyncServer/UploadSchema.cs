/*
 * Lets the user connect to a sync server, pick server users and upload the current scheme to the
 * checked ones. Load fills the host, login and password fields from stored recent connections and
 * shows the total size of the scheme files in the title. Connect builds a data loader and runs a
 * chain of steps: it fetches user names, UserItemNames adjusts them on the UI thread,
 * GetUsersNames fills the bound users list and reads each user's uploaded scheme on the thread
 * pool, and Finalizare re-enables the controls on the UI thread. Upload hands the checked logins
 * and a desktop store carrying the chosen layout to SchemeUploader, then closes the form.
 * Reconnecting and closing both cancel the two shared token sources.
 */
#region Using Directives
using AGInterfaces;
using AGInterfaces.Classes;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Properties;
using DataLoader;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.StyleFormatConditions;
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
#endregion

namespace AutoGRAPHShell.UI.SyncServer
{
  /// <summary>
  /// Upload Schema form.
  /// </summary>
  public partial class UploadSchema : XtraForm
  {
    /// <summary>The InvalidResponseStr is string resource.</summary>
    [TranslatableAttribute]
    public string StrInvalidResponse = "Invalid server response.";
    /// <summary>The KBStr is string resource.</summary>
    [TranslatableAttribute]
    public string StrKB = "KB";
    /// <summary>Response error.</summary>
    [TranslatableAttribute]
    public string StrResponseError = "Response error.";
    /// <summary>The CancelStr is string resource.</summary>
    [TranslatableAttribute]
    public string StrCancel = "Cancel";
    /// <summary>The OkStr is string resource.</summary>
    [TranslatableAttribute]
    public string StrOk = "OK";
    /// <summary>The ErrorStr is string resource.</summary>
    [TranslatableAttribute]
    public string StrError = "Error";
    /// <summary>The UploadingStr is string resource.</summary>
    [TranslatableAttribute]
    public string StrUploading = "Uploading";
    /// <summary>The ImportingStr is string resource.</summary>
    [TranslatableAttribute]
    public string StrImporting = "Importing";
    /// <summary>The UploadingProgressStr is string resource.</summary>
    [TranslatableAttribute]
    public string StrUploadingProgress = "{0} | {1} (of {2}) kB uploaded, {3} kB/sec of {4} kB, Remaining {6}";
    /// <summary>The UploadingCompletedStr is string resource.</summary>
    [TranslatableAttribute]
    public string StrUploadingCompleted = "{0} | {1} kB has been uploaded.";
    /// <summary>The UploadingInfoStr is string resource.</summary>
    [TranslatableAttribute]
    public string StrUploadingInfo = "{0} | Uploading info: {1:dd.MM.yyyy HH:mm:ss}";
    /// <summary>The MustBeCheckedStr is string resource.</summary>
    [TranslatableAttribute]
    public string StrMustBeChecked = "At least one item must be checked.";
    /// <summary>Your user profile rights do not allow you to upload the scheme.</summary>
    [TranslatableAttribute]
    public string StrYouDontHaveRights = "Your user profile rights do not allow you to upload the scheme.";
    /// <summary>The UploadSchemeStr is string resource.</summary>
    [TranslatableAttribute]
    public string UploadSchemeStr = "Upload Scheme";
    /// <summary>The PleaseWaitStr is string resource.</summary>
    [TranslatableAttribute]
    public string PleaseWaitStr = "Please wait. . .";
    /// <summary>The UsersLoadingStr is string resource.</summary>
    [TranslatableAttribute]
    public string UsersLoadingStr = "Users loading. . .";

    /// <summary>
    /// Rows bound to deviceListTreeList. uploadButton_Click indexes this list by node Id.
    /// GetUsersNames adds rows from a thread-pool thread, and Finalizare refreshes the tree
    /// afterwards.
    /// </summary>
    private readonly BindingList<UserItem> users = new BindingList<UserItem>();
    /// <summary>
    /// Replaced on every connect. The previous loader is cancelled first.
    /// </summary>
    private IDataLoader dataLoader;
    private readonly AGInterfaces.IAutoGRAPHShell shell = new ShellProvider();
    /// <summary>
    /// In this form it is only reset when an upload starts and only set by the Cancel button.
    /// </summary>
    private readonly ManualResetEvent closingEvent = new ManualResetEvent(false);
    /// <summary>
    /// Loaded by LoadRecentConnections and written back by PersistRecentConnections.
    /// </summary>
    private RecentStorage recents;
    /// <summary>
    /// Recent connections that supply the host and login drop-downs and the remembered port and
    /// password.
    /// </summary>
    private readonly List<RecentConnectionInfo> servers = new List<RecentConnectionInfo>();
    /// <summary>
    /// Sum of the byte lengths of the scheme files that exist. Only used for the window title.
    /// </summary>
    private long fileSize;

    /// <summary>
    /// Created per upload and cancelled on close or reconnect.
    /// </summary>
    private CancellationTokenSource tokenSource;
    /// <summary>
    /// Token shared by every step of the connect chain, so cancelling it stops the steps that have
    /// not started yet.
    /// </summary>
    private CancellationTokenSource usersListTokenSource;

    #region Constructors

    public UploadSchema()
    {
      InitializeComponent();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Toggles the connection inputs, the user list and the layout selector together. It can run as
    /// a late continuation, so it returns early while the form is disposing.
    /// </summary>
    private void SetEnabled(bool e)
    {
      if (Disposing) return;

      uploadButton.Enabled = e;
      serverComboBoxEdit.Enabled = portSpinEdit.Enabled = loginComboBoxEdit.Enabled = passwordButtonEdit.Enabled = e;
      this.deviceListTreeList.Enabled = e;
      this.layoutSelectorLayoutItem.Enabled = e;
      // Hides the vertical scrollbar while the list is disabled.
      this.deviceListTreeList.VertScrollVisibility = e ? DevExpress.XtraTreeList.ScrollVisibility.Auto : DevExpress.XtraTreeList.ScrollVisibility.Never;
    }

    /// <summary>
    /// Lazily yields the eight possible scheme files in a fixed order, skipping any that do not
    /// exist on disk. The sequence is empty when none exist.
    /// </summary>
    private static IEnumerable<string> SchemeFileNames()
    {
      AGScheme scheme = AppStartup.AppSettings.CurrentScheme;
      if (File.Exists(scheme.OldSchemeFileName)) yield return scheme.OldSchemeFileName;
      if (File.Exists(scheme.OldSecurityFileName)) yield return scheme.OldSecurityFileName;
      if (File.Exists(scheme.OldDevicesFileName)) yield return scheme.OldDevicesFileName;
      if (File.Exists(scheme.OldGeoFencesFileName)) yield return scheme.OldGeoFencesFileName;
      if (File.Exists(scheme.OldDriversFileName)) yield return scheme.OldDriversFileName;
      if (File.Exists(scheme.OldImplementsFileName)) yield return scheme.OldImplementsFileName;
      if (File.Exists(scheme.OldTasksFileName)) yield return scheme.OldTasksFileName;
      if (File.Exists(scheme.OldDesktopFileName)) yield return scheme.OldDesktopFileName;
    }

    private void UploadSchema_Load(object sender, EventArgs e)
    {
      // Skips the runtime setup while the form is shown in the designer.
      if (DesignMode) return;

      // The list, Upload and the layout selector stay disabled until a connection fills the list.
      this.deviceListTreeList.Enabled = this.uploadButton.Enabled = this.layoutSelectorLayoutItem.Enabled = false;
      this.deviceListTreeList.DataSource = this.users;
      this.layoutSelectorLookUpEdit.Properties.DataSource = AppStartup.Layouts;
      this.users.ListChanged += users_ListChanged;
      // Preselects the layout whose caption matches the current desktop name, or nothing if no
      // layout matches.
      this.layoutSelectorLookUpEdit.EditValue = AppStartup.Layouts.FirstOrDefault(l => l.LayoutCaption == AppStartup.MainWindow.CurrentDesktopName);

      // Recents
      servers.AddRange(LoadRecentConnections());
      // Distinct hosts in storage order, so a host saved with several logins appears once.
      object[] hosts = servers.Select(i => i.Host).Distinct().Cast<object>().ToArray();
      if (hosts.Any())
      {
        serverComboBoxEdit.Properties.Items.AddRange(hosts);
        serverComboBoxEdit.SelectedIndex = 0;
        // Cascades the first host into the login, port and password fields.
        serverComboBoxEdit_LoadRecent(this.serverComboBoxEdit, EventArgs.Empty);
      }

      string caption = AppStartup.AppSettings.CurrentScheme.Caption;
      DateTime modified = AppStartup.AppSettings.CurrentScheme.Modified;
      long[] sizes = SchemeFileNames().Select(f => new FileInfo(f).Length).ToArray();
      // Example: files of 2048 and 1024 bytes give 3072, which the title shows as 3.00 with the KB
      // suffix.
      fileSize = sizes.Any() ? sizes.Sum() : 0L;

      Text = string.Format("{0} | {1} - {2:G} | {3:N2} {4}", UploadSchemeStr, caption, modified, (double) fileSize / 1024, StrKB);
    }

    private void users_ListChanged(object sender, ListChangedEventArgs e)
    {
      // The Devices column is shown only when the list holds zero or one user.
      idColumn.Visible = users.Count <= 1;
    }

    /// <summary>
    /// Runs on the UI thread and turns the GetUsersAsync result into the logins to show. A
    /// FailedAuthorize fault from a loader without CreateUser or EditUser rights returns only the
    /// typed login. Any other fault shows a message and returns an empty array, so GetUsersNames
    /// then adds nothing.
    /// </summary>
    private string[] UserItemNames(Task<IEnumerable<string>> task)
    {
      if (task.IsFaulted)
      {
        // The wait form is closed before any message box so the box is not hidden behind it.
        if (splashScreenManager.IsSplashFormVisible) splashScreenManager.CloseWaitForm();

        DataLoaderException ex = task.TaskException() as DataLoaderException;
        if (ex != null)
        {
          // A FailedAuthorize fault when the loader does have user rights falls through to the
          // empty result without a message.
          if (ex.ErrorCode == ServerErrorCode.FailedAuthorize)
          {
            if (!dataLoader.Capabilities.HasFlag(UserRights.CreateUser) &&
                !dataLoader.Capabilities.HasFlag(UserRights.EditUser))
              return new[] { loginComboBoxEdit.Text };
          }
          else
            XtraMessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
        else
          XtraMessageBox.Show(task.TaskException().Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);

        return new string[0];
      }

      string[] names = task.Result.ToArray();
      string[] result;
      // Makes sure the typed login is present, putting it first when it is missing. Example: names
      // {b, c} with login a give {a, b, c}. With login b the result stays {b, c}.
      if (names.Contains(loginComboBoxEdit.Text))
        result = names.ToArray();
      else
      {
        result = new string[names.Length + 1];
        result[0] = loginComboBoxEdit.Text;
        if (names.Any()) names.CopyTo(result, 1);
      }

      if (result.Any())
      {
        try
        {
          // Starts the rights and devices lookup without waiting for it. GetUsersData only updates
          // logins that are already in users by the time it runs. The catch covers only exceptions
          // thrown while starting the call.
          this.dataLoader.GetUserAsync(result).ContinueWith(t => GetUsersData(t.Result));
        }
        catch (Exception ex)
        {
          GlobalSettings.LogError("Error on GetUserAsync method. GetUsersData.", ex, null);
        }
      }

      return result;
    }

    /// <summary>
    /// Copies each user's rights and serial count onto the matching row. Logins that have no row
    /// are ignored.
    /// </summary>
    private void GetUsersData(IEnumerable<ResponseUser> responseUsers)
    {
      foreach (ResponseUser user in responseUsers)
      {
        UserItem thisUser = this.users.FirstOrDefault(i => i.Login == user.Login);
        if (thisUser == null) continue;

        // Sets the index into imageCollection: 2 for Admin, 1 for CreatePkg, 0 otherwise. Admin is
        // tested first, so a user with both flags gets 2.
        if (user.Rights.HasFlag(UserRights.Admin))
          thisUser.Icon = 2;
        else if (user.Rights.HasFlag(UserRights.CreatePkg)) thisUser.Icon = 1;
        else thisUser.Icon = 0;

        // The tree greys the Devices cell when this count is 0.
        thisUser.Devices = user.Serials.Length;
      }
    }

    /// <summary>
    /// Continuation of GetFileListAsync. For each listed user it finds the file named like the
    /// current scheme file, downloads all of these files in one batch, and writes the upload date
    /// and size into the user's Data. It then saves the connection as recent. Any exception is
    /// swallowed.
    /// </summary>
    private void GetSchemesDescription(Task<Dictionary<string, GetFileListResult>> task)
    {
      // A faulted or cancelled listing leaves every Data cell unchanged and saves nothing.
      if (task.IsFaulted || task.IsCanceled) return;
      try
      {
        // Only the file name is kept. It is matched case-insensitively against the server listing.
        string schemeFileName = Path.Combine("", Path.GetFileName(AppStartup.AppSettings.CurrentScheme.OldSchemeFileName));
        Dictionary<UserItem, ResponseFileItem> schemeDescriptions = new Dictionary<UserItem, ResponseFileItem>();

        foreach (var pair in task.Result)
        {
          // Server keys are matched to rows ignoring case.
          var thisUser = this.users.FirstOrDefault(i => i.Login.Equals(pair.Key, StringComparison.InvariantCultureIgnoreCase));
          if (thisUser != null)
          {
            var resp = pair.Value.Items.FirstOrDefault(f => string.Compare(f.FileName, schemeFileName, true) == 0);

            if (resp != null)
            {
              resp.Length = 1024;
              schemeDescriptions[thisUser] = resp;
            }
          }
        }

        var result = this.GetFiles(schemeDescriptions);
        foreach (var pair in result)
        {
          string schemeArchive = Path.Combine("", Path.GetFileNameWithoutExtension(schemeFileName) + "");
          string devicesArchive = Path.Combine("", Path.GetFileNameWithoutExtension(schemeFileName) + "");
          string securityArchive = Path.Combine("", Path.GetFileNameWithoutExtension(schemeFileName) + "");

          UserItem user = pair.Key;
          GetFileItem file = pair.Value;
          ResponseFileItem[] archives = task.Result[user.Login].Items.Where(f => string.Compare(f.FileName, schemeArchive, true) == 0 ||
                                                                               string.Compare(f.FileName, securityArchive, true) == 0 ||
                                                                               string.Compare(f.FileName, devicesArchive, true) == 0).ToArray();

          // Prefers the date stored inside the downloaded scheme over the server timestamp.
          DateTime modified = this.GetSchemeModifiedDate(file);
          // ToLocalTime leaves a Local-kind value unchanged and treats an Unspecified one as UTC.
          DateTime uploadingTime = modified.ToLocalTime();

          // Example: a 2048-byte scheme file plus 1024 bytes of archives gives 3 KB.
          int archivesLength = archives.Any() ? archives.Sum(a => a.Length) : 0;
          user.Data = string.Format("", uploadingTime, (file.Length + archivesLength) / 1024d, StrKB);
        }

        // Reached only when the listing succeeded and nothing above threw.
        PersistRecentConnections();
      }
      catch {}
    }

    /// <summary>
    /// Pairs the downloaded files with users by position. The i-th returned item goes to the i-th
    /// key, which relies on GetFile returning one item per request in request order. If the
    /// download throws, an empty dictionary is returned, so the caller shows no data.
    /// </summary>
    private Dictionary<UserItem, GetFileItem> GetFiles(Dictionary<UserItem, ResponseFileItem> descriptions)
    {
      GetFileItem[] files;
      try
      {
        files = this.dataLoader.GetFile(descriptions.Values.ToArray(), null).ToArray();
      }
      catch (Exception)
      {
        GlobalSettings.LogError("");
        return new Dictionary<UserItem, GetFileItem>(0);
      }

      Dictionary<UserItem, GetFileItem> result = new Dictionary<UserItem, GetFileItem>();
      int index = 0;
      foreach (var pair in descriptions)
      {
        result[pair.Key] = files[index];
        index++;
      }

      return result;
    }

    /// <summary>
    /// Parses the downloaded bytes as a scheme header to read its Modified date. If parsing throws,
    /// it falls back to the file's own timestamp.
    /// </summary>
    private static DateTime GetSchemeModifiedDate(GetFileItem file)
    {
      try
      {
        using (MemoryStream stream = new MemoryStream(file.Data))
          return new AGSchemeInfo(stream, false).Modified;
      }
      catch
      {
        return file.Modified;
      }
    }

    private void uploadButton_Click(object sender, EventArgs e)
    {
      // Starts the upload with the event unset.
      closingEvent.Reset();

      List<TreeListNode> checkedUsers = deviceListTreeList.GetAllCheckedNodes();
      // At least one user must be checked before anything is sent.
      if (!checkedUsers.Any())
      {
        XtraMessageBox.Show(this.StrMustBeChecked, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      if (users == null || users.Count == 0)
      {
        XtraMessageBox.Show(this.StrMustBeChecked, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      // Blocks a second upload or a reconnect while the uploader is being set up.
      uploadButton.Enabled = cancelButton.Enabled = connectButton.Enabled = false;

      Thread.Sleep(0);
      SchemeUploader uploading = new SchemeUploader(serverComboBoxEdit.Text, (int)portSpinEdit.Value, loginComboBoxEdit.Text, passwordButtonEdit.Text)
      {
        ErrorPrefix = StrResponseError,
        StatusFormat = StrCancel,
        ResultFormat = StrOk,
        PopupTitle = this.StrUploadingCompleted,
        PopupMessageFormat = this.StrUploadingInfo,
        CaptionPrefix = this.StrUploading,
        ProgressTextFormat = this.StrUploadingProgress,
        LabelFormat = this.StrInvalidResponse,
        TooltipFormat = GlobalSettings.CommonFields.str_KBSec,
        TimeRemainingFormat = GlobalSettings.CommonFields.str_Remaining
      };

      // The desktop store carries the layout chosen in the selector. When no layout is selected,
      // its layout fields are left as created.
      DesktopStore desktop = AppStartup.CreateDesktopStore();
      if (desktop != null)
      {
        Layout layout = AppStartup.Layouts.FirstOrDefault(l => l == (Layout)layoutSelectorLookUpEdit.EditValue);
        if (layout != null)
        {
          desktop.LayoutCaption = layout.LayoutCaption;
          desktop.LayoutString = layout.LayoutString;
          desktop.MaximizeLayoutString = layout.MaximizeLayoutString;
        }
      }

      tokenSource = new CancellationTokenSource();
      try
      {
        // Relies on each node Id equalling the row's index in users. The upload is not awaited,
        // and the catch only sees exceptions thrown while starting it.
        uploading.UploadAsync(checkedUsers.Select(p => users[p.Id].Login).ToArray(), desktop, default(CancellationToken));
      }
      catch (Exception ex)
      {
        XtraMessageBox.Show(ex.Message);
      }

      // The form closes right after the upload starts, so the upload outlives the dialog.
      Close();
    }

    private void UploadSchema_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Stops the pending connect chain so no continuation touches the closing form.
      if (usersListTokenSource != null) usersListTokenSource.Cancel();

      if (tokenSource != null) tokenSource.Cancel();
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {
      // Sets the event only when it is not already set.
      if (!closingEvent.WaitOne(0)) closingEvent.Set();
      Close();
    }

    /// <summary>
    /// Cancels any earlier work, creates a new proxied loader from the typed connection fields,
    /// clears the list and shows the wait form. It then runs GetUsersAsync, UserItemNames on the UI
    /// thread, GetUsersNames on the thread pool and Finalizare on the UI thread. With
    /// TaskContinuationOptions.None each step still runs after a faulted step, which is why
    /// UserItemNames inspects the fault itself.
    /// </summary>
    private void connectButton_Click(object sender, EventArgs e)
    {
      if (tokenSource != null) tokenSource.Cancel();
      if (usersListTokenSource != null) usersListTokenSource.Cancel();
      
      // A wait form left over from an earlier connect is closed before a new one opens.
      if (splashScreenManager.IsSplashFormVisible) splashScreenManager.CloseWaitForm();
      try
      {
        // Failures while cancelling the old loader are only traced, so the reconnect still goes
        // ahead.
        if (this.dataLoader != null) this.dataLoader.CancelAsync();
      }
      catch (Exception ex)
      {
        Trace.WriteLine("Error on dataLoader.CancelAsync " + ex.Message);
      }

      try
      {
        dataLoader = ((AGInterfaces.UI.IAutoGRAPHShell)shell).ProxyProvider.AttachProxy(DataLoaderFactory.Create(ServerVersion.Ver0000, serverComboBoxEdit.Text, (int)portSpinEdit.Value, loginComboBoxEdit.Text, passwordButtonEdit.Text, false), ProxyTarget.SyncServer);
        dataLoader.ConnectionTimeout = 3000;

        SetEnabled(false);

        // Clears check marks before the rows go, so stale checks cannot survive into the new list.
        foreach (TreeListNode node in deviceListTreeList.GetAllCheckedNodes()) node.Checked = false;
        users.Clear();

        splashScreenManager.ShowWaitForm();
        splashScreenManager.SetWaitFormCaption(UsersLoadingStr);
        splashScreenManager.SetWaitFormDescription(PleaseWaitStr);
        // New token source per connect. The previous one was cancelled above.
        usersListTokenSource = new CancellationTokenSource();
        CancellationToken token = this.usersListTokenSource.Token;
        dataLoader.GetUsersAsync(token).ContinueWith(UserItemNames, token, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext()).ContinueWith(t => GetUsersNames(t.Result), token, TaskContinuationOptions.None, TaskScheduler.Default).ContinueWith(t => Finalizare(), token, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
      }
      catch (Exception ex)
      {
        if (this.splashScreenManager.IsSplashFormVisible) splashScreenManager.CloseWaitForm();
        XtraMessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Runs on the thread pool. An empty array adds nothing. A single name adds one preselected row
    /// for the typed login with its device count. UserItemNames guarantees that the lone name is
    /// the typed login. Several names add plain rows. It then waits for the file-list step.
    /// </summary>
    private void GetUsersNames(string[] names)
    {
      if (names.Length == 0) return;

      if (names.Length == 1)
      {
        this.users.Add(new UserItem(loginComboBoxEdit.Text){Selected = true,
          Devices = this.dataLoader.GetDeviceList(null).Items.Count});
      }
      else
      {
        // Device counts and icons for these rows come from GetUsersData.
        foreach (string login in names) users.Add(new UserItem(login));
      }

      try
      {
        // Blocks for at most 60000 ms. On a timeout it returns without Data and goes on to
        // Finalizare.
        dataLoader.GetFileListAsync(names).ContinueWith(GetSchemesDescription).Wait(60000);
      }
      catch (Exception ex)
      {
        GlobalSettings.LogError("", ex, null);
      }
    }

    private void Finalizare()
    {
      // Refreshes the tree because rows were added off the UI thread.
      deviceListTreeList.RefreshDataSource();
      SetEnabled(true);

      // A single user is checked automatically, so Upload is ready at once.
      if (users.Count == 1) deviceListTreeList.CheckAll();

      if (splashScreenManager.IsSplashFormVisible) splashScreenManager.CloseWaitForm();

      // Upload is enabled only when at least one node is checked.
      uploadButton.Enabled = CheckedNodes();
    }

    /// <summary>
    /// Keeps the Upload button in step with the check marks.
    /// </summary>
    private void DeviceListTreeList_AfterCheckNode(object sender, NodeEventArgs e)
    {
      uploadButton.Enabled = CheckedNodes();
    }

    private bool CheckedNodes()
    {
      return deviceListTreeList.GetAllCheckedNodes().Count > 0;
    }

    private IEnumerable<RecentConnectionInfo> LoadRecentConnections()
    {
      // Storage file in the user data folder. Entries are grouped under this form's full type
      // name.
      recents = RecentStorageExtenders.Load(GlobalSettings.userDataFolder + "\\Upload recent storage.xml");
      return RecentStorageExtenders.GetValues(recents, this.GetType().FullName);
    }

    private void PersistRecentConnections()
    {
      // Saves the current host, login and port with the UTC time as a non-web entry. No password
      // is passed here.
      RecentStorageExtenders.SetValues(this.recents, this.GetType().FullName, new RecentConnectionInfo{Created = DateTime.UtcNow, Host = this.serverComboBoxEdit.Text, IsWeb = false, Login = this.loginComboBoxEdit.Text, Port = (int)this.portSpinEdit.Value}, true);
    }

    /// <summary>
    /// When a host is picked, lists its recent logins, selects the first and loads that login's
    /// port and password. A host with no entries clears the login and password fields.
    /// </summary>
    private void serverComboBoxEdit_LoadRecent(object sender, EventArgs e)
    {
      // Without recents there is nothing to cascade, and typed values stay as they are.
      if (!servers.Any()) return;
      MRUEdit edit = (MRUEdit)sender;
      string host = (string)edit.SelectedItem;
      RecentConnectionInfo[] infos = servers.Where(i => i.Host == host).ToArray();

      if (infos.Any())
      {
        object[] logins = infos.Select(i => i.Login).Cast<object>().ToArray();
        loginComboBoxEdit.Properties.Items.Clear();
        loginComboBoxEdit.Properties.Items.AddRange(logins);
        loginComboBoxEdit.SelectedIndex = 0;
        loginComboBoxEdit_LoadRecent(loginComboBoxEdit, EventArgs.Empty);
      }
      else
      {
        loginComboBoxEdit.Text = null;
        passwordButtonEdit.Text = null;
        loginComboBoxEdit.Properties.Items.Clear();
        loginComboBoxEdit.SelectedIndex = -1;
      }
    }

    private void loginComboBoxEdit_LoadRecent(object sender, EventArgs e)
    {
      if (!servers.Any()) return;

      MRUEdit edit = (MRUEdit)sender;
      string login = (string)edit.SelectedItem;
      // Host and login together pick the stored entry.
      string host = (string)this.serverComboBoxEdit.SelectedItem;

      RecentConnectionInfo info = servers.FirstOrDefault(i => i.Host == host && i.Login == login);

      // With no stored entry, the port falls back to 2230, the designer default, and the password
      // is cleared.
      if (info == null)
      {
        portSpinEdit.Value = 2230;
        passwordButtonEdit.Text = string.Empty;
        return;
      }

      portSpinEdit.Value = info.Port;
      passwordButtonEdit.Text = info.Password;
    }

    /// <summary>
    /// Only hosts already in the recents may be added to the server drop-down. Newly typed hosts
    /// are refused.
    /// </summary>
    private void serverComboBoxEdit_AddingMRUItem(object sender, AddingMRUItemEventArgs e)
    {
      if (servers.Any(i => i.Host == (string)e.Item)) return;

      e.Cancel = true;
    }

    /// <summary>
    /// The drop-down matches the editor's width and shows at most 7 rows. Example: 10 layouts show
    /// 7 rows and 3 layouts show 3.
    /// </summary>
    private void layoutSelectorLookUpEdit_QueryPopUp(object sender, CancelEventArgs e)
    {
      LookUpEdit edit = (LookUpEdit)sender;
      edit.Properties.PopupWidth = edit.Width;
      int itemsCount = AppStartup.Layouts.Count;
      edit.Properties.DropDownRows = itemsCount > 7 ? 7 : itemsCount;
    }
    #endregion

    #region Designer

    private IContainer components;
    private SimpleButton cancelButton;
    private TreeList deviceListTreeList;
    private SimpleButton uploadButton;
    private TreeListColumn loginColumn;
    private ImageCollection imageCollection;
    private LabelControl labelControl;
    private SpinEdit portSpinEdit;
    private TextEdit passwordButtonEdit;
    private DropDownButton connectButton;
    private PopupMenu popupMenu;
    private BarManager barManager;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private TreeListColumn idColumn;
    private TreeListColumn dataColumn;
    private DevExpress.Utils.ToolTipController toolTipController;
    private LayoutControl layoutControl;
    private LayoutControlGroup layoutControlGroup;
    private LayoutControlItem serverLayoutItem;
    private LayoutControlItem portLayoutItem;
    private LayoutControlItem loginLayoutItem;
    private LayoutControlItem passwordLayoutItem;
    private LayoutControlItem connectLayoutItem;
    private LayoutControlItem deviceListLayoutItem;
    private MRUEdit serverComboBoxEdit;
    private MRUEdit loginComboBoxEdit;
    private EmptySpaceItem emptySpaceItem;
    private SplashScreenManager splashScreenManager;
    private LayoutControlItem uploadLayoutItem;
    private LayoutControlItem cancelLayoutItem;
    private LayoutControlItem layoutSelectorLayoutItem;
    private LookUpEdit layoutSelectorLookUpEdit;

    protected override void Dispose(bool disposing)
    {
      // Disposes the designer components before the base form.
      if (disposing && components != null) components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls. The tree shows the Login, Data and Devices columns keyed by Login. It
    /// takes its image index 0 to 2 from Icon and greys Devices when it equals 0. The port editor
    /// accepts 1 to 65000 and starts at 2230.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      StyleFormatCondition styleFormatCondition1 = new StyleFormatCondition();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(UploadSchema));
      this.idColumn = new TreeListColumn();
      this.splashScreenManager = new SplashScreenManager(this, typeof(WaitForm1), true, true);
      this.cancelButton = new SimpleButton();
      this.layoutControl = new LayoutControl();
      this.uploadButton = new SimpleButton();
      this.connectButton = new DropDownButton();
      this.popupMenu = new PopupMenu(this.components);
      this.barManager = new BarManager(this.components);
      this.barDockControlTop = new BarDockControl();
      this.barDockControlBottom = new BarDockControl();
      this.barDockControlLeft = new BarDockControl();
      this.barDockControlRight = new BarDockControl();
      this.deviceListTreeList = new TreeList();
      this.loginColumn = new TreeListColumn();
      this.dataColumn = new TreeListColumn();
      this.imageCollection = new ImageCollection(this.components);
      this.portSpinEdit = new SpinEdit();
      this.passwordButtonEdit = new TextEdit();
      this.serverComboBoxEdit = new MRUEdit();
      this.loginComboBoxEdit = new MRUEdit();
      this.layoutSelectorLookUpEdit = new LookUpEdit();
      this.layoutControlGroup = new LayoutControlGroup();
      this.serverLayoutItem = new LayoutControlItem();
      this.portLayoutItem = new LayoutControlItem();
      this.loginLayoutItem = new LayoutControlItem();
      this.passwordLayoutItem = new LayoutControlItem();
      this.deviceListLayoutItem = new LayoutControlItem();
      this.emptySpaceItem = new EmptySpaceItem();
      this.connectLayoutItem = new LayoutControlItem();
      this.uploadLayoutItem = new LayoutControlItem();
      this.cancelLayoutItem = new LayoutControlItem();
      this.layoutSelectorLayoutItem = new LayoutControlItem();
      this.labelControl = new LabelControl();
      this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
      ((ISupportInitialize)this.layoutControl).BeginInit();
      this.layoutControl.SuspendLayout();
      ((ISupportInitialize)this.popupMenu).BeginInit();
      ((ISupportInitialize)this.barManager).BeginInit();
      ((ISupportInitialize)this.deviceListTreeList).BeginInit();
      ((ISupportInitialize)this.imageCollection).BeginInit();
      ((ISupportInitialize)this.portSpinEdit.Properties).BeginInit();
      ((ISupportInitialize)this.passwordButtonEdit.Properties).BeginInit();
      ((ISupportInitialize)this.serverComboBoxEdit.Properties).BeginInit();
      ((ISupportInitialize)this.loginComboBoxEdit.Properties).BeginInit();
      ((ISupportInitialize)this.layoutSelectorLookUpEdit.Properties).BeginInit();
      ((ISupportInitialize)this.layoutControlGroup).BeginInit();
      ((ISupportInitialize)this.serverLayoutItem).BeginInit();
      ((ISupportInitialize)this.portLayoutItem).BeginInit();
      ((ISupportInitialize)this.loginLayoutItem).BeginInit();
      ((ISupportInitialize)this.passwordLayoutItem).BeginInit();
      ((ISupportInitialize)this.deviceListLayoutItem).BeginInit();
      ((ISupportInitialize)this.emptySpaceItem).BeginInit();
      ((ISupportInitialize)this.connectLayoutItem).BeginInit();
      ((ISupportInitialize)this.uploadLayoutItem).BeginInit();
      ((ISupportInitialize)this.cancelLayoutItem).BeginInit();
      ((ISupportInitialize)this.layoutSelectorLayoutItem).BeginInit();
      this.SuspendLayout();
      // 
      // idColumn
      // 
      this.idColumn.AppearanceCell.Options.UseTextOptions = true;
      this.idColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
      this.idColumn.AppearanceHeader.Options.UseTextOptions = true;
      this.idColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
      this.idColumn.AppearanceHeader.TextOptions.Trimming = Trimming.None;
      this.idColumn.Caption = "";
      this.idColumn.FieldName = "Devices";
      this.idColumn.Name = "idColumn";
      this.idColumn.OptionsColumn.FixedWidth = true;
      this.idColumn.OptionsFilter.AllowAutoFilter = false;
      this.idColumn.OptionsFilter.AllowFilter = false;
      this.idColumn.Visible = true;
      this.idColumn.VisibleIndex = 2;
      this.idColumn.Width = 60;
      // 
      // splashScreenManager
      // 
      this.splashScreenManager.ClosingDelay = 500;
      // 
      // cancelButton
      // 
      this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.cancelButton.DialogResult = DialogResult.Cancel;
      this.cancelButton.Location = new Point(419, 293);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new Size(98, 22);
      this.cancelButton.StyleController = this.layoutControl;
      this.cancelButton.TabIndex = 7;
      this.cancelButton.Text = "";
      this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
      // 
      // layoutControl
      // 
      this.layoutControl.Controls.Add(this.cancelButton);
      this.layoutControl.Controls.Add(this.uploadButton);
      this.layoutControl.Controls.Add(this.connectButton);
      this.layoutControl.Controls.Add(this.deviceListTreeList);
      this.layoutControl.Controls.Add(this.portSpinEdit);
      this.layoutControl.Controls.Add(this.passwordButtonEdit);
      this.layoutControl.Controls.Add(this.serverComboBoxEdit);
      this.layoutControl.Controls.Add(this.loginComboBoxEdit);
      this.layoutControl.Controls.Add(this.layoutSelectorLookUpEdit);
      this.layoutControl.Dock = DockStyle.Fill;
      this.layoutControl.Location = new Point(0, 0);
      this.layoutControl.Name = "layoutControl";
      this.layoutControl.Root = this.layoutControlGroup;
      this.layoutControl.Size = new Size(519, 317);
      this.layoutControl.TabIndex = 44;
      this.layoutControl.Text = "layoutControl";
      // 
      // uploadButton
      // 
      this.uploadButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.uploadButton.Location = new Point(313, 293);
      this.uploadButton.Name = "uploadButton";
      this.uploadButton.Size = new Size(102, 22);
      this.uploadButton.StyleController = this.layoutControl;
      this.uploadButton.TabIndex = 6;
      this.uploadButton.Text = "";
      this.uploadButton.Click += new EventHandler(this.uploadButton_Click);
      // 
      // connectButton
      // 
      this.connectButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.connectButton.DropDownArrowStyle = DropDownArrowStyle.Show;
      this.connectButton.DropDownControl = this.popupMenu;
      this.connectButton.Location = new Point(421, 26);
      this.connectButton.Name = "connectButton";
      this.connectButton.Size = new Size(96, 22);
      this.connectButton.StyleController = this.layoutControl;
      this.connectButton.TabIndex = 4;
      this.connectButton.Text = "";
      this.connectButton.Click += new EventHandler(this.connectButton_Click);
      // 
      // popupMenu
      // 
      this.popupMenu.Manager = this.barManager;
      this.popupMenu.Name = "popupMenu";
      // 
      // barManager
      // 
      this.barManager.DockControls.Add(this.barDockControlTop);
      this.barManager.DockControls.Add(this.barDockControlBottom);
      this.barManager.DockControls.Add(this.barDockControlLeft);
      this.barManager.DockControls.Add(this.barDockControlRight);
      this.barManager.Form = this;
      this.barManager.MaxItemId = 0;
      // 
      // barDockControlTop
      // 
      this.barDockControlTop.CausesValidation = false;
      this.barDockControlTop.Dock = DockStyle.Top;
      this.barDockControlTop.Location = new Point(0, 0);
      this.barDockControlTop.Manager = this.barManager;
      this.barDockControlTop.Size = new Size(519, 0);
      // 
      // barDockControlBottom
      // 
      this.barDockControlBottom.CausesValidation = false;
      this.barDockControlBottom.Dock = DockStyle.Bottom;
      this.barDockControlBottom.Location = new Point(0, 317);
      this.barDockControlBottom.Manager = this.barManager;
      this.barDockControlBottom.Size = new Size(519, 0);
      // 
      // barDockControlLeft
      // 
      this.barDockControlLeft.CausesValidation = false;
      this.barDockControlLeft.Dock = DockStyle.Left;
      this.barDockControlLeft.Location = new Point(0, 0);
      this.barDockControlLeft.Manager = this.barManager;
      this.barDockControlLeft.Size = new Size(0, 317);
      // 
      // barDockControlRight
      // 
      this.barDockControlRight.CausesValidation = false;
      this.barDockControlRight.Dock = DockStyle.Right;
      this.barDockControlRight.Location = new Point(519, 0);
      this.barDockControlRight.Manager = this.barManager;
      this.barDockControlRight.Size = new Size(0, 317);
      // 
      // deviceListTreeList
      // 
      this.deviceListTreeList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.deviceListTreeList.Columns.AddRange(new TreeListColumn[] { this.loginColumn, this.dataColumn, this.idColumn });
      this.deviceListTreeList.Cursor = Cursors.Default;
      this.deviceListTreeList.DataSource = null;
      styleFormatCondition1.Appearance.ForeColor = Color.Silver;
      styleFormatCondition1.Appearance.Options.UseForeColor = true;
      styleFormatCondition1.Column = this.idColumn;
      styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
      styleFormatCondition1.Value1 = 0;
      this.deviceListTreeList.FormatConditions.AddRange(new StyleFormatCondition[] { styleFormatCondition1 });
      this.deviceListTreeList.ImageIndexFieldName = "Icon";
      this.deviceListTreeList.KeyFieldName = "Login";
      this.deviceListTreeList.Location = new Point(0, 50);
      this.deviceListTreeList.Name = "deviceListTreeList";
      this.deviceListTreeList.OptionsBehavior.Editable = false;
      this.deviceListTreeList.OptionsView.ShowAutoFilterRow = true;
      this.deviceListTreeList.OptionsView.ShowCheckBoxes = true;
      this.deviceListTreeList.OptionsView.ShowIndicator = false;
      this.deviceListTreeList.OptionsView.ShowVertLines = false;
      this.deviceListTreeList.ParentFieldName = "";
      this.deviceListTreeList.SelectImageList = this.imageCollection;
      this.deviceListTreeList.Size = new Size(519, 241);
      this.deviceListTreeList.TabIndex = 5;
      this.deviceListTreeList.AfterCheckNode += new NodeEventHandler(this.DeviceListTreeList_AfterCheckNode);
      // 
      // loginColumn
      // 
      this.loginColumn.Caption = "Login";
      this.loginColumn.FieldName = "Login";
      this.loginColumn.MinWidth = 52;
      this.loginColumn.Name = "loginColumn";
      this.loginColumn.OptionsColumn.AllowEdit = false;
      this.loginColumn.OptionsColumn.ReadOnly = true;
      this.loginColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
      this.loginColumn.Visible = true;
      this.loginColumn.VisibleIndex = 0;
      this.loginColumn.Width = 91;
      // 
      // dataColumn
      // 
      this.dataColumn.Caption = "";
      this.dataColumn.FieldName = "Data";
      this.dataColumn.Name = "dataColumn";
      this.dataColumn.Visible = true;
      this.dataColumn.VisibleIndex = 1;
      // 
      // imageCollection
      // 
      this.imageCollection.ImageStream = (ImageCollectionStreamer)resources.GetObject("imageCollection.ImageStream");
      this.imageCollection.InsertImage(Resources.User, "User", typeof(Resources), 0);
      this.imageCollection.Images.SetKeyName(0, "User");
      this.imageCollection.InsertImage(Resources.UserPackages, "UserPackages", typeof(Resources), 1);
      this.imageCollection.Images.SetKeyName(1, "UserPackages");
      this.imageCollection.InsertImage(Resources.UserAdmin, "UserAdmin", typeof(Resources), 2);
      this.imageCollection.Images.SetKeyName(2, "UserAdmin");
      // 
      // portSpinEdit
      // 
      this.portSpinEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.portSpinEdit.EditValue = new decimal(new int[] { 2230, 0, 0, 0 });
      this.portSpinEdit.Location = new Point(279, 2);
      this.portSpinEdit.Name = "portSpinEdit";
      this.portSpinEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
      this.portSpinEdit.Properties.IsFloatValue = false;
      this.portSpinEdit.Properties.Mask.EditMask = "";
      this.portSpinEdit.Properties.MaxValue = new decimal(new int[] { 65000, 0, 0, 0 });
      this.portSpinEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
      this.portSpinEdit.Size = new Size(78, 20);
      this.portSpinEdit.StyleController = this.layoutControl;
      this.portSpinEdit.TabIndex = 1;
      this.portSpinEdit.KeyUp += new KeyEventHandler(this.connectionEdit_KeyUp);
      // 
      // passwordButtonEdit
      // 
      this.passwordButtonEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.passwordButtonEdit.EditValue = "";
      this.passwordButtonEdit.Location = new Point(279, 26);
      this.passwordButtonEdit.Name = "passwordButtonEdit";
      this.passwordButtonEdit.Properties.PasswordChar = '*';
      this.passwordButtonEdit.Size = new Size(138, 20);
      this.passwordButtonEdit.StyleController = this.layoutControl;
      this.passwordButtonEdit.TabIndex = 3;
      this.passwordButtonEdit.KeyUp += new KeyEventHandler(this.connectionEdit_KeyUp);
      // 
      // serverComboBoxEdit
      // 
      this.serverComboBoxEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.serverComboBoxEdit.EditValue = "";
      this.serverComboBoxEdit.Location = new Point(70, 2);
      this.serverComboBoxEdit.Name = "serverComboBoxEdit";
      this.serverComboBoxEdit.Properties.AllowRemoveMRUItems = false;
      this.serverComboBoxEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
      this.serverComboBoxEdit.Properties.ValidateOnEnterKey = false;
      this.serverComboBoxEdit.Properties.AddingMRUItem += new AddingMRUItemEventHandler(this.serverComboBoxEdit_AddingMRUItem);
      this.serverComboBoxEdit.Properties.SelectedIndexChanged += new EventHandler(this.serverComboBoxEdit_LoadRecent);
      this.serverComboBoxEdit.Size = new Size(137, 20);
      this.serverComboBoxEdit.StyleController = this.layoutControl;
      this.serverComboBoxEdit.TabIndex = 0;
      this.serverComboBoxEdit.KeyUp += new KeyEventHandler(this.connectionEdit_KeyUp);
      // 
      // loginComboBoxEdit
      // 
      this.loginComboBoxEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.loginComboBoxEdit.EditValue = "";
      this.loginComboBoxEdit.Location = new Point(70, 26);
      this.loginComboBoxEdit.Name = "loginComboBoxEdit";
      this.loginComboBoxEdit.Properties.AllowRemoveMRUItems = false;
      this.loginComboBoxEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
      this.loginComboBoxEdit.Properties.ValidateOnEnterKey = false;
      this.loginComboBoxEdit.Properties.SelectedIndexChanged += new EventHandler(this.loginComboBoxEdit_LoadRecent);
      this.loginComboBoxEdit.Size = new Size(137, 20);
      this.loginComboBoxEdit.StyleController = this.layoutControl;
      this.loginComboBoxEdit.TabIndex = 2;
      this.loginComboBoxEdit.KeyUp += new KeyEventHandler(this.connectionEdit_KeyUp);
      // 
      // layoutSelectorLookUpEdit
      // 
      this.layoutSelectorLookUpEdit.Location = new Point(50, 293);
      this.layoutSelectorLookUpEdit.Name = "layoutSelectorLookUpEdit";
      this.layoutSelectorLookUpEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
      this.layoutSelectorLookUpEdit.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("LayoutCaption", "LayoutCaption") });
      this.layoutSelectorLookUpEdit.Properties.DisplayMember = "LayoutCaption";
      this.layoutSelectorLookUpEdit.Properties.NullText = "";
      this.layoutSelectorLookUpEdit.Properties.PopupFormMinSize = new Size(10, 10);
      this.layoutSelectorLookUpEdit.Properties.PopupSizeable = false;
      this.layoutSelectorLookUpEdit.Properties.ShowFooter = false;
      this.layoutSelectorLookUpEdit.Properties.ShowHeader = false;
      this.layoutSelectorLookUpEdit.Size = new Size(259, 20);
      this.layoutSelectorLookUpEdit.StyleController = this.layoutControl;
      this.layoutSelectorLookUpEdit.TabIndex = 31;
      this.layoutSelectorLookUpEdit.QueryPopUp += new CancelEventHandler(this.layoutSelectorLookUpEdit_QueryPopUp);
      // 
      // layoutControlGroup
      // 
      this.layoutControlGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
      this.layoutControlGroup.GroupBordersVisible = false;
      this.layoutControlGroup.Items.AddRange(new BaseLayoutItem[] {
        this.serverLayoutItem,
        this.portLayoutItem,
        this.loginLayoutItem,
        this.passwordLayoutItem,
        this.deviceListLayoutItem,
        this.emptySpaceItem,
        this.connectLayoutItem,
        this.uploadLayoutItem,
        this.cancelLayoutItem,
        this.layoutSelectorLayoutItem});
      this.layoutControlGroup.Name = "layoutControlGroup";
      this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.layoutControlGroup.Size = new Size(519, 317);
      this.layoutControlGroup.TextVisible = false;
      // 
      // serverLayoutItem
      // 
      this.serverLayoutItem.Control = this.serverComboBoxEdit;
      this.serverLayoutItem.Location = new Point(0, 0);
      this.serverLayoutItem.Name = "serverLayoutItem";
      this.serverLayoutItem.Size = new Size(209, 24);
      this.serverLayoutItem.Text = "";
      this.serverLayoutItem.TextSize = new Size(65, 13);
      // 
      // portLayoutItem
      // 
      this.portLayoutItem.Control = this.portSpinEdit;
      this.portLayoutItem.Location = new Point(209, 0);
      this.portLayoutItem.Name = "portLayoutItem";
      this.portLayoutItem.Size = new Size(150, 24);
      this.portLayoutItem.Text = "";
      this.portLayoutItem.TextSize = new Size(65, 13);
      // 
      // loginLayoutItem
      // 
      this.loginLayoutItem.Control = this.loginComboBoxEdit;
      this.loginLayoutItem.Location = new Point(0, 24);
      this.loginLayoutItem.Name = "loginLayoutItem";
      this.loginLayoutItem.Size = new Size(209, 26);
      this.loginLayoutItem.Text = "";
      this.loginLayoutItem.TextSize = new Size(65, 13);
      // 
      // passwordLayoutItem
      // 
      this.passwordLayoutItem.Control = this.passwordButtonEdit;
      this.passwordLayoutItem.Location = new Point(209, 24);
      this.passwordLayoutItem.MaxSize = new Size(0, 24);
      this.passwordLayoutItem.MinSize = new Size(54, 24);
      this.passwordLayoutItem.Name = "passwordLayoutItem";
      this.passwordLayoutItem.Size = new Size(210, 26);
      this.passwordLayoutItem.SizeConstraintsType = SizeConstraintsType.Custom;
      this.passwordLayoutItem.Text = "Uploading";
      this.passwordLayoutItem.TextSize = new Size(65, 13);
      // 
      // deviceListLayoutItem
      // 
      this.deviceListLayoutItem.Control = this.deviceListTreeList;
      this.deviceListLayoutItem.Location = new Point(0, 50);
      this.deviceListLayoutItem.Name = "deviceListLayoutItem";
      this.deviceListLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.deviceListLayoutItem.Size = new Size(519, 241);
      this.deviceListLayoutItem.TextSize = new Size(0, 0);
      this.deviceListLayoutItem.TextVisible = false;
      // 
      // emptySpaceItem
      // 
      this.emptySpaceItem.AllowHotTrack = false;
      this.emptySpaceItem.Location = new Point(359, 0);
      this.emptySpaceItem.Name = "emptySpaceItem";
      this.emptySpaceItem.Size = new Size(160, 24);
      this.emptySpaceItem.TextSize = new Size(0, 0);
      // 
      // connectLayoutItem
      // 
      this.connectLayoutItem.Control = this.connectButton;
      this.connectLayoutItem.Location = new Point(419, 24);
      this.connectLayoutItem.MaxSize = new Size(100, 26);
      this.connectLayoutItem.MinSize = new Size(100, 26);
      this.connectLayoutItem.Name = "connectLayoutItem";
      this.connectLayoutItem.Size = new Size(100, 26);
      this.connectLayoutItem.SizeConstraintsType = SizeConstraintsType.Custom;
      this.connectLayoutItem.TextSize = new Size(0, 0);
      this.connectLayoutItem.TextVisible = false;
      // 
      // uploadLayoutItem
      // 
      this.uploadLayoutItem.Control = this.uploadButton;
      this.uploadLayoutItem.Location = new Point(311, 291);
      this.uploadLayoutItem.MaxSize = new Size(106, 26);
      this.uploadLayoutItem.MinSize = new Size(106, 26);
      this.uploadLayoutItem.Name = "uploadLayoutItem";
      this.uploadLayoutItem.Size = new Size(106, 26);
      this.uploadLayoutItem.SizeConstraintsType = SizeConstraintsType.Custom;
      this.uploadLayoutItem.TextSize = new Size(0, 0);
      this.uploadLayoutItem.TextVisible = false;
      // 
      // cancelLayoutItem
      // 
      this.cancelLayoutItem.Control = this.cancelButton;
      this.cancelLayoutItem.Location = new Point(417, 291);
      this.cancelLayoutItem.MaxSize = new Size(102, 26);
      this.cancelLayoutItem.MinSize = new Size(102, 26);
      this.cancelLayoutItem.Name = "cancelLayoutItem";
      this.cancelLayoutItem.Size = new Size(102, 26);
      this.cancelLayoutItem.SizeConstraintsType = SizeConstraintsType.Custom;
      this.cancelLayoutItem.TextSize = new Size(0, 0);
      this.cancelLayoutItem.TextVisible = false;
      // 
      // layoutSelectorLayoutItem
      // 
      this.layoutSelectorLayoutItem.Control = this.layoutSelectorLookUpEdit;
      this.layoutSelectorLayoutItem.Location = new Point(0, 291);
      this.layoutSelectorLayoutItem.Name = "layoutSelectorLayoutItem";
      this.layoutSelectorLayoutItem.Size = new Size(311, 26);
      this.layoutSelectorLayoutItem.Text = "";
      this.layoutSelectorLayoutItem.TextAlignMode = TextAlignModeItem.AutoSize;
      this.layoutSelectorLayoutItem.TextSize = new Size(43, 13);
      this.layoutSelectorLayoutItem.TextToControlDistance = 5;
      // 
      // labelControl
      // 
      this.labelControl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.labelControl.Location = new Point(292, 8);
      this.labelControl.Name = "labelControl";
      this.labelControl.Size = new Size(4, 13);
      this.labelControl.TabIndex = 18;
      this.labelControl.Text = "";
      // 
      // toolTipController
      // 
      this.toolTipController.AllowHtmlText = true;
      // 
      // UploadSchema
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new Size(519, 317);
      this.Controls.Add(this.layoutControl);
      this.Controls.Add(this.labelControl);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "UploadSchema";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "";
      this.FormClosing += new FormClosingEventHandler(this.UploadSchema_FormClosing);
      this.Load += new EventHandler(this.UploadSchema_Load);
      ((ISupportInitialize)this.layoutControl).EndInit();
      this.layoutControl.ResumeLayout(false);
      ((ISupportInitialize)this.popupMenu).EndInit();
      ((ISupportInitialize)this.barManager).EndInit();
      ((ISupportInitialize)this.deviceListTreeList).EndInit();
      ((ISupportInitialize)this.imageCollection).EndInit();
      ((ISupportInitialize)this.portSpinEdit.Properties).EndInit();
      ((ISupportInitialize)this.passwordButtonEdit.Properties).EndInit();
      ((ISupportInitialize)this.serverComboBoxEdit.Properties).EndInit();
      ((ISupportInitialize)this.loginComboBoxEdit.Properties).EndInit();
      ((ISupportInitialize)this.layoutSelectorLookUpEdit.Properties).EndInit();
      ((ISupportInitialize)this.layoutControlGroup).EndInit();
      ((ISupportInitialize)this.serverLayoutItem).EndInit();
      ((ISupportInitialize)this.portLayoutItem).EndInit();
      ((ISupportInitialize)this.loginLayoutItem).EndInit();
      ((ISupportInitialize)this.passwordLayoutItem).EndInit();
      ((ISupportInitialize)this.deviceListLayoutItem).EndInit();
      ((ISupportInitialize)this.emptySpaceItem).EndInit();
      ((ISupportInitialize)this.connectLayoutItem).EndInit();
      ((ISupportInitialize)this.uploadLayoutItem).EndInit();
      ((ISupportInitialize)this.cancelLayoutItem).EndInit();
      ((ISupportInitialize)this.layoutSelectorLayoutItem).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
