/*
 * Settings dialog that loads folder paths, log level, mode flags and the calculation thread count
 * from the application's appSettings, shows them for editing, and writes back only the changed
 * groups when the dialog closes with OK. OnLoad reads the values, resolves defaults and keeps
 * their relative forms in the f-prefixed fields. OnClosed compares the edited controls against
 * those fields and updates the exe configuration file. It then refreshes the appSettings section
 * in every case. Folder editors show absolute paths but the stored values are relative to
 * GlobalSettings.shellFolder, and a separate label reports and can reset OLE registration.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Extenders;
using AGInterfaces;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using System.Diagnostics;
using DevExpress.XtraEditors;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI
{
	/// <summary>
	/// Shown as a fixed dialog; callers read DialogResult and NeedSchemeReopen after it closes.
	/// </summary>
	public class ShellSettingsForm : XtraForm
	{
        /// <summary>
        /// The public [Translatable] fields hold the captions and messages the form shows; the
        /// three log-level strings double as combo items and lookup keys for GetLogLevel, so they
        /// must stay distinct from each other.
        /// </summary>
        [Translatable]
        public string str_Warning = "Внимание";
        [Translatable]
        public string str_RequiredAdmin = "Для переноса файлов требуются права администратора!" + "\n" + "" + "\n" + "Требуемые файлы: Данные и Журнал";
		[Translatable]
		public string str_FolderInformation = "Путь будет установлен при следующем запуске";
        [Translatable]
        public string str_RelativeTo = "Выбраны общие файлы";
        [Translatable]
        public string str_LogLevelDebug = "Отладка и выше";
        [Translatable]
        public string str_LogLevelInfo = "Информация и выше";
        [Translatable]
        public string str_LogLevelWarn = "Предупреждения и выше";
        [Translatable]
		public string str_OleRegistered = "OLE зарегистрировано";
		[Translatable]
		public string str_OleNotRegistered = "OLE не зарегистрировано";

        /// <summary>
        /// Reset to false at the start of every close and set true only when an OK close changes
        /// the root or data folder.
        /// </summary>
        public bool NeedSchemeReopen;
        /// <summary>
        /// fRoot, fData and fLog hold the loaded folders in relative form, so OnClosed can detect
        /// edits with a case-insensitive compare.
        /// </summary>
        private string fRoot;
		private string fData;
		private string fLog;
        /// <summary>
        /// Level resolved at load time, either from the setting or from the global default.
        /// </summary>
        private AGLogLevel fLogLevel;
		private bool fDevByLinks;
		private bool fSchemeReadOnly;
        /// <summary>
        /// Stays 0 when the thread-count setting is missing or not an integer, because int.TryParse
        /// writes 0 on failure; the spin editor then keeps its designer value 1, so an OK close
        /// sees 1 != 0 and writes the mode group.
        /// </summary>
        private int fCalcCount;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl mainLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutRoot;
        private DevExpress.XtraLayout.LayoutControlGroup grpFolders;
        private DevExpress.XtraLayout.LayoutControlItem itmRootFolder;
        private DevExpress.XtraLayout.LayoutControlItem itmDataFolder;
        private DevExpress.XtraEditors.ButtonEdit btnRoot;
        private DevExpress.XtraEditors.ButtonEdit btnData;
        private System.Windows.Forms.FolderBrowserDialog folderBrowser;
        private DevExpress.XtraEditors.TextEdit edtData;
        private DevExpress.XtraLayout.LayoutControlItem itmData;
        private DevExpress.XtraEditors.TextEdit edtRoot;
        private DevExpress.XtraLayout.LayoutControlItem itmRoot;
        private DevExpress.XtraEditors.CheckEdit cbSchemeReadOnly;
        private DevExpress.XtraEditors.CheckEdit cbDeviceByLinks;
        private DevExpress.XtraLayout.LayoutControlGroup grpModes;
        private DevExpress.XtraLayout.LayoutControlItem itmDeviceByLinks;
        private DevExpress.XtraLayout.LayoutControlItem itmSchemeReadOnly;
        private DevExpress.XtraEditors.SpinEdit spnCalcCount;
        private DevExpress.XtraLayout.LayoutControlGroup grpCalc;
        private DevExpress.XtraLayout.LayoutControlItem itmCalcCount;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.ButtonEdit btnLog;
        private DevExpress.XtraLayout.LayoutControlItem itmLogFolder;
        private DevExpress.XtraEditors.TextEdit edtLog;
        private DevExpress.XtraLayout.LayoutControlItem itmLog;
        private DevExpress.XtraEditors.ComboBoxEdit cbMainLogLevel;
        private DevExpress.XtraLayout.LayoutControlItem itmLogLevel;
        private DevExpress.XtraEditors.SimpleButton btnShowRuntime;
        private DevExpress.XtraEditors.LabelControl lblOLE;
        private DevExpress.XtraLayout.LayoutControlGroup grpOle;
        private DevExpress.XtraLayout.LayoutControlItem itmOleState;
        private DevExpress.XtraLayout.LayoutControlItem itmOleReset;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpace;

        public ShellSettingsForm()
        {
            InitializeComponent();

            // The shield icon is scaled to 16x16 through the Resize extension so it fits the small
            // button.
            btnShowRuntime.ImageOptions.Image = SystemIcons.Shield.ToBitmap().Resize(16, 16);
        }

        /// <summary>
        /// Runs on Load, before the user sees the form, and fills both the controls and the
        /// baseline fields that OnClosed compares against.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            // In the designer the handler returns before touching configuration, translation or
            // GlobalSettings.
            if (DesignMode)
                return;

            this.TranslateForm();

            // Items are rebuilt after TranslateForm so they carry the translated strings;
            // GetLogLevel later matches the selected text against these same fields.
            cbMainLogLevel.Properties.Items.Clear();
            cbMainLogLevel.Properties.Items.Add(str_LogLevelDebug);
            cbMainLogLevel.Properties.Items.Add(str_LogLevelInfo);
            cbMainLogLevel.Properties.Items.Add(str_LogLevelWarn);

            // The DataFolder key feeds the root editor and the DownloadFolder key feeds the data
            // editor; OnClosed writes them back under the same pairing.
            var logLevel = ConfigurationManager.AppSettings[ApplicationSettings.LogLevel];
            var strRootFolder = ConfigurationManager.AppSettings[ApplicationSettings.DataFolder];
            var strDataFolder = ConfigurationManager.AppSettings[ApplicationSettings.DownloadFolder];
            var strLogFolder = ConfigurationManager.AppSettings[ApplicationSettings.LogFolder];

            // An empty or missing setting falls back to the built-in default folder; otherwise
            // MakeAbsolutePath turns the stored value into an absolute path for display.
            var rootFolder = string.IsNullOrEmpty(strRootFolder)
                ? GlobalSettings.CommonApplicationDataFolder
                : AutoGRAPHShell.UI.Classes.GlobalSettings.MakeAbsolutePath(strRootFolder);
            var dataFolder = string.IsNullOrEmpty(strDataFolder)
                ? GlobalSettings.ApplicationDataFolder
                : AutoGRAPHShell.UI.Classes.GlobalSettings.MakeAbsolutePath(strDataFolder);
            var logFolder = string.IsNullOrEmpty(strLogFolder)
                ? GlobalSettings.ApplicationLogFolder
                : AutoGRAPHShell.UI.Classes.GlobalSettings.MakeAbsolutePath(strLogFolder);

            var logLevelEnum = string.IsNullOrEmpty(logLevel)
                ? GlobalSettings.logLevel
                : LogLevelExtention.GetLogLevelFromString(logLevel);

            // Making relative paths
            fRoot = rootFolder.getRelativeFileName(GlobalSettings.shellFolder, true);
            fData = dataFolder.getRelativeFileName(GlobalSettings.shellFolder, true);
            fLog = logFolder.getRelativeFileName(GlobalSettings.shellFolder, true);
            fLogLevel = logLevelEnum;

            // A missing or unparsable value leaves the flag false.
            if (!bool.TryParse(ConfigurationManager.AppSettings[$"{ApplicationSettings.DeviceByLink}"], out fDevByLinks))
                fDevByLinks = false;

            if (!bool.TryParse(ConfigurationManager.AppSettings[$"{ApplicationSettings.CompleteReadOnly}"], out fSchemeReadOnly))
                fSchemeReadOnly = false;

            // Making translated log mode name
            cbMainLogLevel.EditValue = GetLogLevelName(logLevelEnum);

            btnRoot.Text = rootFolder;
            // The read-only hint editors take the form background so they read like labels; their
            // text names the shell folder that relative paths are based on.
            edtRoot.BackColor = BackColor;
            edtRoot.Text = $"{str_RelativeTo}: {GlobalSettings.shellFolder}";
            edtRoot.ToolTip = str_FolderInformation;

            btnData.Text = dataFolder;
            edtData.BackColor = BackColor;
            edtData.Text = $"{str_RelativeTo}: {GlobalSettings.shellFolder}";
            edtData.ToolTip = str_FolderInformation;

            btnLog.Text = logFolder;
            edtLog.BackColor = BackColor;
            edtLog.Text = $"{str_RelativeTo}: {GlobalSettings.shellFolder}";
            edtLog.ToolTip = str_FolderInformation;

            cbDeviceByLinks.Checked = fDevByLinks;
            cbSchemeReadOnly.Checked = fSchemeReadOnly;

            // The spin editor is set only when the setting parses, otherwise it keeps the designer
            // default of 1.
            if (int.TryParse(ConfigurationManager.AppSettings[ApplicationSettings.CalculationThreadCount], out fCalcCount))
                spnCalcCount.EditValue = fCalcCount;

            // Overrides the designer maximum of 100, so on an 8-core machine the allowed range
            // becomes 1 to 8.
            spnCalcCount.Properties.MaxValue = Environment.ProcessorCount;

            UpdateOLEInfo();
            // Called last, after every control has its content, so the minimum layout height is
            // final.
            UpdateSizeToLayoutContent();
        }

        /// <summary>
        /// Any exception from the registration check is logged and the label shows the
        /// not-registered text.
        /// </summary>
        private void UpdateOLEInfo()
        {
            var registered = false;

            try
            {
                registered = ShellRegistrationHelper.IsCurrentPathRegistered();
            }
            catch (System.Exception ex)
            {
                GlobalSettings.LogError("Не удалось получить состояние файлов .xls" + ex.Message, ex);
            }

            lblOLE.Text = registered ? str_OleRegistered : str_OleNotRegistered;
        }

        /// <summary>
        /// Hooked to EditValueChanged of all three folder editors; each call recomputes every
        /// hint's visibility from the current texts. A hint is shown only when its relative path is
        /// non-null and starts with the literal prefix in the check; otherwise it is hidden.
        /// </summary>
        private void OnPropertyTextChanged(object sender, EventArgs e)
        {
            string data = btnData.Text.getRelativeFileName(GlobalSettings.shellFolder, true);
            string log = btnLog.Text.getRelativeFileName(GlobalSettings.shellFolder, true);
            string root = btnRoot.Text.getRelativeFileName(GlobalSettings.shellFolder, true);

            itmData.Visibility = data == null || !data.StartsWith("..\\..\\\\") ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            itmLog.Visibility = log == null || !log.StartsWith("..\\..\\\\") ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            itmRoot.Visibility = root == null || !root.StartsWith("..\\..\\\\") ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
        }

        /// <summary>
        /// Handles FormClosing for every close path; only an OK result saves, and setting e.Cancel
        /// keeps the dialog open.
        /// </summary>
        private void OnClosed(object sender, FormClosingEventArgs e)
        {
            NeedSchemeReopen = false;

            if (DialogResult != System.Windows.Forms.DialogResult.OK)
                return;

            // Maps the displayed, translated text back to the enum.
            var logMode = GetLogLevel(cbMainLogLevel.EditValue.ToString());
            var root = btnRoot.Text.getRelativeFileName(GlobalSettings.shellFolder, true);
            var data = btnData.Text.getRelativeFileName(GlobalSettings.shellFolder, true);
            var log = btnLog.Text.getRelativeFileName(GlobalSettings.shellFolder, true);

            // Only the root and data folders count as folder changes; the log folder is grouped
            // with the log level instead.
            var isFoldersNeedUpdate =
                string.Compare(fRoot, root, true) != 0 ||
                string.Compare(fData, data, true) != 0;
            // The two checkboxes and the thread count form one group. The cast assumes EditValue
            // holds a boxed decimal, as the designer sets it, because unboxing in C# needs the
            // exact type.
            var isDeviceByLinksNeedUpdate =
                cbDeviceByLinks.Checked != fDevByLinks ||
                cbSchemeReadOnly.Checked != fSchemeReadOnly ||
                fCalcCount != (int)(decimal)spnCalcCount.EditValue;
            var isLogsLevelsNeedUpdate =
                string.Compare(fLog, log, true) != 0 ||
                logMode != fLogLevel;

            // Only folder changes request a scheme reopen; log and mode changes do not.
            NeedSchemeReopen = isFoldersNeedUpdate;

            if (isFoldersNeedUpdate || isLogsLevelsNeedUpdate || isDeviceByLinksNeedUpdate)
            {
                try
                {
                    // Opens the .config file of the entry executable for writing; failures here or
                    // in Save go to the catch block.
                    var configFile =
                        ConfigurationManager.OpenExeConfiguration(Assembly.GetEntryAssembly().Location);

                    if (isFoldersNeedUpdate)
                    {
                        // Pattern used for each path and the level: a value equal to the default,
                        // compared case-insensitively, has its key removed so the default applies;
                        // any other value adds or updates the key. For example, picking exactly
                        // CommonApplicationDataFolder as root deletes DataFolder.
                        var propRoot = configFile.AppSettings.Settings[ApplicationSettings.DataFolder];
                        if (string.Compare(GlobalSettings.CommonApplicationDataFolder, root, true) != 0)
                        {
                            if (propRoot == null)
                                configFile.AppSettings.Settings.Add(ApplicationSettings.DataFolder, root);
                            else
                                propRoot.Value = root;
                        }
                        else if (propRoot != null)
                            configFile.AppSettings.Settings.Remove(ApplicationSettings.DataFolder);

                        // Same rule for the data folder, checked against ApplicationDataFolder
                        // under the DownloadFolder key.
                        var propData = configFile.AppSettings.Settings[ApplicationSettings.DownloadFolder];
                        if (string.Compare(GlobalSettings.ApplicationDataFolder, data, true) != 0)
                        {
                            if (propData == null)
                                configFile.AppSettings.Settings.Add(ApplicationSettings.DownloadFolder, data);
                            else
                                propData.Value = data;
                        }
                        else if (propData != null)
                            configFile.AppSettings.Settings.Remove(ApplicationSettings.DownloadFolder);
                    }

                    if (isLogsLevelsNeedUpdate)
                    {
                        // Same rule for the log folder, checked against ApplicationLogFolder.
                        var logFolder = configFile.AppSettings.Settings[ApplicationSettings.LogFolder];
                        if (string.Compare(GlobalSettings.ApplicationLogFolder, log, true) != 0)
                        {
                            if (logFolder == null)
                                configFile.AppSettings.Settings.Add(ApplicationSettings.LogFolder, log);
                            else
                                logFolder.Value = log;
                        }
                        else if (logFolder != null)
                            configFile.AppSettings.Settings.Remove(ApplicationSettings.LogFolder);

                        var lglv = configFile.AppSettings.Settings[ApplicationSettings.LogLevel];
                        // The level is compared with GlobalSettings.ApplicationLogLevel rather
                        // than fLogLevel, so choosing that level removes the key.
                        if (GlobalSettings.ApplicationLogLevel != logMode)
                        {
                            if (lglv == null)
                                configFile.AppSettings.Settings.Add(ApplicationSettings.LogLevel, logMode.ToString());
                            else
                                lglv.Value = logMode.ToString();
                        }
                        else if (lglv != null)
                            configFile.AppSettings.Settings.Remove(ApplicationSettings.LogLevel);
                    }

                    // Once any of the three mode values differs, all three are written: the flags
                    // as "True" or "False" and the count as the spin editor's text.
                    if (isDeviceByLinksNeedUpdate)
                    {
                        var deviceMode = configFile.AppSettings.Settings[ApplicationSettings.DeviceByLink];
                        var schemeMode = configFile.AppSettings.Settings[ApplicationSettings.CompleteReadOnly];

                        if (deviceMode == null)
                            configFile.AppSettings.Settings.Add(
                                ApplicationSettings.DeviceByLink, cbDeviceByLinks.Checked.ToString());
                        else
                            deviceMode.Value = cbDeviceByLinks.Checked.ToString();

                        if (schemeMode == null)
                            configFile.AppSettings.Settings.Add(
                                ApplicationSettings.CompleteReadOnly, cbSchemeReadOnly.Checked.ToString());
                        else
                            schemeMode.Value = cbSchemeReadOnly.Checked.ToString();

                        var oldCalcCount = configFile.AppSettings.Settings[ApplicationSettings.CalculationThreadCount];
                        if (oldCalcCount == null)
                            configFile.AppSettings.Settings.Add(
                                ApplicationSettings.CalculationThreadCount, spnCalcCount.EditValue.ToString());
                        else
                            oldCalcCount.Value = spnCalcCount.EditValue.ToString();

                        // Pushes the new thread count into the running application immediately
                        // instead of waiting for the configuration to be reread.
                        AppStartup.AppSettings.CalculationThreadsCount = (int)(decimal)spnCalcCount.EditValue;
                    }
                    
                    // Only the changed groups have been modified, but the whole file is saved in
                    // one call.
                    configFile.Save();
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogError("Настройки не сохранены!", ex);

                    XtraMessageBox.Show(this, str_RequiredAdmin, str_Warning);
                    // Keeping the form open lets the user retry or press Cancel after seeing the
                    // rights message.
                    e.Cancel = true;
                }
                finally
                {
                    // Runs on success and failure alike, so the next
                    // ConfigurationManager.AppSettings read goes back to the file instead of the
                    // cached section.
                    ConfigurationManager.RefreshSection("appSettings");

                    // The log is reconfigured only when the log folder or level changed.
                    if (isLogsLevelsNeedUpdate)
                        // Update application log level
                        AutoGRAPHShell.UI.Classes.GlobalSettings.UpdateApplicationLog();
                }
            }
        }

        /// <summary>
        /// Shared by the three folder editors; sender decides which default folder to offer.
        /// </summary>
        private void btnFolder_Click(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Environment variables in the current text are expanded so the browser can open at a
            // real path.
            var prevPath = Environment.ExpandEnvironmentVariables(((ButtonEdit)sender).Text);

            // Making paths
            folderBrowser.SelectedPath = prevPath;
            // An empty or blank start path falls back to the default folder for whichever editor
            // was clicked.
            if (string.IsNullOrWhiteSpace(folderBrowser.SelectedPath))
            {
                if (sender == btnRoot)
                    folderBrowser.SelectedPath = GlobalSettings.CommonApplicationDataFolder;
                else if (sender == btnData)
                    folderBrowser.SelectedPath = GlobalSettings.ApplicationDataFolder;
                else if (sender == btnLog)
                    folderBrowser.SelectedPath = GlobalSettings.ApplicationLogFolder;
            }

            // Showing folder browser
            try
            {
                // Text is written only when the selection differs, ignoring case; the write raises
                // EditValueChanged, which updates the hints. Exceptions from the dialog are
                // swallowed and leave the text unchanged.
                if (folderBrowser.ShowDialog(this) == DialogResult.OK)
                    if (string.Compare(prevPath, folderBrowser.SelectedPath, true) != 0)
                        ((ButtonEdit)sender).Text = folderBrowser.SelectedPath;
            }
            catch { }
        }

        private void UpdateSizeToLayoutContent()
        {
            // Keeps the current width and sets the height to the layout's minimum plus a 10-pixel
            // margin.
            ClientSize = new Size(base.ClientSize.Width, mainLayout.Root.MinSize.Height + 10);
        }

        #region Helper

        /// <summary>
        /// Debug and Warn have their own captions; every other level, including unknown ones, shows
        /// as the Info caption.
        /// </summary>
        private string GetLogLevelName(AGLogLevel level)
        {
            switch (level)
            {
                case AGLogLevel.Debug:
                    return str_LogLevelDebug;

                case AGLogLevel.Warn:
                    return str_LogLevelWarn;

                default:
                    return str_LogLevelInfo;
            }
        }

        /// <summary>
        /// Inverse of GetLogLevelName by exact string equality; any text matching neither the Debug
        /// nor the Warn caption yields Info.
        /// </summary>
        private AGLogLevel GetLogLevel(string localizedLevelName)
        {
            if (localizedLevelName == str_LogLevelDebug)
                return AGLogLevel.Debug;
            else if (localizedLevelName == str_LogLevelWarn)
                return AGLogLevel.Warn;
            else
                return AGLogLevel.Info;
        }

        /// <summary>
        /// Wired to the shield button's Click; it registers if needed and then rereads the state
        /// for the label, with no exception handling of its own.
        /// </summary>
        private void btnResetOLE_Click(object sender, EventArgs e)
        {
            ShellRegistrationHelper.RegisterIfNeeded();
            UpdateOLEInfo();
        }

        #endregion

        /// <summary>
        /// Disposes the designer container when disposing from code, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Designer layout. This is also where the event handlers are wired: Load to OnLoad,
        /// FormClosing to OnClosed, ButtonClick and EditValueChanged on the folder editors, and
        /// Click on the shield button. The OK and Cancel buttons set DialogResult and act as the
        /// accept and cancel buttons, which is what OnClosed checks.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainLayout = new DevExpress.XtraLayout.LayoutControl();
            this.btnShowRuntime = new DevExpress.XtraEditors.SimpleButton();
            this.lblOLE = new DevExpress.XtraEditors.LabelControl();
            this.spnCalcCount = new DevExpress.XtraEditors.SpinEdit();
            this.cbSchemeReadOnly = new DevExpress.XtraEditors.CheckEdit();
            this.cbDeviceByLinks = new DevExpress.XtraEditors.CheckEdit();
            this.btnRoot = new DevExpress.XtraEditors.ButtonEdit();
            this.edtRoot = new DevExpress.XtraEditors.TextEdit();
            this.btnData = new DevExpress.XtraEditors.ButtonEdit();
            this.edtData = new DevExpress.XtraEditors.TextEdit();
            this.btnLog = new DevExpress.XtraEditors.ButtonEdit();
            this.edtLog = new DevExpress.XtraEditors.TextEdit();
            this.cbMainLogLevel = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.grpFolders = new DevExpress.XtraLayout.LayoutControlGroup();
            this.itmRootFolder = new DevExpress.XtraLayout.LayoutControlItem();
            this.itmDataFolder = new DevExpress.XtraLayout.LayoutControlItem();
            this.itmData = new DevExpress.XtraLayout.LayoutControlItem();
            this.itmRoot = new DevExpress.XtraLayout.LayoutControlItem();
            this.itmLogFolder = new DevExpress.XtraLayout.LayoutControlItem();
            this.itmLog = new DevExpress.XtraLayout.LayoutControlItem();
            this.itmLogLevel = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpModes = new DevExpress.XtraLayout.LayoutControlGroup();
            this.itmDeviceByLinks = new DevExpress.XtraLayout.LayoutControlItem();
            this.itmSchemeReadOnly = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpCalc = new DevExpress.XtraLayout.LayoutControlGroup();
            this.itmCalcCount = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpOle = new DevExpress.XtraLayout.LayoutControlGroup();
            this.itmOleState = new DevExpress.XtraLayout.LayoutControlItem();
            this.itmOleReset = new DevExpress.XtraLayout.LayoutControlItem();
            this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.emptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayout)).BeginInit();
            this.mainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnCalcCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSchemeReadOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDeviceByLinks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRoot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRoot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMainLogLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFolders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmRootFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmDataFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmLogFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmLogLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpModes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmDeviceByLinks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmSchemeReadOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCalc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmCalcCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpOle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmOleState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmOleReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpace)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayout
            // 
            this.mainLayout.AllowCustomization = false;
            this.mainLayout.Controls.Add(this.btnShowRuntime);
            this.mainLayout.Controls.Add(this.lblOLE);
            this.mainLayout.Controls.Add(this.spnCalcCount);
            this.mainLayout.Controls.Add(this.cbSchemeReadOnly);
            this.mainLayout.Controls.Add(this.cbDeviceByLinks);
            this.mainLayout.Controls.Add(this.btnRoot);
            this.mainLayout.Controls.Add(this.edtRoot);
            this.mainLayout.Controls.Add(this.btnData);
            this.mainLayout.Controls.Add(this.edtData);
            this.mainLayout.Controls.Add(this.btnLog);
            this.mainLayout.Controls.Add(this.edtLog);
            this.mainLayout.Controls.Add(this.cbMainLogLevel);
            this.mainLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.mainLayout.Location = new System.Drawing.Point(0, 0);
            this.mainLayout.Name = "mainLayout";
            this.mainLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(402, 261, 908, 855);
            this.mainLayout.Root = this.layoutRoot;
            this.mainLayout.Size = new System.Drawing.Size(617, 409);
            this.mainLayout.TabIndex = 0;
            // 
            // btnShowRuntime
            // 
            this.btnShowRuntime.AutoWidthInLayoutControl = true;
            this.btnShowRuntime.Location = new System.Drawing.Point(533, 365);
            this.btnShowRuntime.Name = "btnShowRuntime";
            this.btnShowRuntime.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnShowRuntime.Size = new System.Drawing.Size(69, 22);
            this.btnShowRuntime.StyleController = this.mainLayout;
            this.btnShowRuntime.TabIndex = 3;
            this.btnShowRuntime.Text = "";
            this.btnShowRuntime.Click += new System.EventHandler(this.btnResetOLE_Click);
            // 
            // lblOLE
            // 
            this.lblOLE.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblOLE.Location = new System.Drawing.Point(235, 369);
            this.lblOLE.Name = "lblOLE";
            this.lblOLE.Size = new System.Drawing.Size(42, 13);
            this.lblOLE.StyleController = this.mainLayout;
            this.lblOLE.TabIndex = 10;
            // 
            // spnCalcCount
            // 
            this.spnCalcCount.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spnCalcCount.Location = new System.Drawing.Point(235, 309);
            this.spnCalcCount.Name = "spnCalcCount";
            this.spnCalcCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnCalcCount.Properties.IsFloatValue = false;
            this.spnCalcCount.Properties.Mask.EditMask = "";
            this.spnCalcCount.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.spnCalcCount.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spnCalcCount.Size = new System.Drawing.Size(367, 20);
            this.spnCalcCount.StyleController = this.mainLayout;
            this.spnCalcCount.TabIndex = 8;
            // 
            // cbSchemeReadOnly
            // 
            this.cbSchemeReadOnly.Location = new System.Drawing.Point(15, 254);
            this.cbSchemeReadOnly.Name = "cbSchemeReadOnly";
            this.cbSchemeReadOnly.Properties.Caption = "";
            this.cbSchemeReadOnly.Size = new System.Drawing.Size(587, 19);
            this.cbSchemeReadOnly.StyleController = this.mainLayout;
            this.cbSchemeReadOnly.TabIndex = 7;
            // 
            // cbDeviceByLinks
            // 
            this.cbDeviceByLinks.Location = new System.Drawing.Point(15, 231);
            this.cbDeviceByLinks.Name = "cbDeviceByLinks";
            this.cbDeviceByLinks.Properties.Caption = "";
            this.cbDeviceByLinks.Size = new System.Drawing.Size(587, 19);
            this.cbDeviceByLinks.StyleController = this.mainLayout;
            this.cbDeviceByLinks.TabIndex = 6;
            // 
            // btnRoot
            // 
            this.btnRoot.Location = new System.Drawing.Point(235, 33);
            this.btnRoot.Name = "btnRoot";
            this.btnRoot.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.btnRoot.Size = new System.Drawing.Size(367, 20);
            this.btnRoot.StyleController = this.mainLayout;
            this.btnRoot.TabIndex = 0;
            this.btnRoot.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnFolder_Click);
            this.btnRoot.EditValueChanged += new System.EventHandler(this.OnPropertyTextChanged);
            // 
            // edtRoot
            // 
            this.edtRoot.Location = new System.Drawing.Point(235, 57);
            this.edtRoot.Name = "edtRoot";
            this.edtRoot.Properties.Appearance.Font = new System.Drawing.Font(DevExpress.Utils.AppearanceObject.DefaultFont.FontFamily, 7F);
            this.edtRoot.Properties.Appearance.Options.UseFont = true;
            this.edtRoot.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.edtRoot.Properties.ContextImageOptions.Image = AutoGRAPHShell.UI.Properties.Resources.wng;
            this.edtRoot.Properties.ReadOnly = true;
            this.edtRoot.Size = new System.Drawing.Size(367, 18);
            this.edtRoot.StyleController = this.mainLayout;
            this.edtRoot.TabIndex = 1;
            this.edtRoot.TabStop = false;
            // 
            // btnData
            // 
            this.btnData.Location = new System.Drawing.Point(235, 83);
            this.btnData.Name = "btnData";
            this.btnData.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.btnData.Size = new System.Drawing.Size(367, 20);
            this.btnData.StyleController = this.mainLayout;
            this.btnData.TabIndex = 2;
            this.btnData.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnFolder_Click);
            this.btnData.EditValueChanged += new System.EventHandler(this.OnPropertyTextChanged);
            // 
            // edtData
            // 
            this.edtData.Location = new System.Drawing.Point(235, 107);
            this.edtData.Name = "edtData";
            this.edtData.Properties.Appearance.Font = new System.Drawing.Font(DevExpress.Utils.AppearanceObject.DefaultFont.FontFamily, 7F);
            this.edtData.Properties.Appearance.Options.UseFont = true;
            this.edtData.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.edtData.Properties.ContextImageOptions.Image = AutoGRAPHShell.UI.Properties.Resources.wng;
            this.edtData.Properties.ReadOnly = true;
            this.edtData.Size = new System.Drawing.Size(367, 18);
            this.edtData.StyleController = this.mainLayout;
            this.edtData.TabIndex = 3;
            this.edtData.TabStop = false;
            // 
            // btnLog
            // 
            this.btnLog.Location = new System.Drawing.Point(235, 129);
            this.btnLog.Name = "btnLog";
            this.btnLog.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.btnLog.Size = new System.Drawing.Size(367, 20);
            this.btnLog.StyleController = this.mainLayout;
            this.btnLog.TabIndex = 4;
            this.btnLog.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnFolder_Click);
            this.btnLog.EditValueChanged += new System.EventHandler(this.OnPropertyTextChanged);
            // 
            // edtLog
            // 
            this.edtLog.Location = new System.Drawing.Point(235, 153);
            this.edtLog.Name = "edtLog";
            this.edtLog.Properties.Appearance.Font = new System.Drawing.Font(DevExpress.Utils.AppearanceObject.DefaultFont.FontFamily, 7F);
            this.edtLog.Properties.Appearance.Options.UseFont = true;
            this.edtLog.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.edtLog.Properties.ContextImageOptions.Image = AutoGRAPHShell.UI.Properties.Resources.wng;
            this.edtLog.Properties.ReadOnly = true;
            this.edtLog.Size = new System.Drawing.Size(367, 18);
            this.edtLog.StyleController = this.mainLayout;
            this.edtLog.TabIndex = 5;
            this.edtLog.TabStop = false;
            // 
            // cbMainLogLevel
            // 
            this.cbMainLogLevel.EditValue = "";
            this.cbMainLogLevel.Location = new System.Drawing.Point(235, 175);
            this.cbMainLogLevel.Name = "cbMainLogLevel";
            this.cbMainLogLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbMainLogLevel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbMainLogLevel.Size = new System.Drawing.Size(367, 20);
            this.cbMainLogLevel.StyleController = this.mainLayout;
            this.cbMainLogLevel.TabIndex = 9;
            // 
            // layoutRoot
            // 
            this.layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutRoot.GroupBordersVisible = false;
            this.layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.grpFolders,
            this.grpModes,
            this.grpCalc,
            this.grpOle,
            this.emptySpace});
            this.layoutRoot.Name = "layoutRoot";
            this.layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
            this.layoutRoot.Size = new System.Drawing.Size(617, 409);
            this.layoutRoot.TextVisible = false;
            // 
            // grpFolders
            // 
            this.grpFolders.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itmRootFolder,
            this.itmDataFolder,
            this.itmData,
            this.itmRoot,
            this.itmLogFolder,
            this.itmLog,
            this.itmLogLevel});
            this.grpFolders.Location = new System.Drawing.Point(0, 0);
            this.grpFolders.Name = "grpFolders";
            this.grpFolders.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.grpFolders.Size = new System.Drawing.Size(605, 198);
            this.grpFolders.Text = "";
            // 
            // itmRootFolder
            // 
            this.itmRootFolder.Control = this.btnRoot;
            this.itmRootFolder.CustomizationFormText = "";
            this.itmRootFolder.Location = new System.Drawing.Point(0, 0);
            this.itmRootFolder.Name = "itmRootFolder";
            this.itmRootFolder.Size = new System.Drawing.Size(591, 24);
            this.itmRootFolder.Text = "";
            this.itmRootFolder.TextSize = new System.Drawing.Size(217, 13);
            // 
            // itmDataFolder
            // 
            this.itmDataFolder.Control = this.btnData;
            this.itmDataFolder.Location = new System.Drawing.Point(0, 50);
            this.itmDataFolder.Name = "itmDataFolder";
            this.itmDataFolder.Size = new System.Drawing.Size(591, 24);
            this.itmDataFolder.Text = "";
            this.itmDataFolder.TextSize = new System.Drawing.Size(217, 13);
            // 
            // itmData
            // 
            this.itmData.Control = this.edtData;
            this.itmData.Location = new System.Drawing.Point(0, 74);
            this.itmData.Name = "itmData";
            this.itmData.Size = new System.Drawing.Size(591, 22);
            this.itmData.Text = "";
            this.itmData.TextSize = new System.Drawing.Size(217, 13);
            // 
            // itmRoot
            // 
            this.itmRoot.Control = this.edtRoot;
            this.itmRoot.Location = new System.Drawing.Point(0, 24);
            this.itmRoot.Name = "itmRoot";
            this.itmRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 6);
            this.itmRoot.Size = new System.Drawing.Size(591, 26);
            this.itmRoot.Text = "";
            this.itmRoot.TextSize = new System.Drawing.Size(217, 13);
            // 
            // itmLogFolder
            // 
            this.itmLogFolder.Control = this.btnLog;
            this.itmLogFolder.CustomizationFormText = "";
            this.itmLogFolder.Location = new System.Drawing.Point(0, 96);
            this.itmLogFolder.Name = "itmLogFolder";
            this.itmLogFolder.Size = new System.Drawing.Size(591, 24);
            this.itmLogFolder.Text = "";
            this.itmLogFolder.TextSize = new System.Drawing.Size(217, 13);
            // 
            // itmLog
            // 
            this.itmLog.Control = this.edtLog;
            this.itmLog.CustomizationFormText = "";
            this.itmLog.Location = new System.Drawing.Point(0, 120);
            this.itmLog.Name = "itmLog";
            this.itmLog.Size = new System.Drawing.Size(591, 22);
            this.itmLog.Text = "";
            this.itmLog.TextSize = new System.Drawing.Size(217, 13);
            // 
            // itmLogLevel
            // 
            this.itmLogLevel.Control = this.cbMainLogLevel;
            this.itmLogLevel.CustomizationFormText = "";
            this.itmLogLevel.Location = new System.Drawing.Point(0, 142);
            this.itmLogLevel.Name = "itmLogLevel";
            this.itmLogLevel.Size = new System.Drawing.Size(591, 24);
            this.itmLogLevel.Text = "";
            this.itmLogLevel.TextSize = new System.Drawing.Size(217, 13);
            // 
            // grpModes
            // 
            this.grpModes.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itmDeviceByLinks,
            this.itmSchemeReadOnly});
            this.grpModes.Location = new System.Drawing.Point(0, 198);
            this.grpModes.Name = "grpModes";
            this.grpModes.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.grpModes.Size = new System.Drawing.Size(605, 78);
            this.grpModes.Text = "";
            // 
            // itmDeviceByLinks
            // 
            this.itmDeviceByLinks.Control = this.cbDeviceByLinks;
            this.itmDeviceByLinks.Location = new System.Drawing.Point(0, 0);
            this.itmDeviceByLinks.Name = "itmDeviceByLinks";
            this.itmDeviceByLinks.Size = new System.Drawing.Size(591, 23);
            this.itmDeviceByLinks.TextSize = new System.Drawing.Size(0, 0);
            this.itmDeviceByLinks.TextVisible = false;
            // 
            // itmSchemeReadOnly
            // 
            this.itmSchemeReadOnly.Control = this.cbSchemeReadOnly;
            this.itmSchemeReadOnly.Location = new System.Drawing.Point(0, 23);
            this.itmSchemeReadOnly.Name = "itmSchemeReadOnly";
            this.itmSchemeReadOnly.Size = new System.Drawing.Size(591, 23);
            this.itmSchemeReadOnly.TextSize = new System.Drawing.Size(0, 0);
            this.itmSchemeReadOnly.TextVisible = false;
            // 
            // grpCalc
            // 
            this.grpCalc.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itmCalcCount});
            this.grpCalc.Location = new System.Drawing.Point(0, 276);
            this.grpCalc.Name = "grpCalc";
            this.grpCalc.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.grpCalc.Size = new System.Drawing.Size(605, 56);
            this.grpCalc.Text = "";
            // 
            // itmCalcCount
            // 
            this.itmCalcCount.Control = this.spnCalcCount;
            this.itmCalcCount.Location = new System.Drawing.Point(0, 0);
            this.itmCalcCount.Name = "itmCalcCount";
            this.itmCalcCount.Size = new System.Drawing.Size(591, 24);
            this.itmCalcCount.Text = "";
            this.itmCalcCount.TextSize = new System.Drawing.Size(217, 13);
            // 
            // grpOle
            // 
            this.grpOle.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itmOleState,
            this.itmOleReset});
            this.grpOle.Location = new System.Drawing.Point(0, 332);
            this.grpOle.Name = "grpOle";
            this.grpOle.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.grpOle.Size = new System.Drawing.Size(605, 58);
            this.grpOle.Text = "";
            // 
            // itmOleState
            // 
            this.itmOleState.Control = this.lblOLE;
            this.itmOleState.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.itmOleState.FillControlToClientArea = false;
            this.itmOleState.Location = new System.Drawing.Point(0, 0);
            this.itmOleState.Name = "itmOleState";
            this.itmOleState.Size = new System.Drawing.Size(266, 26);
            this.itmOleState.Text = "";
            this.itmOleState.TextSize = new System.Drawing.Size(217, 13);
            this.itmOleState.TrimClientAreaToControl = false;
            // 
            // itmOleReset
            // 
            this.itmOleReset.Control = this.btnShowRuntime;
            this.itmOleReset.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.itmOleReset.FillControlToClientArea = false;
            this.itmOleReset.Location = new System.Drawing.Point(266, 0);
            this.itmOleReset.Name = "itmOleReset";
            this.itmOleReset.Size = new System.Drawing.Size(325, 26);
            this.itmOleReset.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.SupportHorzAlignment;
            this.itmOleReset.Text = "";
            this.itmOleReset.TextSize = new System.Drawing.Size(0, 0);
            this.itmOleReset.TextVisible = false;
            this.itmOleReset.TrimClientAreaToControl = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(528, 412);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(444, 412);
            this.btnOK.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "";
            // 
            // emptySpace
            // 
            this.emptySpace.AllowHotTrack = false;
            this.emptySpace.Location = new System.Drawing.Point(0, 390);
            this.emptySpace.MinSize = new System.Drawing.Size(1, 1);
            this.emptySpace.Name = "emptySpace";
            this.emptySpace.Size = new System.Drawing.Size(605, 7);
            this.emptySpace.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpace.Text = "";
            this.emptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ShellSettingsForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(617, 444);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.mainLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShellSettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosed);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayout)).EndInit();
            this.mainLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spnCalcCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSchemeReadOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDeviceByLinks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRoot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRoot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMainLogLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFolders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmRootFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmDataFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmLogFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmLogLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpModes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmDeviceByLinks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmSchemeReadOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCalc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmCalcCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpOle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmOleState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itmOleReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpace)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
