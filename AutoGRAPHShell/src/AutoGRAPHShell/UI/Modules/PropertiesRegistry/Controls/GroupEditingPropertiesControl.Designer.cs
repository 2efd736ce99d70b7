namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    partial class GroupEditingPropertiesControl
    {
        private void BuildLayout()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupEditingPropertiesControl));
            this.imageComboBoxMode = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.buttonEditFile = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.elementImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.propertyImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.treeList = new AutoGRAPHShell.UI.Controls.DisableRowTreeList();
            this.NameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ButtonColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ModeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ActionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.spinEditor = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.ValueColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.valueColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.DefaultButtonEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.enabledColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.endDateEditor = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.visibleColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockRight = new DevExpress.XtraBars.BarDockControl();
            this.addItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.deleteItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.moveItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.contextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new AutoGRAPHShell.UI.Controls.DisableRowGridView();
            this.GridNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GridMonitorColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GridGeoFenceColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GridValueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.valueColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dateFromColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.startDateEditor = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.dateFromColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.generalTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.gridTabPage = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.elementImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertyImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefaultButtonEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endDateEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endDateEditor.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDateEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDateEditor.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            this.gridTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageComboBoxMode
            // 
            this.imageComboBoxMode.AutoHeight = false;
            this.imageComboBoxMode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.imageComboBoxMode.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.imageComboBoxMode.Name = "repositoryItemImageComboBox1";
            // 
            // buttonEditFile
            // 
            this.buttonEditFile.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.buttonEditFile.AutoHeight = false;
            this.buttonEditFile.Name = "nameInputEdit";
            this.buttonEditFile.ReadOnly = true;
            // 
            // elementImageComboBox
            // 
            this.elementImageComboBox.AutoHeight = false;
            this.elementImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.elementImageComboBox.Name = "repositoryItemImageComboBox2";
            // 
            // propertyImageComboBox
            // 
            this.propertyImageComboBox.AutoHeight = false;
            this.propertyImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.propertyImageComboBox.Name = "repositoryItemImageComboBox3";
            // 
            // treeList
            // 
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.NameColumn,
            this.ButtonColumn,
            this.ModeColumn,
            this.ActionColumn,
            this.ValueColumn,
            this.valueColumn,
            this.enabledColumn,
            this.visibleColumn});
            this.treeList.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeList.DataSource = null;
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.Location = new System.Drawing.Point(0, 0);
            this.treeList.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.treeList.Name = "deviceConfigurationRowsDataGrid";
            this.treeList.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.treeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Extended;
            this.treeList.OptionsFind.AlwaysVisible = true;
            this.treeList.OptionsFind.FindDelay = 100;
            this.treeList.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
            this.treeList.OptionsFind.ShowClearButton = false;
            this.treeList.OptionsFind.ShowCloseButton = false;
            this.treeList.OptionsFind.ShowFindButton = false;
            this.treeList.OptionsMenu.EnableColumnMenu = false;
            this.treeList.OptionsMenu.EnableFooterMenu = false;
            this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList.OptionsSelection.MultiSelect = true;
            this.treeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.treeList.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.treeList.OptionsView.ShowHorzLines = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowVertLines = false;
            this.treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.DefaultButtonEditor,
            this.spinEditor,
            this.endDateEditor});
            this.treeList.SelectImageList = this.imageCollection;
            this.treeList.Size = new System.Drawing.Size(830, 380);
            this.treeList.TabIndex = 0;
            this.treeList.ToolTipController = this.toolTipController;
            this.treeList.CheckNodeEnabled += new System.EventHandler<AutoGRAPHShell.UI.Controls.NodeEnabledEventArgs>(this.UpdateNodeEnabled);
            this.treeList.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.HandleFilterNode);
            this.treeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnTreeNodeCellEdit);
            this.treeList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.OnTreeGetCellStyle);
            this.treeList.CustomColumnDisplayText += new DevExpress.XtraTreeList.CustomColumnDisplayTextEventHandler(this.DeviceConfigurationRowsDataGrid_CustomColumnDisplayText);
            this.treeList.CustomDrawColumnHeader += new DevExpress.XtraTreeList.CustomDrawColumnHeaderEventHandler(this.DeviceConfigurationRowsDataGrid_CustomDrawColumnHeader);
            this.treeList.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.HandleValueCellChanged);
            this.treeList.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.HandleRegistryCellValueChanged);
            this.treeList.ColumnFilterChanged += new System.EventHandler(this.OnTreeFilterChanged);
            this.treeList.DoubleClick += new System.EventHandler(this.OnUpdateMenuState);
            this.treeList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTreeListKeyDown);
            this.treeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTreeMouseClickEdit);
            this.treeList.MouseLeave += new System.EventHandler(this.OnTreeMouseLeave);
            this.treeList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnTreeMouseHover);
            this.treeList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnTreeMouseDown);
            // 
            // NameColumn
            // 
            this.NameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.NameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.NameColumn.Caption = "Параметр";
            this.NameColumn.FieldName = "Name";
            this.NameColumn.MinWidth = 100;
            this.NameColumn.Name = "snColumn";
            this.NameColumn.OptionsColumn.AllowEdit = false;
            this.NameColumn.OptionsColumn.AllowMove = false;
            this.NameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.NameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.NameColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Custom;
            this.NameColumn.Visible = true;
            this.NameColumn.VisibleIndex = 0;
            this.NameColumn.Width = 204;
            // 
            // ButtonColumn
            // 
            this.ButtonColumn.AppearanceCell.Options.UseTextOptions = true;
            this.ButtonColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ButtonColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ButtonColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ButtonColumn.Caption = "ValueName";
            this.ButtonColumn.FieldName = "Identifier";
            this.ButtonColumn.MinWidth = 100;
            this.ButtonColumn.Name = "nameColumn";
            this.ButtonColumn.OptionsColumn.AllowEdit = false;
            this.ButtonColumn.OptionsColumn.AllowMove = false;
            this.ButtonColumn.OptionsColumn.AllowSize = false;
            this.ButtonColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.ButtonColumn.Visible = true;
            this.ButtonColumn.VisibleIndex = 1;
            this.ButtonColumn.Width = 100;
            // 
            // ModeColumn
            // 
            this.ModeColumn.AppearanceCell.Options.UseTextOptions = true;
            this.ModeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ModeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ModeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ModeColumn.Caption = "Value";
            this.ModeColumn.FieldName = "Number";
            this.ModeColumn.MinWidth = 100;
            this.ModeColumn.Name = "parameterValueColumn";
            this.ModeColumn.OptionsColumn.AllowEdit = false;
            this.ModeColumn.OptionsColumn.AllowMove = false;
            this.ModeColumn.OptionsColumn.AllowSize = false;
            this.ModeColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.ModeColumn.Visible = true;
            this.ModeColumn.VisibleIndex = 2;
            this.ModeColumn.Width = 100;
            // 
            // ActionColumn
            // 
            this.ActionColumn.AppearanceCell.Options.UseTextOptions = true;
            this.ActionColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ActionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ActionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ActionColumn.Caption = "Ед. изм.";
            this.ActionColumn.ColumnEdit = this.spinEditor;
            this.ActionColumn.FieldName = "SerialNo";
            this.ActionColumn.MaxWidth = 72;
            this.ActionColumn.MinWidth = 72;
            this.ActionColumn.Name = "unitOfMeasureColumn";
            this.ActionColumn.OptionsColumn.AllowEdit = false;
            this.ActionColumn.OptionsColumn.AllowMove = false;
            this.ActionColumn.OptionsColumn.AllowSize = false;
            this.ActionColumn.OptionsColumn.FixedWidth = true;
            this.ActionColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.ActionColumn.ToolTip = "Единица измерения параметра";
            this.ActionColumn.Visible = true;
            this.ActionColumn.VisibleIndex = 3;
            this.ActionColumn.Width = 72;
            // 
            // spinEditor
            // 
            this.spinEditor.AutoHeight = false;
            this.spinEditor.Mask.EditMask = "\t";
            this.spinEditor.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditor.Name = "unitsOfMeasureComboBoxEdit";
            // 
            // ValueColumn
            // 
            this.ValueColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ValueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ValueColumn.Caption = "IsCalibration";
            this.ValueColumn.ColumnEdit = this.imageComboBoxMode;
            this.ValueColumn.FieldName = "Type";
            this.ValueColumn.MaxWidth = 52;
            this.ValueColumn.MinWidth = 52;
            this.ValueColumn.Name = "isCalibrationColumn";
            this.ValueColumn.OptionsColumn.AllowMove = false;
            this.ValueColumn.OptionsColumn.AllowSize = false;
            this.ValueColumn.OptionsColumn.FixedWidth = true;
            this.ValueColumn.Visible = true;
            this.ValueColumn.VisibleIndex = 4;
            this.ValueColumn.Width = 52;
            // 
            // valueColumn
            // 
            this.valueColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.valueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.valueColumn.Caption = "IncludeInReport";
            this.valueColumn.ColumnEdit = this.DefaultButtonEditor;
            this.valueColumn.FieldName = "Value";
            this.valueColumn.MinWidth = 100;
            this.valueColumn.Name = "includeInReportColumn";
            this.valueColumn.OptionsColumn.AllowMove = false;
            this.valueColumn.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
            this.valueColumn.Visible = true;
            this.valueColumn.VisibleIndex = 5;
            this.valueColumn.Width = 100;
            // 
            // DefaultButtonEditor
            // 
            this.DefaultButtonEditor.AutoHeight = false;
            this.DefaultButtonEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DefaultButtonEditor.Name = "repositoryItemButtonEdit1";
            this.DefaultButtonEditor.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.HandleButtonPressed);
            this.DefaultButtonEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTreeKeyDown);
            this.DefaultButtonEditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnTreeKeyPress);
            // 
            // enabledColumn
            // 
            this.enabledColumn.AppearanceCell.Options.UseTextOptions = true;
            this.enabledColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.enabledColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.enabledColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.enabledColumn.Caption = "Дата";
            this.enabledColumn.ColumnEdit = this.endDateEditor;
            this.enabledColumn.FieldName = "DateFrom";
            this.enabledColumn.MinWidth = 100;
            this.enabledColumn.Name = "includeInProductInformationColumn";
            this.enabledColumn.OptionsColumn.AllowEdit = false;
            this.enabledColumn.OptionsColumn.AllowMove = false;
            this.enabledColumn.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowOnlyInEditor;
            this.enabledColumn.Visible = true;
            this.enabledColumn.VisibleIndex = 6;
            this.enabledColumn.Width = 100;
            // 
            // endDateEditor
            // 
            this.endDateEditor.AutoHeight = false;
            this.endDateEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.endDateEditor.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.endDateEditor.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            this.endDateEditor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.endDateEditor.EditFormat.FormatString = "dd/MM/yyyy HH:mm";
            this.endDateEditor.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.endDateEditor.Mask.EditMask = "dd/MM/yyyy HH:mm";
            this.endDateEditor.Name = "repositoryItemDateEdit1";
            // 
            // visibleColumn
            // 
            this.visibleColumn.AppearanceCell.Options.UseTextOptions = true;
            this.visibleColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.visibleColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.visibleColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.visibleColumn.Caption = "Отчет";
            this.visibleColumn.ColumnEdit = this.endDateEditor;
            this.visibleColumn.FieldName = "DateTo";
            this.visibleColumn.MinWidth = 100;
            this.visibleColumn.Name = "includeInRawOutputColumn";
            this.visibleColumn.OptionsColumn.AllowMove = false;
            this.visibleColumn.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowOnlyInEditor;
            this.visibleColumn.Visible = true;
            this.visibleColumn.VisibleIndex = 7;
            this.visibleColumn.Width = 100;
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("nodeImages.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "device");
            this.imageCollection.Images.SetKeyName(1, "block");
            this.imageCollection.Images.SetKeyName(2, "value");
            this.imageCollection.Images.SetKeyName(3, "view");
            this.imageCollection.InsertGalleryImage("play", "images/placeholder/image4_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/placeholder/image4_16x16.png"), 4);
            this.imageCollection.Images.SetKeyName(4, "play");
            this.imageCollection.InsertGalleryImage("notepad-library", "images/placeholder/image5_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/placeholder/image5_16x16.png"), 5);
            this.imageCollection.Images.SetKeyName(5, "notepad-library");
            this.imageCollection.InsertGalleryImage("preview-page", "images/placeholder/image6_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/placeholder/image6_16x16.png"), 6);
            this.imageCollection.Images.SetKeyName(6, "preview-page");
            this.imageCollection.InsertGalleryImage("actions_clean_16x16.png", "images/actions/clean_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/clean_16x16.png"), 7);
            this.imageCollection.Images.SetKeyName(7, "actions_clean_16x16.png");
            // 
            // toolTipController
            // 
            this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.OnGetToolTipInfo);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockTop);
            this.barManager.DockControls.Add(this.barDockBottom);
            this.barManager.DockControls.Add(this.barDockLeft);
            this.barManager.DockControls.Add(this.barDockRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.addItemButton,
            this.deleteItemButton,
            this.moveItemButton});
            this.barManager.MaxItemId = 3;
            // 
            // barDockTop
            // 
            this.barDockTop.CausesValidation = false;
            this.barDockTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockTop.Location = new System.Drawing.Point(0, 0);
            this.barDockTop.Manager = this.barManager;
            this.barDockTop.Size = new System.Drawing.Size(836, 0);
            // 
            // barDockBottom
            // 
            this.barDockBottom.CausesValidation = false;
            this.barDockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockBottom.Location = new System.Drawing.Point(0, 408);
            this.barDockBottom.Manager = this.barManager;
            this.barDockBottom.Size = new System.Drawing.Size(836, 0);
            // 
            // barDockLeft
            // 
            this.barDockLeft.CausesValidation = false;
            this.barDockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockLeft.Manager = this.barManager;
            this.barDockLeft.Size = new System.Drawing.Size(0, 408);
            // 
            // barDockRight
            // 
            this.barDockRight.CausesValidation = false;
            this.barDockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockRight.Location = new System.Drawing.Point(836, 0);
            this.barDockRight.Manager = this.barManager;
            this.barDockRight.Size = new System.Drawing.Size(0, 408);
            // 
            // addItemButton
            // 
            this.addItemButton.Caption = "Создать выборку";
            this.addItemButton.Id = 0;
            this.addItemButton.Name = "bepThumbnail";
            this.addItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnTreeItemClick);
            // 
            // deleteItemButton
            // 
            this.deleteItemButton.Caption = "Импортировать файл выборки";
            this.deleteItemButton.Id = 1;
            this.deleteItemButton.Name = "bepSelectFiles";
            this.deleteItemButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.deleteItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCopyItemClick);
            // 
            // moveItemButton
            // 
            this.moveItemButton.Caption = "Удалить файлы выборки";
            this.moveItemButton.Id = 2;
            this.moveItemButton.Name = "bepDeleteFiles";
            this.moveItemButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.moveItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnResetItemClick);
            // 
            // contextMenu
            // 
            this.contextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.moveItemButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteItemButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.addItemButton)});
            this.contextMenu.Manager = this.barManager;
            this.contextMenu.Name = "popupMenu2";
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.MenuManager = this.barManager;
            this.gridControl.Name = "gridControl1";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.startDateEditor});
            this.gridControl.Size = new System.Drawing.Size(830, 380);
            this.gridControl.TabIndex = 0;
            this.gridControl.ToolTipController = this.toolTipController;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.GridNameColumn,
            this.GridMonitorColumn,
            this.GridGeoFenceColumn,
            this.GridValueColumn,
            this.valueColumn2,
            this.dateFromColumn,
            this.dateFromColumn2});
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView3";
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsFind.AlwaysVisible = true;
            this.gridView.OptionsFind.FindDelay = 100;
            this.gridView.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this.gridView.OptionsFind.ShowClearButton = false;
            this.gridView.OptionsFind.ShowCloseButton = false;
            this.gridView.OptionsFind.ShowFindButton = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.GridNameColumn, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.dateFromColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView.CheckRowEnabled += new System.EventHandler<AutoGRAPHShell.UI.Controls.RowEnabledEventArgs>(this.UpdateRowEnabled);
            this.gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.OnTableRowCellEdit);
            this.gridView.ShownEditor += new System.EventHandler(this.InitializeDateEditor);
            this.gridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnCellValueChanged);
            this.gridView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.OnInvalidRowException);
            this.gridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.OnValidateRow);
            this.gridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.OnCustomColumnDisplayText);
            this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyDown);
            this.gridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.ValidateTimeInterval);
            // 
            // GridNameColumn
            // 
            this.GridNameColumn.Caption = "Параметр";
            this.GridNameColumn.FieldName = "Name";
            this.GridNameColumn.MinWidth = 100;
            this.GridNameColumn.Name = "gcdNameColumn";
            this.GridNameColumn.OptionsColumn.AllowMove = false;
            this.GridNameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.GridNameColumn.Visible = true;
            this.GridNameColumn.VisibleIndex = 0;
            this.GridNameColumn.Width = 217;
            // 
            // GridMonitorColumn
            // 
            this.GridMonitorColumn.Caption = "ValueName";
            this.GridMonitorColumn.FieldName = "Identifier";
            this.GridMonitorColumn.MinWidth = 100;
            this.GridMonitorColumn.Name = "gcValueColumn";
            this.GridMonitorColumn.OptionsColumn.AllowEdit = false;
            this.GridMonitorColumn.OptionsColumn.AllowMove = false;
            this.GridMonitorColumn.Visible = true;
            this.GridMonitorColumn.VisibleIndex = 1;
            this.GridMonitorColumn.Width = 100;
            // 
            // GridGeoFenceColumn
            // 
            this.GridGeoFenceColumn.Caption = "Ед. изм.";
            this.GridGeoFenceColumn.FieldName = "SerialNo";
            this.GridGeoFenceColumn.MaxWidth = 72;
            this.GridGeoFenceColumn.MinWidth = 72;
            this.GridGeoFenceColumn.Name = "gcSnColumn";
            this.GridGeoFenceColumn.OptionsColumn.AllowEdit = false;
            this.GridGeoFenceColumn.OptionsColumn.AllowMove = false;
            this.GridGeoFenceColumn.OptionsColumn.AllowSize = false;
            this.GridGeoFenceColumn.OptionsColumn.FixedWidth = true;
            this.GridGeoFenceColumn.Visible = true;
            this.GridGeoFenceColumn.VisibleIndex = 2;
            this.GridGeoFenceColumn.Width = 72;
            // 
            // GridValueColumn
            // 
            this.GridValueColumn.Caption = "IsCalibration";
            this.GridValueColumn.FieldName = "Type";
            this.GridValueColumn.MaxWidth = 52;
            this.GridValueColumn.MinWidth = 52;
            this.GridValueColumn.Name = "gcUnitColumn";
            this.GridValueColumn.OptionsColumn.AllowMove = false;
            this.GridValueColumn.OptionsColumn.AllowSize = false;
            this.GridValueColumn.OptionsColumn.FixedWidth = true;
            this.GridValueColumn.Visible = true;
            this.GridValueColumn.VisibleIndex = 3;
            this.GridValueColumn.Width = 33;
            // 
            // valueColumn2
            // 
            this.valueColumn2.Caption = "IncludeInReport";
            this.valueColumn2.FieldName = "Value";
            this.valueColumn2.MinWidth = 100;
            this.valueColumn2.Name = "gcTypeColumn";
            this.valueColumn2.OptionsColumn.AllowMove = false;
            this.valueColumn2.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.valueColumn2.Visible = true;
            this.valueColumn2.VisibleIndex = 4;
            this.valueColumn2.Width = 175;
            // 
            // dateFromColumn
            // 
            this.dateFromColumn.Caption = "Дата";
            this.dateFromColumn.ColumnEdit = this.startDateEditor;
            this.dateFromColumn.FieldName = "DateFrom";
            this.dateFromColumn.MinWidth = 100;
            this.dateFromColumn.Name = "gcDateValueColumn";
            this.dateFromColumn.OptionsColumn.AllowMove = false;
            this.dateFromColumn.Visible = true;
            this.dateFromColumn.VisibleIndex = 5;
            this.dateFromColumn.Width = 130;
            // 
            // startDateEditor
            // 
            this.startDateEditor.AutoHeight = false;
            this.startDateEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.startDateEditor.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.startDateEditor.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.startDateEditor.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            this.startDateEditor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.startDateEditor.EditFormat.FormatString = "dd/MM/yyyy HH:mm";
            this.startDateEditor.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.startDateEditor.Mask.EditMask = "dd/MM/yyyy HH:mm";
            this.startDateEditor.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
            this.startDateEditor.MaxValue = new System.DateTime(2099, 12, 31, 23, 59, 0, 0);
            this.startDateEditor.MinValue = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.startDateEditor.Name = "deviceProductInformationDateValueEdit";
            this.startDateEditor.QueryProcessKey += new DevExpress.XtraEditors.Controls.QueryProcessKeyEventHandler(this.OnQueryProcessKey);
            // 
            // dateFromColumn2
            // 
            this.dateFromColumn2.Caption = "Отчет";
            this.dateFromColumn2.ColumnEdit = this.startDateEditor;
            this.dateFromColumn2.FieldName = "DateTo";
            this.dateFromColumn2.MinWidth = 100;
            this.dateFromColumn2.Name = "gcInReportColumn";
            this.dateFromColumn2.OptionsColumn.AllowMove = false;
            this.dateFromColumn2.Visible = true;
            this.dateFromColumn2.VisibleIndex = 6;
            this.dateFromColumn2.Width = 130;
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "xtraTabControl1";
            this.tabControl.SelectedTabPage = this.generalTabPage;
            this.tabControl.Size = new System.Drawing.Size(836, 408);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.generalTabPage,
            this.gridTabPage});
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnTabPageChanged);
            this.tabControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.OnTabPageChanging);
            // 
            // generalTabPage
            // 
            this.generalTabPage.Controls.Add(this.treeList);
            this.generalTabPage.Name = "configurationTabPage";
            this.generalTabPage.Size = new System.Drawing.Size(830, 380);
            this.generalTabPage.Text = "Конфигурация";
            // 
            // gridTabPage
            // 
            this.gridTabPage.Controls.Add(this.gridControl);
            this.gridTabPage.Name = "productInformationTabPage";
            this.gridTabPage.Size = new System.Drawing.Size(830, 380);
            this.gridTabPage.Text = "Паспорт";
            // 
            // GroupEditingPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.barDockLeft);
            this.Controls.Add(this.barDockRight);
            this.Controls.Add(this.barDockBottom);
            this.Controls.Add(this.barDockTop);
            this.Name = "GroupEditingPropertiesControl";
            this.Size = new System.Drawing.Size(836, 408);
            this.Load += new System.EventHandler(this.InitializeRepositories);
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.elementImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertyImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefaultButtonEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endDateEditor.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endDateEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDateEditor.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDateEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.gridTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
