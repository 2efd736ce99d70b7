/*
 * Main shell window of the application: a DevExpress bar-managed form holding the menus, status
 * bar, progress editors and alert controls, which hands itself as IProgressStatus to its
 * ServerConnection. Construction builds the designer controls, resolves a data-loader creator from
 * the DryIoc container's current scope and wraps it in that connection. Outside design mode it
 * then binds the desktop lookup to the shared layout list, attaches the dock manager to the bar
 * manager and adds the scheme file commands. The classic-desktop flag and the current desktop name
 * live in bar item state, so reading or writing them goes through those controls. Public string
 * fields hold the default text of prompts, titles and errors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.EventLog;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;
using DryIoc;
using ServerProtocol.Universal.DataLoaders;

namespace AutoGRAPHShell.UI
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        /// <summary>
        /// File dialog filter built from description|pattern pairs: the first entry matches both
        /// .zip and .agzip files in one choice, the second lists all files.
        /// </summary>
        private const string ArchiveOpenFilter = "(*.zip, *.agzip)|*.zip;*.agzip|(*.*)|*.*";
        /// <summary>
        /// Same pattern as ArchiveOpenFilter, but the first entry matches only .zip files.
        /// </summary>
        private const string ZipFileFilter = "(*.zip)|*.zip|(*.*)|*.*";
        private const int recentLimit = 5;

        private ItemClickEventHandler itemClickHandler;
        private bool isDesktopSwitching;

        BarItem[] menuItems;

        /// <summary>
        /// Содержит сообщения в логе
        /// </summary>
        private readonly EventLogForm eventLogForm;
        
        private BarCheckItem selectedLanguageItem;
        private bool isMenuLocked;

        [Translatable]
        public string str_Updates = "Updates";

        [Translatable]
        public string str_UpdatesAreDownloaded = "Updates are downloaded";
        /// <summary>
        /// Created by the field initializer, so it exists even when the constructor returns early
        /// in design mode.
        /// </summary>
        private readonly UpdaterForm updaterForm = new UpdaterForm();

        #region Тексты сообщений

        [Translatable]
        public string str_ShowAllSchemes = "Show all";

        [Translatable]
        public string str_Recovery = "Recovery";
        [Translatable]
        public string str_NoBackups = "Desktop has not backups!";
        [Translatable]
        public string str_Error= "Error";
        [Translatable]
        public string str_ExportError = "Error save pivot control";
        [Translatable]
        public string str_ImportError = "Error during sharing scheme import";
        [Translatable]
        public string str_Import = "Import";
        /// <summary>
        /// Field initializers run before the constructor body, so this text is decoded before
        /// InitializeComponent is called.
        /// </summary>
        [Translatable]
        public string str_OpenSchemeQuestion = StringDecoder.DecodeString("", 62763);
        [Translatable]
        public string str_RemoveSchemeQuestion = StringDecoder.DecodeString("", 60347);

        #endregion

        private string currentSchemeName = string.Empty;
        private string lastStatusText;
        /// <summary>
        /// Assigned only in the constructor, before the design-mode check, so it is set in both
        /// modes.
        /// </summary>
        private readonly ServerConnection dataLoaderBinder;

        /// <summary>
        /// Designer-created components and bar items; all of them are null until
        /// InitializeComponent has run in the constructor.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private BarDockControl topDockControl;
        private BarDockControl bottomDockControl;
        private BarDockControl leftDockControl;
        private BarDockControl rightDockControl;
        protected internal CustomBarManager barManager;
        private Bar mainBar;
        private BarSubItem fileMenuItem;
        private Bar statusBar;
        private BarStaticItem statusCaptionItem;
        private BarButtonItem newDesktopItem;
        private BarButtonItem saveDesktopItem;
        private BarButtonItem deleteDesktopItem;
        private BarButtonItem renameDesktopItem;
        private BarButtonItem duplicateDesktopItem;
        private BarSubItem desktopsMenuItem;
        private BarSubItem toolsMenuItem;
        private BarSubItem viewMenuItem;
        private BarSubItem helpMenuItem;
        private BarSubItem classicPanelsMenu;
        private BarButtonItem importSchemeItem;
        private BarButtonItem exportSchemeItem;
        private BarSubItem languageMenu;
        private BarButtonItem translatorItem;
        private BarCheckItem showConstructorItem;
        private BarCheckItem translatorModeItem;
        private BarSubItem extraLanguagesMenu;
        private BarButtonItem changeLanguageItem;
        private BarSubItem updatesMenuItem;
        private BarEditItem progressEditItem;
        private RepositoryItemProgressBar progressBarRepository;
        private BarButtonItem closeDesktopItem;
        private BarStaticItem statusTextItem;
        private BarSubItem accountMenuItem;
        private BarCheckItem dragAndDropItem;
        private BarCheckItem autoHidingItem;
        private BarCheckItem hidingItem;
        private BarCheckItem autoRefreshItem;
        private BarCheckItem fullScreenItem;
        private BarButtonItem aboutItem;
        private AlertControl alertControl;
        private BarButtonItem checkUpdatesItem;
        private BarSubItem sizeInfoItem;
        private BarButtonItem cascadeWindowsItem;
        private AgAlertControl alertControl2;
        private BarButtonItem logoutItem;
        private BarCheckItem eventLogCheckItem;
        private BarCheckItem autoSaveItem;
        private BarButtonItem addSchemeItem;
        private BarButtonItem deleteSchemeItem;
        private BarEditItem desktopLookupItem;
        private BarButtonItem administrativeItem;
        private RepositoryItemLookUpEdit desktopLookupRepository;
        private BarCheckItem autoSaveItem2;
        private BarButtonItem discardChangesItem;
        private ToolTipController toolTipController;
        internal ImageCollection imageCollection;
        private BarButtonItem printItem;
        private BarButtonItem previewItem;
        private BarButtonItem zoomInItem;
        protected internal Bar controlBar;
        private BarButtonItem zoomOutItem;
        private BarButtonItem panLeftItem;
        private BarButtonItem panRightItem;
        private BarButtonItem resetViewItem;
        private BarCheckItem rightToLeftItem;
        private BarCheckItem showControlBarsItem;
        internal BarCheckItem showStatusBarItem;
        private BarCheckItem dragControlBarsItem;
        internal BarCheckItem snapToGridItem;
        private BarButtonItem exitItem;
        private RepositoryItemTextEdit nameEditRepository;
        private RepositoryItemTextEdit valueEditRepository;
        private BarButtonItem openFileItem;
        private BarButtonItem newFileItem;
        private BarButtonItem closeFileItem;
        private BarButtonItem clickItem;
        private BarButtonItem connectItem;
        private BarButtonItem disconnectItem;
        private BarSubItem deviceMenuItem;
        private BarButtonItem scanDevicesItem;
        private BarButtonItem addDeviceItem;
        private BarButtonItem removeDeviceItem;
        private BarButtonItem configureDeviceItem;
        private AgAlertControl updateAlert;
        private BarButtonItem syncItem;
        private System.Windows.Forms.Timer statusRefreshTimer;
        private BarButtonItem helpContentsItem;
        private BarSubItem closeSchemeItem;
        private BarButtonItem exportReportItem;
        private BarButtonItem printReportItem;
        private BarSubItem dataMenuItem;
        private BarButtonItem downloadMenuItem;
        private BarButtonItem checkMenuItem;
        private BarButtonItem autoUpdateMenuItem;
        private BarStaticItem statusInfoItem;
        private BarSubItem statusMenuItem;
        private BarStaticItem connectionStatusItem;
        private BarSubItem profileMenuItem;
        private BarEditItem onlineProgressItem;
        private RepositoryItemProgressBar loadProgressRepository;
        private SplashScreenManager splashManager;
        
        /// <summary>
        /// The flag has no field of its own: it reads and writes the check state of autoSaveItem2,
        /// so toggling that item in the menu changes this value too.
        /// </summary>
        internal override bool ClassicDesktopIsOn
        {
            get
            {
                return autoSaveItem2.Checked;
            }
            set
            {
                autoSaveItem2.Checked = value;
            }
        }

        public readonly List<Guid> RecentlyUsedSchemes = new List<Guid>();

        /// <summary>
        /// The getter yields null when the lookup holds no value or a value that is not a Layout.
        /// The setter searches the bound list for the layout whose caption equals the given one
        /// and, if found, stores the given caption instance on it. The lookup's change handler is
        /// detached while EditValue is assigned, so a programmatic selection does not run
        /// OnDesktopLookupValueChanged. With no match, EditValue becomes null and the selection is
        /// cleared. The setter does nothing when the editor is not a lookup or has no data source,
        /// and it casts the data source to List&lt;Layout&gt;, so another source type throws.
        /// </summary>
        internal override StoreMultiCaption CurrentDesktopName
        {
            get
            {
                return (desktopLookupItem.EditValue as Layout)?.LayoutCaption;
            }
            set
            {
                if (!(desktopLookupItem.Edit is RepositoryItemLookUpEdit ed) || ed.DataSource == null)
                    return;

                var layout = ((List<Layout>) ed.DataSource).FirstOrDefault(
                    l => l.LayoutCaption.Equals(value));

                if (layout != null)
                {
                    layout.LayoutCaption = value;
                }
                desktopLookupItem.EditValueChanged -= OnDesktopLookupValueChanged;
                desktopLookupItem.EditValue = layout;
                desktopLookupItem.EditValueChanged += OnDesktopLookupValueChanged;
            }
        }

        /// <summary>
        /// Besides the form's own setting, the new direction is pushed to the tool strips, which
        /// otherwise keep their previous layout.
        /// </summary>
        public override RightToLeft RightToLeft
        {
            get => base.RightToLeft;
            set
            {
                base.RightToLeft = value;
                DockingExtensions.ApplyRightToLeftToToolStrips(this, RightToLeft);
            }
        }       

        /// <summary>
        /// InitializeComponent must come first, because every later step uses controls it creates.
        /// The data-loader creator is resolved in the container's current scope, so the connection
        /// receives whatever registration that scope provides.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            var dataLoaderCreator = GlobalSettings.Container
                .WithCurrentScope(GlobalSettings.Container.CurrentScope)
                .Resolve<IDataLoaderCreator>();
            dataLoaderBinder = new ServerConnection(this, dataLoaderCreator);

            DefaultDesktopName = StringDecoder.DecodeString("", 58425);
            ResaveDesktop = StringDecoder.DecodeString("", 60703);
            Warning = StringDecoder.DecodeString("", 59474);
            Information = StringDecoder.DecodeString("", 59729);

            // In design mode the constructor stops here, leaving eventLogForm null and skipping
            // the translator items, the lookup data source, the dock manager link and the scheme
            // file commands.
            if (DesignMode)
                return;

            eventLogForm = new EventLogForm();

            // Translator menu entries are shown only when the global translator setting is on;
            // otherwise they keep their designer visibility.
            if (GlobalSettings.IsTranslatorEnabled)
            {
                translateItem.Visibility = BarItemVisibility.Always;
                translatorItem.Visibility = BarItemVisibility.Always;
            }

            // The CurrentDesktopName setter casts this data source to List<Layout>, so whatever is
            // bound here must be of that type. If the edit is not a lookup, nothing is bound and
            // that setter returns early.
            var editor = desktopLookupItem.Edit as RepositoryItemLookUpEdit;
            if (editor != null)
                editor.DataSource = AppState.Layouts;

            barManager.DockManager = dockManager;
            AddSchemeFileCommands();
        }

        readonly object formClosingLoker = new object();

        [Translatable]
        public string str_SchemeUpdatesSource = "Scheme updates source";
        /// <summary>
        /// Environment.NewLine puts the platform line break between the two sentences of the
        /// prompt.
        /// </summary>
        [Translatable]
        public string strWantToDownload = "Do you want to download latest version?" + Environment.NewLine +
                                   "Desktop closing and your DAQ hardware will be reinitialized";
        /// <summary>
        /// Unlike strWantToDownload, the break here is a fixed carriage-return and line-feed pair,
        /// whatever the platform.
        /// </summary>
        [Translatable]
        public string strWantToDownloadCantSync = "Update to latest version scheme" + "\r\n" +
                                   "Desktop closing and your DAQ hardware will be reinitialized";
        
        [Translatable]
        public string strError = "Error";
        [Translatable]
        public string str_DiscardLocalChanges = "Discard local changes";

        [Translatable]
        public string str_MergeLocalChanges = "Merge local changes";
        [Translatable]
        public string str_Sync = "Sync";
        

        [Translatable]
        public String str_AlertControlOk = "Ok";
        [Translatable]
        public String str_AlertControlCancel = "Cancel";
        [Translatable]
        public string str_SchemeUpdatesTitle = "Check for scheme updates";
        [Translatable]
        public string str_SchemeUpdatesChecking = "Checking for scheme updates...";
        [Translatable]
        public string str_SchemeUpdatesFailed = "Checking scheme updates failed";
        [Translatable]
        public string str_SchemeUpdatesNotFound = "No scheme update needed";
        /// <summary>
        /// Composite format text: {0} receives the scheme and {1} the program version that is
        /// needed, as supplied by the caller of string.Format.
        /// </summary>
        [Translatable]
        public string str_SyncUnavailableByVersion = "The update of the current scheme {0} is unavailable for your version of the desktop. The program version will suffice: {1} version. " + Environment.NewLine + "You will need to reinstall the program";
        /// <summary>
        /// Takes one argument, {0}, for the scheme; the version comparison it describes is reported
        /// in words only.
        /// </summary>
        [Translatable]
        public string str_SyncUnavailableByOlderVersion = "The update of the current scheme {0} is unavailable for your version of the desktop. Your version of the program is larger than the possible update version of this scheme. To update, you will need to return to the old scheme";
        [Translatable]
        public string str_SyncUnavailableByKeyRev = "The update of the current scheme {0} is unavailable for your desktop version";
        /// <summary>
        /// Same single {0} placeholder as the key-revision message, used for restoring a scheme
        /// rather than updating it.
        /// </summary>
        [Translatable]
        public string str_SyncUnavailableByBackup = "The restoration of the current scheme {0} is unavailable for your desktop version";
    }
}
