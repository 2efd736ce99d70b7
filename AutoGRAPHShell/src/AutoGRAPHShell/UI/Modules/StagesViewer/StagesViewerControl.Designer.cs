namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
	public partial class StagesViewerControl : global::System.Windows.Forms.UserControl
	{
		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(global::AutoGRAPHShell.UI.Modules.StagesViewer.StagesViewerControl));
			this.barManager = new global::DevExpress.XtraBars.BarManager(this.components);
			this.barTop = new global::DevExpress.XtraBars.Bar();
			this.NodeEditItem = new global::DevExpress.XtraBars.BarEditItem();
			this.parameterPopupEdit = new global::DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
			this.parameterPopupContainer = new global::DevExpress.XtraEditors.PopupContainerControl();
			this.parameterTree = new global::DevExpress.XtraTreeList.TreeList();
			this.filterEnabledItem = new global::DevExpress.XtraBars.BarCheckItem();
			this.hideOffStateItem = new global::DevExpress.XtraBars.BarCheckItem();
			this.EditColumnsItem = new global::DevExpress.XtraBars.BarCheckItem();
			this.ColumnsToggleItem = new global::DevExpress.XtraBars.BarCheckItem();
			this.deleteItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.addMenuItem = new global::DevExpress.XtraBars.BarSubItem();
			this.groupStagesItem = new global::DevExpress.XtraBars.BarCheckItem();
			this.primaryBandItem = new global::DevExpress.XtraBars.BarCheckItem();
			this.secondaryBandItem = new global::DevExpress.XtraBars.BarCheckItem();
			this.stagesSubMenu = new global::DevExpress.XtraBars.BarSubItem();
			this.groupFooterToggleItem = new global::DevExpress.XtraBars.BarCheckItem();
			this.groupFooterSummaryItem = new global::DevExpress.XtraBars.BarCheckItem();
			this.groupFooterCountItem = new global::DevExpress.XtraBars.BarCheckItem();
			this.showFooterItem = new global::DevExpress.XtraBars.BarCheckItem();
			this.autoScrollCheckItem = new global::DevExpress.XtraBars.BarCheckItem();
			this.addColumnItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.addBandItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.copyButton = new global::DevExpress.XtraBars.BarButtonItem();
			this.applyItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.filterMenuItem = new global::DevExpress.XtraBars.BarSubItem();
			this.linesItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.circleRadiusEditItem = new global::DevExpress.XtraBars.BarEditItem();
			this.circleRadiusSpinEdit = new global::DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.addFilterItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.exteriorWidthEdit = new global::DevExpress.XtraBars.BarEditItem();
			this.polylineSpinEdit = new global::DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.bandMenuItem = new global::DevExpress.XtraBars.BarSubItem();
			this.editModeItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.editBandItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.deleteBandItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.copyRowsItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.exportItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.printItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.refreshItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.clearFilterItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.filterItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.moveDownItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.saveItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.filterBar = new global::DevExpress.XtraBars.Bar();
			this.filterBoolEditItem = new global::DevExpress.XtraBars.BarEditItem();
			this.filterBoolLookUpEdit = new global::DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.filterMinEditItem = new global::DevExpress.XtraBars.BarEditItem();
			this.filterMinSpinEdit = new global::DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.elementFilterItem = new global::DevExpress.XtraBars.BarEditItem();
			this.filterMaxSpinEdit = new global::DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.boolFilterEditItem = new global::DevExpress.XtraBars.BarEditItem();
			this.boolLookUpRepository = new global::DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.checkedComboEditItem2 = new global::DevExpress.XtraBars.BarEditItem();
			this.checkedComboEdit2 = new global::DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
			this.checkedComboEditItem = new global::DevExpress.XtraBars.BarEditItem();
			this.checkedComboEdit = new global::DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
			this.barDockTop = new global::DevExpress.XtraBars.BarDockControl();
			this.barDockBottom = new global::DevExpress.XtraBars.BarDockControl();
			this.barDockLeft = new global::DevExpress.XtraBars.BarDockControl();
			this.barDockRight = new global::DevExpress.XtraBars.BarDockControl();
			this.editItem = new global::DevExpress.XtraBars.BarButtonItem();
			this.deleteItem2 = new global::DevExpress.XtraBars.BarButtonItem();
			this.filterTextEdit = new global::DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.filterParameterEdit = new global::DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.polylineTextEdit = new global::DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.polylineTextEdit2 = new global::DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.gridControl = new global::DevExpress.XtraGrid.GridControl();
			this.bandedGridView = new global::DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.mainBand = new global::DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.parameterColumn = new global::DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.imageComboEdit = new global::DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.imageList = new global::DevExpress.Utils.ImageCollection(this.components);
			this.firstColumn = new global::DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.secondaryBand = new global::DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.descriptionColumn = new global::DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.imageCollection = new global::DevExpress.Utils.ImageCollection(this.components);
			this.contextMenu = new global::DevExpress.XtraBars.PopupMenu(this.components);
			this.bandPopupMenu = new global::DevExpress.XtraBars.PopupMenu(this.components);
			this.filterAddValueEditItem = new global::DevExpress.XtraBars.BarEditItem();
			this.removeFilterItem = new global::DevExpress.XtraBars.BarButtonItem();
			((global::System.ComponentModel.ISupportInitialize)this.barManager).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.parameterPopupEdit).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.parameterPopupContainer).BeginInit();
			this.parameterPopupContainer.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.parameterTree).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.circleRadiusSpinEdit).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.polylineSpinEdit).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.filterBoolLookUpEdit).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.filterMinSpinEdit).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.filterMaxSpinEdit).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.boolLookUpRepository).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.checkedComboEdit2).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.checkedComboEdit).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.filterTextEdit).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.filterParameterEdit).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.polylineTextEdit).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.polylineTextEdit2).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.gridControl).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.bandedGridView).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.imageComboEdit).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.imageList).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.imageCollection).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.contextMenu).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.bandPopupMenu).BeginInit();
			base.SuspendLayout();
			this.barManager.AllowShowToolbarsPopup = false;
			this.barManager.Bars.AddRange(new global::DevExpress.XtraBars.Bar[]
			{
				this.barTop,
				this.filterBar
			});
			this.barManager.DockControls.Add(this.barDockTop);
			this.barManager.DockControls.Add(this.barDockBottom);
			this.barManager.DockControls.Add(this.barDockLeft);
			this.barManager.DockControls.Add(this.barDockRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new global::DevExpress.XtraBars.BarItem[]
			{
				this.NodeEditItem,
				this.hideOffStateItem,
				this.EditColumnsItem,
				this.ColumnsToggleItem,
				this.deleteItem,
				this.addMenuItem,
				this.groupStagesItem,
				this.primaryBandItem,
				this.secondaryBandItem,
				this.stagesSubMenu,
				this.groupFooterToggleItem,
				this.groupFooterSummaryItem,
				this.groupFooterCountItem,
				this.showFooterItem,
				this.autoScrollCheckItem,
				this.addColumnItem,
				this.addBandItem,
				this.copyButton,
				this.filterMenuItem,
				this.linesItem,
				this.circleRadiusEditItem,
				this.addFilterItem,
				this.exteriorWidthEdit,
				this.moveDownItem,
				this.editItem,
				this.deleteItem2,
				this.bandMenuItem,
				this.editModeItem,
				this.editBandItem,
				this.deleteBandItem,
				this.copyRowsItem,
				this.exportItem,
				this.printItem,
				this.refreshItem,
				this.clearFilterItem,
				this.filterItem,
				this.filterMinEditItem,
				this.elementFilterItem,
				this.filterEnabledItem,
				this.filterBoolEditItem,
				this.boolFilterEditItem,
				this.applyItem,
				this.checkedComboEditItem2,
				this.checkedComboEditItem,
				this.saveItem
			});
			this.barManager.MaxItemId = 73;
			this.barManager.RepositoryItems.AddRange(new global::DevExpress.XtraEditors.Repository.RepositoryItem[]
			{
				this.parameterPopupEdit,
				this.filterMinSpinEdit,
				this.filterTextEdit,
				this.filterMaxSpinEdit,
				this.filterParameterEdit,
				this.filterBoolLookUpEdit,
				this.boolLookUpRepository,
				this.circleRadiusSpinEdit,
				this.polylineTextEdit,
				this.polylineTextEdit2,
				this.polylineSpinEdit,
				this.checkedComboEdit,
				this.checkedComboEdit2
			});
			this.barTop.BarName = "Главная панель";
			this.barTop.DockCol = 0;
			this.barTop.DockRow = 0;
			this.barTop.DockStyle = global::DevExpress.XtraBars.BarDockStyle.Top;
			this.barTop.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[]
			{
				new global::DevExpress.XtraBars.LinkPersistInfo(this.NodeEditItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.filterEnabledItem, true),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.hideOffStateItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.EditColumnsItem, true),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.ColumnsToggleItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.deleteItem, true),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.addMenuItem)
			});
			this.barTop.OptionsBar.AllowQuickCustomization = false;
			this.barTop.OptionsBar.DisableCustomization = true;
			this.barTop.OptionsBar.DrawDragBorder = false;
			this.barTop.OptionsBar.UseWholeRow = true;
			this.barTop.Text = "Главная панель";
			this.NodeEditItem.Caption = "Параметр";
			this.NodeEditItem.Edit = this.parameterPopupEdit;
			this.NodeEditItem.EditWidth = 250;
			this.NodeEditItem.Id = 21;
			this.NodeEditItem.Name = "NodeEditItem";
			this.NodeEditItem.PaintStyle = global::DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.NodeEditItem.EditValueChanged += new global::System.EventHandler(this.OnRefreshRequested);
			this.parameterPopupEdit.AllowNullInput = global::DevExpress.Utils.DefaultBoolean.False;
			this.parameterPopupEdit.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.parameterPopupEdit.Name = "parameterPopupEdit";
			this.parameterPopupEdit.PopupControl = this.parameterPopupContainer;
			this.parameterPopupEdit.CustomDisplayText += new global::DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnCustomDisplayText);
			this.parameterPopupContainer.Controls.Add(this.parameterTree);
			this.parameterPopupContainer.Location = new global::System.Drawing.Point(0, 64);
			this.parameterPopupContainer.Name = "parameterPopupContainer";
			this.parameterPopupContainer.Size = new global::System.Drawing.Size(250, 180);
			this.parameterPopupContainer.TabIndex = 5;
			this.parameterTree.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.parameterTree.DataSource = null;
			this.parameterTree.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.parameterTree.Location = new global::System.Drawing.Point(0, 0);
			this.parameterTree.Name = "parameterTree";
			this.parameterTree.OptionsBehavior.Editable = false;
			this.parameterTree.OptionsMenu.EnableColumnMenu = false;
			this.parameterTree.OptionsMenu.EnableFooterMenu = false;
			this.parameterTree.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.parameterTree.OptionsView.FocusRectStyle = global::DevExpress.XtraTreeList.DrawFocusRectStyle.None;
			this.parameterTree.OptionsView.ShowColumns = false;
			this.parameterTree.OptionsView.ShowHorzLines = false;
			this.parameterTree.OptionsView.ShowIndicator = false;
			this.parameterTree.OptionsView.ShowVertLines = false;
			this.parameterTree.Size = new global::System.Drawing.Size(250, 180);
			this.parameterTree.TabIndex = 0;
			this.parameterTree.FocusedNodeChanged += new global::DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
			this.parameterTree.NodesReloaded += new global::System.EventHandler(this.OnNodesReloaded);
			this.parameterTree.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.OnTreeListKeyDown);
			this.parameterTree.MouseClick += new global::System.Windows.Forms.MouseEventHandler(this.OnTreeListMouseUp);
			this.filterEnabledItem.BindableChecked = true;
			this.filterEnabledItem.Caption = "Включить фильтр";
			this.filterEnabledItem.CheckBoxVisibility = global::DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
			this.filterEnabledItem.Checked = true;
			this.filterEnabledItem.Id = 54;
			this.filterEnabledItem.Name = "filterEnabledItem";
			this.filterEnabledItem.CheckedChanged += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnOffStateHiddenChanged);
			this.hideOffStateItem.Alignment = global::DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.hideOffStateItem.Hint = "Фильтр";
			this.hideOffStateItem.Id = 57;
			this.hideOffStateItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource034;
			this.hideOffStateItem.Name = "hideOffStateItem";
			this.hideOffStateItem.CheckedChanged += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnShowBarItemClick);
			this.EditColumnsItem.Alignment = global::DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.EditColumnsItem.BindableChecked = true;
			this.EditColumnsItem.Checked = true;
			this.EditColumnsItem.Hint = "Редактирование колонок";
			this.EditColumnsItem.Id = 30;
			this.EditColumnsItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource036;
			this.EditColumnsItem.Name = "EditColumnsItem";
			this.EditColumnsItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnRefreshItemClick);
			this.ColumnsToggleItem.Alignment = global::DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.ColumnsToggleItem.Hint = "Колонки";
			this.ColumnsToggleItem.Id = 31;
			this.ColumnsToggleItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource027;
			this.ColumnsToggleItem.Name = "ColumnsToggleItem";
			this.ColumnsToggleItem.CheckedChanged += new global::DevExpress.XtraBars.ItemClickEventHandler(this.ToggleColumnsEditor);
			this.deleteItem.Alignment = global::DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.deleteItem.Hint = "Удалить";
			this.deleteItem.Id = 14;
			this.deleteItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource013;
			this.deleteItem.Name = "deleteItem";
			this.deleteItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.ExecuteGridAction);
			this.addMenuItem.Alignment = global::DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.addMenuItem.Id = 13;
			this.addMenuItem.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[]
			{
				new global::DevExpress.XtraBars.LinkPersistInfo(this.groupStagesItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.primaryBandItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.secondaryBandItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.stagesSubMenu),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.showFooterItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.autoScrollCheckItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.addColumnItem, true),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.addBandItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(global::DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.copyButton, "", true, true, true, 0, null, global::DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.applyItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.filterMenuItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.bandMenuItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.moveDownItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.saveItem, true)
			});
			this.addMenuItem.Name = "addMenuItem";
			this.addMenuItem.GetItemData += new global::System.EventHandler(this.UpdateButtonStates);
			this.groupStagesItem.Caption = "Группировать этапы";
			this.groupStagesItem.Id = 9;
			this.groupStagesItem.Name = "groupStagesItem";
			this.groupStagesItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnFocusedRowItemClick);
			this.primaryBandItem.BindableChecked = true;
			this.primaryBandItem.Caption = "Основная группа";
			this.primaryBandItem.Checked = true;
			this.primaryBandItem.Id = 67;
			this.primaryBandItem.Name = "primaryBandItem";
			this.primaryBandItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnPrimaryBandItemClick);
			this.secondaryBandItem.BindableChecked = true;
			this.secondaryBandItem.Caption = "Дополнительная группа";
			this.secondaryBandItem.Checked = true;
			this.secondaryBandItem.Id = 68;
			this.secondaryBandItem.Name = "secondaryBandItem";
			this.secondaryBandItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnSecondaryBandItemClick);
			this.stagesSubMenu.Caption = "Этапы";
			this.stagesSubMenu.Id = 22;
			this.stagesSubMenu.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[]
			{
				new global::DevExpress.XtraBars.LinkPersistInfo(this.groupFooterToggleItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.groupFooterSummaryItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.groupFooterCountItem)
			});
			this.stagesSubMenu.Name = "stagesSubMenu";
			this.groupFooterToggleItem.Caption = "Скрыть";
			this.groupFooterToggleItem.GroupIndex = 1;
			this.groupFooterToggleItem.Id = 23;
			this.groupFooterToggleItem.Name = "groupFooterToggleItem";
			this.groupFooterToggleItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnGroupFooterModeChanged);
			this.groupFooterSummaryItem.Caption = "Сумма";
			this.groupFooterSummaryItem.GroupIndex = 1;
			this.groupFooterSummaryItem.Id = 24;
			this.groupFooterSummaryItem.Name = "groupFooterSummaryItem";
			this.groupFooterSummaryItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnGroupFooterModeChanged);
			this.groupFooterCountItem.Caption = "Количество";
			this.groupFooterCountItem.GroupIndex = 1;
			this.groupFooterCountItem.Id = 25;
			this.groupFooterCountItem.Name = "groupFooterCountItem";
			this.groupFooterCountItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnGroupFooterModeChanged);
			this.showFooterItem.Caption = "Показать итоги";
			this.showFooterItem.Id = 19;
			this.showFooterItem.Name = "showFooterItem";
			this.showFooterItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnShowFooterItemClick);
			this.autoScrollCheckItem.Caption = "Очистить";
			this.autoScrollCheckItem.Id = 26;
			this.autoScrollCheckItem.Name = "beMsgClear";
			this.addColumnItem.Caption = "Добавить колонку";
			this.addColumnItem.Id = 11;
			this.addColumnItem.Name = "addColumnItem";
			this.addColumnItem.ShortcutKeyDisplayString = "Ins";
			this.addColumnItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.HandleStartEndItemClick);
			this.addBandItem.Caption = "Добавить группу";
			this.addBandItem.Id = 12;
			this.addBandItem.Name = "addBandItem";
			this.addBandItem.ShortcutKeyDisplayString = "Shift+Ins";
			this.addBandItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.HandleStartEndItemClick);
			this.copyButton.Caption = "Копировать";
			this.copyButton.Id = 27;
			this.copyButton.Name = "copyButton";
			this.copyButton.ShortcutKeyDisplayString = "Ctrl+C";
			this.copyButton.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.CopySelectedRows);
			this.applyItem.Caption = "   Авария   ";
			this.applyItem.Id = 66;
			this.applyItem.Name = "beData_Fail";
			this.applyItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OnApplyItemClick);
			this.filterMenuItem.Caption = "Экспорт в KML";
			this.filterMenuItem.Id = 59;
			this.filterMenuItem.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[]
			{
				new global::DevExpress.XtraBars.LinkPersistInfo(this.linesItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.circleRadiusEditItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.addFilterItem, true),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.exteriorWidthEdit)
			});
			this.filterMenuItem.Name = "filterMenuItem";
			this.linesItem.Caption = "Расширенный список";
			this.linesItem.Id = 62;
			this.linesItem.Name = "beRefreshExt";
			this.linesItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.ExportSelectedStagesToKml);
			this.circleRadiusEditItem.Caption = "Радиус круга";
			this.circleRadiusEditItem.Edit = this.circleRadiusSpinEdit;
			this.circleRadiusEditItem.EditValue = new decimal(new int[]
			{
				10,
				0,
				0,
				0
			});
			this.circleRadiusEditItem.EditWidth = 60;
			this.circleRadiusEditItem.Id = 61;
			this.circleRadiusEditItem.Name = "circleRadiusEditItem";
			this.circleRadiusSpinEdit.AutoHeight = false;
			this.circleRadiusSpinEdit.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.circleRadiusSpinEdit.IsFloatValue = false;
			this.circleRadiusSpinEdit.Mask.EditMask = "n0";
			this.circleRadiusSpinEdit.Mask.UseMaskAsDisplayFormat = true;
			this.circleRadiusSpinEdit.MaxLength = 4;
			this.circleRadiusSpinEdit.MaxValue = new decimal(new int[]
			{
				1000,
				0,
				0,
				0
			});
			this.circleRadiusSpinEdit.MinValue = new decimal(new int[]
			{
				5,
				0,
				0,
				0
			});
			this.circleRadiusSpinEdit.Name = "circleRadiusSpinEdit";
			this.addFilterItem.Caption = "Экспорт";
			this.addFilterItem.Id = 60;
			this.addFilterItem.Name = "addFilterItem";
			this.addFilterItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.ExportSelectedStagesToKml);
			this.exteriorWidthEdit.Caption = "Интервал обновления";
			this.exteriorWidthEdit.Edit = this.polylineSpinEdit;
			this.exteriorWidthEdit.EditValue = new decimal(new int[]
			{
				5,
				0,
				0,
				0
			});
			this.exteriorWidthEdit.EditWidth = 60;
			this.exteriorWidthEdit.Id = 65;
			this.exteriorWidthEdit.Name = "beRefreshInterval";
			this.polylineSpinEdit.AutoHeight = false;
			this.polylineSpinEdit.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.polylineSpinEdit.IsFloatValue = false;
			this.polylineSpinEdit.Mask.EditMask = "n0";
			this.polylineSpinEdit.Mask.UseMaskAsDisplayFormat = true;
			this.polylineSpinEdit.MaxLength = 3;
			this.polylineSpinEdit.MaxValue = new decimal(new int[]
			{
				100,
				0,
				0,
				0
			});
			this.polylineSpinEdit.MinValue = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.polylineSpinEdit.Name = "riMinPeriodEdit";
			this.bandMenuItem.Caption = "Обновить";
			this.bandMenuItem.Id = 34;
			this.bandMenuItem.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[]
			{
				new global::DevExpress.XtraBars.LinkPersistInfo(this.editModeItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.editBandItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.deleteBandItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.copyRowsItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.exportItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.printItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.refreshItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.clearFilterItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.filterItem)
			});
			this.bandMenuItem.Name = "riTextRefresh";
			this.editModeItem.Caption = "Выкл";
			this.editModeItem.Id = 35;
			this.editModeItem.Name = "beRefresh1";
			this.editBandItem.Caption = "Итерация";
			this.editBandItem.Id = 36;
			this.editBandItem.Name = "beRefresh2";
			this.deleteBandItem.Caption = "10 сек";
			this.deleteBandItem.Id = 37;
			this.deleteBandItem.Name = "beRefresh3";
			this.copyRowsItem.Caption = "30 сек";
			this.copyRowsItem.Id = 38;
			this.copyRowsItem.Name = "beRefresh4";
			this.exportItem.Caption = "1 мин";
			this.exportItem.Id = 39;
			this.exportItem.Name = "beRefresh5";
			this.printItem.Caption = "3 мин";
			this.printItem.Id = 40;
			this.printItem.Name = "beRefresh6";
			this.refreshItem.Caption = "Обновить";
			this.refreshItem.Id = 41;
			this.refreshItem.Name = "beRefresh";
			this.clearFilterItem.Caption = "5 мин";
			this.clearFilterItem.Id = 42;
			this.clearFilterItem.Name = "beRefresh7";
			this.filterItem.Caption = "10 мин";
			this.filterItem.Id = 43;
			this.filterItem.Name = "beRefresh8";
			this.moveDownItem.Caption = "Вниз";
			this.moveDownItem.Id = 28;
			this.moveDownItem.Name = "moveDownItem";
			this.saveItem.Caption = "Сообщения схемы";
			this.saveItem.Id = 72;
			this.saveItem.Name = "beSchemeMessages";
			this.saveItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OpenStageTabsOptions);
			this.filterBar.BarName = "Фильтр";
			this.filterBar.DockCol = 0;
			this.filterBar.DockRow = 1;
			this.filterBar.DockStyle = global::DevExpress.XtraBars.BarDockStyle.Top;
			this.filterBar.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[]
			{
				new global::DevExpress.XtraBars.LinkPersistInfo(this.filterBoolEditItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.filterMinEditItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.elementFilterItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.boolFilterEditItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.checkedComboEditItem2),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.checkedComboEditItem)
			});
			this.filterBar.OptionsBar.AllowQuickCustomization = false;
			this.filterBar.OptionsBar.DisableCustomization = true;
			this.filterBar.OptionsBar.DrawDragBorder = false;
			this.filterBar.OptionsBar.UseWholeRow = true;
			this.filterBar.Text = "Фильтр";
			this.filterBar.Visible = false;
			this.filterBoolEditItem.Caption = "Значение";
			this.filterBoolEditItem.Edit = this.filterBoolLookUpEdit;
			this.filterBoolEditItem.EditWidth = 229;
			this.filterBoolEditItem.Id = 56;
			this.filterBoolEditItem.Name = "filterBoolEditItem";
			this.filterBoolEditItem.PaintStyle = global::DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.filterBoolLookUpEdit.AutoHeight = false;
			this.filterBoolLookUpEdit.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.filterBoolLookUpEdit.Columns.AddRange(new global::DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
			{
				new global::DevExpress.XtraEditors.Controls.LookUpColumnInfo("Caption", "Caption")
			});
			this.filterBoolLookUpEdit.DisplayMember = "Caption";
			this.filterBoolLookUpEdit.Name = "filterBoolLookUpEdit";
			this.filterBoolLookUpEdit.NullText = "";
			this.filterBoolLookUpEdit.ShowFooter = false;
			this.filterBoolLookUpEdit.ShowHeader = false;
			this.filterBoolLookUpEdit.ShowLines = false;
			this.filterBoolLookUpEdit.EditValueChanged += new global::System.EventHandler(this.OnLookUpEditValueChanged);
			this.filterMinEditItem.Caption = "Мин.";
			this.filterMinEditItem.Edit = this.filterMinSpinEdit;
			this.filterMinEditItem.EditWidth = 70;
			this.filterMinEditItem.Id = 45;
			this.filterMinEditItem.Name = "filterMinEditItem";
			this.filterMinEditItem.PaintStyle = global::DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.filterMinEditItem.Visibility = global::DevExpress.XtraBars.BarItemVisibility.Never;
			this.filterMinSpinEdit.AllowNullInput = global::DevExpress.Utils.DefaultBoolean.True;
			this.filterMinSpinEdit.AutoHeight = false;
			this.filterMinSpinEdit.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.filterMinSpinEdit.Mask.UseMaskAsDisplayFormat = true;
			this.filterMinSpinEdit.Name = "filterMinSpinEdit";
			this.filterMinSpinEdit.EditValueChanged += new global::System.EventHandler(this.OnLowerBoundChanged);
			this.elementFilterItem.Caption = "Макс. время цикла";
			this.elementFilterItem.Edit = this.filterMaxSpinEdit;
			this.elementFilterItem.EditWidth = 70;
			this.elementFilterItem.Id = 47;
			this.elementFilterItem.Name = "riMPD";
			this.elementFilterItem.PaintStyle = global::DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.elementFilterItem.Visibility = global::DevExpress.XtraBars.BarItemVisibility.Never;
			this.filterMaxSpinEdit.AllowNullInput = global::DevExpress.Utils.DefaultBoolean.True;
			this.filterMaxSpinEdit.AutoHeight = false;
			this.filterMaxSpinEdit.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.filterMaxSpinEdit.Mask.UseMaskAsDisplayFormat = true;
			this.filterMaxSpinEdit.Name = "riMPDEdit";
			this.filterMaxSpinEdit.EditValueChanged += new global::System.EventHandler(this.OnUpperBoundChanged);
			this.boolFilterEditItem.Edit = this.boolLookUpRepository;
			this.boolFilterEditItem.EditWidth = 100;
			this.boolFilterEditItem.Id = 58;
			this.boolFilterEditItem.Name = "riData_Duration";
			this.boolFilterEditItem.Visibility = global::DevExpress.XtraBars.BarItemVisibility.Never;
			this.boolLookUpRepository.AutoHeight = false;
			this.boolLookUpRepository.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.boolLookUpRepository.Columns.AddRange(new global::DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
			{
				new global::DevExpress.XtraEditors.Controls.LookUpColumnInfo("Caption", "Caption")
			});
			this.boolLookUpRepository.DisplayMember = "Caption";
			this.boolLookUpRepository.DropDownRows = 3;
			this.boolLookUpRepository.Name = "boolLookUpRepository";
			this.boolLookUpRepository.NullText = "";
			this.boolLookUpRepository.PopupFormMinSize = new global::System.Drawing.Size(20, 20);
			this.boolLookUpRepository.PopupSizeable = false;
			this.boolLookUpRepository.ShowFooter = false;
			this.boolLookUpRepository.ShowHeader = false;
			this.boolLookUpRepository.ShowLines = false;
			this.boolLookUpRepository.EditValueChanged += new global::System.EventHandler(this.OnLookUpValueChanged);
			this.checkedComboEditItem2.AutoFillWidth = true;
			this.checkedComboEditItem2.Edit = this.checkedComboEdit2;
			this.checkedComboEditItem2.Id = 71;
			this.checkedComboEditItem2.Name = "bsScheme";
			this.checkedComboEditItem2.Visibility = global::DevExpress.XtraBars.BarItemVisibility.Never;
			this.checkedComboEdit2.AutoHeight = false;
			this.checkedComboEdit2.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.checkedComboEdit2.DisplayMember = "Caption";
			this.checkedComboEdit2.EditValueType = global::DevExpress.XtraEditors.Repository.EditValueTypeCollection.List;
			this.checkedComboEdit2.Name = "checkedComboEdit2";
			this.checkedComboEdit2.ShowButtons = false;
			this.checkedComboEdit2.ShowPopupCloseButton = false;
			this.checkedComboEdit2.ValueMember = "Value";
			this.checkedComboEdit2.EditValueChanged += new global::System.EventHandler(this.OnRefreshRequested2);
			this.checkedComboEdit2.CustomDisplayText += new global::DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnCheckedStagesDisplayText);
			this.checkedComboEditItem.AutoFillWidth = true;
			this.checkedComboEditItem.Edit = this.checkedComboEdit;
			this.checkedComboEditItem.EditWidth = 200;
			this.checkedComboEditItem.Id = 69;
			this.checkedComboEditItem.Name = "checkedComboEditItem";
			this.checkedComboEditItem.Visibility = global::DevExpress.XtraBars.BarItemVisibility.Never;
			this.checkedComboEdit.AutoHeight = false;
			this.checkedComboEdit.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.checkedComboEdit.DisplayMember = "Caption";
			this.checkedComboEdit.EditValueType = global::DevExpress.XtraEditors.Repository.EditValueTypeCollection.List;
			this.checkedComboEdit.Name = "checkedComboEdit";
			this.checkedComboEdit.ShowButtons = false;
			this.checkedComboEdit.ShowPopupCloseButton = false;
			this.checkedComboEdit.ValueMember = "Value";
			this.checkedComboEdit.EditValueChanged += new global::System.EventHandler(this.OnRefreshRequested2);
			this.checkedComboEdit.CustomDisplayText += new global::DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnCheckedDevicesDisplayText);
			this.barDockTop.CausesValidation = false;
			this.barDockTop.Dock = global::System.Windows.Forms.DockStyle.Top;
			this.barDockTop.Location = new global::System.Drawing.Point(0, 0);
			this.barDockTop.Manager = this.barManager;
			this.barDockTop.Size = new global::System.Drawing.Size(904, 60);
			this.barDockBottom.CausesValidation = false;
			this.barDockBottom.Dock = global::System.Windows.Forms.DockStyle.Bottom;
			this.barDockBottom.Location = new global::System.Drawing.Point(0, 247);
			this.barDockBottom.Manager = this.barManager;
			this.barDockBottom.Size = new global::System.Drawing.Size(904, 0);
			this.barDockLeft.CausesValidation = false;
			this.barDockLeft.Dock = global::System.Windows.Forms.DockStyle.Left;
			this.barDockLeft.Location = new global::System.Drawing.Point(0, 60);
			this.barDockLeft.Manager = this.barManager;
			this.barDockLeft.Size = new global::System.Drawing.Size(0, 187);
			this.barDockRight.CausesValidation = false;
			this.barDockRight.Dock = global::System.Windows.Forms.DockStyle.Right;
			this.barDockRight.Location = new global::System.Drawing.Point(904, 60);
			this.barDockRight.Manager = this.barManager;
			this.barDockRight.Size = new global::System.Drawing.Size(0, 187);
			this.editItem.Caption = "Сообщения схемы";
			this.editItem.Id = 32;
			this.editItem.Name = "beMsgScheme";
			this.editItem.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.AddBandOrColumn);
			this.deleteItem2.Caption = "Удалить";
			this.deleteItem2.Id = 33;
			this.deleteItem2.Name = "deleteItem2";
			this.deleteItem2.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.RemoveBandOrColumn);
			this.filterTextEdit.AutoHeight = false;
			this.filterTextEdit.Name = "filterTextEdit";
			this.filterParameterEdit.AutoHeight = false;
			this.filterParameterEdit.Name = "filterParameterEdit";
			this.polylineTextEdit.AutoHeight = false;
			this.polylineTextEdit.Name = "riTextEdit2";
			this.polylineTextEdit2.AutoHeight = false;
			this.polylineTextEdit2.Name = "polylineTextEdit2";
			this.gridControl.Cursor = global::System.Windows.Forms.Cursors.Default;
			this.gridControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.gridControl.Location = new global::System.Drawing.Point(0, 60);
			this.gridControl.MainView = this.bandedGridView;
			this.gridControl.Name = "gcStages";
			this.gridControl.RepositoryItems.AddRange(new global::DevExpress.XtraEditors.Repository.RepositoryItem[]
			{
				this.imageComboEdit
			});
			this.gridControl.Size = new global::System.Drawing.Size(904, 187);
			this.gridControl.TabIndex = 0;
			this.gridControl.Tag = "";
			this.gridControl.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[]
			{
				this.bandedGridView
			});
			this.gridControl.DoubleClick += new global::System.EventHandler(this.HandleCtrlClick);
			this.gridControl.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.HandleKeyDown);
			this.gridControl.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.HandleMouseMove);
			this.gridControl.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.OnGridMouseDown);
			this.bandedGridView.Appearance.BandPanel.Options.UseTextOptions = true;
			this.bandedGridView.Appearance.BandPanel.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
			this.bandedGridView.Appearance.HeaderPanel.Font = new global::System.Drawing.Font("Tahoma", 7f);
			this.bandedGridView.Appearance.HeaderPanel.Options.UseFont = true;
			this.bandedGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
			this.bandedGridView.Appearance.HeaderPanel.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
			this.bandedGridView.Bands.AddRange(new global::DevExpress.XtraGrid.Views.BandedGrid.GridBand[]
			{
				this.mainBand,
				this.secondaryBand
			});
			this.bandedGridView.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.bandedGridView.Columns.AddRange(new global::DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[]
			{
				this.parameterColumn,
				this.firstColumn,
				this.descriptionColumn
			});
			this.bandedGridView.FocusRectStyle = global::DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.bandedGridView.GridControl = this.gridControl;
			this.bandedGridView.GroupFormat = "[#image]{1} {2}";
			this.bandedGridView.GroupSummary.AddRange(new global::DevExpress.XtraGrid.GridSummaryItem[]
			{
				new global::DevExpress.XtraGrid.GridGroupSummaryItem(global::DevExpress.Data.SummaryItemType.Count, "", this.firstColumn, "{0:n0}")
			});
			this.bandedGridView.Images = this.imageCollection;
			this.bandedGridView.Name = "gvStages";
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
			this.bandedGridView.OptionsView.ShowVerticalLines = global::DevExpress.Utils.DefaultBoolean.False;
			this.bandedGridView.BandWidthChanged += new global::DevExpress.XtraGrid.Views.BandedGrid.BandEventHandler(this.OnBandWidthChanged);
			this.bandedGridView.DragObjectDrop += new global::DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.OnBandDragDrop);
			this.bandedGridView.DragObjectOver += new global::DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.OnBandDragOver);
			this.bandedGridView.CustomDrawCell += new global::DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnRowCellCustomDraw);
			this.bandedGridView.CustomDrawGroupRow += new global::DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.OnGroupRowCustomDraw);
			this.bandedGridView.CustomSummaryCalculate += new global::DevExpress.Data.CustomSummaryEventHandler(this.OnCustomSummaryCalculate);
			this.bandedGridView.FocusedRowChanged += new global::DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFocusedRowChanged);
			this.bandedGridView.CustomColumnSort += new global::DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.OnCustomColumnSort);
			this.mainBand.AppearanceHeader.Options.UseTextOptions = true;
			this.mainBand.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
			this.mainBand.Caption = "Long_term_type";
			this.mainBand.Columns.Add(this.parameterColumn);
			this.mainBand.Columns.Add(this.firstColumn);
			this.mainBand.Fixed = global::DevExpress.XtraGrid.Columns.FixedStyle.Left;
			this.mainBand.Name = "gbStage";
			this.mainBand.OptionsBand.AllowMove = false;
			this.mainBand.VisibleIndex = 0;
			this.mainBand.Width = 100;
			this.parameterColumn.AppearanceCell.Options.UseTextOptions = true;
			this.parameterColumn.AppearanceCell.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;
			this.parameterColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.parameterColumn.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
			this.parameterColumn.ColumnEdit = this.imageComboEdit;
			this.parameterColumn.FieldName = "IslandCurrentMode";
			this.parameterColumn.Name = "bandedGridColumn_Connect";
			this.parameterColumn.OptionsColumn.AllowMove = false;
			this.parameterColumn.OptionsColumn.AllowSize = false;
			this.parameterColumn.OptionsColumn.FixedWidth = true;
			this.parameterColumn.OptionsColumn.ShowCaption = false;
			this.parameterColumn.SortMode = global::DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.parameterColumn.Visible = true;
			this.parameterColumn.Width = 20;
			this.imageComboEdit.AutoHeight = false;
			this.imageComboEdit.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.imageComboEdit.Items.AddRange(new global::DevExpress.XtraEditors.Controls.ImageComboBoxItem[]
			{
				new global::DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
				new global::DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 0),
				new global::DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 0)
			});
			this.imageComboEdit.Name = "riStageConnect";
			this.imageComboEdit.SmallImages = this.imageList;
			this.imageList.ImageStream = (global::DevExpress.Utils.ImageCollectionStreamer)componentResourceManager.GetObject("imageCollection_big.ImageStream");
			this.firstColumn.AppearanceCell.Options.UseTextOptions = true;
			this.firstColumn.AppearanceCell.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;
			this.firstColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.firstColumn.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
			this.firstColumn.FieldName = "Long_term_type";
			this.firstColumn.Name = "bandedGridColumn_StageStatus";
			this.firstColumn.OptionsColumn.AllowMove = false;
			this.firstColumn.OptionsColumn.ShowCaption = false;
			this.firstColumn.Summary.AddRange(new global::DevExpress.XtraGrid.GridSummaryItem[]
			{
				new global::DevExpress.XtraGrid.GridColumnSummaryItem(global::DevExpress.Data.SummaryItemType.Count, "Long_term_type", "{0:n0}")
			});
			this.firstColumn.Visible = true;
			this.firstColumn.Width = 80;
			this.secondaryBand.AppearanceHeader.Options.UseTextOptions = true;
			this.secondaryBand.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
			this.secondaryBand.Caption = "Description";
			this.secondaryBand.Columns.Add(this.descriptionColumn);
			this.secondaryBand.Fixed = global::DevExpress.XtraGrid.Columns.FixedStyle.Left;
			this.secondaryBand.Name = "bandedGridColumn_StageID_Gb";
			this.secondaryBand.OptionsBand.AllowMove = false;
			this.secondaryBand.VisibleIndex = 1;
			this.secondaryBand.Width = 100;
			this.descriptionColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.descriptionColumn.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
			this.descriptionColumn.FieldName = "Description";
			this.descriptionColumn.Name = "bandedGridColumn_StageID";
			this.descriptionColumn.OptionsColumn.AllowMove = false;
			this.descriptionColumn.OptionsColumn.ShowCaption = false;
			this.descriptionColumn.Visible = true;
			this.descriptionColumn.Width = 100;
			this.imageCollection.ImageSize = new global::System.Drawing.Size(12, 11);
			this.imageCollection.ImageStream = (global::DevExpress.Utils.ImageCollectionStreamer)componentResourceManager.GetObject("imageCollection.ImageStream");
			this.imageCollection.InsertImage(global::AutoGRAPHShell.UI.Properties.Resources.BitmapResource006, "win", typeof(global::AutoGRAPHShell.UI.Properties.Resources), 0);
			this.imageCollection.Images.SetKeyName(0, "win");
			this.contextMenu.Manager = this.barManager;
			this.contextMenu.Name = "popupMenuGrid";
			this.contextMenu.Popup += new global::System.EventHandler(this.UpdateButtonStates);
			this.bandPopupMenu.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[]
			{
				new global::DevExpress.XtraBars.LinkPersistInfo(this.editItem),
				new global::DevExpress.XtraBars.LinkPersistInfo(this.deleteItem2)
			});
			this.bandPopupMenu.Manager = this.barManager;
			this.bandPopupMenu.Name = "popupMenuColumn";
			this.filterAddValueEditItem.Caption = "Период опроса";
			this.filterAddValueEditItem.Edit = null;
			this.filterAddValueEditItem.EditWidth = 250;
			this.filterAddValueEditItem.Id = 15;
			this.filterAddValueEditItem.Name = "riMinPeriod";
			this.filterAddValueEditItem.PaintStyle = global::DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.filterAddValueEditItem.Visibility = global::DevExpress.XtraBars.BarItemVisibility.Never;
			this.removeFilterItem.Caption = "Копировать";
			this.removeFilterItem.Id = 27;
			this.removeFilterItem.Name = "removeFilterItem";
			this.removeFilterItem.ShortcutKeyDisplayString = "Ctrl+C";
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.parameterPopupContainer);
			base.Controls.Add(this.gridControl);
			base.Controls.Add(this.barDockLeft);
			base.Controls.Add(this.barDockRight);
			base.Controls.Add(this.barDockBottom);
			base.Controls.Add(this.barDockTop);
			base.Name = "StagesViewerControl";
			base.Size = new global::System.Drawing.Size(904, 247);
			base.Load += new global::System.EventHandler(this.InitializeControls);
			((global::System.ComponentModel.ISupportInitialize)this.barManager).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.parameterPopupEdit).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.parameterPopupContainer).EndInit();
			this.parameterPopupContainer.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.parameterTree).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.circleRadiusSpinEdit).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.polylineSpinEdit).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.filterBoolLookUpEdit).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.filterMinSpinEdit).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.filterMaxSpinEdit).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.boolLookUpRepository).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.checkedComboEdit2).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.checkedComboEdit).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.filterTextEdit).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.filterParameterEdit).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.polylineTextEdit).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.polylineTextEdit2).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.gridControl).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.bandedGridView).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.imageComboEdit).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.imageList).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.imageCollection).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.contextMenu).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.bandPopupMenu).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
