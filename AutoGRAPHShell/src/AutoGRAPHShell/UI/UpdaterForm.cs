/*
 * Runs an update dialog: it checks for newer packages in the background, lists them, downloads
 * them and hands them to UpdateChecker to apply. Showing the form, or toggling the beta option,
 * calls BeginCheckForUpdates, whose result comes back on the UI thread in OnUpdateCheck; that
 * fills _vap, which drives the version text, downloading, progress and installing. _tempEvent is
 * shared with the updater as its ready signal, and once set it makes download callbacks stop or be
 * ignored. SetUpdater must be called before the form loads. The two option check boxes persist
 * their state through AppConfig.
 */
#region Using
using AGInterfaces;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Classes.AutoUpdater;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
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
using LayoutVisibilityConvertor = DevExpress.XtraLayout.Utils.LayoutVisibilityConvertor;
using Application = System.Windows.Forms.Application;

namespace AutoGRAPHShell.UI
{
  public class UpdaterForm : XtraForm
  {
    #region Fields
    /// <summary>
    /// AppConfig keys for the two options, also passed to CheckAndSetSettings by the matching check
    /// box handlers.
    /// </summary>
    private const string CheckAtStartupRegistryKey = "CheckAtStartup";
    private const string CheckBetaRegistryKey = "CheckBeta";

    /// <summary>
    /// Fixed client width; OnFormSizeChanged takes only the height from the layout.
    /// </summary>
    private const int FormWidthWithLink = 390;

    /// <summary>
    /// 1024 * 1024, used to turn byte sums into megabytes for the progress text.
    /// </summary>
    private const float BytesInMegabyte = 1048576f;

    private const string Net5RuntimeDownloadUrl = "https://downloads.example/net5/runtime-x86";
    private const string Net5RuntimeX64DownloadUrl = "https://downloads.example/net5/runtime-x64";

    /// <summary>
    /// Assigned through SetUpdater; OnLoad, BeginCheckForUpdates and OnUpdateClick dereference it.
    /// </summary>
    private UpdateChecker _updater;

    /// <summary>
    /// Acts as a "check in progress" flag: BeginCheckForUpdates sets it and ignores calls while it
    /// is true, and OnUpdateCheck clears it.
    /// </summary>
    private bool IsLatestVersion;
    /// <summary>
    /// Set when a shell update is pending but the probe finds no .NET 5; it turns the Update button
    /// into a runtime download action.
    /// </summary>
    private bool _net5InstallationRequired;
    #endregion
    #region Localization
    /// <summary>
    /// User-facing texts as public fields; UpdatesNotFound expects one format argument, the
    /// localized application name.
    /// </summary>
    [Translatable]
    public string str_PartNameUpdater = "AutoGRAPH DE";
    [Translatable]
    public string str_PartNameAg = "AutoGRAPHShell";
    [Translatable]
    public string str_PartNameDx = "DevExpress Components";
    [Translatable]
    public string str_SomeFilesDownloadedWithError = "Some files downloaded with error:";
    [Translatable]
    public string str_Warning = "Warning";
    [Translatable]
    public string str_UpdateNow = "Update now?";
    [Translatable]
    public string str_net5InstallationRequired = "This version of AutoGRAPH DE requires \".NET 5\"" + Environment.NewLine + "Please download and install \".NET 5\"" + Environment.NewLine + "After installation restart this program!";

    [Translatable]
    public string CheckForUpdates = "Checking for updates...";
    [Translatable]
    public string UpdatesAvailable = "Updates are available for:";
    [Translatable]
    public string UpdatesNotFound = "Updates for {0} are not available";
    [Translatable]
    public string DownloadingUpdate = "Downloading update";
    [Translatable]
    public string Of = "of";
    [Translatable]
    public string UpdatesAreDowmloaded = "Updates are downloaded";
    [Translatable]
    public string RequiredAdmin = "The application requires admin rights to be enabled.";
    [Translatable]
    public string ConnectionFiled = "Could not connect to server.";
    [Translatable]
    public string CorruptedFile = "The file has invalid Md5.";
    [Translatable]
    public string UserCanceled = "Updating canceled.";
    #endregion

    /// <summary>
    /// Packages chosen by ResetUpdateList; their order sets the progress offsets in
    /// OnDowloadingStatusChanged.
    /// </summary>
    private readonly List<VersionApplicationPackage> _vap = new List<VersionApplicationPackage>();
    /// <summary>
    /// Reset when a check or download starts and set by InstallUpdate; callbacks test it with
    /// WaitOne(0) to see whether work has been stopped.
    /// </summary>
    private readonly ManualResetEvent _tempEvent = new ManualResetEvent(false);

    public UpdaterForm()
    {
      InitializeComponent();

      // Removes a setup executable left in the temp folder by an earlier update.
      DeleteSetupFileFromTempFolder();

      // These assignments do not persist anything, because CheckAndSetSettings returns early while
      // the handle is not created.
      chckCheckAtStartup.Checked = CheckAtStartup;
      chckCheckBeta.Checked = CheckBeta;

      // Subscribed after the initial assignment so loading the saved value does not start a second
      // check.
      chckCheckBeta.CheckedChanged += OnCheckBetaCheckedChanged;
    }

    #region Methods

    private void OnLoad(object sender, EventArgs e)
    {
      if (DesignMode)
        return;

      this.TranslateForm();

      // Lets the updater observe the same event the form resets and sets.
      _updater.readySignal = _tempEvent;

      OnFormSizeChanged();
    }

    private void OnVisibleChanged(object sender, EventArgs e)
    {
      // Collapses the settings group whenever visibility changes while it is open, so it reopens
      // with settings hidden.
      if (elementNewSettings.Visible)
        DisplaySettings(false);
    }

    private void OnShown(object sender, EventArgs e)
    {
      BeginCheckForUpdates();
    }

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
      // KeyPreview is on, so Return triggers the Update button from any control.
      if (e.KeyCode == Keys.Return)
        btnClose.PerformClick();
    }

    private void OnCheckBetaCheckedChanged(object sender, EventArgs e)
    {
      BeginCheckForUpdates();
    }

    #region Static methods

    /// <summary>
    /// Defaults to true; a missing or unparsable value is written back as "True" so later reads
    /// find it.
    /// </summary>
    public static bool CheckAtStartup
    {
      get
      {
        bool result;
        if (!bool.TryParse(AppConfig.GetValue(CheckAtStartupRegistryKey), out result))
        {
          result = true;
          AppConfig.AddOrChange(CheckAtStartupRegistryKey, true.ToString());
        }
        return result;
      }
    }

    /// <summary>
    /// Defaults to false, written back the same way as CheckAtStartup.
    /// </summary>
    private static bool CheckBeta
    {
      get
      {
        bool result;
        if (!bool.TryParse(AppConfig.GetValue(CheckBetaRegistryKey), out result))
        {
          result = false;
          AppConfig.AddOrChange(CheckBetaRegistryKey, false.ToString());
        }
        return result;
      }
    }

    private static void DeleteSetupFileFromTempFolder()
    {
      var tempSetupFile = Path.Combine(Path.GetTempPath(), UpdateChecker.UpdaterExecutableName);
      if (File.Exists(tempSetupFile))
        File.Delete(tempSetupFile);
    }

    private static void OpenLink(string url)
    {
      try
      {
        Process.Start(url);
      }
      catch (Exception)
      {
      }
    }
    #endregion
    #region Check for updates

    /// <summary>
    /// Rebuilds _vap from the result, keeping only items for which IsNewerVersionThan(vap,
    /// vap.remotePackage) holds, that have no error and whose Hidden is 0. A null result or null
    /// Version leaves the list empty.
    /// </summary>
    private void ResetUpdateList(UpdateResult result)
    {
      _vap.Clear();

      if (result?.Version == null)
        return;

      _vap.AddRange(result.Version.Items.Where(vap => PackageVersionExtensions.IsNewerVersionThan(vap, vap.remotePackage) &&
                                                      !vap.HasError &&
                                                      vap.Hidden == 0));
    }

    internal void SetUpdater(UpdateChecker updater)
    {
      _updater = updater;
    }

    /// <summary>
    /// Disables the controls and shows the progress panel, then runs the check on a long-running
    /// task. The continuation is scheduled on the current synchronization context, so this must be
    /// called on the UI thread for OnUpdateCheck to touch controls safely.
    /// </summary>
    internal void BeginCheckForUpdates()
    {
      if (IsLatestVersion)
        return;

      btnClose.Enabled = false;
      chckCheckAtStartup.Enabled = false;
      chckCheckBeta.Enabled = false;

      informationItem.Visibility = LayoutVisibilityConvertor.FromBoolean(false);
      progressPanel1.Description = CheckForUpdates;
      elementProgress.Visibility = LayoutVisibilityConvertor.FromBoolean(true);

      IsLatestVersion = true;

      OnFormSizeChanged();

      _tempEvent.Reset();

      Task.Factory.StartNew<UpdateResult>(_updater.CheckForUpdates, TaskCreationOptions.LongRunning)
        .ContinueWith(new Action<Task<UpdateResult>>(OnUpdateCheck), TaskScheduler.FromCurrentSynchronizationContext());
    }

    internal void ResetControlStates()
    {
      _updater.SignalReady();

      btnClose.Enabled = true;
      chckCheckAtStartup.Enabled = true;
      chckCheckBeta.Enabled = true;
    }

    /// <summary>
    /// True when any selected package has reached progress 100.
    /// </summary>
    internal bool HasPendingPackages()
    {
      return _vap.Where(vap => vap.Progress == 100).ToArray().Any();
    }

    internal void StartUpdate()
    {
      var updater = _updater;
      if (updater == null)
        return;

      updater.ApplyUpdate(_vap.ToArray());
    }

    /// <summary>
    /// Keeps width at FormWidthWithLink and takes the height from the layout root minimum, so
    /// hidden items shrink the dialog.
    /// </summary>
    private void OnFormSizeChanged()
    {
      ClientSize = new Size(FormWidthWithLink, lcMain.Root.MinSize.Height);
    }

    #endregion
    #region Settings

    private void OnCheckedChanged(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
    {
      CheckAndSetSettings(CheckBetaRegistryKey, e);
    }

    private void OnCheckedChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
    {
      CheckAndSetSettings(CheckAtStartupRegistryKey, e);
    }

    /// <summary>
    /// Writes the new value, reads it back and accepts the change only when the stored value parses
    /// and differs from the old one. Example: old false, new true, read back "True" gives true !=
    /// false, so it is accepted; a blank read or a read of "False" shows RequiredAdmin and cancels
    /// the change, leaving the box unchecked.
    /// </summary>
    private void CheckAndSetSettings(string key, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
    {
      if (!IsHandleCreated)
        return;

      var check = (bool)e.NewValue;

      AppConfig.AddOrChange(key, check.ToString());

      var regValue = AppConfig.GetValue(key);

      if (!string.IsNullOrWhiteSpace(regValue))
      {
        bool savedValue;
        if (bool.TryParse(regValue, out savedValue) && savedValue != (bool)e.OldValue)
          return;
      }

      XtraMessageBox.Show(this, RequiredAdmin, str_Warning);

      e.Cancel = true;
    }

    private void link_UserName_Click(object sender, EventArgs e)
    {
      // Toggles the settings group: shown only when it is not already Always visible.
      DisplaySettings(elementNewSettings.Visibility != DevExpress.XtraLayout.Utils.LayoutVisibility.Always);
    }

    private void DisplaySettings(bool visible)
    {
      elementNewSettings.Visibility = LayoutVisibilityConvertor.FromBoolean(visible);

      OnFormSizeChanged();
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }
    /// <summary>
    /// Builds the layout: btnClose, captioned "Update", calls OnUpdateClick, the link toggles the
    /// settings group holding both check boxes, and KeyPreview feeds OnKeyDown.
    /// </summary>
    private void InitializeComponent()
    {
      this.btnClose = new DevExpress.XtraEditors.SimpleButton();
      this.lcMain = new DevExpress.XtraLayout.LayoutControl();
      this.lblAssemblyInformation = new DevExpress.XtraEditors.LabelControl();
      this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
      this.chckCheckAtStartup = new DevExpress.XtraEditors.CheckEdit();
      this.link_UserName = new DevExpress.XtraEditors.HyperlinkLabelControl();
      this.chckCheckBeta = new DevExpress.XtraEditors.CheckEdit();
      this.newSettings = new DevExpress.XtraLayout.LayoutControlGroup();
      this.elementNewSettings = new DevExpress.XtraLayout.LayoutControlGroup();
      this.checkAtStartupItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.checkBetaItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.btnCloseItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.linkItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.elementProgress = new DevExpress.XtraLayout.LayoutControlItem();
      this.informationItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
      ((System.ComponentModel.ISupportInitialize)(this.lcMain)).BeginInit();
      this.lcMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chckCheckAtStartup.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chckCheckBeta.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.newSettings)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.elementNewSettings)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkAtStartupItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkBetaItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnCloseItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.linkItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.elementProgress)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.informationItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
      this.SuspendLayout();
      // 
      // btnClose
      // 
      this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnClose.AutoWidthInLayoutControl = true;
      this.btnClose.Location = new System.Drawing.Point(154, 32);
      this.btnClose.Name = "btnClose";
      this.btnClose.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
      this.btnClose.Size = new System.Drawing.Size(64, 22);
      this.btnClose.StyleController = this.lcMain;
      this.btnClose.TabIndex = 2;
      this.btnClose.Text = "Update";
      this.btnClose.Click += new System.EventHandler(this.OnUpdateClick);
      // 
      // lcMain
      // 
      this.lcMain.AutoScroll = false;
      this.lcMain.Controls.Add(this.lblAssemblyInformation);
      this.lcMain.Controls.Add(this.progressPanel1);
      this.lcMain.Controls.Add(this.chckCheckAtStartup);
      this.lcMain.Controls.Add(this.link_UserName);
      this.lcMain.Controls.Add(this.btnClose);
      this.lcMain.Controls.Add(this.chckCheckBeta);
      this.lcMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lcMain.Location = new System.Drawing.Point(0, 0);
      this.lcMain.Name = "lcMain";
      this.lcMain.OptionsView.UseDefaultDragAndDropRendering = false;
      this.lcMain.Root = this.newSettings;
      this.lcMain.Size = new System.Drawing.Size(379, 177);
      this.lcMain.TabIndex = 9;
      // 
      // lblAssemblyInformation
      // 
      this.lblAssemblyInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.lblAssemblyInformation.Appearance.Options.UseTextOptions = true;
      this.lblAssemblyInformation.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.lblAssemblyInformation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.lblAssemblyInformation.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
      this.lblAssemblyInformation.Location = new System.Drawing.Point(7, 7);
      this.lblAssemblyInformation.Name = "lblAssemblyInformation";
      this.lblAssemblyInformation.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
      this.lblAssemblyInformation.Size = new System.Drawing.Size(365, 1);
      this.lblAssemblyInformation.StyleController = this.lcMain;
      this.lblAssemblyInformation.TabIndex = 3;
      // 
      // progressPanel1
      // 
      this.progressPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.progressPanel1.AnimationToTextDistance = 0;
      this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.progressPanel1.Appearance.Options.UseBackColor = true;
      this.progressPanel1.Appearance.Options.UseTextOptions = true;
      this.progressPanel1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.progressPanel1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F);
      this.progressPanel1.AppearanceCaption.Options.UseFont = true;
      this.progressPanel1.AppearanceDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.progressPanel1.AppearanceDescription.Options.UseFont = true;
      this.progressPanel1.BarAnimationElementThickness = 2;
      this.progressPanel1.Caption = "";
      this.progressPanel1.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.progressPanel1.Description = "";
      this.progressPanel1.Location = new System.Drawing.Point(7, 12);
      this.progressPanel1.Name = "progressPanel1";
      this.progressPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
      this.progressPanel1.ShowCaption = false;
      this.progressPanel1.Size = new System.Drawing.Size(365, 16);
      this.progressPanel1.StyleController = this.lcMain;
      this.progressPanel1.TabIndex = 4;
      // 
      // chckCheckAtStartup
      // 
      this.chckCheckAtStartup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.chckCheckAtStartup.AutoSizeInLayoutControl = true;
      this.chckCheckAtStartup.Location = new System.Drawing.Point(13, 64);
      this.chckCheckAtStartup.Name = "chckCheckAtStartup";
      this.chckCheckAtStartup.Properties.Caption = "Check at startup";
      this.chckCheckAtStartup.Size = new System.Drawing.Size(102, 19);
      this.chckCheckAtStartup.StyleController = this.lcMain;
      this.chckCheckAtStartup.TabIndex = 5;
      this.chckCheckAtStartup.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnCheckedChanging);
      // 
      // link_UserName
      // 
      this.link_UserName.Appearance.Options.UseTextOptions = true;
      this.link_UserName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.link_UserName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
      this.link_UserName.Cursor = System.Windows.Forms.Cursors.Hand;
      this.link_UserName.Location = new System.Drawing.Point(333, 36);
      this.link_UserName.Name = "link_UserName";
      this.link_UserName.Size = new System.Drawing.Size(39, 13);
      this.link_UserName.StyleController = this.lcMain;
      this.link_UserName.TabIndex = 8;
      this.link_UserName.Text = "User_name";
      this.link_UserName.Click += new System.EventHandler(this.link_UserName_Click);
      // 
      // chckCheckBeta
      // 
      this.chckCheckBeta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.chckCheckBeta.AutoSizeInLayoutControl = true;
      this.chckCheckBeta.Location = new System.Drawing.Point(13, 87);
      this.chckCheckBeta.Name = "chckCheckBeta";
      this.chckCheckBeta.Properties.Caption = "Check Beta";
      this.chckCheckBeta.Size = new System.Drawing.Size(76, 19);
      this.chckCheckBeta.StyleController = this.lcMain;
      this.chckCheckBeta.TabIndex = 6;
      this.chckCheckBeta.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnCheckedChanged);
      // 
      // newSettings
      // 
      this.newSettings.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.newSettings.GroupBordersVisible = false;
      this.newSettings.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.elementNewSettings,
            this.btnCloseItem,
            this.linkItem,
            this.elementProgress,
            this.informationItem,
            this.emptySpaceItem1,
            this.emptySpaceItem2});
      this.newSettings.Name = "newSettings";
      this.newSettings.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
      this.newSettings.Size = new System.Drawing.Size(379, 177);
      this.newSettings.TextVisible = false;
      // 
      // elementNewSettings
      // 
      this.elementNewSettings.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.checkAtStartupItem,
            this.checkBetaItem});
      this.elementNewSettings.Location = new System.Drawing.Point(0, 51);
      this.elementNewSettings.Name = "elementNewSettings";
      this.elementNewSettings.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.elementNewSettings.Size = new System.Drawing.Size(369, 116);
      this.elementNewSettings.TextVisible = false;
      // 
      // checkAtStartupItem
      // 
      this.checkAtStartupItem.Control = this.chckCheckAtStartup;
      this.checkAtStartupItem.Location = new System.Drawing.Point(0, 0);
      this.checkAtStartupItem.Name = "layoutControlItem1";
      this.checkAtStartupItem.Size = new System.Drawing.Size(357, 23);
      this.checkAtStartupItem.TextSize = new System.Drawing.Size(0, 0);
      this.checkAtStartupItem.TextVisible = false;
      // 
      // checkBetaItem
      // 
      this.checkBetaItem.Control = this.chckCheckBeta;
      this.checkBetaItem.Location = new System.Drawing.Point(0, 23);
      this.checkBetaItem.Name = "checkBetaItem";
      this.checkBetaItem.Size = new System.Drawing.Size(357, 81);
      this.checkBetaItem.TextSize = new System.Drawing.Size(0, 0);
      this.checkBetaItem.TextVisible = false;
      // 
      // btnCloseItem
      // 
      this.btnCloseItem.Control = this.btnClose;
      this.btnCloseItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.btnCloseItem.Location = new System.Drawing.Point(147, 25);
      this.btnCloseItem.Name = "btnCloseItem";
      this.btnCloseItem.Size = new System.Drawing.Size(68, 26);
      this.btnCloseItem.TextSize = new System.Drawing.Size(0, 0);
      this.btnCloseItem.TextVisible = false;
      this.btnCloseItem.TrimClientAreaToControl = false;
      // 
      // linkItem
      // 
      this.linkItem.Control = this.link_UserName;
      this.linkItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
      this.linkItem.Location = new System.Drawing.Point(326, 25);
      this.linkItem.Name = "linkItem";
      this.linkItem.Size = new System.Drawing.Size(43, 26);
      this.linkItem.TextSize = new System.Drawing.Size(0, 0);
      this.linkItem.TextVisible = false;
      this.linkItem.TrimClientAreaToControl = false;
      // 
      // elementProgress
      // 
      this.elementProgress.Control = this.progressPanel1;
      this.elementProgress.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.elementProgress.Location = new System.Drawing.Point(0, 5);
      this.elementProgress.Name = "elementProgress";
      this.elementProgress.Size = new System.Drawing.Size(369, 20);
      this.elementProgress.TextSize = new System.Drawing.Size(0, 0);
      this.elementProgress.TextVisible = false;
      // 
      // informationItem
      // 
      this.informationItem.Control = this.lblAssemblyInformation;
      this.informationItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.informationItem.Location = new System.Drawing.Point(0, 0);
      this.informationItem.Name = "informationItem";
      this.informationItem.Size = new System.Drawing.Size(369, 5);
      this.informationItem.TextSize = new System.Drawing.Size(0, 0);
      this.informationItem.TextVisible = false;
      this.informationItem.TrimClientAreaToControl = false;
      // 
      // emptySpaceItem1
      // 
      this.emptySpaceItem1.AllowHotTrack = false;
      this.emptySpaceItem1.Location = new System.Drawing.Point(215, 25);
      this.emptySpaceItem1.Name = "emptySpaceItem1";
      this.emptySpaceItem1.Size = new System.Drawing.Size(111, 26);
      this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
      // 
      // emptySpaceItem2
      // 
      this.emptySpaceItem2.AllowHotTrack = false;
      this.emptySpaceItem2.Location = new System.Drawing.Point(0, 25);
      this.emptySpaceItem2.Name = "emptySpaceItem2";
      this.emptySpaceItem2.Size = new System.Drawing.Size(147, 26);
      this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
      // 
      // UpdaterForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(379, 177);
      this.Controls.Add(this.lcMain);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "UpdaterForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Check for update";
      this.Load += new System.EventHandler(this.OnLoad);
      this.Shown += new System.EventHandler(this.OnShown);
      this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
      ((System.ComponentModel.ISupportInitialize)(this.lcMain)).EndInit();
      this.lcMain.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chckCheckAtStartup.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chckCheckBeta.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.newSettings)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.elementNewSettings)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkAtStartupItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkBetaItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnCloseItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.linkItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.elementProgress)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.informationItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
      this.ResumeLayout(false);

    }

    #region Common update functions

    private void OnUpdateClick(object sender, EventArgs e)
    {
      // While .NET 5 is missing the button only opens the runtime download pages: the x86 one
      // always and the x64 one too on a 64-bit OS.
      if (_net5InstallationRequired)
      {
        OpenLink(Net5RuntimeDownloadUrl);
        if (Environment.Is64BitOperatingSystem)
          OpenLink(Net5RuntimeX64DownloadUrl);
        return;
      }

      btnClose.Enabled = false;
      chckCheckAtStartup.Enabled = false;
      chckCheckBeta.Enabled = false;

      informationItem.Visibility = LayoutVisibilityConvertor.FromBoolean(false);
      progressPanel1.Description = DownloadingUpdate;
      elementProgress.Visibility = LayoutVisibilityConvertor.FromBoolean(true);

      OnFormSizeChanged();

      // Progress and completion arrive through DownloadUpdate's event handlers.
      DownloadUpdate(_updater.SelectedVersion);
    }

    #region Version information

    private void OnUpdateCheck(Task<UpdateResult> vi)
    {
      // Reading Result rethrows a fault of the check task as an AggregateException.
      OnUpdateCheck(vi.Result);
    }

    #endregion
    #region Download setup

    private void DownloadUpdate(UpdateApplication application)
    {
      // Cleared before the null check, so callbacks are live again even when nothing is staged.
      _tempEvent.Reset();

      if (application == null)
        return;

      application.PackageChecking += OnDowloadingStatusChanged;
      application.Failed += OnDowloadSetupCompleted;

      // Staging runs off the UI thread; the handlers above marshal back with Invoke.
      Task.Factory.StartNew<StageResult>(() => application.StagePackages(_vap.ToArray()));
    }

    private void InstallUpdate()
    {
      var currentScheme = AppState.AppSettings.CurrentScheme;
      // An unmodified or absent scheme is applied without asking; a modified one needs a Yes
      // answer, and on No nothing is applied.
      if (currentScheme == null || !AppState.AppSettings.CurrentScheme.WasModified)
      {
        _updater.ApplyUpdate(_vap.ToArray());
      }
      else if (XtraMessageBox.Show(LookAndFeel, str_UpdateNow, str_Warning, MessageBoxButtons.YesNo) == DialogResult.Yes)
      {
        _updater.ApplyUpdate(_vap.ToArray());
      }

      // Setting the event makes later progress and completion callbacks return without work.
      _tempEvent.Set();
    }

    /// <summary>
    /// Returns false to stop the download once the event is set. Progress text is computed from
    /// byte lengths: with _vap lengths of 2 MiB and 3 MiB and the second package at 1 MiB received,
    /// the total is 5 and the done part is 2 + 1 = 3 MiB, shown with at most two decimals.
    /// </summary>
    private bool OnDowloadingStatusChanged(VersionApplicationPackage vap, int downloadingSize, int bytesReceived, int progress)
    {
      var isStopped = _tempEvent.WaitOne(0);
      if (isStopped)
        return false;

      vap.Progress = progress;

      var length = _vap.Sum(v => v.Length) / BytesInMegabyte;

      float downloadedLength = 0;
      // Sums lengths of packages before vap in _vap order; they count as fully downloaded.
      foreach (var v in _vap)
      {
        if (ReferenceEquals(v, vap))
          break;
        downloadedLength += v.Length;
      }

      var length1 = (downloadedLength + downloadingSize) / BytesInMegabyte;

      if (progressPanel1.IsHandleCreated)
        progressPanel1.Invoke(new Action(() =>
        {
          progressPanel1.Description = string.Format("{0} {1:##.##} {2} {3:##.##}", DownloadingUpdate, length1, Of, length);
          progressPanel1.Refresh();
        }));
      return !_tempEvent.WaitOne(0);
    }

    #endregion
    #region Latest version check

    /// <summary>
    /// Ends the check on the UI thread: clears both flags, hides progress and picks icon and text
    /// by status, with a null result treated as ConnectionFailed. The Update button stays disabled
    /// except when updates are available.
    /// </summary>
    private void OnUpdateCheck(UpdateResult result)
    {
      _net5InstallationRequired = false;
      IsLatestVersion = false;

      elementProgress.Visibility = LayoutVisibilityConvertor.FromBoolean(false);
      informationItem.Visibility = LayoutVisibilityConvertor.FromBoolean(true);

      chckCheckAtStartup.Enabled = true;
      chckCheckBeta.Enabled = true;

      btnClose.Enabled = false;

      var status = result != null ? result.Status : UpdateResultCode.ConnectionFailed;
      switch (status)
      {
        case UpdateResultCode.UpdatesAvailable:
          ResetUpdateList(result);

          // Only a shell update needs .NET 5; an updater-only list skips the probe.
          if (RequiresShellUpdate(_vap))
          {
            bool probeResult;
            bool isNet5Available;
            ExecutableProbe.ProbeExecutables(out probeResult, out isNet5Available);
            if (!isNet5Available)
            {
              lblAssemblyInformation.Appearance.Image = Properties.Resources.BitmapResource100;
              lblAssemblyInformation.Text = str_net5InstallationRequired;

              _net5InstallationRequired = true;
              btnClose.Enabled = true;

              // The form may be hidden, for example when checking at startup; it is shown only
              // when there is something to act on.
              if (!Visible)
                Show(Owner);
              break;
            }
          }

          lblAssemblyInformation.Appearance.Image = Properties.Resources.BitmapResource100;
          lblAssemblyInformation.Text = UpdatesAvailable + Environment.NewLine + GetVersionsText(_vap);

          btnClose.Enabled = true;

          if (!Visible)
            Show(Owner);
          break;
        case UpdateResultCode.NoUpdates:
          lblAssemblyInformation.Appearance.Image = Properties.Resources.BitmapResource098;
          lblAssemblyInformation.Text = string.Format(UpdatesNotFound, AppState.AppSettings.GetLocalizedApplicationName());
          break;
        case UpdateResultCode.ConnectionFailed:
          lblAssemblyInformation.Appearance.Image = Properties.Resources.BitmapResource099;
          lblAssemblyInformation.Text = ConnectionFiled;
          break;
        case UpdateResultCode.CorruptedFile:
          lblAssemblyInformation.Appearance.Image = Properties.Resources.BitmapResource099;
          lblAssemblyInformation.Text = CorruptedFile;
          break;
        case UpdateResultCode.Canceled:
          lblAssemblyInformation.Appearance.Image = Properties.Resources.BitmapResource100;
          lblAssemblyInformation.Text = UserCanceled;
          break;
      }

      OnFormSizeChanged();
    }

    #endregion
    #region Downloading

    /// <summary>
    /// Ignored once the event is set; otherwise marshalled to the UI thread, since staging runs on
    /// a background task.
    /// </summary>
    private void OnDowloadSetupCompleted(bool success, Exception error)
    {
      if (_tempEvent.WaitOne(0))
        return;

      Invoke(new Action(() => OnDowloadFinished(success, error)));
    }

    private void OnDowloadFinished(bool success, Exception error)
    {
      elementProgress.Visibility = LayoutVisibilityConvertor.FromBoolean(false);

      lblAssemblyInformation.Appearance.Image = Properties.Resources.BitmapResource100;
      lblAssemblyInformation.Text = UpdatesAreDowmloaded + Environment.NewLine + GetVersionsText(_vap);

      informationItem.Visibility = LayoutVisibilityConvertor.FromBoolean(true);

      btnClose.Enabled = true;
      chckCheckAtStartup.Enabled = true;
      chckCheckBeta.Enabled = true;

      OnFormSizeChanged();

      // On success the form hides, applies the packages and closes; on failure it stays open with
      // the error message.
      if (success)
      {
        Visible = false;

        InstallUpdate();

        Close();
        return;
      }

      XtraMessageBox.Show(LookAndFeel, str_SomeFilesDownloadedWithError + Environment.NewLine + error.Message, Application.ProductName, MessageBoxButtons.OK);
    }

    #endregion
    #region Helpers

    private bool RequiresShellUpdate(List<VersionApplicationPackage> packages)
    {
      // True when at least one package is not the updater package; an empty list gives false
      // because All holds on no items.
      return !packages.All(vap => vap.href.Equals(UpdateChecker.UpdaterPackageFileName));
    }

    private string GetVersionsText(List<VersionApplicationPackage> packages)
    {
      return string.Join(Environment.NewLine, packages.Select(GetVersionText));
    }

    private string GetVersionText(VersionApplicationPackage vap)
    {
      // Each entry is two lines: the display name and "v" plus the version.
      return $"{GetVapName(vap)}{Environment.NewLine}v{vap.Version}";
    }

    private string GetVapName(VersionApplicationPackage vap)
    {
        var packageName = vap.href;

        string name;
        // Known package files map to localized names; any other href is shown unchanged.
        if (packageName == UpdateChecker.MainPackageFileName)
          name = str_PartNameAg;
        else if (packageName == UpdateChecker.DevExpressPackageFileName)
          name = str_PartNameDx;
        else if (packageName == UpdateChecker.UpdaterPackageFileName)
          name = str_PartNameUpdater;
        else
          name = vap.href;

        return name;
    }
    #endregion
    #endregion
    #endregion

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.SimpleButton btnClose;
    private DevExpress.XtraEditors.LabelControl lblAssemblyInformation;
    private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
    private DevExpress.XtraEditors.CheckEdit chckCheckAtStartup;
    private DevExpress.XtraEditors.CheckEdit chckCheckBeta;
    private DevExpress.XtraEditors.HyperlinkLabelControl link_UserName;
    private DevExpress.XtraLayout.LayoutControl lcMain;
    private DevExpress.XtraLayout.LayoutControlGroup newSettings;
    /// <summary>
    /// Settings group with both check boxes, hidden and shown by DisplaySettings.
    /// </summary>
    private DevExpress.XtraLayout.LayoutControlGroup elementNewSettings;
    private DevExpress.XtraLayout.LayoutControlItem checkAtStartupItem;
    private DevExpress.XtraLayout.LayoutControlItem checkBetaItem;
    private DevExpress.XtraLayout.LayoutControlItem btnCloseItem;
    private DevExpress.XtraLayout.LayoutControlItem linkItem;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
    private DevExpress.XtraLayout.LayoutControlItem elementProgress;
    private DevExpress.XtraLayout.LayoutControlItem informationItem;
  }
}
