using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StagesViewerControl));
            this.components = new System.ComponentModel.Container();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.mainBar = new DevExpress.XtraBars.Bar();
            this.PresetsEditItem = new DevExpress.XtraBars.BarEditItem();
            this.parameterPopupEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.parameterPopupContainer = new DevExpress.XtraEditors.PopupContainerControl();
            this.parameterTreeList = new DevExpress.XtraTreeList.TreeList();
            this.showOffStateItem = new DevExpress.XtraBars.BarCheckItem();
            this.offStateHiddenItem = new DevExpress.XtraBars.BarCheckItem();
            this.ShowColumnsItem = new DevExpress.XtraBars.BarCheckItem();
            this.ColumnsEditCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.editColumnItem = new DevExpress.XtraBars.BarButtonItem();
            this.addMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.groupStagesItem = new DevExpress.XtraBars.BarCheckItem();
            this.optionalBandOneItem = new DevExpress.XtraBars.BarCheckItem();
            this.optionalBandTwoItem = new DevExpress.XtraBars.BarCheckItem();
            this.groupFootersMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.noFootersItem = new DevExpress.XtraBars.BarCheckItem();
            this.groupFooterOnGroupItem = new DevExpress.XtraBars.BarCheckItem();
            this.countFootersItem = new DevExpress.XtraBars.BarCheckItem();
            this.showFooterItem = new DevExpress.XtraBars.BarCheckItem();
            this.followStageCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.addColumnItem = new DevExpress.XtraBars.BarButtonItem();
            this.addBandItem = new DevExpress.XtraBars.BarButtonItem();
            this.copyItem = new DevExpress.XtraBars.BarButtonItem();
            this.sortItem = new DevExpress.XtraBars.BarButtonItem();
            this.filterMenu = new DevExpress.XtraBars.BarSubItem();
            this.ResetButton = new DevExpress.XtraBars.BarButtonItem();
            this.PointSizeItem = new DevExpress.XtraBars.BarEditItem();
            this.circleRadiusSpinEditor = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.CreatePointsButton = new DevExpress.XtraBars.BarButtonItem();
            this.LineWidthItem = new DevExpress.XtraBars.BarEditItem();
            this.polylineDeviationSpinEditor = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.bandSubMenu = new DevExpress.XtraBars.BarSubItem();
            this.lockItem = new DevExpress.XtraBars.BarButtonItem();
            this.moveBandLeftItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportButton = new DevExpress.XtraBars.BarButtonItem();
            this.copyRowsItem = new DevExpress.XtraBars.BarButtonItem();
            this.closeButton = new DevExpress.XtraBars.BarButtonItem();
            this.exportItem = new DevExpress.XtraBars.BarButtonItem();
            this.helpButton = new DevExpress.XtraBars.BarButtonItem();
            this.refreshAllButton = new DevExpress.XtraBars.BarButtonItem();
            this.resetLayoutItem = new DevExpress.XtraBars.BarButtonItem();
            this.moveColumnRightItem = new DevExpress.XtraBars.BarButtonItem();
            this.resetViewItem = new DevExpress.XtraBars.BarButtonItem();
            this.filterBar = new DevExpress.XtraBars.Bar();
            this.filterBoolItem = new DevExpress.XtraBars.BarEditItem();
            this.filterBoolLookUpEditor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.filterItem = new DevExpress.XtraBars.BarEditItem();
            this.filterMaxSpinEditor = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.filterBoolEdit = new DevExpress.XtraBars.BarEditItem();
            this.filterMinSpinEditor = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.boolFilterEditItem = new DevExpress.XtraBars.BarEditItem();
            this.addValueTypeLookUpEditor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.groupCheckedEdit = new DevExpress.XtraBars.BarEditItem();
            this.groupCheckedComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.offStatusesItem = new DevExpress.XtraBars.BarEditItem();
            this.parameterCheckedComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.dockTop = new DevExpress.XtraBars.BarDockControl();
            this.dockBottom = new DevExpress.XtraBars.BarDockControl();
            this.dockLeft = new DevExpress.XtraBars.BarDockControl();
            this.dockRight = new DevExpress.XtraBars.BarDockControl();
            this.addBandMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteBandMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.filterParameterTextEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.circleRadiusTextEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.polylineDeviationTextEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.descriptionTextEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.bandedGridView = new AdvBandedGridView();
            this.gridBand = new GridBand();
            this.groupColumn = new BandedGridColumn();
            this.imageComboEdit = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.toolbarImages = new DevExpress.Utils.ImageCollection(this.components);
            this.firstColumn = new BandedGridColumn();
            this.descriptionBand = new GridBand();
            this.descriptionColumn = new BandedGridColumn();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.columnMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bandMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.filterMinEdit = new DevExpress.XtraBars.BarEditItem();
            this.clearFilterItem = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterPopupEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterPopupContainer)).BeginInit();
            this.parameterPopupContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.parameterTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.circleRadiusSpinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.polylineDeviationSpinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterBoolLookUpEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterMaxSpinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterMinSpinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addValueTypeLookUpEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCheckedComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterCheckedComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterParameterTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.circleRadiusTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.polylineDeviationTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainBar,
            this.filterBar});
            this.barManager.DockControls.Add(this.dockTop);
            this.barManager.DockControls.Add(this.dockBottom);
            this.barManager.DockControls.Add(this.dockLeft);
            this.barManager.DockControls.Add(this.dockRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.PresetsEditItem,
            this.offStateHiddenItem,
            this.ShowColumnsItem,
            this.ColumnsEditCheckItem,
            this.editColumnItem,
            this.addMenuItem,
            this.groupStagesItem,
            this.optionalBandOneItem,
            this.optionalBandTwoItem,
            this.groupFootersMenuItem,
            this.noFootersItem,
            this.groupFooterOnGroupItem,
            this.countFootersItem,
            this.showFooterItem,
            this.followStageCheckItem,
            this.addColumnItem,
            this.addBandItem,
            this.copyItem,
            this.filterMenu,
            this.ResetButton,
            this.PointSizeItem,
            this.CreatePointsButton,
            this.LineWidthItem,
            this.moveColumnRightItem,
            this.addBandMenuItem,
            this.deleteBandMenuItem,
            this.bandSubMenu,
            this.lockItem,
            this.moveBandLeftItem,
            this.exportButton,
            this.copyRowsItem,
            this.closeButton,
            this.exportItem,
            this.helpButton,
            this.refreshAllButton,
            this.resetLayoutItem,
            this.filterItem,
            this.filterBoolEdit,
            this.showOffStateItem,
            this.filterBoolItem,
            this.boolFilterEditItem,
            this.sortItem,
            this.groupCheckedEdit,
            this.offStatusesItem,
            this.resetViewItem});
            this.barManager.MaxItemId = 73;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.parameterPopupEdit,
            this.filterMaxSpinEditor,
            this.filterParameterTextEditor,
            this.filterMinSpinEditor,
            this.circleRadiusTextEditor,
            this.filterBoolLookUpEditor,
            this.addValueTypeLookUpEditor,
            this.circleRadiusSpinEditor,
            this.polylineDeviationTextEditor,
            this.descriptionTextEditor,
            this.polylineDeviationSpinEditor,
            this.parameterCheckedComboBox,
            this.groupCheckedComboBox});
            // 
            // mainBar
            // 
            this.mainBar.BarName = "Main menu";
            this.mainBar.DockCol = 0;
            this.mainBar.DockRow = 0;
            this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.PresetsEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showOffStateItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.offStateHiddenItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowColumnsItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ColumnsEditCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.editColumnItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.addMenuItem)});
            this.mainBar.OptionsBar.AllowQuickCustomization = false;
            this.mainBar.OptionsBar.DisableCustomization = true;
            this.mainBar.OptionsBar.DrawDragBorder = false;
            this.mainBar.OptionsBar.UseWholeRow = true;
            this.mainBar.Text = "Main menu";
            // 
            // PresetsEditItem
            // 
            this.PresetsEditItem.Caption = "Шаг";
            this.PresetsEditItem.Edit = this.parameterPopupEdit;
            this.PresetsEditItem.EditWidth = 250;
            this.PresetsEditItem.Id = 21;
            this.PresetsEditItem.Name = "slipSpeed";
            this.PresetsEditItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.PresetsEditItem.EditValueChanged += new System.EventHandler(this.OnRefreshRequested);
            // 
            // parameterPopupEdit
            // 
            this.parameterPopupEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.parameterPopupEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.parameterPopupEdit.Name = "speedEdit";
            this.parameterPopupEdit.PopupControl = this.parameterPopupContainer;
            this.parameterPopupEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnCustomDisplayText);
            // 
            // parameterPopupContainer
            // 
            this.parameterPopupContainer.Controls.Add(this.parameterTreeList);
            this.parameterPopupContainer.Location = new System.Drawing.Point(0, 64);
            this.parameterPopupContainer.Name = "popupContainerControl1";
            this.parameterPopupContainer.Size = new System.Drawing.Size(250, 180);
            this.parameterPopupContainer.TabIndex = 5;
            // 
            // parameterTreeList
            // 
            this.parameterTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.parameterTreeList.DataSource = null;
            this.parameterTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.parameterTreeList.Location = new System.Drawing.Point(0, 0);
            this.parameterTreeList.Name = "tlTraverse";
            this.parameterTreeList.OptionsBehavior.Editable = false;
            this.parameterTreeList.OptionsMenu.EnableColumnMenu = false;
            this.parameterTreeList.OptionsMenu.EnableFooterMenu = false;
            this.parameterTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.parameterTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.parameterTreeList.OptionsView.ShowColumns = false;
            this.parameterTreeList.OptionsView.ShowHorzLines = false;
            this.parameterTreeList.OptionsView.ShowIndicator = false;
            this.parameterTreeList.OptionsView.ShowVertLines = false;
            this.parameterTreeList.Size = new System.Drawing.Size(250, 180);
            this.parameterTreeList.TabIndex = 0;
            this.parameterTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.parameterTreeList.NodesReloaded += new System.EventHandler(this.FocusMatchingNode);
            this.parameterTreeList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTreeEnterKeyDown);
            this.parameterTreeList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnTreeMouseUp);
            // 
            // showOffStateItem
            // 
            this.showOffStateItem.BindableChecked = true;
            this.showOffStateItem.Caption = "Авто-продолжение";
            this.showOffStateItem.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.showOffStateItem.Checked = true;
            this.showOffStateItem.Id = 54;
            this.showOffStateItem.Name = "miAutorun";
            this.showOffStateItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnOffStateHiddenChanged);
            // 
            // offStateHiddenItem
            // 
            this.offStateHiddenItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.offStateHiddenItem.Hint = "Визуализация результатов эксперимента в 3D пространстве";
            this.offStateHiddenItem.Id = 57;
            this.offStateHiddenItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.win;
            this.offStateHiddenItem.Name = "miVis3D";
            this.offStateHiddenItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowBarClick);
            // 
            // ShowColumnsItem
            // 
            this.ShowColumnsItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ShowColumnsItem.BindableChecked = true;
            this.ShowColumnsItem.Checked = true;
            this.ShowColumnsItem.Hint = "Показывать завершённые проходы";
            this.ShowColumnsItem.Id = 30;
            this.ShowColumnsItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wip;
            this.ShowColumnsItem.Name = "miShowOk";
            this.ShowColumnsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnReloadItemClick);
            // 
            // ColumnsEditCheckItem
            // 
            this.ColumnsEditCheckItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ColumnsEditCheckItem.Hint = "Показывать проходы с ошибками или в процессе";
            this.ColumnsEditCheckItem.Id = 31;
            this.ColumnsEditCheckItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.why;
            this.ColumnsEditCheckItem.Name = "miShowWrong";
            this.ColumnsEditCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleColumnsEditor);
            // 
            // editColumnItem
            // 
            this.editColumnItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.editColumnItem.Hint = StringResolver.Decode("", 61714);
            this.editColumnItem.Id = 14;
            this.editColumnItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.whb;
            this.editColumnItem.Name = StringResolver.Decode("", 62897);
            this.editColumnItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnViewActionItemClick);
            // 
            // addMenuItem
            // 
            this.addMenuItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.addMenuItem.Id = 13;
            this.addMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.groupStagesItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.optionalBandOneItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.optionalBandTwoItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.groupFootersMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showFooterItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.followStageCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.addColumnItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.addBandItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.copyItem, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.sortItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.filterMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.bandSubMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.moveColumnRightItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.resetViewItem, true)});
            this.addMenuItem.Name = StringResolver.Decode("", 59106);
            this.addMenuItem.GetItemData += new System.EventHandler(this.rootSchemesBeforePopup);
            // 
            // groupStagesItem
            // 
            this.groupStagesItem.Caption = StringResolver.Decode("", 59830);
            this.groupStagesItem.Id = 9;
            this.groupStagesItem.Name = StringResolver.Decode("", 58575);
            this.groupStagesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBindFocusedRowItemClick);
            // 
            // optionalBandOneItem
            // 
            this.optionalBandOneItem.BindableChecked = true;
            this.optionalBandOneItem.Caption = StringResolver.Decode("", 62173);
            this.optionalBandOneItem.Checked = true;
            this.optionalBandOneItem.Id = 67;
            this.optionalBandOneItem.Name = StringResolver.Decode("", 63272);
            this.optionalBandOneItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnOptionalBandOneItemClick);
            // 
            // optionalBandTwoItem
            // 
            this.optionalBandTwoItem.BindableChecked = true;
            this.optionalBandTwoItem.Caption = StringResolver.Decode("", 57626);
            this.optionalBandTwoItem.Checked = true;
            this.optionalBandTwoItem.Id = 68;
            this.optionalBandTwoItem.Name = StringResolver.Decode("", 59372);
            this.optionalBandTwoItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnOptionalBandTwoItemClick);
            // 
            // groupFootersMenuItem
            // 
            this.groupFootersMenuItem.Caption = StringResolver.Decode("", 63077);
            this.groupFootersMenuItem.Id = 22;
            this.groupFootersMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.noFootersItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.groupFooterOnGroupItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.countFootersItem)});
            this.groupFootersMenuItem.Name = StringResolver.Decode("", 61256);
            // 
            // noFootersItem
            // 
            this.noFootersItem.Caption = StringResolver.Decode("", 62341);
            this.noFootersItem.GroupIndex = 1;
            this.noFootersItem.Id = 23;
            this.noFootersItem.Name = StringResolver.Decode("", 62694);
            this.noFootersItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGroupFooterModeItemClick);
            // 
            // groupFooterOnGroupItem
            // 
            this.groupFooterOnGroupItem.Caption = StringResolver.Decode("", 59951);
            this.groupFooterOnGroupItem.GroupIndex = 1;
            this.groupFooterOnGroupItem.Id = 24;
            this.groupFooterOnGroupItem.Name = StringResolver.Decode("", 62216);
            this.groupFooterOnGroupItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGroupFooterModeItemClick);
            // 
            // countFootersItem
            // 
            this.countFootersItem.Caption = StringResolver.Decode("", 57615);
            this.countFootersItem.GroupIndex = 1;
            this.countFootersItem.Id = 25;
            this.countFootersItem.Name = StringResolver.Decode("", 61287);
            this.countFootersItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGroupFooterModeItemClick);
            // 
            // showFooterItem
            // 
            this.showFooterItem.Caption = StringResolver.Decode("", 63516);
            this.showFooterItem.Id = 19;
            this.showFooterItem.Name = StringResolver.Decode("", 63636);
            this.showFooterItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowFooterItemClick);
            // 
            // followStageCheckItem
            // 
            this.followStageCheckItem.Caption = StringResolver.Decode("", 59126);
            this.followStageCheckItem.Id = 26;
            this.followStageCheckItem.Name = StringResolver.Decode("", 57785);
            // 
            // addColumnItem
            // 
            this.addColumnItem.Caption = "В исходное положение";
            this.addColumnItem.Id = 11;
            this.addColumnItem.Name = "miGoToStart";
            this.addColumnItem.ShortcutKeyDisplayString = "Alt+F5";
            this.addColumnItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnStartPositionItemClick);
            // 
            // addBandItem
            // 
            this.addBandItem.Caption = StringResolver.Decode("", 60116);
            this.addBandItem.Id = 12;
            this.addBandItem.Name = StringResolver.Decode("", 57826);
            this.addBandItem.ShortcutKeyDisplayString = StringResolver.Decode("", 60953);
            this.addBandItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnStartPositionItemClick);
            // 
            // copyItem
            // 
            this.copyItem.Caption = StringResolver.Decode("", 58145);
            this.copyItem.Id = 27;
            this.copyItem.Name = StringResolver.Decode("", 58821);
            this.copyItem.ShortcutKeyDisplayString = StringResolver.Decode("", 60988);
            this.copyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CopySelectedRows);
            // 
            // sortItem
            // 
            this.sortItem.Caption = StringResolver.Decode("", 60782);
            this.sortItem.Id = 66;
            this.sortItem.Name = StringResolver.Decode("", 59387);
            this.sortItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSortItemClick);
            // 
            // filterMenu
            // 
            this.filterMenu.Caption = StringResolver.Decode("", 57976);
            this.filterMenu.Id = 59;
            this.filterMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ResetButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.PointSizeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.CreatePointsButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.LineWidthItem)});
            this.filterMenu.Name = StringResolver.Decode("", 62596);
            // 
            // ResetButton
            // 
            this.ResetButton.Caption = StringResolver.Decode("", 61149);
            this.ResetButton.Id = 62;
            this.ResetButton.Name = StringResolver.Decode("", 63281);
            this.ResetButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportStagesToKml);
            // 
            // PointSizeItem
            // 
            this.PointSizeItem.Caption = StringResolver.Decode("", 63281);
            this.PointSizeItem.Edit = this.circleRadiusSpinEditor;
            this.PointSizeItem.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.PointSizeItem.EditWidth = 60;
            this.PointSizeItem.Id = 61;
            this.PointSizeItem.Name = StringResolver.Decode("", 62601);
            // 
            // circleRadiusSpinEditor
            // 
            this.circleRadiusSpinEditor.AutoHeight = false;
            this.circleRadiusSpinEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.circleRadiusSpinEditor.IsFloatValue = false;
            this.circleRadiusSpinEditor.Mask.EditMask = "###-";
            this.circleRadiusSpinEditor.Mask.UseMaskAsDisplayFormat = true;
            this.circleRadiusSpinEditor.MaxLength = 4;
            this.circleRadiusSpinEditor.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.circleRadiusSpinEditor.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.circleRadiusSpinEditor.Name = StringResolver.Decode("", 61619);
            // 
            // CreatePointsButton
            // 
            this.CreatePointsButton.Caption = StringResolver.Decode("", 59471);
            this.CreatePointsButton.Id = 60;
            this.CreatePointsButton.Name = StringResolver.Decode("", 61761);
            this.CreatePointsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportStagesToKml);
            // 
            // LineWidthItem
            // 
            this.LineWidthItem.Caption = StringResolver.Decode("", 59188);
            this.LineWidthItem.Edit = this.polylineDeviationSpinEditor;
            this.LineWidthItem.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.LineWidthItem.EditWidth = 60;
            this.LineWidthItem.Id = 65;
            this.LineWidthItem.Name = StringResolver.Decode("", 59095);
            // 
            // polylineDeviationSpinEditor
            // 
            this.polylineDeviationSpinEditor.AutoHeight = false;
            this.polylineDeviationSpinEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.polylineDeviationSpinEditor.IsFloatValue = false;
            this.polylineDeviationSpinEditor.Mask.EditMask = "###-";
            this.polylineDeviationSpinEditor.Mask.UseMaskAsDisplayFormat = true;
            this.polylineDeviationSpinEditor.MaxLength = 3;
            this.polylineDeviationSpinEditor.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.polylineDeviationSpinEditor.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.polylineDeviationSpinEditor.Name = "repositoryItemSpinEdit1";
            // 
            // bandSubMenu
            // 
            this.bandSubMenu.Caption = StringResolver.Decode("", 63603);
            this.bandSubMenu.Id = 34;
            this.bandSubMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lockItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.moveBandLeftItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.copyRowsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.closeButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.helpButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.refreshAllButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.resetLayoutItem)});
            this.bandSubMenu.Name = StringResolver.Decode("", 58934);
            // 
            // lockItem
            // 
            this.lockItem.Caption = StringResolver.Decode("", 61709);
            this.lockItem.Id = 35;
            this.lockItem.Name = StringResolver.Decode("", 62380);
            // 
            // moveBandLeftItem
            // 
            this.moveBandLeftItem.Caption = StringResolver.Decode("", 58082);
            this.moveBandLeftItem.Id = 36;
            this.moveBandLeftItem.Name = StringResolver.Decode("", 62292);
            // 
            // exportButton
            // 
            this.exportButton.Caption = StringResolver.Decode("", 62850);
            this.exportButton.Id = 37;
            this.exportButton.Name = StringResolver.Decode("", 61610);
            // 
            // copyRowsItem
            // 
            this.copyRowsItem.Caption = StringResolver.Decode("", 59035);
            this.copyRowsItem.Id = 38;
            this.copyRowsItem.Name = StringResolver.Decode("", 62193);
            // 
            // closeButton
            // 
            this.closeButton.Caption = StringResolver.Decode("", 62013);
            this.closeButton.Id = 39;
            this.closeButton.Name = StringResolver.Decode("", 61364);
            // 
            // exportItem
            // 
            this.exportItem.Caption = StringResolver.Decode("", 63738);
            this.exportItem.Id = 40;
            this.exportItem.Name = StringResolver.Decode("", 60831);
            // 
            // helpButton
            // 
            this.helpButton.Caption = StringResolver.Decode("", 60547);
            this.helpButton.Id = 41;
            this.helpButton.Name = StringResolver.Decode("", 62642);
            // 
            // refreshAllButton
            // 
            this.refreshAllButton.Caption = StringResolver.Decode("", 63566);
            this.refreshAllButton.Id = 42;
            this.refreshAllButton.Name = StringResolver.Decode("", 58505);
            // 
            // resetLayoutItem
            // 
            this.resetLayoutItem.Caption = StringResolver.Decode("", 63090);
            this.resetLayoutItem.Id = 43;
            this.resetLayoutItem.Name = StringResolver.Decode("", 62779);
            // 
            // moveColumnRightItem
            // 
            this.moveColumnRightItem.Caption = StringResolver.Decode("", 63435);
            this.moveColumnRightItem.Id = 28;
            this.moveColumnRightItem.Name = StringResolver.Decode("", 57784);
            // 
            // resetViewItem
            // 
            this.resetViewItem.Caption = StringResolver.Decode("", 62648);
            this.resetViewItem.Id = 72;
            this.resetViewItem.Name = StringResolver.Decode("", 60355);
            this.resetViewItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowOptionsForm);
            // 
            // filterBar
            // 
            this.filterBar.BarName = "Визуализация результатов эксперимента в 3D пространстве";
            this.filterBar.DockCol = 0;
            this.filterBar.DockRow = 1;
            this.filterBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.filterBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.filterBoolItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.filterItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.filterBoolEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.boolFilterEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.groupCheckedEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.offStatusesItem)});
            this.filterBar.OptionsBar.AllowQuickCustomization = false;
            this.filterBar.OptionsBar.DisableCustomization = true;
            this.filterBar.OptionsBar.DrawDragBorder = false;
            this.filterBar.OptionsBar.UseWholeRow = true;
            this.filterBar.Text = "Визуализация результатов эксперимента в 3D пространстве";
            this.filterBar.Visible = false;
            // 
            // filterBoolItem
            // 
            this.filterBoolItem.Caption = StringResolver.Decode("", 60891);
            this.filterBoolItem.Edit = this.filterBoolLookUpEditor;
            this.filterBoolItem.EditWidth = 229;
            this.filterBoolItem.Id = 56;
            this.filterBoolItem.Name = StringResolver.Decode("", 62721);
            this.filterBoolItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            // 
            // filterBoolLookUpEditor
            // 
            this.filterBoolLookUpEditor.AutoHeight = false;
            this.filterBoolLookUpEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.filterBoolLookUpEditor.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Title", "Title")});
            this.filterBoolLookUpEditor.DisplayMember = "Title";
            this.filterBoolLookUpEditor.Name = "repositoryItemLookUpEdit2";
            this.filterBoolLookUpEditor.NullText = "";
            this.filterBoolLookUpEditor.ShowFooter = false;
            this.filterBoolLookUpEditor.ShowHeader = false;
            this.filterBoolLookUpEditor.ShowLines = false;
            this.filterBoolLookUpEditor.EditValueChanged += new System.EventHandler(this.OnFilterLookUpChanged);
            // 
            // filterItem
            // 
            this.filterItem.Caption = StringResolver.Decode("", 62181);
            this.filterItem.Edit = this.filterMaxSpinEditor;
            this.filterItem.EditWidth = 70;
            this.filterItem.Id = 45;
            this.filterItem.Name = StringResolver.Decode("", 57424);
            this.filterItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.filterItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // filterMaxSpinEditor
            // 
            this.filterMaxSpinEditor.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.filterMaxSpinEditor.AutoHeight = false;
            this.filterMaxSpinEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.filterMaxSpinEditor.Mask.UseMaskAsDisplayFormat = true;
            this.filterMaxSpinEditor.Name = "repositoryItemSpinEdit2";
            this.filterMaxSpinEditor.EditValueChanged += new System.EventHandler(this.OnMaxThresholdChanged);
            // 
            // filterBoolEdit
            // 
            this.filterBoolEdit.Caption = "Скорость";
            this.filterBoolEdit.Edit = this.filterMinSpinEditor;
            this.filterBoolEdit.EditWidth = 70;
            this.filterBoolEdit.Id = 47;
            this.filterBoolEdit.Name = "speedSepEdit";
            this.filterBoolEdit.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.filterBoolEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // filterMinSpinEditor
            // 
            this.filterMinSpinEditor.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.filterMinSpinEditor.AutoHeight = false;
            this.filterMinSpinEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.filterMinSpinEditor.Mask.UseMaskAsDisplayFormat = true;
            this.filterMinSpinEditor.Name = "repositoryItemSpinEdit3";
            this.filterMinSpinEditor.EditValueChanged += new System.EventHandler(this.OnMinThresholdChanged);
            // 
            // boolFilterEditItem
            // 
            this.boolFilterEditItem.Edit = this.addValueTypeLookUpEditor;
            this.boolFilterEditItem.EditWidth = 100;
            this.boolFilterEditItem.Id = 58;
            this.boolFilterEditItem.Name = "currentSpeed";
            this.boolFilterEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // addValueTypeLookUpEditor
            // 
            this.addValueTypeLookUpEditor.AutoHeight = false;
            this.addValueTypeLookUpEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.addValueTypeLookUpEditor.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Title", "Title")});
            this.addValueTypeLookUpEditor.DisplayMember = "Title";
            this.addValueTypeLookUpEditor.DropDownRows = 3;
            this.addValueTypeLookUpEditor.Name = "alloyEdit";
            this.addValueTypeLookUpEditor.NullText = "";
            this.addValueTypeLookUpEditor.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.addValueTypeLookUpEditor.PopupSizeable = false;
            this.addValueTypeLookUpEditor.ShowFooter = false;
            this.addValueTypeLookUpEditor.ShowHeader = false;
            this.addValueTypeLookUpEditor.ShowLines = false;
            this.addValueTypeLookUpEditor.EditValueChanged += new System.EventHandler(this.OnLookUpChanged);
            // 
            // groupCheckedEdit
            // 
            this.groupCheckedEdit.AutoFillWidth = true;
            this.groupCheckedEdit.Edit = this.groupCheckedComboBox;
            this.groupCheckedEdit.Id = 71;
            this.groupCheckedEdit.Name = "slipSpeedSep";
            this.groupCheckedEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // groupCheckedComboBox
            // 
            this.groupCheckedComboBox.AutoHeight = false;
            this.groupCheckedComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.groupCheckedComboBox.DisplayMember = "Title";
            this.groupCheckedComboBox.EditValueType = DevExpress.XtraEditors.Repository.EditValueTypeCollection.List;
            this.groupCheckedComboBox.Name = "rootSchemesEdit";
            this.groupCheckedComboBox.ShowButtons = false;
            this.groupCheckedComboBox.ShowPopupCloseButton = false;
            this.groupCheckedComboBox.ValueMember = "Id";
            this.groupCheckedComboBox.EditValueChanged += new System.EventHandler(this.OnResetClicked);
            this.groupCheckedComboBox.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.FormatCheckedGroups);
            // 
            // offStatusesItem
            // 
            this.offStatusesItem.AutoFillWidth = true;
            this.offStatusesItem.Edit = this.parameterCheckedComboBox;
            this.offStatusesItem.EditWidth = 200;
            this.offStatusesItem.Id = 69;
            this.offStatusesItem.Name = "slipSpeedEdit";
            this.offStatusesItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // parameterCheckedComboBox
            // 
            this.parameterCheckedComboBox.AutoHeight = false;
            this.parameterCheckedComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.parameterCheckedComboBox.DisplayMember = "Title";
            this.parameterCheckedComboBox.EditValueType = DevExpress.XtraEditors.Repository.EditValueTypeCollection.List;
            this.parameterCheckedComboBox.Name = StringResolver.Decode("", 63369);
            this.parameterCheckedComboBox.ShowButtons = false;
            this.parameterCheckedComboBox.ShowPopupCloseButton = false;
            this.parameterCheckedComboBox.ValueMember = "Id";
            this.parameterCheckedComboBox.EditValueChanged += new System.EventHandler(this.OnResetClicked);
            this.parameterCheckedComboBox.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.FormatCheckedStatuses);
            // 
            // dockTop
            // 
            this.dockTop.CausesValidation = false;
            this.dockTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockTop.Location = new System.Drawing.Point(0, 0);
            this.dockTop.Manager = this.barManager;
            this.dockTop.Size = new System.Drawing.Size(904, 60);
            // 
            // dockBottom
            // 
            this.dockBottom.CausesValidation = false;
            this.dockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockBottom.Location = new System.Drawing.Point(0, 247);
            this.dockBottom.Manager = this.barManager;
            this.dockBottom.Size = new System.Drawing.Size(904, 0);
            // 
            // dockLeft
            // 
            this.dockLeft.CausesValidation = false;
            this.dockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockLeft.Location = new System.Drawing.Point(0, 60);
            this.dockLeft.Manager = this.barManager;
            this.dockLeft.Size = new System.Drawing.Size(0, 187);
            // 
            // dockRight
            // 
            this.dockRight.CausesValidation = false;
            this.dockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockRight.Location = new System.Drawing.Point(904, 60);
            this.dockRight.Manager = this.barManager;
            this.dockRight.Size = new System.Drawing.Size(0, 187);
            // 
            // addBandMenuItem
            // 
            this.addBandMenuItem.Caption = "Отмена";
            this.addBandMenuItem.Id = 32;
            this.addBandMenuItem.Name = "miCancel";
            this.addBandMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EditBandOrColumn);
            // 
            // deleteBandMenuItem
            // 
            this.deleteBandMenuItem.Caption = "   Есть обновления";
            this.deleteBandMenuItem.Id = 33;
            this.deleteBandMenuItem.Name = "miHaveNewVersion";
            this.deleteBandMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RemoveBandOrColumn);
            // 
            // filterParameterTextEditor
            // 
            this.filterParameterTextEditor.AutoHeight = false;
            this.filterParameterTextEditor.Name = "repositoryItemTextEdit1";
            // 
            // circleRadiusTextEditor
            // 
            this.circleRadiusTextEditor.AutoHeight = false;
            this.circleRadiusTextEditor.Name = "repositoryItemTextEdit2";
            // 
            // polylineDeviationTextEditor
            // 
            this.polylineDeviationTextEditor.AutoHeight = false;
            this.polylineDeviationTextEditor.Name = "repositoryItemTextEdit3";
            // 
            // descriptionTextEditor
            // 
            this.descriptionTextEditor.AutoHeight = false;
            this.descriptionTextEditor.Name = "repositoryItemTextEdit4";
            // 
            // gridControl
            // 
            this.gridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 60);
            this.gridControl.MainView = this.bandedGridView;
            this.gridControl.Name = "gcMain";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.imageComboEdit});
            this.gridControl.Size = new System.Drawing.Size(904, 187);
            this.gridControl.TabIndex = 0;
            this.gridControl.Tag = "";
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridView});
            this.gridControl.DoubleClick += new System.EventHandler(this.OnGridDoubleClick);
            this.gridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleGridKeyDown);
            this.gridControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnGridMouseDown);
            this.gridControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HandleGridRightClick);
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
            this.gridBand,
            this.descriptionBand});
            this.bandedGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bandedGridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.groupColumn,
            this.firstColumn,
            this.descriptionColumn});
            this.bandedGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.bandedGridView.GridControl = this.gridControl;
            this.bandedGridView.GroupFormat = "{1} [#image]{2}{3}";
            this.bandedGridView.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "", this.firstColumn, "({0})")});
            this.bandedGridView.Images = this.imageCollection;
            this.bandedGridView.Name = "gridView1";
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
            this.bandedGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridView.BandWidthChanged += new DevExpress.XtraGrid.Views.BandedGrid.BandEventHandler(this.TrackBandWidth);
            this.bandedGridView.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.OnBandDragDrop);
            this.bandedGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.OnBandDragOver);
            this.bandedGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFocusedRowChanged);
            this.bandedGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnRowCellCustomDraw);
            this.bandedGridView.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.OnGroupRowCustomDraw);
            this.bandedGridView.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.gridView1_CustomSummaryCalculate);
            this.bandedGridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gridView1_CustomColumnSort);
            // 
            // gridBand
            // 
            this.gridBand.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand.Caption = "Проходы";
            this.gridBand.Columns.Add(this.groupColumn);
            this.gridBand.Columns.Add(this.firstColumn);
            this.gridBand.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridBand.Name = "gridBand2";
            this.gridBand.OptionsBand.AllowMove = false;
            this.gridBand.VisibleIndex = 0;
            this.gridBand.Width = 100;
            // 
            // groupColumn
            // 
            this.groupColumn.AppearanceCell.Options.UseTextOptions = true;
            this.groupColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.groupColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.groupColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupColumn.ColumnEdit = this.imageComboEdit;
            this.groupColumn.FieldName = "PassNumberImageStatus";
            this.groupColumn.Name = "bandedGridColumn3";
            this.groupColumn.OptionsColumn.AllowMove = false;
            this.groupColumn.OptionsColumn.AllowSize = false;
            this.groupColumn.OptionsColumn.FixedWidth = true;
            this.groupColumn.OptionsColumn.ShowCaption = false;
            this.groupColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.groupColumn.Visible = true;
            this.groupColumn.Width = 20;
            // 
            // imageComboEdit
            // 
            this.imageComboEdit.AutoHeight = false;
            this.imageComboEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.imageComboEdit.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 0)});
            this.imageComboEdit.Name = "repositoryItemImageComboBox1";
            this.imageComboEdit.SmallImages = this.toolbarImages;
            // 
            // toolbarImages
            // 
            this.toolbarImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // firstColumn
            // 
            this.firstColumn.AppearanceCell.Options.UseTextOptions = true;
            this.firstColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.firstColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.firstColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.firstColumn.FieldName = "Проходы";
            this.firstColumn.Name = StringResolver.Decode("", 63577);
            this.firstColumn.OptionsColumn.AllowMove = false;
            this.firstColumn.OptionsColumn.ShowCaption = false;
            this.firstColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "Проходы", "({0})")});
            this.firstColumn.Visible = true;
            this.firstColumn.Width = 80;
            // 
            // descriptionBand
            // 
            this.descriptionBand.AppearanceHeader.Options.UseTextOptions = true;
            this.descriptionBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.descriptionBand.Caption = StringResolver.Decode("", 60716);
            this.descriptionBand.Columns.Add(this.descriptionColumn);
            this.descriptionBand.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.descriptionBand.Name = "gridBand3";
            this.descriptionBand.OptionsBand.AllowMove = false;
            this.descriptionBand.VisibleIndex = 1;
            this.descriptionBand.Width = 100;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.descriptionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.descriptionColumn.FieldName = StringResolver.Decode("", 60716);
            this.descriptionColumn.Name = "bandedGridColumn5";
            this.descriptionColumn.OptionsColumn.AllowMove = false;
            this.descriptionColumn.OptionsColumn.ShowCaption = false;
            this.descriptionColumn.Visible = true;
            this.descriptionColumn.Width = 100;
            // 
            // imageCollection
            // 
            this.imageCollection.ImageSize = new System.Drawing.Size(12, 11);
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection2.ImageStream")));
            this.imageCollection.InsertImage(global::AutoGRAPHShell.UI.Properties.Resources.whc, "attachment", typeof(global::AutoGRAPHShell.UI.Properties.Resources), 0);
            this.imageCollection.Images.SetKeyName(0, "attachment");
            // 
            // columnMenu
            // 
            this.columnMenu.Manager = this.barManager;
            this.columnMenu.Name = "popupMenu1";
            this.columnMenu.Popup += new System.EventHandler(this.rootSchemesBeforePopup);
            // 
            // bandMenu
            // 
            this.bandMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addBandMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteBandMenuItem)});
            this.bandMenu.Manager = this.barManager;
            this.bandMenu.Name = "popupMenu2";
            // 
            // filterMinEdit
            // 
            this.filterMinEdit.Caption = "Sigma";
            this.filterMinEdit.Edit = null;
            this.filterMinEdit.EditWidth = 250;
            this.filterMinEdit.Id = 15;
            this.filterMinEdit.Name = "alloyList";
            this.filterMinEdit.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.filterMinEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // clearFilterItem
            // 
            this.clearFilterItem.Caption = StringResolver.Decode("", 58145);
            this.clearFilterItem.Id = 27;
            this.clearFilterItem.Name = StringResolver.Decode("", 62345);
            this.clearFilterItem.ShortcutKeyDisplayString = StringResolver.Decode("", 60988);
            // 
            // StagesViewerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.parameterPopupContainer);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.dockLeft);
            this.Controls.Add(this.dockRight);
            this.Controls.Add(this.dockBottom);
            this.Controls.Add(this.dockTop);
            this.Name = "StagesViewerControl";
            this.Size = new System.Drawing.Size(904, 247);
            this.Load += new System.EventHandler(this.InitializeControls);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterPopupEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterPopupContainer)).EndInit();
            this.parameterPopupContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.parameterTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.circleRadiusSpinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.polylineDeviationSpinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterBoolLookUpEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterMaxSpinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterMinSpinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addValueTypeLookUpEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCheckedComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterCheckedComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterParameterTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.circleRadiusTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.polylineDeviationTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
