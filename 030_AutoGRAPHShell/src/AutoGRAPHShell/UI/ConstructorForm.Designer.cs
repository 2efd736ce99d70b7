namespace AutoGRAPHShell.UI
{
    
    public partial class ConstructorForm : DevExpress.XtraEditors.XtraForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoGRAPHShell.UI.ConstructorForm));
            this.linkActionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.linkButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.descriptionMemo = new DevExpress.XtraEditors.MemoEdit();
            this.authorLabel = new DevExpress.XtraEditors.LabelControl();
            this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.fullTypeNameBox = new DevExpress.XtraEditors.TextEdit();
            this.versionLabel = new DevExpress.XtraEditors.LabelControl();
            this.assemblyPathBox = new DevExpress.XtraEditors.TextEdit();
            this.nameLabel = new DevExpress.XtraEditors.LabelControl();
            this.authorEdit = new DevExpress.XtraEditors.TextEdit();
            this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.installedGrid = new DevExpress.XtraGrid.GridControl();
            this.installedGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.rowNumberColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.linkUrlColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.linkNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.linkDeleteEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.linkOrderColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.linkTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.propertiesGroup = new DevExpress.XtraEditors.GroupControl();
            this.modulePropertiesTabs = new DevExpress.XtraTab.XtraTabControl();
            this.generalTab = new DevExpress.XtraTab.XtraTabPage();
            this.linksGrid = new DevExpress.XtraGrid.GridControl();
            this.linksView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.propNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.propValueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.orderColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.advancedTab = new DevExpress.XtraTab.XtraTabPage();
            this.panelsGrid = new DevExpress.XtraGrid.GridControl();
            this.panelsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelActionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.linkColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.propHiddenColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.visibleCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.actionButton = new DevExpress.XtraEditors.SimpleButton();
            this.captionEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.externalLabel = new DevExpress.XtraEditors.LabelControl();
            this.titleLabel = new DevExpress.XtraEditors.LabelControl();
            this.basicGroup = new DevExpress.XtraEditors.GroupControl();
            this.classTree = new DevExpress.XtraTreeList.TreeList();
            this.moduleNameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageList = new DevExpress.Utils.ImageCollection(this.components);
            this.additionalGroup = new DevExpress.XtraEditors.GroupControl();
            this.forceUpdateCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.topDock = new DevExpress.XtraBars.BarDockControl();
            this.bottomDock = new DevExpress.XtraBars.BarDockControl();
            this.leftDock = new DevExpress.XtraBars.BarDockControl();
            this.rightDock = new DevExpress.XtraBars.BarDockControl();
            this.addItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.integrationGroup = new DevExpress.XtraEditors.GroupControl();
            this.moduleLookUp = new DevExpress.XtraEditors.LookUpEdit();
            this.contextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.linkButtonEdit.BeginInit();
            this.descriptionMemo.Properties.BeginInit();
            this.fullTypeNameBox.Properties.BeginInit();
            this.assemblyPathBox.Properties.BeginInit();
            this.authorEdit.Properties.BeginInit();
            this.layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.installedGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.installedGridView)).BeginInit();
            this.linkDeleteEdit.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertiesGroup)).BeginInit();
            this.propertiesGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modulePropertiesTabs)).BeginInit();
            this.modulePropertiesTabs.SuspendLayout();
            this.generalTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.linksGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linksView)).BeginInit();
            this.advancedTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelsView)).BeginInit();
            this.panelButtonEdit.BeginInit();
            this.visibleCheckEdit.BeginInit();
            this.captionEdit.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.basicGroup)).BeginInit();
            this.basicGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.classTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalGroup)).BeginInit();
            this.additionalGroup.SuspendLayout();
            this.forceUpdateCheckEdit.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integrationGroup)).BeginInit();
            this.integrationGroup.SuspendLayout();
            this.moduleLookUp.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).BeginInit();
            this.SuspendLayout();
            
            this.linkActionColumn.AppearanceCell.Options.UseTextOptions = true;
            this.linkActionColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.linkActionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.linkActionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.linkActionColumn.Caption = resources.GetString("col0");
            this.linkActionColumn.ColumnEdit = this.linkButtonEdit;
            this.linkActionColumn.FieldName = "rtffileurl";
            this.linkActionColumn.Name = "colrtffileurl";
            this.linkActionColumn.OptionsColumn.AllowSize = false;
            this.linkActionColumn.OptionsColumn.FixedWidth = true;
            this.linkActionColumn.OptionsColumn.ReadOnly = true;
            this.linkActionColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.linkActionColumn.ToolTip = resources.GetString("col1");
            this.linkActionColumn.Visible = true;
            this.linkActionColumn.VisibleIndex = 5;
            this.linkActionColumn.Width = 48;
            
            this.linkButtonEdit.AutoHeight = false;
            this.linkButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.linkButtonEdit.Name = "repositoryBrowse";
            this.linkButtonEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryBrowse_ButtonPressed);
            
            this.descriptionMemo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionMemo.Location = new System.Drawing.Point(90, 340);
            this.descriptionMemo.Margin = new System.Windows.Forms.Padding(0);
            this.descriptionMemo.Name = "txtHelp";
            this.descriptionMemo.Properties.ReadOnly = true;
            this.descriptionMemo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.descriptionMemo.Size = new System.Drawing.Size(259, 56);
            this.descriptionMemo.TabIndex = 2;
            this.descriptionMemo.TabStop = false;
            
            this.authorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.authorLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.authorLabel.Location = new System.Drawing.Point(10, 340);
            this.authorLabel.Margin = new System.Windows.Forms.Padding(0);
            this.authorLabel.Name = "lblHelp";
            this.authorLabel.Size = new System.Drawing.Size(80, 20);
            this.authorLabel.TabIndex = 1;
            this.authorLabel.Text = resources.GetString("str0");
            
            this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.descriptionLabel.Location = new System.Drawing.Point(10, 448);
            this.descriptionLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.descriptionLabel.Name = "lblChecksum";
            this.descriptionLabel.Size = new System.Drawing.Size(80, 20);
            this.descriptionLabel.TabIndex = 7;
            this.descriptionLabel.Text = resources.GetString("str1");
            
            this.fullTypeNameBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.fullTypeNameBox.Location = new System.Drawing.Point(90, 424);
            this.fullTypeNameBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.fullTypeNameBox.Name = "txtCheckSum";
            this.fullTypeNameBox.Properties.ReadOnly = true;
            this.fullTypeNameBox.Size = new System.Drawing.Size(259, 20);
            this.fullTypeNameBox.TabIndex = 6;
            this.fullTypeNameBox.TabStop = false;
            
            this.versionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.versionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.versionLabel.Location = new System.Drawing.Point(10, 424);
            this.versionLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.versionLabel.Name = "lblSize";
            this.versionLabel.Size = new System.Drawing.Size(80, 20);
            this.versionLabel.TabIndex = 5;
            this.versionLabel.Text = resources.GetString("str2");
            
            this.assemblyPathBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.assemblyPathBox.Location = new System.Drawing.Point(90, 400);
            this.assemblyPathBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.assemblyPathBox.Name = "txtSize";
            this.assemblyPathBox.Properties.ReadOnly = true;
            this.assemblyPathBox.Size = new System.Drawing.Size(259, 20);
            this.assemblyPathBox.TabIndex = 4;
            this.assemblyPathBox.TabStop = false;
            
            this.nameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.nameLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.nameLabel.Location = new System.Drawing.Point(10, 400);
            this.nameLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.nameLabel.Name = "lblVersion";
            this.nameLabel.Size = new System.Drawing.Size(80, 20);
            this.nameLabel.TabIndex = 3;
            this.nameLabel.Text = resources.GetString("str3");
            
            this.authorEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.authorEdit.Location = new System.Drawing.Point(90, 448);
            this.authorEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.authorEdit.Name = "authorEdit";
            this.authorEdit.Properties.ReadOnly = true;
            this.authorEdit.Size = new System.Drawing.Size(259, 20);
            this.authorEdit.TabIndex = 8;
            this.authorEdit.TabStop = false;
            
            this.layoutPanel.ColumnCount = 1;
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 419F));
            this.layoutPanel.Controls.Add(this.installedGrid, 0, 1);
            this.layoutPanel.Controls.Add(this.propertiesGroup, 0, 2);
            this.layoutPanel.Controls.Add(this.actionButton, 0, 0);
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanel.Location = new System.Drawing.Point(10, 28);
            this.layoutPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.layoutPanel.Name = "tableLayoutAssembly";
            this.layoutPanel.RowCount = 3;
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 193F));
            this.layoutPanel.Size = new System.Drawing.Size(419, 355);
            this.layoutPanel.TabIndex = 0;
            
            this.installedGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.installedGrid.Location = new System.Drawing.Point(0, 32);
            this.installedGrid.MainView = this.installedGridView;
            this.installedGrid.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.installedGrid.Name = "grdepos";
            this.installedGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.linkButtonEdit,
            this.linkDeleteEdit});
            this.installedGrid.Size = new System.Drawing.Size(419, 130);
            this.installedGrid.TabIndex = 1;
            this.installedGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.installedGridView});
            this.installedGrid.DoubleClick += new System.EventHandler(this.HandleToggleChanged);
            this.installedGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownAsync);
            
            this.installedGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.rowNumberColumn,
            this.linkUrlColumn,
            this.linkNameColumn,
            this.linkOrderColumn,
            this.linkTypeColumn,
            this.linkActionColumn});
            this.installedGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            styleFormatCondition1.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            styleFormatCondition1.Appearance.Options.UseFont = true;
            styleFormatCondition1.Column = this.linkActionColumn;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition1.Expression = "True";
            this.installedGridView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
            this.installedGridView.GridControl = this.installedGrid;
            this.installedGridView.Name = "installedGridView";
            this.installedGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.installedGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.installedGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.installedGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.installedGridView.OptionsCustomization.AllowColumnMoving = false;
            this.installedGridView.OptionsCustomization.AllowFilter = false;
            this.installedGridView.OptionsCustomization.AllowGroup = false;
            this.installedGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.installedGridView.OptionsCustomization.AllowSort = false;
            this.installedGridView.OptionsMenu.EnableColumnMenu = false;
            this.installedGridView.OptionsMenu.EnableFooterMenu = false;
            this.installedGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.installedGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.installedGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.installedGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.installedGridView.OptionsNavigation.UseTabKey = false;
            this.installedGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.installedGridView.OptionsSelection.MultiSelect = true;
            this.installedGridView.OptionsView.ShowGroupPanel = false;
            this.installedGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.installedGridView.OptionsView.ShowIndicator = false;
            this.installedGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.installedGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.DrawGridCell);
            this.installedGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.UpdateEditorReadOnly);
            this.installedGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFocusedRowChanged);
            this.installedGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnCellValueChangedAsync);
            this.installedGridView.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.FilterModuleRow);
            this.installedGridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.ValidateModuleName);
            
            this.rowNumberColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.rowNumberColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rowNumberColumn.Caption = "#";
            this.rowNumberColumn.FieldName = "rowNumberColumn";
            this.rowNumberColumn.Name = "rowNumberColumn";
            this.rowNumberColumn.OptionsColumn.AllowEdit = false;
            this.rowNumberColumn.OptionsColumn.AllowFocus = false;
            this.rowNumberColumn.OptionsColumn.AllowSize = false;
            this.rowNumberColumn.OptionsColumn.FixedWidth = true;
            this.rowNumberColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.rowNumberColumn.Visible = true;
            this.rowNumberColumn.VisibleIndex = 0;
            this.rowNumberColumn.Width = 28;
            
            this.linkUrlColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.linkUrlColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.linkUrlColumn.Name = "linkUrlColumn";
            this.linkUrlColumn.OptionsColumn.AllowEdit = false;
            this.linkUrlColumn.OptionsColumn.AllowFocus = false;
            this.linkUrlColumn.OptionsColumn.AllowSize = false;
            this.linkUrlColumn.OptionsColumn.FixedWidth = true;
            this.linkUrlColumn.Visible = true;
            this.linkUrlColumn.VisibleIndex = 1;
            this.linkUrlColumn.Width = 20;
            
            this.linkNameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.linkNameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.linkNameColumn.Caption = "Value";
            this.linkNameColumn.ColumnEdit = this.linkDeleteEdit;
            this.linkNameColumn.FieldName = "LinkName";
            this.linkNameColumn.Name = "linkNameColumn";
            this.linkNameColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.linkNameColumn.Visible = true;
            this.linkNameColumn.VisibleIndex = 2;
            this.linkNameColumn.Width = 40;
            
            this.linkDeleteEdit.AutoHeight = false;
            this.linkDeleteEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)(-2), "", -1, false, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)(-1), "", -1, false, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)2)});
            this.linkDeleteEdit.Name = "linkDeleteEdit";
            this.linkDeleteEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnEditButtonPressedAsync);
            
            this.linkOrderColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.linkOrderColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.linkOrderColumn.Name = "linkOrderColumn";
            this.linkOrderColumn.OptionsColumn.AllowEdit = false;
            this.linkOrderColumn.OptionsColumn.AllowFocus = false;
            this.linkOrderColumn.OptionsColumn.AllowSize = false;
            this.linkOrderColumn.OptionsColumn.FixedWidth = true;
            this.linkOrderColumn.Visible = true;
            this.linkOrderColumn.VisibleIndex = 3;
            this.linkOrderColumn.Width = 20;
            
            this.linkTypeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.linkTypeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.linkTypeColumn.Caption = "Type";
            this.linkTypeColumn.FieldName = "Type";
            this.linkTypeColumn.Name = "linkTypeColumn";
            this.linkTypeColumn.OptionsColumn.AllowEdit = false;
            this.linkTypeColumn.OptionsColumn.AllowFocus = false;
            this.linkTypeColumn.Visible = true;
            this.linkTypeColumn.VisibleIndex = 4;
            this.linkTypeColumn.Width = 60;
            
            this.propertiesGroup.Controls.Add(this.modulePropertiesTabs);
            this.propertiesGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertiesGroup.Location = new System.Drawing.Point(0, 171);
            this.propertiesGroup.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.propertiesGroup.Name = "tableLayoutPanel2";
            this.propertiesGroup.Padding = new System.Windows.Forms.Padding(8);
            this.propertiesGroup.Size = new System.Drawing.Size(419, 184);
            this.propertiesGroup.TabIndex = 2;
            this.propertiesGroup.Visible = false;
            
            this.modulePropertiesTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modulePropertiesTabs.Location = new System.Drawing.Point(10, 28);
            this.modulePropertiesTabs.Margin = new System.Windows.Forms.Padding(0);
            this.modulePropertiesTabs.Name = "modulePropertiesTabs";
            this.modulePropertiesTabs.SelectedTabPage = this.generalTab;
            this.modulePropertiesTabs.Size = new System.Drawing.Size(399, 146);
            this.modulePropertiesTabs.TabIndex = 0;
            this.modulePropertiesTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.generalTab,
            this.advancedTab});
            
            this.generalTab.Controls.Add(this.linksGrid);
            this.generalTab.Name = "generalTab";
            this.generalTab.Padding = new System.Windows.Forms.Padding(8);
            this.generalTab.Size = new System.Drawing.Size(393, 118);
            this.generalTab.Text = resources.GetString("col0");
            
            this.linksGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linksGrid.Location = new System.Drawing.Point(8, 8);
            this.linksGrid.MainView = this.linksView;
            this.linksGrid.Name = "linksGrid";
            this.linksGrid.Size = new System.Drawing.Size(377, 102);
            this.linksGrid.TabIndex = 0;
            this.linksGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.linksView});
            
            this.linksView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.propNameColumn,
            this.propValueColumn,
            this.orderColumn});
            this.linksView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.linksView.GridControl = this.linksGrid;
            this.linksView.Name = "linksView";
            this.linksView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.linksView.OptionsBehavior.FocusLeaveOnTab = true;
            this.linksView.OptionsCustomization.AllowColumnMoving = false;
            this.linksView.OptionsCustomization.AllowFilter = false;
            this.linksView.OptionsCustomization.AllowGroup = false;
            this.linksView.OptionsCustomization.AllowQuickHideColumns = false;
            this.linksView.OptionsCustomization.AllowSort = false;
            this.linksView.OptionsMenu.EnableColumnMenu = false;
            this.linksView.OptionsMenu.EnableFooterMenu = false;
            this.linksView.OptionsMenu.EnableGroupPanelMenu = false;
            this.linksView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.linksView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.linksView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.linksView.OptionsNavigation.UseTabKey = false;
            this.linksView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.linksView.OptionsSelection.MultiSelect = true;
            this.linksView.OptionsView.ShowGroupPanel = false;
            this.linksView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.linksView.OptionsView.ShowIndicator = false;
            this.linksView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.linksView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gadevices_CustomRowCellEdit);
            this.linksView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnCellValueCommittedAsync);
            
            this.propNameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.propNameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.propNameColumn.Caption = "Property";
            this.propNameColumn.FieldName = "PropertyName";
            this.propNameColumn.Name = "propNameColumn";
            this.propNameColumn.OptionsColumn.AllowEdit = false;
            this.propNameColumn.OptionsColumn.AllowFocus = false;
            this.propNameColumn.OptionsColumn.AllowSize = false;
            this.propNameColumn.OptionsColumn.FixedWidth = true;
            this.propNameColumn.Visible = true;
            this.propNameColumn.VisibleIndex = 0;
            this.propNameColumn.Width = 140;
            
            this.propValueColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.propValueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.propValueColumn.Caption = "Value";
            this.propValueColumn.FieldName = "Value";
            this.propValueColumn.Name = "propValueColumn";
            this.propValueColumn.Visible = true;
            this.propValueColumn.VisibleIndex = 1;
            this.propValueColumn.Width = 40;
            
            this.orderColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.orderColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.orderColumn.Caption = "Type";
            this.orderColumn.FieldName = "Type";
            this.orderColumn.Name = "orderColumn";
            this.orderColumn.OptionsColumn.AllowEdit = false;
            this.orderColumn.OptionsColumn.AllowFocus = false;
            this.orderColumn.Visible = true;
            this.orderColumn.VisibleIndex = 2;
            this.orderColumn.Width = 60;
            
            this.advancedTab.Controls.Add(this.panelsGrid);
            this.advancedTab.Name = "advancedTab";
            this.advancedTab.Padding = new System.Windows.Forms.Padding(8);
            this.advancedTab.Size = new System.Drawing.Size(393, 118);
            this.advancedTab.Text = "Panels";
            
            this.panelsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelsGrid.Location = new System.Drawing.Point(8, 8);
            this.panelsGrid.MainView = this.panelsView;
            this.panelsGrid.Name = "panelsGrid";
            this.panelsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.panelButtonEdit,
            this.visibleCheckEdit});
            this.panelsGrid.Size = new System.Drawing.Size(377, 102);
            this.panelsGrid.TabIndex = 0;
            this.panelsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.panelsView});
            
            this.panelsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.panelNameColumn,
            this.panelActionColumn,
            this.linkColumn,
            this.propHiddenColumn});
            this.panelsView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.panelsView.GridControl = this.panelsGrid;
            this.panelsView.Name = "panelsView";
            this.panelsView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.panelsView.OptionsBehavior.FocusLeaveOnTab = true;
            this.panelsView.OptionsCustomization.AllowColumnMoving = false;
            this.panelsView.OptionsCustomization.AllowFilter = false;
            this.panelsView.OptionsCustomization.AllowGroup = false;
            this.panelsView.OptionsCustomization.AllowQuickHideColumns = false;
            this.panelsView.OptionsCustomization.AllowSort = false;
            this.panelsView.OptionsMenu.EnableColumnMenu = false;
            this.panelsView.OptionsMenu.EnableFooterMenu = false;
            this.panelsView.OptionsMenu.EnableGroupPanelMenu = false;
            this.panelsView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.panelsView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.panelsView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.panelsView.OptionsNavigation.UseTabKey = false;
            this.panelsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.panelsView.OptionsSelection.MultiSelect = true;
            this.panelsView.OptionsView.ShowGroupPanel = false;
            this.panelsView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.panelsView.OptionsView.ShowIndicator = false;
            this.panelsView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.panelsView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.CustomizeRowCellEdit);
            this.panelsView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnPanelCellValueChanged);
            this.panelsView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnModulesKeyDown);
            
            this.panelNameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.panelNameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.panelNameColumn.Caption = "Panel";
            this.panelNameColumn.FieldName = "PanelName";
            this.panelNameColumn.Name = "panelNameColumn";
            this.panelNameColumn.OptionsColumn.AllowEdit = false;
            this.panelNameColumn.OptionsColumn.AllowFocus = false;
            this.panelNameColumn.OptionsColumn.AllowSize = false;
            this.panelNameColumn.OptionsColumn.FixedWidth = true;
            this.panelNameColumn.Visible = true;
            this.panelNameColumn.VisibleIndex = 0;
            this.panelNameColumn.Width = 64;
            
            this.panelActionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.panelActionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.panelActionColumn.Caption = "Module";
            this.panelActionColumn.ColumnEdit = this.panelButtonEdit;
            this.panelActionColumn.FieldName = "ModuleName";
            this.panelActionColumn.Name = "panelActionColumn";
            this.panelActionColumn.Visible = true;
            this.panelActionColumn.VisibleIndex = 1;
            this.panelActionColumn.Width = 144;
            
            this.panelButtonEdit.AutoHeight = false;
            this.panelButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.panelButtonEdit.Name = "panelButtonEdit";
            this.panelButtonEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnModuleButtonPressed);
            
            this.linkColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.linkColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.linkColumn.Caption = "Link";
            this.linkColumn.FieldName = "Link";
            this.linkColumn.Name = "linkColumn";
            this.linkColumn.OptionsColumn.AllowEdit = false;
            this.linkColumn.ToolTip = "Linked module";
            this.linkColumn.Visible = true;
            this.linkColumn.VisibleIndex = 2;
            
            this.propHiddenColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.propHiddenColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.propHiddenColumn.Caption = "Hidden";
            this.propHiddenColumn.ColumnEdit = this.visibleCheckEdit;
            this.propHiddenColumn.FieldName = "Hidden";
            this.propHiddenColumn.Name = "propHiddenColumn";
            this.propHiddenColumn.ToolTip = "Hide the panel";
            this.propHiddenColumn.Visible = true;
            this.propHiddenColumn.VisibleIndex = 3;
            
            this.visibleCheckEdit.AutoHeight = false;
            this.visibleCheckEdit.Name = "visibleCheckEdit";
            
            this.actionButton.Enabled = false;
            this.actionButton.Location = new System.Drawing.Point(0, 0);
            this.actionButton.Margin = new System.Windows.Forms.Padding(0);
            this.actionButton.Name = "actionButton";
            this.actionButton.Size = new System.Drawing.Size(80, 23);
            this.actionButton.TabIndex = 0;
            this.actionButton.Text = "Refresh";
            this.actionButton.Click += new System.EventHandler(this.OnRefreshClick);
            
            this.captionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.captionEdit.Location = new System.Drawing.Point(82, 30);
            this.captionEdit.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.captionEdit.Name = "captionEdit";
            this.captionEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.captionEdit.Size = new System.Drawing.Size(347, 20);
            this.captionEdit.TabIndex = 1;
            this.captionEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.EditCaption);
            this.captionEdit.TextChanged += new System.EventHandler(this.OnCaptionTextChanged);
            
            this.externalLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.externalLabel.Location = new System.Drawing.Point(10, 30);
            this.externalLabel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.externalLabel.Name = "externalLabel";
            this.externalLabel.Size = new System.Drawing.Size(72, 20);
            this.externalLabel.TabIndex = 0;
            this.externalLabel.Text = "Caption:";
            
            this.titleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.titleLabel.Location = new System.Drawing.Point(9, 10);
            this.titleLabel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 10);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(52, 20);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = resources.GetString("str3");
            
            this.basicGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.basicGroup.Controls.Add(this.authorEdit);
            this.basicGroup.Controls.Add(this.descriptionLabel);
            this.basicGroup.Controls.Add(this.fullTypeNameBox);
            this.basicGroup.Controls.Add(this.versionLabel);
            this.basicGroup.Controls.Add(this.assemblyPathBox);
            this.basicGroup.Controls.Add(this.nameLabel);
            this.basicGroup.Controls.Add(this.descriptionMemo);
            this.basicGroup.Controls.Add(this.authorLabel);
            this.basicGroup.Controls.Add(this.classTree);
            this.basicGroup.Location = new System.Drawing.Point(9, 40);
            this.basicGroup.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
            this.basicGroup.Name = "basicGroup";
            this.basicGroup.Padding = new System.Windows.Forms.Padding(8);
            this.basicGroup.Size = new System.Drawing.Size(359, 478);
            this.basicGroup.TabIndex = 2;
            this.basicGroup.Text = "Modules";
            
            this.classTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.classTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.moduleNameColumn,
            this.nameColumn});
            this.classTree.DataSource = null;
            this.classTree.Location = new System.Drawing.Point(10, 29);
            this.classTree.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.classTree.Name = "classTree";
            this.classTree.OptionsBehavior.Editable = false;
            this.classTree.OptionsMenu.EnableColumnMenu = false;
            this.classTree.OptionsMenu.EnableFooterMenu = false;
            this.classTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.classTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.classTree.OptionsView.ShowColumns = false;
            this.classTree.OptionsView.ShowHorzLines = false;
            this.classTree.OptionsView.ShowIndicator = false;
            this.classTree.OptionsView.ShowVertLines = false;
            this.classTree.SelectImageList = this.imageList;
            this.classTree.Size = new System.Drawing.Size(339, 307);
            this.classTree.TabIndex = 0;
            this.classTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.classTree.CustomColumnDisplayText += new DevExpress.XtraTreeList.CustomColumnDisplayTextEventHandler(this.OnCustomColumnDisplayText);
            this.classTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.OnCustomDrawNodeCell);
            this.classTree.DoubleClick += new System.EventHandler(this.OnActionButtonClick);
            this.classTree.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnActionKeyPress);
            this.classTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ShowTreeContextMenu);
            
            this.moduleNameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.moduleNameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.moduleNameColumn.MinWidth = 34;
            this.moduleNameColumn.Name = "moduleNameColumn";
            this.moduleNameColumn.OptionsColumn.AllowSort = false;
            this.moduleNameColumn.Visible = true;
            this.moduleNameColumn.VisibleIndex = 0;
            this.moduleNameColumn.Width = 262;
            
            this.nameColumn.AppearanceCell.Options.UseTextOptions = true;
            this.nameColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.nameColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.OptionsColumn.AllowEdit = false;
            this.nameColumn.OptionsColumn.AllowFocus = false;
            this.nameColumn.OptionsColumn.AllowMove = false;
            this.nameColumn.OptionsColumn.AllowSize = false;
            this.nameColumn.OptionsColumn.AllowSort = false;
            this.nameColumn.OptionsColumn.FixedWidth = true;
            this.nameColumn.OptionsColumn.ReadOnly = true;
            this.nameColumn.OptionsFilter.AllowAutoFilter = false;
            this.nameColumn.OptionsFilter.AllowFilter = false;
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 1;
            this.nameColumn.Width = 30;
            
            this.imageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList.Images.SetKeyName(0, "group");
            this.imageList.Images.SetKeyName(1, "module");
            this.imageList.Images.SetKeyName(2, "link");
            
            this.additionalGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.additionalGroup.Controls.Add(this.forceUpdateCheckEdit);
            this.additionalGroup.Controls.Add(this.captionEdit);
            this.additionalGroup.Controls.Add(this.externalLabel);
            this.additionalGroup.Location = new System.Drawing.Point(377, 40);
            this.additionalGroup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.additionalGroup.Name = "additionalGroup";
            this.additionalGroup.Padding = new System.Windows.Forms.Padding(8);
            this.additionalGroup.Size = new System.Drawing.Size(439, 76);
            this.additionalGroup.TabIndex = 3;
            this.additionalGroup.Text = "Settings";
            
            this.forceUpdateCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.forceUpdateCheckEdit.Location = new System.Drawing.Point(10, 54);
            this.forceUpdateCheckEdit.MenuManager = this.barManager;
            this.forceUpdateCheckEdit.Name = "forceUpdateCheckEdit";
            this.forceUpdateCheckEdit.Properties.Caption = "Force update";
            this.forceUpdateCheckEdit.Size = new System.Drawing.Size(419, 19);
            this.forceUpdateCheckEdit.TabIndex = 3;
            this.forceUpdateCheckEdit.CheckedChanged += new System.EventHandler(this.ForceUpdateChanged);
            
            this.barManager.DockControls.Add(this.topDock);
            this.barManager.DockControls.Add(this.bottomDock);
            this.barManager.DockControls.Add(this.leftDock);
            this.barManager.DockControls.Add(this.rightDock);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.addItemButton});
            this.barManager.MaxItemId = 1;
            
            this.topDock.CausesValidation = false;
            this.topDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.topDock.Location = new System.Drawing.Point(0, 0);
            this.topDock.Manager = this.barManager;
            this.topDock.Size = new System.Drawing.Size(825, 0);
            
            this.bottomDock.CausesValidation = false;
            this.bottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomDock.Location = new System.Drawing.Point(0, 527);
            this.bottomDock.Manager = this.barManager;
            this.bottomDock.Size = new System.Drawing.Size(825, 0);
            
            this.leftDock.CausesValidation = false;
            this.leftDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftDock.Location = new System.Drawing.Point(0, 0);
            this.leftDock.Manager = this.barManager;
            this.leftDock.Size = new System.Drawing.Size(0, 527);
            
            this.rightDock.CausesValidation = false;
            this.rightDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightDock.Location = new System.Drawing.Point(825, 0);
            this.rightDock.Manager = this.barManager;
            this.rightDock.Size = new System.Drawing.Size(0, 527);
            
            this.addItemButton.Caption = "Export to HTML";
            this.addItemButton.Id = 0;
            this.addItemButton.Name = "addItemButton";
            this.addItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportModulesToHtml);
            
            this.integrationGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.integrationGroup.Controls.Add(this.layoutPanel);
            this.integrationGroup.Location = new System.Drawing.Point(377, 125);
            this.integrationGroup.Margin = new System.Windows.Forms.Padding(0);
            this.integrationGroup.Name = "integrationGroup";
            this.integrationGroup.Padding = new System.Windows.Forms.Padding(8);
            this.integrationGroup.Size = new System.Drawing.Size(439, 393);
            this.integrationGroup.TabIndex = 4;
            this.integrationGroup.Text = "Installed modules";
            
            this.moduleLookUp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.moduleLookUp.Location = new System.Drawing.Point(61, 10);
            this.moduleLookUp.Margin = new System.Windows.Forms.Padding(0, 1, 0, 10);
            this.moduleLookUp.Name = "moduleLookUp";
            this.moduleLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.moduleLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Module", 30, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "Description", 70, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.moduleLookUp.Properties.DisplayMember = "Name";
            this.moduleLookUp.Properties.NullText = "";
            this.moduleLookUp.Properties.ShowFooter = false;
            this.moduleLookUp.Properties.ShowHeader = false;
            this.moduleLookUp.Size = new System.Drawing.Size(755, 20);
            this.moduleLookUp.TabIndex = 1;
            this.moduleLookUp.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.LoadSchemeLookUp);
            this.moduleLookUp.EditValueChanged += new System.EventHandler(this.SchemeLookUpEditValueChanging);
            
            this.contextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addItemButton)});
            this.contextMenu.Manager = this.barManager;
            this.contextMenu.Name = "contextMenu";
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(825, 527);
            this.Controls.Add(this.integrationGroup);
            this.Controls.Add(this.additionalGroup);
            this.Controls.Add(this.basicGroup);
            this.Controls.Add(this.moduleLookUp);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.leftDock);
            this.Controls.Add(this.rightDock);
            this.Controls.Add(this.bottomDock);
            this.Controls.Add(this.topDock);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(841, 441);
            this.Name = "AssemblyView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Initialize";
            this.Deactivate += new System.EventHandler(this.CloseGridEditors);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Shown += new System.EventHandler(this.OnFocusedRowChanged);
            this.RightToLeftChanged += new System.EventHandler(this.OnLookAndFeelChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnFormKeyDown);
            
            this.linkButtonEdit.EndInit();
            this.descriptionMemo.Properties.EndInit();
            this.fullTypeNameBox.Properties.EndInit();
            this.assemblyPathBox.Properties.EndInit();
            this.authorEdit.Properties.EndInit();
            this.layoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.installedGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.installedGridView)).EndInit();
            this.linkDeleteEdit.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertiesGroup)).EndInit();
            this.propertiesGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.modulePropertiesTabs)).EndInit();
            this.modulePropertiesTabs.ResumeLayout(false);
            this.generalTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.linksGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linksView)).EndInit();
            this.advancedTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelsView)).EndInit();
            this.panelButtonEdit.EndInit();
            this.visibleCheckEdit.EndInit();
            this.captionEdit.Properties.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.basicGroup)).EndInit();
            this.basicGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.classTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalGroup)).EndInit();
            this.additionalGroup.ResumeLayout(false);
            this.forceUpdateCheckEdit.Properties.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integrationGroup)).EndInit();
            this.integrationGroup.ResumeLayout(false);
            this.moduleLookUp.Properties.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
