namespace AutoGRAPHShell.UI
{
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Alerter;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraSplashScreen;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using AutoGRAPHShell.UI.Properties;
    using DevExpress.Utils;
    using DevExpress.Utils.Serializing;
    using AutoGRAPHShell.UI.Controls;
    using AGInterfaces;

    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.splashManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(SchemeUpdateWaitForm), true, true);
            this.barManager = new CustomBarManager(this.components);
            this.mainBar = new DevExpress.XtraBars.Bar();
            this.fileMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.newDesktopItem = new DevExpress.XtraBars.BarButtonItem();
            this.helpMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.disconnectItem = new DevExpress.XtraBars.BarButtonItem();
            this.aboutItem = new DevExpress.XtraBars.BarButtonItem();
            this.removeDeviceItem = new DevExpress.XtraBars.BarButtonItem();
            this.syncItem = new DevExpress.XtraBars.BarButtonItem();
            this.closeFileItem = new DevExpress.XtraBars.BarButtonItem();
            this.statusMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.statusInfoItem = new DevExpress.XtraBars.BarStaticItem();
            this.connectionStatusItem = new DevExpress.XtraBars.BarStaticItem();
            this.downloadMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.autoUpdateMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.checkMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.saveDesktopItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteDesktopItem = new DevExpress.XtraBars.BarButtonItem();
            this.closeSchemeItem = new DevExpress.XtraBars.BarSubItem();
            this.exportReportItem = new DevExpress.XtraBars.BarButtonItem();
            this.printReportItem = new DevExpress.XtraBars.BarButtonItem();
            this.deviceMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.scanDevicesItem = new DevExpress.XtraBars.BarButtonItem();
            this.addDeviceItem = new DevExpress.XtraBars.BarButtonItem();
            this.newFileItem = new DevExpress.XtraBars.BarButtonItem();
            this.renameDesktopItem = new DevExpress.XtraBars.BarButtonItem();
            this.dataMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.helpContentsItem = new DevExpress.XtraBars.BarButtonItem();
            this.duplicateDesktopItem = new DevExpress.XtraBars.BarButtonItem();
            this.desktopsMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.updatesMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.autoSaveItem2 = new DevExpress.XtraBars.BarCheckItem();
            this.desktopLookupItem = new DevExpress.XtraBars.BarEditItem();
            this.desktopLookupRepository = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.discardChangesItem = new DevExpress.XtraBars.BarButtonItem();
            this.addSchemeItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteSchemeItem = new DevExpress.XtraBars.BarButtonItem();
            this.extraLanguagesMenu = new DevExpress.XtraBars.BarSubItem();
            this.accountMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.autoRefreshItem = new DevExpress.XtraBars.BarCheckItem();
            this.dragAndDropItem = new DevExpress.XtraBars.BarCheckItem();
            this.autoHidingItem = new DevExpress.XtraBars.BarCheckItem();
            this.hidingItem = new DevExpress.XtraBars.BarCheckItem();
            this.profileMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.showControlBarsItem = new DevExpress.XtraBars.BarCheckItem();
            this.dragControlBarsItem = new DevExpress.XtraBars.BarCheckItem();
            this.snapToGridItem = new DevExpress.XtraBars.BarCheckItem();
            this.fullScreenItem = new DevExpress.XtraBars.BarCheckItem();
            this.toolsMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.importSchemeItem = new DevExpress.XtraBars.BarButtonItem();
            this.changeLanguageItem = new DevExpress.XtraBars.BarButtonItem();
            this.closeDesktopItem = new DevExpress.XtraBars.BarButtonItem();
            this.printItem = new DevExpress.XtraBars.BarButtonItem();
            this.previewItem = new DevExpress.XtraBars.BarButtonItem();
            this.zoomInItem = new DevExpress.XtraBars.BarButtonItem();
            this.logoutItem = new DevExpress.XtraBars.BarButtonItem();
            this.configureDeviceItem = new DevExpress.XtraBars.BarButtonItem();
            this.showConstructorItem = new DevExpress.XtraBars.BarCheckItem();
            this.administrativeItem = new DevExpress.XtraBars.BarButtonItem();
            this.classicPanelsMenu = new DevExpress.XtraBars.BarSubItem();
            this.viewMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.connectItem = new DevExpress.XtraBars.BarButtonItem();
            this.cascadeWindowsItem = new DevExpress.XtraBars.BarButtonItem();
            this.openFileItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportSchemeItem = new DevExpress.XtraBars.BarButtonItem();
            this.sizeInfoItem = new DevExpress.XtraBars.BarSubItem();
            this.checkUpdatesItem = new DevExpress.XtraBars.BarButtonItem();
            this.languageMenu = new DevExpress.XtraBars.BarSubItem();
            this.rightToLeftItem = new DevExpress.XtraBars.BarCheckItem();
            this.translateItem = new DevExpress.XtraBars.BarCheckItem();
            this.translatorItem = new DevExpress.XtraBars.BarButtonItem();
            this.statusBar = new DevExpress.XtraBars.Bar();
            this.statusCaptionItem = new DevExpress.XtraBars.BarStaticItem();
            this.progressEditItem = new DevExpress.XtraBars.BarEditItem();
            this.progressBarRepository = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.onlineProgressItem = new DevExpress.XtraBars.BarEditItem();
            this.loadProgressRepository = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.statusTextItem = new DevExpress.XtraBars.BarStaticItem();
            this.clickItem = new DevExpress.XtraBars.BarButtonItem();
            this.eventLogCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.controlBar = new DevExpress.XtraBars.Bar();
            this.zoomOutItem = new DevExpress.XtraBars.BarButtonItem();
            this.panLeftItem = new DevExpress.XtraBars.BarButtonItem();
            this.panRightItem = new DevExpress.XtraBars.BarButtonItem();
            this.showStatusBarItem = new DevExpress.XtraBars.BarCheckItem();
            this.exitItem = new DevExpress.XtraBars.BarButtonItem();
            this.resetViewItem = new DevExpress.XtraBars.BarButtonItem();
            this.rightDockControl = new DevExpress.XtraBars.BarDockControl();
            this.leftDockControl = new DevExpress.XtraBars.BarDockControl();
            this.topDockControl = new DevExpress.XtraBars.BarDockControl();
            this.bottomDockControl = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.autoSaveItem = new DevExpress.XtraBars.BarCheckItem();
            this.nameEditRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.valueEditRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.alertControl = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.alertControl2 = new AutoGRAPHShell.UI.Controls.AgAlertControl();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.updateAlert = new AutoGRAPHShell.UI.Controls.AgAlertControl();
            this.statusRefreshTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nativeMdiView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.desktopLookupRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loadProgressRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEditRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueEditRepository)).BeginInit();
            this.SuspendLayout();
            // 
            // openSchemeFileDialog
            // 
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
            this.barManager.DockControls.Add(this.rightDockControl);
            this.barManager.DockControls.Add(this.leftDockControl);
            this.barManager.DockControls.Add(this.topDockControl);
            this.barManager.DockControls.Add(this.bottomDockControl);
            this.barManager.Form = this;
            this.barManager.Images = this.imageCollection;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.statusCaptionItem,
            this.statusTextItem,
            this.fileMenuItem,
            this.newDesktopItem,
            this.helpMenuItem,
            this.disconnectItem,
            this.aboutItem,
            this.removeDeviceItem,
            this.syncItem,
            this.closeFileItem,
            this.saveDesktopItem,
            this.deleteDesktopItem,
            this.closeSchemeItem,
            this.exportReportItem,
            this.printReportItem,
            this.deviceMenuItem,
            this.newFileItem,
            this.renameDesktopItem,
            this.helpContentsItem,
            this.duplicateDesktopItem,
            this.desktopsMenuItem,
            this.updatesMenuItem,
            this.extraLanguagesMenu,
            this.toolsMenuItem,
            this.importSchemeItem,
            this.changeLanguageItem,
            this.closeDesktopItem,
            this.printItem,
            this.previewItem,
            this.zoomInItem,
            this.logoutItem,
            this.showConstructorItem,
            this.administrativeItem,
            this.classicPanelsMenu,
            this.accountMenuItem,
            this.autoRefreshItem,
            this.dragAndDropItem,
            this.autoHidingItem,
            this.hidingItem,
            this.profileMenuItem,
            this.showControlBarsItem,
            this.dragControlBarsItem,
            this.snapToGridItem,
            this.fullScreenItem,
            this.viewMenuItem,
            this.cascadeWindowsItem,
            this.exportSchemeItem,
            this.checkUpdatesItem,
            this.languageMenu,
            this.rightToLeftItem,
            this.translateItem,
            this.translatorItem,
            this.progressEditItem,
            this.sizeInfoItem,
            this.autoSaveItem,
            this.eventLogCheckItem,
            this.addSchemeItem,
            this.deleteSchemeItem,
            this.desktopLookupItem,
            this.autoSaveItem2,
            this.discardChangesItem,
            this.zoomOutItem,
            this.panLeftItem,
            this.showStatusBarItem,
            this.configureDeviceItem,
            this.exitItem,
            this.resetViewItem,
            this.panRightItem,
            this.openFileItem,
            this.clickItem,
            this.connectItem,
            this.addDeviceItem,
            this.scanDevicesItem,
            this.dataMenuItem,
            this.autoUpdateMenuItem,
            this.downloadMenuItem,
            this.checkMenuItem,
            this.statusInfoItem,
            this.statusMenuItem,
            this.connectionStatusItem,
            this.onlineProgressItem});
            this.barManager.LargeImages = this.imageCollection;
            this.barManager.MainMenu = this.mainBar;
            this.barManager.MaxItemId = 147;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.progressBarRepository,
            this.desktopLookupRepository,
            this.nameEditRepository,
            this.valueEditRepository,
            this.loadProgressRepository});
            this.barManager.ShowFullMenus = true;
            this.barManager.ShowScreenTipsInMenus = true;
            this.barManager.StatusBar = this.statusBar;
            this.barManager.UseAltKeyForMenu = false;
            // 
            // mainBar
            // 
            this.mainBar.BarName = StringDecoder.DecodeString("", 57757);
            this.mainBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.mainBar.DockCol = 0;
            this.mainBar.DockRow = 0;
            this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.fileMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.desktopsMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toolsMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.classicPanelsMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.sizeInfoItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkUpdatesItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.languageMenu)});
            this.mainBar.OptionsBar.AllowQuickCustomization = false;
            this.mainBar.OptionsBar.DisableCustomization = true;
            this.mainBar.OptionsBar.DrawDragBorder = false;
            this.mainBar.OptionsBar.MultiLine = true;
            this.mainBar.OptionsBar.UseWholeRow = true;
            this.mainBar.Text = StringDecoder.DecodeString("", 57757);
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.Caption = StringDecoder.DecodeString("", 59597);
            this.fileMenuItem.Id = 1;
            this.fileMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.newDesktopItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.helpMenuItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.disconnectItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.aboutItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeDeviceItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.syncItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.closeFileItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.statusMenuItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.saveDesktopItem, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteDesktopItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.closeSchemeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deviceMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.newFileItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.renameDesktopItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.dataMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.helpContentsItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.duplicateDesktopItem, true)});
            this.fileMenuItem.Name = StringDecoder.DecodeString("", 60072);
            this.fileMenuItem.CloseUp += new System.EventHandler(this.ApplyFullMenusState);
            this.fileMenuItem.Popup += new System.EventHandler(this.OnFileMenuPopup);
            // 
            // newDesktopItem
            // 
            this.newDesktopItem.Caption = StringDecoder.DecodeString("", 58376);
            this.newDesktopItem.Id = 10;
            this.newDesktopItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource065;
            this.newDesktopItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.N));
            this.newDesktopItem.Name = StringDecoder.DecodeString("", 63567);
            this.newDesktopItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBackgroundTaskClick);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.Caption = StringDecoder.DecodeString("", 63727);
            this.helpMenuItem.Id = 16;
            this.helpMenuItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource066;
            this.helpMenuItem.Name = StringDecoder.DecodeString("", 60031);
            this.helpMenuItem.Popup += new System.EventHandler(this.OnMenuLockChanged);
            // 
            // disconnectItem
            // 
            this.disconnectItem.Caption = StringDecoder.DecodeString("", 61511);
            this.disconnectItem.Id = 125;
            this.disconnectItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource050;
            this.disconnectItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.I));
            this.disconnectItem.Name = StringDecoder.DecodeString("", 61198);
            this.disconnectItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDisconnectClick);
            // 
            // aboutItem
            // 
            this.aboutItem.Caption = StringDecoder.DecodeString("", 62294);
            this.aboutItem.Id = 60;
            this.aboutItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource056;
            this.aboutItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L));
            this.aboutItem.Name = StringDecoder.DecodeString("", 61619);
            this.aboutItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowSyncWithServer);
            // 
            // removeDeviceItem
            // 
            this.removeDeviceItem.Caption = StringDecoder.DecodeString("", 62368);
            this.removeDeviceItem.Id = 130;
            this.removeDeviceItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource129;
            this.removeDeviceItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M));
            this.removeDeviceItem.Name = StringDecoder.DecodeString("", 59819);
            this.removeDeviceItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowSchemesManager);
            // 
            // syncItem
            // 
            this.syncItem.Caption = StringDecoder.DecodeString("", 60790);
            this.syncItem.Id = 131;
            this.syncItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource111;
            this.syncItem.Name = StringDecoder.DecodeString("", 60319);
            this.syncItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowSchemeUserRights);
            // 
            // closeFileItem
            // 
            this.closeFileItem.Caption = StringDecoder.DecodeString("", 62637);
            this.closeFileItem.Id = 121;
            this.closeFileItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource083;
            this.closeFileItem.Name = StringDecoder.DecodeString("", 58850);
            this.closeFileItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCloseFileClick);
            // 
            // statusMenuItem
            // 
            this.statusMenuItem.Caption = StringDecoder.DecodeString("", 61714);
            this.statusMenuItem.Id = 143;
            this.statusMenuItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource130;
            this.statusMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.statusInfoItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.connectionStatusItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.downloadMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.autoUpdateMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkMenuItem)});
            this.statusMenuItem.Name = StringDecoder.DecodeString("", 61202);
            // 
            // statusInfoItem
            // 
            this.statusInfoItem.Caption = StringDecoder.DecodeString("", 60613);
            this.statusInfoItem.Enabled = false;
            this.statusInfoItem.Hint = StringDecoder.DecodeString("", 58757);
            this.statusInfoItem.Id = 142;
            this.statusInfoItem.Name = StringDecoder.DecodeString("", 61990);
            // 
            // connectionStatusItem
            // 
            this.connectionStatusItem.Enabled = false;
            this.connectionStatusItem.Id = 144;
            this.connectionStatusItem.Name = StringDecoder.DecodeString("", 57513);
            // 
            // downloadMenuItem
            // 
            this.downloadMenuItem.Caption = StringDecoder.DecodeString("", 57933);
            this.downloadMenuItem.Id = 140;
            this.downloadMenuItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource057;
            this.downloadMenuItem.Name = StringDecoder.DecodeString("", 59634);
            this.downloadMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCheckForUpdatesClick);
            // 
            // autoUpdateMenuItem
            // 
            this.autoUpdateMenuItem.Caption = StringDecoder.DecodeString("", 58529);
            this.autoUpdateMenuItem.Id = 138;
            this.autoUpdateMenuItem.Name = StringDecoder.DecodeString("", 62370);
            this.autoUpdateMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDownloadClick);
            // 
            // checkMenuItem
            // 
            this.checkMenuItem.Caption = StringDecoder.DecodeString("", 60197);
            this.checkMenuItem.Id = 141;
            this.checkMenuItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource058;
            this.checkMenuItem.Name = StringDecoder.DecodeString("", 61375);
            this.checkMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnResetSchemeClick);
            // 
            // saveDesktopItem
            // 
            this.saveDesktopItem.Caption = StringDecoder.DecodeString("", 62233);
            this.saveDesktopItem.Id = 12;
            this.saveDesktopItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource127;
            this.saveDesktopItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
            this.saveDesktopItem.Name = StringDecoder.DecodeString("", 62397);
            this.saveDesktopItem.Tag = 0;
            this.saveDesktopItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSaveSchemeClick);
            // 
            // deleteDesktopItem
            // 
            this.deleteDesktopItem.Caption = StringDecoder.DecodeString("", 59276);
            this.deleteDesktopItem.Id = 13;
            this.deleteDesktopItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource128;
            this.deleteDesktopItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.S));
            this.deleteDesktopItem.Name = StringDecoder.DecodeString("", 60151);
            this.deleteDesktopItem.Tag = 1;
            this.deleteDesktopItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSaveSchemeClick);
            // 
            // closeSchemeItem
            // 
            this.closeSchemeItem.Caption = StringDecoder.DecodeString("", 62935);
            this.closeSchemeItem.Id = 133;
            this.closeSchemeItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource031;
            this.closeSchemeItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.exportReportItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.printReportItem)});
            this.closeSchemeItem.Name = StringDecoder.DecodeString("", 63086);
            // 
            // exportReportItem
            // 
            this.exportReportItem.Caption = StringDecoder.DecodeString("", 61454);
            this.exportReportItem.Id = 134;
            this.exportReportItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource032;
            this.exportReportItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.E));
            this.exportReportItem.Name = StringDecoder.DecodeString("", 58580);
            this.exportReportItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExportSchemeItemClick);
            // 
            // printReportItem
            // 
            this.printReportItem.Caption = StringDecoder.DecodeString("", 63334);
            this.printReportItem.Id = 135;
            this.printReportItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource033;
            this.printReportItem.Name = StringDecoder.DecodeString("", 62954);
            this.printReportItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPartialExportItemClick);
            // 
            // deviceMenuItem
            // 
            this.deviceMenuItem.Caption = StringDecoder.DecodeString("", 63509);
            this.deviceMenuItem.Id = 127;
            this.deviceMenuItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource201;
            this.deviceMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.scanDevicesItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.addDeviceItem)});
            this.deviceMenuItem.Name = StringDecoder.DecodeString("", 58505);
            // 
            // scanDevicesItem
            // 
            this.scanDevicesItem.Caption = StringDecoder.DecodeString("", 58288);
            this.scanDevicesItem.Id = 129;
            this.scanDevicesItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource202;
            this.scanDevicesItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U));
            this.scanDevicesItem.Name = StringDecoder.DecodeString("", 61059);
            this.scanDevicesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnUploadSchemaItemClick);
            // 
            // addDeviceItem
            // 
            this.addDeviceItem.Caption = StringDecoder.DecodeString("", 58769);
            this.addDeviceItem.Id = 128;
            this.addDeviceItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource203;
            this.addDeviceItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W));
            this.addDeviceItem.Name = StringDecoder.DecodeString("", 63405);
            this.addDeviceItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnUploadToWebItemClick);
            // 
            // newFileItem
            // 
            this.newFileItem.Caption = StringDecoder.DecodeString("", 57987);
            this.newFileItem.Id = 120;
            this.newFileItem.Name = StringDecoder.DecodeString("", 61206);
            this.newFileItem.Tag = 2;
            this.newFileItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.newFileItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSaveSchemeClick);
            // 
            // renameDesktopItem
            // 
            this.renameDesktopItem.Caption = StringDecoder.DecodeString("", 59075);
            this.renameDesktopItem.Id = 14;
            this.renameDesktopItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource019;
            this.renameDesktopItem.Name = StringDecoder.DecodeString("", 61472);
            this.renameDesktopItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDeleteSchemeClick);
            // 
            // dataMenuItem
            // 
            this.dataMenuItem.Caption = StringDecoder.DecodeString("", 63645);
            this.dataMenuItem.Id = 137;
            this.dataMenuItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource019;
            this.dataMenuItem.Name = StringDecoder.DecodeString("", 58927);
            this.dataMenuItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // helpContentsItem
            // 
            this.helpContentsItem.Caption = StringDecoder.DecodeString("", 59456);
            this.helpContentsItem.Id = 132;
            this.helpContentsItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource192;
            this.helpContentsItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Home));
            this.helpContentsItem.Name = StringDecoder.DecodeString("", 62233);
            this.helpContentsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSyncItemClick);
            // 
            // duplicateDesktopItem
            // 
            this.duplicateDesktopItem.Caption = StringDecoder.DecodeString("", 59843);
            this.duplicateDesktopItem.Id = 15;
            this.duplicateDesktopItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource030;
            this.duplicateDesktopItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.X));
            this.duplicateDesktopItem.Name = StringDecoder.DecodeString("", 62732);
            this.duplicateDesktopItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExitItemClick);
            // 
            // desktopsMenuItem
            // 
            this.desktopsMenuItem.Caption = StringDecoder.DecodeString("", 61220);
            this.desktopsMenuItem.Id = 2;
            this.desktopsMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.updatesMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.extraLanguagesMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.accountMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.profileMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.snapToGridItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.fullScreenItem)});
            this.desktopsMenuItem.Name = StringDecoder.DecodeString("", 57944);
            this.desktopsMenuItem.Popup += new System.EventHandler(this.UpdateBarItemStates);
            // 
            // updatesMenuItem
            // 
            this.updatesMenuItem.Caption = StringDecoder.DecodeString("", 59580);
            this.updatesMenuItem.Id = 43;
            this.updatesMenuItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource021;
            this.updatesMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.autoSaveItem2),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.desktopLookupItem, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(this.discardChangesItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.addSchemeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteSchemeItem)});
            this.updatesMenuItem.Name = StringDecoder.DecodeString("", 62871);
            // 
            // autoSaveItem2
            // 
            this.autoSaveItem2.Caption = StringDecoder.DecodeString("", 60298);
            this.autoSaveItem2.Id = 80;
            this.autoSaveItem2.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource011;
            this.autoSaveItem2.Name = StringDecoder.DecodeString("", 60975);
            this.autoSaveItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAutoSaveClick);
            // 
            // desktopLookupItem
            // 
            this.desktopLookupItem.Caption = StringDecoder.DecodeString("", 62899);
            this.desktopLookupItem.Edit = this.desktopLookupRepository;
            this.desktopLookupItem.EditWidth = 150;
            this.desktopLookupItem.Id = 79;
            this.desktopLookupItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource017;
            this.desktopLookupItem.Name = StringDecoder.DecodeString("", 61606);
            this.desktopLookupItem.EditValueChanged += new System.EventHandler(this.OnDesktopLookupValueChanged);
            // 
            // desktopLookupRepository
            // 
            this.desktopLookupRepository.AutoHeight = false;
            this.desktopLookupRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.desktopLookupRepository.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringDecoder.DecodeString("", 63423), StringDecoder.DecodeString("", 60249))});
            this.desktopLookupRepository.DisplayMember = StringDecoder.DecodeString("", 63423);
            this.desktopLookupRepository.Name = StringDecoder.DecodeString("", 62100);
            this.desktopLookupRepository.NullText = "";
            this.desktopLookupRepository.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.desktopLookupRepository.ShowFooter = false;
            this.desktopLookupRepository.ShowHeader = false;
            this.desktopLookupRepository.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.SetLayoutDropDownRows);
            // 
            // discardChangesItem
            // 
            this.discardChangesItem.Caption = StringDecoder.DecodeString("", 58952);
            this.discardChangesItem.Id = 81;
            this.discardChangesItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource083;
            this.discardChangesItem.Name = StringDecoder.DecodeString("", 58479);
            this.discardChangesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDiscardChangesClick);
            // 
            // addSchemeItem
            // 
            this.addSchemeItem.Caption = StringDecoder.DecodeString("", 57361);
            this.addSchemeItem.Id = 73;
            this.addSchemeItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource127;
            this.addSchemeItem.Name = StringDecoder.DecodeString("", 61698);
            this.addSchemeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SaveDesktopLayout);
            // 
            // deleteSchemeItem
            // 
            this.deleteSchemeItem.Caption = StringDecoder.DecodeString("", 58887);
            this.deleteSchemeItem.Id = 74;
            this.deleteSchemeItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource019;
            this.deleteSchemeItem.Name = StringDecoder.DecodeString("", 61322);
            this.deleteSchemeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleStartElementAsync);
            // 
            // extraLanguagesMenu
            // 
            this.extraLanguagesMenu.Caption = StringDecoder.DecodeString("", 59763);
            this.extraLanguagesMenu.Id = 40;
            this.extraLanguagesMenu.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource175;
            this.extraLanguagesMenu.Name = StringDecoder.DecodeString("", 62891);
            // 
            // accountMenuItem
            // 
            this.accountMenuItem.Caption = StringDecoder.DecodeString("", 60245);
            this.accountMenuItem.Id = 53;
            this.accountMenuItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource069;
            this.accountMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.autoRefreshItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.dragAndDropItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.autoHidingItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.hidingItem)});
            this.accountMenuItem.Name = StringDecoder.DecodeString("", 59227);
            // 
            // autoRefreshItem
            // 
            this.autoRefreshItem.BindableChecked = true;
            this.autoRefreshItem.Caption = StringDecoder.DecodeString("", 59852);
            this.autoRefreshItem.Checked = true;
            this.autoRefreshItem.CloseSubMenuOnClick = false;
            this.autoRefreshItem.Id = 58;
            this.autoRefreshItem.Name = StringDecoder.DecodeString("", 59774);
            this.autoRefreshItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowCaptionsClick);
            // 
            // dragAndDropItem
            // 
            this.dragAndDropItem.BindableChecked = true;
            this.dragAndDropItem.Caption = StringDecoder.DecodeString("", 63467);
            this.dragAndDropItem.Checked = true;
            this.dragAndDropItem.CloseSubMenuOnClick = false;
            this.dragAndDropItem.Id = 54;
            this.dragAndDropItem.Name = StringDecoder.DecodeString("", 63426);
            this.dragAndDropItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDragAndDropClick);
            // 
            // autoHidingItem
            // 
            this.autoHidingItem.BindableChecked = true;
            this.autoHidingItem.Caption = StringDecoder.DecodeString("", 60819);
            this.autoHidingItem.Checked = true;
            this.autoHidingItem.CloseSubMenuOnClick = false;
            this.autoHidingItem.Id = 55;
            this.autoHidingItem.Name = StringDecoder.DecodeString("", 57996);
            this.autoHidingItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAutoHidingClick);
            // 
            // hidingItem
            // 
            this.hidingItem.BindableChecked = true;
            this.hidingItem.Caption = StringDecoder.DecodeString("", 61840);
            this.hidingItem.Checked = true;
            this.hidingItem.CloseSubMenuOnClick = false;
            this.hidingItem.Id = 56;
            this.hidingItem.Name = StringDecoder.DecodeString("", 58611);
            this.hidingItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHidingClick);
            // 
            // profileMenuItem
            // 
            this.profileMenuItem.Caption = StringDecoder.DecodeString("", 57484);
            this.profileMenuItem.Id = 145;
            this.profileMenuItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource009;
            this.profileMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.showControlBarsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.dragControlBarsItem)});
            this.profileMenuItem.Name = StringDecoder.DecodeString("", 60345);
            // 
            // showControlBarsItem
            // 
            this.showControlBarsItem.Caption = StringDecoder.DecodeString("", 62656);
            this.showControlBarsItem.CloseSubMenuOnClick = false;
            this.showControlBarsItem.Id = 107;
            this.showControlBarsItem.Name = StringDecoder.DecodeString("", 57672);
            this.showControlBarsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowControlBarsClick);
            // 
            // dragControlBarsItem
            // 
            this.dragControlBarsItem.Caption = StringDecoder.DecodeString("", 63467);
            this.dragControlBarsItem.CloseSubMenuOnClick = false;
            this.dragControlBarsItem.Id = 110;
            this.dragControlBarsItem.Name = StringDecoder.DecodeString("", 60574);
            this.dragControlBarsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDragControlBarsClick);
            // 
            // snapToGridItem
            // 
            this.snapToGridItem.Caption = StringDecoder.DecodeString("", 60207);
            this.snapToGridItem.Id = 109;
            this.snapToGridItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource038;
            this.snapToGridItem.Name = StringDecoder.DecodeString("", 61796);
            this.snapToGridItem.ShortcutKeyDisplayString = StringDecoder.DecodeString("", 58010);
            this.snapToGridItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleFullScreen);
            // 
            // fullScreenItem
            // 
            this.fullScreenItem.Caption = StringDecoder.DecodeString("", 61868);
            this.fullScreenItem.CloseSubMenuOnClick = false;
            this.fullScreenItem.Id = 59;
            this.fullScreenItem.Name = StringDecoder.DecodeString("", 60343);
            this.fullScreenItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowStatusBarClick);
            // 
            // toolsMenuItem
            // 
            this.toolsMenuItem.Caption = StringDecoder.DecodeString("", 61529);
            this.toolsMenuItem.Id = 6;
            this.toolsMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.importSchemeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.changeLanguageItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.closeDesktopItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.printItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.previewItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.zoomInItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.logoutItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.configureDeviceItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showConstructorItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.administrativeItem)});
            this.toolsMenuItem.Name = StringDecoder.DecodeString("", 59211);
            // 
            // importSchemeItem
            // 
            this.importSchemeItem.Caption = StringDecoder.DecodeString("", 61830);
            this.importSchemeItem.Id = 18;
            this.importSchemeItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource068;
            this.importSchemeItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.importSchemeItem.Name = StringDecoder.DecodeString("", 58788);
            this.importSchemeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCreateElementOneClick);
            // 
            // changeLanguageItem
            // 
            this.changeLanguageItem.Caption = StringDecoder.DecodeString("", 61784);
            this.changeLanguageItem.Id = 41;
            this.changeLanguageItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource022;
            this.changeLanguageItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D));
            this.changeLanguageItem.Name = StringDecoder.DecodeString("", 59910);
            this.changeLanguageItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCreateElementTwoClick);
            // 
            // closeDesktopItem
            // 
            this.closeDesktopItem.Caption = StringDecoder.DecodeString("", 59454);
            this.closeDesktopItem.Id = 50;
            this.closeDesktopItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource041;
            this.closeDesktopItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G));
            this.closeDesktopItem.Name = StringDecoder.DecodeString("", 60197);
            this.closeDesktopItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCreateElementThreeClick);
            // 
            // printItem
            // 
            this.printItem.Caption = StringDecoder.DecodeString("", 60461);
            this.printItem.Id = 84;
            this.printItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource026;
            this.printItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R));
            this.printItem.Name = StringDecoder.DecodeString("", 62966);
            this.printItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCreateElementFourClick);
            // 
            // previewItem
            // 
            this.previewItem.Caption = StringDecoder.DecodeString("", 58330);
            this.previewItem.Id = 85;
            this.previewItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource049;
            this.previewItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I));
            this.previewItem.Name = StringDecoder.DecodeString("", 59655);
            this.previewItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCreateElementFiveClick);
            // 
            // zoomInItem
            // 
            this.zoomInItem.Caption = StringDecoder.DecodeString("", 60940);
            this.zoomInItem.Id = 86;
            this.zoomInItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource197;
            this.zoomInItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T));
            this.zoomInItem.Name = StringDecoder.DecodeString("", 59462);
            this.zoomInItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCreateElementSixClick);
            // 
            // logoutItem
            // 
            this.logoutItem.Caption = StringDecoder.DecodeString("", 59668);
            this.logoutItem.Id = 68;
            this.logoutItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource063;
            this.logoutItem.Name = StringDecoder.DecodeString("", 62752);
            this.logoutItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleNetworkSettingClick);
            // 
            // configureDeviceItem
            // 
            this.configureDeviceItem.Caption = StringDecoder.DecodeString("", 62442);
            this.configureDeviceItem.Id = 130;
            this.configureDeviceItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource174;
            this.configureDeviceItem.Name = StringDecoder.DecodeString("", 60172);
            this.configureDeviceItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShellSettings_ItemClick);
            // 
            // showConstructorItem
            // 
            this.showConstructorItem.Caption = StringDecoder.DecodeString("", 58879);
            this.showConstructorItem.Id = 37;
            this.showConstructorItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource014;
            this.showConstructorItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F12));
            this.showConstructorItem.Name = StringDecoder.DecodeString("", 58072);
            this.showConstructorItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnToggleConnectionClick);
            // 
            // administrativeItem
            // 
            this.administrativeItem.Caption = StringDecoder.DecodeString("", 58959);
            this.administrativeItem.Id = 78;
            this.administrativeItem.ImageOptions.ImageIndex = 13;
            this.administrativeItem.Name = StringDecoder.DecodeString("", 62754);
            this.administrativeItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.administrativeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSecureElementClick);
            // 
            // classicPanelsMenu
            // 
            this.classicPanelsMenu.Caption = StringDecoder.DecodeString("", 58392);
            this.classicPanelsMenu.Id = 17;
            this.classicPanelsMenu.Name = StringDecoder.DecodeString("", 59735);
            // 
            // viewMenuItem
            // 
            this.viewMenuItem.Caption = StringDecoder.DecodeString("", 60471);
            this.viewMenuItem.Id = 7;
            this.viewMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.connectItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.cascadeWindowsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.openFileItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportSchemeItem)});
            this.viewMenuItem.Name = StringDecoder.DecodeString("", 59596);
            // 
            // connectItem
            // 
            this.connectItem.Caption = StringDecoder.DecodeString("", 58604);
            this.connectItem.Id = 124;
            this.connectItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource204;
            this.connectItem.Name = StringDecoder.DecodeString("", 58112);
            this.connectItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnOpenHelpItemClick);
            // 
            // cascadeWindowsItem
            // 
            this.cascadeWindowsItem.Caption = StringDecoder.DecodeString("", 63218);
            this.cascadeWindowsItem.Id = 66;
            this.cascadeWindowsItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource081;
            this.cascadeWindowsItem.Name = StringDecoder.DecodeString("", 60595);
            this.cascadeWindowsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowRemoteSupport);
            // 
            // openFileItem
            // 
            this.openFileItem.Caption = StringDecoder.DecodeString("", 58145);
            this.openFileItem.Id = 118;
            this.openFileItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource010;
            this.openFileItem.Name = StringDecoder.DecodeString("", 61238);
            this.openFileItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnToggleItemClick);
            // 
            // exportSchemeItem
            // 
            this.exportSchemeItem.Caption = StringDecoder.DecodeString("", 61262);
            this.exportSchemeItem.Id = 24;
            this.exportSchemeItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource001;
            this.exportSchemeItem.Name = StringDecoder.DecodeString("", 57599);
            this.exportSchemeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowAbout);
            // 
            // sizeInfoItem
            // 
            this.sizeInfoItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.sizeInfoItem.Caption = StringDecoder.DecodeString("", 57741);
            this.sizeInfoItem.Id = 65;
            this.sizeInfoItem.Name = StringDecoder.DecodeString("", 58059);
            this.sizeInfoItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // checkUpdatesItem
            // 
            this.checkUpdatesItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.checkUpdatesItem.Caption = StringDecoder.DecodeString("", 63085);
            this.checkUpdatesItem.Hint = StringDecoder.DecodeString("", 58955);
            this.checkUpdatesItem.Id = 62;
            this.checkUpdatesItem.ImageOptions.Image = AutoGRAPHShell.UI.Properties.Resources.BitmapResource004;
            this.checkUpdatesItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F12));
            this.checkUpdatesItem.Name = StringDecoder.DecodeString("", 57635);
            this.checkUpdatesItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.checkUpdatesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleNoOpClick);
            // 
            // languageMenu
            // 
            this.languageMenu.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.languageMenu.Id = 26;
            this.languageMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.rightToLeftItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.translateItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.translatorItem)});
            this.languageMenu.Name = StringDecoder.DecodeString("", 62593);
            this.languageMenu.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // rightToLeftItem
            // 
            this.rightToLeftItem.Caption = StringDecoder.DecodeString("", 59478);
            this.rightToLeftItem.Id = 98;
            this.rightToLeftItem.Name = StringDecoder.DecodeString("", 63302);
            this.rightToLeftItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.rightToLeftItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnToggleRightToLeftClick);
            // 
            // translateItem
            // 
            this.translateItem.Caption = StringDecoder.DecodeString("", 62351);
            this.translateItem.Id = 38;
            this.translateItem.Name = StringDecoder.DecodeString("", 61439);
            this.translateItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.translateItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnTranslateClick);
            // 
            // translatorItem
            // 
            this.translatorItem.Caption = StringDecoder.DecodeString("", 58554);
            this.translatorItem.Id = 29;
            this.translatorItem.Name = StringDecoder.DecodeString("", 62243);
            this.translatorItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.translatorItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddLanguageClick);
            // 
            // statusBar
            // 
            this.statusBar.BarName = StringDecoder.DecodeString("", 62642);
            this.statusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.statusBar.DockCol = 0;
            this.statusBar.DockRow = 0;
            this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.statusCaptionItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.progressEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.onlineProgressItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.statusTextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.clickItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.eventLogCheckItem)});
            this.statusBar.OptionsBar.AllowQuickCustomization = false;
            this.statusBar.OptionsBar.DisableCustomization = true;
            this.statusBar.OptionsBar.DrawDragBorder = false;
            this.statusBar.OptionsBar.UseWholeRow = true;
            this.statusBar.Text = StringDecoder.DecodeString("", 62642);
            this.statusBar.Visible = false;
            // 
            // statusCaptionItem
            // 
            this.statusCaptionItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.statusCaptionItem.Id = 0;
            this.statusCaptionItem.Name = StringDecoder.DecodeString("", 58555);
            this.statusCaptionItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CopyCaptionToClipboard);
            // 
            // progressEditItem
            // 
            this.progressEditItem.Edit = this.progressBarRepository;
            this.progressEditItem.EditWidth = 100;
            this.progressEditItem.Id = 49;
            this.progressEditItem.Name = StringDecoder.DecodeString("", 59583);
            this.progressEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // progressBarRepository
            // 
            this.progressBarRepository.Name = StringDecoder.DecodeString("", 60250);
            // 
            // onlineProgressItem
            // 
            this.onlineProgressItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.onlineProgressItem.Caption = StringDecoder.DecodeString("", 63741);
            this.onlineProgressItem.Edit = this.loadProgressRepository;
            this.onlineProgressItem.EditWidth = 100;
            this.onlineProgressItem.Id = 146;
            this.onlineProgressItem.Name = StringDecoder.DecodeString("", 62877);
            this.onlineProgressItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.onlineProgressItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // loadProgressRepository
            // 
            this.loadProgressRepository.Name = StringDecoder.DecodeString("", 61675);
            this.loadProgressRepository.PercentView = false;
            this.loadProgressRepository.ShowTitle = true;
            this.loadProgressRepository.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnCustomDisplayText);
            // 
            // statusTextItem
            // 
            this.statusTextItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.statusTextItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.statusTextItem.Id = 51;
            this.statusTextItem.Name = StringDecoder.DecodeString("", 60215);
            // 
            // clickItem
            // 
            this.clickItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.clickItem.Caption = StringDecoder.DecodeString("", 57951);
            this.clickItem.Id = 123;
            this.clickItem.ImageOptions.ImageIndex = 3;
            this.clickItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject(StringDecoder.DecodeString("", 61280))));
            this.clickItem.Name = StringDecoder.DecodeString("", 61118);
            this.clickItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.clickItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RaiseItemClick);
            // 
            // eventLogCheckItem
            // 
            this.eventLogCheckItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.eventLogCheckItem.Caption = StringDecoder.DecodeString("", 59056);
            this.eventLogCheckItem.Id = 72;
            this.eventLogCheckItem.ImageOptions.Image = AutoGRAPHShell.UI.Properties.Resources.BitmapResource035;
            this.eventLogCheckItem.Name = StringDecoder.DecodeString("", 60862);
            this.eventLogCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleEventLog);
            // 
            // controlBar
            // 
            this.controlBar.BarName = StringDecoder.DecodeString("", 60121);
            this.controlBar.CanDockStyle = ((DevExpress.XtraBars.BarCanDockStyle)((((DevExpress.XtraBars.BarCanDockStyle.Left | DevExpress.XtraBars.BarCanDockStyle.Top)
            | DevExpress.XtraBars.BarCanDockStyle.Right)
            | DevExpress.XtraBars.BarCanDockStyle.Bottom)));
            this.controlBar.DockCol = 0;
            this.controlBar.DockRow = 1;
            this.controlBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.controlBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.zoomOutItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.panLeftItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.panRightItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showStatusBarItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.exitItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.resetViewItem)});
            this.controlBar.OptionsBar.AllowQuickCustomization = false;
            this.controlBar.OptionsBar.DrawDragBorder = false;
            this.controlBar.Text = StringDecoder.DecodeString("", 60121);
            this.controlBar.Visible = false;
            // 
            // zoomOutItem
            // 
            this.zoomOutItem.Hint = StringDecoder.DecodeString("", 62358);
            this.zoomOutItem.Id = 93;
            this.zoomOutItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource068;
            this.zoomOutItem.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.zoomOutItem.Name = StringDecoder.DecodeString("", 59606);
            this.zoomOutItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCreateElementOneClick);
            // 
            // panLeftItem
            // 
            this.panLeftItem.Hint = StringDecoder.DecodeString("", 61156);
            this.panLeftItem.Id = 94;
            this.panLeftItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource023;
            this.panLeftItem.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.panLeftItem.Name = StringDecoder.DecodeString("", 60201);
            this.panLeftItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCreateElementTwoClick);
            // 
            // panRightItem
            // 
            this.panRightItem.Hint = StringDecoder.DecodeString("", 59927);
            this.panRightItem.Id = 95;
            this.panRightItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource040;
            this.panRightItem.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.panRightItem.Name = StringDecoder.DecodeString("", 61613);
            this.panRightItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCreateElementThreeClick);
            // 
            // showStatusBarItem
            // 
            this.showStatusBarItem.Hint = StringDecoder.DecodeString("", 60207);
            this.showStatusBarItem.Id = 108;
            this.showStatusBarItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource037;
            this.showStatusBarItem.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.showStatusBarItem.Name = StringDecoder.DecodeString("", 58014);
            this.showStatusBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleFullScreen);
            // 
            // exitItem
            // 
            this.exitItem.Hint = StringDecoder.DecodeString("", 63218);
            this.exitItem.Id = 115;
            this.exitItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource195;
            this.exitItem.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.exitItem.Name = StringDecoder.DecodeString("", 62266);
            this.exitItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowRemoteSupport);
            // 
            // resetViewItem
            // 
            this.resetViewItem.Hint = StringDecoder.DecodeString("", 60167);
            this.resetViewItem.Id = 96;
            this.resetViewItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource002;
            this.resetViewItem.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.resetViewItem.Name = StringDecoder.DecodeString("", 58304);
            this.resetViewItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowAbout);
            // 
            // rightDockControl
            // 
            this.rightDockControl.CausesValidation = false;
            this.rightDockControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.rightDockControl.Location = new System.Drawing.Point(0, 0);
            this.rightDockControl.Manager = this.barManager;
            this.rightDockControl.Size = new System.Drawing.Size(756, 71);
            // 
            // leftDockControl
            // 
            this.leftDockControl.CausesValidation = false;
            this.leftDockControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.leftDockControl.Location = new System.Drawing.Point(0, 414);
            this.leftDockControl.Manager = this.barManager;
            this.leftDockControl.Size = new System.Drawing.Size(756, 27);
            // 
            // topDockControl
            // 
            this.topDockControl.CausesValidation = false;
            this.topDockControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.topDockControl.Location = new System.Drawing.Point(0, 71);
            this.topDockControl.Manager = this.barManager;
            this.topDockControl.Size = new System.Drawing.Size(0, 343);
            // 
            // bottomDockControl
            // 
            this.bottomDockControl.CausesValidation = false;
            this.bottomDockControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.bottomDockControl.Location = new System.Drawing.Point(756, 71);
            this.bottomDockControl.Manager = this.barManager;
            this.bottomDockControl.Size = new System.Drawing.Size(0, 343);
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(StringDecoder.DecodeString("", 61370))));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 62940), StringDecoder.DecodeString("", 58031), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 58031)), 0);
            this.imageCollection.Images.SetKeyName(0, StringDecoder.DecodeString("", 62940));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 59298), StringDecoder.DecodeString("", 60691), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 60691)), 1);
            this.imageCollection.Images.SetKeyName(1, StringDecoder.DecodeString("", 59298));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 58199), StringDecoder.DecodeString("", 59465), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 59465)), 2);
            this.imageCollection.Images.SetKeyName(2, StringDecoder.DecodeString("", 58199));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 61722), StringDecoder.DecodeString("", 63627), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 63627)), 3);
            this.imageCollection.Images.SetKeyName(3, StringDecoder.DecodeString("", 61722));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 60858), StringDecoder.DecodeString("", 63014), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 63014)), 4);
            this.imageCollection.Images.SetKeyName(4, StringDecoder.DecodeString("", 60858));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 60484), StringDecoder.DecodeString("", 59401), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 59401)), 5);
            this.imageCollection.Images.SetKeyName(5, StringDecoder.DecodeString("", 60484));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 59076), StringDecoder.DecodeString("", 58809), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 58809)), 6);
            this.imageCollection.Images.SetKeyName(6, StringDecoder.DecodeString("", 59076));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 62961), StringDecoder.DecodeString("", 59032), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 59032)), 7);
            this.imageCollection.Images.SetKeyName(7, StringDecoder.DecodeString("", 62961));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 61312), StringDecoder.DecodeString("", 58826), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 58826)), 8);
            this.imageCollection.Images.SetKeyName(8, StringDecoder.DecodeString("", 61312));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 61719), StringDecoder.DecodeString("", 63677), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 63677)), 9);
            this.imageCollection.Images.SetKeyName(9, StringDecoder.DecodeString("", 61719));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 60968), StringDecoder.DecodeString("", 57655), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 57655)), 10);
            this.imageCollection.Images.SetKeyName(10, StringDecoder.DecodeString("", 60968));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 61860), StringDecoder.DecodeString("", 57636), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 57636)), 11);
            this.imageCollection.Images.SetKeyName(11, StringDecoder.DecodeString("", 61860));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 62142), StringDecoder.DecodeString("", 58201), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 58201)), 12);
            this.imageCollection.Images.SetKeyName(12, StringDecoder.DecodeString("", 62142));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 59568), StringDecoder.DecodeString("", 59751), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 59751)), 13);
            this.imageCollection.Images.SetKeyName(13, StringDecoder.DecodeString("", 59568));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 60333), StringDecoder.DecodeString("", 60999), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 60999)), 14);
            this.imageCollection.Images.SetKeyName(14, StringDecoder.DecodeString("", 60333));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 59481), StringDecoder.DecodeString("", 61175), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 61175)), 15);
            this.imageCollection.Images.SetKeyName(15, StringDecoder.DecodeString("", 59481));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 62066), StringDecoder.DecodeString("", 63072), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 63072)), 16);
            this.imageCollection.Images.SetKeyName(16, StringDecoder.DecodeString("", 62066));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 62363), StringDecoder.DecodeString("", 62746), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 62746)), 17);
            this.imageCollection.Images.SetKeyName(17, StringDecoder.DecodeString("", 62363));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 58269), StringDecoder.DecodeString("", 61264), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 61264)), 18);
            this.imageCollection.Images.SetKeyName(18, StringDecoder.DecodeString("", 58269));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 57790), StringDecoder.DecodeString("", 62959), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 62959)), 19);
            this.imageCollection.Images.SetKeyName(19, StringDecoder.DecodeString("", 57790));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 61648), StringDecoder.DecodeString("", 57989), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 57989)), 20);
            this.imageCollection.Images.SetKeyName(20, StringDecoder.DecodeString("", 61648));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 59521), StringDecoder.DecodeString("", 58049), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 58049)), 21);
            this.imageCollection.Images.SetKeyName(21, StringDecoder.DecodeString("", 59521));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 62300), StringDecoder.DecodeString("", 62147), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 62147)), 22);
            this.imageCollection.Images.SetKeyName(22, StringDecoder.DecodeString("", 62300));
            this.imageCollection.Images.SetKeyName(23, StringDecoder.DecodeString("", 62154));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 60321), StringDecoder.DecodeString("", 57526), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 57526)), 24);
            this.imageCollection.Images.SetKeyName(24, StringDecoder.DecodeString("", 60321));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 61648), StringDecoder.DecodeString("", 57989), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 57989)), 25);
            this.imageCollection.Images.SetKeyName(25, StringDecoder.DecodeString("", 61648));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 62583), StringDecoder.DecodeString("", 57567), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 57567)), 26);
            this.imageCollection.Images.SetKeyName(26, StringDecoder.DecodeString("", 62583));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 58997), StringDecoder.DecodeString("", 59090), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 59090)), 27);
            this.imageCollection.Images.SetKeyName(27, StringDecoder.DecodeString("", 58997));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 58912), StringDecoder.DecodeString("", 59189), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 59189)), 28);
            this.imageCollection.Images.SetKeyName(28, StringDecoder.DecodeString("", 58912));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 60333), StringDecoder.DecodeString("", 60999), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 60999)), 29);
            this.imageCollection.Images.SetKeyName(29, StringDecoder.DecodeString("", 60333));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 58934), StringDecoder.DecodeString("", 62603), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 62603)), 30);
            this.imageCollection.Images.SetKeyName(30, StringDecoder.DecodeString("", 58934));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 59961), StringDecoder.DecodeString("", 61781), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 61781)), 31);
            this.imageCollection.Images.SetKeyName(31, StringDecoder.DecodeString("", 59961));
            this.imageCollection.InsertGalleryImage(StringDecoder.DecodeString("", 59097), StringDecoder.DecodeString("", 58079), DevExpress.Images.ImageResourceCache.Default.GetImage(StringDecoder.DecodeString("", 58079)), 32);
            this.imageCollection.Images.SetKeyName(32, StringDecoder.DecodeString("", 59097));
            // 
            // autoSaveItem
            // 
            this.autoSaveItem.Id = 71;
            this.autoSaveItem.Name = StringDecoder.DecodeString("", 63218);
            // 
            // nameEditRepository
            // 
            this.nameEditRepository.AutoHeight = false;
            this.nameEditRepository.Name = StringDecoder.DecodeString("", 61650);
            // 
            // valueEditRepository
            // 
            this.valueEditRepository.AutoHeight = false;
            this.valueEditRepository.Name = StringDecoder.DecodeString("", 62757);
            // 
            // alertControl
            // 
            this.alertControl.AllowHotTrack = false;
            this.alertControl.AutoHeight = true;
            this.alertControl.ShowCloseButton = false;
            this.alertControl.ShowPinButton = false;
            // 
            // alertControl2
            // 
            this.alertControl2.AllowHotTrack = false;
            this.alertControl2.AutoFormDelay = 99999999;
            this.alertControl2.FormDisplaySpeed = DevExpress.XtraBars.Alerter.AlertFormDisplaySpeed.Slow;
            this.alertControl2.FormLoad += new DevExpress.XtraBars.Alerter.AlertFormLoadEventHandler(this.OnAlertFormLoad);
            this.alertControl2.GetDesiredAlertFormWidth += new DevExpress.XtraBars.Alerter.GetDesiredFormWidthEventHandler(this.SetNotificationAlertWidth);
            // 
            // toolTipController
            // 
            this.toolTipController.Rounded = true;
            this.toolTipController.ShowBeak = true;
            // 
            // updateAlert
            // 
            this.updateAlert.AllowHotTrack = false;
            this.updateAlert.AutoFormDelay = 99999999;
            this.updateAlert.FormDisplaySpeed = DevExpress.XtraBars.Alerter.AlertFormDisplaySpeed.Slow;
            this.updateAlert.FormLoad += new DevExpress.XtraBars.Alerter.AlertFormLoadEventHandler(this.OnUpdateAlertFormLoad);
            this.updateAlert.GetDesiredAlertFormWidth += new DevExpress.XtraBars.Alerter.GetDesiredFormWidthEventHandler(this.OnAlertFormWidth);
            // 
            // statusRefreshTimer
            // 
            this.statusRefreshTimer.Interval = 300000;
            this.statusRefreshTimer.Tick += new System.EventHandler(this.OnSchemeCheckRequested);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 441);
            this.Controls.Add(this.topDockControl);
            this.Controls.Add(this.bottomDockControl);
            this.Controls.Add(this.leftDockControl);
            this.Controls.Add(this.rightDockControl);
            this.MinimumSize = new System.Drawing.Size(640, 479);
            this.Name = StringDecoder.DecodeString("", 59446);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.InitializeMainForm);
            this.Shown += new System.EventHandler(this.OnStartupAsync);
            this.RightToLeftChanged += new System.EventHandler(this.RefreshDockPanels);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleFullScreenKey);
            this.Resize += new System.EventHandler(this.HandleNoOpEvent);
            this.Controls.SetChildIndex(this.rightDockControl, 0);
            this.Controls.SetChildIndex(this.leftDockControl, 0);
            this.Controls.SetChildIndex(this.bottomDockControl, 0);
            this.Controls.SetChildIndex(this.topDockControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nativeMdiView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.desktopLookupRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loadProgressRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEditRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueEditRepository)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
