namespace AutoGRAPHShell.UI.Modules.TripsSelector {
    public partial class TripsSelectorPanel : AGInterfaces.UI.ModuleControl {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TripsSelectorPanel));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.toolbar = new DevExpress.XtraBars.Bar();
            this.areaGroupBarItem = new DevExpress.XtraBars.BarEditItem();
            this.popupEditRepository = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.popupContainer = new DevExpress.XtraEditors.PopupContainerControl();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.splitterList = new DevExpress.XtraEditors.ListBoxControl();
            this.sharerCheckList = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.listLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.checkListLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.AreaGroupingEdit = new DevExpress.XtraBars.BarEditItem();
            this.areaGroupRepository = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.moduleSelectorItem = new DevExpress.XtraBars.BarEditItem();
            this.areaGroupLookUp = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.optionsItem = new DevExpress.XtraBars.BarEditItem();
            this.progressBarRepository = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.areaGroupItem = new DevExpress.XtraBars.BarCheckItem();
            this.groupByItem = new DevExpress.XtraBars.BarCheckItem();
            this.ColumnsEditItem = new DevExpress.XtraBars.BarCheckItem();
            this.ShowAllItem = new DevExpress.XtraBars.BarCheckItem();
            this.ColumnsVisibleItem = new DevExpress.XtraBars.BarCheckItem();
            this.deleteColumnItem = new DevExpress.XtraBars.BarButtonItem();
            this.columnsSubItem = new DevExpress.XtraBars.BarSubItem();
            this.FirstToggleItem = new DevExpress.XtraBars.BarCheckItem();
            this.bandsSubItem = new DevExpress.XtraBars.BarSubItem();
            this.groupViewDefaultItem = new DevExpress.XtraBars.BarCheckItem();
            this.groupViewAlternateItem = new DevExpress.XtraBars.BarCheckItem();
            this.autoSizeItem = new DevExpress.XtraBars.BarCheckItem();
            this.showIndexColumnItem = new DevExpress.XtraBars.BarCheckItem();
            this.SecondToggleItem = new DevExpress.XtraBars.BarCheckItem();
            this.filterCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.addColumnItem = new DevExpress.XtraBars.BarButtonItem();
            this.editColumnItem = new DevExpress.XtraBars.BarButtonItem();
            this.addBandItem = new DevExpress.XtraBars.BarButtonItem();
            this.reportSubItem = new DevExpress.XtraBars.BarSubItem();
            this.exportItem = new DevExpress.XtraBars.BarButtonItem();
            this.printItem = new DevExpress.XtraBars.BarButtonItem();
            this.closeItem = new DevExpress.XtraBars.BarButtonItem();
            this.saveItem = new DevExpress.XtraBars.BarButtonItem();
            this.loadItem = new DevExpress.XtraBars.BarButtonItem();
            this.refreshItem = new DevExpress.XtraBars.BarButtonItem();
            this.resetItem = new DevExpress.XtraBars.BarButtonItem();
            this.clearSelectionItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteBandItem = new DevExpress.XtraBars.BarButtonItem();
            this.dockTop = new DevExpress.XtraBars.BarDockControl();
            this.dockBottom = new DevExpress.XtraBars.BarDockControl();
            this.dockLeft = new DevExpress.XtraBars.BarDockControl();
            this.dockRight = new DevExpress.XtraBars.BarDockControl();
            this.optionsSubItem = new DevExpress.XtraBars.BarSubItem();
            this.copyRowsItem = new DevExpress.XtraBars.BarButtonItem();
            this.pasteRowsItem = new DevExpress.XtraBars.BarButtonItem();
            this.expandItem = new DevExpress.XtraBars.BarCheckItem();
            this.collapseItem = new DevExpress.XtraBars.BarCheckItem();
            this.resetTreeItem = new DevExpress.XtraBars.BarCheckItem();
            this.TripsGrid = new DevExpress.XtraGrid.GridControl();
            this.bandedGridView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.TripsBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.CountColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.images = new DevExpress.Utils.ImageCollection(this.components);
            this.columnMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.rowMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.loadingPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.statusLabel = new DevExpress.XtraEditors.LabelControl();
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.bandName = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.areaGroupBand = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.noteColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.bandEnd = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.idColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.bandDistance = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.endColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.fuelColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.progressBarEditor = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.bandDuration = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.distanceColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.job = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.bandSpeed = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.bandFuel = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.startColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.bandDriver = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.durationColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.statusColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.bandStatus = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.speedColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.spinEditRepository = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.imageComboRepository = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ImageList = new DevExpress.Utils.ImageCollection(this.components);
            this.treeMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupEditRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainer)).BeginInit();
            this.popupContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitterList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sharerCheckList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkListLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.areaGroupRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.areaGroupLookUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TripsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.images)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.toolbar});
            this.barManager.DockControls.Add(this.dockTop);
            this.barManager.DockControls.Add(this.dockBottom);
            this.barManager.DockControls.Add(this.dockLeft);
            this.barManager.DockControls.Add(this.dockRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.moduleSelectorItem,
            this.optionsItem,
            this.areaGroupItem,
            this.groupByItem,
            this.ColumnsEditItem,
            this.ShowAllItem,
            this.ColumnsVisibleItem,
            this.deleteColumnItem,
            this.columnsSubItem,
            this.FirstToggleItem,
            this.bandsSubItem,
            this.groupViewDefaultItem,
            this.groupViewAlternateItem,
            this.autoSizeItem,
            this.showIndexColumnItem,
            this.SecondToggleItem,
            this.filterCheckItem,
            this.addColumnItem,
            this.editColumnItem,
            this.addBandItem,
            this.optionsSubItem,
            this.deleteBandItem,
            this.copyRowsItem,
            this.pasteRowsItem,
            this.reportSubItem,
            this.exportItem,
            this.printItem,
            this.closeItem,
            this.saveItem,
            this.loadItem,
            this.refreshItem,
            this.resetItem,
            this.clearSelectionItem,
            this.deleteButtonItem,
            this.areaGroupBarItem,
            this.AreaGroupingEdit,
            this.expandItem,
            this.collapseItem,
            this.resetTreeItem});
            this.barManager.MaxItemId = 59;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.progressBarRepository,
            this.areaGroupLookUp,
            this.popupEditRepository,
            this.areaGroupRepository});
            // 
            // toolbar
            // 
            this.toolbar.BarName = "Галерея";
            this.toolbar.DockCol = 0;
            this.toolbar.DockRow = 0;
            this.toolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.toolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.areaGroupBarItem, "", false, true, true, 322),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.AreaGroupingEdit, "", false, true, true, 322),
            new DevExpress.XtraBars.LinkPersistInfo(this.moduleSelectorItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.optionsItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.areaGroupItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.groupByItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ColumnsEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowAllItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ColumnsVisibleItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteColumnItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.columnsSubItem)});
            this.toolbar.OptionsBar.AllowQuickCustomization = false;
            this.toolbar.OptionsBar.DisableCustomization = true;
            this.toolbar.OptionsBar.DrawDragBorder = false;
            this.toolbar.OptionsBar.UseWholeRow = true;
            this.toolbar.Text = "Галерея";
            // 
            // areaGroupBarItem
            // 
            this.areaGroupBarItem.Caption = "Выбрать данные";
            this.areaGroupBarItem.Edit = this.popupEditRepository;
            this.areaGroupBarItem.Id = 48;
            this.areaGroupBarItem.Name = "areaGroupBarItem";
            this.areaGroupBarItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            // 
            // popupEditRepository
            // 
            this.popupEditRepository.AutoHeight = false;
            this.popupEditRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupEditRepository.Name = "popupEditRepository";
            this.popupEditRepository.PopupControl = this.popupContainer;
            this.popupEditRepository.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.popupEditRepository.PopupSizeable = false;
            this.popupEditRepository.ShowPopupCloseButton = false;
            this.popupEditRepository.ShowPopupShadow = false;
            this.popupEditRepository.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnPopupContainerPopup);
            this.popupEditRepository.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.OnCheckListCloseUp);
            // 
            // popupContainer
            // 
            this.popupContainer.AutoSize = true;
            this.popupContainer.Controls.Add(this.layoutControl);
            this.popupContainer.Location = new System.Drawing.Point(83, 50);
            this.popupContainer.Margin = new System.Windows.Forms.Padding(0);
            this.popupContainer.Name = "popupContainer";
            this.popupContainer.Size = new System.Drawing.Size(230, 111);
            this.popupContainer.TabIndex = 16;
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.splitterList);
            this.layoutControl.Controls.Add(this.sharerCheckList);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutRoot;
            this.layoutControl.Size = new System.Drawing.Size(230, 111);
            this.layoutControl.TabIndex = 0;
            // 
            // splitterList
            // 
            this.splitterList.DisplayMember = "UnitHardwareSerialNumber";
            this.splitterList.Location = new System.Drawing.Point(0, 0);
            this.splitterList.Margin = new System.Windows.Forms.Padding(0);
            this.splitterList.Name = "splitterList";
            this.splitterList.Size = new System.Drawing.Size(112, 111);
            this.splitterList.StyleController = this.layoutControl;
            this.splitterList.TabIndex = 5;
            this.splitterList.SelectedIndexChanged += new System.EventHandler(this.OnSelectorChanged);
            // 
            // sharerCheckList
            // 
            this.sharerCheckList.CheckOnClick = true;
            this.sharerCheckList.DisplayMember = "UnitHardwareSerialNumber";
            this.sharerCheckList.Location = new System.Drawing.Point(112, 0);
            this.sharerCheckList.Margin = new System.Windows.Forms.Padding(0);
            this.sharerCheckList.Name = "sharerCheckList";
            this.sharerCheckList.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.sharerCheckList.ShowFocusRect = false;
            this.sharerCheckList.Size = new System.Drawing.Size(118, 111);
            this.sharerCheckList.StyleController = this.layoutControl;
            this.sharerCheckList.TabIndex = 4;
            // 
            // layoutRoot
            // 
            this.layoutRoot.AllowCustomizeChildren = false;
            this.layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutRoot.GroupBordersVisible = false;
            this.layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.listLayoutItem,
            this.checkListLayoutItem});
            this.layoutRoot.Name = "autoGeneratedGroup0";
            this.layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutRoot.Size = new System.Drawing.Size(230, 111);
            this.layoutRoot.TextVisible = false;
            // 
            // listLayoutItem
            // 
            this.listLayoutItem.Control = this.sharerCheckList;
            this.listLayoutItem.Location = new System.Drawing.Point(112, 0);
            this.listLayoutItem.Name = "listLayoutItem";
            this.listLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.listLayoutItem.Size = new System.Drawing.Size(118, 111);
            this.listLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.listLayoutItem.TextVisible = false;
            // 
            // checkListLayoutItem
            // 
            this.checkListLayoutItem.Control = this.splitterList;
            this.checkListLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.checkListLayoutItem.Name = "checkListLayoutItem";
            this.checkListLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.checkListLayoutItem.Size = new System.Drawing.Size(112, 111);
            this.checkListLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.checkListLayoutItem.TextVisible = false;
            // 
            // AreaGroupingEdit
            // 
            this.AreaGroupingEdit.Caption = "Выбор канала";
            this.AreaGroupingEdit.Edit = this.areaGroupRepository;
            this.AreaGroupingEdit.EditWidth = 360;
            this.AreaGroupingEdit.Id = 51;
            this.AreaGroupingEdit.Name = "AreaGroupingEdit";
            this.AreaGroupingEdit.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.AreaGroupingEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.AreaGroupingEdit.EditValueChanged += new System.EventHandler(this.OnAreaGroupChanged);
            // 
            // areaGroupRepository
            // 
            this.areaGroupRepository.AutoHeight = false;
            this.areaGroupRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.areaGroupRepository.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ChannelDescriptionParseResult", "SensorSerialNumber")});
            this.areaGroupRepository.DisplayMember = "ChannelDescriptionParseResult";
            this.areaGroupRepository.Name = "areaGroupRepository";
            this.areaGroupRepository.NullText = "";
            this.areaGroupRepository.ShowFooter = false;
            this.areaGroupRepository.ShowHeader = false;
            this.areaGroupRepository.ValueMember = "Channel";
            // 
            // moduleSelectorItem
            // 
            this.moduleSelectorItem.Caption = "Режим записи";
            this.moduleSelectorItem.Edit = this.areaGroupLookUp;
            this.moduleSelectorItem.EditWidth = 250;
            this.moduleSelectorItem.Id = 4;
            this.moduleSelectorItem.Name = "moduleSelectorItem";
            this.moduleSelectorItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.moduleSelectorItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.moduleSelectorItem.EditValueChanged += new System.EventHandler(this.RaiseShellRefresh);
            // 
            // areaGroupLookUp
            // 
            this.areaGroupLookUp.AutoHeight = false;
            this.areaGroupLookUp.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.areaGroupLookUp.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ChannelDescriptionParseResult", "RecordModeDescription")});
            this.areaGroupLookUp.DisplayMember = "ChannelDescriptionParseResult";
            this.areaGroupLookUp.Name = "areaGroupLookUp";
            this.areaGroupLookUp.NullText = "";
            this.areaGroupLookUp.ValueMember = "Channel";
            // 
            // optionsItem
            // 
            this.optionsItem.Caption = "Загружен";
            this.optionsItem.Edit = this.progressBarRepository;
            this.optionsItem.EditWidth = 100;
            this.optionsItem.Id = 7;
            this.optionsItem.Name = "optionsItem";
            this.optionsItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.optionsItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // progressBarRepository
            // 
            this.progressBarRepository.Name = "progressBarRepository";
            // 
            // areaGroupItem
            // 
            this.areaGroupItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.areaGroupItem.BindableChecked = true;
            this.areaGroupItem.Checked = true;
            this.areaGroupItem.Hint = "В режиме True будет происходить автоматическая выборка выбранных пользователем кан" +
    "алов на графике осциллограмм.";
            this.areaGroupItem.Id = 8;
            this.areaGroupItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wre;
            this.areaGroupItem.Name = "areaGroupItem";
            this.areaGroupItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAppearanceReset);
            // 
            // groupByItem
            // 
            this.groupByItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.groupByItem.BindableChecked = true;
            this.groupByItem.Checked = true;
            this.groupByItem.Hint = "Включить\\выключить синхронизацию выбранных пользователем каналов с графиком осцил" +
    "лограмм.";
            this.groupByItem.Id = 46;
            this.groupByItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wmp;
            this.groupByItem.Name = "groupByItem";
            this.groupByItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRefreshClick);
            // 
            // ColumnsEditItem
            // 
            this.ColumnsEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ColumnsEditItem.Hint = "Управление временным диапазоном выбранных пользователем каналов данных.";
            this.ColumnsEditItem.Id = 49;
            this.ColumnsEditItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wnd;
            this.ColumnsEditItem.Name = "ColumnsEditItem";
            this.ColumnsEditItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.UpdateItemStates);
            // 
            // ShowAllItem
            // 
            this.ShowAllItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ShowAllItem.BindableChecked = true;
            this.ShowAllItem.Checked = true;
            this.ShowAllItem.Hint = "В данном режиме работы выборки осциллограмм использует данные загруженные в систем" +
    "у и не производит дополнительных запросов данных.";
            this.ShowAllItem.Id = 27;
            this.ShowAllItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wip;
            this.ShowAllItem.Name = "ShowAllItem";
            this.ShowAllItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RebuildTripList);
            // 
            // ColumnsVisibleItem
            // 
            this.ColumnsVisibleItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ColumnsVisibleItem.Hint = "Когда в данном режиме работы пользователь производит какие-либо действия с выбранн" +
    "ыми каналами на схеме или в дереве данных - перезагружаается представление всех" +
    " каналов в дереве каналов и показания корректируются для каналов выбранных поль" +
    "зователем.";
            this.ColumnsVisibleItem.Id = 28;
            this.ColumnsVisibleItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.why;
            this.ColumnsVisibleItem.Name = "ColumnsVisibleItem";
            this.ColumnsVisibleItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleColumnsForm);
            // 
            // deleteColumnItem
            // 
            this.deleteColumnItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.deleteColumnItem.Hint = "При нажатии на данную кнопку производится полное обновление графиков и перечня вы" +
    "бранных каналов.";
            this.deleteColumnItem.Id = 14;
            this.deleteColumnItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.whb;
            this.deleteColumnItem.Name = "deleteColumnItem";
            this.deleteColumnItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RefreshGridView);
            // 
            // columnsSubItem
            // 
            this.columnsSubItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.columnsSubItem.Id = 13;
            this.columnsSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.FirstToggleItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.bandsSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showIndexColumnItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.SecondToggleItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.filterCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.addColumnItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.editColumnItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.addBandItem, "", true, true, true, 0, ((System.Drawing.Image)(null)), DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.reportSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteBandItem)});
            this.columnsSubItem.Name = "columnsSubItem";
            this.columnsSubItem.GetItemData += new System.EventHandler(this.UpdateItemStates);
            // 
            // FirstToggleItem
            // 
            this.FirstToggleItem.Caption = StringResolver.Decode("", 62965);
            this.FirstToggleItem.Id = 9;
            this.FirstToggleItem.Name = StringResolver.Decode("", 59484);
            this.FirstToggleItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApplyGridViewOptions);
            // 
            // bandsSubItem
            // 
            this.bandsSubItem.Caption = "Графический примитив";
            this.bandsSubItem.Id = 15;
            this.bandsSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.groupViewDefaultItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.groupViewAlternateItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.autoSizeItem)});
            this.bandsSubItem.Name = "bandsSubItem";
            // 
            // groupViewDefaultItem
            // 
            this.groupViewDefaultItem.Caption = "Режим перемещения";
            this.groupViewDefaultItem.GroupIndex = 1;
            this.groupViewDefaultItem.Id = 16;
            this.groupViewDefaultItem.Name = "groupViewDefaultItem";
            this.groupViewDefaultItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ResetGroupSummary);
            // 
            // groupViewAlternateItem
            // 
            this.groupViewAlternateItem.Caption = "Отрезок";
            this.groupViewAlternateItem.GroupIndex = 1;
            this.groupViewAlternateItem.Id = 17;
            this.groupViewAlternateItem.Name = "groupViewAlternateItem";
            this.groupViewAlternateItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ResetGroupSummary);
            // 
            // autoSizeItem
            // 
            this.autoSizeItem.Caption = "Граничный отрезок";
            this.autoSizeItem.GroupIndex = 1;
            this.autoSizeItem.Id = 18;
            this.autoSizeItem.Name = "autoSizeItem";
            this.autoSizeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ResetGroupSummary);
            // 
            // showIndexColumnItem
            // 
            this.showIndexColumnItem.BindableChecked = true;
            this.showIndexColumnItem.Caption = StringResolver.Decode("", 57403);
            this.showIndexColumnItem.Checked = true;
            this.showIndexColumnItem.Id = 52;
            this.showIndexColumnItem.Name = "showIndexColumnItem";
            this.showIndexColumnItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SyncFilterPanelVisibility);
            // 
            // SecondToggleItem
            // 
            this.SecondToggleItem.Caption = "Осциллограмма";
            this.SecondToggleItem.Id = 10;
            this.SecondToggleItem.Name = "SecondToggleItem";
            this.SecondToggleItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApplyGridViewOptions);
            // 
            // filterCheckItem
            // 
            this.filterCheckItem.Caption = StringResolver.Decode("", 58541);
            this.filterCheckItem.Id = 19;
            this.filterCheckItem.Name = StringResolver.Decode("", 63470);
            this.filterCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleGridFooter);
            // 
            // addColumnItem
            // 
            this.addColumnItem.Caption = StringResolver.Decode("", 57695);
            this.addColumnItem.Id = 11;
            this.addColumnItem.Name = StringResolver.Decode("", 61901);
            this.addColumnItem.ShortcutKeyDisplayString = StringResolver.Decode("", 57643);
            this.addColumnItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPositionButtonClick);
            // 
            // editColumnItem
            // 
            this.editColumnItem.Caption = StringResolver.Decode("", 61409);
            this.editColumnItem.Id = 12;
            this.editColumnItem.Name = StringResolver.Decode("", 62370);
            this.editColumnItem.ShortcutKeyDisplayString = StringResolver.Decode("", 61688);
            this.editColumnItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPositionButtonClick);
            // 
            // addBandItem
            // 
            this.addBandItem.Caption = StringResolver.Decode("", 60101);
            this.addBandItem.Id = 20;
            this.addBandItem.Name = StringResolver.Decode("", 58030);
            this.addBandItem.ShortcutKeyDisplayString = StringResolver.Decode("", 58604);
            this.addBandItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CopySelectedRows);
            // 
            // reportSubItem
            // 
            this.reportSubItem.Caption = "Скопировать данные";
            this.reportSubItem.Id = 33;
            this.reportSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.exportItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.printItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.closeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.loadItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.refreshItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.resetItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearSelectionItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteButtonItem)});
            this.reportSubItem.Name = "reportSubItem";
            // 
            // exportItem
            // 
            this.exportItem.Caption = StringResolver.Decode("", 62073);
            this.exportItem.Id = 34;
            this.exportItem.Name = StringResolver.Decode("", 57693);
            // 
            // printItem
            // 
            this.printItem.Caption = StringResolver.Decode("", 57840);
            this.printItem.Id = 35;
            this.printItem.Name = "printItem";
            // 
            // closeItem
            // 
            this.closeItem.Caption = "Первое базовое значение";
            this.closeItem.Id = 36;
            this.closeItem.Name = "closeItem";
            // 
            // saveItem
            // 
            this.saveItem.Caption = "Значение по требованию";
            this.saveItem.Id = 37;
            this.saveItem.Name = "saveItem";
            // 
            // loadItem
            // 
            this.loadItem.Caption = "Все сеансы по выбранному каналу";
            this.loadItem.Id = 38;
            this.loadItem.Name = "loadItem";
            // 
            // refreshItem
            // 
            this.refreshItem.Caption = "Полный канал";
            this.refreshItem.Id = 39;
            this.refreshItem.Name = "refreshItem";
            // 
            // resetItem
            // 
            this.resetItem.Caption = "Всю таблицу";
            this.resetItem.Id = 40;
            this.resetItem.Name = "resetItem";
            // 
            // clearSelectionItem
            // 
            this.clearSelectionItem.Caption = StringResolver.Decode("", 61158);
            this.clearSelectionItem.Id = 41;
            this.clearSelectionItem.Name = StringResolver.Decode("", 60299);
            // 
            // deleteButtonItem
            // 
            this.deleteButtonItem.Caption = StringResolver.Decode("", 59921);
            this.deleteButtonItem.Id = 42;
            this.deleteButtonItem.Name = StringResolver.Decode("", 60444);
            // 
            // deleteBandItem
            // 
            this.deleteBandItem.Caption = StringResolver.Decode("", 59574);
            this.deleteBandItem.Id = 25;
            this.deleteBandItem.Name = StringResolver.Decode("", 62863);
            // 
            // dockTop
            // 
            this.dockTop.CausesValidation = false;
            this.dockTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockTop.Location = new System.Drawing.Point(0, 0);
            this.dockTop.Manager = this.barManager;
            this.dockTop.Size = new System.Drawing.Size(1600, 31);
            // 
            // dockBottom
            // 
            this.dockBottom.CausesValidation = false;
            this.dockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockBottom.Location = new System.Drawing.Point(0, 164);
            this.dockBottom.Manager = this.barManager;
            this.dockBottom.Size = new System.Drawing.Size(1600, 0);
            // 
            // dockLeft
            // 
            this.dockLeft.CausesValidation = false;
            this.dockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockLeft.Location = new System.Drawing.Point(0, 31);
            this.dockLeft.Manager = this.barManager;
            this.dockLeft.Size = new System.Drawing.Size(0, 133);
            // 
            // dockRight
            // 
            this.dockRight.CausesValidation = false;
            this.dockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockRight.Location = new System.Drawing.Point(1600, 31);
            this.dockRight.Manager = this.barManager;
            this.dockRight.Size = new System.Drawing.Size(0, 133);
            // 
            // optionsSubItem
            // 
            this.optionsSubItem.Caption = StringResolver.Decode("", 59574);
            this.optionsSubItem.Id = 21;
            this.optionsSubItem.Name = StringResolver.Decode("", 59375);
            // 
            // copyRowsItem
            // 
            this.copyRowsItem.Caption = "Удалить выбранные данные";
            this.copyRowsItem.Id = 29;
            this.copyRowsItem.Name = "copyRowsItem";
            this.copyRowsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EditBandOrColumn);
            // 
            // pasteRowsItem
            // 
            this.pasteRowsItem.Caption = "Скопировать выбранные данные";
            this.pasteRowsItem.Id = 30;
            this.pasteRowsItem.Name = "pasteRowsItem";
            this.pasteRowsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RemoveBandOrColumn);
            // 
            // expandItem
            // 
            this.expandItem.Caption = "Подгрузить каналы из схемы (старый тип схемы)";
            this.expandItem.GroupIndex = 1;
            this.expandItem.Id = 56;
            this.expandItem.Name = "expandItem";
            this.expandItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFixedBandItemClick);
            // 
            // collapseItem
            // 
            this.collapseItem.Caption = StringResolver.Decode("", 63178);
            this.collapseItem.GroupIndex = 1;
            this.collapseItem.Id = 57;
            this.collapseItem.Name = "collapseItem";
            this.collapseItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFixedBandItemClick);
            // 
            // resetTreeItem
            // 
            this.resetTreeItem.Caption = StringResolver.Decode("", 59774);
            this.resetTreeItem.GroupIndex = 1;
            this.resetTreeItem.Id = 58;
            this.resetTreeItem.Name = "resetTreeItem";
            this.resetTreeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFixedBandItemClick);
            // 
            // TripsGrid
            // 
            this.TripsGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.TripsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TripsGrid.Location = new System.Drawing.Point(0, 31);
            this.TripsGrid.MainView = this.bandedGridView;
            this.TripsGrid.Name = "TripsGrid";
            this.TripsGrid.Size = new System.Drawing.Size(1600, 133);
            this.TripsGrid.TabIndex = 0;
            this.TripsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridView});
            this.TripsGrid.PaintEx += new DevExpress.XtraGrid.PaintExEventHandler(this.DrawRowSeparators);
            this.TripsGrid.DoubleClick += new System.EventHandler(this.HandleGridEnter);
            this.TripsGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleGridKeyDown);
            this.TripsGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnGridMouseMove);
            this.TripsGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HandleBandedGridMouseUp);
            // 
            // bandedGridView
            // 
            this.bandedGridView.Appearance.BandPanel.Options.UseTextOptions = true;
            this.bandedGridView.Appearance.BandPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandedGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 7F);
            this.bandedGridView.Appearance.HeaderPanel.Options.UseFont = true;
            this.bandedGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.bandedGridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandedGridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.TripsBand});
            this.bandedGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bandedGridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.CountColumn});
            this.bandedGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.bandedGridView.GridControl = this.TripsGrid;
            this.bandedGridView.GroupFormat = "[#image] {1}";
            this.bandedGridView.Images = this.images;
            this.bandedGridView.Name = "bandedGridView";
            this.bandedGridView.OptionsBehavior.Editable = false;
            this.bandedGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.bandedGridView.OptionsCustomization.AllowColumnMoving = false;
            this.bandedGridView.OptionsCustomization.AllowFilter = false;
            this.bandedGridView.OptionsCustomization.AllowGroup = false;
            this.bandedGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.bandedGridView.OptionsCustomization.AllowSort = false;
            this.bandedGridView.OptionsMenu.EnableColumnMenu = false;
            this.bandedGridView.OptionsMenu.EnableFooterMenu = false;
            this.bandedGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.bandedGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.bandedGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.bandedGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.bandedGridView.OptionsNavigation.UseAdvVertNavigation = false;
            this.bandedGridView.OptionsNavigation.UseTabKey = false;
            this.bandedGridView.OptionsPrint.PrintHeader = false;
            this.bandedGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.bandedGridView.OptionsSelection.MultiSelect = true;
            this.bandedGridView.OptionsView.AllowHtmlDrawHeaders = true;
            this.bandedGridView.OptionsView.ShowColumnHeaders = false;
            this.bandedGridView.OptionsView.ShowGroupPanel = false;
            this.bandedGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridView.OptionsView.ShowIndicator = false;
            this.bandedGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.bandedGridView.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.OnBandDragDrop);
            this.bandedGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.OnBandDragOver);
            this.bandedGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.HandleCellCustomDraw);
            this.bandedGridView.CustomDrawFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.HandleFooterCustomDraw);
            this.bandedGridView.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.CustomDrawGroupRow);
            this.bandedGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.ApplyRowStyle);
            this.bandedGridView.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.OnCustomSummary);
            this.bandedGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFocusedRowChanged);
            this.bandedGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnCustomColumnData);
            this.bandedGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.FormatColumnText);
            // 
            // TripsBand
            // 
            this.TripsBand.AppearanceHeader.Options.UseTextOptions = true;
            this.TripsBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TripsBand.Caption = "X";
            this.TripsBand.Columns.Add(this.CountColumn);
            this.TripsBand.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.TripsBand.Name = "TripsBand";
            this.TripsBand.OptionsBand.AllowMove = false;
            this.TripsBand.Tag = "X";
            this.TripsBand.VisibleIndex = 0;
            this.TripsBand.Width = 60;
            // 
            // CountColumn
            // 
            this.CountColumn.AppearanceCell.Options.UseTextOptions = true;
            this.CountColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.CountColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.CountColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CountColumn.FieldName = "X";
            this.CountColumn.Name = "CountColumn";
            this.CountColumn.OptionsColumn.AllowMove = false;
            this.CountColumn.OptionsColumn.ShowCaption = false;
            this.CountColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "X", "{0:#,#}")});
            this.CountColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.CountColumn.Visible = true;
            this.CountColumn.Width = 60;
            // 
            // images
            // 
            this.images.ImageSize = new System.Drawing.Size(12, 11);
            this.images.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("tripSelectorImages.ImageStream")));
            this.images.InsertImage(global::AutoGRAPHShell.UI.Properties.Resources.whc, "Tick", typeof(global::AutoGRAPHShell.UI.Properties.Resources), 0);
            this.images.Images.SetKeyName(0, "Tick");
            // 
            // columnMenu
            // 
            this.columnMenu.Manager = this.barManager;
            this.columnMenu.Name = "columnMenu";
            this.columnMenu.Popup += new System.EventHandler(this.UpdateItemStates);
            // 
            // rowMenu
            // 
            this.rowMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.copyRowsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.pasteRowsItem)});
            this.rowMenu.Manager = this.barManager;
            this.rowMenu.Name = "rowMenu";
            // 
            // loadingPanel
            // 
            this.loadingPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.loadingPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.loadingPanel.Appearance.Options.UseBackColor = true;
            this.loadingPanel.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F);
            this.loadingPanel.AppearanceCaption.Options.UseFont = true;
            this.loadingPanel.AppearanceDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.loadingPanel.AppearanceDescription.Options.UseFont = true;
            this.loadingPanel.BarAnimationElementThickness = 2;
            this.loadingPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.loadingPanel.Caption = "";
            this.loadingPanel.Description = "";
            this.loadingPanel.ImageHorzOffset = 20;
            this.loadingPanel.Location = new System.Drawing.Point(700, 63);
            this.loadingPanel.Name = "loadingPanel";
            this.loadingPanel.ShowCaption = false;
            this.loadingPanel.Size = new System.Drawing.Size(200, 39);
            this.loadingPanel.TabIndex = 11;
            this.loadingPanel.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bottomPanel.Controls.Add(this.progressBar);
            this.bottomPanel.Controls.Add(this.statusLabel);
            this.bottomPanel.Location = new System.Drawing.Point(700, 63);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(200, 39);
            this.bottomPanel.TabIndex = 21;
            this.bottomPanel.Visible = false;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(5, 20);
            this.progressBar.MenuManager = this.barManager;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(190, 14);
            this.progressBar.TabIndex = 1;
            // 
            // statusLabel
            // 
            this.statusLabel.Appearance.Options.UseTextOptions = true;
            this.statusLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.statusLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.statusLabel.Location = new System.Drawing.Point(5, 5);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(190, 14);
            this.statusLabel.TabIndex = 0;
            this.statusLabel.Text = "Каналы";
            // 
            // treeList
            // 
            this.treeList.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.bandName,
            this.bandSpeed});
            this.treeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.nameColumn,
            this.noteColumn,
            this.idColumn,
            this.endColumn,
            this.fuelColumn,
            this.distanceColumn,
            this.job,
            this.durationColumn,
            this.statusColumn,
            this.startColumn,
            this.speedColumn});
            this.treeList.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeList.DataSource = null;
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.Location = new System.Drawing.Point(0, 31);
            this.treeList.Name = "treeList";
            this.treeList.OptionsBehavior.Editable = false;
            this.treeList.OptionsClipboard.CopyNodeHierarchy = DevExpress.Utils.DefaultBoolean.False;
            this.treeList.OptionsCustomization.AllowQuickHideColumns = false;
            this.treeList.OptionsFind.AllowFindPanel = false;
            this.treeList.OptionsMenu.EnableColumnMenu = false;
            this.treeList.OptionsMenu.EnableFooterMenu = false;
            this.treeList.OptionsPrint.PrintAllNodes = true;
            this.treeList.OptionsPrint.PrintTreeButtons = false;
            this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList.OptionsSelection.MultiSelect = true;
            this.treeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.treeList.OptionsView.ShowHorzLines = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowSummaryFooter = true;
            this.treeList.OptionsView.ShowVertLines = false;
            this.treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.spinEditRepository,
            this.imageComboRepository,
            this.progressBarEditor});
            this.treeList.SelectImageList = this.ImageList;
            this.treeList.Size = new System.Drawing.Size(1600, 133);
            this.treeList.TabIndex = 26;
            this.treeList.Visible = false;
            this.treeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnGetCustomNodeCellEdit);
            this.treeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.treeList.CustomColumnSort += new DevExpress.XtraTreeList.CustomColumnSortEventHandler(this.OnCustomColumnSort);
            this.treeList.DoubleClick += new System.EventHandler(this.HandleTreeListEnter);
            this.treeList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleTreeListKeyDown);
            this.treeList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HandleTreeListMouseUp);
            // 
            // bandName
            // 
            this.bandName.AppearanceHeader.Options.UseTextOptions = true;
            this.bandName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandName.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.areaGroupBand,
            this.bandEnd,
            this.bandDistance,
            this.bandDuration});
            this.bandName.Caption = "Каналы, с которыми работает механизм синхронизации";
            this.bandName.Name = "bandName";
            this.bandName.OptionsBand.AllowMove = false;
            this.bandName.OptionsBand.AllowSize = false;
            this.bandName.Width = 1320;
            // 
            // areaGroupBand
            // 
            this.areaGroupBand.AppearanceHeader.Options.UseTextOptions = true;
            this.areaGroupBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.areaGroupBand.Columns.Add(this.nameColumn);
            this.areaGroupBand.Columns.Add(this.noteColumn);
            this.areaGroupBand.Name = "areaGroupBand";
            this.areaGroupBand.OptionsBand.AllowMove = false;
            this.areaGroupBand.OptionsBand.AllowSize = false;
            // 
            // nameColumn
            // 
            this.nameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.nameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.nameColumn.Caption = "Сеанс";
            this.nameColumn.FieldName = "Сеанс";
            this.nameColumn.MinWidth = 33;
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.OptionsColumn.AllowMove = false;
            this.nameColumn.OptionsColumn.AllowSize = false;
            this.nameColumn.OptionsFilter.AllowAutoFilter = false;
            this.nameColumn.OptionsFilter.AllowFilter = false;
            this.nameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.nameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.nameColumn.Tag = "X";
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
            // 
            // noteColumn
            // 
            this.noteColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.noteColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.noteColumn.Caption = "Выбрано";
            this.noteColumn.FieldName = "PlottedCountStr";
            this.noteColumn.Name = "noteColumn";
            this.noteColumn.OptionsColumn.AllowMove = false;
            this.noteColumn.OptionsColumn.AllowSize = false;
            this.noteColumn.OptionsFilter.AllowAutoFilter = false;
            this.noteColumn.OptionsFilter.AllowFilter = false;
            this.noteColumn.Tag = StringResolver.Decode("", 61416);
            this.noteColumn.Visible = true;
            this.noteColumn.VisibleIndex = 1;
            // 
            // bandEnd
            // 
            this.bandEnd.AppearanceHeader.Options.UseTextOptions = true;
            this.bandEnd.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandEnd.Caption = StringResolver.Decode("", 59137);
            this.bandEnd.Columns.Add(this.idColumn);
            this.bandEnd.Name = StringResolver.Decode("", 58666);
            this.bandEnd.OptionsBand.AllowMove = false;
            this.bandEnd.OptionsBand.AllowSize = false;
            this.bandEnd.OptionsBand.FixedWidth = true;
            this.bandEnd.Width = 120;
            // 
            // idColumn
            // 
            this.idColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.idColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.idColumn.Caption = StringResolver.Decode("", 60921);
            this.idColumn.FieldName = StringResolver.Decode("", 59137);
            this.idColumn.Format.FormatString = StringResolver.Decode("", 59811);
            this.idColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.idColumn.Name = StringResolver.Decode("", 63640);
            this.idColumn.OptionsColumn.AllowMove = false;
            this.idColumn.OptionsColumn.AllowSize = false;
            this.idColumn.OptionsFilter.AllowAutoFilter = false;
            this.idColumn.OptionsFilter.AllowFilter = false;
            this.idColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Sum;
            this.idColumn.SummaryFooterStrFormat = StringResolver.Decode("", 57875);
            this.idColumn.Tag = StringResolver.Decode("", 61416);
            this.idColumn.Visible = true;
            this.idColumn.VisibleIndex = 2;
            this.idColumn.Width = 120;
            // 
            // bandDistance
            // 
            this.bandDistance.AppearanceHeader.Options.UseTextOptions = true;
            this.bandDistance.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandDistance.Caption = StringResolver.Decode("", 57730);
            this.bandDistance.Columns.Add(this.endColumn);
            this.bandDistance.Columns.Add(this.fuelColumn);
            this.bandDistance.Name = StringResolver.Decode("", 63295);
            this.bandDistance.OptionsBand.AllowMove = false;
            this.bandDistance.OptionsBand.AllowSize = false;
            this.bandDistance.OptionsBand.FixedWidth = true;
            this.bandDistance.Width = 120;
            // 
            // endColumn
            // 
            this.endColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.endColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.endColumn.Caption = StringResolver.Decode("", 60921);
            this.endColumn.FieldName = StringResolver.Decode("", 63215);
            this.endColumn.Format.FormatString = StringResolver.Decode("", 59811);
            this.endColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.endColumn.Name = StringResolver.Decode("", 58053);
            this.endColumn.OptionsColumn.AllowMove = false;
            this.endColumn.OptionsColumn.AllowSize = false;
            this.endColumn.OptionsFilter.AllowAutoFilter = false;
            this.endColumn.OptionsFilter.AllowFilter = false;
            this.endColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Sum;
            this.endColumn.SummaryFooterStrFormat = StringResolver.Decode("", 57875);
            this.endColumn.Tag = StringResolver.Decode("", 61416);
            this.endColumn.Visible = true;
            this.endColumn.VisibleIndex = 3;
            this.endColumn.Width = 80;
            // 
            // fuelColumn
            // 
            this.fuelColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.fuelColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.fuelColumn.Caption = StringResolver.Decode("", 58834);
            this.fuelColumn.ColumnEdit = this.progressBarEditor;
            this.fuelColumn.FieldName = StringResolver.Decode("", 57850);
            this.fuelColumn.Name = StringResolver.Decode("", 60392);
            this.fuelColumn.OptionsColumn.AllowMove = false;
            this.fuelColumn.OptionsColumn.AllowSize = false;
            this.fuelColumn.Visible = true;
            this.fuelColumn.VisibleIndex = 4;
            this.fuelColumn.Width = 40;
            // 
            // progressBarEditor
            // 
            this.progressBarEditor.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.progressBarEditor.Name = StringResolver.Decode("", 60204);
            this.progressBarEditor.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.progressBarEditor.ShowTitle = true;
            // 
            // bandDuration
            // 
            this.bandDuration.AppearanceHeader.Options.UseTextOptions = true;
            this.bandDuration.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandDuration.Caption = StringResolver.Decode("", 60795);
            this.bandDuration.Columns.Add(this.distanceColumn);
            this.bandDuration.Columns.Add(this.job);
            this.bandDuration.Name = StringResolver.Decode("", 59249);
            this.bandDuration.OptionsBand.AllowMove = false;
            this.bandDuration.OptionsBand.AllowSize = false;
            this.bandDuration.OptionsBand.FixedWidth = true;
            this.bandDuration.Width = 120;
            // 
            // distanceColumn
            // 
            this.distanceColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.distanceColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.distanceColumn.Caption = StringResolver.Decode("", 60921);
            this.distanceColumn.FieldName = StringResolver.Decode("", 61758);
            this.distanceColumn.Format.FormatString = StringResolver.Decode("", 59811);
            this.distanceColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.distanceColumn.Name = StringResolver.Decode("", 58975);
            this.distanceColumn.OptionsColumn.AllowMove = false;
            this.distanceColumn.OptionsColumn.AllowSize = false;
            this.distanceColumn.OptionsFilter.AllowAutoFilter = false;
            this.distanceColumn.OptionsFilter.AllowFilter = false;
            this.distanceColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Sum;
            this.distanceColumn.SummaryFooterStrFormat = StringResolver.Decode("", 57875);
            this.distanceColumn.Tag = StringResolver.Decode("", 61416);
            this.distanceColumn.Visible = true;
            this.distanceColumn.VisibleIndex = 5;
            this.distanceColumn.Width = 80;
            // 
            // job
            // 
            this.job.AppearanceHeader.Options.UseTextOptions = true;
            this.job.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.job.Caption = StringResolver.Decode("", 58834);
            this.job.ColumnEdit = this.progressBarEditor;
            this.job.FieldName = StringResolver.Decode("", 62425);
            this.job.Name = StringResolver.Decode("", 60656);
            this.job.OptionsColumn.AllowMove = false;
            this.job.OptionsColumn.AllowSize = false;
            this.job.Visible = true;
            this.job.VisibleIndex = 6;
            this.job.Width = 40;
            // 
            // bandSpeed
            // 
            this.bandSpeed.AppearanceHeader.Options.UseTextOptions = true;
            this.bandSpeed.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandSpeed.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.bandFuel,
            this.bandDriver,
            this.bandStatus});
            this.bandSpeed.Caption = StringResolver.Decode("", 57919);
            this.bandSpeed.Name = "bandSpeed";
            this.bandSpeed.OptionsBand.AllowMove = false;
            this.bandSpeed.OptionsBand.AllowSize = false;
            this.bandSpeed.OptionsBand.FixedWidth = true;
            this.bandSpeed.Width = 280;
            // 
            // bandFuel
            // 
            this.bandFuel.AppearanceHeader.Options.UseTextOptions = true;
            this.bandFuel.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandFuel.Caption = StringResolver.Decode("", 60997);
            this.bandFuel.Columns.Add(this.startColumn);
            this.bandFuel.Name = StringResolver.Decode("", 63180);
            this.bandFuel.OptionsBand.AllowMove = false;
            this.bandFuel.OptionsBand.AllowSize = false;
            this.bandFuel.Width = 120;
            // 
            // startColumn
            // 
            this.startColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.startColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.startColumn.Caption = StringResolver.Decode("", 60921);
            this.startColumn.FieldName = StringResolver.Decode("", 59993);
            this.startColumn.Format.FormatString = StringResolver.Decode("", 59811);
            this.startColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.startColumn.Name = StringResolver.Decode("", 59561);
            this.startColumn.OptionsColumn.AllowMove = false;
            this.startColumn.OptionsColumn.AllowSize = false;
            this.startColumn.OptionsFilter.AllowAutoFilter = false;
            this.startColumn.OptionsFilter.AllowFilter = false;
            this.startColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Sum;
            this.startColumn.SummaryFooterStrFormat = StringResolver.Decode("", 57875);
            this.startColumn.Tag = StringResolver.Decode("", 61416);
            this.startColumn.Visible = true;
            this.startColumn.VisibleIndex = 7;
            this.startColumn.Width = 120;
            // 
            // bandDriver
            // 
            this.bandDriver.AppearanceHeader.Options.UseTextOptions = true;
            this.bandDriver.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandDriver.Caption = StringResolver.Decode("", 59954);
            this.bandDriver.Columns.Add(this.durationColumn);
            this.bandDriver.Columns.Add(this.statusColumn);
            this.bandDriver.Name = StringResolver.Decode("", 61066);
            this.bandDriver.OptionsBand.AllowMove = false;
            this.bandDriver.OptionsBand.AllowSize = false;
            this.bandDriver.Width = 120;
            // 
            // durationColumn
            // 
            this.durationColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.durationColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.durationColumn.Caption = StringResolver.Decode("", 60921);
            this.durationColumn.FieldName = StringResolver.Decode("", 57944);
            this.durationColumn.Format.FormatString = StringResolver.Decode("", 59811);
            this.durationColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.durationColumn.Name = StringResolver.Decode("", 59016);
            this.durationColumn.OptionsColumn.AllowMove = false;
            this.durationColumn.OptionsColumn.AllowSize = false;
            this.durationColumn.OptionsFilter.AllowAutoFilter = false;
            this.durationColumn.OptionsFilter.AllowFilter = false;
            this.durationColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Sum;
            this.durationColumn.SummaryFooterStrFormat = StringResolver.Decode("", 57875);
            this.durationColumn.Tag = StringResolver.Decode("", 61416);
            this.durationColumn.Visible = true;
            this.durationColumn.VisibleIndex = 8;
            this.durationColumn.Width = 80;
            // 
            // statusColumn
            // 
            this.statusColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.statusColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.statusColumn.Caption = StringResolver.Decode("", 58834);
            this.statusColumn.ColumnEdit = this.progressBarEditor;
            this.statusColumn.FieldName = StringResolver.Decode("", 57474);
            this.statusColumn.Name = StringResolver.Decode("", 57875);
            this.statusColumn.OptionsColumn.AllowMove = false;
            this.statusColumn.OptionsColumn.AllowSize = false;
            this.statusColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.statusColumn.Visible = true;
            this.statusColumn.VisibleIndex = 9;
            this.statusColumn.Width = 40;
            // 
            // bandStatus
            // 
            this.bandStatus.AppearanceHeader.Options.UseTextOptions = true;
            this.bandStatus.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandStatus.Caption = StringResolver.Decode("", 61422);
            this.bandStatus.Columns.Add(this.speedColumn);
            this.bandStatus.Name = StringResolver.Decode("", 59357);
            this.bandStatus.OptionsBand.AllowMove = false;
            this.bandStatus.OptionsBand.AllowSize = false;
            this.bandStatus.Width = 40;
            // 
            // speedColumn
            // 
            this.speedColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.speedColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.speedColumn.Caption = StringResolver.Decode("", 63736);
            this.speedColumn.FieldName = StringResolver.Decode("", 61098);
            this.speedColumn.Format.FormatString = StringResolver.Decode("", 57635);
            this.speedColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.speedColumn.Name = StringResolver.Decode("", 62319);
            this.speedColumn.OptionsColumn.AllowMove = false;
            this.speedColumn.OptionsColumn.AllowSize = false;
            this.speedColumn.OptionsFilter.AllowAutoFilter = false;
            this.speedColumn.OptionsFilter.AllowFilter = false;
            this.speedColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Max;
            this.speedColumn.SummaryFooterStrFormat = StringResolver.Decode("", 57354);
            this.speedColumn.Tag = StringResolver.Decode("", 61416);
            this.speedColumn.Visible = true;
            this.speedColumn.VisibleIndex = 10;
            this.speedColumn.Width = 40;
            // 
            // spinEditRepository
            // 
            this.spinEditRepository.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinEditRepository.AutoHeight = false;
            this.spinEditRepository.IsFloatValue = false;
            this.spinEditRepository.Mask.EditMask = StringResolver.Decode("", 58343);
            this.spinEditRepository.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditRepository.Name = StringResolver.Decode("", 63520);
            this.spinEditRepository.NullText = StringResolver.Decode("", 63164);
            // 
            // imageComboRepository
            // 
            this.imageComboRepository.AutoHeight = false;
            this.imageComboRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.imageComboRepository.Name = StringResolver.Decode("", 61133);
            // 
            // ImageList
            // 
            this.ImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(StringResolver.Decode("", 58233))));
            // 
            // treeMenu
            // 
            this.treeMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.expandItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.collapseItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.resetTreeItem)});
            this.treeMenu.Manager = this.barManager;
            this.treeMenu.Name = StringResolver.Decode("", 57824);
            // 
            // TripsSelectorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.loadingPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.popupContainer);
            this.Controls.Add(this.treeList);
            this.Controls.Add(this.TripsGrid);
            this.Controls.Add(this.dockLeft);
            this.Controls.Add(this.dockRight);
            this.Controls.Add(this.dockBottom);
            this.Controls.Add(this.dockTop);
            this.Name = "TripsSelectorPanel";
            this.Size = new System.Drawing.Size(1600, 164);
            this.Text = "Показания";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.SaveViewSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.RestoreViewSettings);
            this.Load += new System.EventHandler(this.joy);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupEditRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainer)).EndInit();
            this.popupContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitterList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sharerCheckList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkListLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.areaGroupRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.areaGroupLookUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TripsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.images)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
