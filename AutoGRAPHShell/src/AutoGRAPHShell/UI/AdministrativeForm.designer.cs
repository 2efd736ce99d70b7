namespace AutoGRAPHShell.UI {
    public partial class AdministrativeForm : CustomSetupForm {

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdministrativeForm));
            this.applyButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.autoSaveCheck = new DevExpress.XtraEditors.CheckEdit();
            this.settingsGroup = new DevExpress.XtraEditors.GroupControl();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.loadingLabel = new DevExpress.XtraEditors.LabelControl();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.levelColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.levelColumnEditor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.stateImages = new DevExpress.Utils.ImageCollection(this.components);
            this.memoEditor = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.levelEditor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.buttonImages = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.treePanel = new DevExpress.XtraEditors.PanelControl();
            this.topDock = new DevExpress.XtraBars.BarDockControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.leftDock = new DevExpress.XtraBars.BarDockControl();
            this.bottomDock = new DevExpress.XtraBars.BarDockControl();
            this.rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.treeLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.leftLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.loadWorker = new AGInterfaces.UI.BackgroundWorkerWithToken();
            this.mainBar = new DevExpress.XtraBars.Bar();
            this.schemeItem = new DevExpress.XtraBars.BarStaticItem();
            this.saveItem = new DevExpress.XtraBars.BarButtonItem();
            this.resetItem = new DevExpress.XtraBars.BarButtonItem();
            this.closeItem = new DevExpress.XtraBars.BarButtonItem();
            this.syncStatusItem = new DevExpress.XtraBars.BarStaticItem();
            this.progressStatusItem = new DevExpress.XtraBars.BarStaticItem();
            this.moduleCountItem = new DevExpress.XtraBars.BarStaticItem();
            this.levelItem = new DevExpress.XtraBars.BarStaticItem();
            this.stateItem = new DevExpress.XtraBars.BarStaticItem();
            this.statusBar = new DevExpress.XtraBars.Bar();
            this.exportStatusItem = new DevExpress.XtraBars.BarStaticItem();
            this.filterItem = new DevExpress.XtraBars.BarStaticItem();
            this.countItem = new DevExpress.XtraBars.BarStaticItem();
            this.hintItem = new DevExpress.XtraBars.BarStaticItem();
            this.editBar = new DevExpress.XtraBars.Bar();
            this.editItem = new DevExpress.XtraBars.BarEditItem();
            this.lookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.addSchemeItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteSchemeItem = new DevExpress.XtraBars.BarButtonItem();
            this.schemeStatusItem = new DevExpress.XtraBars.BarStaticItem();
            this.rightDock = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.autoSaveCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsGroup)).BeginInit();
            this.settingsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.levelColumnEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.levelEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treePanel)).BeginInit();
            this.treePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).BeginInit();
            this.SuspendLayout();
            // 
            // applyButton
            // 
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applyButton.Location = new System.Drawing.Point(913, 410);
            this.applyButton.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.applyButton.Name = "OKButton";
            this.applyButton.Size = new System.Drawing.Size(80, 23);
            this.applyButton.TabIndex = 2;
            this.applyButton.Text = "BTN_OK";
            this.applyButton.Click += new System.EventHandler(this.HandleSaveClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(997, 410);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
            this.cancelButton.Name = "CancelButton";
            this.cancelButton.Size = new System.Drawing.Size(80, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "BTN_CANCEL";
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.Location = new System.Drawing.Point(1086, 410);
            this.saveButton.Margin = new System.Windows.Forms.Padding(0);
            this.saveButton.Name = "CloseApplicationButton";
            this.saveButton.Size = new System.Drawing.Size(80, 23);
            this.saveButton.TabIndex = 4;
            this.saveButton.Text = "CLOSE_APPLICATION";
            this.saveButton.Click += new System.EventHandler(this.HandleSaveClick);
            // 
            // autoSaveCheck
            // 
            this.autoSaveCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.autoSaveCheck.EditValue = true;
            this.autoSaveCheck.Location = new System.Drawing.Point(9, 412);
            this.autoSaveCheck.Margin = new System.Windows.Forms.Padding(0, 2, 9, 2);
            this.autoSaveCheck.Name = "TODAYSCreateMRsCheckEdit";
            this.autoSaveCheck.Properties.Caption = "NEW_MAIN_DISPLAY";
            this.autoSaveCheck.Size = new System.Drawing.Size(895, 19);
            this.autoSaveCheck.TabIndex = 1;
            // 
            // settingsGroup
            // 
            this.settingsGroup.Controls.Add(this.progressPanel);
            this.settingsGroup.Controls.Add(this.loadingLabel);
            this.settingsGroup.Controls.Add(this.bottomPanel);
            this.settingsGroup.Location = new System.Drawing.Point(569, 0);
            this.settingsGroup.Name = "SetupLabelGroupControl";
            this.settingsGroup.Padding = new System.Windows.Forms.Padding(8);
            this.settingsGroup.Size = new System.Drawing.Size(588, 392);
            this.settingsGroup.TabIndex = 1;
            // 
            // progressPanel
            // 
            this.progressPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F);
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.AppearanceDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.progressPanel.AppearanceDescription.Options.UseFont = true;
            this.progressPanel.BarAnimationElementThickness = 2;
            this.progressPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.progressPanel.Description = "LOADING_DESCRIPTION";
            this.progressPanel.ImageHorzOffset = 20;
            this.progressPanel.Location = new System.Drawing.Point(214, 186);
            this.progressPanel.Name = "ProgressPanel";
            this.progressPanel.ShowCaption = false;
            this.progressPanel.Size = new System.Drawing.Size(160, 39);
            this.progressPanel.TabIndex = 2;
            this.progressPanel.Visible = false;
            // 
            // loadingLabel
            // 
            this.loadingLabel.Appearance.Options.UseTextOptions = true;
            this.loadingLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.loadingLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.loadingLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loadingLabel.Location = new System.Drawing.Point(10, 28);
            this.loadingLabel.Name = "SetupLabelControl";
            this.loadingLabel.Size = new System.Drawing.Size(568, 354);
            this.loadingLabel.TabIndex = 1;
            // 
            // bottomPanel
            // 
            this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomPanel.Enabled = false;
            this.bottomPanel.Location = new System.Drawing.Point(10, 28);
            this.bottomPanel.Name = "AdminPanelControl";
            this.bottomPanel.Size = new System.Drawing.Size(568, 354);
            this.bottomPanel.TabIndex = 0;
            // 
            // treeList
            // 
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.nameColumn,
            this.levelColumn});
            this.treeList.DataSource = null;
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.Location = new System.Drawing.Point(0, 93);
            this.treeList.Name = "TL";
            this.treeList.OptionsBehavior.AutoNodeHeight = false;
            this.treeList.OptionsMenu.EnableColumnMenu = false;
            this.treeList.OptionsMenu.EnableFooterMenu = false;
            this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList.OptionsSelection.UseIndicatorForSelection = true;
            this.treeList.OptionsView.AutoWidth = false;
            this.treeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.treeList.OptionsView.ShowColumns = false;
            this.treeList.OptionsView.ShowHorzLines = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowVertLines = false;
            this.treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.memoEditor,
            this.levelEditor,
            this.buttonImages,
            this.levelColumnEditor});
            this.treeList.SelectImageList = this.stateImages;
            this.treeList.Size = new System.Drawing.Size(564, 299);
            this.treeList.TabIndex = 0;
            this.treeList.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.CompareTreeNodes);
            this.treeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.treeList.FocusedColumnChanged += new DevExpress.XtraTreeList.FocusedColumnChangedEventHandler(this.OnFocusedColumnChanged);
            this.treeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.OnCustomDrawNodeCell);
            this.treeList.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.OnCellValueChanged);
            this.treeList.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnEditorShowing);
            this.treeList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UpdateCursorOnMouseMove);
            // 
            // nameColumn
            // 
            this.nameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.nameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.nameColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            this.nameColumn.MinWidth = 200;
            this.nameColumn.Name = "treeListColumn1";
            this.nameColumn.OptionsColumn.AllowEdit = false;
            this.nameColumn.OptionsColumn.AllowMove = false;
            this.nameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.nameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
            this.nameColumn.Width = 218;
            // 
            // levelColumn
            // 
            this.levelColumn.ColumnEdit = this.levelColumnEditor;
            this.levelColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            this.levelColumn.Name = "ControlColumn";
            this.levelColumn.OptionsColumn.AllowMove = false;
            this.levelColumn.OptionsColumn.AllowSize = false;
            this.levelColumn.OptionsColumn.AllowSort = false;
            this.levelColumn.OptionsColumn.FixedWidth = true;
            this.levelColumn.Visible = true;
            this.levelColumn.VisibleIndex = 1;
            this.levelColumn.Width = 24;
            // 
            // levelColumnEditor
            // 
            this.levelColumnEditor.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.levelColumnEditor.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", -1, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("NEW_MAIN_MEASUREMENT_VIEW_PDF", 0, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("GENERALHTMLFORMAT_EXCEL", 1, 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("GENERALHTMLFORMAT_XML", 2, 5)});
            this.levelColumnEditor.LargeImages = this.stateImages;
            this.levelColumnEditor.Name = "AdminRepositoryComboItem";
            this.levelColumnEditor.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.levelColumnEditor.SmallImages = this.stateImages;
            // 
            // stateImages
            // 
            this.stateImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("avo.ImageStream")));
            this.stateImages.Images.SetKeyName(0, "AddMeasurement_black_16x16.png");
            this.stateImages.Images.SetKeyName(1, "print_black_16x16.png");
            this.stateImages.Images.SetKeyName(2, "Delete_black_16x16.png");
            this.stateImages.Images.SetKeyName(3, "EditSearchQuick2_image.png");
            this.stateImages.Images.SetKeyName(4, "Table1_image.png");
            this.stateImages.Images.SetKeyName(5, "Gallery_image.png");
            this.stateImages.Images.SetKeyName(6, "Images/Zoom/zoomfactor_16x16.png");
            this.stateImages.Images.SetKeyName(7, "images/charts/perquipmodel_16x16.png");
            this.stateImages.Images.SetKeyName(8, "font_16x16office.png");
            this.stateImages.Images.SetKeyName(9, "forecolor_16x16.png");
            this.stateImages.Images.SetKeyName(10, "conditional_formatting_16x16.png");
            this.stateImages.Images.SetKeyName(11, "lineweight_16x16.png");
            this.stateImages.Images.SetKeyName(12, "heading_16x16.png");
            this.stateImages.Images.SetKeyName(13, "captions_black_16x16.png");
            this.stateImages.Images.SetKeyName(14, "pagebreak_black_16x16.png");
            this.stateImages.Images.SetKeyName(15, "AdjustValue_black_16x16.png");
            this.stateImages.Images.SetKeyName(16, "note_16x16.png");
            this.stateImages.Images.SetKeyName(17, "note_16x16x32.png");
            this.stateImages.Images.SetKeyName(18, "lostfocustogrid_16x16.png");
            this.stateImages.Images.SetKeyName(19, "binaryfile_16x16.png");
            this.stateImages.Images.SetKeyName(20, "users_changepassword_16x16.png");
            this.stateImages.Images.SetKeyName(21, "information_16x16.png");
            this.stateImages.Images.SetKeyName(22, "data_16x16.png");
            this.stateImages.Images.SetKeyName(23, "pdfformfieldlist_16x16.png");
            this.stateImages.Images.SetKeyName(24, "AddDocumentSection_black_16x16.png");
            this.stateImages.Images.SetKeyName(25, "AddPage_black_16x16.png");
            this.stateImages.Images.SetKeyName(26, "database_16x16.png");
            this.stateImages.Images.SetKeyName(27, "Box_16x16.png");
            this.stateImages.Images.SetKeyName(28, "Import_16x16.png");
            this.stateImages.Images.SetKeyName(29, "CheckBoxSchedulerArea_16x16.png");
            this.stateImages.Images.SetKeyName(30, "Save2_image.png");
            this.stateImages.Images.SetKeyName(31, "downloads_folder_black_16x16.png");
            // 
            // memoEditor
            // 
            this.memoEditor.Name = "ViewPDFFileRepository";
            // 
            // levelEditor
            // 
            this.levelEditor.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.levelEditor.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("NEW_MAIN_MEASUREMENT_VIEW_PDF", "NEW_MAIN_MEASUREMENT_VIEW_PDF", 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("GENERALHTMLFORMAT_EXCEL", "GENERALHTMLFORMAT_EXCEL", 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("GENERALHTMLFORMAT_XML", "GENERALHTMLFORMAT_XML", 5)});
            this.levelEditor.LargeImages = this.stateImages;
            this.levelEditor.Name = "ExportToHtmlFormatsRepository";
            this.levelEditor.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.levelEditor.SmallImages = this.stateImages;
            // 
            // buttonImages
            // 
            this.buttonImages.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.buttonImages.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.buttonImages.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 6),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 7),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 10),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 11),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 4, 14),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 5, 15),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 6, 18),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 7, 19),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 8, 22),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 9, 23),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 10, 26),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 11, 27)});
            this.buttonImages.LargeImages = this.stateImages;
            this.buttonImages.Name = "SendEmailRepositoryComboItem";
            this.buttonImages.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.buttonImages.SmallImages = this.stateImages;
            this.buttonImages.SuppressMouseEventOnOuterMouseClick = true;
            // 
            // layoutControl
            // 
            this.layoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.layoutControl.Controls.Add(this.treePanel);
            this.layoutControl.Controls.Add(this.settingsGroup);
            this.layoutControl.Location = new System.Drawing.Point(9, 9);
            this.layoutControl.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl.Name = "layoutControl1";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(819, 373, 538, 770);
            this.layoutControl.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl.Root = this.rootLayoutGroup;
            this.layoutControl.Size = new System.Drawing.Size(1157, 392);
            this.layoutControl.TabIndex = 0;
            // 
            // treePanel
            // 
            this.treePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treePanel.Controls.Add(this.treeList);
            this.treePanel.Controls.Add(this.topDock);
            this.treePanel.Controls.Add(this.bottomDock);
            this.treePanel.Controls.Add(this.leftDock);
            this.treePanel.Controls.Add(this.rightDock);
            this.treePanel.Location = new System.Drawing.Point(0, 0);
            this.treePanel.Name = "groupControl1";
            this.treePanel.Size = new System.Drawing.Size(564, 392);
            this.treePanel.TabIndex = 0;
            // 
            // topDock
            // 
            this.topDock.CausesValidation = false;
            this.topDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.topDock.Location = new System.Drawing.Point(0, 93);
            this.topDock.Manager = this.barManager;
            this.topDock.Size = new System.Drawing.Size(0, 299);
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainBar,
            this.statusBar,
            this.editBar});
            this.barManager.DockControls.Add(this.rightDock);
            this.barManager.DockControls.Add(this.leftDock);
            this.barManager.DockControls.Add(this.topDock);
            this.barManager.DockControls.Add(this.bottomDock);
            this.barManager.Form = this.treePanel;
            this.barManager.Images = this.stateImages;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.saveItem,
            this.resetItem,
            this.closeItem,
            this.syncStatusItem,
            this.progressStatusItem,
            this.moduleCountItem,
            this.levelItem,
            this.schemeItem,
            this.stateItem,
            this.editItem,
            this.addSchemeItem,
            this.deleteSchemeItem,
            this.schemeStatusItem,
            this.exportStatusItem,
            this.filterItem,
            this.countItem});
            this.barManager.MaxItemId = 18;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.lookUpEdit});
            // 
            // rightDock
            // 
            this.rightDock.CausesValidation = false;
            this.rightDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.rightDock.Location = new System.Drawing.Point(0, 0);
            this.rightDock.Manager = this.barManager;
            this.rightDock.Size = new System.Drawing.Size(564, 93);
            // 
            // leftDock
            // 
            this.leftDock.CausesValidation = false;
            this.leftDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.leftDock.Location = new System.Drawing.Point(0, 392);
            this.leftDock.Manager = this.barManager;
            this.leftDock.Size = new System.Drawing.Size(564, 0);
            // 
            // bottomDock
            // 
            this.bottomDock.CausesValidation = false;
            this.bottomDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.bottomDock.Location = new System.Drawing.Point(564, 93);
            this.bottomDock.Manager = this.barManager;
            this.bottomDock.Size = new System.Drawing.Size(0, 299);
            // 
            // rootLayoutGroup
            // 
            this.rootLayoutGroup.CustomizationFormText = "Root";
            this.rootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootLayoutGroup.GroupBordersVisible = false;
            this.rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.treeLayoutItem,
            this.leftLayoutItem,
            this.splitterItem});
            this.rootLayoutGroup.Name = "Root";
            this.rootLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.rootLayoutGroup.Size = new System.Drawing.Size(1157, 392);
            this.rootLayoutGroup.TextVisible = false;
            // 
            // treeLayoutItem
            // 
            this.treeLayoutItem.Control = this.settingsGroup;
            this.treeLayoutItem.CustomizationFormText = "AT_DETECTED";
            this.treeLayoutItem.Location = new System.Drawing.Point(569, 0);
            this.treeLayoutItem.MinSize = new System.Drawing.Size(450, 392);
            this.treeLayoutItem.Name = "AT_DETECTED";
            this.treeLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.treeLayoutItem.Size = new System.Drawing.Size(588, 392);
            this.treeLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.treeLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.treeLayoutItem.TextVisible = false;
            // 
            // leftLayoutItem
            // 
            this.leftLayoutItem.Control = this.treePanel;
            this.leftLayoutItem.CustomizationFormText = "groupControl1";
            this.leftLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.leftLayoutItem.Name = "groupControl1";
            this.leftLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.leftLayoutItem.Size = new System.Drawing.Size(564, 392);
            this.leftLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.leftLayoutItem.TextVisible = false;
            // 
            // splitterItem
            // 
            this.splitterItem.AllowHotTrack = true;
            this.splitterItem.CustomizationFormText = "splitterItem3";
            this.splitterItem.Location = new System.Drawing.Point(564, 0);
            this.splitterItem.Name = "splitterItem3";
            this.splitterItem.Size = new System.Drawing.Size(5, 392);
            // 
            // loadWorker
            // 
            this.loadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.DoSave);
            this.loadWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnWorkerCompleted);
            // 
            // mainBar
            // 
            this.mainBar.BarName = "CanvasTools";
            this.mainBar.DockCol = 0;
            this.mainBar.DockRow = 2;
            this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.schemeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.resetItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.closeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.stateItem)});
            this.mainBar.OptionsBar.DrawBorder = false;
            this.mainBar.OptionsBar.UseWholeRow = true;
            this.mainBar.Text = "CanvasTools";
            // 
            // schemeItem
            // 
            this.schemeItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.schemeItem.Caption = "AG_SHELL_STYLE_PADORDERING";
            this.schemeItem.Id = 9;
            this.schemeItem.Name = "FieldSkip_BarStaticItem";
            // 
            // saveItem
            // 
            this.saveItem.Caption = "INCLUDE";
            this.saveItem.Id = 0;
            this.saveItem.ImageOptions.ImageIndex = 3;
            this.saveItem.Name = "ViewPDFBarButtonItem";
            this.saveItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.saveItem.Tag = "NEW_MAIN_MEASUREMENT_VIEW_PDF";
            this.saveItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSecurityLevelItemClick);
            // 
            // resetItem
            // 
            this.resetItem.Caption = "BTN_ICON_EXPORT_EXCEL";
            this.resetItem.Id = 1;
            this.resetItem.ImageOptions.ImageIndex = 4;
            this.resetItem.Name = "ExportToExcelBarButtonItem";
            this.resetItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.resetItem.Tag = "GENERALHTMLFORMAT_EXCEL";
            this.resetItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSecurityLevelItemClick);
            // 
            // closeItem
            // 
            this.closeItem.Caption = "GENERALHTMLFORMAT_XML";
            this.closeItem.Id = 2;
            this.closeItem.ImageOptions.ImageIndex = 5;
            this.closeItem.Name = "ExportToXMLBarButtonItem";
            this.closeItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.closeItem.Tag = "GENERALHTMLFORMAT_XML";
            this.closeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSecurityLevelItemClick);
            // 
            // syncStatusItem
            // 
            this.syncStatusItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.syncStatusItem.Caption = "ZOOM_FACTOR";
            this.syncStatusItem.Id = 3;
            this.syncStatusItem.ImageOptions.ImageIndex = 6;
            this.syncStatusItem.Name = "ZoomFactorStaticItem";
            this.syncStatusItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // progressStatusItem
            // 
            this.progressStatusItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.progressStatusItem.Caption = "FONT_FORECOLOR";
            this.progressStatusItem.Id = 4;
            this.progressStatusItem.ImageOptions.ImageIndex = 10;
            this.progressStatusItem.Name = "ForeColorBarStaticItem";
            this.progressStatusItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // moduleCountItem
            // 
            this.moduleCountItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.moduleCountItem.Caption = "CAPTION_BORDER";
            this.moduleCountItem.Id = 5;
            this.moduleCountItem.ImageOptions.ImageIndex = 14;
            this.moduleCountItem.Name = "ChartPenBarStaticItem";
            this.moduleCountItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // levelItem
            // 
            this.levelItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.levelItem.Caption = "FONT_HEADING";
            this.levelItem.Id = 8;
            this.levelItem.Name = "HeadingBarStaticItem";
            // 
            // stateItem
            // 
            this.stateItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.stateItem.Caption = "PAGEBREAK";
            this.stateItem.Enabled = false;
            this.stateItem.Id = 10;
            this.stateItem.Name = "PageBreakStaticItem";
            // 
            // statusBar
            // 
            this.statusBar.BarName = "Export";
            this.statusBar.DockCol = 0;
            this.statusBar.DockRow = 1;
            this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.levelItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.syncStatusItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.progressStatusItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.moduleCountItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportStatusItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.filterItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.countItem)});
            this.statusBar.OptionsBar.DrawBorder = false;
            this.statusBar.OptionsBar.UseWholeRow = true;
            this.statusBar.Text = "Export";
            // 
            // exportStatusItem
            // 
            this.exportStatusItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.exportStatusItem.Caption = "BTN_ICON_EXPORT_CSV";
            this.exportStatusItem.Id = 15;
            this.exportStatusItem.ImageOptions.ImageIndex = 18;
            this.exportStatusItem.Name = "ExportToCSVBarButtonItem";
            this.exportStatusItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // filterItem
            // 
            this.filterItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.filterItem.Caption = "BTN_ICON_EXPORT_INTERNAL_NETWORK";
            this.filterItem.Id = 16;
            this.filterItem.ImageOptions.ImageIndex = 22;
            this.filterItem.Name = "ExportToInternalNetworkCSVFolderBarButtonItem";
            this.filterItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // countItem
            // 
            this.countItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.countItem.Caption = "BTN_ICON_EXPORT_NETWORK";
            this.countItem.Id = 17;
            this.countItem.ImageOptions.ImageIndex = 26;
            this.countItem.Name = "ExportToCSVFolderBarButtonItem";
            this.countItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // hintItem
            // 
            this.hintItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hintItem.Caption = "CAPTION_BORDER";
            this.hintItem.Id = 5;
            this.hintItem.ImageOptions.ImageIndex = 14;
            this.hintItem.Name = "Admin_BarStaticItem";
            this.hintItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // editBar
            // 
            this.editBar.BarName = "MainToolbar";
            this.editBar.DockCol = 0;
            this.editBar.DockRow = 0;
            this.editBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.editBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.schemeStatusItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.editItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.addSchemeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteSchemeItem)});
            this.editBar.OptionsBar.DrawBorder = false;
            this.editBar.OptionsBar.UseWholeRow = true;
            this.editBar.Text = "MainToolbar";
            // 
            // editItem
            // 
            this.editItem.AutoFillWidth = true;
            this.editItem.Edit = this.lookUpEdit;
            this.editItem.EditWidth = 150;
            this.editItem.Id = 11;
            this.editItem.Name = "RepetitionRepositoryComboItem";
            this.editItem.EditValueChanged += new System.EventHandler(this.InitializeSecurityView);
            // 
            // lookUpEdit
            // 
            this.lookUpEdit.AutoHeight = false;
            this.lookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.lookUpEdit.DisplayMember = "Caption";
            this.lookUpEdit.Name = "AdvRepositoryComboItem";
            this.lookUpEdit.NullText = "";
            this.lookUpEdit.ShowHeader = false;
            // 
            // addSchemeItem
            // 
            this.addSchemeItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.addSchemeItem.Caption = "ADD_CHART_TO_DISPLAY";
            this.addSchemeItem.Id = 12;
            this.addSchemeItem.ImageOptions.ImageIndex = 30;
            this.addSchemeItem.Name = "SaveButtonItem";
            this.addSchemeItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.addSchemeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AddRole);
            // 
            // deleteSchemeItem
            // 
            this.deleteSchemeItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.deleteSchemeItem.Caption = "BTN_CANCEL";
            this.deleteSchemeItem.Id = 13;
            this.deleteSchemeItem.ImageOptions.ImageIndex = 31;
            this.deleteSchemeItem.Name = "CancelChartButtonItem";
            this.deleteSchemeItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.deleteSchemeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RemoveSelectedRecord);
            // 
            // schemeStatusItem
            // 
            this.schemeStatusItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.schemeStatusItem.Caption = "Actor_BarStaticItem";
            this.schemeStatusItem.Id = 14;
            this.schemeStatusItem.Name = "Actor_BarStaticItem";
            // 
            // AdministrativeForm
            // 
            this.AcceptButton = this.applyButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(1175, 442);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.autoSaveCheck);
            this.Controls.Add(this.layoutControl);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 480);
            this.Name = "AdministrativeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ADMINISTRATIVE_FORM";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HandleFormClosed);
            this.Load += new System.EventHandler(this.PopulateSettingsTree);
            this.Shown += new System.EventHandler(this.HandleTreeFocusChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleEscapeKey);
            ((System.ComponentModel.ISupportInitialize)(this.autoSaveCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsGroup)).EndInit();
            this.settingsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.levelColumnEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.levelEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treePanel)).EndInit();
            this.treePanel.ResumeLayout(false);
            this.treePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        // Its fields are declared once, in AdministrativeForm.cs.
    }
}
