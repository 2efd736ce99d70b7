/*
 * Shows a modal settings dialog that reads folder paths, a log level, two feature flags and a
 * calculation thread count from the application's appSettings, lets the user edit them, and writes
 * back only the groups that changed when the dialog closes with OK. Load fills the editors and
 * copies the starting values into private fields. FormClosing compares the editors against those
 * copies, edits the executable's configuration file key by key, saves it and refreshes the cached
 * section. The three folder editors share one browse handler and one change handler that shows or
 * hides their hint rows. A separate button registers the OLE server and then rereads its
 * registration state.
 */
namespace AutoGRAPHShell.UI
{
    using AGInterfaces;
    using AutoGRAPHShell.Classes;
    using AutoGRAPHShell.Extenders;
    using AutoGRAPHShell.UI.Extenders;
    using OtherExtenders = AutoGRAPHShell.UI.Extenders.OtherExtenders;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Mask;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using System;
    using System.ComponentModel;
    using System.Configuration;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    public class ShellSettingsForm : XtraForm
    {
        /// <summary>
        /// The caller reads this after the dialog closes. It is true only when OK was pressed and
        /// the data or log storage folder differs, ignoring case, from its value at load.
        /// </summary>
        public bool NeedSchemeReopen;
        /// <summary>
        /// Starting values captured in Load so that FormClosing can decide which groups of settings
        /// changed. Folders are kept in the form produced by getRelativeFileName so they compare
        /// like for like with the edited text.
        /// </summary>
        private string _initialDataStorageFolder;
        private string _initialLogStorageFolder;
        private string _initialTemplateStorageFolder;
        private AGLogLevel _initialLogLevel;
        /// <summary>
        /// bool.TryParse and int.TryParse leave these false or 0 when a key is missing or cannot be
        /// parsed.
        /// </summary>
        private bool _collectPluginsStatisticInfo;
        private bool _dontUseSystemFolders;
        private int _threadsCount;
        /// <summary>
        /// Text used for the message box, the hint rows and the log-level combo items. Combo items
        /// are mapped back to levels by exact string equality, so the three level strings must stay
        /// distinct.
        /// </summary>
        [Translatable]
        public string str_Warning = "File Access";
        [Translatable]
        public string str_RequiredAdmin = "Shell settings cannot be saved. Please, run Shell as Administrator and try again.";
        [Translatable]
        public string str_FolderInformation = "Value is set from a system environment variable.";
        [Translatable]
        public string str_RelativeTo = "Variable is relative to";
        [Translatable]
        public string str_LogLevelDebug = "Debug";
        [Translatable]
        public string str_LogLevelInfo = "Information";
        [Translatable]
        public string str_LogLevelWarn = "Warning";
        [Translatable]
        public string str_OleRegistered = "OLE Server is registered.";
        [Translatable]
        public string str_OleNotRegistered = "OLE Server is NOT registered.";
        /// <summary>
        /// Designer-owned container that Dispose releases when it is not null.
        /// </summary>
        private IContainer components;
        private LayoutControl _layoutControl;
        private LayoutControlGroup _lcgRoot;
        private LayoutControlGroup _lcgFolders;
        private LayoutControlItem _lciDataStorageFolderPath;
        private LayoutControlItem _lciLogStorageFolderPath;
        private ButtonEdit _teDataStorageFolderPath;
        private ButtonEdit _teLogStorageFolderPath;
        private FolderBrowserDialog _folderBrowserDialog;
        private TextEdit _teLogStorageFolderPath_Relative;
        private LayoutControlItem _lciLogStorageFolderPathRelative;
        private TextEdit _teDataStorageFolderPath_Relative;
        private LayoutControlItem _lciDataStorageFolderPathRelative;
        private CheckEdit _ceDontUseSystemFolders;
        private CheckEdit _ceCollectPluginsStatisticInfo;
        private LayoutControlGroup _lcgFeatures;
        private LayoutControlItem _lciCollectPluginsStatisticInfo;
        private LayoutControlItem _lciDontUseSystemFolders;
        private SpinEdit _sprThreadsCount;
        private LayoutControlGroup _lcgPerformance;
        private LayoutControlItem _lciThreadsCount;
        private SimpleButton _cmdCancel;
        private SimpleButton _cmdOk;
        private ButtonEdit _AutoGRAPHTemplateStorageFolderPath;
        private LayoutControlItem _lciTemplateStorageFolderPath;
        private TextEdit _teAutoGRAPHTemplateStorageFolderPath_Relative;
        private LayoutControlItem _lciTemplateStorageFolderPathRelative;
        private ComboBoxEdit _cbeLogLevel;
        private LayoutControlItem _lciLogLevel;
        private SimpleButton _cmdUpdateOleServerRegistration;
        private LabelControl _leOleRegistration;
        private LayoutControlGroup _lcgOleServer;
        private LayoutControlItem _lciOleRegistration;
        private LayoutControlItem _lciUpdateOleServerRegistration;
        private EmptySpaceItem _emptySpaceItem;

        public ShellSettingsForm()
        {
            this.InitializeComponent();
            // The shield icon is shrunk to 16×16 to fit the Apply button; Windows uses this icon
            // to mark actions that may need elevation.
            this._cmdUpdateOleServerRegistration.ImageOptions.Image = ImageExtenders.Resize(SystemIcons.Shield.ToBitmap(), 16, 16);
        }

        private void ShellSettingsForm_Load(object sender, EventArgs e)
        {
            // Skips configuration and registry access while the form is hosted in a designer.
            if (base.DesignMode)
            {
                return;
            }
            // Runs before any str_ field is read below, so the combo items and hint texts use
            // whatever text the translation leaves in those fields.
            TranslateExtendersUi.TranslateForm(this);
            // The list is cleared first so the three items are not duplicated if Load runs again.
            this._cbeLogLevel.Properties.Items.Clear();
            this._cbeLogLevel.Properties.Items.Add(this.str_LogLevelDebug);
            this._cbeLogLevel.Properties.Items.Add(this.str_LogLevelInfo);
            this._cbeLogLevel.Properties.Items.Add(this.str_LogLevelWarn);
            // Raw appSettings values. A missing key yields null, which the next lines treat like
            // an empty string and replace with a GlobalSettings default.
            string dataStorageSetting = ConfigurationManager.AppSettings[StringDecoder.DecodeString("", 59056)];
            string logStorageSetting = ConfigurationManager.AppSettings[StringDecoder.DecodeString("", 57552)];
            string templateStorageSetting = ConfigurationManager.AppSettings[StringDecoder.DecodeString("", 60011)];
            string logLevelSetting = ConfigurationManager.AppSettings[StringDecoder.DecodeString("", 61477)];
            // A non-empty setting goes through ResolvePath before it is shown; an empty one falls
            // back to a default folder from GlobalSettings.
            string dataStorageFolder = string.IsNullOrEmpty(dataStorageSetting) ? GlobalSettings.CommonApplicationDataFolder : Classes.GlobalSettings.ResolvePath(dataStorageSetting);
            string logStorageFolder = string.IsNullOrEmpty(logStorageSetting) ? GlobalSettings.ApplicationDataFolder : Classes.GlobalSettings.ResolvePath(logStorageSetting);
            string templateStorageFolder = string.IsNullOrEmpty(templateStorageSetting) ? GlobalSettings.ApplicationLogFolder : Classes.GlobalSettings.ResolvePath(templateStorageSetting);
            AGLogLevel logLevel = string.IsNullOrEmpty(logLevelSetting) ? GlobalSettings.logLevel : LogLevelExtention.GetLogLevelFromString(logLevelSetting);
            this._teDataStorageFolderPath.Text = dataStorageFolder;
            this._teLogStorageFolderPath.Text = logStorageFolder;
            this._AutoGRAPHTemplateStorageFolderPath.Text = templateStorageFolder;
            // The combo holds localized text, so the level is converted to its display string. Any
            // level other than Debug or Warn is shown as the Information item.
            this._cbeLogLevel.EditValue = this.GetLocalizedLogLevel(logLevel);
            // All three hint rows show the same base folder. Whether each row is visible is
            // decided separately by UpdateRelativeFolderVisibility through the EditValueChanged
            // handler.
            this._teDataStorageFolderPath_Relative.Text = this.str_RelativeTo + ": " + GlobalSettings.shellFolder;
            this._teDataStorageFolderPath_Relative.ToolTip = this.str_FolderInformation;
            // The background matches the form so the borderless read-only editor looks like a
            // label.
            this._teDataStorageFolderPath_Relative.BackColor = this.BackColor;
            this._teLogStorageFolderPath_Relative.Text = this.str_RelativeTo + ": " + GlobalSettings.shellFolder;
            this._teLogStorageFolderPath_Relative.ToolTip = this.str_FolderInformation;
            this._teLogStorageFolderPath_Relative.BackColor = this.BackColor;
            this._teAutoGRAPHTemplateStorageFolderPath_Relative.Text = this.str_RelativeTo + ": " + GlobalSettings.shellFolder;
            this._teAutoGRAPHTemplateStorageFolderPath_Relative.ToolTip = this.str_FolderInformation;
            this._teAutoGRAPHTemplateStorageFolderPath_Relative.BackColor = this.BackColor;
            // These copies use the same getRelativeFileName call as FormClosing, so an untouched
            // folder compares equal at close.
            this._initialDataStorageFolder = OtherExtenders.getRelativeFileName(dataStorageFolder, GlobalSettings.shellFolder, true);
            this._initialLogStorageFolder = OtherExtenders.getRelativeFileName(logStorageFolder, GlobalSettings.shellFolder, true);
            this._initialTemplateStorageFolder = OtherExtenders.getRelativeFileName(templateStorageFolder, GlobalSettings.shellFolder, true);
            this._initialLogLevel = logLevel;
            // A failed parse leaves the field false, so an absent flag shows as unchecked.
            bool.TryParse(ConfigurationManager.AppSettings[StringDecoder.DecodeString("", 60792)], out this._collectPluginsStatisticInfo);
            bool.TryParse(ConfigurationManager.AppSettings[StringDecoder.DecodeString("", 59854)], out this._dontUseSystemFolders);
            this._ceCollectPluginsStatisticInfo.Checked = this._collectPluginsStatisticInfo;
            this._ceDontUseSystemFolders.Checked = this._dontUseSystemFolders;
            // Only a count that parses reaches the spinner. Otherwise the spinner keeps its
            // designer value of 1 while _threadsCount stays 0, so OK without any edits still
            // counts as an options change and writes all three option keys.
            if (int.TryParse(ConfigurationManager.AppSettings[StringDecoder.DecodeString("", 60850)], out this._threadsCount))
            {
                this._sprThreadsCount.EditValue = this._threadsCount;
            }
            // Replaces the designer maximum of 100 with the machine's logical processor count.
            this._sprThreadsCount.Properties.MaxValue = Environment.ProcessorCount;
            this.UpdateOleRegistrationState();
        }

        /// <summary>
        /// Any exception from the registry check is logged, and the label then shows the
        /// not-registered text instead of the error propagating.
        /// </summary>
        private void UpdateOleRegistrationState()
        {
            bool registered = false;
            try
            {
                registered = ShellExtensionRegistrar.IsRegisteredInRegistry();
            }
            catch (Exception exception)
            {
                GlobalSettings.LogError("Error occurred while getting local OLE Server registration info: " + exception.Message, exception, null, new object[0]);
            }
            this._leOleRegistration.Text = registered ? this.str_OleRegistered : this.str_OleNotRegistered;
        }

        private void FolderPath_EditValueChanged(object sender, EventArgs e)
        {
            this.UpdateRelativeFolderVisibility();
        }

        /// <summary>
        /// Each hint row is shown only when the path, converted by getRelativeFileName against
        /// shellFolder, is non-null and begins with one fixed prefix. A null result hides the row.
        /// </summary>
        private void UpdateRelativeFolderVisibility()
        {
            string dataStorageFolder = OtherExtenders.getRelativeFileName(this._teDataStorageFolderPath.Text, GlobalSettings.shellFolder, true);
            string logStorageFolder = OtherExtenders.getRelativeFileName(this._teLogStorageFolderPath.Text, GlobalSettings.shellFolder, true);
            string templateStorageFolder = OtherExtenders.getRelativeFileName(this._AutoGRAPHTemplateStorageFolderPath.Text, GlobalSettings.shellFolder, true);
            this._lciDataStorageFolderPathRelative.Visibility = ((dataStorageFolder == null) || !dataStorageFolder.StartsWith(StringDecoder.DecodeString("", 62532))) ? LayoutVisibility.Never : LayoutVisibility.Always;
            this._lciLogStorageFolderPathRelative.Visibility = ((logStorageFolder == null) || !logStorageFolder.StartsWith(StringDecoder.DecodeString("", 62532))) ? LayoutVisibility.Never : LayoutVisibility.Always;
            this._lciTemplateStorageFolderPathRelative.Visibility = ((templateStorageFolder == null) || !templateStorageFolder.StartsWith(StringDecoder.DecodeString("", 62532))) ? LayoutVisibility.Never : LayoutVisibility.Always;
        }

        private void ShellSettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Reset first so that every close not accepted with OK reports false. This includes a
            // later Cancel after a failed save.
            this.NeedSchemeReopen = false;
            // DialogResult comes from the OK and Cancel buttons set up in InitializeComponent. Esc
            // and the window's close box do not produce OK, so they skip saving.
            if (base.DialogResult != DialogResult.OK)
            {
                return;
            }
            string dataStorageFolder = OtherExtenders.getRelativeFileName(this._teDataStorageFolderPath.Text, GlobalSettings.shellFolder, true);
            string logStorageFolder = OtherExtenders.getRelativeFileName(this._teLogStorageFolderPath.Text, GlobalSettings.shellFolder, true);
            string templateStorageFolder = OtherExtenders.getRelativeFileName(this._AutoGRAPHTemplateStorageFolderPath.Text, GlobalSettings.shellFolder, true);
            // Text that matches no level maps to Info, which is also GetLocalizedLogLevel's
            // default.
            AGLogLevel logLevel = this.ParseLocalizedLogLevel(this._cbeLogLevel.EditValue.ToString());
            // Three independent flags select which key groups get rewritten. The comparisons
            // ignore case, so "C:\Data" against "c:\data" counts as no change.
            bool foldersChanged = (string.Compare(this._initialDataStorageFolder, dataStorageFolder, true) != 0) || (string.Compare(this._initialLogStorageFolder, logStorageFolder, true) != 0);
            this.NeedSchemeReopen = foldersChanged;
            // The template folder is grouped with the log level, so editing either one rewrites
            // both keys and triggers ParseLogArguments in the finally block.
            bool logSettingsChanged = (string.Compare(this._initialTemplateStorageFolder, templateStorageFolder, true) != 0) || (logLevel != this._initialLogLevel);
            // The spinner value is unboxed as a decimal and then truncated to int before the
            // comparison.
            bool optionsChanged = (this._collectPluginsStatisticInfo != this._ceCollectPluginsStatisticInfo.Checked) || (this._dontUseSystemFolders != this._ceDontUseSystemFolders.Checked) || (this._threadsCount != ((int) ((decimal) this._sprThreadsCount.EditValue)));
            if (foldersChanged || optionsChanged || logSettingsChanged)
            {
                try
                {
                    // Opens the entry executable's configuration file as an editable object,
                    // separate from the cached ConfigurationManager view, so changes reach the
                    // disk only on Save.
                    Configuration configuration = ConfigurationManager.OpenExeConfiguration(Assembly.GetEntryAssembly().Location);
                    if (foldersChanged)
                    {
                        // Each folder key follows the same rule. It is added or updated when the
                        // value differs from its GlobalSettings default, and removed otherwise so
                        // the default applies again; for example, picking the default folder
                        // deletes the entry.
                        KeyValueConfigurationElement folderSetting = configuration.AppSettings.Settings["DataStorageFolderPath_OnClientComputer"];
                        if (string.Compare(GlobalSettings.CommonApplicationDataFolder, dataStorageFolder, true) != 0)
                        {
                            if (folderSetting == null)
                            {
                                configuration.AppSettings.Settings.Add("DataStorageFolderPath_OnClientComputer", dataStorageFolder);
                            }
                            else
                            {
                                folderSetting.Value = dataStorageFolder;
                            }
                        }
                        else if (folderSetting != null)
                        {
                            configuration.AppSettings.Settings.Remove("DataStorageFolderPath_OnClientComputer");
                        }
                        folderSetting = configuration.AppSettings.Settings["LogStorageFolderPath_OnClientComputer"];
                        if (string.Compare(GlobalSettings.ApplicationDataFolder, logStorageFolder, true) != 0)
                        {
                            if (folderSetting == null)
                            {
                                configuration.AppSettings.Settings.Add("LogStorageFolderPath_OnClientComputer", logStorageFolder);
                            }
                            else
                            {
                                folderSetting.Value = logStorageFolder;
                            }
                        }
                        else if (folderSetting != null)
                        {
                            configuration.AppSettings.Settings.Remove("LogStorageFolderPath_OnClientComputer");
                        }
                    }
                    if (logSettingsChanged)
                    {
                        KeyValueConfigurationElement logSetting = configuration.AppSettings.Settings["AutoGRAPHTemplateStorageFolderPath_OnClientComputer"];
                        if (string.Compare(GlobalSettings.ApplicationLogFolder, templateStorageFolder, true) != 0)
                        {
                            if (logSetting == null)
                            {
                                configuration.AppSettings.Settings.Add("AutoGRAPHTemplateStorageFolderPath_OnClientComputer", templateStorageFolder);
                            }
                            else
                            {
                                logSetting.Value = templateStorageFolder;
                            }
                        }
                        else if (logSetting != null)
                        {
                            configuration.AppSettings.Settings.Remove("AutoGRAPHTemplateStorageFolderPath_OnClientComputer");
                        }
                        // The level key is written only when the chosen level differs from
                        // GlobalSettings.ApplicationLogLevel, and it is removed when the two
                        // match.
                        logSetting = configuration.AppSettings.Settings[Classes.GlobalSettings.LogLevelKey];
                        if (GlobalSettings.ApplicationLogLevel != logLevel)
                        {
                            if (logSetting == null)
                            {
                                configuration.AppSettings.Settings.Add(Classes.GlobalSettings.LogLevelKey, logLevel.ToString());
                            }
                            else
                            {
                                logSetting.Value = logLevel.ToString();
                            }
                        }
                        else if (logSetting != null)
                        {
                            configuration.AppSettings.Settings.Remove(Classes.GlobalSettings.LogLevelKey);
                        }
                    }
                    if (optionsChanged)
                    {
                        // Unlike the folder keys, all three option keys are written whenever any
                        // option changed, even if a value equals its earlier one. Booleans are
                        // stored through bool.ToString as "True" or "False".
                        KeyValueConfigurationElement optionSetting = configuration.AppSettings.Settings[StringDecoder.DecodeString("", 60792)];
                        if (optionSetting == null)
                        {
                            configuration.AppSettings.Settings.Add(StringDecoder.DecodeString("", 60792), this._ceCollectPluginsStatisticInfo.Checked.ToString());
                        }
                        else
                        {
                            optionSetting.Value = this._ceCollectPluginsStatisticInfo.Checked.ToString();
                        }
                        optionSetting = configuration.AppSettings.Settings[StringDecoder.DecodeString("", 59854)];
                        if (optionSetting == null)
                        {
                            configuration.AppSettings.Settings.Add(StringDecoder.DecodeString("", 59854), this._ceDontUseSystemFolders.Checked.ToString());
                        }
                        else
                        {
                            optionSetting.Value = this._ceDontUseSystemFolders.Checked.ToString();
                        }
                        optionSetting = configuration.AppSettings.Settings[StringDecoder.DecodeString("", 60850)];
                        if (optionSetting == null)
                        {
                            configuration.AppSettings.Settings.Add(StringDecoder.DecodeString("", 60850), this._sprThreadsCount.EditValue.ToString());
                        }
                        else
                        {
                            optionSetting.Value = this._sprThreadsCount.EditValue.ToString();
                        }
                        // Applies the new thread count to the running application right away, in
                        // addition to saving it in the file.
                        AppState.AppSettings.CalculationThreadsCount = (int) ((decimal) this._sprThreadsCount.EditValue);
                    }
                    // Any exception from opening, editing or saving the file is caught below.
                    configuration.Save();
                }
                catch (Exception exception)
                {
                    // The error is logged and shown with the administrator message. The close is
                    // then cancelled so the user's edits stay in the dialog.
                    GlobalSettings.LogError("ShellSettingsForm saving error.", exception, null, new object[0]);
                    XtraMessageBox.Show(this, this.str_RequiredAdmin, this.str_Warning);
                    e.Cancel = true;
                    return;
                }
                finally
                {
                    // This block runs on success and on failure, including after the return in the
                    // catch. Refreshing makes later AppSettings reads go back to the file, and the
                    // log arguments are reparsed only when log-related values were edited.
                    ConfigurationManager.RefreshSection(StringDecoder.DecodeString("", 59877));
                    if (logSettingsChanged)
                    {
                        Classes.GlobalSettings.ParseLogArguments();
                    }
                }
            }
        }

        private void FolderPath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Environment variables in the text, such as %APPDATA%, are expanded so the dialog can
            // open at a real folder.
            string path = Environment.ExpandEnvironmentVariables(((ButtonEdit) sender).Text);
            this._folderBrowserDialog.SelectedPath = path;
            // Blank text falls back to the default folder of whichever editor raised the event.
            if (string.IsNullOrWhiteSpace(this._folderBrowserDialog.SelectedPath))
            {
                if (sender == this._teDataStorageFolderPath)
                {
                    this._folderBrowserDialog.SelectedPath = GlobalSettings.CommonApplicationDataFolder;
                }
                else if (sender == this._teLogStorageFolderPath)
                {
                    this._folderBrowserDialog.SelectedPath = GlobalSettings.ApplicationDataFolder;
                }
                else if (sender == this._AutoGRAPHTemplateStorageFolderPath)
                {
                    this._folderBrowserDialog.SelectedPath = GlobalSettings.ApplicationLogFolder;
                }
            }
            try
            {
                // The text is replaced only when the pick differs, ignoring case, from the
                // expanded path, so choosing the same folder keeps any variable form the user
                // typed. Exceptions from the dialog are swallowed and leave the text unchanged.
                if (this._folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                {
                    if (string.Compare(path, this._folderBrowserDialog.SelectedPath, true) != 0)
                    {
                        ((ButtonEdit) sender).Text = this._folderBrowserDialog.SelectedPath;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the client height to the layout root's minimum height plus a 10-pixel margin and
        /// keeps the current width.
        /// </summary>
        private void AdjustClientHeight()
        {
            base.ClientSize = new Size(base.ClientSize.Width, this._layoutControl.Root.MinSize.Height + 10);
        }

        /// <summary>
        /// Inverse of ParseLocalizedLogLevel; any level other than Debug and Warn maps to the
        /// Information text.
        /// </summary>
        private string GetLocalizedLogLevel(AGLogLevel eLogLevel)
        {
            switch (eLogLevel)
            {
                case AGLogLevel.Debug:
                    return this.str_LogLevelDebug;

                case AGLogLevel.Warn:
                    return this.str_LogLevelWarn;
            }
            return this.str_LogLevelInfo;
        }

        /// <summary>
        /// Compares against the same str_ fields the combo items were built from, so the match
        /// holds after translation changes their text.
        /// </summary>
        private AGLogLevel ParseLocalizedLogLevel(string strLogLevelLocalized)
        {
            if (strLogLevelLocalized == this.str_LogLevelDebug)
            {
                return AGLogLevel.Debug;
            }
            if (strLogLevelLocalized == this.str_LogLevelWarn)
            {
                return AGLogLevel.Warn;
            }
            return AGLogLevel.Info;
        }

        /// <summary>
        /// Registers only if needed, then rereads the state so the label shows the result.
        /// </summary>
        private void UpdateOleServerRegistration_Click(object sender, EventArgs e)
        {
            ShellExtensionRegistrar.RegisterIfNeeded();
            this.UpdateOleRegistrationState();
        }

        /// <summary>
        /// Releases the designer components before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed-size layout: a Folders group with three folder editors, their hint rows
        /// and the log-level combo, then a group with the two check boxes, a Performance group and
        /// an OLE Server group. The three folder ButtonEdits share FolderPath_ButtonClick and
        /// FolderPath_EditValueChanged. The thread spinner accepts integers only, with a range of 1
        /// to 100 and a starting value of 1. OK and Cancel set DialogResult and serve as the form's
        /// Accept and Cancel buttons, and Load and FormClosing are attached at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this._layoutControl = new LayoutControl();
            this._cmdUpdateOleServerRegistration = new SimpleButton();
            this._leOleRegistration = new LabelControl();
            this._sprThreadsCount = new SpinEdit();
            this._ceDontUseSystemFolders = new CheckEdit();
            this._ceCollectPluginsStatisticInfo = new CheckEdit();
            this._teDataStorageFolderPath = new ButtonEdit();
            this._teDataStorageFolderPath_Relative = new TextEdit();
            this._teLogStorageFolderPath = new ButtonEdit();
            this._teLogStorageFolderPath_Relative = new TextEdit();
            this._AutoGRAPHTemplateStorageFolderPath = new ButtonEdit();
            this._teAutoGRAPHTemplateStorageFolderPath_Relative = new TextEdit();
            this._cbeLogLevel = new ComboBoxEdit();
            this._lcgRoot = new LayoutControlGroup();
            this._lcgFolders = new LayoutControlGroup();
            this._lciDataStorageFolderPath = new LayoutControlItem();
            this._lciLogStorageFolderPath = new LayoutControlItem();
            this._lciLogStorageFolderPathRelative = new LayoutControlItem();
            this._lciDataStorageFolderPathRelative = new LayoutControlItem();
            this._lciTemplateStorageFolderPath = new LayoutControlItem();
            this._lciTemplateStorageFolderPathRelative = new LayoutControlItem();
            this._lciLogLevel = new LayoutControlItem();
            this._lcgFeatures = new LayoutControlGroup();
            this._lciCollectPluginsStatisticInfo = new LayoutControlItem();
            this._lciDontUseSystemFolders = new LayoutControlItem();
            this._lcgPerformance = new LayoutControlGroup();
            this._lciThreadsCount = new LayoutControlItem();
            this._lcgOleServer = new LayoutControlGroup();
            this._lciOleRegistration = new LayoutControlItem();
            this._lciUpdateOleServerRegistration = new LayoutControlItem();
            this._folderBrowserDialog = new FolderBrowserDialog();
            this._cmdCancel = new SimpleButton();
            this._cmdOk = new SimpleButton();
            this._emptySpaceItem = new EmptySpaceItem();
            ((ISupportInitialize) this._layoutControl).BeginInit();
            this._layoutControl.SuspendLayout();
            ((ISupportInitialize) this._sprThreadsCount.Properties).BeginInit();
            ((ISupportInitialize) this._ceDontUseSystemFolders.Properties).BeginInit();
            ((ISupportInitialize) this._ceCollectPluginsStatisticInfo.Properties).BeginInit();
            ((ISupportInitialize) this._teDataStorageFolderPath.Properties).BeginInit();
            ((ISupportInitialize) this._teDataStorageFolderPath_Relative.Properties).BeginInit();
            ((ISupportInitialize) this._teLogStorageFolderPath.Properties).BeginInit();
            ((ISupportInitialize) this._teLogStorageFolderPath_Relative.Properties).BeginInit();
            ((ISupportInitialize) this._AutoGRAPHTemplateStorageFolderPath.Properties).BeginInit();
            ((ISupportInitialize) this._teAutoGRAPHTemplateStorageFolderPath_Relative.Properties).BeginInit();
            ((ISupportInitialize) this._cbeLogLevel.Properties).BeginInit();
            ((ISupportInitialize) this._lcgRoot).BeginInit();
            ((ISupportInitialize) this._lcgFolders).BeginInit();
            ((ISupportInitialize) this._lciDataStorageFolderPath).BeginInit();
            ((ISupportInitialize) this._lciLogStorageFolderPath).BeginInit();
            ((ISupportInitialize) this._lciLogStorageFolderPathRelative).BeginInit();
            ((ISupportInitialize) this._lciDataStorageFolderPathRelative).BeginInit();
            ((ISupportInitialize) this._lciTemplateStorageFolderPath).BeginInit();
            ((ISupportInitialize) this._lciTemplateStorageFolderPathRelative).BeginInit();
            ((ISupportInitialize) this._lciLogLevel).BeginInit();
            ((ISupportInitialize) this._lcgFeatures).BeginInit();
            ((ISupportInitialize) this._lciCollectPluginsStatisticInfo).BeginInit();
            ((ISupportInitialize) this._lciDontUseSystemFolders).BeginInit();
            ((ISupportInitialize) this._lcgPerformance).BeginInit();
            ((ISupportInitialize) this._lciThreadsCount).BeginInit();
            ((ISupportInitialize) this._lcgOleServer).BeginInit();
            ((ISupportInitialize) this._lciOleRegistration).BeginInit();
            ((ISupportInitialize) this._lciUpdateOleServerRegistration).BeginInit();
            ((ISupportInitialize) this._emptySpaceItem).BeginInit();
            base.SuspendLayout();
            this._layoutControl.AllowCustomization = false;
            ((Control) this._layoutControl).Controls.Add(this._cmdUpdateOleServerRegistration);
            ((Control) this._layoutControl).Controls.Add(this._leOleRegistration);
            ((Control) this._layoutControl).Controls.Add(this._sprThreadsCount);
            ((Control) this._layoutControl).Controls.Add(this._ceDontUseSystemFolders);
            ((Control) this._layoutControl).Controls.Add(this._ceCollectPluginsStatisticInfo);
            ((Control) this._layoutControl).Controls.Add(this._teDataStorageFolderPath);
            ((Control) this._layoutControl).Controls.Add(this._teDataStorageFolderPath_Relative);
            ((Control) this._layoutControl).Controls.Add(this._teLogStorageFolderPath);
            ((Control) this._layoutControl).Controls.Add(this._teLogStorageFolderPath_Relative);
            ((Control) this._layoutControl).Controls.Add(this._AutoGRAPHTemplateStorageFolderPath);
            ((Control) this._layoutControl).Controls.Add(this._teAutoGRAPHTemplateStorageFolderPath_Relative);
            ((Control) this._layoutControl).Controls.Add(this._cbeLogLevel);
            ((Control) this._layoutControl).Dock = DockStyle.Top;
            ((Control) this._layoutControl).Location = new Point(0, 0);
            ((Control) this._layoutControl).Name = StringDecoder.DecodeString("", 59758);
            this._layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(402, 261, 908, 855);
            this._layoutControl.Root = this._lcgRoot;
            ((Control) this._layoutControl).Size = new Size(617, 409);
            ((Control) this._layoutControl).TabIndex = 0;
            this._cmdUpdateOleServerRegistration.AutoWidthInLayoutControl = true;
            this._cmdUpdateOleServerRegistration.Location = new Point(533, 365);
            this._cmdUpdateOleServerRegistration.Name = "_cmdUpdateOleServerRegistration";
            this._cmdUpdateOleServerRegistration.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this._cmdUpdateOleServerRegistration.Size = new Size(69, 22);
            this._cmdUpdateOleServerRegistration.StyleController = this._layoutControl;
            this._cmdUpdateOleServerRegistration.TabIndex = 3;
            this._cmdUpdateOleServerRegistration.Text = "Apply";
            this._cmdUpdateOleServerRegistration.Click += new EventHandler(this.UpdateOleServerRegistration_Click);
            this._leOleRegistration.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this._leOleRegistration.Location = new Point(235, 369);
            this._leOleRegistration.Name = "_leOleRegistration";
            this._leOleRegistration.Size = new Size(42, 13);
            this._leOleRegistration.StyleController = this._layoutControl;
            this._leOleRegistration.TabIndex = 10;
            this._sprThreadsCount.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this._sprThreadsCount.Location = new Point(235, 309);
            this._sprThreadsCount.Name = "_sprThreadsCount";
            this._sprThreadsCount.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this._sprThreadsCount.Properties.IsFloatValue = false;
            this._sprThreadsCount.Properties.Mask.EditMask = "N00";
            this._sprThreadsCount.Properties.MaxValue = 100M;
            this._sprThreadsCount.Properties.MinValue = 1M;
            this._sprThreadsCount.Size = new Size(367, 20);
            this._sprThreadsCount.StyleController = this._layoutControl;
            this._sprThreadsCount.TabIndex = 8;
            this._ceDontUseSystemFolders.Location = new Point(15, 254);
            this._ceDontUseSystemFolders.Name = "_ceDontUseSystemFolders";
            this._ceDontUseSystemFolders.Properties.Caption = "Force using application data, log and templates folders even if the shared folders selected by network administrator are accessible";
            this._ceDontUseSystemFolders.Size = new Size(587, 19);
            this._ceDontUseSystemFolders.StyleController = this._layoutControl;
            this._ceDontUseSystemFolders.TabIndex = 7;
            this._ceCollectPluginsStatisticInfo.Location = new Point(15, 231);
            this._ceCollectPluginsStatisticInfo.Name = "_ceCollectPluginsStatisticInfo";
            this._ceCollectPluginsStatisticInfo.Properties.Caption = "Collect plug-ins statistic info to show in the About box";
            this._ceCollectPluginsStatisticInfo.Size = new Size(587, 19);
            this._ceCollectPluginsStatisticInfo.StyleController = this._layoutControl;
            this._ceCollectPluginsStatisticInfo.TabIndex = 6;
            this._teDataStorageFolderPath.Location = new Point(235, 33);
            this._teDataStorageFolderPath.Name = "_teDataStorageFolderPath";
            this._teDataStorageFolderPath.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this._teDataStorageFolderPath.Size = new Size(367, 20);
            this._teDataStorageFolderPath.StyleController = this._layoutControl;
            this._teDataStorageFolderPath.TabIndex = 0;
            this._teDataStorageFolderPath.ButtonClick += new ButtonPressedEventHandler(this.FolderPath_ButtonClick);
            this._teDataStorageFolderPath.EditValueChanged += new EventHandler(this.FolderPath_EditValueChanged);
            this._teDataStorageFolderPath_Relative.Location = new Point(235, 57);
            this._teDataStorageFolderPath_Relative.Name = "_teDataStorageFolderPath_Relative";
            this._teDataStorageFolderPath_Relative.Properties.Appearance.Font = new Font("Tahoma", 7f);
            this._teDataStorageFolderPath_Relative.Properties.Appearance.Options.UseFont = true;
            this._teDataStorageFolderPath_Relative.Properties.BorderStyle = BorderStyles.NoBorder;
            this._teDataStorageFolderPath_Relative.Properties.ContextImageOptions.Image = AutoGRAPHShell.UI.Properties.Resources.BitmapResource101;
            this._teDataStorageFolderPath_Relative.Properties.ReadOnly = true;
            this._teDataStorageFolderPath_Relative.Size = new Size(367, 18);
            this._teDataStorageFolderPath_Relative.StyleController = this._layoutControl;
            this._teDataStorageFolderPath_Relative.TabIndex = 1;
            this._teDataStorageFolderPath_Relative.TabStop = false;
            this._teLogStorageFolderPath.Location = new Point(235, 83);
            this._teLogStorageFolderPath.Name = "_teLogStorageFolderPath";
            this._teLogStorageFolderPath.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this._teLogStorageFolderPath.Size = new Size(367, 20);
            this._teLogStorageFolderPath.StyleController = this._layoutControl;
            this._teLogStorageFolderPath.TabIndex = 2;
            this._teLogStorageFolderPath.ButtonClick += new ButtonPressedEventHandler(this.FolderPath_ButtonClick);
            this._teLogStorageFolderPath.EditValueChanged += new EventHandler(this.FolderPath_EditValueChanged);
            this._teLogStorageFolderPath_Relative.Location = new Point(235, 107);
            this._teLogStorageFolderPath_Relative.Name = "_teLogStorageFolderPath_Relative";
            this._teLogStorageFolderPath_Relative.Properties.Appearance.Font = new Font("Tahoma", 7f);
            this._teLogStorageFolderPath_Relative.Properties.Appearance.Options.UseFont = true;
            this._teLogStorageFolderPath_Relative.Properties.BorderStyle = BorderStyles.NoBorder;
            this._teLogStorageFolderPath_Relative.Properties.ContextImageOptions.Image = AutoGRAPHShell.UI.Properties.Resources.BitmapResource101;
            this._teLogStorageFolderPath_Relative.Properties.ReadOnly = true;
            this._teLogStorageFolderPath_Relative.Size = new Size(367, 18);
            this._teLogStorageFolderPath_Relative.StyleController = this._layoutControl;
            this._teLogStorageFolderPath_Relative.TabIndex = 3;
            this._teLogStorageFolderPath_Relative.TabStop = false;
            this._AutoGRAPHTemplateStorageFolderPath.Location = new Point(235, 129);
            this._AutoGRAPHTemplateStorageFolderPath.Name = "_AutoGRAPHTemplateStorageFolderPath";
            this._AutoGRAPHTemplateStorageFolderPath.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this._AutoGRAPHTemplateStorageFolderPath.Size = new Size(367, 20);
            this._AutoGRAPHTemplateStorageFolderPath.StyleController = this._layoutControl;
            this._AutoGRAPHTemplateStorageFolderPath.TabIndex = 4;
            this._AutoGRAPHTemplateStorageFolderPath.ButtonClick += new ButtonPressedEventHandler(this.FolderPath_ButtonClick);
            this._AutoGRAPHTemplateStorageFolderPath.EditValueChanged += new EventHandler(this.FolderPath_EditValueChanged);
            this._teAutoGRAPHTemplateStorageFolderPath_Relative.Location = new Point(235, 153);
            this._teAutoGRAPHTemplateStorageFolderPath_Relative.Name = "_teAutoGRAPHTemplateStorageFolderPath_Relative";
            this._teAutoGRAPHTemplateStorageFolderPath_Relative.Properties.Appearance.Font = new Font("Tahoma", 7f);
            this._teAutoGRAPHTemplateStorageFolderPath_Relative.Properties.Appearance.Options.UseFont = true;
            this._teAutoGRAPHTemplateStorageFolderPath_Relative.Properties.BorderStyle = BorderStyles.NoBorder;
            this._teAutoGRAPHTemplateStorageFolderPath_Relative.Properties.ContextImageOptions.Image = AutoGRAPHShell.UI.Properties.Resources.BitmapResource101;
            this._teAutoGRAPHTemplateStorageFolderPath_Relative.Properties.ReadOnly = true;
            this._teAutoGRAPHTemplateStorageFolderPath_Relative.Size = new Size(367, 18);
            this._teAutoGRAPHTemplateStorageFolderPath_Relative.StyleController = this._layoutControl;
            this._teAutoGRAPHTemplateStorageFolderPath_Relative.TabIndex = 5;
            this._teAutoGRAPHTemplateStorageFolderPath_Relative.TabStop = false;
            this._cbeLogLevel.EditValue = "";
            this._cbeLogLevel.Location = new Point(235, 175);
            this._cbeLogLevel.Name = "_cbeLogLevel";
            this._cbeLogLevel.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this._cbeLogLevel.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this._cbeLogLevel.Size = new Size(367, 20);
            this._cbeLogLevel.StyleController = this._layoutControl;
            this._cbeLogLevel.TabIndex = 9;
            this._lcgRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this._lcgRoot.GroupBordersVisible = false;
            this._lcgRoot.Items.AddRange(new BaseLayoutItem[] { this._lcgFolders, this._lcgFeatures, this._lcgPerformance, this._lcgOleServer, this._emptySpaceItem });
            this._lcgRoot.Name = "Root";
            this._lcgRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
            this._lcgRoot.Size = new Size(617, 409);
            this._lcgRoot.TextVisible = false;
            this._lcgFolders.Items.AddRange(new BaseLayoutItem[] { this._lciDataStorageFolderPath, this._lciLogStorageFolderPath, this._lciLogStorageFolderPathRelative, this._lciDataStorageFolderPathRelative, this._lciTemplateStorageFolderPath, this._lciTemplateStorageFolderPathRelative, this._lciLogLevel });
            this._lcgFolders.Location = new Point(0, 0);
            this._lcgFolders.Name = "layoutControlGroup1";
            this._lcgFolders.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this._lcgFolders.Size = new Size(605, 198);
            this._lcgFolders.Text = "Folders";
            this._lciDataStorageFolderPath.Control = this._teDataStorageFolderPath;
            this._lciDataStorageFolderPath.CustomizationFormText = "Data storage folder";
            this._lciDataStorageFolderPath.Location = new Point(0, 0);
            this._lciDataStorageFolderPath.Name = "_teDataStorageFolderPath_OnClientComputer";
            this._lciDataStorageFolderPath.Size = new Size(591, 24);
            this._lciDataStorageFolderPath.Text = "Data storage folder";
            this._lciDataStorageFolderPath.TextSize = new Size(217, 13);
            this._lciLogStorageFolderPath.Control = this._teLogStorageFolderPath;
            this._lciLogStorageFolderPath.Location = new Point(0, 50);
            this._lciLogStorageFolderPath.Name = "_teLogStorageFolderPath_OnClientComputer";
            this._lciLogStorageFolderPath.Size = new Size(591, 24);
            this._lciLogStorageFolderPath.Text = "Application log storage folder";
            this._lciLogStorageFolderPath.TextSize = new Size(217, 13);
            this._lciLogStorageFolderPathRelative.Control = this._teLogStorageFolderPath_Relative;
            this._lciLogStorageFolderPathRelative.Location = new Point(0, 74);
            this._lciLogStorageFolderPathRelative.Name = "_teLogStorageFolderPath_OnClientComputerLabel";
            this._lciLogStorageFolderPathRelative.Size = new Size(591, 22);
            this._lciLogStorageFolderPathRelative.Text = "Value is relative to";
            this._lciLogStorageFolderPathRelative.TextSize = new Size(217, 13);
            this._lciDataStorageFolderPathRelative.Control = this._teDataStorageFolderPath_Relative;
            this._lciDataStorageFolderPathRelative.Location = new Point(0, 24);
            this._lciDataStorageFolderPathRelative.Name = "_teDataStorageFolderPath_OnClientComputerLabel";
            this._lciDataStorageFolderPathRelative.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 6);
            this._lciDataStorageFolderPathRelative.Size = new Size(591, 26);
            this._lciDataStorageFolderPathRelative.Text = "Value is relative to";
            this._lciDataStorageFolderPathRelative.TextSize = new Size(217, 13);
            this._lciTemplateStorageFolderPath.Control = this._AutoGRAPHTemplateStorageFolderPath;
            this._lciTemplateStorageFolderPath.CustomizationFormText = "AutoGRAPH template folder";
            this._lciTemplateStorageFolderPath.Location = new Point(0, 96);
            this._lciTemplateStorageFolderPath.Name = "_AutoGRAPHTemplateStorageFolderPath_OnClientComputer";
            this._lciTemplateStorageFolderPath.Size = new Size(591, 24);
            this._lciTemplateStorageFolderPath.Text = "AutoGRAPH template folder";
            this._lciTemplateStorageFolderPath.TextSize = new Size(217, 13);
            this._lciTemplateStorageFolderPathRelative.Control = this._teAutoGRAPHTemplateStorageFolderPath_Relative;
            this._lciTemplateStorageFolderPathRelative.CustomizationFormText = "Value is relative to";
            this._lciTemplateStorageFolderPathRelative.Location = new Point(0, 120);
            this._lciTemplateStorageFolderPathRelative.Name = "_AutoGRAPHTemplateStorageFolderPath_OnClientComputerLabel";
            this._lciTemplateStorageFolderPathRelative.Size = new Size(591, 22);
            this._lciTemplateStorageFolderPathRelative.Text = "Value is relative to";
            this._lciTemplateStorageFolderPathRelative.TextSize = new Size(217, 13);
            this._lciLogLevel.Control = this._cbeLogLevel;
            this._lciLogLevel.CustomizationFormText = "Application log level";
            this._lciLogLevel.Location = new Point(0, 142);
            this._lciLogLevel.Name = "_cbeLogLevel";
            this._lciLogLevel.Size = new Size(591, 24);
            this._lciLogLevel.Text = "Application log level";
            this._lciLogLevel.TextSize = new Size(217, 13);
            this._lcgFeatures.Items.AddRange(new BaseLayoutItem[] { this._lciCollectPluginsStatisticInfo, this._lciDontUseSystemFolders });
            this._lcgFeatures.Location = new Point(0, 198);
            this._lcgFeatures.Name = "layoutControlGroup2";
            this._lcgFeatures.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this._lcgFeatures.Size = new Size(605, 78);
            this._lcgFeatures.Text = "Secuirity";
            this._lciCollectPluginsStatisticInfo.Control = this._ceCollectPluginsStatisticInfo;
            this._lciCollectPluginsStatisticInfo.Location = new Point(0, 0);
            this._lciCollectPluginsStatisticInfo.Name = "_ceCollectPluginsStatisticInfo";
            this._lciCollectPluginsStatisticInfo.Size = new Size(591, 23);
            this._lciCollectPluginsStatisticInfo.TextSize = new Size(0, 0);
            this._lciCollectPluginsStatisticInfo.TextVisible = false;
            this._lciDontUseSystemFolders.Control = this._ceDontUseSystemFolders;
            this._lciDontUseSystemFolders.Location = new Point(0, 23);
            this._lciDontUseSystemFolders.Name = "_ceDontUseSystemFolders";
            this._lciDontUseSystemFolders.Size = new Size(591, 23);
            this._lciDontUseSystemFolders.TextSize = new Size(0, 0);
            this._lciDontUseSystemFolders.TextVisible = false;
            this._lcgPerformance.Items.AddRange(new BaseLayoutItem[] { this._lciThreadsCount });
            this._lcgPerformance.Location = new Point(0, 276);
            this._lcgPerformance.Name = "layoutControlGroup3";
            this._lcgPerformance.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this._lcgPerformance.Size = new Size(605, 56);
            this._lcgPerformance.Text = "Performance";
            this._lciThreadsCount.Control = this._sprThreadsCount;
            this._lciThreadsCount.Location = new Point(0, 0);
            this._lciThreadsCount.Name = "_sprThreadsCount";
            this._lciThreadsCount.Size = new Size(591, 24);
            this._lciThreadsCount.Text = "Calculation threads count";
            this._lciThreadsCount.TextSize = new Size(217, 13);
            this._lcgOleServer.Items.AddRange(new BaseLayoutItem[] { this._lciOleRegistration, this._lciUpdateOleServerRegistration });
            this._lcgOleServer.Location = new Point(0, 332);
            this._lcgOleServer.Name = "layoutControlGroup4";
            this._lcgOleServer.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this._lcgOleServer.Size = new Size(605, 58);
            this._lcgOleServer.Text = "OLE Server";
            this._lciOleRegistration.Control = this._leOleRegistration;
            this._lciOleRegistration.ControlAlignment = ContentAlignment.MiddleLeft;
            this._lciOleRegistration.FillControlToClientArea = false;
            this._lciOleRegistration.Location = new Point(0, 0);
            this._lciOleRegistration.Name = "_leOleRegistration";
            this._lciOleRegistration.Size = new Size(266, 26);
            this._lciOleRegistration.Text = "State";
            this._lciOleRegistration.TextSize = new Size(217, 13);
            this._lciOleRegistration.TrimClientAreaToControl = false;
            this._lciUpdateOleServerRegistration.Control = this._cmdUpdateOleServerRegistration;
            this._lciUpdateOleServerRegistration.ControlAlignment = ContentAlignment.MiddleRight;
            this._lciUpdateOleServerRegistration.FillControlToClientArea = false;
            this._lciUpdateOleServerRegistration.Location = new Point(266, 0);
            this._lciUpdateOleServerRegistration.Name = "_cmdUpdateOleServerRegistration";
            this._lciUpdateOleServerRegistration.Size = new Size(325, 26);
            this._lciUpdateOleServerRegistration.SizeConstraintsType = SizeConstraintsType.Custom;
            this._lciUpdateOleServerRegistration.Text = "layoutControlItem1";
            this._lciUpdateOleServerRegistration.TextSize = new Size(0, 0);
            this._lciUpdateOleServerRegistration.TextVisible = false;
            this._lciUpdateOleServerRegistration.TrimClientAreaToControl = false;
            this._cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._cmdCancel.DialogResult = DialogResult.Cancel;
            this._cmdCancel.Location = new Point(528, 412);
            this._cmdCancel.Margin = new System.Windows.Forms.Padding(0);
            this._cmdCancel.Name = "_cmdCancel";
            this._cmdCancel.Size = new Size(80, 23);
            this._cmdCancel.TabIndex = 2;
            this._cmdCancel.Text = "&Cancel";
            this._cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._cmdOk.DialogResult = DialogResult.OK;
            this._cmdOk.Location = new Point(444, 412);
            this._cmdOk.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this._cmdOk.Name = "_cmdOk";
            this._cmdOk.Size = new Size(80, 23);
            this._cmdOk.TabIndex = 1;
            this._cmdOk.Text = "&OK";
            this._emptySpaceItem.AllowHotTrack = false;
            this._emptySpaceItem.Location = new Point(0, 390);
            this._emptySpaceItem.MinSize = new Size(1, 1);
            this._emptySpaceItem.Name = "emptySpaceItem0";
            this._emptySpaceItem.Size = new Size(605, 7);
            this._emptySpaceItem.SizeConstraintsType = SizeConstraintsType.SupportHorzAlignment;
            this._emptySpaceItem.Text = "emptySpaceItem0";
            this._emptySpaceItem.TextSize = new Size(0, 0);
            this.AcceptButton = this._cmdOk;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowOnly;
            this.CancelButton = this._cmdCancel;
            base.ClientSize = new Size(617, 444);
            base.Controls.Add(this._cmdCancel);
            base.Controls.Add(this._cmdOk);
            base.Controls.Add(this._layoutControl);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = StringDecoder.DecodeString("", 59340);
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringDecoder.DecodeString("", 61326);
            base.FormClosing += new FormClosingEventHandler(this.ShellSettingsForm_FormClosing);
            base.Load += new EventHandler(this.ShellSettingsForm_Load);
            ((ISupportInitialize) this._layoutControl).EndInit();
            this._layoutControl.ResumeLayout(false);
            ((ISupportInitialize) this._sprThreadsCount.Properties).EndInit();
            ((ISupportInitialize) this._ceDontUseSystemFolders.Properties).EndInit();
            ((ISupportInitialize) this._ceCollectPluginsStatisticInfo.Properties).EndInit();
            ((ISupportInitialize) this._teDataStorageFolderPath.Properties).EndInit();
            ((ISupportInitialize) this._teDataStorageFolderPath_Relative.Properties).EndInit();
            ((ISupportInitialize) this._teLogStorageFolderPath.Properties).EndInit();
            ((ISupportInitialize) this._teLogStorageFolderPath_Relative.Properties).EndInit();
            ((ISupportInitialize) this._AutoGRAPHTemplateStorageFolderPath.Properties).EndInit();
            ((ISupportInitialize) this._teAutoGRAPHTemplateStorageFolderPath_Relative.Properties).EndInit();
            ((ISupportInitialize) this._cbeLogLevel.Properties).EndInit();
            ((ISupportInitialize) this._lcgRoot).EndInit();
            ((ISupportInitialize) this._lcgFolders).EndInit();
            ((ISupportInitialize) this._lciDataStorageFolderPath).EndInit();
            ((ISupportInitialize) this._lciLogStorageFolderPath).EndInit();
            ((ISupportInitialize) this._lciLogStorageFolderPathRelative).EndInit();
            ((ISupportInitialize) this._lciDataStorageFolderPathRelative).EndInit();
            ((ISupportInitialize) this._lciTemplateStorageFolderPath).EndInit();
            ((ISupportInitialize) this._lciTemplateStorageFolderPathRelative).EndInit();
            ((ISupportInitialize) this._lciLogLevel).EndInit();
            ((ISupportInitialize) this._lcgFeatures).EndInit();
            ((ISupportInitialize) this._lciCollectPluginsStatisticInfo).EndInit();
            ((ISupportInitialize) this._lciDontUseSystemFolders).EndInit();
            ((ISupportInitialize) this._lcgPerformance).EndInit();
            ((ISupportInitialize) this._lciThreadsCount).EndInit();
            ((ISupportInitialize) this._lcgOleServer).EndInit();
            ((ISupportInitialize) this._lciOleRegistration).EndInit();
            ((ISupportInitialize) this._lciUpdateOleServerRegistration).EndInit();
            ((ISupportInitialize) this._emptySpaceItem).EndInit();
            base.ResumeLayout(false);
        }
    }
}
