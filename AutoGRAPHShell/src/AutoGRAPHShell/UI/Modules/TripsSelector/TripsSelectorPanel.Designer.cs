using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(TripsSelectorPanel));
            this.barManager = new global::DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new global::DevExpress.XtraBars.Bar();
            this.popupEditItem = new global::DevExpress.XtraBars.BarEditItem();
            this.backColorEdit = new global::DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.popupContainerControl1 = new global::DevExpress.XtraEditors.PopupContainerControl();
            this.layoutControl1 = new global::DevExpress.XtraLayout.LayoutControl();
            this.AreaListBox = new global::DevExpress.XtraEditors.ListBoxControl();
            this.StageCheckList = new global::DevExpress.XtraEditors.CheckedListBoxControl();
            this.layoutControlGroup1 = new global::DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.AreaGroupingBarItem = new global::DevExpress.XtraBars.BarEditItem();
            this.repositoryItemLookUpEdit1 = new global::DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.PresetBarItem = new global::DevExpress.XtraBars.BarEditItem();
            this.presetLookUpEdit = new global::DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.progressBarItem = new global::DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar1 = new global::DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.CollapseItem = new global::DevExpress.XtraBars.BarCheckItem();
            this.AutoSelectItem = new global::DevExpress.XtraBars.BarCheckItem();
            this.ShowAllItem = new global::DevExpress.XtraBars.BarCheckItem();
            this.columnResizeItem = new global::DevExpress.XtraBars.BarCheckItem();
            this.SortItem = new global::DevExpress.XtraBars.BarCheckItem();
            this.resetViewItem = new global::DevExpress.XtraBars.BarButtonItem();
            this.viewSubItem = new global::DevExpress.XtraBars.BarSubItem();
            this.groupCheckItem = new global::DevExpress.XtraBars.BarCheckItem();
            this.gridSubItem = new global::DevExpress.XtraBars.BarSubItem();
            this.shortViewItem = new global::DevExpress.XtraBars.BarCheckItem();
            this.normalViewItem = new global::DevExpress.XtraBars.BarCheckItem();
            this.detailViewItem = new global::DevExpress.XtraBars.BarCheckItem();
            this.showFooterItem = new global::DevExpress.XtraBars.BarCheckItem();
            this.showSharersItem = new global::DevExpress.XtraBars.BarCheckItem();
            this.filterItem = new global::DevExpress.XtraBars.BarCheckItem();
            this.exportItem = new global::DevExpress.XtraBars.BarButtonItem();
            this.positionTopItem = new global::DevExpress.XtraBars.BarButtonItem();
            this.copyItem = new global::DevExpress.XtraBars.BarButtonItem();
            this.exportSubItem = new global::DevExpress.XtraBars.BarSubItem();
            this.ExportItem = new global::DevExpress.XtraBars.BarButtonItem();
            this.exportFormatItem2 = new global::DevExpress.XtraBars.BarButtonItem();
            this.exportFormatItem3 = new global::DevExpress.XtraBars.BarButtonItem();
            this.exportFormatItem4 = new global::DevExpress.XtraBars.BarButtonItem();
            this.exportFormatItem5 = new global::DevExpress.XtraBars.BarButtonItem();
            this.exportFormatItem6 = new global::DevExpress.XtraBars.BarButtonItem();
            this.exportFormatItem7 = new global::DevExpress.XtraBars.BarButtonItem();
            this.exportFormatItem8 = new global::DevExpress.XtraBars.BarButtonItem();
            this.refreshItem = new global::DevExpress.XtraBars.BarButtonItem();
            this.exportRowsItem = new global::DevExpress.XtraBars.BarButtonItem();
            this.barDockControl1 = new global::DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new global::DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new global::DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new global::DevExpress.XtraBars.BarDockControl();
            this.exportRowsSubItem = new global::DevExpress.XtraBars.BarSubItem();
            this.editItem = new global::DevExpress.XtraBars.BarButtonItem();
            this.deleteItem = new global::DevExpress.XtraBars.BarButtonItem();
            this.fixedStyleItem1 = new global::DevExpress.XtraBars.BarCheckItem();
            this.fixedStyleItem2 = new global::DevExpress.XtraBars.BarCheckItem();
            this.fixedStyleItem3 = new global::DevExpress.XtraBars.BarCheckItem();
            this.gridControl = new global::DevExpress.XtraGrid.GridControl();
            this.bandedGridView = new global::DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.summaryBand = new global::DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.FirstColumn = new global::DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.imageCollection1 = new global::DevExpress.Utils.ImageCollection(this.components);
            this.mainPopupMenu = new global::DevExpress.XtraBars.PopupMenu(this.components);
            this.bandPopupMenu = new global::DevExpress.XtraBars.PopupMenu(this.components);
            this.progressPanel = new global::DevExpress.XtraWaitForm.ProgressPanel();
            this.loadingPanel = new global::DevExpress.XtraEditors.PanelControl();
            this.loadingProgressBar = new global::DevExpress.XtraEditors.ProgressBarControl();
            this.loadingLabel = new global::DevExpress.XtraEditors.LabelControl();
            this.tripTree = new global::DevExpress.XtraTreeList.TreeList();
            this.tripsBand = new global::DevExpress.XtraTreeList.Columns.TreeListBand();
            this.areaGroupBand = new global::DevExpress.XtraTreeList.Columns.TreeListBand();
            this.nameColumn = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.numberColumn = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.stageBand1 = new global::DevExpress.XtraTreeList.Columns.TreeListBand();
            this.valueColumn1 = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.stageBand2 = new global::DevExpress.XtraTreeList.Columns.TreeListBand();
            this.valueColumn2 = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.progressColumn1 = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.progressRepository = new global::DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.stageBand3 = new global::DevExpress.XtraTreeList.Columns.TreeListBand();
            this.valueColumn3 = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.progressColumn2 = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.totalsBand = new global::DevExpress.XtraTreeList.Columns.TreeListBand();
            this.totalBand1 = new global::DevExpress.XtraTreeList.Columns.TreeListBand();
            this.valueColumn4 = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.totalBand2 = new global::DevExpress.XtraTreeList.Columns.TreeListBand();
            this.valueColumn5 = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.progressColumn3 = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.totalBand3 = new global::DevExpress.XtraTreeList.Columns.TreeListBand();
            this.countColumn = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.textEdit1 = new global::DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.borderStyleEdit = new global::DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ImageList = new global::DevExpress.Utils.ImageCollection(this.components);
            this.bandVisibilityMenu = new global::DevExpress.XtraBars.PopupMenu(this.components);
            ((global::System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.backColorEdit)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
            this.popupContainerControl1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.AreaListBox)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.StageCheckList)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.presetLookUpEdit)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bandedGridView)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.mainPopupMenu)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bandPopupMenu)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.loadingPanel)).BeginInit();
            this.loadingPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.loadingProgressBar.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.tripTree)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.progressRepository)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.textEdit1)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.borderStyleEdit)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.ImageList)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bandVisibilityMenu)).BeginInit();
            base.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new global::DevExpress.XtraBars.Bar[]
            {
            this.bar1});
            this.barManager.DockControls.Add(this.barDockControl1);
            this.barManager.DockControls.Add(this.barDockControl2);
            this.barManager.DockControls.Add(this.barDockControl3);
            this.barManager.DockControls.Add(this.barDockControl4);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new global::DevExpress.XtraBars.BarItem[]
            {
            this.PresetBarItem,
            this.progressBarItem,
            this.CollapseItem,
            this.AutoSelectItem,
            this.ShowAllItem,
            this.columnResizeItem,
            this.SortItem,
            this.resetViewItem,
            this.viewSubItem,
            this.groupCheckItem,
            this.gridSubItem,
            this.shortViewItem,
            this.normalViewItem,
            this.detailViewItem,
            this.showFooterItem,
            this.showSharersItem,
            this.filterItem,
            this.exportItem,
            this.positionTopItem,
            this.copyItem,
            this.exportRowsSubItem,
            this.exportRowsItem,
            this.editItem,
            this.deleteItem,
            this.exportSubItem,
            this.ExportItem,
            this.exportFormatItem2,
            this.exportFormatItem3,
            this.exportFormatItem4,
            this.exportFormatItem5,
            this.exportFormatItem6,
            this.exportFormatItem7,
            this.exportFormatItem8,
            this.refreshItem,
            this.popupEditItem,
            this.AreaGroupingBarItem,
            this.fixedStyleItem1,
            this.fixedStyleItem2,
            this.fixedStyleItem3});
            this.barManager.MaxItemId = 59;
            this.barManager.RepositoryItems.AddRange(new global::DevExpress.XtraEditors.Repository.RepositoryItem[]
            {
            this.repositoryItemProgressBar1,
            this.presetLookUpEdit,
            this.backColorEdit,
            this.repositoryItemLookUpEdit1});
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = global::DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[]
            {
            new global::DevExpress.XtraBars.LinkPersistInfo(global::DevExpress.XtraBars.BarLinkUserDefines.Width, this.popupEditItem, "", false, true, true, 322),
            new global::DevExpress.XtraBars.LinkPersistInfo(global::DevExpress.XtraBars.BarLinkUserDefines.Width, this.AreaGroupingBarItem, "", false, true, true, 322),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.PresetBarItem),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.progressBarItem, true),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.CollapseItem),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.AutoSelectItem),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.ShowAllItem),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.columnResizeItem, true),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.SortItem),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.resetViewItem, true),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.viewSubItem)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // popupEditItem
            // 
            this.popupEditItem.Caption = "Выбор группы";
            this.popupEditItem.Edit = this.backColorEdit;
            this.popupEditItem.Id = 48;
            this.popupEditItem.Name = "chooseGroupBar";
            this.popupEditItem.PaintStyle = global::DevExpress.XtraBars.BarItemPaintStyle.Caption;
            // 
            // backColorEdit
            // 
            this.backColorEdit.AutoHeight = false;
            this.backColorEdit.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
            {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.backColorEdit.Name = "popupContainerEdit1";
            this.backColorEdit.PopupControl = this.popupContainerControl1;
            this.backColorEdit.PopupFormMinSize = new global::System.Drawing.Size(20, 20);
            this.backColorEdit.PopupSizeable = false;
            this.backColorEdit.ShowPopupCloseButton = false;
            this.backColorEdit.ShowPopupShadow = false;
            this.backColorEdit.QueryPopUp += new global::System.ComponentModel.CancelEventHandler(this.OnPopupOpening);
            this.backColorEdit.CloseUp += new global::DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.OnCloseUp);
            // 
            // popupContainerControl1
            // 
            this.popupContainerControl1.AutoSize = true;
            this.popupContainerControl1.Controls.Add(this.layoutControl1);
            this.popupContainerControl1.Location = new global::System.Drawing.Point(83, 50);
            this.popupContainerControl1.Margin = new global::System.Windows.Forms.Padding(0);
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl1.Size = new global::System.Drawing.Size(230, 111);
            this.popupContainerControl1.TabIndex = 16;
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.AreaListBox);
            this.layoutControl1.Controls.Add(this.StageCheckList);
            this.layoutControl1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new global::System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new global::System.Windows.Forms.Padding(0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new global::System.Drawing.Size(230, 111);
            this.layoutControl1.TabIndex = 0;
            // 
            // AreaListBox
            // 
            this.AreaListBox.DisplayMember = "DisplayName";
            this.AreaListBox.Location = new global::System.Drawing.Point(0, 0);
            this.AreaListBox.Margin = new global::System.Windows.Forms.Padding(0);
            this.AreaListBox.Name = "groupByListbox";
            this.AreaListBox.Size = new global::System.Drawing.Size(112, 111);
            this.AreaListBox.StyleController = this.layoutControl1;
            this.AreaListBox.TabIndex = 5;
            this.AreaListBox.SelectedIndexChanged += new global::System.EventHandler(this.OnRefreshRequested2);
            // 
            // StageCheckList
            // 
            this.StageCheckList.CheckOnClick = true;
            this.StageCheckList.DisplayMember = "SelectText";
            this.StageCheckList.Location = new global::System.Drawing.Point(112, 0);
            this.StageCheckList.Margin = new global::System.Windows.Forms.Padding(0);
            this.StageCheckList.Name = "checkedListBox";
            this.StageCheckList.SelectionMode = global::System.Windows.Forms.SelectionMode.None;
            this.StageCheckList.ShowFocusRect = false;
            this.StageCheckList.Size = new global::System.Drawing.Size(118, 111);
            this.StageCheckList.StyleController = this.layoutControl1;
            this.StageCheckList.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AllowCustomizeChildren = false;
            this.layoutControlGroup1.EnableIndentsWithoutBorders = global::DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new global::DevExpress.XtraLayout.BaseLayoutItem[]
            {
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new global::DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new global::System.Drawing.Size(230, 111);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.StageCheckList;
            this.layoutControlItem1.Location = new global::System.Drawing.Point(112, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new global::DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new global::System.Drawing.Size(118, 111);
            this.layoutControlItem1.TextSize = new global::System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.AreaListBox;
            this.layoutControlItem2.Location = new global::System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new global::DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem2.Size = new global::System.Drawing.Size(112, 111);
            this.layoutControlItem2.TextSize = new global::System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // AreaGroupingBarItem
            // 
            this.AreaGroupingBarItem.Caption = "Выбрать комплект:";
            this.AreaGroupingBarItem.Edit = this.repositoryItemLookUpEdit1;
            this.AreaGroupingBarItem.EditWidth = 360;
            this.AreaGroupingBarItem.Id = 51;
            this.AreaGroupingBarItem.Name = "shortcutRecordSetsBarItem";
            this.AreaGroupingBarItem.PaintStyle = global::DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.AreaGroupingBarItem.Visibility = global::DevExpress.XtraBars.BarItemVisibility.Never;
            this.AreaGroupingBarItem.EditValueChanged += new global::System.EventHandler(this.ApplyAreaGroupChange);
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
            {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Columns.AddRange(new global::DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
            {
            new global::DevExpress.XtraEditors.Controls.LookUpColumnInfo("Note", "Название группы")});
            this.repositoryItemLookUpEdit1.DisplayMember = "Note";
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.NullText = "";
            this.repositoryItemLookUpEdit1.ShowFooter = false;
            this.repositoryItemLookUpEdit1.ShowHeader = false;
            this.repositoryItemLookUpEdit1.ValueMember = "ID";
            // 
            // PresetBarItem
            // 
            this.PresetBarItem.Caption = "Выбранный класс теста";
            this.PresetBarItem.Edit = this.presetLookUpEdit;
            this.PresetBarItem.EditWidth = 250;
            this.PresetBarItem.Id = 4;
            this.PresetBarItem.Name = "selectedTestClassBarItem";
            this.PresetBarItem.PaintStyle = global::DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.PresetBarItem.Visibility = global::DevExpress.XtraBars.BarItemVisibility.Never;
            this.PresetBarItem.EditValueChanged += new global::System.EventHandler(this.OnRefreshRequested);
            // 
            // presetLookUpEdit
            // 
            this.presetLookUpEdit.AutoHeight = false;
            this.presetLookUpEdit.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
            {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.presetLookUpEdit.Columns.AddRange(new global::DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
            {
            new global::DevExpress.XtraEditors.Controls.LookUpColumnInfo("Note", "Class")});
            this.presetLookUpEdit.DisplayMember = "Note";
            this.presetLookUpEdit.Name = "repositoryEditSelectedTestClass";
            this.presetLookUpEdit.NullText = "";
            this.presetLookUpEdit.ValueMember = "ID";
            // 
            // progressBarItem
            // 
            this.progressBarItem.Caption = "Параметры ресурса";
            this.progressBarItem.Edit = this.repositoryItemProgressBar1;
            this.progressBarItem.EditWidth = 100;
            this.progressBarItem.Id = 7;
            this.progressBarItem.Name = "cloneFormBarItem";
            this.progressBarItem.PaintStyle = global::DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.progressBarItem.Visibility = global::DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // CollapseItem
            // 
            this.CollapseItem.Alignment = global::DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.CollapseItem.BindableChecked = true;
            this.CollapseItem.Checked = true;
            this.CollapseItem.Hint = global::StringDecoder.DecodeString("", 60906);
            this.CollapseItem.Id = 8;
            this.CollapseItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource173;
            this.CollapseItem.Name = global::StringDecoder.DecodeString("", 59143);
            this.CollapseItem.CheckedChanged += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnResetAppearanceClick);
            // 
            // AutoSelectItem
            // 
            this.AutoSelectItem.Alignment = global::DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.AutoSelectItem.BindableChecked = true;
            this.AutoSelectItem.Checked = true;
            this.AutoSelectItem.Hint = global::StringDecoder.DecodeString("", 62719);
            this.AutoSelectItem.Id = 46;
            this.AutoSelectItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource062;
            this.AutoSelectItem.Name = global::StringDecoder.DecodeString("", 60280);
            this.AutoSelectItem.CheckedChanged += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnInvokeCallbackClick);
            // 
            // ShowAllItem
            // 
            this.ShowAllItem.Alignment = global::DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ShowAllItem.Hint = global::StringDecoder.DecodeString("", 63694);
            this.ShowAllItem.Id = 49;
            this.ShowAllItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource073;
            this.ShowAllItem.Name = global::StringDecoder.DecodeString("", 61140);
            this.ShowAllItem.CheckedChanged += new global::DevExpress.XtraBars.ItemClickEventHandler(this.HandleToolbarClick);
            // 
            // columnResizeItem
            // 
            this.columnResizeItem.Alignment = global::DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.columnResizeItem.BindableChecked = true;
            this.columnResizeItem.Checked = true;
            this.columnResizeItem.Hint = "Генерация WORD отчётов";
            this.columnResizeItem.Id = 27;
            this.columnResizeItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource036;
            this.columnResizeItem.Name = "wordExportBarItem";
            this.columnResizeItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.RefreshTrips);
            // 
            // SortItem
            // 
            this.SortItem.Alignment = global::DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.SortItem.Hint = "Экспорт данных снятых каналов в табличный редактор";
            this.SortItem.Id = 28;
            this.SortItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource027;
            this.SortItem.Name = "exportToExcelBarItem";
            this.SortItem.CheckedChanged += new global::DevExpress.XtraBars.ItemClickEventHandler(this.ToggleColumnsPanel);
            // 
            // resetViewItem
            // 
            this.resetViewItem.Alignment = global::DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.resetViewItem.Hint = "Сводный отчёт по результатам тестов в формате Excel";
            this.resetViewItem.Id = 14;
            this.resetViewItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource013;
            this.resetViewItem.Name = "baseReport2BarItem";
            this.resetViewItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.ResetGridView);
            // 
            // viewSubItem
            // 
            this.viewSubItem.Alignment = global::DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.viewSubItem.Id = 13;
            this.viewSubItem.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[]
            {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.groupCheckItem),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.gridSubItem),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.showFooterItem),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.showSharersItem),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.filterItem),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.exportItem, true),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.positionTopItem),
            new global::DevExpress.XtraBars.LinkPersistInfo(global::DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.copyItem, "", true, true, true, 0, null, global::DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.exportSubItem),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.exportRowsItem)});
            this.viewSubItem.Name = global::StringDecoder.DecodeString("", 62126);
            this.viewSubItem.GetItemData += new global::System.EventHandler(this.UpdateItemStates);
            // 
            // groupCheckItem
            // 
            this.groupCheckItem.Caption = global::StringDecoder.DecodeString("", 63668);
            this.groupCheckItem.Id = 9;
            this.groupCheckItem.Name = global::StringDecoder.DecodeString("", 63025);
            this.groupCheckItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.ApplyGroupingOptions);
            // 
            // gridSubItem
            // 
            this.gridSubItem.Caption = global::StringDecoder.DecodeString("", 58653);
            this.gridSubItem.Id = 15;
            this.gridSubItem.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[]
            {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.shortViewItem),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.normalViewItem),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.detailViewItem)});
            this.gridSubItem.Name = global::StringDecoder.DecodeString("", 60253);
            // 
            // shortViewItem
            // 
            this.shortViewItem.Caption = global::StringDecoder.DecodeString("", 61737);
            this.shortViewItem.GroupIndex = 1;
            this.shortViewItem.Id = 16;
            this.shortViewItem.Name = global::StringDecoder.DecodeString("", 62831);
            this.shortViewItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnResetSummaryClick);
            // 
            // normalViewItem
            // 
            this.normalViewItem.Caption = global::StringDecoder.DecodeString("", 58455);
            this.normalViewItem.GroupIndex = 1;
            this.normalViewItem.Id = 17;
            this.normalViewItem.Name = global::StringDecoder.DecodeString("", 58678);
            this.normalViewItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnResetSummaryClick);
            // 
            // detailViewItem
            // 
            this.detailViewItem.Caption = global::StringDecoder.DecodeString("", 63736);
            this.detailViewItem.GroupIndex = 1;
            this.detailViewItem.Id = 18;
            this.detailViewItem.Name = global::StringDecoder.DecodeString("", 61664);
            this.detailViewItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnResetSummaryClick);
            // 
            // showFooterItem
            // 
            this.showFooterItem.BindableChecked = true;
            this.showFooterItem.Caption = global::StringDecoder.DecodeString("", 61851);
            this.showFooterItem.Checked = true;
            this.showFooterItem.Id = 52;
            this.showFooterItem.Name = global::StringDecoder.DecodeString("", 57633);
            this.showFooterItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.ToggleSummaryBand);
            // 
            // showSharersItem
            // 
            this.showSharersItem.Caption = global::StringDecoder.DecodeString("", 63369);
            this.showSharersItem.Id = 10;
            this.showSharersItem.Name = global::StringDecoder.DecodeString("", 59114);
            this.showSharersItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.ApplyGroupingOptions);
            // 
            // filterItem
            // 
            this.filterItem.Caption = global::StringDecoder.DecodeString("", 58863);
            this.filterItem.Id = 19;
            this.filterItem.Name = global::StringDecoder.DecodeString("", 59964);
            this.filterItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.ToggleFooterRow);
            // 
            // exportItem
            // 
            this.exportItem.Caption = "Экспорт*";
            this.exportItem.Id = 11;
            this.exportItem.Name = "exportDataItem";
            this.exportItem.ShortcutKeyDisplayString = "Ctrl E";
            this.exportItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.SetPositionFromItem);
            // 
            // positionTopItem
            // 
            this.positionTopItem.Caption = "Панель инструментов";
            this.positionTopItem.Id = 12;
            this.positionTopItem.Name = "toolbarButtonItem";
            this.positionTopItem.ShortcutKeyDisplayString = "F10";
            this.positionTopItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.SetPositionFromItem);
            // 
            // copyItem
            // 
            this.copyItem.Caption = global::StringDecoder.DecodeString("", 59356);
            this.copyItem.Id = 20;
            this.copyItem.Name = global::StringDecoder.DecodeString("", 61909);
            this.copyItem.ShortcutKeyDisplayString = global::StringDecoder.DecodeString("", 60303);
            this.copyItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.CopySelectedRows);
            // 
            // exportSubItem
            // 
            this.exportSubItem.Caption = global::StringDecoder.DecodeString("", 62030);
            this.exportSubItem.Id = 33;
            this.exportSubItem.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[]
            {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.ExportItem),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.exportFormatItem2),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.exportFormatItem3),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.exportFormatItem4),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.exportFormatItem5),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.exportFormatItem6),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.exportFormatItem7),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.exportFormatItem8),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.refreshItem)});
            this.exportSubItem.Name = global::StringDecoder.DecodeString("", 61983);
            // 
            // ExportItem
            // 
            this.ExportItem.Caption = global::StringDecoder.DecodeString("", 58149);
            this.ExportItem.Id = 34;
            this.ExportItem.Name = global::StringDecoder.DecodeString("", 59008);
            // 
            // exportFormatItem2
            // 
            this.exportFormatItem2.Caption = global::StringDecoder.DecodeString("", 62691);
            this.exportFormatItem2.Id = 35;
            this.exportFormatItem2.Name = global::StringDecoder.DecodeString("", 63043);
            // 
            // exportFormatItem3
            // 
            this.exportFormatItem3.Caption = global::StringDecoder.DecodeString("", 60520);
            this.exportFormatItem3.Id = 36;
            this.exportFormatItem3.Name = global::StringDecoder.DecodeString("", 61204);
            // 
            // exportFormatItem4
            // 
            this.exportFormatItem4.Caption = global::StringDecoder.DecodeString("", 61587);
            this.exportFormatItem4.Id = 37;
            this.exportFormatItem4.Name = global::StringDecoder.DecodeString("", 59399);
            // 
            // exportFormatItem5
            // 
            this.exportFormatItem5.Caption = global::StringDecoder.DecodeString("", 62590);
            this.exportFormatItem5.Id = 38;
            this.exportFormatItem5.Name = global::StringDecoder.DecodeString("", 63489);
            // 
            // exportFormatItem6
            // 
            this.exportFormatItem6.Caption = global::StringDecoder.DecodeString("", 57623);
            this.exportFormatItem6.Id = 39;
            this.exportFormatItem6.Name = global::StringDecoder.DecodeString("", 58929);
            // 
            // exportFormatItem7
            // 
            this.exportFormatItem7.Caption = global::StringDecoder.DecodeString("", 60902);
            this.exportFormatItem7.Id = 40;
            this.exportFormatItem7.Name = global::StringDecoder.DecodeString("", 60361);
            // 
            // exportFormatItem8
            // 
            this.exportFormatItem8.Caption = global::StringDecoder.DecodeString("", 63150);
            this.exportFormatItem8.Id = 41;
            this.exportFormatItem8.Name = global::StringDecoder.DecodeString("", 60050);
            // 
            // refreshItem
            // 
            this.refreshItem.Caption = global::StringDecoder.DecodeString("", 57854);
            this.refreshItem.Id = 42;
            this.refreshItem.Name = global::StringDecoder.DecodeString("", 57501);
            // 
            // exportRowsItem
            // 
            this.exportRowsItem.Caption = global::StringDecoder.DecodeString("", 61479);
            this.exportRowsItem.Id = 25;
            this.exportRowsItem.Name = global::StringDecoder.DecodeString("", 57971);
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new global::System.Drawing.Point(0, 0);
            this.barDockControl1.Manager = this.barManager;
            this.barDockControl1.Size = new global::System.Drawing.Size(1600, 31);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new global::System.Drawing.Point(0, 164);
            this.barDockControl2.Manager = this.barManager;
            this.barDockControl2.Size = new global::System.Drawing.Size(1600, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new global::System.Drawing.Point(0, 31);
            this.barDockControl3.Manager = this.barManager;
            this.barDockControl3.Size = new global::System.Drawing.Size(0, 133);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new global::System.Drawing.Point(1600, 31);
            this.barDockControl4.Manager = this.barManager;
            this.barDockControl4.Size = new global::System.Drawing.Size(0, 133);
            // 
            // exportRowsSubItem
            // 
            this.exportRowsSubItem.Caption = global::StringDecoder.DecodeString("", 61479);
            this.exportRowsSubItem.Id = 21;
            this.exportRowsSubItem.Name = global::StringDecoder.DecodeString("", 58204);
            // 
            // editItem
            // 
            this.editItem.Caption = global::StringDecoder.DecodeString("", 61124);
            this.editItem.Id = 29;
            this.editItem.Name = global::StringDecoder.DecodeString("", 57509);
            this.editItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.AddBandOrColumnClick);
            // 
            // deleteItem
            // 
            this.deleteItem.Caption = global::StringDecoder.DecodeString("", 59866);
            this.deleteItem.Id = 30;
            this.deleteItem.Name = global::StringDecoder.DecodeString("", 60830);
            this.deleteItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.DeleteSelectedClick);
            // 
            // fixedStyleItem1
            // 
            this.fixedStyleItem1.Caption = global::StringDecoder.DecodeString("", 57411);
            this.fixedStyleItem1.GroupIndex = 1;
            this.fixedStyleItem1.Id = 56;
            this.fixedStyleItem1.Name = global::StringDecoder.DecodeString("", 60105);
            this.fixedStyleItem1.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.HandleFixedItemClick);
            // 
            // fixedStyleItem2
            // 
            this.fixedStyleItem2.Caption = global::StringDecoder.DecodeString("", 61183);
            this.fixedStyleItem2.GroupIndex = 1;
            this.fixedStyleItem2.Id = 57;
            this.fixedStyleItem2.Name = global::StringDecoder.DecodeString("", 59071);
            this.fixedStyleItem2.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.HandleFixedItemClick);
            // 
            // fixedStyleItem3
            // 
            this.fixedStyleItem3.Caption = global::StringDecoder.DecodeString("", 63303);
            this.fixedStyleItem3.GroupIndex = 1;
            this.fixedStyleItem3.Id = 58;
            this.fixedStyleItem3.Name = global::StringDecoder.DecodeString("", 60436);
            this.fixedStyleItem3.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.HandleFixedItemClick);
            // 
            // gridControl
            // 
            this.gridControl.Cursor = global::System.Windows.Forms.Cursors.Default;
            this.gridControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new global::System.Drawing.Point(0, 31);
            this.gridControl.MainView = this.bandedGridView;
            this.gridControl.Name = "gridControl1";
            this.gridControl.Size = new global::System.Drawing.Size(1600, 133);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[]
            {
            this.bandedGridView});
            this.gridControl.PaintEx += new global::DevExpress.XtraGrid.PaintExEventHandler(this.DrawFooterLines);
            this.gridControl.DoubleClick += new global::System.EventHandler(this.HandleGridActivated);
            this.gridControl.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.HandleGridKeyDown);
            this.gridControl.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.OnGridMouseDownHighlight);
            this.gridControl.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.ShowBandContextMenu);
            // 
            // bandedGridView
            // 
            this.bandedGridView.Appearance.BandPanel.Options.UseTextOptions = true;
            this.bandedGridView.Appearance.BandPanel.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.bandedGridView.Appearance.HeaderPanel.Font = new global::System.Drawing.Font("Tahoma", 7F);
            this.bandedGridView.Appearance.HeaderPanel.Options.UseFont = true;
            this.bandedGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.bandedGridView.Appearance.HeaderPanel.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.bandedGridView.Bands.AddRange(new global::DevExpress.XtraGrid.Views.BandedGrid.GridBand[]
            {
            this.summaryBand});
            this.bandedGridView.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bandedGridView.Columns.AddRange(new global::DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[]
            {
            this.FirstColumn});
            this.bandedGridView.FocusRectStyle = global::DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.bandedGridView.GridControl = this.gridControl;
            this.bandedGridView.GroupFormat = "[#image]{1} {2}";
            this.bandedGridView.Images = this.imageCollection1;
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
            this.bandedGridView.OptionsView.ShowHorizontalLines = global::DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridView.OptionsView.ShowIndicator = false;
            this.bandedGridView.OptionsView.ShowVerticalLines = global::DevExpress.Utils.DefaultBoolean.True;
            this.bandedGridView.DragObjectDrop += new global::DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.OnBandDragDrop);
            this.bandedGridView.DragObjectOver += new global::DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.OnBandDragOver);
            this.bandedGridView.CustomDrawCell += new global::DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.HandleRowCellCustomDraw);
            this.bandedGridView.CustomDrawFooterCell += new global::DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.OnFooterCellCustomDraw);
            this.bandedGridView.CustomDrawGroupRow += new global::DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.CustomDrawGroupRow);
            this.bandedGridView.RowStyle += new global::DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.ApplyRowStyle);
            this.bandedGridView.CustomSummaryCalculate += new global::DevExpress.Data.CustomSummaryEventHandler(this.OnCustomSummary);
            this.bandedGridView.FocusedRowChanged += new global::DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFocusedRowChanged);
            this.bandedGridView.CustomUnboundColumnData += new global::DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnCustomColumnData);
            this.bandedGridView.CustomColumnDisplayText += new global::DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.OnCustomColumnDisplayText);
            // 
            // summaryBand
            // 
            this.summaryBand.AppearanceHeader.Options.UseTextOptions = true;
            this.summaryBand.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.summaryBand.Caption = "Test Selection";
            this.summaryBand.Columns.Add(this.FirstColumn);
            this.summaryBand.Fixed = global::DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.summaryBand.Name = "gridBand8";
            this.summaryBand.OptionsBand.AllowMove = false;
            this.summaryBand.Tag = "Test Selection";
            this.summaryBand.VisibleIndex = 0;
            this.summaryBand.Width = 60;
            // 
            // FirstColumn
            // 
            this.FirstColumn.AppearanceCell.Options.UseTextOptions = true;
            this.FirstColumn.AppearanceCell.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;
            this.FirstColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.FirstColumn.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.FirstColumn.FieldName = "Test Selection";
            this.FirstColumn.Name = "gridColumn1";
            this.FirstColumn.OptionsColumn.AllowMove = false;
            this.FirstColumn.OptionsColumn.ShowCaption = false;
            this.FirstColumn.Summary.AddRange(new global::DevExpress.XtraGrid.GridSummaryItem[]
            {
            new global::DevExpress.XtraGrid.GridColumnSummaryItem(global::DevExpress.Data.SummaryItemType.Count, "Test Selection", "{0}")});
            this.FirstColumn.UnboundType = global::DevExpress.Data.UnboundColumnType.Object;
            this.FirstColumn.Visible = true;
            this.FirstColumn.Width = 60;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageSize = new global::System.Drawing.Size(12, 11);
            this.imageCollection1.ImageStream = (global::DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection1.ImageStream");
            this.imageCollection1.InsertImage(global::AutoGRAPHShell.UI.Properties.Resources.BitmapResource006, global::StringDecoder.DecodeString("", 63712), typeof(global::AutoGRAPHShell.UI.Properties.Resources), 0);
            this.imageCollection1.Images.SetKeyName(0, global::StringDecoder.DecodeString("", 63712));
            // 
            // mainPopupMenu
            // 
            this.mainPopupMenu.Manager = this.barManager;
            this.mainPopupMenu.Name = "popupMenu";
            this.mainPopupMenu.Popup += new global::System.EventHandler(this.UpdateItemStates);
            // 
            // bandPopupMenu
            // 
            this.bandPopupMenu.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[]
            {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.editItem),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.deleteItem)});
            this.bandPopupMenu.Manager = this.barManager;
            this.bandPopupMenu.Name = global::StringDecoder.DecodeString("", 60877);
            // 
            // progressPanel
            // 
            this.progressPanel.Anchor = global::System.Windows.Forms.AnchorStyles.None;
            this.progressPanel.Appearance.BackColor = global::System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.AppearanceCaption.Font = new global::System.Drawing.Font(global::StringDecoder.DecodeString("", 58287), 12F);
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.AppearanceDescription.Font = new global::System.Drawing.Font(global::StringDecoder.DecodeString("", 58287), 8.25F);
            this.progressPanel.AppearanceDescription.Options.UseFont = true;
            this.progressPanel.BarAnimationElementThickness = 2;
            this.progressPanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.progressPanel.Caption = "";
            this.progressPanel.Description = "";
            this.progressPanel.ImageHorzOffset = 20;
            this.progressPanel.Location = new global::System.Drawing.Point(700, 63);
            this.progressPanel.Name = "resultsGridRootPanel";
            this.progressPanel.ShowCaption = false;
            this.progressPanel.Size = new global::System.Drawing.Size(200, 39);
            this.progressPanel.TabIndex = 11;
            this.progressPanel.Visible = false;
            // 
            // loadingPanel
            // 
            this.loadingPanel.Anchor = global::System.Windows.Forms.AnchorStyles.None;
            this.loadingPanel.Controls.Add(this.loadingProgressBar);
            this.loadingPanel.Controls.Add(this.loadingLabel);
            this.loadingPanel.Location = new global::System.Drawing.Point(700, 63);
            this.loadingPanel.Name = "gridControlResultsPanel";
            this.loadingPanel.Size = new global::System.Drawing.Size(200, 39);
            this.loadingPanel.TabIndex = 21;
            this.loadingPanel.Visible = false;
            // 
            // loadingProgressBar
            // 
            this.loadingProgressBar.Location = new global::System.Drawing.Point(5, 20);
            this.loadingProgressBar.MenuManager = this.barManager;
            this.loadingProgressBar.Name = "xtraTabPanelRecordStatusBar";
            this.loadingProgressBar.Size = new global::System.Drawing.Size(190, 14);
            this.loadingProgressBar.TabIndex = 1;
            // 
            // loadingLabel
            // 
            this.loadingLabel.Appearance.Options.UseTextOptions = true;
            this.loadingLabel.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.loadingLabel.AutoSizeMode = global::DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.loadingLabel.Location = new global::System.Drawing.Point(5, 5);
            this.loadingLabel.Name = "selectedTestControlLabel";
            this.loadingLabel.Size = new global::System.Drawing.Size(190, 14);
            this.loadingLabel.TabIndex = 0;
            this.loadingLabel.Text = "Сбор информации об испытании ";
            // 
            // tripTree
            // 
            this.tripTree.Bands.AddRange(new global::DevExpress.XtraTreeList.Columns.TreeListBand[]
            {
            this.tripsBand,
            this.totalsBand});
            this.tripTree.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tripTree.Columns.AddRange(new global::DevExpress.XtraTreeList.Columns.TreeListColumn[]
            {
            this.nameColumn,
            this.numberColumn,
            this.valueColumn1,
            this.valueColumn2,
            this.progressColumn1,
            this.valueColumn3,
            this.progressColumn2,
            this.valueColumn4,
            this.valueColumn5,
            this.progressColumn3,
            this.countColumn});
            this.tripTree.Cursor = global::System.Windows.Forms.Cursors.Default;
            this.tripTree.DataSource = null;
            this.tripTree.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tripTree.Location = new global::System.Drawing.Point(0, 31);
            this.tripTree.Name = global::StringDecoder.DecodeString("", 57982);
            this.tripTree.OptionsBehavior.Editable = false;
            this.tripTree.OptionsClipboard.CopyNodeHierarchy = global::DevExpress.Utils.DefaultBoolean.False;
            this.tripTree.OptionsCustomization.AllowQuickHideColumns = false;
            this.tripTree.OptionsFind.AllowFindPanel = false;
            this.tripTree.OptionsMenu.EnableColumnMenu = false;
            this.tripTree.OptionsMenu.EnableFooterMenu = false;
            this.tripTree.OptionsPrint.PrintAllNodes = true;
            this.tripTree.OptionsPrint.PrintTreeButtons = false;
            this.tripTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.tripTree.OptionsSelection.MultiSelect = true;
            this.tripTree.OptionsView.FocusRectStyle = global::DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.tripTree.OptionsView.ShowHorzLines = false;
            this.tripTree.OptionsView.ShowIndicator = false;
            this.tripTree.OptionsView.ShowSummaryFooter = true;
            this.tripTree.OptionsView.ShowVertLines = false;
            this.tripTree.RepositoryItems.AddRange(new global::DevExpress.XtraEditors.Repository.RepositoryItem[]
            {
            this.textEdit1,
            this.borderStyleEdit,
            this.progressRepository});
            this.tripTree.SelectImageList = this.ImageList;
            this.tripTree.Size = new global::System.Drawing.Size(1600, 133);
            this.tripTree.TabIndex = 26;
            this.tripTree.Visible = false;
            this.tripTree.CustomNodeCellEdit += new global::DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnGetCellEdit);
            this.tripTree.FocusedNodeChanged += new global::DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.tripTree.CustomColumnSort += new global::DevExpress.XtraTreeList.CustomColumnSortEventHandler(this.OnCustomColumnSort);
            this.tripTree.DoubleClick += new global::System.EventHandler(this.HandleTreeListActivated);
            this.tripTree.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.HandleTreeListKeyDown);
            this.tripTree.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.ShowTreeListContextMenu);
            // 
            // tripsBand
            // 
            this.tripsBand.AppearanceHeader.Options.UseTextOptions = true;
            this.tripsBand.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.tripsBand.Bands.AddRange(new global::DevExpress.XtraTreeList.Columns.TreeListBand[]
            {
            this.areaGroupBand,
            this.stageBand1,
            this.stageBand2,
            this.stageBand3});
            this.tripsBand.Caption = global::StringDecoder.DecodeString("", 63353);
            this.tripsBand.Name = global::StringDecoder.DecodeString("", 59369);
            this.tripsBand.OptionsBand.AllowMove = false;
            this.tripsBand.OptionsBand.AllowSize = false;
            this.tripsBand.Width = 1320;
            // 
            // areaGroupBand
            // 
            this.areaGroupBand.AppearanceHeader.Options.UseTextOptions = true;
            this.areaGroupBand.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.areaGroupBand.Columns.Add(this.nameColumn);
            this.areaGroupBand.Columns.Add(this.numberColumn);
            this.areaGroupBand.Name = global::StringDecoder.DecodeString("", 62727);
            this.areaGroupBand.OptionsBand.AllowMove = false;
            this.areaGroupBand.OptionsBand.AllowSize = false;
            // 
            // nameColumn
            // 
            this.nameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.nameColumn.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.nameColumn.Caption = "DisplayName";
            this.nameColumn.FieldName = "DisplayName";
            this.nameColumn.MinWidth = 33;
            this.nameColumn.Name = global::StringDecoder.DecodeString("", 59166);
            this.nameColumn.OptionsColumn.AllowMove = false;
            this.nameColumn.OptionsColumn.AllowSize = false;
            this.nameColumn.OptionsFilter.AllowAutoFilter = false;
            this.nameColumn.OptionsFilter.AllowFilter = false;
            this.nameColumn.SortMode = global::DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.nameColumn.SortOrder = global::System.Windows.Forms.SortOrder.Ascending;
            this.nameColumn.Tag = global::StringDecoder.DecodeString("", 60194);
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
            // 
            // numberColumn
            // 
            this.numberColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.numberColumn.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.numberColumn.Caption = global::StringDecoder.DecodeString("", 60984);
            this.numberColumn.FieldName = global::StringDecoder.DecodeString("", 60984);
            this.numberColumn.Name = global::StringDecoder.DecodeString("", 62405);
            this.numberColumn.OptionsColumn.AllowMove = false;
            this.numberColumn.OptionsColumn.AllowSize = false;
            this.numberColumn.OptionsFilter.AllowAutoFilter = false;
            this.numberColumn.OptionsFilter.AllowFilter = false;
            this.numberColumn.Tag = global::StringDecoder.DecodeString("", 60194);
            this.numberColumn.Visible = true;
            this.numberColumn.VisibleIndex = 1;
            // 
            // stageBand1
            // 
            this.stageBand1.AppearanceHeader.Options.UseTextOptions = true;
            this.stageBand1.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.stageBand1.Caption = global::StringDecoder.DecodeString("", 59231);
            this.stageBand1.Columns.Add(this.valueColumn1);
            this.stageBand1.Name = global::StringDecoder.DecodeString("", 58577);
            this.stageBand1.OptionsBand.AllowMove = false;
            this.stageBand1.OptionsBand.AllowSize = false;
            this.stageBand1.OptionsBand.FixedWidth = true;
            this.stageBand1.Width = 120;
            // 
            // valueColumn1
            // 
            this.valueColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.valueColumn1.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.valueColumn1.Caption = global::StringDecoder.DecodeString("", 63096);
            this.valueColumn1.FieldName = global::StringDecoder.DecodeString("", 59231);
            this.valueColumn1.Format.FormatString = global::StringDecoder.DecodeString("", 62292);
            this.valueColumn1.Format.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.valueColumn1.Name = global::StringDecoder.DecodeString("", 63136);
            this.valueColumn1.OptionsColumn.AllowMove = false;
            this.valueColumn1.OptionsColumn.AllowSize = false;
            this.valueColumn1.OptionsFilter.AllowAutoFilter = false;
            this.valueColumn1.OptionsFilter.AllowFilter = false;
            this.valueColumn1.SummaryFooter = global::DevExpress.XtraTreeList.SummaryItemType.Sum;
            this.valueColumn1.SummaryFooterStrFormat = global::StringDecoder.DecodeString("", 60578);
            this.valueColumn1.Tag = global::StringDecoder.DecodeString("", 60194);
            this.valueColumn1.Visible = true;
            this.valueColumn1.VisibleIndex = 2;
            this.valueColumn1.Width = 120;
            // 
            // stageBand2
            // 
            this.stageBand2.AppearanceHeader.Options.UseTextOptions = true;
            this.stageBand2.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.stageBand2.Caption = global::StringDecoder.DecodeString("", 63612);
            this.stageBand2.Columns.Add(this.valueColumn2);
            this.stageBand2.Columns.Add(this.progressColumn1);
            this.stageBand2.Name = global::StringDecoder.DecodeString("", 58809);
            this.stageBand2.OptionsBand.AllowMove = false;
            this.stageBand2.OptionsBand.AllowSize = false;
            this.stageBand2.OptionsBand.FixedWidth = true;
            this.stageBand2.Width = 120;
            // 
            // valueColumn2
            // 
            this.valueColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.valueColumn2.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.valueColumn2.Caption = global::StringDecoder.DecodeString("", 63096);
            this.valueColumn2.FieldName = global::StringDecoder.DecodeString("", 58127);
            this.valueColumn2.Format.FormatString = global::StringDecoder.DecodeString("", 62292);
            this.valueColumn2.Format.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.valueColumn2.Name = global::StringDecoder.DecodeString("", 62707);
            this.valueColumn2.OptionsColumn.AllowMove = false;
            this.valueColumn2.OptionsColumn.AllowSize = false;
            this.valueColumn2.OptionsFilter.AllowAutoFilter = false;
            this.valueColumn2.OptionsFilter.AllowFilter = false;
            this.valueColumn2.SummaryFooter = global::DevExpress.XtraTreeList.SummaryItemType.Sum;
            this.valueColumn2.SummaryFooterStrFormat = global::StringDecoder.DecodeString("", 60578);
            this.valueColumn2.Tag = global::StringDecoder.DecodeString("", 60194);
            this.valueColumn2.Visible = true;
            this.valueColumn2.VisibleIndex = 3;
            this.valueColumn2.Width = 80;
            // 
            // progressColumn1
            // 
            this.progressColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.progressColumn1.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.progressColumn1.Caption = global::StringDecoder.DecodeString("", 63628);
            this.progressColumn1.ColumnEdit = this.progressRepository;
            this.progressColumn1.FieldName = global::StringDecoder.DecodeString("", 57683);
            this.progressColumn1.Name = global::StringDecoder.DecodeString("", 62883);
            this.progressColumn1.OptionsColumn.AllowMove = false;
            this.progressColumn1.OptionsColumn.AllowSize = false;
            this.progressColumn1.Visible = true;
            this.progressColumn1.VisibleIndex = 4;
            this.progressColumn1.Width = 40;
            // 
            // progressRepository
            // 
            this.progressRepository.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.progressRepository.Name = global::StringDecoder.DecodeString("", 62925);
            this.progressRepository.ProgressViewStyle = global::DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.progressRepository.ShowTitle = true;
            // 
            // stageBand3
            // 
            this.stageBand3.AppearanceHeader.Options.UseTextOptions = true;
            this.stageBand3.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.stageBand3.Caption = global::StringDecoder.DecodeString("", 59281);
            this.stageBand3.Columns.Add(this.valueColumn3);
            this.stageBand3.Columns.Add(this.progressColumn2);
            this.stageBand3.Name = global::StringDecoder.DecodeString("", 63257);
            this.stageBand3.OptionsBand.AllowMove = false;
            this.stageBand3.OptionsBand.AllowSize = false;
            this.stageBand3.OptionsBand.FixedWidth = true;
            this.stageBand3.Width = 120;
            // 
            // valueColumn3
            // 
            this.valueColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.valueColumn3.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.valueColumn3.Caption = global::StringDecoder.DecodeString("", 63096);
            this.valueColumn3.FieldName = global::StringDecoder.DecodeString("", 63184);
            this.valueColumn3.Format.FormatString = global::StringDecoder.DecodeString("", 62292);
            this.valueColumn3.Format.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.valueColumn3.Name = "gridControlResultsPanel";
            this.valueColumn3.OptionsColumn.AllowMove = false;
            this.valueColumn3.OptionsColumn.AllowSize = false;
            this.valueColumn3.OptionsFilter.AllowAutoFilter = false;
            this.valueColumn3.OptionsFilter.AllowFilter = false;
            this.valueColumn3.SummaryFooter = global::DevExpress.XtraTreeList.SummaryItemType.Sum;
            this.valueColumn3.SummaryFooterStrFormat = global::StringDecoder.DecodeString("", 60578);
            this.valueColumn3.Tag = global::StringDecoder.DecodeString("", 60194);
            this.valueColumn3.Visible = true;
            this.valueColumn3.VisibleIndex = 5;
            this.valueColumn3.Width = 80;
            // 
            // progressColumn2
            // 
            this.progressColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.progressColumn2.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.progressColumn2.Caption = global::StringDecoder.DecodeString("", 63628);
            this.progressColumn2.ColumnEdit = this.progressRepository;
            this.progressColumn2.FieldName = global::StringDecoder.DecodeString("", 62664);
            this.progressColumn2.Name = global::StringDecoder.DecodeString("", 62376);
            this.progressColumn2.OptionsColumn.AllowMove = false;
            this.progressColumn2.OptionsColumn.AllowSize = false;
            this.progressColumn2.Visible = true;
            this.progressColumn2.VisibleIndex = 6;
            this.progressColumn2.Width = 40;
            // 
            // totalsBand
            // 
            this.totalsBand.AppearanceHeader.Options.UseTextOptions = true;
            this.totalsBand.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.totalsBand.Bands.AddRange(new global::DevExpress.XtraTreeList.Columns.TreeListBand[]
            {
            this.totalBand1,
            this.totalBand2,
            this.totalBand3});
            this.totalsBand.Caption = "Условия поиска";
            this.totalsBand.Name = "gridBand10";
            this.totalsBand.OptionsBand.AllowMove = false;
            this.totalsBand.OptionsBand.AllowSize = false;
            this.totalsBand.OptionsBand.FixedWidth = true;
            this.totalsBand.Width = 280;
            // 
            // totalBand1
            // 
            this.totalBand1.AppearanceHeader.Options.UseTextOptions = true;
            this.totalBand1.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.totalBand1.Caption = global::StringDecoder.DecodeString("", 57445);
            this.totalBand1.Columns.Add(this.valueColumn4);
            this.totalBand1.Name = global::StringDecoder.DecodeString("", 61917);
            this.totalBand1.OptionsBand.AllowMove = false;
            this.totalBand1.OptionsBand.AllowSize = false;
            this.totalBand1.Width = 120;
            // 
            // valueColumn4
            // 
            this.valueColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.valueColumn4.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.valueColumn4.Caption = global::StringDecoder.DecodeString("", 63096);
            this.valueColumn4.FieldName = global::StringDecoder.DecodeString("", 63366);
            this.valueColumn4.Format.FormatString = global::StringDecoder.DecodeString("", 62292);
            this.valueColumn4.Format.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.valueColumn4.Name = global::StringDecoder.DecodeString("", 60426);
            this.valueColumn4.OptionsColumn.AllowMove = false;
            this.valueColumn4.OptionsColumn.AllowSize = false;
            this.valueColumn4.OptionsFilter.AllowAutoFilter = false;
            this.valueColumn4.OptionsFilter.AllowFilter = false;
            this.valueColumn4.SummaryFooter = global::DevExpress.XtraTreeList.SummaryItemType.Sum;
            this.valueColumn4.SummaryFooterStrFormat = global::StringDecoder.DecodeString("", 60578);
            this.valueColumn4.Tag = global::StringDecoder.DecodeString("", 60194);
            this.valueColumn4.Visible = true;
            this.valueColumn4.VisibleIndex = 7;
            this.valueColumn4.Width = 120;
            // 
            // totalBand2
            // 
            this.totalBand2.AppearanceHeader.Options.UseTextOptions = true;
            this.totalBand2.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.totalBand2.Caption = global::StringDecoder.DecodeString("", 58124);
            this.totalBand2.Columns.Add(this.valueColumn5);
            this.totalBand2.Columns.Add(this.progressColumn3);
            this.totalBand2.Name = global::StringDecoder.DecodeString("", 59467);
            this.totalBand2.OptionsBand.AllowMove = false;
            this.totalBand2.OptionsBand.AllowSize = false;
            this.totalBand2.Width = 120;
            // 
            // valueColumn5
            // 
            this.valueColumn5.AppearanceHeader.Options.UseTextOptions = true;
            this.valueColumn5.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.valueColumn5.Caption = global::StringDecoder.DecodeString("", 63096);
            this.valueColumn5.FieldName = global::StringDecoder.DecodeString("", 59110);
            this.valueColumn5.Format.FormatString = global::StringDecoder.DecodeString("", 62292);
            this.valueColumn5.Format.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.valueColumn5.Name = global::StringDecoder.DecodeString("", 60521);
            this.valueColumn5.OptionsColumn.AllowMove = false;
            this.valueColumn5.OptionsColumn.AllowSize = false;
            this.valueColumn5.OptionsFilter.AllowAutoFilter = false;
            this.valueColumn5.OptionsFilter.AllowFilter = false;
            this.valueColumn5.SummaryFooter = global::DevExpress.XtraTreeList.SummaryItemType.Sum;
            this.valueColumn5.SummaryFooterStrFormat = global::StringDecoder.DecodeString("", 60578);
            this.valueColumn5.Tag = global::StringDecoder.DecodeString("", 60194);
            this.valueColumn5.Visible = true;
            this.valueColumn5.VisibleIndex = 8;
            this.valueColumn5.Width = 80;
            // 
            // progressColumn3
            // 
            this.progressColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.progressColumn3.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.progressColumn3.Caption = global::StringDecoder.DecodeString("", 63628);
            this.progressColumn3.ColumnEdit = this.progressRepository;
            this.progressColumn3.FieldName = global::StringDecoder.DecodeString("", 60676);
            this.progressColumn3.Name = global::StringDecoder.DecodeString("", 60840);
            this.progressColumn3.OptionsColumn.AllowMove = false;
            this.progressColumn3.OptionsColumn.AllowSize = false;
            this.progressColumn3.SortOrder = global::System.Windows.Forms.SortOrder.Ascending;
            this.progressColumn3.Visible = true;
            this.progressColumn3.VisibleIndex = 9;
            this.progressColumn3.Width = 40;
            // 
            // totalBand3
            // 
            this.totalBand3.AppearanceHeader.Options.UseTextOptions = true;
            this.totalBand3.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.totalBand3.Caption = global::StringDecoder.DecodeString("", 60515);
            this.totalBand3.Columns.Add(this.countColumn);
            this.totalBand3.Name = global::StringDecoder.DecodeString("", 58854);
            this.totalBand3.OptionsBand.AllowMove = false;
            this.totalBand3.OptionsBand.AllowSize = false;
            this.totalBand3.Width = 40;
            // 
            // countColumn
            // 
            this.countColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.countColumn.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.countColumn.Caption = global::StringDecoder.DecodeString("", 61048);
            this.countColumn.FieldName = global::StringDecoder.DecodeString("", 57404);
            this.countColumn.Format.FormatString = global::StringDecoder.DecodeString("", 57745);
            this.countColumn.Format.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.countColumn.Name = global::StringDecoder.DecodeString("", 57365);
            this.countColumn.OptionsColumn.AllowMove = false;
            this.countColumn.OptionsColumn.AllowSize = false;
            this.countColumn.OptionsFilter.AllowAutoFilter = false;
            this.countColumn.OptionsFilter.AllowFilter = false;
            this.countColumn.SummaryFooter = global::DevExpress.XtraTreeList.SummaryItemType.Max;
            this.countColumn.SummaryFooterStrFormat = "{0}";
            this.countColumn.Tag = global::StringDecoder.DecodeString("", 60194);
            this.countColumn.Visible = true;
            this.countColumn.VisibleIndex = 10;
            this.countColumn.Width = 40;
            // 
            // textEdit1
            // 
            this.textEdit1.AllowNullInput = global::DevExpress.Utils.DefaultBoolean.True;
            this.textEdit1.AutoHeight = false;
            this.textEdit1.IsFloatValue = false;
            this.textEdit1.Mask.EditMask = "n0";
            this.textEdit1.Mask.UseMaskAsDisplayFormat = true;
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.NullText = global::StringDecoder.DecodeString("", 63650);
            // 
            // borderStyleEdit
            // 
            this.borderStyleEdit.AutoHeight = false;
            this.borderStyleEdit.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
            {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.borderStyleEdit.Name = "borderStyleEdit";
            // 
            // ImageList
            // 
            this.ImageList.ImageStream = (global::DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection2.ImageStream");
            // 
            // bandVisibilityMenu
            // 
            this.bandVisibilityMenu.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[]
            {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.fixedStyleItem1),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.fixedStyleItem2),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.fixedStyleItem3)});
            this.bandVisibilityMenu.Manager = this.barManager;
            this.bandVisibilityMenu.Name = global::StringDecoder.DecodeString("", 60083);
            // 
            // TripsSelectorPanel
            // 
            base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this.progressPanel);
            base.Controls.Add(this.loadingPanel);
            base.Controls.Add(this.popupContainerControl1);
            base.Controls.Add(this.tripTree);
            base.Controls.Add(this.gridControl);
            base.Controls.Add(this.barDockControl3);
            base.Controls.Add(this.barDockControl4);
            base.Controls.Add(this.barDockControl2);
            base.Controls.Add(this.barDockControl1);
            base.Name = "TripsSelectorPanel";
            base.Size = new global::System.Drawing.Size(1600, 164);
            this.Text = "Результаты испытаний";
            base.SetControlSettings += new global::AGInterfaces.UI.ControlSettingsEventHandler(this.CollectViewSettings);
            base.GetControlSettings += new global::AGInterfaces.UI.ControlSettingsEventHandler(this.ApplyViewSettings);
            this.Load += new global::System.EventHandler(this.OnLoadGrid);
            ((global::System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.backColorEdit)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
            this.popupContainerControl1.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.AreaListBox)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.StageCheckList)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.presetLookUpEdit)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bandedGridView)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.mainPopupMenu)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bandPopupMenu)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.loadingPanel)).EndInit();
            this.loadingPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.loadingProgressBar.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.tripTree)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.progressRepository)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.textEdit1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.borderStyleEdit)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.ImageList)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bandVisibilityMenu)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
