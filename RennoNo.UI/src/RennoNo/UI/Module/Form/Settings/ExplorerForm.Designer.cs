namespace RennoNo.UI.Module.Form.Settings
{
    partial class ExplorerForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExplorerForm));
            this.breadCrumb = new DevExpress.XtraEditors.BreadCrumbEdit();
            this.stateImages = new DevExpress.Utils.ImageCollection(this.components);
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.viewDropDownButton = new DevExpress.XtraEditors.DropDownButton();
            this.viewMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.fileMenu = new DevExpress.XtraBars.BarSubItem();
            this.editMenu = new DevExpress.XtraBars.BarSubItem();
            this.backItem = new DevExpress.XtraBars.BarButtonItem();
            this.authenticatedMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.viewSubMenu = new DevExpress.XtraBars.BarSubItem();
            this.forAllSelectItem = new DevExpress.XtraBars.BarButtonItem();
            this.propertiesItem = new DevExpress.XtraBars.BarButtonItem();
            this.toolsMenu = new DevExpress.XtraBars.BarSubItem();
            this.sortMenu = new DevExpress.XtraBars.BarSubItem();
            this.forAllMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.authenticatedItem = new DevExpress.XtraBars.BarButtonItem();
            this.groupMenu = new DevExpress.XtraBars.BarSubItem();
            this.forAllRadioItem = new DevExpress.XtraBars.BarButtonItem();
            this.newItem = new DevExpress.XtraBars.BarButtonItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.topDock = new DevExpress.XtraBars.BarDockControl();
            this.bottomDock = new DevExpress.XtraBars.BarDockControl();
            this.leftDock = new DevExpress.XtraBars.BarDockControl();
            this.rightDock = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.addServerItem = new RennoNo.UI.Controls.CustomBarButtonItem();
            this.refreshDevicesItem = new RennoNo.UI.Controls.CustomBarButtonItem();
            this.largeIconsItem = new RennoNo.UI.Controls.CustomBarButtonItem();
            this.detailsItem = new RennoNo.UI.Controls.CustomBarButtonItem();
            this.listItem = new RennoNo.UI.Controls.CustomBarButtonItem();
            this.newFolderItem = new RennoNo.UI.Controls.CustomBarButtonItem();
            this.showHiddenItem = new RennoNo.UI.Controls.CustomBarCheckItem();
            this.settingsItem = new RennoNo.UI.Controls.CustomBarButtonItem();
            this.exitItem = new RennoNo.UI.Controls.CustomBarButtonItem();
            this.loadButton = new DevExpress.XtraEditors.SimpleButton();
            this.editButton = new DevExpress.XtraEditors.SimpleButton();
            this.progressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.styleLookUp = new DevExpress.XtraEditors.LookUpEdit();
            this.forwardButton = new DevExpress.XtraEditors.SimpleButton();
            this.svgToolbarImages = new DevExpress.Utils.SvgImageCollection(this.components);
            this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.moveForwardButton = new DevExpress.XtraEditors.SimpleButton();
            this.backButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new CustomGridView();
            this.countColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lastSeenColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.fileCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dateEditRepository = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.countColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.statusComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.directoryColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ownerColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.explorerView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.dateColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.modifiedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.itemColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.smallImages = new DevExpress.Utils.ImageCollection(this.components);
            this.extraSmallImages = new DevExpress.Utils.ImageCollection(this.components);
            this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.gridLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.progressLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.toolbarLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.statusLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.treeLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.pathLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.searchLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.loadingLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.retryLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.stopLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.leftSpacerItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.rightSpacerItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.dropDownLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.largeImages = new DevExpress.Utils.ImageCollection(this.components);
            this.contextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.svgImages = new DevExpress.Utils.SvgImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.breadCrumb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgToolbarImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRepository.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.explorerView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extraSmallImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loadingLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.retryLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftSpacerItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightSpacerItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropDownLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImages)).BeginInit();
            this.SuspendLayout();
            // 
            // breadCrumb
            // 
            this.breadCrumb.Location = new System.Drawing.Point(84, 0);
            this.breadCrumb.Name = "breadCrumbEdit";
            this.breadCrumb.Properties.ImageIndex = 0;
            this.breadCrumb.Properties.Images = this.stateImages;
            this.breadCrumb.Properties.PathChanged += new DevExpress.XtraEditors.BreadCrumbPathChangedEventHandler(this.OnBreadCrumbPathChanged);
            this.breadCrumb.Properties.PropertiesChanged += new System.EventHandler(this.ForceBreadCrumbMode);
            this.breadCrumb.Size = new System.Drawing.Size(294, 22);
            this.breadCrumb.StyleController = this.layoutControl;
            this.breadCrumb.TabIndex = 5;
            this.breadCrumb.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.DrawItemImages);
            // 
            // stateImages
            // 
            this.stateImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("bceImages.ImageStream")));
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.viewDropDownButton);
            this.layoutControl.Controls.Add(this.loadButton);
            this.layoutControl.Controls.Add(this.editButton);
            this.layoutControl.Controls.Add(this.progressBar);
            this.layoutControl.Controls.Add(this.styleLookUp);
            this.layoutControl.Controls.Add(this.forwardButton);
            this.layoutControl.Controls.Add(this.refreshButton);
            this.layoutControl.Controls.Add(this.moveForwardButton);
            this.layoutControl.Controls.Add(this.breadCrumb);
            this.layoutControl.Controls.Add(this.backButton);
            this.layoutControl.Controls.Add(this.gridControl);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl1";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(828, 220, 803, 600);
            this.layoutControl.Root = this.rootGroup;
            this.layoutControl.Size = new System.Drawing.Size(508, 281);
            this.layoutControl.TabIndex = 11;
            this.layoutControl.Text = "Root";
            // 
            // viewDropDownButton
            // 
            this.viewDropDownButton.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
            this.viewDropDownButton.DropDownControl = this.viewMenu;
            this.viewDropDownButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnExportImport.ImageOptions.Image")));
            this.viewDropDownButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.viewDropDownButton.Location = new System.Drawing.Point(390, 253);
            this.viewDropDownButton.MenuManager = this.barManager;
            this.viewDropDownButton.Name = "btnExportImport";
            this.viewDropDownButton.Size = new System.Drawing.Size(116, 22);
            this.viewDropDownButton.StyleController = this.layoutControl;
            this.viewDropDownButton.TabIndex = 11;
            this.viewDropDownButton.Text = "Tạo dữ liệu";
            // 
            // viewMenu
            // 
            this.viewMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.fileMenu, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.toolsMenu)});
            this.viewMenu.Manager = this.barManager;
            this.viewMenu.Name = "bpmOperations";
            // 
            // fileMenu
            // 
            this.fileMenu.Caption = "Đồng bộ thiết bị lên máy chủ";
            this.fileMenu.Id = 25;
            this.fileMenu.ImageOptions.ImageIndex = 0;
            this.fileMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.editMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewSubMenu)});
            this.fileMenu.Name = "bbDeviceToServer";
            // 
            // editMenu
            // 
            this.editMenu.Caption = "Chọn trong danh sách..";
            this.editMenu.Id = 27;
            this.editMenu.ImageOptions.ImageIndex = 1;
            this.editMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.backItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.authenticatedMenuItem)});
            this.editMenu.Name = "bbibDeviceToServer";
            // 
            // backItem
            // 
            this.backItem.Id = 16;
            this.backItem.ImageOptions.ImageIndex = 1;
            this.backItem.Name = "bbibDeviceToServerSelected";
            this.backItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnActivateAllItemsClick);
            // 
            // authenticatedMenuItem
            // 
            this.authenticatedMenuItem.Id = 23;
            this.authenticatedMenuItem.ImageOptions.ImageIndex = 1;
            this.authenticatedMenuItem.Name = "bbibDeviceToServerAll";
            this.authenticatedMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnActivateFilteredItemsClick);
            // 
            // viewSubMenu
            // 
            this.viewSubMenu.Caption = "Đồng bộ máy chủ xuống thiết bị";
            this.viewSubMenu.Id = 28;
            this.viewSubMenu.ImageOptions.ImageIndex = 2;
            this.viewSubMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.forAllSelectItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.propertiesItem)});
            this.viewSubMenu.Name = "bbServerToDevice";
            // 
            // forAllSelectItem
            // 
            this.forAllSelectItem.Id = 18;
            this.forAllSelectItem.ImageOptions.ImageIndex = 2;
            this.forAllSelectItem.Name = "bbibServerToDevice";
            this.forAllSelectItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDeactivateAllItemsClick);
            // 
            // propertiesItem
            // 
            this.propertiesItem.Id = 24;
            this.propertiesItem.ImageOptions.ImageIndex = 2;
            this.propertiesItem.Name = "bbibServerToDeviceAll";
            this.propertiesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDeactivateFilteredItemsClick);
            // 
            // toolsMenu
            // 
            this.toolsMenu.Caption = "Chọn định dạng xuất/nhập";
            this.toolsMenu.Id = 26;
            this.toolsMenu.ImageOptions.ImageIndex = 3;
            this.toolsMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.sortMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.groupMenu)});
            this.toolsMenu.Name = "bbSelectImportExportFormat";
            // 
            // sortMenu
            // 
            this.sortMenu.Caption = "Chọn trong danh sách..";
            this.sortMenu.Id = 29;
            this.sortMenu.ImageOptions.ImageIndex = 4;
            this.sortMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.forAllMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.authenticatedItem)});
            this.sortMenu.Name = "bbibSelectImport";
            // 
            // forAllMenuItem
            // 
            this.forAllMenuItem.Id = 17;
            this.forAllMenuItem.ImageOptions.ImageIndex = 4;
            this.forAllMenuItem.Name = "bbibSelectImportFormatINI";
            this.forAllMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnActivateAllFilesClick);
            // 
            // authenticatedItem
            // 
            this.authenticatedItem.Id = 22;
            this.authenticatedItem.ImageOptions.ImageIndex = 4;
            this.authenticatedItem.Name = "bbibSelectImportFormatCSV";
            this.authenticatedItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnActivateFilteredFilesClick);
            // 
            // groupMenu
            // 
            this.groupMenu.Caption = "Đồng bộ máy chủ xuống thiết bị";
            this.groupMenu.Id = 30;
            this.groupMenu.ImageOptions.ImageIndex = 5;
            this.groupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.forAllRadioItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.newItem)});
            this.groupMenu.Name = "bbibSelectExport";
            // 
            // forAllRadioItem
            // 
            this.forAllRadioItem.Id = 19;
            this.forAllRadioItem.ImageOptions.ImageIndex = 5;
            this.forAllRadioItem.Name = "bbibSelectExportFormatINI";
            this.forAllRadioItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDeactivateAllFilesClick);
            // 
            // newItem
            // 
            this.newItem.Id = 21;
            this.newItem.ImageOptions.ImageIndex = 5;
            this.newItem.Name = "bbibSelectExportFormatCSV";
            this.newItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDeactivateFilteredFilesClick);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.topDock);
            this.barManager.DockControls.Add(this.bottomDock);
            this.barManager.DockControls.Add(this.leftDock);
            this.barManager.DockControls.Add(this.rightDock);
            this.barManager.Form = this;
            this.barManager.Images = this.imageCollection;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.addServerItem,
            this.refreshDevicesItem,
            this.largeIconsItem,
            this.detailsItem,
            this.listItem,
            this.newFolderItem,
            this.showHiddenItem,
            this.settingsItem,
            this.backItem,
            this.forAllMenuItem,
            this.forAllSelectItem,
            this.forAllRadioItem,
            this.newItem,
            this.authenticatedItem,
            this.authenticatedMenuItem,
            this.propertiesItem,
            this.fileMenu,
            this.toolsMenu,
            this.editMenu,
            this.viewSubMenu,
            this.sortMenu,
            this.groupMenu,
            this.exitItem});
            this.barManager.MaxItemId = 32;
            // 
            // topDock
            // 
            this.topDock.CausesValidation = false;
            this.topDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.topDock.Location = new System.Drawing.Point(0, 0);
            this.topDock.Manager = this.barManager;
            this.topDock.Size = new System.Drawing.Size(508, 0);
            // 
            // bottomDock
            // 
            this.bottomDock.CausesValidation = false;
            this.bottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomDock.Location = new System.Drawing.Point(0, 281);
            this.bottomDock.Manager = this.barManager;
            this.bottomDock.Size = new System.Drawing.Size(508, 0);
            // 
            // leftDock
            // 
            this.leftDock.CausesValidation = false;
            this.leftDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftDock.Location = new System.Drawing.Point(0, 0);
            this.leftDock.Manager = this.barManager;
            this.leftDock.Size = new System.Drawing.Size(0, 281);
            // 
            // rightDock
            // 
            this.rightDock.CausesValidation = false;
            this.rightDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightDock.Location = new System.Drawing.Point(508, 0);
            this.rightDock.Manager = this.barManager;
            this.rightDock.Size = new System.Drawing.Size(0, 281);
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // addServerItem
            // 
            this.addServerItem.Caption = "Xoá dữ liệu trên máy chủ";
            this.addServerItem.Id = 4;
            this.addServerItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Insert);
            this.addServerItem.Name = "customBarButtonItem1";
            this.addServerItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddServer);
            // 
            // refreshDevicesItem
            // 
            this.refreshDevicesItem.Caption = "Xoá dữ liệu trên thiết bị";
            this.refreshDevicesItem.Id = 5;
            this.refreshDevicesItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Insert);
            this.refreshDevicesItem.Name = "customBarButtonItem2";
            this.refreshDevicesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddUser);
            // 
            // largeIconsItem
            // 
            this.largeIconsItem.Caption = "Hợp nhất dữ liệu đã chọn";
            this.largeIconsItem.Id = 6;
            this.largeIconsItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control));
            this.largeIconsItem.Name = "btnToServer";
            this.largeIconsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDownloadClick);
            // 
            // detailsItem
            // 
            this.detailsItem.Caption = "btnToDevice";
            this.detailsItem.Id = 7;
            this.detailsItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
            this.detailsItem.Name = "btnToDevice";
            this.detailsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRemoveItems);
            // 
            // listItem
            // 
            this.listItem.Caption = "Đổi tên";
            this.listItem.Id = 8;
            this.listItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F2);
            this.listItem.Name = "customBarButtonItem5";
            this.listItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnEditItem);
            // 
            // newFolderItem
            // 
            this.newFolderItem.Caption = "Liên kết dữ liệu đã chọn";
            this.newFolderItem.Id = 9;
            this.newFolderItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Control));
            this.newFolderItem.Name = "customBarButtonItem6";
            this.newFolderItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnLoadFilesClick);
            // 
            // showHiddenItem
            // 
            this.showHiddenItem.Caption = "Bỏ chọn tất cả";
            this.showHiddenItem.Id = 14;
            this.showHiddenItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Control));
            this.showHiddenItem.Name = "customBarCheckItem1";
            this.showHiddenItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnActivationToggled);
            // 
            // settingsItem
            // 
            this.settingsItem.Caption = "Gộp dữ liệu";
            this.settingsItem.Id = 15;
            this.settingsItem.Name = "customBarButtonItem3";
            this.settingsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExportItems);
            // 
            // exitItem
            // 
            this.exitItem.Caption = "Xoá dữ liệu đã chọn";
            this.exitItem.Id = 31;
            this.exitItem.Name = "customBarButtonItem4";
            this.exitItem.ShortcutKeyDisplayString = "Delete";
            this.exitItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSelectAllClick);
            // 
            // loadButton
            // 
            this.loadButton.AutoWidthInLayoutControl = true;
            this.loadButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.cud(14920))));
            this.loadButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.loadButton.Location = new System.Drawing.Point(93, 253);
            this.loadButton.Name = StringLookup.cud(14762);
            this.loadButton.Padding = new System.Windows.Forms.Padding(20, 2, 20, 2);
            this.loadButton.Size = new System.Drawing.Size(107, 26);
            this.loadButton.StyleController = this.layoutControl;
            this.loadButton.TabIndex = 10;
            this.loadButton.Text = "btnToDevice";
            this.loadButton.Click += new System.EventHandler(this.OnUnloadClick);
            // 
            // editButton
            // 
            this.editButton.AutoWidthInLayoutControl = true;
            this.editButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.cud(14776))));
            this.editButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.editButton.Location = new System.Drawing.Point(2, 253);
            this.editButton.Name = StringLookup.cud(14751);
            this.editButton.Padding = new System.Windows.Forms.Padding(20, 2, 20, 2);
            this.editButton.Size = new System.Drawing.Size(87, 26);
            this.editButton.StyleController = this.layoutControl;
            this.editButton.TabIndex = 9;
            this.editButton.Text = StringLookup.cud(14823);
            this.editButton.Click += new System.EventHandler(this.OnRefreshClick2);
            // 
            // progressBar
            // 
            this.progressBar.EditValue = 0;
            this.progressBar.Location = new System.Drawing.Point(2, 24);
            this.progressBar.MenuManager = this.barManager;
            this.progressBar.MinimumSize = new System.Drawing.Size(0, 3);
            this.progressBar.Name = StringLookup.cud(14819);
            this.progressBar.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 0.01F);
            this.progressBar.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.progressBar.Properties.EndColor = System.Drawing.Color.Crimson;
            this.progressBar.Properties.MarqueeAnimationSpeed = 40;
            this.progressBar.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.progressBar.Properties.StartColor = System.Drawing.Color.Crimson;
            this.progressBar.Properties.Stopped = true;
            this.progressBar.Size = new System.Drawing.Size(504, 3);
            this.progressBar.StyleController = this.layoutControl;
            this.progressBar.TabIndex = 8;
            // 
            // styleLookUp
            // 
            this.styleLookUp.Location = new System.Drawing.Point(410, 0);
            this.styleLookUp.Name = StringLookup.cud(16233);
            this.styleLookUp.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.styleLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.styleLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringLookup.cud(16206), "Root")});
            this.styleLookUp.Properties.DisplayMember = StringLookup.cud(16206);
            this.styleLookUp.Properties.ShowFooter = false;
            this.styleLookUp.Properties.ShowHeader = false;
            this.styleLookUp.Properties.ShowLines = false;
            this.styleLookUp.Properties.ValidateOnEnterKey = true;
            this.styleLookUp.Properties.ValueMember = StringLookup.cud(16214);
            this.styleLookUp.Size = new System.Drawing.Size(98, 20);
            this.styleLookUp.StyleController = this.layoutControl;
            this.styleLookUp.TabIndex = 7;
            this.styleLookUp.EditValueChanged += new System.EventHandler(this.OnStyleChanged);
            // 
            // forwardButton
            // 
            this.forwardButton.AutoWidthInLayoutControl = true;
            this.forwardButton.ImageOptions.ImageIndex = 0;
            this.forwardButton.ImageOptions.ImageList = this.svgToolbarImages;
            this.forwardButton.Location = new System.Drawing.Point(0, 0);
            this.forwardButton.Name = StringLookup.cud(16208);
            this.forwardButton.Size = new System.Drawing.Size(24, 22);
            this.forwardButton.StyleController = this.layoutControl;
            this.forwardButton.TabIndex = 2;
            this.forwardButton.ToolTip = StringLookup.cud(16217);
            this.forwardButton.Click += new System.EventHandler(this.OnGoBackClick);
            // 
            // svgToolbarImages
            // 
            this.svgToolbarImages.Add(StringLookup.cud(16217), StringLookup.cud(16217), typeof(RennoNo.UI.Properties.Resources));
            this.svgToolbarImages.Add(StringLookup.cud(14970), StringLookup.cud(14970), typeof(RennoNo.UI.Properties.Resources));
            this.svgToolbarImages.Add(StringLookup.cud(14925), StringLookup.cud(14925), typeof(RennoNo.UI.Properties.Resources));
            this.svgToolbarImages.Add(StringLookup.cud(14958), StringLookup.cud(14958), typeof(RennoNo.UI.Properties.Resources));
            this.svgToolbarImages.Add(StringLookup.cud(16034), StringLookup.cud(16034), typeof(RennoNo.UI.Properties.Resources));
            // 
            // refreshButton
            // 
            this.refreshButton.AutoWidthInLayoutControl = true;
            this.refreshButton.ImageOptions.ImageIndex = 3;
            this.refreshButton.ImageOptions.ImageList = this.svgToolbarImages;
            this.refreshButton.Location = new System.Drawing.Point(382, 0);
            this.refreshButton.Name = StringLookup.cud(14874);
            this.refreshButton.Size = new System.Drawing.Size(24, 22);
            this.refreshButton.StyleController = this.layoutControl;
            this.refreshButton.TabIndex = 6;
            this.refreshButton.ToolTip = StringLookup.cud(14958);
            this.refreshButton.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // moveForwardButton
            // 
            this.moveForwardButton.AutoWidthInLayoutControl = true;
            this.moveForwardButton.ImageOptions.ImageIndex = 1;
            this.moveForwardButton.ImageOptions.ImageList = this.svgToolbarImages;
            this.moveForwardButton.Location = new System.Drawing.Point(28, 0);
            this.moveForwardButton.Name = StringLookup.cud(14966);
            this.moveForwardButton.Size = new System.Drawing.Size(24, 22);
            this.moveForwardButton.StyleController = this.layoutControl;
            this.moveForwardButton.TabIndex = 3;
            this.moveForwardButton.ToolTip = StringLookup.cud(14970);
            this.moveForwardButton.Click += new System.EventHandler(this.OnGoForwardClick);
            // 
            // backButton
            // 
            this.backButton.AutoWidthInLayoutControl = true;
            this.backButton.ImageOptions.ImageIndex = 2;
            this.backButton.ImageOptions.ImageList = this.svgToolbarImages;
            this.backButton.Location = new System.Drawing.Point(56, 0);
            this.backButton.Name = StringLookup.cud(14914);
            this.backButton.Size = new System.Drawing.Size(24, 22);
            this.backButton.StyleController = this.layoutControl;
            this.backButton.TabIndex = 4;
            this.backButton.ToolTip = StringLookup.cud(14925);
            this.backButton.Click += new System.EventHandler(this.OnGoUpClick);
            // 
            // gridControl
            // 
            this.gridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControl.Location = new System.Drawing.Point(0, 29);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "xlcMain";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.dateEditRepository,
            this.statusComboBox});
            this.gridControl.Size = new System.Drawing.Size(508, 217);
            this.gridControl.TabIndex = 1;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView,
            this.explorerView});
            this.gridControl.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            this.gridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.countColumn2,
            this.nameColumn,
            this.lastSeenColumn,
            this.fileCountColumn,
            this.dateColumn,
            this.countColumn,
            this.directoryColumn,
            this.ownerColumn});
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Images = this.stateImages;
            this.gridView.Name = "xgvDetails";
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsDetail.EnableMasterViewMode = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsNavigation.UseTabKey = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.AllowGlyphSkinning = true;
            this.gridView.OptionsView.ShowFooter = true;
            this.gridView.OptionsView.ShowGroupedColumns = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.nameColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.DrawCellCustom);
            this.gridView.CustomDrawFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.DrawFooterCell);
            this.gridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.ApplyRowCellStyle);
            this.gridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.OnRowStyle);
            this.gridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.AddColumnMenuItems);
            this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
            this.gridView.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.OnCustomDrawEmptyMessage);
            this.gridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.CompareByColumn);
            this.gridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.FormatColumnDisplayText);
            this.gridView.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.HandleWheelZoom);
            this.gridView.DoubleClick += new System.EventHandler(this.HandleItemClick);
            // 
            // countColumn2
            // 
            this.countColumn2.Caption = "Mô tả thư mục";
            this.countColumn2.FieldName = "Description";
            this.countColumn2.Name = "gridColumnDescription";
            this.countColumn2.OptionsColumn.AllowEdit = false;
            this.countColumn2.OptionsColumn.AllowFocus = false;
            this.countColumn2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.countColumn2.OptionsColumn.AllowMove = false;
            this.countColumn2.OptionsColumn.AllowShowHide = false;
            this.countColumn2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // nameColumn
            // 
            this.nameColumn.Caption = "Name";
            this.nameColumn.FieldName = "Name";
            this.nameColumn.Name = "gridColumnName";
            this.nameColumn.OptionsColumn.AllowEdit = false;
            this.nameColumn.OptionsColumn.AllowFocus = false;
            this.nameColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.nameColumn.OptionsColumn.AllowMove = false;
            this.nameColumn.OptionsColumn.AllowShowHide = false;
            this.nameColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.nameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.nameColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "Name", "{0:0.#}")});
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
            this.nameColumn.Width = 200;
            // 
            // lastSeenColumn
            // 
            this.lastSeenColumn.Caption = "Dev";
            this.lastSeenColumn.FieldName = "Dev";
            this.lastSeenColumn.Name = "gridColumnDev";
            this.lastSeenColumn.OptionsColumn.AllowEdit = false;
            this.lastSeenColumn.OptionsColumn.AllowFocus = false;
            this.lastSeenColumn.OptionsColumn.AllowMove = false;
            this.lastSeenColumn.OptionsColumn.AllowShowHide = false;
            this.lastSeenColumn.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // fileCountColumn
            // 
            this.fileCountColumn.Caption = StringLookup.cud(15528);
            this.fileCountColumn.FieldName = StringLookup.cud(15538);
            this.fileCountColumn.Name = StringLookup.cud(15544);
            this.fileCountColumn.OptionsColumn.AllowEdit = false;
            this.fileCountColumn.OptionsColumn.AllowFocus = false;
            this.fileCountColumn.OptionsColumn.AllowMove = false;
            this.fileCountColumn.OptionsColumn.AllowShowHide = false;
            this.fileCountColumn.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // dateColumn
            // 
            this.dateColumn.Caption = "Date";
            this.dateColumn.ColumnEdit = this.dateEditRepository;
            this.dateColumn.FieldName = "Date";
            this.dateColumn.Name = "gridColumnDate";
            this.dateColumn.OptionsColumn.AllowEdit = false;
            this.dateColumn.OptionsColumn.AllowFocus = false;
            this.dateColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.dateColumn.OptionsColumn.AllowMove = false;
            this.dateColumn.OptionsColumn.AllowShowHide = false;
            this.dateColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.dateColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.dateColumn.Visible = true;
            this.dateColumn.VisibleIndex = 1;
            this.dateColumn.Width = 98;
            // 
            // dateEditRepository
            // 
            this.dateEditRepository.AutoHeight = false;
            this.dateEditRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditRepository.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditRepository.Name = "repositoryItemDate";
            this.dateEditRepository.NullDate = new System.DateTime(((long)(0)));
            // 
            // countColumn
            // 
            this.countColumn.Caption = "Progress";
            this.countColumn.ColumnEdit = this.statusComboBox;
            this.countColumn.FieldName = "Progress";
            this.countColumn.Name = "gridColumnProgress";
            this.countColumn.OptionsColumn.AllowEdit = false;
            this.countColumn.OptionsColumn.AllowFocus = false;
            this.countColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.countColumn.OptionsColumn.AllowMove = false;
            this.countColumn.OptionsColumn.AllowShowHide = false;
            this.countColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.countColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.countColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Min, "Progress", "{0:0.#}")});
            this.countColumn.Visible = true;
            this.countColumn.VisibleIndex = 3;
            this.countColumn.Width = 58;
            // 
            // statusComboBox
            // 
            this.statusComboBox.AutoHeight = false;
            this.statusComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.statusComboBox.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.statusComboBox.LargeImages = this.stateImages;
            this.statusComboBox.Name = "repositoryItemImageComboBoxProgress";
            this.statusComboBox.SmallImages = this.stateImages;
            // 
            // directoryColumn
            // 
            this.directoryColumn.Caption = "Kích thước";
            this.directoryColumn.DisplayFormat.FormatString = "n0";
            this.directoryColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.directoryColumn.FieldName = "Length";
            this.directoryColumn.Name = "gridColumnLength";
            this.directoryColumn.OptionsColumn.AllowEdit = false;
            this.directoryColumn.OptionsColumn.AllowFocus = false;
            this.directoryColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.directoryColumn.OptionsColumn.AllowMove = false;
            this.directoryColumn.OptionsColumn.AllowShowHide = false;
            this.directoryColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.directoryColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.directoryColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Length", "{0:n0}")});
            this.directoryColumn.Visible = true;
            this.directoryColumn.VisibleIndex = 2;
            this.directoryColumn.Width = 90;
            // 
            // ownerColumn
            // 
            this.ownerColumn.Caption = "Hồ sơ";
            this.ownerColumn.DisplayFormat.FormatString = "n0";
            this.ownerColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ownerColumn.FieldName = "UID";
            this.ownerColumn.Name = "gridColumnUID";
            this.ownerColumn.OptionsColumn.AllowEdit = false;
            this.ownerColumn.OptionsColumn.AllowFocus = false;
            this.ownerColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.ownerColumn.OptionsColumn.AllowMove = false;
            this.ownerColumn.OptionsColumn.AllowShowHide = false;
            this.ownerColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.ownerColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.ownerColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "UID", "{0:n0}")});
            this.ownerColumn.Visible = true;
            this.ownerColumn.VisibleIndex = 4;
            this.ownerColumn.Width = 90;
            // 
            // explorerView
            // 
            this.explorerView.ColumnSet.DescriptionColumn = this.modifiedColumn;
            this.explorerView.ColumnSet.ExtraLargeImageIndexColumn = this.itemColumn;
            this.explorerView.ColumnSet.LargeImageIndexColumn = this.itemColumn;
            this.explorerView.ColumnSet.MediumImageIndexColumn = this.itemColumn;
            this.explorerView.ColumnSet.SmallImageIndexColumn = this.itemColumn;
            this.explorerView.ColumnSet.TextColumn = this.dateColumn2;
            this.explorerView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.dateColumn2,
            this.modifiedColumn,
            this.itemColumn});
            this.explorerView.GridControl = this.gridControl;
            this.explorerView.LargeImages = this.smallImages;
            this.explorerView.MediumImages = this.extraSmallImages;
            this.explorerView.Name = "xgvWinExplorer";
            this.explorerView.OptionsBehavior.EnableSmoothScrolling = false;
            this.explorerView.OptionsNavigation.UseTabKey = false;
            this.explorerView.OptionsSelection.AllowMarqueeSelection = true;
            this.explorerView.OptionsSelection.ItemSelectionMode = DevExpress.XtraGrid.Views.WinExplorer.IconItemSelectionMode.Click;
            this.explorerView.OptionsSelection.MultiSelect = true;
            this.explorerView.OptionsView.ItemHoverBordersShowMode = DevExpress.XtraGrid.WinExplorer.ItemHoverBordersShowMode.Always;
            this.explorerView.OptionsView.ShowViewCaption = true;
            this.explorerView.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Tiles;
            this.explorerView.OptionsViewStyles.Content.ImageSize = new System.Drawing.Size(48, 48);
            this.explorerView.OptionsViewStyles.Content.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.ItemBounds;
            this.explorerView.OptionsViewStyles.ExtraLarge.ImageSize = new System.Drawing.Size(128, 128);
            this.explorerView.OptionsViewStyles.ExtraLarge.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.ItemBounds;
            this.explorerView.OptionsViewStyles.Large.ImageSize = new System.Drawing.Size(48, 48);
            this.explorerView.OptionsViewStyles.Large.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.ItemBounds;
            this.explorerView.OptionsViewStyles.List.ImageSize = new System.Drawing.Size(16, 16);
            this.explorerView.OptionsViewStyles.List.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.ItemBounds;
            this.explorerView.OptionsViewStyles.Medium.ImageSize = new System.Drawing.Size(32, 32);
            this.explorerView.OptionsViewStyles.Medium.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.ItemBounds;
            this.explorerView.OptionsViewStyles.Small.ImageSize = new System.Drawing.Size(16, 16);
            this.explorerView.OptionsViewStyles.Small.ItemWidth = 100;
            this.explorerView.OptionsViewStyles.Small.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.ItemBounds;
            this.explorerView.OptionsViewStyles.Tiles.ImageSize = new System.Drawing.Size(16, 16);
            this.explorerView.OptionsViewStyles.Tiles.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.ItemBounds;
            this.explorerView.SmallImages = this.stateImages;
            this.explorerView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.dateColumn2, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.explorerView.CustomDrawItem += new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewCustomDrawItemEventHandler(this.DrawItemImages);
            this.explorerView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
            this.explorerView.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.OnCustomDrawEmptyMessage);
            this.explorerView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.SortByNameColumn);
            this.explorerView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.GetItemColumnValue);
            this.explorerView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnRightClickMenu);
            this.explorerView.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.HandleCtrlWheelZoom);
            this.explorerView.DoubleClick += new System.EventHandler(this.OnGridMouseDown);
            // 
            // dateColumn2
            // 
            this.dateColumn2.Caption = "Name";
            this.dateColumn2.FieldName = "Name";
            this.dateColumn2.Name = "gridColumnName1";
            this.dateColumn2.OptionsColumn.AllowEdit = false;
            this.dateColumn2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.dateColumn2.Visible = true;
            this.dateColumn2.VisibleIndex = 0;
            // 
            // modifiedColumn
            // 
            this.modifiedColumn.Caption = "Dung lượng";
            this.modifiedColumn.DisplayFormat.FormatString = "n0";
            this.modifiedColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.modifiedColumn.FieldName = "Length";
            this.modifiedColumn.Name = "gridColumnDescription1";
            this.modifiedColumn.OptionsColumn.AllowEdit = false;
            this.modifiedColumn.Visible = true;
            this.modifiedColumn.VisibleIndex = 1;
            // 
            // itemColumn
            // 
            this.itemColumn.Caption = "Image";
            this.itemColumn.Name = "gridColumnImage";
            this.itemColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.itemColumn.Visible = true;
            this.itemColumn.VisibleIndex = 2;
            // 
            // smallImages
            // 
            this.smallImages.ImageSize = new System.Drawing.Size(48, 48);
            this.smallImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgIconesExtraBig.ImageStream")));
            // 
            // extraSmallImages
            // 
            this.extraSmallImages.ImageSize = new System.Drawing.Size(32, 32);
            this.extraSmallImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgIconesMedium.ImageStream")));
            // 
            // rootGroup
            // 
            this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootGroup.GroupBordersVisible = false;
            this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.gridLayoutItem,
            this.progressLayoutItem,
            this.toolbarLayoutItem,
            this.statusLayoutItem,
            this.treeLayoutItem,
            this.pathLayoutItem,
            this.searchLayoutItem,
            this.loadingLayoutItem,
            this.retryLayoutItem,
            this.stopLayoutItem,
            this.leftSpacerItem,
            this.rightSpacerItem,
            this.dropDownLayoutItem});
            this.rootGroup.Name = "lcgRoot";
            this.rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.rootGroup.Size = new System.Drawing.Size(508, 281);
            this.rootGroup.Text = "Root";
            this.rootGroup.TextVisible = false;
            // 
            // gridLayoutItem
            // 
            this.gridLayoutItem.Control = this.gridControl;
            this.gridLayoutItem.CustomizationFormText = "layoutControlItem1";
            this.gridLayoutItem.Location = new System.Drawing.Point(0, 29);
            this.gridLayoutItem.Name = "layoutControlItem1";
            this.gridLayoutItem.OptionsTableLayoutItem.ColumnSpan = 6;
            this.gridLayoutItem.OptionsTableLayoutItem.RowIndex = 2;
            this.gridLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.gridLayoutItem.Size = new System.Drawing.Size(508, 217);
            this.gridLayoutItem.Text = "Root";
            this.gridLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.gridLayoutItem.TextVisible = false;
            // 
            // progressLayoutItem
            // 
            this.progressLayoutItem.Control = this.forwardButton;
            this.progressLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.progressLayoutItem.Name = "layoutControlItem2";
            this.progressLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 0, 0);
            this.progressLayoutItem.Size = new System.Drawing.Size(26, 22);
            this.progressLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.progressLayoutItem.TextVisible = false;
            // 
            // toolbarLayoutItem
            // 
            this.toolbarLayoutItem.Control = this.moveForwardButton;
            this.toolbarLayoutItem.Location = new System.Drawing.Point(26, 0);
            this.toolbarLayoutItem.Name = "layoutControlItem3";
            this.toolbarLayoutItem.OptionsTableLayoutItem.ColumnIndex = 1;
            this.toolbarLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.toolbarLayoutItem.Size = new System.Drawing.Size(28, 22);
            this.toolbarLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.toolbarLayoutItem.TextVisible = false;
            // 
            // statusLayoutItem
            // 
            this.statusLayoutItem.Control = this.backButton;
            this.statusLayoutItem.Location = new System.Drawing.Point(54, 0);
            this.statusLayoutItem.Name = "layoutControlItem4";
            this.statusLayoutItem.OptionsTableLayoutItem.ColumnIndex = 2;
            this.statusLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.statusLayoutItem.Size = new System.Drawing.Size(28, 22);
            this.statusLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.statusLayoutItem.TextVisible = false;
            // 
            // treeLayoutItem
            // 
            this.treeLayoutItem.Control = this.breadCrumb;
            this.treeLayoutItem.Location = new System.Drawing.Point(82, 0);
            this.treeLayoutItem.Name = "layoutControlItem5";
            this.treeLayoutItem.OptionsTableLayoutItem.ColumnIndex = 3;
            this.treeLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.treeLayoutItem.Size = new System.Drawing.Size(298, 22);
            this.treeLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.treeLayoutItem.TextVisible = false;
            // 
            // pathLayoutItem
            // 
            this.pathLayoutItem.Control = this.refreshButton;
            this.pathLayoutItem.Location = new System.Drawing.Point(380, 0);
            this.pathLayoutItem.Name = "layoutControlItem6";
            this.pathLayoutItem.OptionsTableLayoutItem.ColumnIndex = 4;
            this.pathLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.pathLayoutItem.Size = new System.Drawing.Size(28, 22);
            this.pathLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.pathLayoutItem.TextVisible = false;
            // 
            // searchLayoutItem
            // 
            this.searchLayoutItem.Control = this.styleLookUp;
            this.searchLayoutItem.ImageOptions.Alignment = System.Drawing.ContentAlignment.BottomCenter;
            this.searchLayoutItem.Location = new System.Drawing.Point(408, 0);
            this.searchLayoutItem.MaxSize = new System.Drawing.Size(110, 20);
            this.searchLayoutItem.MinSize = new System.Drawing.Size(100, 20);
            this.searchLayoutItem.Name = "layoutControlItem7";
            this.searchLayoutItem.OptionsTableLayoutItem.ColumnIndex = 5;
            this.searchLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 0, 0, 0);
            this.searchLayoutItem.Size = new System.Drawing.Size(100, 22);
            this.searchLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.searchLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.searchLayoutItem.TextVisible = false;
            // 
            // loadingLayoutItem
            // 
            this.loadingLayoutItem.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 0.01F);
            this.loadingLayoutItem.AppearanceItemCaption.Options.UseFont = true;
            this.loadingLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.loadingLayoutItem.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.loadingLayoutItem.Control = this.progressBar;
            this.loadingLayoutItem.CustomizationFormText = "empy";
            this.loadingLayoutItem.Location = new System.Drawing.Point(0, 22);
            this.loadingLayoutItem.MaxSize = new System.Drawing.Size(0, 7);
            this.loadingLayoutItem.MinSize = new System.Drawing.Size(1, 7);
            this.loadingLayoutItem.Name = "empy";
            this.loadingLayoutItem.OptionsTableLayoutItem.ColumnSpan = 6;
            this.loadingLayoutItem.OptionsTableLayoutItem.RowIndex = 1;
            this.loadingLayoutItem.Size = new System.Drawing.Size(508, 7);
            this.loadingLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.loadingLayoutItem.Text = "Root";
            this.loadingLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.loadingLayoutItem.TextVisible = false;
            // 
            // retryLayoutItem
            // 
            this.retryLayoutItem.Control = this.editButton;
            this.retryLayoutItem.CustomizationFormText = "progressControlFileSystem";
            this.retryLayoutItem.Location = new System.Drawing.Point(0, 251);
            this.retryLayoutItem.Name = "progressControlFileSystem";
            this.retryLayoutItem.Size = new System.Drawing.Size(91, 30);
            this.retryLayoutItem.Text = "Root";
            this.retryLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.retryLayoutItem.TextVisible = false;
            // 
            // stopLayoutItem
            // 
            this.stopLayoutItem.Control = this.loadButton;
            this.stopLayoutItem.CustomizationFormText = "laytou8";
            this.stopLayoutItem.Location = new System.Drawing.Point(91, 251);
            this.stopLayoutItem.Name = "laytou8";
            this.stopLayoutItem.Size = new System.Drawing.Size(111, 30);
            this.stopLayoutItem.Text = "Root";
            this.stopLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.stopLayoutItem.TextVisible = false;
            // 
            // leftSpacerItem
            // 
            this.leftSpacerItem.AllowHotTrack = false;
            this.leftSpacerItem.CustomizationFormText = "emptySpaceItem2";
            this.leftSpacerItem.Location = new System.Drawing.Point(202, 251);
            this.leftSpacerItem.MinSize = new System.Drawing.Size(1, 1);
            this.leftSpacerItem.Name = "emptySpaceItem2";
            this.leftSpacerItem.Size = new System.Drawing.Size(186, 30);
            this.leftSpacerItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.leftSpacerItem.Text = "Root";
            this.leftSpacerItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // rightSpacerItem
            // 
            this.rightSpacerItem.AllowHotTrack = false;
            this.rightSpacerItem.CustomizationFormText = StringLookup.cud(15230);
            this.rightSpacerItem.Location = new System.Drawing.Point(0, 246);
            this.rightSpacerItem.MaxSize = new System.Drawing.Size(0, 5);
            this.rightSpacerItem.MinSize = new System.Drawing.Size(1, 5);
            this.rightSpacerItem.Name = StringLookup.cud(15230);
            this.rightSpacerItem.Size = new System.Drawing.Size(508, 5);
            this.rightSpacerItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.rightSpacerItem.Text = "Root";
            this.rightSpacerItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // dropDownLayoutItem
            // 
            this.dropDownLayoutItem.Control = this.viewDropDownButton;
            this.dropDownLayoutItem.Location = new System.Drawing.Point(388, 251);
            this.dropDownLayoutItem.MaxSize = new System.Drawing.Size(0, 26);
            this.dropDownLayoutItem.MinSize = new System.Drawing.Size(120, 26);
            this.dropDownLayoutItem.Name = StringLookup.cud(15015);
            this.dropDownLayoutItem.Size = new System.Drawing.Size(120, 30);
            this.dropDownLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.dropDownLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.dropDownLayoutItem.TextVisible = false;
            // 
            // largeImages
            // 
            this.largeImages.ImageSize = new System.Drawing.Size(128, 128);
            this.largeImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("panelImages.ImageStream")));
            // 
            // contextMenu
            // 
            this.contextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addServerItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.refreshDevicesItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.listItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.showHiddenItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.detailsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.settingsItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.largeIconsItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.newFolderItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.exitItem, true)});
            this.contextMenu.Manager = this.barManager;
            this.contextMenu.Name = "bpmColumnLayout";
            // 
            // svgImages
            // 
            this.svgImages.ImageSize = new System.Drawing.Size(24, 24);
            // 
            // ExplorerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.leftDock);
            this.Controls.Add(this.rightDock);
            this.Controls.Add(this.bottomDock);
            this.Controls.Add(this.topDock);
            this.MinimumSize = new System.Drawing.Size(1, 1);
            this.Name = "ExplorerForm";
            this.Size = new System.Drawing.Size(508, 281);
            this.Text = "Explorer";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.SaveSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ApplySettings);
            this.OnControlDeactivate += new AGInterfaces.UI.OnControlDeactivateEventHandler(this.OnDataSourceRefreshed);
            this.Load += new System.EventHandler(this.ApplyLocalization);
            this.VisibleChanged += new System.EventHandler(this.OnViewRefresh);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.breadCrumb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.viewMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgToolbarImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRepository.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.explorerView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extraSmallImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loadingLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.retryLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftSpacerItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightSpacerItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropDownLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.BreadCrumbEdit breadCrumb;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup rootGroup;
        private DevExpress.XtraLayout.LayoutControlItem gridLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem progressLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem toolbarLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem statusLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem treeLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem loadingLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem pathLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem searchLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem retryLayoutItem;
        private DevExpress.Utils.ImageCollection largeImages;
        private DevExpress.XtraGrid.GridControl gridControl;
        private CustomGridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn countColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn nameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dateColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit dateEditRepository;
        private DevExpress.XtraGrid.Columns.GridColumn countColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox statusComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn directoryColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ownerColumn;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView explorerView;
        private DevExpress.XtraGrid.Columns.GridColumn dateColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn modifiedColumn;
        private DevExpress.Utils.ImageCollection smallImages;
        private DevExpress.Utils.ImageCollection extraSmallImages;
        private DevExpress.XtraGrid.Columns.GridColumn itemColumn;
        private DevExpress.Utils.ImageCollection stateImages;
        private DevExpress.XtraBars.PopupMenu contextMenu;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl topDock;
        private DevExpress.XtraBars.BarDockControl bottomDock;
        private DevExpress.XtraBars.BarDockControl leftDock;
        private DevExpress.XtraBars.BarDockControl rightDock;
        private DevExpress.Utils.ImageCollection imageCollection;
        private Controls.CustomBarButtonItem addServerItem;
        private Controls.CustomBarButtonItem refreshDevicesItem;
        private Controls.CustomBarButtonItem largeIconsItem;
        private Controls.CustomBarButtonItem detailsItem;
        private Controls.CustomBarButtonItem listItem;
        private Controls.CustomBarButtonItem newFolderItem;
        private Controls.CustomBarCheckItem showHiddenItem;
        private Controls.CustomBarButtonItem settingsItem;
        private Controls.CustomBarButtonItem exitItem;
        private DevExpress.XtraLayout.LayoutControlItem stopLayoutItem;
        private DevExpress.XtraGrid.Columns.GridColumn lastSeenColumn;
        private DevExpress.XtraGrid.Columns.GridColumn fileCountColumn;
        private DevExpress.XtraEditors.DropDownButton viewDropDownButton;
        private DevExpress.XtraBars.PopupMenu viewMenu;
        private DevExpress.XtraBars.BarSubItem fileMenu;
        private DevExpress.XtraBars.BarSubItem editMenu;
        private DevExpress.XtraBars.BarButtonItem backItem;
        private DevExpress.XtraBars.BarButtonItem authenticatedMenuItem;
        private DevExpress.XtraBars.BarSubItem viewSubMenu;
        private DevExpress.XtraBars.BarButtonItem forAllSelectItem;
        private DevExpress.XtraBars.BarButtonItem propertiesItem;
        private DevExpress.XtraBars.BarSubItem toolsMenu;
        private DevExpress.XtraBars.BarSubItem sortMenu;
        private DevExpress.XtraBars.BarButtonItem forAllMenuItem;
        private DevExpress.XtraBars.BarButtonItem authenticatedItem;
        private DevExpress.XtraBars.BarSubItem groupMenu;
        private DevExpress.XtraBars.BarButtonItem forAllRadioItem;
        private DevExpress.XtraBars.BarButtonItem newItem;
        private DevExpress.Utils.SvgImageCollection svgImages;
        private DevExpress.Utils.SvgImageCollection svgToolbarImages;
        private DevExpress.XtraEditors.SimpleButton loadButton;
        private DevExpress.XtraEditors.SimpleButton editButton;
        private DevExpress.XtraEditors.MarqueeProgressBarControl progressBar;
        private DevExpress.XtraEditors.LookUpEdit styleLookUp;
        private DevExpress.XtraEditors.SimpleButton forwardButton;
        private DevExpress.XtraEditors.SimpleButton refreshButton;
        private DevExpress.XtraEditors.SimpleButton moveForwardButton;
        private DevExpress.XtraEditors.SimpleButton backButton;
        private DevExpress.XtraLayout.EmptySpaceItem leftSpacerItem;
        private DevExpress.XtraLayout.EmptySpaceItem rightSpacerItem;
        private DevExpress.XtraLayout.LayoutControlItem dropDownLayoutItem;
    }
}
