namespace AutoGRAPHShell.UI {
    public partial class ElementsForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(AutoGRAPHShell.UI.ElementsForm));
            this.elementContextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.addElementItem = new DevExpress.XtraBars.BarButtonItem();
            this.addGroupItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.copyItem = new DevExpress.XtraBars.BarButtonItem();
            this.copyItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.duplicateItem = new DevExpress.XtraBars.BarButtonItem();
            this.groupItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportItem = new DevExpress.XtraBars.BarButtonItem();
            this.importItem = new DevExpress.XtraBars.BarButtonItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.topDock = new DevExpress.XtraBars.BarDockControl();
            this.bottomDock = new DevExpress.XtraBars.BarDockControl();
            this.leftDock = new DevExpress.XtraBars.BarDockControl();
            this.rightDock = new DevExpress.XtraBars.BarDockControl();
            this.barImages = new DevExpress.Utils.ImageCollection(this.components);
            this.copyItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.pasteItem = new DevExpress.XtraBars.BarButtonItem();
            this.clearGroupItem = new DevExpress.XtraBars.BarButtonItem();
            this.fileDialog = new System.Windows.Forms.OpenFileDialog();
            this.importWorker = new AGInterfaces.UI.BackgroundWorkerWithToken();
            this.saveDialog = new System.Windows.Forms.SaveFileDialog();
            this.backgroundWorker = new AGInterfaces.UI.BackgroundWorkerWithToken();
            this.contextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.optionsTree = new DevExpress.XtraTreeList.TreeList();
            this.optionNameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.OptionsColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.checkEditItem = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.detailsGroup = new DevExpress.XtraEditors.GroupControl();
            this.loadingPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.messageLabel = new DevExpress.XtraEditors.LabelControl();
            this.optionsTabs = new DevExpress.XtraTab.XtraTabControl();
            this.moduleLookUp = new DevExpress.XtraEditors.LookUpEdit();
            this.mainLayout = new DevExpress.XtraLayout.LayoutControl();
            this.exportDropDown = new DevExpress.XtraEditors.DropDownButton();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.elementTree = new DevExpress.XtraTreeList.TreeList();
            this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.addressColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.elementValueColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.serialNoColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.elementFlagColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.spinEditTemplate = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.textEditTemplate = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.pathEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.treeItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.firstSplitter = new DevExpress.XtraLayout.SplitterItem();
            this.secondSplitter = new DevExpress.XtraLayout.SplitterItem();
            this.middleLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.buttonsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.statusItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.leftLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.spacerItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.labelItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.progressItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.autoExpandCheck = new DevExpress.XtraEditors.CheckEdit();
            this.autosaveCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.browseButton = new DevExpress.XtraEditors.SimpleButton();
            this.applyButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.elementContextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsGroup)).BeginInit();
            this.detailsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionsTabs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayout)).BeginInit();
            this.mainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.elementTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.middleLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoExpandCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autosaveCheckBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // elementContextMenu
            // 
            this.elementContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addElementItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.addGroupItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.copyItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.copyItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.duplicateItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.groupItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.importItem)});
            this.elementContextMenu.Manager = this.barManager;
            this.elementContextMenu.Name = "mnuElementContext";
            this.elementContextMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.UpdateToolbarState);
            // 
            // addElementItem
            // 
            this.addElementItem.Caption = "&Edit Element";
            this.addElementItem.Id = 0;
            this.addElementItem.ImageOptions.ImageIndex = 0;
            this.addElementItem.Name = "mnuElementEdit";
            this.addElementItem.ShortcutKeyDisplayString = "";
            this.addElementItem.Tag = AGInterfaces.GroupNodeType.Element;
            this.addElementItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGroupTypeItemClick);
            // 
            // addGroupItem
            // 
            this.addGroupItem.Caption = "&Delete Element";
            this.addGroupItem.Id = 1;
            this.addGroupItem.ImageOptions.ImageIndex = 2;
            this.addGroupItem.Name = "mnuElementDelete";
            this.addGroupItem.ShortcutKeyDisplayString = "Del";
            this.addGroupItem.Tag = AGInterfaces.GroupNodeType.Group;
            this.addGroupItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGroupTypeItemClick);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Caption = "Update";
            this.deleteMenuItem.Id = 13;
            this.deleteMenuItem.ImageOptions.ImageIndex = 7;
            this.deleteMenuItem.Name = "mnuElementApply";
            this.deleteMenuItem.ShortcutKeyDisplayString = "F5";
            this.deleteMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRefreshButtonClick);
            // 
            // copyItem
            // 
            this.copyItem.Caption = "&Apply Component";
            this.copyItem.Id = 9;
            this.copyItem.ImageOptions.ImageIndex = 4;
            this.copyItem.Name = "mnuComponentApply";
            this.copyItem.ShortcutKeyDisplayString = "Ctrl+C";
            this.copyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCopyItemClick);
            // 
            // copyItem2
            // 
            this.copyItem2.Caption = "Save Element As";
            this.copyItem2.Id = 11;
            this.copyItem2.ImageOptions.ImageIndex = 5;
            this.copyItem2.Name = "mnuElementSaveAs";
            this.copyItem2.ShortcutKeyDisplayString = "Ctrl+Shift+S";
            this.copyItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCutItemClick);
            // 
            // duplicateItem
            // 
            this.duplicateItem.Caption = "Save Element";
            this.duplicateItem.Id = 10;
            this.duplicateItem.ImageOptions.ImageIndex = 6;
            this.duplicateItem.Name = "mnuElementSave";
            this.duplicateItem.ShortcutKeyDisplayString = "Ctrl+S";
            this.duplicateItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPasteItemClick);
            // 
            // groupItem
            // 
            this.groupItem.Caption = "Group";
            this.groupItem.Id = 7;
            this.groupItem.ImageOptions.ImageIndex = 3;
            this.groupItem.Name = "mnuComponentEdit";
            this.groupItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LoadDeviceAccessInfo);
            // 
            // exportItem
            // 
            this.exportItem.Caption = "Import";
            this.exportItem.Id = 6;
            this.exportItem.ImageOptions.ImageIndex = 3;
            this.exportItem.Name = "mnuElementExport";
            this.exportItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnImportFileClick);
            // 
            // importItem
            // 
            this.importItem.Caption = "&Delete Component";
            this.importItem.Id = 8;
            this.importItem.ImageOptions.ImageIndex = 3;
            this.importItem.Name = "mnuComponentDelete";
            this.importItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExportItemClick);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.topDock);
            this.barManager.DockControls.Add(this.bottomDock);
            this.barManager.DockControls.Add(this.leftDock);
            this.barManager.DockControls.Add(this.rightDock);
            this.barManager.Form = this;
            this.barManager.Images = this.barImages;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.addElementItem,
            this.addGroupItem,
            this.deleteMenuItem,
            this.copyItem,
            this.copyItem2,
            this.duplicateItem,
            this.groupItem,
            this.exportItem,
            this.importItem,
            this.copyItem3,
            this.pasteItem,
            this.clearGroupItem});
            this.barManager.MaxItemId = 17;
            // 
            // topDock
            // 
            this.topDock.CausesValidation = false;
            this.topDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.topDock.Location = new System.Drawing.Point(0, 0);
            this.topDock.Manager = this.barManager;
            this.topDock.Size = new System.Drawing.Size(792, 0);
            // 
            // bottomDock
            // 
            this.bottomDock.CausesValidation = false;
            this.bottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomDock.Location = new System.Drawing.Point(0, 478);
            this.bottomDock.Manager = this.barManager;
            this.bottomDock.Size = new System.Drawing.Size(792, 0);
            // 
            // leftDock
            // 
            this.leftDock.CausesValidation = false;
            this.leftDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftDock.Location = new System.Drawing.Point(0, 0);
            this.leftDock.Manager = this.barManager;
            this.leftDock.Size = new System.Drawing.Size(0, 478);
            // 
            // rightDock
            // 
            this.rightDock.CausesValidation = false;
            this.rightDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightDock.Location = new System.Drawing.Point(792, 0);
            this.rightDock.Manager = this.barManager;
            this.rightDock.Size = new System.Drawing.Size(0, 478);
            // 
            // barImages
            // 
            this.barImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.barImages.Images.SetKeyName(0, "shield.png");
            this.barImages.Images.SetKeyName(1, "spy.png");
            this.barImages.Images.SetKeyName(2, "hammer_element.png");
            this.barImages.Images.SetKeyName(3, "new.png");
            this.barImages.InsertGalleryImage("apply_16x16.png", "images/actions/apply_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/apply_16x16.png"), 4);
            this.barImages.Images.SetKeyName(4, "apply_16x16.png");
            this.barImages.InsertGalleryImage("download_16x16.png", "images/actions/download_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/download_16x16.png"), 5);
            this.barImages.Images.SetKeyName(5, "download_16x16.png");
            this.barImages.InsertGalleryImage("export_16x16.png", "images/export/export_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/export/export_16x16.png"), 6);
            this.barImages.Images.SetKeyName(6, "export_16x16.png");
            this.barImages.InsertGalleryImage("apple.png", "images/alert/apple_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/alert/apple_16x16.png"), 7);
            this.barImages.Images.SetKeyName(7, "apple.png");
            // 
            // copyItem3
            // 
            this.copyItem3.Caption = "&Apply Component";
            this.copyItem3.Id = 14;
            this.copyItem3.ImageOptions.ImageIndex = 4;
            this.copyItem3.Name = "mnuElementImport";
            this.copyItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CopyOptions);
            // 
            // pasteItem
            // 
            this.pasteItem.Caption = "Save Element";
            this.pasteItem.Id = 15;
            this.pasteItem.ImageOptions.ImageIndex = 6;
            this.pasteItem.Name = "mnuElementNew";
            this.pasteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PasteOptions);
            // 
            // clearGroupItem
            // 
            this.clearGroupItem.Caption = "Clear";
            this.clearGroupItem.Id = 16;
            this.clearGroupItem.ImageOptions.ImageIndex = 7;
            this.clearGroupItem.Name = "mnuComponentClear";
            this.clearGroupItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RemoveSelectedSettings);
            // 
            // fileDialog
            // 
            this.fileDialog.Multiselect = true;
            // 
            // importWorker
            // 
            this.importWorker.WorkerReportsProgress = true;
            this.importWorker.WorkerSupportsCancellation = true;
            this.importWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ImportElements);
            this.importWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.ReportImportProgress);
            this.importWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnImportCompleted);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnSaveWorkDoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnSaveWorkCompleted);
            // 
            // contextMenu
            // 
            this.contextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.copyItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.pasteItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearGroupItem, true)});
            this.contextMenu.Manager = this.barManager;
            this.contextMenu.Name = "mnuTreeListColumnsContext";
            this.contextMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.OnPopupMenuOpening);
            // 
            // optionsTree
            // 
            this.optionsTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.optionNameColumn,
            this.OptionsColumn});
            this.optionsTree.DataSource = null;
            this.optionsTree.Location = new System.Drawing.Point(212, 48);
            this.optionsTree.Name = "componentList";
            this.optionsTree.OptionsMenu.EnableColumnMenu = false;
            this.optionsTree.OptionsMenu.EnableFooterMenu = false;
            this.optionsTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.optionsTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.optionsTree.OptionsView.ShowColumns = false;
            this.optionsTree.OptionsView.ShowHorzLines = false;
            this.optionsTree.OptionsView.ShowIndicator = false;
            this.optionsTree.OptionsView.ShowVertLines = false;
            this.optionsTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.checkEditItem});
            this.optionsTree.SelectImageList = this.barImages;
            this.optionsTree.Size = new System.Drawing.Size(157, 376);
            this.optionsTree.TabIndex = 5;
            this.optionsTree.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.OnOptionsCompareNodeValues);
            this.optionsTree.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnGetCustomNodeCellEdit);
            this.optionsTree.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.OnBeforeFocusNode);
            this.optionsTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnOptionsNodeFocusChanged);
            this.optionsTree.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.OnOptionsCellValueChanged);
            this.optionsTree.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnOptionsMenuOpening);
            this.optionsTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown2);
            this.optionsTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // optionNameColumn
            // 
            this.optionNameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.optionNameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.optionNameColumn.FieldName = "Name";
            this.optionNameColumn.MinWidth = 49;
            this.optionNameColumn.Name = "treeListColumnName";
            this.optionNameColumn.OptionsColumn.AllowEdit = false;
            this.optionNameColumn.OptionsColumn.AllowFocus = false;
            this.optionNameColumn.OptionsColumn.AllowMove = false;
            this.optionNameColumn.OptionsColumn.AllowSize = false;
            this.optionNameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.optionNameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.optionNameColumn.Visible = true;
            this.optionNameColumn.VisibleIndex = 0;
            this.optionNameColumn.Width = 140;
            // 
            // OptionsColumn
            // 
            this.OptionsColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.OptionsColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.OptionsColumn.ColumnEdit = this.checkEditItem;
            this.OptionsColumn.FieldName = "Applied";
            this.OptionsColumn.Name = "treeListColumnApplied";
            this.OptionsColumn.OptionsColumn.AllowMove = false;
            this.OptionsColumn.OptionsColumn.AllowSize = false;
            this.OptionsColumn.OptionsColumn.FixedWidth = true;
            this.OptionsColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.OptionsColumn.ToolTip = "Applied";
            this.OptionsColumn.Visible = true;
            this.OptionsColumn.VisibleIndex = 1;
            this.OptionsColumn.Width = 20;
            // 
            // checkEditItem
            // 
            this.checkEditItem.Caption = "";
            this.checkEditItem.Name = "checkEdit1";
            this.checkEditItem.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ValidateElementChange);
            // 
            // detailsGroup
            // 
            this.detailsGroup.Controls.Add(this.loadingPanel);
            this.detailsGroup.Controls.Add(this.messageLabel);
            this.detailsGroup.Controls.Add(this.optionsTabs);
            this.detailsGroup.Location = new System.Drawing.Point(374, 0);
            this.detailsGroup.Name = "pnlEditComponents";
            this.detailsGroup.Size = new System.Drawing.Size(400, 424);
            this.detailsGroup.TabIndex = 6;
            // 
            // loadingPanel
            // 
            this.loadingPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.loadingPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.loadingPanel.Appearance.Options.UseBackColor = true;
            this.loadingPanel.AppearanceCaption.Font = new System.Drawing.Font("Arial", 12F);
            this.loadingPanel.AppearanceCaption.Options.UseFont = true;
            this.loadingPanel.AppearanceDescription.Font = new System.Drawing.Font("Arial", 8.25F);
            this.loadingPanel.AppearanceDescription.Options.UseFont = true;
            this.loadingPanel.BarAnimationElementThickness = 2;
            this.loadingPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.loadingPanel.Description = "Editing Component Type:\r\n \"＜省略＞1\"";
            this.loadingPanel.ImageHorzOffset = 20;
            this.loadingPanel.Location = new System.Drawing.Point(120, 202);
            this.loadingPanel.Name = "progressPanel1";
            this.loadingPanel.ShowCaption = false;
            this.loadingPanel.Size = new System.Drawing.Size(160, 39);
            this.loadingPanel.TabIndex = 2;
            this.loadingPanel.Visible = false;
            // 
            // messageLabel
            // 
            this.messageLabel.Appearance.Options.UseTextOptions = true;
            this.messageLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.messageLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageLabel.Location = new System.Drawing.Point(2, 20);
            this.messageLabel.Name = "lblEditTip";
            this.messageLabel.Size = new System.Drawing.Size(396, 402);
            this.messageLabel.TabIndex = 1;
            // 
            // optionsTabs
            // 
            this.optionsTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsTabs.Location = new System.Drawing.Point(2, 20);
            this.optionsTabs.Name = "tabEditComponents";
            this.optionsTabs.Padding = new System.Windows.Forms.Padding(8);
            this.optionsTabs.Size = new System.Drawing.Size(396, 402);
            this.optionsTabs.TabIndex = 0;
            this.optionsTabs.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.OnTabPageChanging);
            this.optionsTabs.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnTabPageChanged);
            // 
            // moduleLookUp
            // 
            this.moduleLookUp.Location = new System.Drawing.Point(253, 0);
            this.moduleLookUp.MenuManager = this.barManager;
            this.moduleLookUp.Name = "lkpComponentType";
            this.moduleLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.moduleLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName", "name5")});
            this.moduleLookUp.Properties.DisplayMember = "DisplayName";
            this.moduleLookUp.Properties.NullText = "";
            this.moduleLookUp.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.moduleLookUp.Properties.ShowFooter = false;
            this.moduleLookUp.Properties.ShowHeader = false;
            this.moduleLookUp.Properties.ValueMember = "Value";
            this.moduleLookUp.Size = new System.Drawing.Size(116, 20);
            this.moduleLookUp.StyleController = this.mainLayout;
            this.moduleLookUp.TabIndex = 3;
            this.moduleLookUp.EditValueChanged += new System.EventHandler(this.OnSearchTextChanged);
            // 
            // mainLayout
            // 
            this.mainLayout.AllowCustomization = false;
            this.mainLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainLayout.Controls.Add(this.exportDropDown);
            this.mainLayout.Controls.Add(this.closeButton);
            this.mainLayout.Controls.Add(this.elementTree);
            this.mainLayout.Controls.Add(this.pathEdit);
            this.mainLayout.Controls.Add(this.moduleLookUp);
            this.mainLayout.Controls.Add(this.detailsGroup);
            this.mainLayout.Controls.Add(this.optionsTree);
            this.mainLayout.Location = new System.Drawing.Point(9, 9);
            this.mainLayout.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.mainLayout.Name = "layoutControl1";
            this.mainLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1027, 12, 383, 564);
            this.mainLayout.OptionsFocus.EnableAutoTabOrder = false;
            this.mainLayout.Root = this.rootGroup;
            this.mainLayout.Size = new System.Drawing.Size(774, 424);
            this.mainLayout.TabIndex = 0;
            // 
            // exportDropDown
            // 
            this.exportDropDown.DropDownControl = this.elementContextMenu;
            this.exportDropDown.Location = new System.Drawing.Point(2, 400);
            this.exportDropDown.Margin = new System.Windows.Forms.Padding(0);
            this.exportDropDown.Name = "drpMnuElementOptions";
            this.exportDropDown.Size = new System.Drawing.Size(98, 22);
            this.exportDropDown.StyleController = this.mainLayout;
            this.exportDropDown.TabIndex = 1;
            this.exportDropDown.Text = "Options";
            this.exportDropDown.Click += new System.EventHandler(this.OnAddElementClick);
            // 
            // closeButton
            // 
            this.closeButton.Enabled = false;
            this.closeButton.Location = new System.Drawing.Point(104, 400);
            this.closeButton.Margin = new System.Windows.Forms.Padding(0);
            this.closeButton.Name = "btnUpdate";
            this.closeButton.Size = new System.Drawing.Size(96, 22);
            this.closeButton.StyleController = this.mainLayout;
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "Update";
            this.closeButton.Click += new System.EventHandler(this.DeleteSelectedElements);
            // 
            // elementTree
            // 
            this.elementTree.AllowDrop = true;
            this.elementTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.nameColumn,
            this.addressColumn,
            this.elementValueColumn,
            this.serialNoColumn,
            this.elementFlagColumn});
            this.elementTree.Cursor = System.Windows.Forms.Cursors.Default;
            this.elementTree.DataSource = null;
            this.elementTree.Location = new System.Drawing.Point(2, 2);
            this.elementTree.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.elementTree.Name = "elementsTree";
            this.elementTree.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.elementTree.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
            this.elementTree.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
            this.elementTree.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Extended;
            this.elementTree.OptionsFind.AlwaysVisible = true;
            this.elementTree.OptionsFind.FindDelay = 100;
            this.elementTree.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
            this.elementTree.OptionsFind.ShowClearButton = false;
            this.elementTree.OptionsFind.ShowCloseButton = false;
            this.elementTree.OptionsFind.ShowFindButton = false;
            this.elementTree.OptionsMenu.EnableColumnMenu = false;
            this.elementTree.OptionsMenu.EnableFooterMenu = false;
            this.elementTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.elementTree.OptionsSelection.MultiSelect = true;
            this.elementTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.elementTree.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.elementTree.OptionsView.ShowHorzLines = false;
            this.elementTree.OptionsView.ShowIndicator = false;
            this.elementTree.OptionsView.ShowSummaryFooter = true;
            this.elementTree.OptionsView.ShowVertLines = false;
            this.elementTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.spinEditTemplate,
            this.textEditTemplate});
            this.elementTree.SelectImageList = this.barImages;
            this.elementTree.Size = new System.Drawing.Size(203, 394);
            this.elementTree.TabIndex = 0;
            this.elementTree.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.HandleCompareNodeValues);
            this.elementTree.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.OnFilterNode);
            this.elementTree.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnElementCustomNodeCellEdit);
            this.elementTree.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(this.HandleBeforeCollapse);
            this.elementTree.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.OnBeforeDragNode);
            this.elementTree.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.HandleBeforeFocusNode);
            this.elementTree.AfterDragNode += new DevExpress.XtraTreeList.AfterDragNodeEventHandler(this.OnNodeDataChanged);
            this.elementTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.elementTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.ElementTree_FocusedNodeChanged);
            this.elementTree.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.HandleValidateName);
            this.elementTree.SelectionChanged += new System.EventHandler(this.UpdateButtonStates);
            this.elementTree.CustomDrawColumnHeader += new DevExpress.XtraTreeList.CustomDrawColumnHeaderEventHandler(this.HandleCustomDrawColumnHeader);
            this.elementTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.DrawTreeLineImage);
            this.elementTree.CustomDrawFooterCell += new DevExpress.XtraTreeList.CustomDrawFooterCellEventHandler(this.UpdateFooterText);
            this.elementTree.CustomDrawNodeImages += new DevExpress.XtraTreeList.CustomDrawNodeImagesEventHandler(this.HandleCustomDrawNodeImages);
            this.elementTree.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.HandleCellValueChanged);
            this.elementTree.ColumnFilterChanged += new System.EventHandler(this.HandleRefreshRequested);
            this.elementTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnElementDragDrop);
            this.elementTree.DragOver += new System.Windows.Forms.DragEventHandler(this.HandleDragOver);
            this.elementTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.elementTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnTreeMouseDown);
            // 
            // nameColumn
            // 
            this.nameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.nameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.nameColumn.FieldName = "Name";
            this.nameColumn.MinWidth = 34;
            this.nameColumn.Name = "treeListColumnElementName";
            this.nameColumn.OptionsColumn.AllowMove = false;
            this.nameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.nameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.nameColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Custom;
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
            // 
            // addressColumn
            // 
            this.addressColumn.AppearanceCell.Options.UseTextOptions = true;
            this.addressColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.addressColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.addressColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.addressColumn.Caption = "Type";
            this.addressColumn.FieldName = "Type";
            this.addressColumn.Name = "treeListColumnElementType";
            this.addressColumn.OptionsColumn.AllowMove = false;
            this.addressColumn.OptionsColumn.AllowSize = false;
            this.addressColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.addressColumn.Visible = true;
            this.addressColumn.VisibleIndex = 1;
            // 
            // elementValueColumn
            // 
            this.elementValueColumn.AppearanceCell.Options.UseTextOptions = true;
            this.elementValueColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.elementValueColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.elementValueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.elementValueColumn.Caption = "Value";
            this.elementValueColumn.FieldName = "Value";
            this.elementValueColumn.Name = "treeListColumnElementValue";
            this.elementValueColumn.OptionsColumn.AllowMove = false;
            this.elementValueColumn.OptionsColumn.AllowSize = false;
            this.elementValueColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.elementValueColumn.Visible = true;
            this.elementValueColumn.VisibleIndex = 2;
            // 
            // serialNoColumn
            // 
            this.serialNoColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.serialNoColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.serialNoColumn.FieldName = "SerialNo";
            this.serialNoColumn.MaxWidth = 68;
            this.serialNoColumn.MinWidth = 68;
            this.serialNoColumn.Name = "treeListColumnElementStatus";
            this.serialNoColumn.OptionsColumn.AllowMove = false;
            this.serialNoColumn.OptionsColumn.AllowSize = false;
            this.serialNoColumn.OptionsColumn.FixedWidth = true;
            this.serialNoColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.serialNoColumn.Visible = true;
            this.serialNoColumn.VisibleIndex = 3;
            this.serialNoColumn.Width = 68;
            // 
            // elementFlagColumn
            // 
            this.elementFlagColumn.Name = "treeListColumnElementApply";
            this.elementFlagColumn.OptionsColumn.AllowEdit = false;
            this.elementFlagColumn.OptionsColumn.AllowFocus = false;
            this.elementFlagColumn.OptionsColumn.AllowMove = false;
            this.elementFlagColumn.OptionsColumn.AllowSize = false;
            this.elementFlagColumn.OptionsColumn.AllowSort = false;
            this.elementFlagColumn.OptionsColumn.FixedWidth = true;
            this.elementFlagColumn.Visible = true;
            this.elementFlagColumn.VisibleIndex = 4;
            this.elementFlagColumn.Width = 20;
            // 
            // spinEditTemplate
            // 
            this.spinEditTemplate.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.spinEditTemplate.AutoHeight = false;
            this.spinEditTemplate.DisplayFormat.FormatString = "0";
            this.spinEditTemplate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditTemplate.EditFormat.FormatString = "0";
            this.spinEditTemplate.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditTemplate.IsFloatValue = false;
            this.spinEditTemplate.Mask.EditMask = "0";
            this.spinEditTemplate.MaxLength = 7;
            this.spinEditTemplate.Name = "repositorySpin";
            this.spinEditTemplate.NullText = "0";
            // 
            // textEditTemplate
            // 
            this.textEditTemplate.AutoHeight = false;
            this.textEditTemplate.Name = "repositoryIntegersOnly";
            // 
            // pathEdit
            // 
            this.pathEdit.Location = new System.Drawing.Point(253, 24);
            this.pathEdit.MenuManager = this.barManager;
            this.pathEdit.Name = "txtName";
            this.pathEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Clear)});
            this.pathEdit.Properties.EditValueChangedDelay = 500;
            this.pathEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.pathEdit.Size = new System.Drawing.Size(116, 20);
            this.pathEdit.StyleController = this.mainLayout;
            this.pathEdit.TabIndex = 4;
            this.pathEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnSearchButtonClick);
            this.pathEdit.EditValueChanged += new System.EventHandler(this.OnSearchTextChanged);
            this.pathEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ConfirmChange);
            // 
            // rootGroup
            // 
            this.rootGroup.CustomizationFormText = "Root";
            this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.rootGroup.GroupBordersVisible = false;
            this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.treeItem,
            this.firstSplitter,
            this.secondSplitter,
            this.middleLayoutItem,
            this.buttonsItem,
            this.statusItem,
            this.leftLayoutItem,
            this.spacerItem,
            this.labelItem,
            this.progressItem});
            this.rootGroup.Name = "Root";
            this.rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.rootGroup.Size = new System.Drawing.Size(774, 424);
            this.rootGroup.TextVisible = false;
            // 
            // treeItem
            // 
            this.treeItem.Control = this.detailsGroup;
            this.treeItem.CustomizationFormText = "Right";
            this.treeItem.Location = new System.Drawing.Point(374, 0);
            this.treeItem.MinSize = new System.Drawing.Size(400, 20);
            this.treeItem.Name = "Right";
            this.treeItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.treeItem.Size = new System.Drawing.Size(400, 424);
            this.treeItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.treeItem.TextSize = new System.Drawing.Size(0, 0);
            this.treeItem.TextVisible = false;
            // 
            // firstSplitter
            // 
            this.firstSplitter.AllowHotTrack = true;
            this.firstSplitter.CustomizationFormText = "splitterItem1";
            this.firstSplitter.Location = new System.Drawing.Point(207, 0);
            this.firstSplitter.Name = "splitterItem1";
            this.firstSplitter.Size = new System.Drawing.Size(5, 398);
            // 
            // secondSplitter
            // 
            this.secondSplitter.AllowHotTrack = true;
            this.secondSplitter.CustomizationFormText = "splitterItem2";
            this.secondSplitter.Location = new System.Drawing.Point(369, 0);
            this.secondSplitter.Name = "splitterItem2";
            this.secondSplitter.Size = new System.Drawing.Size(5, 424);
            // 
            // middleLayoutItem
            // 
            this.middleLayoutItem.Control = this.optionsTree;
            this.middleLayoutItem.CustomizationFormText = "treeComps";
            this.middleLayoutItem.Location = new System.Drawing.Point(212, 48);
            this.middleLayoutItem.Name = "treeComps";
            this.middleLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.middleLayoutItem.Size = new System.Drawing.Size(157, 376);
            this.middleLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.middleLayoutItem.TextVisible = false;
            // 
            // buttonsItem
            // 
            this.buttonsItem.Control = this.moduleLookUp;
            this.buttonsItem.Location = new System.Drawing.Point(212, 0);
            this.buttonsItem.Name = "ComponentType";
            this.buttonsItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
            this.buttonsItem.Size = new System.Drawing.Size(157, 24);
            this.buttonsItem.Text = "Type:";
            this.buttonsItem.TextSize = new System.Drawing.Size(38, 13);
            // 
            // statusItem
            // 
            this.statusItem.Control = this.pathEdit;
            this.statusItem.Location = new System.Drawing.Point(212, 24);
            this.statusItem.Name = "Name";
            this.statusItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
            this.statusItem.Size = new System.Drawing.Size(157, 24);
            this.statusItem.Text = "Name:";
            this.statusItem.TextSize = new System.Drawing.Size(38, 13);
            // 
            // leftLayoutItem
            // 
            this.leftLayoutItem.Control = this.elementTree;
            this.leftLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.leftLayoutItem.Name = "layoutControlItem1";
            this.leftLayoutItem.Size = new System.Drawing.Size(207, 398);
            this.leftLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.leftLayoutItem.TextVisible = false;
            // 
            // spacerItem
            // 
            this.spacerItem.AllowHotTrack = false;
            this.spacerItem.Location = new System.Drawing.Point(202, 398);
            this.spacerItem.Name = "emptySpaceItem1";
            this.spacerItem.Size = new System.Drawing.Size(10, 26);
            this.spacerItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // labelItem
            // 
            this.labelItem.Control = this.exportDropDown;
            this.labelItem.Location = new System.Drawing.Point(0, 398);
            this.labelItem.MaxSize = new System.Drawing.Size(102, 26);
            this.labelItem.MinSize = new System.Drawing.Size(102, 26);
            this.labelItem.Name = "layoutControlItem6";
            this.labelItem.Size = new System.Drawing.Size(102, 26);
            this.labelItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.labelItem.TextSize = new System.Drawing.Size(0, 0);
            this.labelItem.TextVisible = false;
            // 
            // progressItem
            // 
            this.progressItem.Control = this.closeButton;
            this.progressItem.Location = new System.Drawing.Point(102, 398);
            this.progressItem.MaxSize = new System.Drawing.Size(100, 26);
            this.progressItem.MinSize = new System.Drawing.Size(100, 26);
            this.progressItem.Name = "layoutControlItem8";
            this.progressItem.Size = new System.Drawing.Size(100, 26);
            this.progressItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.progressItem.TextSize = new System.Drawing.Size(0, 0);
            this.progressItem.TextVisible = false;
            // 
            // autoExpandCheck
            // 
            this.autoExpandCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.autoExpandCheck.EditValue = true;
            this.autoExpandCheck.Location = new System.Drawing.Point(9, 438);
            this.autoExpandCheck.Margin = new System.Windows.Forms.Padding(0, 2, 9, 0);
            this.autoExpandCheck.Name = "checkOnlyAppliedElements";
            this.autoExpandCheck.Properties.Caption = "Show Only Applied Elements";
            this.autoExpandCheck.Size = new System.Drawing.Size(512, 19);
            this.autoExpandCheck.TabIndex = 1;
            // 
            // autosaveCheckBox
            // 
            this.autosaveCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.autosaveCheckBox.EditValue = true;
            this.autosaveCheckBox.Location = new System.Drawing.Point(9, 457);
            this.autosaveCheckBox.Margin = new System.Windows.Forms.Padding(0, 0, 9, 2);
            this.autosaveCheckBox.Name = "checkExpandEntireTree";
            this.autosaveCheckBox.Properties.Caption = "Expand Entire Tree";
            this.autosaveCheckBox.Size = new System.Drawing.Size(512, 19);
            this.autosaveCheckBox.TabIndex = 2;
            // 
            // browseButton
            // 
            this.browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.browseButton.Location = new System.Drawing.Point(530, 446);
            this.browseButton.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.browseButton.Name = "btnXmlDelete";
            this.browseButton.Size = new System.Drawing.Size(80, 23);
            this.browseButton.TabIndex = 3;
            this.browseButton.Text = "Delete";
            this.browseButton.Click += new System.EventHandler(this.HandleButtonClick);
            // 
            // applyButton
            // 
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applyButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.applyButton.Location = new System.Drawing.Point(614, 446);
            this.applyButton.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
            this.applyButton.Name = "btnExportElement";
            this.applyButton.Size = new System.Drawing.Size(80, 23);
            this.applyButton.TabIndex = 4;
            this.applyButton.Text = "Export XML";
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(703, 446);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(0);
            this.cancelButton.Name = "btnCancel";
            this.cancelButton.Size = new System.Drawing.Size(80, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "&Close";
            this.cancelButton.Click += new System.EventHandler(this.HandleButtonClick);
            // 
            // ElementsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 478);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.autosaveCheckBox);
            this.Controls.Add(this.autoExpandCheck);
            this.Controls.Add(this.mainLayout);
            this.Controls.Add(this.leftDock);
            this.Controls.Add(this.rightDock);
            this.Controls.Add(this.bottomDock);
            this.Controls.Add(this.topDock);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 512);
            this.Name = "ElementsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HandleFormClosed);
            this.Load += new System.EventHandler(this.ElementsFormLoad);
            this.Shown += new System.EventHandler(this.ScrollToFocusedNodes);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CloseOnControlW);
            ((System.ComponentModel.ISupportInitialize)(this.elementContextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsGroup)).EndInit();
            this.detailsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optionsTabs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayout)).EndInit();
            this.mainLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.elementTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.middleLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoExpandCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autosaveCheckBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
