/*
 * Main shell window that declares the menu, toolbar, status bar and dock items for schemes,
 * desktops, sync, backup and updates, and implements IProgressStatus. The constructor builds the
 * designer components first, then resolves a data-loader creator from the DryIoc container and
 * wraps it with this form in a ValueProvider. Desktop state is exposed to CustomMainForm through
 * the classic-desktop check item and the desktop lookup editor, whose rows are the shared
 * AppStartup.Layouts list. UI texts are public string fields marked Translatable, set to defaults
 * at construction.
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

namespace AutoGRAPHShell.UI {
public partial class MainForm : CustomMainForm, IProgressStatus {
	#region Constants
	/// <summary>
	/// Each filter is label|patterns pairs, with patterns separated by semicolons, as the WinForms
	/// file dialogs expect; this one accepts both .zip and .agzip, plus a catch-all entry.
	/// </summary>
	const string ArchiveOpenFilter = "(*.zip, *.agzip)|*.zip;*.agzip|(*.*)|*.*";
	const string ZipOnlyFilter = "(*.zip)|*.zip|(*.*)|*.*";
	const int RecentLimit = 5;
	#endregion

	#region Private Members
	ItemClickEventHandler itemClickHandler;
	bool suppressEvents;
	BarItem[] barItems;
	readonly EventLogForm eventLogForm;
	BarCheckItem selectedLanguageItem;
	bool isClosing;
	IContainer components;
	BarDockControl topDock;
	BarDockControl bottomDock;
	BarDockControl leftDock;
	BarDockControl rightDock;
	protected internal CustomBarManager barManager;
	Bar mainBar;
	BarSubItem fileMenu;
	Bar statusBar;
	BarStaticItem captionStaticItem;
	BarButtonItem newSchemeItem;
	BarButtonItem openSchemeItem;
	BarButtonItem saveSchemeItem;
	BarButtonItem saveAsItem;
	BarButtonItem closeItem;
	BarSubItem editMenu;
	BarSubItem viewMenu;
	BarSubItem toolsMenu;
	BarSubItem helpMenu;
	BarSubItem classicMenuItem;
	BarButtonItem exitItem;
	BarButtonItem aboutItem;
	BarSubItem desktopsMenu;
	BarButtonItem translatorToolItem;
	BarCheckItem schemeCheckItem;
	BarCheckItem translatorCheckItem;
	BarSubItem recentMenu;
	BarButtonItem clearRecentItem;
	BarSubItem schemesMenu;
	BarEditItem desktopEditItem;
	RepositoryItemProgressBar progressBar;
	BarButtonItem syncItem;
	BarStaticItem statusItem;
	BarSubItem syncMenu;
	BarCheckItem autoSyncItem;
	BarCheckItem autoHidingCheckItem;
	BarCheckItem hidingCheckItem;
	BarCheckItem gridLinesItem;
	BarCheckItem compactItem;
	BarButtonItem refreshItem;
	AlertControl alertControl;
	BarButtonItem backupItem;
	BarSubItem backupMenu;
	BarButtonItem restoreItem;
	AgAlertControl agAlertControl;
	BarButtonItem importItem;
	BarCheckItem eventLogCheckItem;
	BarCheckItem showStatusItem;
	BarButtonItem exportItem;
	BarButtonItem printItem;
	BarEditItem desktopSelectorItem;
	BarButtonItem administrativeItem;
	RepositoryItemLookUpEdit desktopLookupRepository;
	BarCheckItem classicDesktopItem;
	BarButtonItem helpItem;
	ToolTipController toolTipController;
	internal ImageCollection Icons;
	BarButtonItem undoItem;
	BarButtonItem redoItem;
	BarButtonItem cutItem;
	protected internal Bar controlBar;
	BarButtonItem copyItem;
	BarButtonItem pasteItem;
	BarButtonItem deleteItem;
	BarButtonItem selectAllItem;
	BarCheckItem lockLayoutItem;
	BarCheckItem showControlBarsCheckItem;
	internal BarCheckItem ShowRulersItem;
	BarCheckItem dragControlBarsItem;
	internal BarCheckItem ShowLegendItem;
	BarButtonItem zoomItem;
	RepositoryItemTextEdit zoomEditRepository;
	RepositoryItemTextEdit nameEditRepository;
	BarButtonItem fitItem;
	BarButtonItem actualSizeItem;
	BarButtonItem gotoItem;
	BarButtonItem checkUpdatesItem;
	BarButtonItem firstPageItem;
	BarButtonItem lastPageItem;
	BarSubItem navigationMenu;
	BarButtonItem nextPageItem;
	BarButtonItem previousPageItem;
	BarButtonItem discardItem;
	BarButtonItem pageSetupItem;
	AgAlertControl notificationAlert;
	BarButtonItem checkUpdatesItem2;
	System.Windows.Forms.Timer autoSaveTimer;
	BarButtonItem preferencesItem;
	BarSubItem languageMenu;
	BarButtonItem englishItem;
	BarButtonItem russianItem;
	BarSubItem downloadMenu;
	BarButtonItem downloadItem;
	BarButtonItem syncedItem;
	BarButtonItem cancelTransferItem;
	BarStaticItem disabledUpdatesItem;
	BarSubItem connectionMenu;
	BarStaticItem connectionStatusItem;
	BarSubItem accountMenu;
	BarEditItem onlineStatusItem;
	RepositoryItemProgressBar transferProgressRepository;
	SplashScreenManager splashManager;
	string pendingDesktopName;
	/// <summary>
	/// Created in the constructor from this form and the container-resolved IDataLoaderCreator;
	/// readonly, so it cannot be rebound later.
	/// </summary>
	readonly ValueProvider dataLoaderBinding;
	#endregion

	public override RightToLeft RightToLeft {
		get => base.RightToLeft;
		// The base setter runs first so that the RightToLeft read on the next line already returns
		// the new value when it is copied onto the tool strips.
		set {
			base.RightToLeft = value;
			DockPanelExtensions.SetRightToLeftOnToolStrips(this, RightToLeft);
		}
	}

	#region CustomMainForm Members

	/// <summary>
	/// Backed by the check state of classicDesktopItem, so reading it reflects whatever the user
	/// last toggled in the menu.
	/// </summary>
	internal override bool ClassicDesktopIsOn {
		get => classicDesktopItem.Checked;
		set => classicDesktopItem.Checked = value;
	}

	internal override StoreMultiCaption CurrentDesktopName {
		// Returns null when no Layout is selected or the edit value is not a Layout.
		get => (desktopSelectorItem.EditValue as Layout)?.LayoutCaption;
		set {
			// Does nothing unless the editor is a lookup edit with a data source bound; the data
			// source is then cast to List<Layout>, so any other list type throws.
			if (desktopSelectorItem.Edit is RepositoryItemLookUpEdit rep && rep.DataSource != null) {
				// Looks up the row by the caption that is current before the rename. Example:
				// selected caption "A", value "B": the row captioned "A" is found and renamed to
				// "B" in place.
				var tmp = ((List<Layout>) rep.DataSource).FirstOrDefault(x => x.LayoutCaption == CurrentDesktopName);
				if (tmp != null)
					tmp.LayoutCaption = value;
				// The handler is detached around the assignment so that reselecting the renamed
				// row does not run OnFormLoadAsync; it is reattached right after. If no row
				// matched, the selection is set to null.
				desktopSelectorItem.EditValueChanged -= OnFormLoadAsync;
				desktopSelectorItem.EditValue = tmp;
				desktopSelectorItem.EditValueChanged += OnFormLoadAsync;
			}
		}
	}
	#endregion

	#region Resourses for translation now

	/// <summary>
	/// These are public mutable fields, so code outside the class can replace each default text
	/// after the form is built.
	/// </summary>
	[Translatable]
	public string str_Updates = "Updates";

	[Translatable]
	public string str_UpdatesAreDownloaded = "Updates have been downloaded";

	[Translatable] public string str_ShowAllSchemes = "Show all schemes";

	[Translatable]
	public string str_Recovery = "Recovery";

	[Translatable]
	public string str_NoBackups = "No backup files found";

	[Translatable]
	public string str_Error = "Error";

	[Translatable]
	public string str_ExportError = "An error occured during export";

	[Translatable]
	public string str_ImportError = "An error occured during import";

	[Translatable]
	public string str_Import = "Import";

	[Translatable]
	public string str_OpenSchemeQuestion = "Are you going to open the scheme";

	[Translatable]
	public string str_RemoveSchemeQuestion = "Are you going to delete the scheme";

	#endregion

	readonly UpdaterForm updaterForm = new UpdaterForm();
	/// <summary>
	/// The reference is readonly but the list contents can still be changed by any caller.
	/// </summary>
	public readonly List<Guid> RecentlyUsedSchemes = new List<Guid>();
	string currentSchemeText = string.Empty;

	[Translatable]
	public string str_SchemeUpdatesSource = StringResolver.Decode("", 63388);

	[Translatable]
	public string strWantToDownload = string.Concat(StringResolver.Decode("", 60418), Environment.NewLine, StringResolver.Decode("", 58766));

	[Translatable]
	public string strWantToDownloadCantSync = StringResolver.Decode("", 57484);

	[Translatable]
	public string strError = "Error";

	[Translatable]
	public string str_DiscardLocalChanges = StringResolver.Decode("", 63273);

	[Translatable]
	public string str_MergeLocalChanges = StringResolver.Decode("", 60877);

	[Translatable]
	public string str_Sync = StringResolver.Decode("", 62307);

	[Translatable]
	public string str_AlertControlOk = StringResolver.Decode("", 61979);

	[Translatable]
	public string str_AlertControlCancel = StringResolver.Decode("", 59687);

	[Translatable]
	public string str_SchemeUpdatesTitle = StringResolver.Decode("", 58381);

	[Translatable]
	public string str_SchemeUpdatesChecking = StringResolver.Decode("", 57349);

	[Translatable]
	public string str_SchemeUpdatesFailed = StringResolver.Decode("", 59662);

	[Translatable]
	public string str_SchemeUpdatesNotFound = StringResolver.Decode("", 62317);

	[Translatable]
	public string str_SyncUnavailableByVersion = StringResolver.Decode("", 61098);

	[Translatable]
	public string str_SyncUnavailableByOlderVersion = StringResolver.Decode("", 58251);

	[Translatable]
	public string str_SyncUnavailableByKeyRev = StringResolver.Decode("", 58721);

	[Translatable]
	public string str_SyncUnavailableByBackup = StringResolver.Decode("", 63456);

	readonly object lockObject = StringResolver.Decode("", 58346);

	#region Constructors
	/// <summary>
	/// Order matters here: InitializeComponent must run first because every bar item and the
	/// desktop selector used below are created there.
	/// </summary>
	public MainForm() {
		InitializeComponent();
		var container = (IResolverContext) GlobalSettings.Container;
		// Resolves within the container's current scope, so the loader creator comes from that
		// scope rather than from a fresh root resolution.
		var transformer = container.WithCurrentScope(container.CurrentScope).Resolve<IDataLoaderCreator>();
		dataLoaderBinding = new ValueProvider(this, transformer);
		DefaultDesktopName = StringResolver.Decode("", 62566);
		ResaveDesktop = StringResolver.Decode("", 57941);
		Warning = StringResolver.Decode("", 58875);
		Information = StringResolver.Decode("", 60656);
		// In the designer the method stops here, so eventLogForm stays null and the translator
		// items, layout binding and dock manager are left unset.
		if (DesignMode)
			return;
		eventLogForm = new EventLogForm();
		// Translator menu and tool items stay at their designer visibility unless the global
		// setting enables them.
		if (GlobalSettings.IsTranslatorEnabled) {
			translatorCheckItem.Visibility = BarItemVisibility.Always;
			translatorToolItem.Visibility = BarItemVisibility.Always;
		}

		// The selector shares the AppStartup.Layouts list itself, so the CurrentDesktopName setter
		// renames entries in that shared list.
		if (desktopSelectorItem.Edit is RepositoryItemLookUpEdit r)
			r.DataSource = AppStartup.Layouts;
		// Links the bar manager to the form's dock manager; this is the last step of construction.
		barManager.DockManager = dockManager;
	}
	#endregion
}
}
