using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Images;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;

namespace AutoGRAPHShell.UI
{
    public partial class MainForm
    {
        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.splashManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(SchemeUpdateWaitForm), true, true);
            this.barManager = new CustomBarManager(this.components);
            this.mainBar = new DevExpress.XtraBars.Bar();
            this.fileMenu = new DevExpress.XtraBars.BarSubItem();
            this.newSchemeItem = new DevExpress.XtraBars.BarButtonItem();
            this.helpMenu = new DevExpress.XtraBars.BarSubItem();
            this.lastPageItem = new DevExpress.XtraBars.BarButtonItem();
            this.refreshItem = new DevExpress.XtraBars.BarButtonItem();
            this.discardItem = new DevExpress.XtraBars.BarButtonItem();
            this.checkUpdatesItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.gotoItem = new DevExpress.XtraBars.BarButtonItem();
            this.connectionMenu = new DevExpress.XtraBars.BarSubItem();
            this.disabledUpdatesItem = new DevExpress.XtraBars.BarStaticItem();
            this.connectionStatusItem = new DevExpress.XtraBars.BarStaticItem();
            this.downloadItem = new DevExpress.XtraBars.BarButtonItem();
            this.cancelTransferItem = new DevExpress.XtraBars.BarButtonItem();
            this.syncedItem = new DevExpress.XtraBars.BarButtonItem();
            this.openSchemeItem = new DevExpress.XtraBars.BarButtonItem();
            this.saveSchemeItem = new DevExpress.XtraBars.BarButtonItem();
            this.languageMenu = new DevExpress.XtraBars.BarSubItem();
            this.englishItem = new DevExpress.XtraBars.BarButtonItem();
            this.russianItem = new DevExpress.XtraBars.BarButtonItem();
            this.navigationMenu = new DevExpress.XtraBars.BarSubItem();
            this.nextPageItem = new DevExpress.XtraBars.BarButtonItem();
            this.previousPageItem = new DevExpress.XtraBars.BarButtonItem();
            this.actualSizeItem = new DevExpress.XtraBars.BarButtonItem();
            this.saveAsItem = new DevExpress.XtraBars.BarButtonItem();
            this.downloadMenu = new DevExpress.XtraBars.BarSubItem();
            this.preferencesItem = new DevExpress.XtraBars.BarButtonItem();
            this.closeItem = new DevExpress.XtraBars.BarButtonItem();
            this.editMenu = new DevExpress.XtraBars.BarSubItem();
            this.schemesMenu = new DevExpress.XtraBars.BarSubItem();
            this.classicDesktopItem = new DevExpress.XtraBars.BarCheckItem();
            this.desktopSelectorItem = new DevExpress.XtraBars.BarEditItem();
            this.desktopLookupRepository = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.helpItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportItem = new DevExpress.XtraBars.BarButtonItem();
            this.printItem = new DevExpress.XtraBars.BarButtonItem();
            this.recentMenu = new DevExpress.XtraBars.BarSubItem();
            this.syncMenu = new DevExpress.XtraBars.BarSubItem();
            this.gridLinesItem = new DevExpress.XtraBars.BarCheckItem();
            this.autoSyncItem = new DevExpress.XtraBars.BarCheckItem();
            this.autoHidingCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.hidingCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.accountMenu = new DevExpress.XtraBars.BarSubItem();
            this.showControlBarsCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.dragControlBarsItem = new DevExpress.XtraBars.BarCheckItem();
            this.ShowLegendItem = new DevExpress.XtraBars.BarCheckItem();
            this.compactItem = new DevExpress.XtraBars.BarCheckItem();
            this.viewMenu = new DevExpress.XtraBars.BarSubItem();
            this.exitItem = new DevExpress.XtraBars.BarButtonItem();
            this.clearRecentItem = new DevExpress.XtraBars.BarButtonItem();
            this.syncItem = new DevExpress.XtraBars.BarButtonItem();
            this.undoItem = new DevExpress.XtraBars.BarButtonItem();
            this.redoItem = new DevExpress.XtraBars.BarButtonItem();
            this.cutItem = new DevExpress.XtraBars.BarButtonItem();
            this.importItem = new DevExpress.XtraBars.BarButtonItem();
            this.pageSetupItem = new DevExpress.XtraBars.BarButtonItem();
            this.schemeCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.administrativeItem = new DevExpress.XtraBars.BarButtonItem();
            this.classicMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.toolsMenu = new DevExpress.XtraBars.BarSubItem();
            this.firstPageItem = new DevExpress.XtraBars.BarButtonItem();
            this.restoreItem = new DevExpress.XtraBars.BarButtonItem();
            this.fitItem = new DevExpress.XtraBars.BarButtonItem();
            this.aboutItem = new DevExpress.XtraBars.BarButtonItem();
            this.backupMenu = new DevExpress.XtraBars.BarSubItem();
            this.backupItem = new DevExpress.XtraBars.BarButtonItem();
            this.desktopsMenu = new DevExpress.XtraBars.BarSubItem();
            this.lockLayoutItem = new DevExpress.XtraBars.BarCheckItem();
            this.desktopCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.translatorToolItem = new DevExpress.XtraBars.BarButtonItem();
            this.statusBar = new DevExpress.XtraBars.Bar();
            this.captionStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.desktopEditItem = new DevExpress.XtraBars.BarEditItem();
            this.progressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.onlineStatusItem = new DevExpress.XtraBars.BarEditItem();
            this.transferProgressRepository = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.statusItem = new DevExpress.XtraBars.BarStaticItem();
            this.checkUpdatesItem = new DevExpress.XtraBars.BarButtonItem();
            this.eventLogCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.controlBar = new DevExpress.XtraBars.Bar();
            this.copyItem = new DevExpress.XtraBars.BarButtonItem();
            this.pasteItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteItem = new DevExpress.XtraBars.BarButtonItem();
            this.ShowRulersItem = new DevExpress.XtraBars.BarCheckItem();
            this.zoomItem = new DevExpress.XtraBars.BarButtonItem();
            this.selectAllItem = new DevExpress.XtraBars.BarButtonItem();
            this.rightDock = new DevExpress.XtraBars.BarDockControl();
            this.leftDock = new DevExpress.XtraBars.BarDockControl();
            this.topDock = new DevExpress.XtraBars.BarDockControl();
            this.bottomDock = new DevExpress.XtraBars.BarDockControl();
            this.Icons = new DevExpress.Utils.ImageCollection(this.components);
            this.showStatusItem = new DevExpress.XtraBars.BarCheckItem();
            this.zoomEditRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.nameEditRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.alertControl = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.agAlertControl = new AutoGRAPHShell.UI.Controls.AgAlertControl();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.notificationAlert = new AutoGRAPHShell.UI.Controls.AgAlertControl();
            this.autoSaveTimer = new System.Windows.Forms.Timer(this.components);
            ((ISupportInitialize)(this.tabbedView)).BeginInit();
            ((ISupportInitialize)(this.nativeMdiView)).BeginInit();
            ((ISupportInitialize)(this.barManager)).BeginInit();
            ((ISupportInitialize)(this.desktopLookupRepository)).BeginInit();
            ((ISupportInitialize)(this.progressBar)).BeginInit();
            ((ISupportInitialize)(this.transferProgressRepository)).BeginInit();
            ((ISupportInitialize)(this.Icons)).BeginInit();
            ((ISupportInitialize)(this.zoomEditRepository)).BeginInit();
            ((ISupportInitialize)(this.nameEditRepository)).BeginInit();
            this.SuspendLayout();
            this.openSchemeFileDialog.Multiselect = true;
            // 
            // splashManager
            // 
            this.splashManager.ClosingDelay = 500;
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainBar,
            this.statusBar,
            this.controlBar});
            this.barManager.DockControls.Add(this.rightDock);
            this.barManager.DockControls.Add(this.leftDock);
            this.barManager.DockControls.Add(this.topDock);
            this.barManager.DockControls.Add(this.bottomDock);
            this.barManager.Form = this;
            this.barManager.Images = this.Icons;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.captionStaticItem,
            this.statusItem,
            this.fileMenu,
            this.newSchemeItem,
            this.helpMenu,
            this.lastPageItem,
            this.refreshItem,
            this.discardItem,
            this.checkUpdatesItem2,
            this.gotoItem,
            this.openSchemeItem,
            this.saveSchemeItem,
            this.languageMenu,
            this.englishItem,
            this.russianItem,
            this.navigationMenu,
            this.actualSizeItem,
            this.saveAsItem,
            this.preferencesItem,
            this.closeItem,
            this.editMenu,
            this.schemesMenu,
            this.recentMenu,
            this.viewMenu,
            this.exitItem,
            this.clearRecentItem,
            this.syncItem,
            this.undoItem,
            this.redoItem,
            this.cutItem,
            this.importItem,
            this.schemeCheckItem,
            this.administrativeItem,
            this.classicMenuItem,
            this.syncMenu,
            this.gridLinesItem,
            this.autoSyncItem,
            this.autoHidingCheckItem,
            this.hidingCheckItem,
            this.accountMenu,
            this.showControlBarsCheckItem,
            this.dragControlBarsItem,
            this.ShowLegendItem,
            this.compactItem,
            this.toolsMenu,
            this.restoreItem,
            this.aboutItem,
            this.backupItem,
            this.desktopsMenu,
            this.lockLayoutItem,
            this.desktopCheckItem,
            this.translatorToolItem,
            this.desktopEditItem,
            this.backupMenu,
            this.showStatusItem,
            this.eventLogCheckItem,
            this.exportItem,
            this.printItem,
            this.desktopSelectorItem,
            this.classicDesktopItem,
            this.helpItem,
            this.copyItem,
            this.pasteItem,
            this.ShowRulersItem,
            this.pageSetupItem,
            this.zoomItem,
            this.selectAllItem,
            this.deleteItem,
            this.fitItem,
            this.checkUpdatesItem,
            this.firstPageItem,
            this.previousPageItem,
            this.nextPageItem,
            this.downloadMenu,
            this.cancelTransferItem,
            this.downloadItem,
            this.syncedItem,
            this.disabledUpdatesItem,
            this.connectionMenu,
            this.connectionStatusItem,
            this.onlineStatusItem});
            this.barManager.LargeImages = this.Icons;
            this.barManager.MainMenu = this.mainBar;
            this.barManager.MaxItemId = 147;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.progressBar,
            this.desktopLookupRepository,
            this.zoomEditRepository,
            this.nameEditRepository,
            this.transferProgressRepository});
            this.barManager.ShowFullMenus = true;
            this.barManager.ShowScreenTipsInMenus = true;
            this.barManager.StatusBar = this.statusBar;
            this.barManager.UseAltKeyForMenu = false;
            // 
            // mainBar
            // 
            this.mainBar.BarName = global::StringResolver.Decode("", 62969);
            this.mainBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.mainBar.DockCol = 0;
            this.mainBar.DockRow = 0;
            this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.fileMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.editMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.classicMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toolsMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.backupMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.backupItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.desktopsMenu)});
            this.mainBar.OptionsBar.AllowQuickCustomization = false;
            this.mainBar.OptionsBar.DisableCustomization = true;
            this.mainBar.OptionsBar.DrawDragBorder = false;
            this.mainBar.OptionsBar.MultiLine = true;
            this.mainBar.OptionsBar.UseWholeRow = true;
            this.mainBar.Text = global::StringResolver.Decode("", 62969);
            // 
            // fileMenu
            // 
            this.fileMenu.Caption = global::StringResolver.Decode("", 59218);
            this.fileMenu.Id = 1;
            this.fileMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.newSchemeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.helpMenu, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.lastPageItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.refreshItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.discardItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkUpdatesItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.gotoItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.connectionMenu, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.openSchemeItem, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveSchemeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.languageMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.navigationMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.actualSizeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveAsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.downloadMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.preferencesItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.closeItem, true)});
            this.fileMenu.Name = global::StringResolver.Decode("", 58383);
            this.fileMenu.CloseUp += new System.EventHandler(this.OnFileMenuCloseUp);
            this.fileMenu.Popup += new System.EventHandler(this.OnFileMenuPopup);
            // 
            // newSchemeItem
            // 
            this.newSchemeItem.Caption = global::StringResolver.Decode("", 57731);
            this.newSchemeItem.Id = 10;
            this.newSchemeItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wmt;
            this.newSchemeItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control));
            this.newSchemeItem.Name = global::StringResolver.Decode("", 58105);
            this.newSchemeItem.ItemClick += new ItemClickEventHandler(this.OnDeviceSyncClickAsync);
            // 
            // helpMenu
            // 
            this.helpMenu.Caption = global::StringResolver.Decode("", 59216);
            this.helpMenu.Id = 16;
            this.helpMenu.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wmv;
            this.helpMenu.Name = global::StringResolver.Decode("", 58160);
            this.helpMenu.Popup += new System.EventHandler(this.OnHelpMenuPopup);
            // 
            // lastPageItem
            // 
            this.lastPageItem.Caption = global::StringResolver.Decode("", 61729);
            this.lastPageItem.Id = 125;
            this.lastPageItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wjn;
            this.lastPageItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control));
            this.lastPageItem.Name = global::StringResolver.Decode("", 60078);
            this.lastPageItem.ItemClick += new ItemClickEventHandler(this.OnLastPageItemClick);
            // 
            // refreshItem
            // 
            this.refreshItem.Caption = global::StringResolver.Decode("", 60427);
            this.refreshItem.Id = 60;
            this.refreshItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wlz;
            this.refreshItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Control));
            this.refreshItem.Name = global::StringResolver.Decode("", 61258);
            this.refreshItem.ItemClick += new ItemClickEventHandler(this.OnSyncServerClick);
            // 
            // discardItem
            // 
            this.discardItem.Caption = global::StringResolver.Decode("", 61891);
            this.discardItem.Id = 130;
            this.discardItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wpm;
            this.discardItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Control));
            this.discardItem.Name = global::StringResolver.Decode("", 61250);
            this.discardItem.ItemClick += new ItemClickEventHandler(this.OnSchemesManagerClick);
            // 
            // checkUpdatesItem2
            // 
            this.checkUpdatesItem2.Caption = global::StringResolver.Decode("", 61995);
            this.checkUpdatesItem2.Id = 131;
            this.checkUpdatesItem2.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wou;
            this.checkUpdatesItem2.Name = global::StringResolver.Decode("", 58075);
            this.checkUpdatesItem2.ItemClick += new ItemClickEventHandler(this.OnUserRightsManagerClick);
            // 
            // gotoItem
            // 
            this.gotoItem.Caption = global::StringResolver.Decode("", 59971);
            this.gotoItem.Id = 121;
            this.gotoItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wns;
            this.gotoItem.Name = global::StringResolver.Decode("", 58914);
            this.gotoItem.ItemClick += new ItemClickEventHandler(this.OnLoginItemClickAsync);
            // 
            // connectionMenu
            // 
            this.connectionMenu.Caption = global::StringResolver.Decode("", 60183);
            this.connectionMenu.Id = 143;
            this.connectionMenu.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wpn;
            this.connectionMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.disabledUpdatesItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.connectionStatusItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.downloadItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.cancelTransferItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.syncedItem)});
            this.connectionMenu.Name = global::StringResolver.Decode("", 61986);
            // 
            // disabledUpdatesItem
            // 
            this.disabledUpdatesItem.Caption = global::StringResolver.Decode("", 62909);
            this.disabledUpdatesItem.Enabled = false;
            this.disabledUpdatesItem.Hint = global::StringResolver.Decode("", 61185);
            this.disabledUpdatesItem.Id = 142;
            this.disabledUpdatesItem.Name = global::StringResolver.Decode("", 63304);
            // 
            // connectionStatusItem
            // 
            this.connectionStatusItem.Enabled = false;
            this.connectionStatusItem.Id = 144;
            this.connectionStatusItem.Name = global::StringResolver.Decode("", 62178);
            // 
            // downloadItem
            // 
            this.downloadItem.Caption = global::StringResolver.Decode("", 63637);
            this.downloadItem.Id = 140;
            this.downloadItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wmb;
            this.downloadItem.Name = global::StringResolver.Decode("", 62591);
            this.downloadItem.ItemClick += new ItemClickEventHandler(this.OnUpdateItemClick);
            // 
            // cancelTransferItem
            // 
            this.cancelTransferItem.Caption = global::StringResolver.Decode("", 58057);
            this.cancelTransferItem.Id = 138;
            this.cancelTransferItem.Name = global::StringResolver.Decode("", 57758);
            this.cancelTransferItem.ItemClick += new ItemClickEventHandler(this.OnForceUpdateClick);
            // 
            // syncedItem
            // 
            this.syncedItem.Caption = global::StringResolver.Decode("", 58189);
            this.syncedItem.Id = 141;
            this.syncedItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wmc;
            this.syncedItem.Name = global::StringResolver.Decode("", 60685);
            this.syncedItem.ItemClick += new ItemClickEventHandler(this.OnSchemeSourceClick);
            // 
            // openSchemeItem
            // 
            this.openSchemeItem.Caption = global::StringResolver.Decode("", 61077);
            this.openSchemeItem.Id = 12;
            this.openSchemeItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wpk;
            this.openSchemeItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control));
            this.openSchemeItem.Name = global::StringResolver.Decode("", 57951);
            this.openSchemeItem.Tag = 0;
            this.openSchemeItem.ItemClick += new ItemClickEventHandler(this.OnSaveSchemeClick);
            // 
            // saveSchemeItem
            // 
            this.saveSchemeItem.Caption = global::StringResolver.Decode("", 57816);
            this.saveSchemeItem.Id = 13;
            this.saveSchemeItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wpl;
            this.saveSchemeItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control));
            this.saveSchemeItem.Name = global::StringResolver.Decode("", 58322);
            this.saveSchemeItem.Tag = 1;
            this.saveSchemeItem.ItemClick += new ItemClickEventHandler(this.OnSaveSchemeClick);
            // 
            // languageMenu
            // 
            this.languageMenu.Caption = global::StringResolver.Decode("", 57488);
            this.languageMenu.Id = 133;
            this.languageMenu.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wid;
            this.languageMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.englishItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.russianItem)});
            this.languageMenu.Name = global::StringResolver.Decode("", 59254);
            // 
            // englishItem
            // 
            this.englishItem.Caption = global::StringResolver.Decode("", 62698);
            this.englishItem.Id = 134;
            this.englishItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wie;
            this.englishItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control));
            this.englishItem.Name = global::StringResolver.Decode("", 58196);
            this.englishItem.ItemClick += new ItemClickEventHandler(this.OnExportSchemeItemClick);
            // 
            // russianItem
            // 
            this.russianItem.Caption = global::StringResolver.Decode("", 58338);
            this.russianItem.Id = 135;
            this.russianItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wif;
            this.russianItem.Name = global::StringResolver.Decode("", 61815);
            this.russianItem.ItemClick += new ItemClickEventHandler(this.OnPartialExportItemClick);
            // 
            // navigationMenu
            // 
            this.navigationMenu.Caption = global::StringResolver.Decode("", 60872);
            this.navigationMenu.Id = 127;
            this.navigationMenu.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wtj;
            this.navigationMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.nextPageItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.previousPageItem)});
            this.navigationMenu.Name = global::StringResolver.Decode("", 57468);
            // 
            // nextPageItem
            // 
            this.nextPageItem.Caption = global::StringResolver.Decode("", 58232);
            this.nextPageItem.Id = 129;
            this.nextPageItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wtk;
            this.nextPageItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Control));
            this.nextPageItem.Name = global::StringResolver.Decode("", 62377);
            this.nextPageItem.ItemClick += new ItemClickEventHandler(this.OnUploadSchemaItemClick);
            // 
            // previousPageItem
            // 
            this.previousPageItem.Caption = global::StringResolver.Decode("", 61433);
            this.previousPageItem.Id = 128;
            this.previousPageItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wtl;
            this.previousPageItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Control));
            this.previousPageItem.Name = global::StringResolver.Decode("", 58060);
            this.previousPageItem.ItemClick += new ItemClickEventHandler(this.OnUploadToWebItemClick);
            // 
            // actualSizeItem
            // 
            this.actualSizeItem.Caption = global::StringResolver.Decode("", 58341);
            this.actualSizeItem.Id = 120;
            this.actualSizeItem.Name = global::StringResolver.Decode("", 60627);
            this.actualSizeItem.Tag = 2;
            this.actualSizeItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.actualSizeItem.ItemClick += new ItemClickEventHandler(this.OnSaveSchemeClick);
            // 
            // saveAsItem
            // 
            this.saveAsItem.Caption = global::StringResolver.Decode("", 59929);
            this.saveAsItem.Id = 14;
            this.saveAsItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.who;
            this.saveAsItem.Name = global::StringResolver.Decode("", 58970);
            this.saveAsItem.ItemClick += new ItemClickEventHandler(this.OnDeleteSchemeClick);
            // 
            // downloadMenu
            // 
            this.downloadMenu.Caption = global::StringResolver.Decode("", 61527);
            this.downloadMenu.Id = 137;
            this.downloadMenu.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.who;
            this.downloadMenu.Name = global::StringResolver.Decode("", 58936);
            this.downloadMenu.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // preferencesItem
            // 
            this.preferencesItem.Caption = global::StringResolver.Decode("", 60644);
            this.preferencesItem.Id = 132;
            this.preferencesItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wsa;
            this.preferencesItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Home | System.Windows.Forms.Keys.Alt));
            this.preferencesItem.Name = global::StringResolver.Decode("", 60728);
            this.preferencesItem.ItemClick += new ItemClickEventHandler(this.OnSyncItemClick);
            // 
            // closeItem
            // 
            this.closeItem.Caption = global::StringResolver.Decode("", 58264);
            this.closeItem.Id = 15;
            this.closeItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wic;
            this.closeItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Alt));
            this.closeItem.Name = global::StringResolver.Decode("", 60104);
            this.closeItem.ItemClick += new ItemClickEventHandler(this.OnCloseItemClick);
            // 
            // editMenu
            // 
            this.editMenu.Caption = global::StringResolver.Decode("", 62538);
            this.editMenu.Id = 2;
            this.editMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.schemesMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.recentMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.syncMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.accountMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowLegendItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.compactItem)});
            this.editMenu.Name = global::StringResolver.Decode("", 61964);
            this.editMenu.Popup += new System.EventHandler(this.OnEditMenuPopup);
            // 
            // schemesMenu
            // 
            this.schemesMenu.Caption = global::StringResolver.Decode("", 61905);
            this.schemesMenu.Id = 43;
            this.schemesMenu.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.whq;
            this.schemesMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.classicDesktopItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.desktopSelectorItem, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(this.helpItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.printItem)});
            this.schemesMenu.Name = global::StringResolver.Decode("", 60434);
            // 
            // classicDesktopItem
            // 
            this.classicDesktopItem.Caption = global::StringResolver.Decode("", 59686);
            this.classicDesktopItem.Id = 80;
            this.classicDesktopItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wgy;
            this.classicDesktopItem.Name = global::StringResolver.Decode("", 63614);
            this.classicDesktopItem.ItemClick += new ItemClickEventHandler(this.OnExportAsync);
            // 
            // desktopSelectorItem
            // 
            this.desktopSelectorItem.Caption = global::StringResolver.Decode("", 57870);
            this.desktopSelectorItem.Edit = this.desktopLookupRepository;
            this.desktopSelectorItem.EditWidth = 150;
            this.desktopSelectorItem.Id = 79;
            this.desktopSelectorItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.whk;
            this.desktopSelectorItem.Name = global::StringResolver.Decode("", 61491);
            this.desktopSelectorItem.EditValueChanged += new System.EventHandler(this.OnFormLoadAsync);
            // 
            // desktopLookupRepository
            // 
            this.desktopLookupRepository.AutoHeight = false;
            this.desktopLookupRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.desktopLookupRepository.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::StringResolver.Decode("", 62704), global::StringResolver.Decode("", 59754))});
            this.desktopLookupRepository.DisplayMember = global::StringResolver.Decode("", 62704);
            this.desktopLookupRepository.Name = global::StringResolver.Decode("", 62081);
            this.desktopLookupRepository.NullText = "";
            this.desktopLookupRepository.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.desktopLookupRepository.ShowFooter = false;
            this.desktopLookupRepository.ShowHeader = false;
            this.desktopLookupRepository.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnLookUpDropDown);
            // 
            // helpItem
            // 
            this.helpItem.Caption = global::StringResolver.Decode("", 62792);
            this.helpItem.Id = 81;
            this.helpItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wns;
            this.helpItem.Name = global::StringResolver.Decode("", 62575);
            this.helpItem.ItemClick += new ItemClickEventHandler(this.OnBackupAsync);
            // 
            // exportItem
            // 
            this.exportItem.Caption = global::StringResolver.Decode("", 57735);
            this.exportItem.Id = 73;
            this.exportItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wpk;
            this.exportItem.Name = global::StringResolver.Decode("", 62102);
            this.exportItem.ItemClick += new ItemClickEventHandler(this.OnSaveDesktopClick);
            // 
            // printItem
            // 
            this.printItem.Caption = global::StringResolver.Decode("", 61000);
            this.printItem.Id = 74;
            this.printItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.who;
            this.printItem.Name = global::StringResolver.Decode("", 62378);
            this.printItem.ItemClick += new ItemClickEventHandler(this.OnRefreshAsync);
            // 
            // recentMenu
            // 
            this.recentMenu.Caption = global::StringResolver.Decode("", 62872);
            this.recentMenu.Id = 40;
            this.recentMenu.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wrh;
            this.recentMenu.Name = global::StringResolver.Decode("", 59708);
            // 
            // syncMenu
            // 
            this.syncMenu.Caption = global::StringResolver.Decode("", 59851);
            this.syncMenu.Id = 53;
            this.syncMenu.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wmz;
            this.syncMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.gridLinesItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.autoSyncItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.autoHidingCheckItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.hidingCheckItem)});
            this.syncMenu.Name = global::StringResolver.Decode("", 57401);
            // 
            // gridLinesItem
            // 
            this.gridLinesItem.BindableChecked = true;
            this.gridLinesItem.Caption = global::StringResolver.Decode("", 60518);
            this.gridLinesItem.Checked = true;
            this.gridLinesItem.CloseSubMenuOnClick = false;
            this.gridLinesItem.Id = 58;
            this.gridLinesItem.Name = global::StringResolver.Decode("", 60379);
            this.gridLinesItem.ItemClick += new ItemClickEventHandler(this.OnShowCaptionsClick);
            // 
            // autoSyncItem
            // 
            this.autoSyncItem.BindableChecked = true;
            this.autoSyncItem.Caption = global::StringResolver.Decode("", 61178);
            this.autoSyncItem.Checked = true;
            this.autoSyncItem.CloseSubMenuOnClick = false;
            this.autoSyncItem.Id = 54;
            this.autoSyncItem.Name = global::StringResolver.Decode("", 58209);
            this.autoSyncItem.ItemClick += new ItemClickEventHandler(this.OnDragAndDropClick);
            // 
            // autoHidingCheckItem
            // 
            this.autoHidingCheckItem.BindableChecked = true;
            this.autoHidingCheckItem.Caption = global::StringResolver.Decode("", 58824);
            this.autoHidingCheckItem.Checked = true;
            this.autoHidingCheckItem.CloseSubMenuOnClick = false;
            this.autoHidingCheckItem.Id = 55;
            this.autoHidingCheckItem.Name = global::StringResolver.Decode("", 58089);
            this.autoHidingCheckItem.ItemClick += new ItemClickEventHandler(this.OnAutoHidingClick);
            // 
            // hidingCheckItem
            // 
            this.hidingCheckItem.BindableChecked = true;
            this.hidingCheckItem.Caption = global::StringResolver.Decode("", 61054);
            this.hidingCheckItem.Checked = true;
            this.hidingCheckItem.CloseSubMenuOnClick = false;
            this.hidingCheckItem.Id = 56;
            this.hidingCheckItem.Name = global::StringResolver.Decode("", 58338);
            this.hidingCheckItem.ItemClick += new ItemClickEventHandler(this.OnHidingClick);
            // 
            // accountMenu
            // 
            this.accountMenu.Caption = global::StringResolver.Decode("", 61509);
            this.accountMenu.Id = 145;
            this.accountMenu.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wgv;
            this.accountMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.showControlBarsCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.dragControlBarsItem)});
            this.accountMenu.Name = global::StringResolver.Decode("", 62702);
            // 
            // showControlBarsCheckItem
            // 
            this.showControlBarsCheckItem.Caption = global::StringResolver.Decode("", 60665);
            this.showControlBarsCheckItem.CloseSubMenuOnClick = false;
            this.showControlBarsCheckItem.Id = 107;
            this.showControlBarsCheckItem.Name = global::StringResolver.Decode("", 62037);
            this.showControlBarsCheckItem.ItemClick += new ItemClickEventHandler(this.OnShowControlBarsClick);
            // 
            // dragControlBarsItem
            // 
            this.dragControlBarsItem.Caption = global::StringResolver.Decode("", 61178);
            this.dragControlBarsItem.CloseSubMenuOnClick = false;
            this.dragControlBarsItem.Id = 110;
            this.dragControlBarsItem.Name = global::StringResolver.Decode("", 58735);
            this.dragControlBarsItem.ItemClick += new ItemClickEventHandler(this.OnDragControlBarsClick);
            // 
            // ShowLegendItem
            // 
            this.ShowLegendItem.Caption = global::StringResolver.Decode("", 60267);
            this.ShowLegendItem.Id = 109;
            this.ShowLegendItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wja;
            this.ShowLegendItem.Name = global::StringResolver.Decode("", 57397);
            this.ShowLegendItem.ShortcutKeyDisplayString = global::StringResolver.Decode("", 59025);
            this.ShowLegendItem.ItemClick += new ItemClickEventHandler(this.OnLayoutsMenuClick);
            // 
            // compactItem
            // 
            this.compactItem.Caption = global::StringResolver.Decode("", 59367);
            this.compactItem.CloseSubMenuOnClick = false;
            this.compactItem.Id = 59;
            this.compactItem.Name = global::StringResolver.Decode("", 60686);
            this.compactItem.ItemClick += new ItemClickEventHandler(this.OnShowStatusBarClick);
            // 
            // viewMenu
            // 
            this.viewMenu.Caption = global::StringResolver.Decode("", 58465);
            this.viewMenu.Id = 6;
            this.viewMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.exitItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearRecentItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.syncItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.undoItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.redoItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.cutItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.importItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.pageSetupItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.schemeCheckItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.administrativeItem)});
            this.viewMenu.Name = global::StringResolver.Decode("", 60747);
            // 
            // exitItem
            // 
            this.exitItem.Caption = global::StringResolver.Decode("", 58759);
            this.exitItem.Id = 18;
            this.exitItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wmy;
            this.exitItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control));
            this.exitItem.Name = global::StringResolver.Decode("", 62741);
            this.exitItem.ItemClick += new ItemClickEventHandler(this.OnExitItemClick);
            // 
            // clearRecentItem
            // 
            this.clearRecentItem.Caption = global::StringResolver.Decode("", 62814);
            this.clearRecentItem.Id = 41;
            this.clearRecentItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.whs;
            this.clearRecentItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control));
            this.clearRecentItem.Name = global::StringResolver.Decode("", 62922);
            this.clearRecentItem.ItemClick += new ItemClickEventHandler(this.OnClearRecentItemClick);
            // 
            // syncItem
            // 
            this.syncItem.Caption = global::StringResolver.Decode("", 61136);
            this.syncItem.Id = 50;
            this.syncItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wjd;
            this.syncItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Control));
            this.syncItem.Name = global::StringResolver.Decode("", 63452);
            this.syncItem.ItemClick += new ItemClickEventHandler(this.OnSyncButtonClick);
            // 
            // undoItem
            // 
            this.undoItem.Caption = global::StringResolver.Decode("", 58109);
            this.undoItem.Id = 84;
            this.undoItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.whx;
            this.undoItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control));
            this.undoItem.Name = global::StringResolver.Decode("", 57542);
            this.undoItem.ItemClick += new ItemClickEventHandler(this.OnUndoItemClick);
            // 
            // redoItem
            // 
            this.redoItem.Caption = global::StringResolver.Decode("", 58240);
            this.redoItem.Id = 85;
            this.redoItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wjm;
            this.redoItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control));
            this.redoItem.Name = global::StringResolver.Decode("", 63586);
            this.redoItem.ItemClick += new ItemClickEventHandler(this.OnRedoItemClick);
            // 
            // cutItem
            // 
            this.cutItem.Caption = global::StringResolver.Decode("", 59934);
            this.cutItem.Id = 86;
            this.cutItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wsf;
            this.cutItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control));
            this.cutItem.Name = global::StringResolver.Decode("", 61926);
            this.cutItem.ItemClick += new ItemClickEventHandler(this.OnCutItemClick);
            // 
            // importItem
            // 
            this.importItem.Caption = global::StringResolver.Decode("", 58563);
            this.importItem.Id = 68;
            this.importItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wmr;
            this.importItem.Name = global::StringResolver.Decode("", 62596);
            this.importItem.ItemClick += new ItemClickEventHandler(this.OnNetworkSettingClick);
            // 
            // pageSetupItem
            // 
            this.pageSetupItem.Caption = global::StringResolver.Decode("", 57736);
            this.pageSetupItem.Id = 130;
            this.pageSetupItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wrf;
            this.pageSetupItem.Name = global::StringResolver.Decode("", 62558);
            this.pageSetupItem.ItemClick += new ItemClickEventHandler(this.OnSyncDevicesAsync);
            // 
            // schemeCheckItem
            // 
            this.schemeCheckItem.Caption = global::StringResolver.Decode("", 63361);
            this.schemeCheckItem.Id = 37;
            this.schemeCheckItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.whe;
            this.schemeCheckItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F12 | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control));
            this.schemeCheckItem.Name = global::StringResolver.Decode("", 58277);
            this.schemeCheckItem.ItemClick += new ItemClickEventHandler(this.OnSchemeCheckItemClick);
            // 
            // administrativeItem
            // 
            this.administrativeItem.Caption = global::StringResolver.Decode("", 57807);
            this.administrativeItem.Id = 78;
            this.administrativeItem.ImageOptions.ImageIndex = 13;
            this.administrativeItem.Name = global::StringResolver.Decode("", 63342);
            this.administrativeItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.administrativeItem.ItemClick += new ItemClickEventHandler(this.OnAdministrativeItemClick);
            // 
            // classicMenuItem
            // 
            this.classicMenuItem.Caption = global::StringResolver.Decode("", 61518);
            this.classicMenuItem.Id = 17;
            this.classicMenuItem.Name = global::StringResolver.Decode("", 60666);
            // 
            // toolsMenu
            // 
            this.toolsMenu.Caption = global::StringResolver.Decode("", 62012);
            this.toolsMenu.Id = 7;
            this.toolsMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.firstPageItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.restoreItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.fitItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.aboutItem)});
            this.toolsMenu.Name = global::StringResolver.Decode("", 60706);
            // 
            // firstPageItem
            // 
            this.firstPageItem.Caption = global::StringResolver.Decode("", 59982);
            this.firstPageItem.Id = 124;
            this.firstPageItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wtp;
            this.firstPageItem.Name = global::StringResolver.Decode("", 60888);
            this.firstPageItem.ItemClick += new ItemClickEventHandler(this.OpenLocaleWebsite);
            // 
            // restoreItem
            // 
            this.restoreItem.Caption = global::StringResolver.Decode("", 62226);
            this.restoreItem.Id = 66;
            this.restoreItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wnq;
            this.restoreItem.Name = global::StringResolver.Decode("", 61286);
            this.restoreItem.ItemClick += new ItemClickEventHandler(this.OnRemoteSupportClick);
            // 
            // fitItem
            // 
            this.fitItem.Caption = global::StringResolver.Decode("", 63010);
            this.fitItem.Id = 118;
            this.fitItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wgx;
            this.fitItem.Name = global::StringResolver.Decode("", 58272);
            this.fitItem.ItemClick += new ItemClickEventHandler(this.OnSimpleItemClick);
            // 
            // aboutItem
            // 
            this.aboutItem.Caption = global::StringResolver.Decode("", 60601);
            this.aboutItem.Id = 24;
            this.aboutItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wgk;
            this.aboutItem.Name = global::StringResolver.Decode("", 59553);
            this.aboutItem.ItemClick += new ItemClickEventHandler(this.OnAboutClick);
            // 
            // backupMenu
            // 
            this.backupMenu.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.backupMenu.Caption = global::StringResolver.Decode("", 62141);
            this.backupMenu.Id = 65;
            this.backupMenu.Name = global::StringResolver.Decode("", 61928);
            this.backupMenu.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // backupItem
            // 
            this.backupItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.backupItem.Caption = global::StringResolver.Decode("", 61156);
            this.backupItem.Hint = global::StringResolver.Decode("", 59627);
            this.backupItem.Id = 62;
            this.backupItem.ImageOptions.Image = global::AutoGRAPHShell.UI.Properties.Resources.wgw;
            this.backupItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F12 | System.Windows.Forms.Keys.Control));
            this.backupItem.Name = global::StringResolver.Decode("", 58118);
            this.backupItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.backupItem.ItemClick += new ItemClickEventHandler(this.NoOpItemClick);
            // 
            // desktopsMenu
            // 
            this.desktopsMenu.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.desktopsMenu.Id = 26;
            this.desktopsMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lockLayoutItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.desktopCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.translatorToolItem)});
            this.desktopsMenu.Name = global::StringResolver.Decode("", 60888);
            this.desktopsMenu.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // lockLayoutItem
            // 
            this.lockLayoutItem.Caption = global::StringResolver.Decode("", 59566);
            this.lockLayoutItem.Id = 98;
            this.lockLayoutItem.Name = global::StringResolver.Decode("", 59381);
            this.lockLayoutItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.lockLayoutItem.ItemClick += new ItemClickEventHandler(this.OnToggleRightToLeftClick);
            // 
            // desktopCheckItem
            // 
            this.desktopCheckItem.Caption = global::StringResolver.Decode("", 59781);
            this.desktopCheckItem.Id = 38;
            this.desktopCheckItem.Name = global::StringResolver.Decode("", 59668);
            this.desktopCheckItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.desktopCheckItem.ItemClick += new ItemClickEventHandler(this.OnDesktopCheckItemClick);
            // 
            // translatorToolItem
            // 
            this.translatorToolItem.Caption = global::StringResolver.Decode("", 58090);
            this.translatorToolItem.Id = 29;
            this.translatorToolItem.Name = global::StringResolver.Decode("", 57616);
            this.translatorToolItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.translatorToolItem.ItemClick += new ItemClickEventHandler(this.OnAddLanguageClick);
            // 
            // statusBar
            // 
            this.statusBar.BarName = global::StringResolver.Decode("", 61754);
            this.statusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.statusBar.DockCol = 0;
            this.statusBar.DockRow = 0;
            this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.captionStaticItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.desktopEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.onlineStatusItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.statusItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkUpdatesItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.eventLogCheckItem)});
            this.statusBar.OptionsBar.AllowQuickCustomization = false;
            this.statusBar.OptionsBar.DisableCustomization = true;
            this.statusBar.OptionsBar.DrawDragBorder = false;
            this.statusBar.OptionsBar.UseWholeRow = true;
            this.statusBar.Text = global::StringResolver.Decode("", 61754);
            this.statusBar.Visible = false;
            // 
            // captionStaticItem
            // 
            this.captionStaticItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.captionStaticItem.Id = 0;
            this.captionStaticItem.Name = global::StringResolver.Decode("", 58924);
            this.captionStaticItem.ItemClick += new ItemClickEventHandler(this.OnCopyCaptionClick);
            // 
            // desktopEditItem
            // 
            this.desktopEditItem.Edit = this.progressBar;
            this.desktopEditItem.EditWidth = 100;
            this.desktopEditItem.Id = 49;
            this.desktopEditItem.Name = global::StringResolver.Decode("", 62192);
            this.desktopEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // progressBar
            // 
            this.progressBar.Name = global::StringResolver.Decode("", 63539);
            // 
            // onlineStatusItem
            // 
            this.onlineStatusItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.onlineStatusItem.Caption = global::StringResolver.Decode("", 58848);
            this.onlineStatusItem.Edit = this.transferProgressRepository;
            this.onlineStatusItem.EditWidth = 100;
            this.onlineStatusItem.Id = 146;
            this.onlineStatusItem.Name = global::StringResolver.Decode("", 63532);
            this.onlineStatusItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.onlineStatusItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // transferProgressRepository
            // 
            this.transferProgressRepository.Name = global::StringResolver.Decode("", 61205);
            this.transferProgressRepository.PercentView = false;
            this.transferProgressRepository.ShowTitle = true;
            this.transferProgressRepository.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnCustomDisplayText);
            // 
            // statusItem
            // 
            this.statusItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.statusItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.statusItem.Id = 51;
            this.statusItem.Name = global::StringResolver.Decode("", 58235);
            // 
            // checkUpdatesItem
            // 
            this.checkUpdatesItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.checkUpdatesItem.Caption = global::StringResolver.Decode("", 58438);
            this.checkUpdatesItem.Id = 123;
            this.checkUpdatesItem.ImageOptions.ImageIndex = 3;
            this.checkUpdatesItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject(global::StringResolver.Decode("", 60120))));
            this.checkUpdatesItem.Name = global::StringResolver.Decode("", 62324);
            this.checkUpdatesItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.checkUpdatesItem.ItemClick += new ItemClickEventHandler(this.RaiseItemClick);
            // 
            // eventLogCheckItem
            // 
            this.eventLogCheckItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.eventLogCheckItem.Caption = global::StringResolver.Decode("", 60057);
            this.eventLogCheckItem.Id = 72;
            this.eventLogCheckItem.ImageOptions.Image = global::AutoGRAPHShell.UI.Properties.Resources.wjt;
            this.eventLogCheckItem.Name = global::StringResolver.Decode("", 62704);
            this.eventLogCheckItem.CheckedChanged += new ItemClickEventHandler(this.OnEventLogToggleClick);
            // 
            // controlBar
            // 
            this.controlBar.BarName = global::StringResolver.Decode("", 60131);
            this.controlBar.CanDockStyle = ((DevExpress.XtraBars.BarCanDockStyle)((((DevExpress.XtraBars.BarCanDockStyle.Left | DevExpress.XtraBars.BarCanDockStyle.Top)
                        | DevExpress.XtraBars.BarCanDockStyle.Right)
                        | DevExpress.XtraBars.BarCanDockStyle.Bottom)));
            this.controlBar.DockCol = 0;
            this.controlBar.DockRow = 1;
            this.controlBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.controlBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.copyItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.pasteItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowRulersItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.zoomItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.selectAllItem)});
            this.controlBar.OptionsBar.AllowQuickCustomization = false;
            this.controlBar.OptionsBar.DrawDragBorder = false;
            this.controlBar.Text = global::StringResolver.Decode("", 60131);
            this.controlBar.Visible = false;
            // 
            // copyItem
            // 
            this.copyItem.Hint = global::StringResolver.Decode("", 59035);
            this.copyItem.Id = 93;
            this.copyItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wmy;
            this.copyItem.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.copyItem.Name = global::StringResolver.Decode("", 62065);
            this.copyItem.ItemClick += new ItemClickEventHandler(this.OnExitItemClick);
            // 
            // pasteItem
            // 
            this.pasteItem.Hint = global::StringResolver.Decode("", 60063);
            this.pasteItem.Id = 94;
            this.pasteItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wht;
            this.pasteItem.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.pasteItem.Name = global::StringResolver.Decode("", 58313);
            this.pasteItem.ItemClick += new ItemClickEventHandler(this.OnClearRecentItemClick);
            // 
            // deleteItem
            // 
            this.deleteItem.Hint = global::StringResolver.Decode("", 58114);
            this.deleteItem.Id = 95;
            this.deleteItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wjc;
            this.deleteItem.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.deleteItem.Name = global::StringResolver.Decode("", 63037);
            this.deleteItem.ItemClick += new ItemClickEventHandler(this.OnSyncButtonClick);
            // 
            // ShowRulersItem
            // 
            this.ShowRulersItem.Hint = global::StringResolver.Decode("", 60267);
            this.ShowRulersItem.Id = 108;
            this.ShowRulersItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wiz;
            this.ShowRulersItem.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.ShowRulersItem.Name = global::StringResolver.Decode("", 61330);
            this.ShowRulersItem.ItemClick += new ItemClickEventHandler(this.OnLayoutsMenuClick);
            // 
            // zoomItem
            // 
            this.zoomItem.Hint = global::StringResolver.Decode("", 62226);
            this.zoomItem.Id = 115;
            this.zoomItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wsd;
            this.zoomItem.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.zoomItem.Name = global::StringResolver.Decode("", 62432);
            this.zoomItem.ItemClick += new ItemClickEventHandler(this.OnRemoteSupportClick);
            // 
            // selectAllItem
            // 
            this.selectAllItem.Hint = global::StringResolver.Decode("", 61848);
            this.selectAllItem.Id = 96;
            this.selectAllItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wgl;
            this.selectAllItem.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.selectAllItem.Name = global::StringResolver.Decode("", 60840);
            this.selectAllItem.ItemClick += new ItemClickEventHandler(this.OnAboutClick);
            // 
            // rightDock
            // 
            this.rightDock.CausesValidation = false;
            this.rightDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.rightDock.Location = new System.Drawing.Point(0, 0);
            this.rightDock.Manager = this.barManager;
            this.rightDock.Size = new System.Drawing.Size(756, 71);
            // 
            // leftDock
            // 
            this.leftDock.CausesValidation = false;
            this.leftDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.leftDock.Location = new System.Drawing.Point(0, 414);
            this.leftDock.Manager = this.barManager;
            this.leftDock.Size = new System.Drawing.Size(756, 27);
            // 
            // topDock
            // 
            this.topDock.CausesValidation = false;
            this.topDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.topDock.Location = new System.Drawing.Point(0, 71);
            this.topDock.Manager = this.barManager;
            this.topDock.Size = new System.Drawing.Size(0, 343);
            // 
            // bottomDock
            // 
            this.bottomDock.CausesValidation = false;
            this.bottomDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.bottomDock.Location = new System.Drawing.Point(756, 71);
            this.bottomDock.Manager = this.barManager;
            this.bottomDock.Size = new System.Drawing.Size(0, 343);
            // 
            // Icons
            // 
            this.Icons.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(global::StringResolver.Decode("", 63511))));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 62036), global::StringResolver.Decode("", 58940), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 58940)), 0);
            this.Icons.Images.SetKeyName(0, global::StringResolver.Decode("", 62036));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 57820), global::StringResolver.Decode("", 58565), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 58565)), 1);
            this.Icons.Images.SetKeyName(1, global::StringResolver.Decode("", 57820));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 62695), global::StringResolver.Decode("", 60894), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 60894)), 2);
            this.Icons.Images.SetKeyName(2, global::StringResolver.Decode("", 62695));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 61110), global::StringResolver.Decode("", 59624), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 59624)), 3);
            this.Icons.Images.SetKeyName(3, global::StringResolver.Decode("", 61110));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 58073), global::StringResolver.Decode("", 57584), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 57584)), 4);
            this.Icons.Images.SetKeyName(4, global::StringResolver.Decode("", 58073));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 60732), global::StringResolver.Decode("", 61817), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 61817)), 5);
            this.Icons.Images.SetKeyName(5, global::StringResolver.Decode("", 60732));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 58044), global::StringResolver.Decode("", 63050), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 63050)), 6);
            this.Icons.Images.SetKeyName(6, global::StringResolver.Decode("", 58044));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 60577), global::StringResolver.Decode("", 60265), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 60265)), 7);
            this.Icons.Images.SetKeyName(7, global::StringResolver.Decode("", 60577));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 62970), global::StringResolver.Decode("", 62117), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 62117)), 8);
            this.Icons.Images.SetKeyName(8, global::StringResolver.Decode("", 62970));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 63273), global::StringResolver.Decode("", 57587), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 57587)), 9);
            this.Icons.Images.SetKeyName(9, global::StringResolver.Decode("", 63273));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 61088), global::StringResolver.Decode("", 61160), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 61160)), 10);
            this.Icons.Images.SetKeyName(10, global::StringResolver.Decode("", 61088));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 61416), global::StringResolver.Decode("", 58325), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 58325)), 11);
            this.Icons.Images.SetKeyName(11, global::StringResolver.Decode("", 61416));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 62794), global::StringResolver.Decode("", 58609), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 58609)), 12);
            this.Icons.Images.SetKeyName(12, global::StringResolver.Decode("", 62794));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 59405), global::StringResolver.Decode("", 59127), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 59127)), 13);
            this.Icons.Images.SetKeyName(13, global::StringResolver.Decode("", 59405));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 61999), global::StringResolver.Decode("", 61104), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 61104)), 14);
            this.Icons.Images.SetKeyName(14, global::StringResolver.Decode("", 61999));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 62233), global::StringResolver.Decode("", 57495), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 57495)), 15);
            this.Icons.Images.SetKeyName(15, global::StringResolver.Decode("", 62233));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 63719), global::StringResolver.Decode("", 62411), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 62411)), 16);
            this.Icons.Images.SetKeyName(16, global::StringResolver.Decode("", 63719));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 58004), global::StringResolver.Decode("", 61376), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 61376)), 17);
            this.Icons.Images.SetKeyName(17, global::StringResolver.Decode("", 58004));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 62167), global::StringResolver.Decode("", 59726), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 59726)), 18);
            this.Icons.Images.SetKeyName(18, global::StringResolver.Decode("", 62167));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 62349), global::StringResolver.Decode("", 59160), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 59160)), 19);
            this.Icons.Images.SetKeyName(19, global::StringResolver.Decode("", 62349));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 58598), global::StringResolver.Decode("", 57668), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 57668)), 20);
            this.Icons.Images.SetKeyName(20, global::StringResolver.Decode("", 58598));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 63134), global::StringResolver.Decode("", 59234), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 59234)), 21);
            this.Icons.Images.SetKeyName(21, global::StringResolver.Decode("", 63134));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 61597), global::StringResolver.Decode("", 60469), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 60469)), 22);
            this.Icons.Images.SetKeyName(22, global::StringResolver.Decode("", 61597));
            this.Icons.Images.SetKeyName(23, global::StringResolver.Decode("", 58403));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 60608), global::StringResolver.Decode("", 57840), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 57840)), 24);
            this.Icons.Images.SetKeyName(24, global::StringResolver.Decode("", 60608));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 58598), global::StringResolver.Decode("", 57668), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 57668)), 25);
            this.Icons.Images.SetKeyName(25, global::StringResolver.Decode("", 58598));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 59879), global::StringResolver.Decode("", 59123), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 59123)), 26);
            this.Icons.Images.SetKeyName(26, global::StringResolver.Decode("", 59879));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 60778), global::StringResolver.Decode("", 60319), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 60319)), 27);
            this.Icons.Images.SetKeyName(27, global::StringResolver.Decode("", 60778));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 62000), global::StringResolver.Decode("", 62912), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 62912)), 28);
            this.Icons.Images.SetKeyName(28, global::StringResolver.Decode("", 62000));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 61999), global::StringResolver.Decode("", 61104), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 61104)), 29);
            this.Icons.Images.SetKeyName(29, global::StringResolver.Decode("", 61999));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 58963), global::StringResolver.Decode("", 57656), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 57656)), 30);
            this.Icons.Images.SetKeyName(30, global::StringResolver.Decode("", 58963));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 59918), global::StringResolver.Decode("", 62256), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 62256)), 31);
            this.Icons.Images.SetKeyName(31, global::StringResolver.Decode("", 59918));
            this.Icons.InsertGalleryImage(global::StringResolver.Decode("", 60431), global::StringResolver.Decode("", 60901), DevExpress.Images.ImageResourceCache.Default.GetImage(global::StringResolver.Decode("", 60901)), 32);
            this.Icons.Images.SetKeyName(32, global::StringResolver.Decode("", 60431));
            // 
            // showStatusItem
            // 
            this.showStatusItem.Id = 71;
            this.showStatusItem.Name = global::StringResolver.Decode("", 58075);
            // 
            // zoomEditRepository
            // 
            this.zoomEditRepository.AutoHeight = false;
            this.zoomEditRepository.Name = global::StringResolver.Decode("", 62550);
            // 
            // nameEditRepository
            // 
            this.nameEditRepository.AutoHeight = false;
            this.nameEditRepository.Name = global::StringResolver.Decode("", 60780);
            // 
            // alertControl
            // 
            this.alertControl.AllowHotTrack = false;
            this.alertControl.AutoHeight = true;
            this.alertControl.ShowCloseButton = false;
            this.alertControl.ShowPinButton = false;
            // 
            // agAlertControl
            // 
            this.agAlertControl.AllowHotTrack = false;
            this.agAlertControl.AutoFormDelay = 99999999;
            this.agAlertControl.FormDisplaySpeed = DevExpress.XtraBars.Alerter.AlertFormDisplaySpeed.Slow;
            this.agAlertControl.FormLoad += new DevExpress.XtraBars.Alerter.AlertFormLoadEventHandler(this.OnAlertFormLoad);
            this.agAlertControl.GetDesiredAlertFormWidth += new DevExpress.XtraBars.Alerter.GetDesiredFormWidthEventHandler(this.OnAgAlertFormWidth);
            // 
            // toolTipController
            // 
            this.toolTipController.Rounded = true;
            this.toolTipController.ShowBeak = true;
            // 
            // notificationAlert
            // 
            this.notificationAlert.AllowHotTrack = false;
            this.notificationAlert.AutoFormDelay = 99999999;
            this.notificationAlert.FormDisplaySpeed = DevExpress.XtraBars.Alerter.AlertFormDisplaySpeed.Slow;
            this.notificationAlert.FormLoad += new DevExpress.XtraBars.Alerter.AlertFormLoadEventHandler(this.OnNotificationAlertFormLoad);
            this.notificationAlert.GetDesiredAlertFormWidth += new DevExpress.XtraBars.Alerter.GetDesiredFormWidthEventHandler(this.OnAlertFormWidth);
            // 
            // autoSaveTimer
            // 
            this.autoSaveTimer.Interval = 300000;
            this.autoSaveTimer.Tick += new System.EventHandler(this.OnAutoCheckRequested);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 441);
            this.Controls.Add(this.topDock);
            this.Controls.Add(this.bottomDock);
            this.Controls.Add(this.leftDock);
            this.Controls.Add(this.rightDock);
            this.MinimumSize = new System.Drawing.Size(640, 479);
            this.Name = global::StringResolver.Decode("", 59059);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnMainFormClosing);
            this.Load += new System.EventHandler(this.ApplyStartupSettings);
            this.Shown += new System.EventHandler(this.OnStartupAsync);
            this.RightToLeftChanged += new System.EventHandler(this.RefreshAllDockPanels);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnFullScreenKeyDown);
            this.Resize += new System.EventHandler(this.NoOpEvent);
            this.Controls.SetChildIndex(this.rightDock, 0);
            this.Controls.SetChildIndex(this.leftDock, 0);
            this.Controls.SetChildIndex(this.bottomDock, 0);
            this.Controls.SetChildIndex(this.topDock, 0);
            ((ISupportInitialize)(this.tabbedView)).EndInit();
            ((ISupportInitialize)(this.nativeMdiView)).EndInit();
            ((ISupportInitialize)(this.barManager)).EndInit();
            ((ISupportInitialize)(this.desktopLookupRepository)).EndInit();
            ((ISupportInitialize)(this.progressBar)).EndInit();
            ((ISupportInitialize)(this.transferProgressRepository)).EndInit();
            ((ISupportInitialize)(this.Icons)).EndInit();
            ((ISupportInitialize)(this.zoomEditRepository)).EndInit();
            ((ISupportInitialize)(this.nameEditRepository)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
