using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    public partial class GroupEditingPropertiesControl : XtraUserControl
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupEditingPropertiesControl));
            this.enumComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.browseEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.moduleImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.statusImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.treeList = new AutoGRAPHShell.UI.Controls.DisableRowTreeList();
            this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.enumColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.inheritedColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.defaultColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.spinEditor = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.typeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.valueColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.defaultButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.descriptionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.endDateEditor = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.orderColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.images = new DevExpress.Utils.ImageCollection(this.Components);
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.Components);
            this.barManager = new DevExpress.XtraBars.BarManager(this.Components);
            this.topDock = new DevExpress.XtraBars.BarDockControl();
            this.bottomDock = new DevExpress.XtraBars.BarDockControl();
            this.leftDock = new DevExpress.XtraBars.BarDockControl();
            this.rightDock = new DevExpress.XtraBars.BarDockControl();
            this.addButton = new DevExpress.XtraBars.BarButtonItem();
            this.addItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.deleteItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.contextMenu = new DevExpress.XtraBars.PopupMenu(this.Components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.PropertyGrid = new DevExpress.XtraGrid.GridControl();
            this.gridView = new AutoGRAPHShell.UI.Controls.DisableRowGridView();
            this.nameColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.secondaryGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridValueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ValueGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DateFromGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.startDateEditor = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.DateToGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SettingsTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.registryTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.tableTabPage = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.enumComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.browseEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endDateEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endDateEditor.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.images)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PropertyGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDateEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDateEditor.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsTabControl)).BeginInit();
            this.SettingsTabControl.SuspendLayout();
            this.registryTabPage.SuspendLayout();
            this.tableTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // enumComboBox
            // 
            this.enumComboBox.AutoHeight = false;
            this.enumComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.enumComboBox.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.enumComboBox.Name = "repositoryItemImageComboBoxValue";
            // 
            // browseEditor
            // 
            this.browseEditor.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.browseEditor.AutoHeight = false;
            this.browseEditor.Name = "repositoryItemButtonEdit";
            this.browseEditor.ReadOnly = true;
            // 
            // moduleImageComboBox
            // 
            this.moduleImageComboBox.AutoHeight = false;
            this.moduleImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.moduleImageComboBox.Name = "repositoryItemImageComboBoxActiveChange";
            // 
            // statusImageComboBox
            // 
            this.statusImageComboBox.AutoHeight = false;
            this.statusImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.statusImageComboBox.Name = "repositoryItemImageComboBox1";
            // 
            // treeList
            // 
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.nameColumn,
            this.enumColumn,
            this.inheritedColumn,
            this.defaultColumn,
            this.typeColumn,
            this.valueColumn,
            this.descriptionColumn,
            this.orderColumn});
            this.treeList.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeList.DataSource = null;
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.Location = new System.Drawing.Point(0, 0);
            this.treeList.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.treeList.Name = "propertyTreeList";
            this.treeList.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.treeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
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
            this.defaultButtonEdit,
            this.spinEditor,
            this.endDateEditor});
            this.treeList.SelectImageList = this.images;
            this.treeList.Size = new System.Drawing.Size(830, 380);
            this.treeList.TabIndex = 0;
            this.treeList.ToolTipController = this.toolTipController;
            this.treeList.CheckNodeEnabled += new System.EventHandler<AutoGRAPHShell.UI.Controls.NodeEnabledEventArgs>(this.UpdateNodeEnabled);
            this.treeList.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.OnFilterNode);
            this.treeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.ProvideTreeCellEditor);
            this.treeList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.OnGetCustomNodeCellStyle);
            this.treeList.CustomColumnDisplayText += new DevExpress.XtraTreeList.CustomColumnDisplayTextEventHandler(this.OnTreeCustomColumnDisplayText);
            this.treeList.CustomDrawColumnHeader += new DevExpress.XtraTreeList.CustomDrawColumnHeaderEventHandler(this.OnCustomDrawColumnHeader);
            this.treeList.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.HandleValueChanged);
            this.treeList.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.HandleTypeChanged);
            this.treeList.ColumnFilterChanged += new System.EventHandler(this.OnFilterChanged);
            this.treeList.DoubleClick += new System.EventHandler(this.OnFocusedNodeChanged);
            this.treeList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTreeKeyDown);
            this.treeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleCellClick);
            this.treeList.MouseLeave += new System.EventHandler(this.OnTreeListMouseLeave);
            this.treeList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnTreeListMouseMove);
            this.treeList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HandleRightClickContextMenu);
            // 
            // nameColumn
            // 
            this.nameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.nameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.nameColumn.Caption = "Property";
            this.nameColumn.FieldName = "PropertyName";
            this.nameColumn.MinWidth = 100;
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.OptionsColumn.AllowEdit = false;
            this.nameColumn.OptionsColumn.AllowMove = false;
            this.nameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.nameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.nameColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Custom;
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
            this.nameColumn.Width = 204;
            // 
            // enumColumn
            // 
            this.enumColumn.AppearanceCell.Options.UseTextOptions = true;
            this.enumColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.enumColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.enumColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.enumColumn.Caption = "UnitId";
            this.enumColumn.FieldName = "UnitId";
            this.enumColumn.MinWidth = 100;
            this.enumColumn.Name = "enumColumn";
            this.enumColumn.OptionsColumn.AllowEdit = false;
            this.enumColumn.OptionsColumn.AllowMove = false;
            this.enumColumn.OptionsColumn.AllowSize = false;
            this.enumColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.enumColumn.Visible = true;
            this.enumColumn.VisibleIndex = 1;
            this.enumColumn.Width = 100;
            // 
            // inheritedColumn
            // 
            this.inheritedColumn.AppearanceCell.Options.UseTextOptions = true;
            this.inheritedColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.inheritedColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.inheritedColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.inheritedColumn.Caption = "Inherited";
            this.inheritedColumn.FieldName = "Inherited";
            this.inheritedColumn.MinWidth = 100;
            this.inheritedColumn.Name = "inheritedColumn";
            this.inheritedColumn.OptionsColumn.AllowEdit = false;
            this.inheritedColumn.OptionsColumn.AllowMove = false;
            this.inheritedColumn.OptionsColumn.AllowSize = false;
            this.inheritedColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.inheritedColumn.Visible = true;
            this.inheritedColumn.VisibleIndex = 2;
            this.inheritedColumn.Width = 100;
            // 
            // defaultColumn
            // 
            this.defaultColumn.AppearanceCell.Options.UseTextOptions = true;
            this.defaultColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.defaultColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.defaultColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.defaultColumn.Caption = "門檻值";
            this.defaultColumn.ColumnEdit = this.spinEditor;
            this.defaultColumn.FieldName = "FromValue";
            this.defaultColumn.MaxWidth = 72;
            this.defaultColumn.MinWidth = 72;
            this.defaultColumn.Name = "defaultColumn";
            this.defaultColumn.OptionsColumn.AllowEdit = false;
            this.defaultColumn.OptionsColumn.AllowMove = false;
            this.defaultColumn.OptionsColumn.AllowSize = false;
            this.defaultColumn.OptionsColumn.FixedWidth = true;
            this.defaultColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.defaultColumn.ToolTip = "門檻值說明";
            this.defaultColumn.Visible = true;
            this.defaultColumn.VisibleIndex = 3;
            this.defaultColumn.Width = 72;
            // 
            // spinEditor
            // 
            this.spinEditor.AutoHeight = false;
            this.spinEditor.Mask.EditMask = "d";
            this.spinEditor.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditor.Name = "repositoryItemSpinEdit";
            // 
            // typeColumn
            // 
            this.typeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.typeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.typeColumn.Caption = "ToValue";
            this.typeColumn.ColumnEdit = this.enumComboBox;
            this.typeColumn.FieldName = "ToValue";
            this.typeColumn.MaxWidth = 52;
            this.typeColumn.MinWidth = 52;
            this.typeColumn.Name = "typeColumn";
            this.typeColumn.OptionsColumn.AllowMove = false;
            this.typeColumn.OptionsColumn.AllowSize = false;
            this.typeColumn.OptionsColumn.FixedWidth = true;
            this.typeColumn.Visible = true;
            this.typeColumn.VisibleIndex = 4;
            this.typeColumn.Width = 52;
            // 
            // valueColumn
            // 
            this.valueColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.valueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.valueColumn.Caption = "GroupEditingWarning";
            this.valueColumn.ColumnEdit = this.defaultButtonEdit;
            this.valueColumn.FieldName = "GroupEditingWarning";
            this.valueColumn.MinWidth = 100;
            this.valueColumn.Name = "valueColumn";
            this.valueColumn.OptionsColumn.AllowMove = false;
            this.valueColumn.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
            this.valueColumn.Visible = true;
            this.valueColumn.VisibleIndex = 5;
            this.valueColumn.Width = 100;
            // 
            // defaultButtonEdit
            // 
            this.defaultButtonEdit.AutoHeight = false;
            this.defaultButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.defaultButtonEdit.Name = "repositoryItemButtonEdit2";
            this.defaultButtonEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.HandleButtonPressed);
            this.defaultButtonEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDownCopyPaste);
            this.defaultButtonEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPressForward);
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.AppearanceCell.Options.UseTextOptions = true;
            this.descriptionColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.descriptionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.descriptionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.descriptionColumn.Caption = "判讀時間";
            this.descriptionColumn.ColumnEdit = this.endDateEditor;
            this.descriptionColumn.FieldName = "ValueModifiedDate";
            this.descriptionColumn.MinWidth = 100;
            this.descriptionColumn.Name = "descriptionColumn";
            this.descriptionColumn.OptionsColumn.AllowEdit = false;
            this.descriptionColumn.OptionsColumn.AllowMove = false;
            this.descriptionColumn.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowOnlyInEditor;
            this.descriptionColumn.Visible = true;
            this.descriptionColumn.VisibleIndex = 6;
            this.descriptionColumn.Width = 100;
            // 
            // endDateEditor
            // 
            this.endDateEditor.AutoHeight = false;
            this.endDateEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.endDateEditor.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.endDateEditor.DisplayFormat.FormatString = "yyyy/MM/dd HH:mm";
            this.endDateEditor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.endDateEditor.EditFormat.FormatString = "yyyy/MM/dd HH:mm";
            this.endDateEditor.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.endDateEditor.Mask.EditMask = "yyyy/MM/dd HH:mm";
            this.endDateEditor.Name = "repositoryItemDateEdit1";
            // 
            // orderColumn
            // 
            this.orderColumn.AppearanceCell.Options.UseTextOptions = true;
            this.orderColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.orderColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.orderColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.orderColumn.Caption = "Date to";
            this.orderColumn.ColumnEdit = this.endDateEditor;
            this.orderColumn.FieldName = "DateTo";
            this.orderColumn.MinWidth = 100;
            this.orderColumn.Name = "orderColumn";
            this.orderColumn.OptionsColumn.AllowMove = false;
            this.orderColumn.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowOnlyInEditor;
            this.orderColumn.Visible = true;
            this.orderColumn.VisibleIndex = 7;
            this.orderColumn.Width = 100;
            // 
            // images
            // 
            this.images.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("images.ImageStream")));
            this.images.Images.SetKeyName(0, "image0");
            this.images.Images.SetKeyName(1, "image1");
            this.images.Images.SetKeyName(2, "image2");
            this.images.Images.SetKeyName(3, "image3");
            this.images.InsertGalleryImage("image4", "images/actions/image4_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/image4_16x16.png"), 4);
            this.images.Images.SetKeyName(4, "image4");
            this.images.InsertGalleryImage("image5", "images/actions/image5_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/image5_16x16.png"), 5);
            this.images.Images.SetKeyName(5, "image5");
            this.images.InsertGalleryImage("image6", "images/actions/image6_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/image6_16x16.png"), 6);
            this.images.Images.SetKeyName(6, "image6");
            this.images.InsertGalleryImage("image7", "images/actions/image7_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/image7_16x16.png"), 7);
            this.images.Images.SetKeyName(7, "image7");
            // 
            // toolTipController
            // 
            this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.ShowBinaryTooltip);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.topDock);
            this.barManager.DockControls.Add(this.bottomDock);
            this.barManager.DockControls.Add(this.leftDock);
            this.barManager.DockControls.Add(this.rightDock);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.addButton,
            this.addItemButton,
            this.deleteItemButton});
            this.barManager.MaxItemId = 3;
            // 
            // topDock
            // 
            this.topDock.CausesValidation = false;
            this.topDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.topDock.Location = new System.Drawing.Point(0, 0);
            this.topDock.Manager = this.barManager;
            this.topDock.Size = new System.Drawing.Size(836, 0);
            // 
            // bottomDock
            // 
            this.bottomDock.CausesValidation = false;
            this.bottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomDock.Location = new System.Drawing.Point(0, 408);
            this.bottomDock.Manager = this.barManager;
            this.bottomDock.Size = new System.Drawing.Size(836, 0);
            // 
            // leftDock
            // 
            this.leftDock.CausesValidation = false;
            this.leftDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftDock.Location = new System.Drawing.Point(0, 0);
            this.leftDock.Manager = this.barManager;
            this.leftDock.Size = new System.Drawing.Size(0, 408);
            // 
            // rightDock
            // 
            this.rightDock.CausesValidation = false;
            this.rightDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightDock.Location = new System.Drawing.Point(836, 0);
            this.rightDock.Manager = this.barManager;
            this.rightDock.Size = new System.Drawing.Size(0, 408);
            // 
            // addButton
            // 
            this.addButton.Caption = "展開全部";
            this.addButton.Id = 0;
            this.addButton.Name = "barMenuExpandAll";
            this.addButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleItemClick);
            // 
            // addItemButton
            // 
            this.addItemButton.Caption = "縮合全部";
            this.addItemButton.Id = 1;
            this.addItemButton.Name = "barMenuCollapseAll";
            this.addItemButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.addItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCopyToClipboardItemClick);
            // 
            // deleteItemButton
            // 
            this.deleteItemButton.Caption = "重新整理";
            this.deleteItemButton.Id = 2;
            this.deleteItemButton.Name = "barMenuRefresh";
            this.deleteItemButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.deleteItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSelectPropertyItemClick);
            // 
            // contextMenu
            // 
            this.contextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteItemButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.addItemButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.addButton)});
            this.contextMenu.Manager = this.barManager;
            this.contextMenu.Name = "barMenu";
            // 
            // PropertyGrid
            // 
            this.PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.PropertyGrid.MainView = this.gridView;
            this.PropertyGrid.MenuManager = this.barManager;
            this.PropertyGrid.Name = "grcGroupEditingWarningDisplay";
            this.PropertyGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.startDateEditor});
            this.PropertyGrid.Size = new System.Drawing.Size(830, 380);
            this.PropertyGrid.TabIndex = 0;
            this.PropertyGrid.ToolTipController = this.toolTipController;
            this.PropertyGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.nameColumn2,
            this.secondaryGridColumn,
            this.gridTypeColumn,
            this.gridValueColumn,
            this.ValueGridColumn,
            this.DateFromGridColumn,
            this.DateToGridColumn});
            this.gridView.GridControl = this.PropertyGrid;
            this.gridView.Name = "grvGroupEditingWarningDisplay";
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
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.nameColumn2, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.DateFromGridColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView.CheckRowEnabled += new System.EventHandler<AutoGRAPHShell.UI.Controls.RowEnabledEventArgs>(this.UpdateRowEnabled);
            this.gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.ProvideGridCellEditor);
            this.gridView.ShownEditor += new System.EventHandler(this.InitializeDateEditor);
            this.gridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.HandleCellValueChanged);
            this.gridView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.HandleInvalidRowException);
            this.gridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.HandleValidateRow);
            this.gridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.FormatCustomColumnText);
            this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDown);
            this.gridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.HandleValidateTimeInterval);
            // 
            // nameColumn2
            // 
            this.nameColumn2.Caption = "廠區";
            this.nameColumn2.FieldName = "Unit";
            this.nameColumn2.MinWidth = 100;
            this.nameColumn2.Name = "grcUnit";
            this.nameColumn2.OptionsColumn.AllowMove = false;
            this.nameColumn2.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.nameColumn2.Visible = true;
            this.nameColumn2.VisibleIndex = 0;
            this.nameColumn2.Width = 217;
            // 
            // secondaryGridColumn
            // 
            this.secondaryGridColumn.Caption = "UnitId";
            this.secondaryGridColumn.FieldName = "UnitId";
            this.secondaryGridColumn.MinWidth = 100;
            this.secondaryGridColumn.Name = "grcUnitId";
            this.secondaryGridColumn.OptionsColumn.AllowEdit = false;
            this.secondaryGridColumn.OptionsColumn.AllowMove = false;
            this.secondaryGridColumn.Visible = true;
            this.secondaryGridColumn.VisibleIndex = 1;
            this.secondaryGridColumn.Width = 100;
            // 
            // gridTypeColumn
            // 
            this.gridTypeColumn.Caption = "門檻值";
            this.gridTypeColumn.FieldName = "FromValue";
            this.gridTypeColumn.MaxWidth = 72;
            this.gridTypeColumn.MinWidth = 72;
            this.gridTypeColumn.Name = "grcFromValue";
            this.gridTypeColumn.OptionsColumn.AllowEdit = false;
            this.gridTypeColumn.OptionsColumn.AllowMove = false;
            this.gridTypeColumn.OptionsColumn.AllowSize = false;
            this.gridTypeColumn.OptionsColumn.FixedWidth = true;
            this.gridTypeColumn.Visible = true;
            this.gridTypeColumn.VisibleIndex = 2;
            this.gridTypeColumn.Width = 72;
            // 
            // gridValueColumn
            // 
            this.gridValueColumn.Caption = "ToValue";
            this.gridValueColumn.FieldName = "ToValue";
            this.gridValueColumn.MaxWidth = 52;
            this.gridValueColumn.MinWidth = 52;
            this.gridValueColumn.Name = "grcToValue";
            this.gridValueColumn.OptionsColumn.AllowMove = false;
            this.gridValueColumn.OptionsColumn.AllowSize = false;
            this.gridValueColumn.OptionsColumn.FixedWidth = true;
            this.gridValueColumn.Visible = true;
            this.gridValueColumn.VisibleIndex = 3;
            this.gridValueColumn.Width = 33;
            // 
            // ValueGridColumn
            // 
            this.ValueGridColumn.Caption = "GroupEditingWarning";
            this.ValueGridColumn.FieldName = "GroupEditingWarning";
            this.ValueGridColumn.MinWidth = 100;
            this.ValueGridColumn.Name = "grcErrorMessage";
            this.ValueGridColumn.OptionsColumn.AllowMove = false;
            this.ValueGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.ValueGridColumn.Visible = true;
            this.ValueGridColumn.VisibleIndex = 4;
            this.ValueGridColumn.Width = 175;
            // 
            // DateFromGridColumn
            // 
            this.DateFromGridColumn.Caption = "判讀時間";
            this.DateFromGridColumn.ColumnEdit = this.startDateEditor;
            this.DateFromGridColumn.FieldName = "ValueModifiedDate";
            this.DateFromGridColumn.MinWidth = 100;
            this.DateFromGridColumn.Name = "grcValueModifiedDate";
            this.DateFromGridColumn.OptionsColumn.AllowMove = false;
            this.DateFromGridColumn.Visible = true;
            this.DateFromGridColumn.VisibleIndex = 5;
            this.DateFromGridColumn.Width = 130;
            // 
            // startDateEditor
            // 
            this.startDateEditor.AutoHeight = false;
            this.startDateEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.startDateEditor.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.startDateEditor.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.startDateEditor.DisplayFormat.FormatString = "yyyy/MM/dd HH:mm";
            this.startDateEditor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.startDateEditor.EditFormat.FormatString = "yyyy/MM/dd HH:mm";
            this.startDateEditor.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.startDateEditor.Mask.EditMask = "yyyy/MM/dd HH:mm";
            this.startDateEditor.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.startDateEditor.MaxValue = new System.DateTime(2099, 12, 31, 23, 59, 0, 0);
            this.startDateEditor.MinValue = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.startDateEditor.Name = "repositoryItemUneditableDateEdit";
            this.startDateEditor.QueryProcessKey += new DevExpress.XtraEditors.Controls.QueryProcessKeyEventHandler(this.HandleQueryProcessKey);
            // 
            // DateToGridColumn
            // 
            this.DateToGridColumn.Caption = "Date to";
            this.DateToGridColumn.ColumnEdit = this.startDateEditor;
            this.DateToGridColumn.FieldName = "DateTo";
            this.DateToGridColumn.MinWidth = 100;
            this.DateToGridColumn.Name = "grcValueEditUserName";
            this.DateToGridColumn.OptionsColumn.AllowMove = false;
            this.DateToGridColumn.Visible = true;
            this.DateToGridColumn.VisibleIndex = 6;
            this.DateToGridColumn.Width = 130;
            // 
            // SettingsTabControl
            // 
            this.SettingsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SettingsTabControl.Location = new System.Drawing.Point(0, 0);
            this.SettingsTabControl.Name = "propertiesXtraTabControl";
            this.SettingsTabControl.SelectedTabPage = this.registryTabPage;
            this.SettingsTabControl.Size = new System.Drawing.Size(836, 408);
            this.SettingsTabControl.TabIndex = 0;
            this.SettingsTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.registryTabPage,
            this.tableTabPage});
            this.SettingsTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.HandleTabPageChanged);
            this.SettingsTabControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.HandleTabPageChanging);
            // 
            // registryTabPage
            // 
            this.registryTabPage.Controls.Add(this.treeList);
            this.registryTabPage.Name = "propertiesTabPage";
            this.registryTabPage.Size = new System.Drawing.Size(830, 380);
            this.registryTabPage.Text = "GroupEditingPropertiesControl";
            // 
            // tableTabPage
            // 
            this.tableTabPage.Controls.Add(this.PropertyGrid);
            this.tableTabPage.Name = "groupEditingMonitorTabPage";
            this.tableTabPage.Size = new System.Drawing.Size(830, 380);
            this.tableTabPage.Text = "審核結果檢視";
            // 
            // GroupEditingPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SettingsTabControl);
            this.Controls.Add(this.leftDock);
            this.Controls.Add(this.rightDock);
            this.Controls.Add(this.bottomDock);
            this.Controls.Add(this.topDock);
            this.Name = "GroupEditingPropertiesControl";
            this.Size = new System.Drawing.Size(836, 408);
            this.Load += new EventHandler(this.InitializeRepositories);
            ((System.ComponentModel.ISupportInitialize)(this.enumComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.browseEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endDateEditor.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endDateEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.images)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PropertyGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDateEditor.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDateEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsTabControl)).EndInit();
            this.SettingsTabControl.ResumeLayout(false);
            this.registryTabPage.ResumeLayout(false);
            this.tableTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
