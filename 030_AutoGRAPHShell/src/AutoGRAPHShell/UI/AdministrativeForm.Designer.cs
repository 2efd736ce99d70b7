using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Columns;

namespace AutoGRAPHShell.UI
{
    partial class AdministrativeForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdministrativeForm));
            this.ApplyButton = new DevExpress.XtraEditors.SimpleButton();
            this.RestoreDefaultsButton = new DevExpress.XtraEditors.SimpleButton();
            this.ExpandButton = new DevExpress.XtraEditors.SimpleButton();
            this.AutosaveCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.ModuleGroup = new DevExpress.XtraEditors.GroupControl();
            this.LoadingPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.HeaderLabel = new DevExpress.XtraEditors.LabelControl();
            this.FooterPanel = new DevExpress.XtraEditors.PanelControl();
            this.moduleTree = new DevExpress.XtraTreeList.TreeList();
            this.NameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.LevelColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.StateEditor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.TreeImages = new DevExpress.Utils.ImageCollection(this.components);
            this.MemoEditor = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.SecurityLevelEditor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.IndicatorEditor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.MainLayout = new DevExpress.XtraLayout.LayoutControl();
            this.DetailsPanel = new DevExpress.XtraEditors.PanelControl();
            this.LeftDock = new DevExpress.XtraBars.BarDockControl();
            this.ToolbarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.MainBar = new DevExpress.XtraBars.Bar();
            this.StatusModeItem = new DevExpress.XtraBars.BarStaticItem();
            this.ApplyItem = new DevExpress.XtraBars.BarButtonItem();
            this.ResetItem = new DevExpress.XtraBars.BarButtonItem();
            this.ExitItem = new DevExpress.XtraBars.BarButtonItem();
            this.StatusInfoItem = new DevExpress.XtraBars.BarStaticItem();
            this.StatusBar = new DevExpress.XtraBars.Bar();
            this.StatusCountItem = new DevExpress.XtraBars.BarStaticItem();
            this.StatusUserItem = new DevExpress.XtraBars.BarStaticItem();
            this.StatusRoleItem = new DevExpress.XtraBars.BarStaticItem();
            this.StatusTimeItem = new DevExpress.XtraBars.BarStaticItem();
            this.StatusElementItem = new DevExpress.XtraBars.BarStaticItem();
            this.StatusSheetItem = new DevExpress.XtraBars.BarStaticItem();
            this.StatusModuleItem = new DevExpress.XtraBars.BarStaticItem();
            this.OptionsBar = new DevExpress.XtraBars.Bar();
            this.StatusSelectionItem = new DevExpress.XtraBars.BarStaticItem();
            this.ElementSelectorItem = new DevExpress.XtraBars.BarEditItem();
            this.ElementLookUpEditor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.ExpandItem = new DevExpress.XtraBars.BarButtonItem();
            this.CollapseItem = new DevExpress.XtraBars.BarButtonItem();
            this.RightDock = new DevExpress.XtraBars.BarDockControl();
            this.BottomDock = new DevExpress.XtraBars.BarDockControl();
            this.TopDock = new DevExpress.XtraBars.BarDockControl();
            this.RootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.TreeLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.LeftPanelItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.LeftSplitter = new DevExpress.XtraLayout.SplitterItem();
            this.LoadWorker = new AGInterfaces.UI.BackgroundWorkerWithToken();
            this.StatusStateItem = new DevExpress.XtraBars.BarStaticItem();
            ((System.ComponentModel.ISupportInitialize)(this.AutosaveCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleGroup)).BeginInit();
            this.ModuleGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FooterPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StateEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecurityLevelEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IndicatorEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainLayout)).BeginInit();
            this.MainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsPanel)).BeginInit();
            this.DetailsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToolbarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ElementLookUpEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftPanelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftSplitter)).BeginInit();
            this.SuspendLayout();
            // 
            // ApplyButton
            // 
            this.ApplyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ApplyButton.Location = new System.Drawing.Point(913, 410);
            this.ApplyButton.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.ApplyButton.Name = "buttonOK";
            this.ApplyButton.Size = new System.Drawing.Size(80, 23);
            this.ApplyButton.TabIndex = 2;
            this.ApplyButton.Text = "OK";
            this.ApplyButton.Click += new System.EventHandler(this.OnActionButtonClick);
            // 
            // RestoreDefaultsButton
            // 
            this.RestoreDefaultsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.RestoreDefaultsButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.RestoreDefaultsButton.Location = new System.Drawing.Point(997, 410);
            this.RestoreDefaultsButton.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
            this.RestoreDefaultsButton.Name = "buttonCancel";
            this.RestoreDefaultsButton.Size = new System.Drawing.Size(80, 23);
            this.RestoreDefaultsButton.TabIndex = 3;
            this.RestoreDefaultsButton.Text = "Cancel";
            // 
            // ExpandButton
            // 
            this.ExpandButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ExpandButton.Location = new System.Drawing.Point(1086, 410);
            this.ExpandButton.Margin = new System.Windows.Forms.Padding(0);
            this.ExpandButton.Name = "buttonAdvanced";
            this.ExpandButton.Size = new System.Drawing.Size(80, 23);
            this.ExpandButton.TabIndex = 4;
            this.ExpandButton.Text = "Advanced >";
            this.ExpandButton.Click += new System.EventHandler(this.OnActionButtonClick);
            // 
            // AutosaveCheckBox
            // 
            this.AutosaveCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AutosaveCheckBox.EditValue = true;
            this.AutosaveCheckBox.Location = new System.Drawing.Point(9, 412);
            this.AutosaveCheckBox.Margin = new System.Windows.Forms.Padding(0, 2, 9, 2);
            this.AutosaveCheckBox.Name = "chbAutoSize";
            this.AutosaveCheckBox.Properties.Caption = "Autosize after changes";
            this.AutosaveCheckBox.Size = new System.Drawing.Size(895, 19);
            this.AutosaveCheckBox.TabIndex = 1;
            // 
            // ModuleGroup
            // 
            this.ModuleGroup.Controls.Add(this.LoadingPanel);
            this.ModuleGroup.Controls.Add(this.HeaderLabel);
            this.ModuleGroup.Controls.Add(this.FooterPanel);
            this.ModuleGroup.Location = new System.Drawing.Point(569, 0);
            this.ModuleGroup.Name = "pnlSettings";
            this.ModuleGroup.Padding = new System.Windows.Forms.Padding(8);
            this.ModuleGroup.Size = new System.Drawing.Size(588, 392);
            this.ModuleGroup.TabIndex = 1;
            // 
            // LoadingPanel
            // 
            this.LoadingPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LoadingPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.LoadingPanel.Appearance.Options.UseBackColor = true;
            this.LoadingPanel.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F);
            this.LoadingPanel.AppearanceCaption.Options.UseFont = true;
            this.LoadingPanel.AppearanceDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.LoadingPanel.AppearanceDescription.Options.UseFont = true;
            this.LoadingPanel.BarAnimationElementThickness = 2;
            this.LoadingPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.LoadingPanel.Description = "Processing...";
            this.LoadingPanel.ImageHorzOffset = 20;
            this.LoadingPanel.Location = new System.Drawing.Point(214, 186);
            this.LoadingPanel.Name = "progressPanel";
            this.LoadingPanel.ShowCaption = false;
            this.LoadingPanel.Size = new System.Drawing.Size(160, 39);
            this.LoadingPanel.TabIndex = 2;
            this.LoadingPanel.Visible = false;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Appearance.Options.UseTextOptions = true;
            this.HeaderLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.HeaderLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.HeaderLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HeaderLabel.Location = new System.Drawing.Point(10, 28);
            this.HeaderLabel.Name = "NoSettingsLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(568, 354);
            this.HeaderLabel.TabIndex = 1;
            // 
            // FooterPanel
            // 
            this.FooterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.FooterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FooterPanel.Enabled = false;
            this.FooterPanel.Location = new System.Drawing.Point(10, 28);
            this.FooterPanel.Name = "settingsPanel";
            this.FooterPanel.Size = new System.Drawing.Size(568, 354);
            this.FooterPanel.TabIndex = 0;
            // 
            // moduleTree
            // 
            this.moduleTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.NameColumn,
            this.LevelColumn});
            this.moduleTree.DataSource = null;
            this.moduleTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.moduleTree.Location = new System.Drawing.Point(0, 93);
            this.moduleTree.Name = "tlGroups";
            this.moduleTree.OptionsBehavior.AutoNodeHeight = false;
            this.moduleTree.OptionsMenu.EnableColumnMenu = false;
            this.moduleTree.OptionsMenu.EnableFooterMenu = false;
            this.moduleTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.moduleTree.OptionsSelection.UseIndicatorForSelection = true;
            this.moduleTree.OptionsView.AutoWidth = false;
            this.moduleTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.moduleTree.OptionsView.ShowColumns = false;
            this.moduleTree.OptionsView.ShowHorzLines = false;
            this.moduleTree.OptionsView.ShowIndicator = false;
            this.moduleTree.OptionsView.ShowVertLines = false;
            this.moduleTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.MemoEditor,
            this.SecurityLevelEditor,
            this.IndicatorEditor,
            this.StateEditor});
            this.moduleTree.SelectImageList = this.TreeImages;
            this.moduleTree.Size = new System.Drawing.Size(564, 299);
            this.moduleTree.TabIndex = 0;
            this.moduleTree.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.CompareTreeNodes);
            this.moduleTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.HandleFocusedNodeChanged);
            this.moduleTree.FocusedColumnChanged += new DevExpress.XtraTreeList.FocusedColumnChangedEventHandler(this.HandleFocusedColumnChanged);
            this.moduleTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.DrawNodeCell);
            this.moduleTree.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.OnAccessValueChanged);
            this.moduleTree.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.ValidateFocusedCell);
            this.moduleTree.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UpdateHoverCursor);
            // 
            // NameColumn
            // 
            this.NameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.NameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.NameColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            this.NameColumn.MinWidth = 200;
            this.NameColumn.Name = "colName";
            this.NameColumn.OptionsColumn.AllowEdit = false;
            this.NameColumn.OptionsColumn.AllowMove = false;
            this.NameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.NameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.NameColumn.Visible = true;
            this.NameColumn.VisibleIndex = 0;
            this.NameColumn.Width = 218;
            // 
            // LevelColumn
            // 
            this.LevelColumn.ColumnEdit = this.StateEditor;
            this.LevelColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            this.LevelColumn.Name = "colType";
            this.LevelColumn.OptionsColumn.AllowMove = false;
            this.LevelColumn.OptionsColumn.AllowSize = false;
            this.LevelColumn.OptionsColumn.AllowSort = false;
            this.LevelColumn.OptionsColumn.FixedWidth = true;
            this.LevelColumn.Visible = true;
            this.LevelColumn.VisibleIndex = 1;
            this.LevelColumn.Width = 24;
            // 
            // StateEditor
            // 
            this.StateEditor.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.StateEditor.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("None", -1, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Groups", 0, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Users", 1, 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Variables", 2, 5)});
            this.StateEditor.LargeImages = this.TreeImages;
            this.StateEditor.Name = "comboBoxEditType";
            this.StateEditor.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.StateEditor.SmallImages = this.TreeImages;
            // 
            // TreeImages
            // 
            this.TreeImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageList16x16.ImageStream")));
            this.TreeImages.Images.SetKeyName(0, "Group.png");
            this.TreeImages.Images.SetKeyName(1, "StaticText.png");
            this.TreeImages.Images.SetKeyName(2, "attention_16x16.png");
            this.TreeImages.Images.SetKeyName(3, "AutoFilter.png");
            this.TreeImages.Images.SetKeyName(4, "CheckBoxChecked.png");
            this.TreeImages.Images.SetKeyName(5, "SolutionFile.png");
            this.TreeImages.Images.SetKeyName(6, "application_icon_png_1014.png");
            this.TreeImages.Images.SetKeyName(7, "check_16.png");
            this.TreeImages.Images.SetKeyName(8, "Clear.png");
            this.TreeImages.Images.SetKeyName(9, "ExportFile.png");
            this.TreeImages.Images.SetKeyName(10, "FieldWizardHS.png");
            this.TreeImages.Images.SetKeyName(11, "Refresh2.png");
            this.TreeImages.Images.SetKeyName(12, "dataprovider_-_csv.png");
            this.TreeImages.Images.SetKeyName(13, "Sort.png");
            this.TreeImages.Images.SetKeyName(14, "Export.png");
            this.TreeImages.Images.SetKeyName(15, "Print.png");
            this.TreeImages.Images.SetKeyName(16, "Attributes.png");
            this.TreeImages.Images.SetKeyName(17, "JoinAttributesToVector.png");
            this.TreeImages.Images.SetKeyName(18, "Account.png");
            this.TreeImages.Images.SetKeyName(19, "AddGroup.png");
            this.TreeImages.Images.SetKeyName(20, "Blank.png");
            this.TreeImages.Images.SetKeyName(21, "GrantAccess.png");
            this.TreeImages.Images.SetKeyName(22, "RemoveAccess.png");
            this.TreeImages.Images.SetKeyName(23, "RemoveGroup.png");
            this.TreeImages.Images.SetKeyName(24, "String.png");
            this.TreeImages.Images.SetKeyName(25, "MergeFiles.png");
            this.TreeImages.Images.SetKeyName(26, "More_16x16.png");
            this.TreeImages.Images.SetKeyName(27, "RemoveAccount.png");
            this.TreeImages.Images.SetKeyName(28, "SolutionExplorerItem.png");
            this.TreeImages.Images.SetKeyName(29, "RecentFile.png");
            this.TreeImages.Images.SetKeyName(30, "Copy.png");
            this.TreeImages.Images.SetKeyName(31, "ColumnProperties.png");
            // 
            // MemoEditor
            // 
            this.MemoEditor.Name = "repositoryItemMemoEdit1";
            // 
            // SecurityLevelEditor
            // 
            this.SecurityLevelEditor.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.SecurityLevelEditor.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Groups", "Groups", 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Users", "Users", 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Variables", "Variables", 5)});
            this.SecurityLevelEditor.LargeImages = this.TreeImages;
            this.SecurityLevelEditor.Name = "repositoryItemImageComboBox1";
            this.SecurityLevelEditor.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.SecurityLevelEditor.SmallImages = this.TreeImages;
            // 
            // IndicatorEditor
            // 
            this.IndicatorEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.IndicatorEditor.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.IndicatorEditor.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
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
            this.IndicatorEditor.LargeImages = this.TreeImages;
            this.IndicatorEditor.Name = "comboBoxEditDescription";
            this.IndicatorEditor.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.IndicatorEditor.SmallImages = this.TreeImages;
            this.IndicatorEditor.SuppressMouseEventOnOuterMouseClick = true;
            // 
            // MainLayout
            // 
            this.MainLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainLayout.Controls.Add(this.DetailsPanel);
            this.MainLayout.Controls.Add(this.ModuleGroup);
            this.MainLayout.Location = new System.Drawing.Point(9, 9);
            this.MainLayout.Margin = new System.Windows.Forms.Padding(0);
            this.MainLayout.Name = "layoutControl1";
            this.MainLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(819, 373, 538, 770);
            this.MainLayout.OptionsFocus.EnableAutoTabOrder = false;
            this.MainLayout.Root = this.RootLayoutGroup;
            this.MainLayout.Size = new System.Drawing.Size(1157, 392);
            this.MainLayout.TabIndex = 0;
            // 
            // DetailsPanel
            // 
            this.DetailsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.DetailsPanel.Controls.Add(this.moduleTree);
            this.DetailsPanel.Controls.Add(this.LeftDock);
            this.DetailsPanel.Controls.Add(this.RightDock);
            this.DetailsPanel.Controls.Add(this.BottomDock);
            this.DetailsPanel.Controls.Add(this.TopDock);
            this.DetailsPanel.Location = new System.Drawing.Point(0, 0);
            this.DetailsPanel.Name = "Settings";
            this.DetailsPanel.Size = new System.Drawing.Size(564, 392);
            this.DetailsPanel.TabIndex = 0;
            // 
            // LeftDock
            // 
            this.LeftDock.CausesValidation = false;
            this.LeftDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftDock.Location = new System.Drawing.Point(0, 93);
            this.LeftDock.Manager = this.ToolbarManager;
            this.LeftDock.Size = new System.Drawing.Size(0, 299);
            // 
            // ToolbarManager
            // 
            this.ToolbarManager.AllowCustomization = false;
            this.ToolbarManager.AllowQuickCustomization = false;
            this.ToolbarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.MainBar,
            this.StatusBar,
            this.OptionsBar});
            this.ToolbarManager.DockControls.Add(this.TopDock);
            this.ToolbarManager.DockControls.Add(this.BottomDock);
            this.ToolbarManager.DockControls.Add(this.LeftDock);
            this.ToolbarManager.DockControls.Add(this.RightDock);
            this.ToolbarManager.Form = this.DetailsPanel;
            this.ToolbarManager.Images = this.TreeImages;
            this.ToolbarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ApplyItem,
            this.ResetItem,
            this.ExitItem,
            this.StatusUserItem,
            this.StatusRoleItem,
            this.StatusTimeItem,
            this.StatusCountItem,
            this.StatusModeItem,
            this.StatusInfoItem,
            this.ElementSelectorItem,
            this.ExpandItem,
            this.CollapseItem,
            this.StatusSelectionItem,
            this.StatusElementItem,
            this.StatusSheetItem,
            this.StatusModuleItem});
            this.ToolbarManager.MaxItemId = 18;
            this.ToolbarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ElementLookUpEditor});
            // 
            // MainBar
            // 
            this.MainBar.BarName = StringResolver.Decode("", 60895);
            this.MainBar.DockCol = 0;
            this.MainBar.DockRow = 2;
            this.MainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.MainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.StatusModeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ApplyItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ResetItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ExitItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.StatusInfoItem)});
            this.MainBar.OptionsBar.DrawBorder = false;
            this.MainBar.OptionsBar.UseWholeRow = true;
            this.MainBar.Text = StringResolver.Decode("", 60895);
            // 
            // StatusModeItem
            // 
            this.StatusModeItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.StatusModeItem.Caption = StringResolver.Decode("", 59023);
            this.StatusModeItem.Id = 9;
            this.StatusModeItem.Name = StringResolver.Decode("", 62022);
            // 
            // ApplyItem
            // 
            this.ApplyItem.Caption = StringResolver.Decode("", 61135);
            this.ApplyItem.Id = 0;
            this.ApplyItem.ImageOptions.ImageIndex = 3;
            this.ApplyItem.Name = StringResolver.Decode("", 58129);
            this.ApplyItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.ApplyItem.Tag = StringResolver.Decode("", 61663);
            this.ApplyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSecurityLevelClick);
            // 
            // ResetItem
            // 
            this.ResetItem.Caption = StringResolver.Decode("", 57723);
            this.ResetItem.Id = 1;
            this.ResetItem.ImageOptions.ImageIndex = 4;
            this.ResetItem.Name = StringResolver.Decode("", 62584);
            this.ResetItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.ResetItem.Tag = StringResolver.Decode("", 61453);
            this.ResetItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSecurityLevelClick);
            // 
            // ExitItem
            // 
            this.ExitItem.Caption = StringResolver.Decode("", 60282);
            this.ExitItem.Id = 2;
            this.ExitItem.ImageOptions.ImageIndex = 5;
            this.ExitItem.Name = StringResolver.Decode("", 61417);
            this.ExitItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.ExitItem.Tag = StringResolver.Decode("", 62556);
            this.ExitItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSecurityLevelClick);
            // 
            // StatusInfoItem
            // 
            this.StatusInfoItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.StatusInfoItem.Caption = StringResolver.Decode("", 57848);
            this.StatusInfoItem.Enabled = false;
            this.StatusInfoItem.Id = 10;
            this.StatusInfoItem.Name = StringResolver.Decode("", 60246);
            // 
            // StatusBar
            // 
            this.StatusBar.BarName = StringResolver.Decode("", 57514);
            this.StatusBar.DockCol = 0;
            this.StatusBar.DockRow = 1;
            this.StatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.StatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.StatusCountItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.StatusUserItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.StatusRoleItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.StatusTimeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.StatusElementItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.StatusSheetItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.StatusModuleItem)});
            this.StatusBar.OptionsBar.DrawBorder = false;
            this.StatusBar.OptionsBar.UseWholeRow = true;
            this.StatusBar.Text = StringResolver.Decode("", 57514);
            // 
            // StatusCountItem
            // 
            this.StatusCountItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.StatusCountItem.Caption = StringResolver.Decode("", 60843);
            this.StatusCountItem.Id = 8;
            this.StatusCountItem.Name = StringResolver.Decode("", 59342);
            // 
            // StatusUserItem
            // 
            this.StatusUserItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.StatusUserItem.Caption = StringResolver.Decode("", 61391);
            this.StatusUserItem.Id = 3;
            this.StatusUserItem.ImageOptions.ImageIndex = 6;
            this.StatusUserItem.Name = StringResolver.Decode("", 61896);
            this.StatusUserItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // StatusRoleItem
            // 
            this.StatusRoleItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.StatusRoleItem.Caption = "Import JSON";
            this.StatusRoleItem.Id = 4;
            this.StatusRoleItem.ImageOptions.ImageIndex = 10;
            this.StatusRoleItem.Name = "barButtonImportJSON";
            this.StatusRoleItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // StatusTimeItem
            // 
            this.StatusTimeItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.StatusTimeItem.Caption = "Export CSV";
            this.StatusTimeItem.Id = 5;
            this.StatusTimeItem.ImageOptions.ImageIndex = 14;
            this.StatusTimeItem.Name = "barExportButton";
            this.StatusTimeItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // StatusElementItem
            // 
            this.StatusElementItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.StatusElementItem.Caption = "Export JSON";
            this.StatusElementItem.Id = 15;
            this.StatusElementItem.ImageOptions.ImageIndex = 18;
            this.StatusElementItem.Name = "barButtonExportJSON";
            this.StatusElementItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // StatusSheetItem
            // 
            this.StatusSheetItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.StatusSheetItem.Caption = StringResolver.Decode("", 63531);
            this.StatusSheetItem.Id = 16;
            this.StatusSheetItem.ImageOptions.ImageIndex = 22;
            this.StatusSheetItem.Name = StringResolver.Decode("", 61510);
            this.StatusSheetItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // StatusModuleItem
            // 
            this.StatusModuleItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.StatusModuleItem.Caption = StringResolver.Decode("", 57437);
            this.StatusModuleItem.Id = 17;
            this.StatusModuleItem.ImageOptions.ImageIndex = 26;
            this.StatusModuleItem.Name = StringResolver.Decode("", 60087);
            this.StatusModuleItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // OptionsBar
            // 
            this.OptionsBar.BarName = StringResolver.Decode("", 60207);
            this.OptionsBar.DockCol = 0;
            this.OptionsBar.DockRow = 0;
            this.OptionsBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.OptionsBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.StatusSelectionItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ElementSelectorItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ExpandItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.CollapseItem)});
            this.OptionsBar.OptionsBar.DrawBorder = false;
            this.OptionsBar.OptionsBar.UseWholeRow = true;
            this.OptionsBar.Text = "Tools";
            // 
            // StatusSelectionItem
            // 
            this.StatusSelectionItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.StatusSelectionItem.Caption = "barStaticItem7";
            this.StatusSelectionItem.Id = 14;
            this.StatusSelectionItem.Name = "barStaticItem7";
            // 
            // ElementSelectorItem
            // 
            this.ElementSelectorItem.AutoFillWidth = true;
            this.ElementSelectorItem.Edit = this.ElementLookUpEditor;
            this.ElementSelectorItem.EditWidth = 150;
            this.ElementSelectorItem.Id = 11;
            this.ElementSelectorItem.Name = "beiType";
            this.ElementSelectorItem.EditValueChanged += new System.EventHandler(this.OnRoleSelected);
            // 
            // ElementLookUpEditor
            // 
            this.ElementLookUpEditor.AutoHeight = false;
            this.ElementLookUpEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ElementLookUpEditor.DisplayMember = StringResolver.Decode("", 59262);
            this.ElementLookUpEditor.Name = "repositoryItemLookUpEdit1";
            this.ElementLookUpEditor.NullText = "";
            this.ElementLookUpEditor.ShowHeader = false;
            // 
            // ExpandItem
            // 
            this.ExpandItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ExpandItem.Caption = "Menu";
            this.ExpandItem.Id = 12;
            this.ExpandItem.ImageOptions.ImageIndex = 30;
            this.ExpandItem.Name = "barButtonMenu";
            this.ExpandItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.ExpandItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PopulateSettingsTree);
            // 
            // CollapseItem
            // 
            this.CollapseItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.CollapseItem.Caption = "barButton8";
            this.CollapseItem.Id = 13;
            this.CollapseItem.ImageOptions.ImageIndex = 31;
            this.CollapseItem.Name = "barButton1";
            this.CollapseItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.CollapseItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RemoveSelectedEntry);
            // 
            // RightDock
            // 
            this.RightDock.CausesValidation = false;
            this.RightDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.RightDock.Location = new System.Drawing.Point(0, 0);
            this.RightDock.Manager = this.ToolbarManager;
            this.RightDock.Size = new System.Drawing.Size(564, 93);
            // 
            // BottomDock
            // 
            this.BottomDock.CausesValidation = false;
            this.BottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomDock.Location = new System.Drawing.Point(0, 392);
            this.BottomDock.Manager = this.ToolbarManager;
            this.BottomDock.Size = new System.Drawing.Size(564, 0);
            // 
            // TopDock
            // 
            this.TopDock.CausesValidation = false;
            this.TopDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.TopDock.Location = new System.Drawing.Point(564, 93);
            this.TopDock.Manager = this.ToolbarManager;
            this.TopDock.Size = new System.Drawing.Size(0, 299);
            // 
            // RootLayoutGroup
            // 
            this.RootLayoutGroup.CustomizationFormText = "Root";
            this.RootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.RootLayoutGroup.GroupBordersVisible = false;
            this.RootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.TreeLayoutItem,
            this.LeftPanelItem,
            this.LeftSplitter});
            this.RootLayoutGroup.Name = "Root";
            this.RootLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.RootLayoutGroup.Size = new System.Drawing.Size(1157, 392);
            this.RootLayoutGroup.TextVisible = false;
            // 
            // TreeLayoutItem
            // 
            this.TreeLayoutItem.Control = this.ModuleGroup;
            this.TreeLayoutItem.CustomizationFormText = "layoutControlItem1";
            this.TreeLayoutItem.Location = new System.Drawing.Point(569, 0);
            this.TreeLayoutItem.MinSize = new System.Drawing.Size(450, 392);
            this.TreeLayoutItem.Name = "layoutItemSettingsPanel";
            this.TreeLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.TreeLayoutItem.Size = new System.Drawing.Size(588, 392);
            this.TreeLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.TreeLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.TreeLayoutItem.TextVisible = false;
            // 
            // LeftPanelItem
            // 
            this.LeftPanelItem.Control = this.DetailsPanel;
            this.LeftPanelItem.CustomizationFormText = "layoutControlItem1";
            this.LeftPanelItem.Location = new System.Drawing.Point(0, 0);
            this.LeftPanelItem.Name = "layoutControlItem2";
            this.LeftPanelItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.LeftPanelItem.Size = new System.Drawing.Size(564, 392);
            this.LeftPanelItem.TextSize = new System.Drawing.Size(0, 0);
            this.LeftPanelItem.TextVisible = false;
            // 
            // LeftSplitter
            // 
            this.LeftSplitter.AllowHotTrack = true;
            this.LeftSplitter.CustomizationFormText = "splitterItem1";
            this.LeftSplitter.Location = new System.Drawing.Point(564, 0);
            this.LeftSplitter.Name = "splitterItem1";
            this.LeftSplitter.Size = new System.Drawing.Size(5, 392);
            // 
            // LoadWorker
            // 
            this.LoadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnSaveDoWork);
            this.LoadWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.HandleWorkerCompleted);
            // 
            // StatusStateItem
            // 
            this.StatusStateItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.StatusStateItem.Caption = "Import CSV";
            this.StatusStateItem.Id = 5;
            this.StatusStateItem.ImageOptions.ImageIndex = 14;
            this.StatusStateItem.Name = "barStaticItem1";
            this.StatusStateItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // AdministrativeForm
            // 
            this.AcceptButton = this.ApplyButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.RestoreDefaultsButton;
            this.ClientSize = new System.Drawing.Size(1175, 442);
            this.Controls.Add(this.ExpandButton);
            this.Controls.Add(this.RestoreDefaultsButton);
            this.Controls.Add(this.ApplyButton);
            this.Controls.Add(this.AutosaveCheckBox);
            this.Controls.Add(this.MainLayout);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 480);
            this.Name = "Administration";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Administrative Portal";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.Load += new System.EventHandler(this.PopulateSettingsTree);
            this.Shown += new System.EventHandler(this.EnsureFocusedNodeVisible);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleCloseShortcut);
            ((System.ComponentModel.ISupportInitialize)(this.AutosaveCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleGroup)).EndInit();
            this.ModuleGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FooterPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StateEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecurityLevelEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IndicatorEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainLayout)).EndInit();
            this.MainLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DetailsPanel)).EndInit();
            this.DetailsPanel.ResumeLayout(false);
            this.DetailsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ToolbarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ElementLookUpEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftPanelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftSplitter)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton ApplyButton;
        private DevExpress.XtraEditors.SimpleButton RestoreDefaultsButton;
        private DevExpress.XtraEditors.SimpleButton ExpandButton;
        private DevExpress.XtraEditors.CheckEdit AutosaveCheckBox;
        private DevExpress.XtraEditors.GroupControl ModuleGroup;
        private DevExpress.XtraEditors.LabelControl HeaderLabel;
        private DevExpress.XtraEditors.PanelControl FooterPanel;
        private BarButtonItem ApplyItem;
        private BarButtonItem ResetItem;
        private BarButtonItem ExitItem;
        private BarButtonItem ExpandItem;
        private BarButtonItem CollapseItem;
        private BarStaticItem StatusModeItem;
        private BarStaticItem StatusInfoItem;
        private BarStaticItem StatusCountItem;
        private BarStaticItem StatusUserItem;
        private BarStaticItem StatusRoleItem;
        private BarStaticItem StatusTimeItem;
        private BarStaticItem StatusElementItem;
        private BarStaticItem StatusSheetItem;
        private BarStaticItem StatusModuleItem;
        private BarStaticItem StatusSelectionItem;
        private BarEditItem ElementSelectorItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit ElementLookUpEditor;
        private Bar MainBar;
        private Bar StatusBar;
        private Bar OptionsBar;
        private BarManager ToolbarManager;
        private BarDockControl TopDock;
        private BarDockControl BottomDock;
        private BarDockControl LeftDock;
        private BarDockControl RightDock;
        private DevExpress.XtraTreeList.TreeList moduleTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn NameColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn LevelColumn;
        private DevExpress.XtraLayout.LayoutControlGroup RootLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem TreeLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem LeftPanelItem;
        private DevExpress.XtraLayout.SplitterItem LeftSplitter;
        private DevExpress.XtraWaitForm.ProgressPanel LoadingPanel;
        private AGInterfaces.UI.BackgroundWorkerWithToken LoadWorker;
        private DevExpress.XtraBars.BarStaticItem StatusStateItem;
        private DevExpress.XtraEditors.PanelControl DetailsPanel;
        private DevExpress.Utils.ImageCollection TreeImages;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit MemoEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox StateEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox SecurityLevelEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox IndicatorEditor;
        private DevExpress.XtraLayout.LayoutControl MainLayout;

    }
}
