namespace LorneDor.UI
{
    public partial class ReporterPanel : AGInterfaces.UI.ModuleControl
    {
        #region Component Designer generated code

        private void BuildControls()
        {
            this.components = new System.ComponentModel.Container();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReporterPanel));
            FastReport.Design.DesignerSettings designerSettings1 = new FastReport.Design.DesignerSettings();
            FastReport.Design.DesignerRestrictions designerRestrictions1 = new FastReport.Design.DesignerRestrictions();
            FastReport.Export.Email.EmailSettings emailSettings1 = new FastReport.Export.Email.EmailSettings();
            FastReport.PreviewSettings previewSettings1 = new FastReport.PreviewSettings();
            FastReport.ReportSettings reportSettings1 = new FastReport.ReportSettings();
            this.reportsGroup = new DevExpress.XtraEditors.GroupControl();
            this.tlReportsList = new DevExpress.XtraTreeList.TreeList();
            this.dateColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.displayColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.descriptionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.checkEditor = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.actionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.detailColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.editTemplateButtonRepository = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.cloneButtonRepository = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.topDock = new DevExpress.XtraBars.BarDockControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.mainBar = new DevExpress.XtraBars.Bar();
            this.FilterButton = new DevExpress.XtraBars.BarButtonItem();
            this.previewButton = new DevExpress.XtraBars.BarButtonItem();
            this.editButton = new DevExpress.XtraBars.BarButtonItem();
            this.exportButton = new DevExpress.XtraBars.BarButtonItem();
            this.deleteButton = new DevExpress.XtraBars.BarButtonItem();
            this.designItem = new DevExpress.XtraBars.BarButtonItem();
            this.pinItem = new DevExpress.XtraBars.BarButtonItem();
            this.rightDock = new DevExpress.XtraBars.BarDockControl();
            this.leftDock = new DevExpress.XtraBars.BarDockControl();
            this.bottomDock = new DevExpress.XtraBars.BarDockControl();
            this.filterGroup = new DevExpress.XtraEditors.GroupControl();
            this.intervalSpin = new DevExpress.XtraEditors.SpinEdit();
            this.keepSourceCheck = new DevExpress.XtraEditors.CheckEdit();
            this.timeLabel = new DevExpress.XtraEditors.LabelControl();
            this.StartDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.StartTimeEdit = new DevExpress.XtraEditors.TimeEdit();
            this.EndDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.EndTimeEdit = new DevExpress.XtraEditors.TimeEdit();
            this.PeriodLookUp = new DevExpress.XtraEditors.LookUpEdit();
            this.applyOffsetCheck = new DevExpress.XtraEditors.CheckEdit();
            this.filterLabel = new DevExpress.XtraEditors.LabelControl();
            this.statusLabel = new DevExpress.XtraEditors.LabelControl();
            this.sourceTypeCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.mainTabs = new DevExpress.XtraTab.XtraTabControl();
            this.defaultTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.deviceSelector = new AGInterfaces.UI.DeviceSelectorControl();
            this.additionalTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.filterPanel = new DevExpress.XtraEditors.PanelControl();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.reportsListItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.filterItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.previewItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.statusItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.secondSplitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.environmentSettings = new FastReport.EnvironmentSettings();
            this.backgroundWorker = new AGInterfaces.UI.BackgroundWorkerWithToken();
            this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportsGroup)).BeginInit();
            this.reportsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlReportsList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTemplateButtonRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cloneButtonRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterGroup)).BeginInit();
            this.filterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intervalSpin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keepSourceCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartTimeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndTimeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applyOffsetCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceTypeCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabs)).BeginInit();
            this.mainTabs.SuspendLayout();
            this.defaultTabPage.SuspendLayout();
            this.additionalTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportsListItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondSplitterItem)).BeginInit();
            this.SuspendLayout();
            // 
            // reportsGroup
            // 
            this.reportsGroup.Controls.Add(this.tlReportsList);
            this.reportsGroup.Controls.Add(this.topDock);
            this.reportsGroup.Controls.Add(this.bottomDock);
            this.reportsGroup.Controls.Add(this.leftDock);
            this.reportsGroup.Controls.Add(this.rightDock);
            this.reportsGroup.Location = new System.Drawing.Point(0, 0);
            this.reportsGroup.MinimumSize = new System.Drawing.Size(185, 0);
            this.reportsGroup.Name = ResourceStringTable.GetString(31556);
            this.reportsGroup.Size = new System.Drawing.Size(260, 520);
            this.reportsGroup.TabIndex = 1;
            this.reportsGroup.Text = ResourceStringTable.GetString(31606);
            // 
            // tlReportsList
            // 
            this.tlReportsList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tlReportsList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.dateColumn,
            this.displayColumn,
            this.descriptionColumn,
            this.actionColumn,
            this.detailColumn});
            this.tlReportsList.DataSource = null;
            this.tlReportsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlReportsList.KeyFieldName = ResourceStringTable.GetString(32186);
            this.tlReportsList.Location = new System.Drawing.Point(2, 51);
            this.tlReportsList.Name = ResourceStringTable.GetString(32177);
            this.tlReportsList.OptionsCustomization.AllowQuickHideColumns = false;
            this.tlReportsList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.tlReportsList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.tlReportsList.OptionsView.ShowColumns = false;
            this.tlReportsList.OptionsView.ShowHorzLines = false;
            this.tlReportsList.OptionsView.ShowIndicator = false;
            this.tlReportsList.OptionsView.ShowVertLines = false;
            this.tlReportsList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.checkEditor,
            this.editTemplateButtonRepository,
            this.cloneButtonRepository});
            this.tlReportsList.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowForFocusedRow;
            this.tlReportsList.Size = new System.Drawing.Size(256, 467);
            this.tlReportsList.TabIndex = 0;
            this.tlReportsList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnGetCustomNodeCellEdit);
            this.tlReportsList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.tlReportsList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.CustomDrawReportCell);
            this.tlReportsList.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.OnCellValueChanged);
            this.tlReportsList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTreeKeyDown);
            // 
            // dateColumn
            // 
            this.dateColumn.FieldName = ResourceStringTable.GetString(32186);
            this.dateColumn.Name = ResourceStringTable.GetString(32163);
            // 
            // displayColumn
            // 
            this.displayColumn.Caption = ResourceStringTable.GetString(32223);
            this.displayColumn.FieldName = ResourceStringTable.GetString(32203);
            this.displayColumn.Name = ResourceStringTable.GetString(32192);
            this.displayColumn.OptionsColumn.AllowEdit = false;
            this.displayColumn.OptionsColumn.AllowSort = false;
            this.displayColumn.Visible = true;
            this.displayColumn.VisibleIndex = 0;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.Caption = ResourceStringTable.GetString(16504);
            this.descriptionColumn.ColumnEdit = this.checkEditor;
            this.descriptionColumn.FieldName = ResourceStringTable.GetString(16496);
            this.descriptionColumn.Name = ResourceStringTable.GetString(16482);
            this.descriptionColumn.OptionsColumn.AllowSize = false;
            this.descriptionColumn.OptionsColumn.AllowSort = false;
            this.descriptionColumn.OptionsColumn.FixedWidth = true;
            this.descriptionColumn.Width = 50;
            // 
            // checkEditor
            // 
            this.checkEditor.AutoHeight = false;
            this.checkEditor.Caption = ResourceStringTable.GetString(16529);
            this.checkEditor.Name = ResourceStringTable.GetString(16523);
            // 
            // actionColumn
            // 
            this.actionColumn.Caption = ResourceStringTable.GetString(16562);
            this.actionColumn.ColumnEdit = this.checkEditor;
            this.actionColumn.FieldName = ResourceStringTable.GetString(16552);
            this.actionColumn.Name = ResourceStringTable.GetString(16606);
            this.actionColumn.OptionsColumn.AllowSize = false;
            this.actionColumn.OptionsColumn.AllowSort = false;
            this.actionColumn.OptionsColumn.FixedWidth = true;
            this.actionColumn.Width = 50;
            // 
            // detailColumn
            // 
            this.detailColumn.Name = ResourceStringTable.GetString(16577);
            this.detailColumn.OptionsColumn.AllowSize = false;
            this.detailColumn.OptionsColumn.AllowSort = false;
            this.detailColumn.OptionsColumn.FixedWidth = true;
            this.detailColumn.Width = 20;
            // 
            // editTemplateButtonRepository
            // 
            this.editTemplateButtonRepository.AutoHeight = false;
            this.editTemplateButtonRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, ResourceStringTable.GetString(31783), -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, ResourceStringTable.GetString(31783), null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.editTemplateButtonRepository.Name = ResourceStringTable.GetString(31825);
            this.editTemplateButtonRepository.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnDesignButtonPressed);
            // 
            // cloneButtonRepository
            // 
            this.cloneButtonRepository.AutoHeight = false;
            this.cloneButtonRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, ResourceStringTable.GetString(31820), -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, ResourceStringTable.GetString(31820), null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.cloneButtonRepository.Name = ResourceStringTable.GetString(31871);
            this.cloneButtonRepository.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnAddReportButtonPressed);
            // 
            // topDock
            // 
            this.topDock.CausesValidation = false;
            this.topDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.topDock.Location = new System.Drawing.Point(2, 51);
            this.topDock.Manager = this.barManager;
            this.topDock.Size = new System.Drawing.Size(0, 467);
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainBar});
            this.barManager.DockControls.Add(this.rightDock);
            this.barManager.DockControls.Add(this.leftDock);
            this.barManager.DockControls.Add(this.topDock);
            this.barManager.DockControls.Add(this.bottomDock);
            this.barManager.Form = this.reportsGroup;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.FilterButton,
            this.deleteButton,
            this.designItem,
            this.editButton,
            this.exportButton,
            this.previewButton,
            this.pinItem});
            this.barManager.MaxItemId = 9;
            this.barManager.ShortcutItemClick += new DevExpress.XtraBars.ShortcutItemClickEventHandler(this.CancelShortcutIfUnfocused);
            // 
            // mainBar
            // 
            this.mainBar.BarName = ResourceStringTable.GetString(31947);
            this.mainBar.DockCol = 0;
            this.mainBar.DockRow = 0;
            this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.mainBar.FloatLocation = new System.Drawing.Point(377, 135);
            this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.FilterButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.previewButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.editButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.designItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.pinItem, true)});
            this.mainBar.OptionsBar.AllowQuickCustomization = false;
            this.mainBar.OptionsBar.DisableClose = true;
            this.mainBar.OptionsBar.DisableCustomization = true;
            this.mainBar.OptionsBar.DrawBorder = false;
            this.mainBar.OptionsBar.DrawDragBorder = false;
            this.mainBar.OptionsBar.UseWholeRow = true;
            this.mainBar.Text = ResourceStringTable.GetString(31947);
            // 
            // FilterButton
            // 
            this.FilterButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.FilterButton.Hint = ResourceStringTable.GetString(31965);
            this.FilterButton.Id = 0;
            this.FilterButton.ImageOptions.ImageIndex = 0;
            this.FilterButton.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(ResourceStringTable.GetString(31872))));
            this.FilterButton.Name = ResourceStringTable.GetString(31901);
            this.FilterButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnToggleItemClick);
            // 
            // previewButton
            // 
            this.previewButton.Hint = ResourceStringTable.GetString(31850);
            this.previewButton.Id = 7;
            this.previewButton.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(ResourceStringTable.GetString(32539))));
            this.previewButton.Name = ResourceStringTable.GetString(32575);
            this.previewButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ManageListSettings);
            // 
            // editButton
            // 
            this.editButton.Hint = ResourceStringTable.GetString(32553);
            this.editButton.Id = 3;
            this.editButton.ImageOptions.ImageIndex = 1;
            this.editButton.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(ResourceStringTable.GetString(32607))));
            this.editButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.editButton.Name = ResourceStringTable.GetString(32638);
            this.editButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddItemClick);
            // 
            // exportButton
            // 
            this.exportButton.Hint = ResourceStringTable.GetString(32619);
            this.exportButton.Id = 6;
            this.exportButton.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(ResourceStringTable.GetString(32609))));
            this.exportButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.exportButton.Name = ResourceStringTable.GetString(32644);
            this.exportButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddGroupItemClick);
            // 
            // deleteButton
            // 
            this.deleteButton.Hint = ResourceStringTable.GetString(32693);
            this.deleteButton.Id = 1;
            this.deleteButton.ImageOptions.ImageIndex = 2;
            this.deleteButton.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(ResourceStringTable.GetString(32674))));
            this.deleteButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.deleteButton.Name = ResourceStringTable.GetString(32706);
            this.deleteButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleAddReport);
            // 
            // designItem
            // 
            this.designItem.Hint = ResourceStringTable.GetString(32760);
            this.designItem.Id = 2;
            this.designItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(ResourceStringTable.GetString(31585))));
            this.designItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Delete)));
            this.designItem.Name = ResourceStringTable.GetString(31622);
            this.designItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DeleteSelectedReports);
            // 
            // pinItem
            // 
            this.pinItem.Hint = ResourceStringTable.GetString(31665);
            this.pinItem.Id = 8;
            this.pinItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(ResourceStringTable.GetString(31704))));
            this.pinItem.Name = ResourceStringTable.GetString(31720);
            this.pinItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenOutputFolder);
            // 
            // rightDock
            // 
            this.rightDock.CausesValidation = false;
            this.rightDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.rightDock.Location = new System.Drawing.Point(2, 20);
            this.rightDock.Manager = this.barManager;
            this.rightDock.Size = new System.Drawing.Size(256, 31);
            // 
            // leftDock
            // 
            this.leftDock.CausesValidation = false;
            this.leftDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.leftDock.Location = new System.Drawing.Point(2, 518);
            this.leftDock.Manager = this.barManager;
            this.leftDock.Size = new System.Drawing.Size(256, 0);
            // 
            // bottomDock
            // 
            this.bottomDock.CausesValidation = false;
            this.bottomDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.bottomDock.Location = new System.Drawing.Point(258, 51);
            this.bottomDock.Manager = this.barManager;
            this.bottomDock.Size = new System.Drawing.Size(0, 467);
            // 
            // filterGroup
            // 
            this.filterGroup.Controls.Add(this.intervalSpin);
            this.filterGroup.Controls.Add(this.keepSourceCheck);
            this.filterGroup.Controls.Add(this.timeLabel);
            this.filterGroup.Controls.Add(this.StartDateEdit);
            this.filterGroup.Controls.Add(this.StartTimeEdit);
            this.filterGroup.Controls.Add(this.EndDateEdit);
            this.filterGroup.Controls.Add(this.EndTimeEdit);
            this.filterGroup.Controls.Add(this.PeriodLookUp);
            this.filterGroup.Controls.Add(this.applyOffsetCheck);
            this.filterGroup.Controls.Add(this.filterLabel);
            this.filterGroup.Controls.Add(this.statusLabel);
            this.filterGroup.Controls.Add(this.sourceTypeCombo);
            this.filterGroup.Location = new System.Drawing.Point(265, 0);
            this.filterGroup.Margin = new System.Windows.Forms.Padding(0);
            this.filterGroup.MinimumSize = new System.Drawing.Size(0, 170);
            this.filterGroup.Name = ResourceStringTable.GetString(31766);
            this.filterGroup.Size = new System.Drawing.Size(265, 178);
            this.filterGroup.TabIndex = 2;
            this.filterGroup.Text = ResourceStringTable.GetString(31744);
            // 
            // intervalSpin
            // 
            this.intervalSpin.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.intervalSpin.Enabled = false;
            this.intervalSpin.Location = new System.Drawing.Point(215, 127);
            this.intervalSpin.Name = ResourceStringTable.GetString(31792);
            this.intervalSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.intervalSpin.Properties.IsFloatValue = false;
            this.intervalSpin.Properties.Mask.EditMask = ResourceStringTable.GetString(31779);
            this.intervalSpin.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.intervalSpin.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.intervalSpin.Properties.NullText = ResourceStringTable.GetString(32395);
            this.intervalSpin.Size = new System.Drawing.Size(45, 20);
            this.intervalSpin.TabIndex = 16;
            // 
            // keepSourceCheck
            // 
            this.keepSourceCheck.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStringTable.GetString(31974), this.bs, ResourceStringTable.GetString(32393), true));
            this.keepSourceCheck.Location = new System.Drawing.Point(11, 152);
            this.keepSourceCheck.Name = ResourceStringTable.GetString(32384);
            this.keepSourceCheck.Properties.Caption = ResourceStringTable.GetString(32444);
            this.keepSourceCheck.Size = new System.Drawing.Size(198, 19);
            this.keepSourceCheck.TabIndex = 17;
            // 
            // timeLabel
            // 
            this.timeLabel.Location = new System.Drawing.Point(11, 105);
            this.timeLabel.Name = ResourceStringTable.GetString(32426);
            this.timeLabel.Size = new System.Drawing.Size(60, 13);
            this.timeLabel.TabIndex = 15;
            this.timeLabel.Text = ResourceStringTable.GetString(32420);
            // 
            // StartDateEdit
            // 
            this.StartDateEdit.EditValue = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
            this.StartDateEdit.Location = new System.Drawing.Point(160, 52);
            this.StartDateEdit.Margin = new System.Windows.Forms.Padding(0);
            this.StartDateEdit.Name = ResourceStringTable.GetString(32464);
            this.StartDateEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.StartDateEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.StartDateEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.StartDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.StartDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.StartDateEdit.Properties.DisplayFormat.FormatString = ResourceStringTable.GetString(32098);
            this.StartDateEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.StartDateEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.StartDateEdit.Properties.Mask.EditMask = ResourceStringTable.GetString(32098);
            this.StartDateEdit.Size = new System.Drawing.Size(100, 20);
            this.StartDateEdit.TabIndex = 12;
            this.StartDateEdit.EditValueChanged += new System.EventHandler(this.OnCustomRangeChanged);
            // 
            // StartTimeEdit
            // 
            this.StartTimeEdit.EditValue = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
            this.StartTimeEdit.Location = new System.Drawing.Point(59, 52);
            this.StartTimeEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.StartTimeEdit.Name = ResourceStringTable.GetString(32156);
            this.StartTimeEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.StartTimeEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.StartTimeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.StartTimeEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.StartTimeEdit.Size = new System.Drawing.Size(100, 20);
            this.StartTimeEdit.TabIndex = 10;
            this.StartTimeEdit.EditValueChanged += new System.EventHandler(this.OnCustomRangeChanged);
            // 
            // EndDateEdit
            // 
            this.EndDateEdit.EditValue = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
            this.EndDateEdit.Location = new System.Drawing.Point(160, 77);
            this.EndDateEdit.Margin = new System.Windows.Forms.Padding(0);
            this.EndDateEdit.Name = ResourceStringTable.GetString(32142);
            this.EndDateEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.EndDateEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.EndDateEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.EndDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.EndDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.EndDateEdit.Properties.DisplayFormat.FormatString = ResourceStringTable.GetString(32098);
            this.EndDateEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.EndDateEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.EndDateEdit.Properties.Mask.EditMask = ResourceStringTable.GetString(32098);
            this.EndDateEdit.Size = new System.Drawing.Size(100, 20);
            this.EndDateEdit.TabIndex = 13;
            this.EndDateEdit.EditValueChanged += new System.EventHandler(this.OnCustomRangeChanged);
            // 
            // EndTimeEdit
            // 
            this.EndTimeEdit.EditValue = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
            this.EndTimeEdit.Location = new System.Drawing.Point(59, 77);
            this.EndTimeEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.EndTimeEdit.Name = ResourceStringTable.GetString(32450);
            this.EndTimeEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.EndTimeEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.EndTimeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.EndTimeEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.EndTimeEdit.Size = new System.Drawing.Size(100, 20);
            this.EndTimeEdit.TabIndex = 11;
            this.EndTimeEdit.EditValueChanged += new System.EventHandler(this.OnCustomRangeChanged);
            // 
            // PeriodLookUp
            // 
            this.PeriodLookUp.Location = new System.Drawing.Point(11, 27);
            this.PeriodLookUp.Margin = new System.Windows.Forms.Padding(0);
            this.PeriodLookUp.Name = ResourceStringTable.GetString(32500);
            this.PeriodLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PeriodLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStringTable.GetString(31988), ResourceStringTable.GetString(32510))});
            this.PeriodLookUp.Properties.DisplayMember = ResourceStringTable.GetString(31988);
            this.PeriodLookUp.Properties.NullText = "";
            this.PeriodLookUp.Properties.ValueMember = ResourceStringTable.GetString(31980);
            this.PeriodLookUp.Size = new System.Drawing.Size(249, 20);
            this.PeriodLookUp.TabIndex = 9;
            this.PeriodLookUp.EditValueChanged += new System.EventHandler(this.OnPeriodChanged);
            // 
            // applyOffsetCheck
            // 
            this.applyOffsetCheck.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStringTable.GetString(31974), this.bs, ResourceStringTable.GetString(32028), true));
            this.applyOffsetCheck.Location = new System.Drawing.Point(11, 127);
            this.applyOffsetCheck.Name = ResourceStringTable.GetString(32014);
            this.applyOffsetCheck.Properties.Caption = ResourceStringTable.GetString(32061);
            this.applyOffsetCheck.Size = new System.Drawing.Size(198, 19);
            this.applyOffsetCheck.TabIndex = 15;
            this.applyOffsetCheck.CheckedChanged += new System.EventHandler(this.OnEnableCheckChanged);
            // 
            // filterLabel
            // 
            this.filterLabel.Location = new System.Drawing.Point(11, 80);
            this.filterLabel.Name = ResourceStringTable.GetString(32081);
            this.filterLabel.Size = new System.Drawing.Size(10, 13);
            this.filterLabel.TabIndex = 3;
            this.filterLabel.Text = ResourceStringTable.GetString(32067);
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(11, 55);
            this.statusLabel.Name = ResourceStringTable.GetString(32064);
            this.statusLabel.Size = new System.Drawing.Size(22, 13);
            this.statusLabel.TabIndex = 2;
            this.statusLabel.Text = ResourceStringTable.GetString(32114);
            // 
            // sourceTypeCombo
            // 
            this.sourceTypeCombo.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStringTable.GetString(31974), this.bs, ResourceStringTable.GetString(32117), true));
            this.sourceTypeCombo.Location = new System.Drawing.Point(160, 102);
            this.sourceTypeCombo.MenuManager = this.barManager;
            this.sourceTypeCombo.Name = ResourceStringTable.GetString(31542);
            this.sourceTypeCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sourceTypeCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.sourceTypeCombo.Size = new System.Drawing.Size(100, 20);
            this.sourceTypeCombo.TabIndex = 14;
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.topPanel);
            this.layoutControl.Controls.Add(this.bottomPanel);
            this.layoutControl.Controls.Add(this.reportsGroup);
            this.layoutControl.Controls.Add(this.filterGroup);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = ResourceStringTable.GetString(31527);
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(958, 335, 250, 350);
            this.layoutControl.Root = this.rootLayoutGroup;
            this.layoutControl.Size = new System.Drawing.Size(530, 562);
            this.layoutControl.TabIndex = 3;
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.mainTabs);
            this.topPanel.Location = new System.Drawing.Point(265, 183);
            this.topPanel.Name = ResourceStringTable.GetString(31568);
            this.topPanel.Size = new System.Drawing.Size(265, 337);
            this.topPanel.TabIndex = 5;
            // 
            // mainTabs
            // 
            this.mainTabs.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabs.Location = new System.Drawing.Point(0, 0);
            this.mainTabs.Name = ResourceStringTable.GetString(32242);
            this.mainTabs.SelectedTabPage = this.defaultTabPage;
            this.mainTabs.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.mainTabs.Size = new System.Drawing.Size(265, 337);
            this.mainTabs.TabIndex = 5;
            this.mainTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.defaultTabPage,
            this.additionalTabPage});
            // 
            // defaultTabPage
            // 
            this.defaultTabPage.Controls.Add(this.deviceSelector);
            this.defaultTabPage.Name = ResourceStringTable.GetString(32239);
            this.defaultTabPage.Size = new System.Drawing.Size(259, 331);
            this.defaultTabPage.Text = ResourceStringTable.GetString(32281);
            // 
            // deviceSelector
            // 
            this.deviceSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceSelector.Location = new System.Drawing.Point(0, 0);
            this.deviceSelector.Name = ResourceStringTable.GetString(32277);
            this.deviceSelector.Size = new System.Drawing.Size(259, 331);
            this.deviceSelector.TabIndex = 0;
            this.deviceSelector.ViewOptions.Number = true;
            // 
            // additionalTabPage
            // 
            this.additionalTabPage.Controls.Add(this.filterPanel);
            this.additionalTabPage.Name = ResourceStringTable.GetString(32318);
            this.additionalTabPage.Size = new System.Drawing.Size(259, 331);
            this.additionalTabPage.Text = ResourceStringTable.GetString(32300);
            // 
            // filterPanel
            // 
            this.filterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterPanel.Location = new System.Drawing.Point(0, 0);
            this.filterPanel.Name = ResourceStringTable.GetString(32348);
            this.filterPanel.Size = new System.Drawing.Size(259, 331);
            this.filterPanel.TabIndex = 0;
            // 
            // bottomPanel
            // 
            this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.closeButton);
            this.bottomPanel.Location = new System.Drawing.Point(0, 520);
            this.bottomPanel.Name = ResourceStringTable.GetString(32753);
            this.bottomPanel.Size = new System.Drawing.Size(530, 42);
            this.bottomPanel.TabIndex = 4;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.closeButton.Location = new System.Drawing.Point(183, 9);
            this.closeButton.Name = ResourceStringTable.GetString(32739);
            this.closeButton.Size = new System.Drawing.Size(164, 24);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = ResourceStringTable.GetString(32740);
            this.closeButton.Click += new System.EventHandler(this.StartGeneration);
            // 
            // rootLayoutGroup
            // 
            this.rootLayoutGroup.CustomizationFormText = ResourceStringTable.GetString(16404);
            this.rootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootLayoutGroup.GroupBordersVisible = false;
            this.rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.reportsListItem,
            this.filterItem,
            this.previewItem,
            this.statusItem,
            this.splitterItem,
            this.secondSplitterItem});
            this.rootLayoutGroup.Name = ResourceStringTable.GetString(16404);
            this.rootLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.rootLayoutGroup.Size = new System.Drawing.Size(530, 562);
            this.rootLayoutGroup.TextVisible = false;
            // 
            // reportsListItem
            // 
            this.reportsListItem.Control = this.reportsGroup;
            this.reportsListItem.CustomizationFormText = ResourceStringTable.GetString(16399);
            this.reportsListItem.Location = new System.Drawing.Point(0, 0);
            this.reportsListItem.MinSize = new System.Drawing.Size(189, 24);
            this.reportsListItem.Name = ResourceStringTable.GetString(16399);
            this.reportsListItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.reportsListItem.Size = new System.Drawing.Size(260, 520);
            this.reportsListItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.reportsListItem.TextSize = new System.Drawing.Size(0, 0);
            this.reportsListItem.TextVisible = false;
            // 
            // filterItem
            // 
            this.filterItem.Control = this.filterGroup;
            this.filterItem.CustomizationFormText = ResourceStringTable.GetString(16444);
            this.filterItem.Location = new System.Drawing.Point(265, 0);
            this.filterItem.MinSize = new System.Drawing.Size(265, 174);
            this.filterItem.Name = ResourceStringTable.GetString(16444);
            this.filterItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.filterItem.Size = new System.Drawing.Size(265, 178);
            this.filterItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.filterItem.TextSize = new System.Drawing.Size(0, 0);
            this.filterItem.TextVisible = false;
            // 
            // previewItem
            // 
            this.previewItem.Control = this.bottomPanel;
            this.previewItem.CustomizationFormText = ResourceStringTable.GetString(16417);
            this.previewItem.Location = new System.Drawing.Point(0, 520);
            this.previewItem.MaxSize = new System.Drawing.Size(0, 42);
            this.previewItem.MinSize = new System.Drawing.Size(104, 42);
            this.previewItem.Name = ResourceStringTable.GetString(16417);
            this.previewItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.previewItem.Size = new System.Drawing.Size(530, 42);
            this.previewItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.previewItem.TextSize = new System.Drawing.Size(0, 0);
            this.previewItem.TextVisible = false;
            // 
            // statusItem
            // 
            this.statusItem.Control = this.topPanel;
            this.statusItem.CustomizationFormText = ResourceStringTable.GetString(32320);
            this.statusItem.Location = new System.Drawing.Point(265, 183);
            this.statusItem.Name = ResourceStringTable.GetString(32320);
            this.statusItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.statusItem.Size = new System.Drawing.Size(265, 337);
            this.statusItem.TextSize = new System.Drawing.Size(0, 0);
            this.statusItem.TextVisible = false;
            // 
            // splitterItem
            // 
            this.splitterItem.AllowHotTrack = true;
            this.splitterItem.CustomizationFormText = ResourceStringTable.GetString(32373);
            this.splitterItem.Location = new System.Drawing.Point(260, 0);
            this.splitterItem.Name = ResourceStringTable.GetString(32373);
            this.splitterItem.Size = new System.Drawing.Size(5, 520);
            // 
            // secondSplitterItem
            // 
            this.secondSplitterItem.AllowHotTrack = true;
            this.secondSplitterItem.Location = new System.Drawing.Point(265, 178);
            this.secondSplitterItem.Name = ResourceStringTable.GetString(32359);
            this.secondSplitterItem.Size = new System.Drawing.Size(265, 5);
            // 
            // environmentSettings
            // 
            designerSettings1.ApplicationConnection = null;
            designerSettings1.DefaultFont = new System.Drawing.Font(ResourceStringTable.GetString(32401), 10F);
            designerSettings1.Icon = null;
            designerSettings1.Restrictions = designerRestrictions1;
            designerSettings1.ShowInTaskbar = true;
            designerSettings1.Text = "";
            this.environmentSettings.DesignerSettings = designerSettings1;
            emailSettings1.Address = "";
            emailSettings1.Host = "";
            emailSettings1.MessageTemplate = "";
            emailSettings1.Name = "";
            emailSettings1.Password = "";
            emailSettings1.UserName = "";
            this.environmentSettings.EmailSettings = emailSettings1;
            previewSettings1.Buttons = ((FastReport.PreviewButtons)((((((((((FastReport.PreviewButtons.Print | FastReport.PreviewButtons.Open) 
            | FastReport.PreviewButtons.Save) 
            | FastReport.PreviewButtons.Email) 
            | FastReport.PreviewButtons.Find) 
            | FastReport.PreviewButtons.Zoom) 
            | FastReport.PreviewButtons.Outline) 
            | FastReport.PreviewButtons.Edit) 
            | FastReport.PreviewButtons.Watermark) 
            | FastReport.PreviewButtons.Navigator) 
            | FastReport.PreviewButtons.Close));
            previewSettings1.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStringTable.GetString(16470))));
            previewSettings1.SaveInitialDirectory = null;
            previewSettings1.ShowInTaskbar = true;
            previewSettings1.Text = "";
            this.environmentSettings.PreviewSettings = previewSettings1;
            reportSettings1.ImageLocationRoot = null;
            this.environmentSettings.ReportSettings = reportSettings1;
            this.environmentSettings.UIStyle = FastReport.Utils.UIStyle.Office2007Silver;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ProcessReportWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.OnReportProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnReportWorkCompleted);
            // 
            // ReporterPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.MinimumSize = new System.Drawing.Size(425, 270);
            this.Name = ResourceStringTable.GetString(31938);
            this.Size = new System.Drawing.Size(530, 562);
            this.Text = ResourceStringTable.GetString(31996);
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.SaveSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ApplySettings);
            this.Load += new System.EventHandler(this.OnPanelLoad);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportsGroup)).EndInit();
            this.reportsGroup.ResumeLayout(false);
            this.reportsGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlReportsList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editTemplateButtonRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cloneButtonRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterGroup)).EndInit();
            this.filterGroup.ResumeLayout(false);
            this.filterGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intervalSpin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keepSourceCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartTimeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndTimeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applyOffsetCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceTypeCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainTabs)).EndInit();
            this.mainTabs.ResumeLayout(false);
            this.defaultTabPage.ResumeLayout(false);
            this.additionalTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportsListItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondSplitterItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
