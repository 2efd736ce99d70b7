using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{

  public partial class PhotoLoaderUC : UserControl
  {

    #region InitializeComponent
    private void InitializeComponent()
    {
      components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(PhotoLoaderUC));
      imageList = new DevExpress.Utils.ImageCollection(components);
      barManager = new DevExpress.XtraBars.BarManager(components);
      mainBar = new DevExpress.XtraBars.Bar();
      sendItem = new DevExpress.XtraBars.BarButtonItem();
      infoSelectorItem = new DevExpress.XtraBars.BarEditItem();
      infoComboRepository = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
      removeItem = new DevExpress.XtraBars.BarButtonItem();
      lockedItem = new DevExpress.XtraBars.BarButtonItem();
      modeItem = new DevExpress.XtraBars.BarEditItem();
      progressRepository = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
      secondaryBar = new DevExpress.XtraBars.Bar();
      firstItem = new DevExpress.XtraBars.BarButtonItem();
      secondItem = new DevExpress.XtraBars.BarButtonItem();
      groupItem = new DevExpress.XtraBars.BarButtonItem();
      topDock = new DevExpress.XtraBars.BarDockControl();
      bottomDock = new DevExpress.XtraBars.BarDockControl();
      leftDock = new DevExpress.XtraBars.BarDockControl();
      rightDock = new DevExpress.XtraBars.BarDockControl();
      textRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
      groupCheckRepository = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      photoGrid = new DevExpress.XtraGrid.GridControl();
      gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
      statusColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      selectRepository = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      dateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      groupColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      pathColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      sizeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      typeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      selectColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      infoMemo = new DevExpress.XtraEditors.MemoEdit();
      splitter = new DevExpress.XtraEditors.SplitterControl();
      ((System.ComponentModel.ISupportInitialize)imageList).BeginInit();
      ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
      ((System.ComponentModel.ISupportInitialize)infoComboRepository).BeginInit();
      ((System.ComponentModel.ISupportInitialize)progressRepository).BeginInit();
      ((System.ComponentModel.ISupportInitialize)textRepository).BeginInit();
      ((System.ComponentModel.ISupportInitialize)groupCheckRepository).BeginInit();
      ((System.ComponentModel.ISupportInitialize)photoGrid).BeginInit();
      ((System.ComponentModel.ISupportInitialize)gridView).BeginInit();
      ((System.ComponentModel.ISupportInitialize)selectRepository).BeginInit();
      ((System.ComponentModel.ISupportInitialize)infoMemo.Properties).BeginInit();
      this.SuspendLayout();

      imageList.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("ncn.ImageStream");
      imageList.InsertGalleryImage(StringResolver.Decode("", 61735), StringResolver.Decode("", 63181), DevExpress.Images.ImageResourceCache.Default.GetImage(StringResolver.Decode("", 63181)), 0);
      imageList.Images.SetKeyName(0, StringResolver.Decode("", 61735));
      imageList.Images.SetKeyName(1, StringResolver.Decode("", 62449));
      imageList.Images.SetKeyName(2, StringResolver.Decode("", 61491));
      imageList.Images.SetKeyName(3, StringResolver.Decode("", 58613));
      imageList.Images.SetKeyName(4, StringResolver.Decode("", 63392));

      barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { mainBar, secondaryBar });
      barManager.DockControls.Add(topDock);
      barManager.DockControls.Add(bottomDock);
      barManager.DockControls.Add(leftDock);
      barManager.DockControls.Add(rightDock);
      barManager.Form = this;
      barManager.Images = imageList;
      barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { sendItem, lockedItem, removeItem, modeItem, groupItem, firstItem, secondItem, infoSelectorItem });
      barManager.MaxItemId = 13;
      barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { progressRepository, textRepository, groupCheckRepository, infoComboRepository });

      mainBar.BarName = "Tools";
      mainBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
      mainBar.DockCol = 0;
      mainBar.DockRow = 0;
      mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
      mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(sendItem), new DevExpress.XtraBars.LinkPersistInfo(infoSelectorItem), new DevExpress.XtraBars.LinkPersistInfo(removeItem, true), new DevExpress.XtraBars.LinkPersistInfo(lockedItem), new DevExpress.XtraBars.LinkPersistInfo(modeItem) });
      mainBar.OptionsBar.AllowQuickCustomization = false;
      mainBar.OptionsBar.DrawDragBorder = false;
      mainBar.OptionsBar.UseWholeRow = true;
      mainBar.Text = "Tools";

      sendItem.Caption = "Change target folder";
      sendItem.Id = 0;
      sendItem.ImageOptions.ImageIndex = 0;
      sendItem.Name = "chFolder";
      sendItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      sendItem.ItemClick += new ItemClickEventHandler(OnSendItemClick);

      infoSelectorItem.Edit = infoComboRepository;
      infoSelectorItem.EditValue = "Yes";
      infoSelectorItem.EditWidth = 119;
      infoSelectorItem.Id = 12;
      infoSelectorItem.Name = StringResolver.Decode("", 58739);

      infoComboRepository.AutoHeight = false;
      infoComboRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
      infoComboRepository.DropDownRows = 2;
      infoComboRepository.Items.AddRange(new object[] { "Yes", "No" });
      infoComboRepository.Name = StringResolver.Decode("", 61376);
      infoComboRepository.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

      removeItem.Caption = StringResolver.Decode("", 61143);
      removeItem.Enabled = false;
      removeItem.Id = 2;
      removeItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.editarea_16x16;
      removeItem.Name = StringResolver.Decode("", 58917);
      removeItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      removeItem.ItemClick += new ItemClickEventHandler(OnRemoveItemClick);

      lockedItem.Caption = StringResolver.Decode("", 60968);
      lockedItem.Enabled = false;
      lockedItem.Id = 1;
      lockedItem.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.locationtofileview_16x16;
      lockedItem.Name = "gotoFolder";
      lockedItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      lockedItem.ItemClick += new ItemClickEventHandler(CancelLoading);

      modeItem.Edit = progressRepository;
      modeItem.EditWidth = 85;
      modeItem.Id = 4;
      modeItem.Name = StringResolver.Decode("", 62661);
      modeItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

      progressRepository.Name = StringResolver.Decode("", 63081);
      progressRepository.ShowTitle = true;

      secondaryBar.BarName = StringResolver.Decode("", 61966);
      secondaryBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
      secondaryBar.DockCol = 0;
      secondaryBar.DockRow = 0;
      secondaryBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
      secondaryBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(firstItem), new DevExpress.XtraBars.LinkPersistInfo(secondItem), new DevExpress.XtraBars.LinkPersistInfo(groupItem, true) });
      secondaryBar.OptionsBar.AllowQuickCustomization = false;
      secondaryBar.OptionsBar.DrawBorder = false;
      secondaryBar.OptionsBar.DrawDragBorder = false;
      secondaryBar.OptionsBar.UseWholeRow = true;
      secondaryBar.Text = StringResolver.Decode("", 61966);

      firstItem.Enabled = false;
      firstItem.Hint = "Auto size the grid";
      firstItem.Id = 10;
      firstItem.ImageOptions.ImageIndex = 3;
      firstItem.Name = "resizeGrid";
      firstItem.ItemClick += new ItemClickEventHandler(OnSelectAllClick);

      secondItem.Enabled = false;
      secondItem.Hint = StringResolver.Decode("", 61305);
      secondItem.Id = 11;
      secondItem.ImageOptions.ImageIndex = 4;
      secondItem.Name = StringResolver.Decode("", 57628);
      secondItem.ItemClick += new ItemClickEventHandler(OnDeselectAllClick);

      groupItem.Id = 5;
      groupItem.ImageOptions.ImageIndex = 2;
      groupItem.Name = "deleteFiles";
      groupItem.ItemClick += new ItemClickEventHandler(OnToggleGroupingClick);

      topDock.CausesValidation = false;
      topDock.Dock = DockStyle.Top;
      topDock.Location = new Point(0, 0);
      topDock.Manager = barManager;
      topDock.Size = new Size(504, 31);

      bottomDock.CausesValidation = false;
      bottomDock.Dock = DockStyle.Bottom;
      bottomDock.Location = new Point(0, 393);
      bottomDock.Manager = barManager;
      bottomDock.Size = new Size(504, 31);

      leftDock.CausesValidation = false;
      leftDock.Dock = DockStyle.Left;
      leftDock.Location = new Point(0, 31);
      leftDock.Manager = barManager;
      leftDock.Size = new Size(0, 362);

      rightDock.CausesValidation = false;
      rightDock.Dock = DockStyle.Right;
      rightDock.Location = new Point(504, 31);
      rightDock.Manager = barManager;
      rightDock.Size = new Size(0, 362);

      textRepository.AutoHeight = false;
      textRepository.Name = "RepositoryItemMemoEx3";
      groupCheckRepository.AutoHeight = false;
      groupCheckRepository.Name = StringResolver.Decode("", 58116);

      photoGrid.Dock = DockStyle.Fill;
      photoGrid.Location = new Point(0, 31);
      photoGrid.MainView = gridView;
      photoGrid.Name = "PhotoTable";
      photoGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { selectRepository });
      photoGrid.Size = new Size(504, 263);
      photoGrid.TabIndex = 4;
      photoGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });
      photoGrid.KeyPress += new KeyPressEventHandler(OnSecondaryViewKeyPress);

      gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { statusColumn, dateColumn, groupColumn, pathColumn, sizeColumn, typeColumn, selectColumn });
      gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      gridView.GridControl = photoGrid;
      gridView.GroupCount = 1;
      gridView.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "", null, System.String.Empty) });
      gridView.Name = "PhotosView";
      gridView.OptionsBehavior.AutoPopulateColumns = false;
      gridView.OptionsCustomization.AllowColumnMoving = false;
      gridView.OptionsCustomization.AllowGroup = false;
      gridView.OptionsCustomization.AllowQuickHideColumns = false;
      gridView.OptionsFind.AllowFindPanel = false;
      gridView.OptionsMenu.EnableColumnMenu = false;
      gridView.OptionsMenu.EnableFooterMenu = false;
      gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
      gridView.OptionsSelection.MultiSelect = true;
      gridView.OptionsSelection.UseIndicatorForSelection = false;
      gridView.OptionsView.ShowGroupPanel = false;
      gridView.OptionsView.ShowIndicator = false;
      gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(groupColumn, DevExpress.Data.ColumnSortOrder.Ascending), new DevExpress.XtraGrid.Columns.GridColumnSortInfo(sizeColumn, DevExpress.Data.ColumnSortOrder.Descending) });
      gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(OnRowCellCustomDraw);
      gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(OnCustomRowCellEdit);
      gridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(OnCustomColumnDisplayText);
      gridView.KeyPress += new KeyPressEventHandler(OnViewKeyPress);

      statusColumn.ColumnEdit = selectRepository;
      statusColumn.FieldName = StringResolver.Decode("", 59562);
      statusColumn.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
      statusColumn.MaxWidth = 35;
      statusColumn.MinWidth = 35;
      statusColumn.Name = StringResolver.Decode("", 62852);
      statusColumn.OptionsColumn.AllowMove = false;
      statusColumn.OptionsColumn.AllowSize = false;
      statusColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      statusColumn.OptionsColumn.ShowCaption = false;
      statusColumn.OptionsColumn.ShowInCustomizationForm = false;
      statusColumn.OptionsColumn.ShowInExpressionEditor = false;
      statusColumn.OptionsFilter.AllowFilter = false;
      statusColumn.Visible = true;
      statusColumn.VisibleIndex = 0;
      statusColumn.Width = 56;

      selectRepository.AutoHeight = false;
      selectRepository.Name = "RepositoryItemCheckEdit1";

      dateColumn.AppearanceHeader.Options.UseTextOptions = true;
      dateColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      dateColumn.Caption = StringResolver.Decode("", 57702);
      dateColumn.FieldName = StringResolver.Decode("", 61135);
      dateColumn.Name = StringResolver.Decode("", 59468);
      dateColumn.OptionsColumn.AllowEdit = false;
      dateColumn.OptionsColumn.AllowFocus = false;
      dateColumn.OptionsColumn.AllowMove = false;
      dateColumn.OptionsColumn.ShowInCustomizationForm = false;
      dateColumn.OptionsColumn.ShowInExpressionEditor = false;
      dateColumn.Visible = true;
      dateColumn.VisibleIndex = 1;
      dateColumn.Width = 158;

      groupColumn.Caption = "Date";
      groupColumn.FieldName = "TimeRecorded";
      groupColumn.Name = "colTimeRecorded";
      groupColumn.OptionsColumn.AllowEdit = false;
      groupColumn.OptionsColumn.AllowMove = false;
      groupColumn.Visible = true;
      groupColumn.VisibleIndex = 2;

      pathColumn.AppearanceHeader.Options.UseTextOptions = true;
      pathColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      pathColumn.Caption = "LastData";
      pathColumn.FieldName = "LastData";
      pathColumn.Name = "colLastData";
      pathColumn.OptionsColumn.AllowEdit = false;
      pathColumn.OptionsColumn.AllowFocus = false;
      pathColumn.OptionsColumn.AllowMove = false;
      pathColumn.OptionsColumn.ShowInCustomizationForm = false;
      pathColumn.OptionsColumn.ShowInExpressionEditor = false;
      pathColumn.Visible = true;
      pathColumn.VisibleIndex = 2;
      pathColumn.Width = 71;

      sizeColumn.AppearanceHeader.Options.UseTextOptions = true;
      sizeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      sizeColumn.Caption = StringResolver.Decode("", 59567);
      sizeColumn.DisplayFormat.FormatString = StringResolver.Decode("", 63644);
      sizeColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      sizeColumn.FieldName = StringResolver.Decode("", 58655);
      sizeColumn.Name = StringResolver.Decode("", 57583);
      sizeColumn.OptionsColumn.AllowEdit = false;
      sizeColumn.OptionsColumn.AllowFocus = false;
      sizeColumn.OptionsColumn.AllowMove = false;
      sizeColumn.OptionsColumn.AllowSize = false;
      sizeColumn.OptionsColumn.FixedWidth = true;
      sizeColumn.OptionsColumn.ShowInCustomizationForm = false;
      sizeColumn.OptionsColumn.ShowInExpressionEditor = false;
      sizeColumn.Visible = true;
      sizeColumn.VisibleIndex = 3;
      sizeColumn.Width = 100;

      typeColumn.AppearanceCell.Options.UseTextOptions = true;
      typeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      typeColumn.AppearanceHeader.Options.UseTextOptions = true;
      typeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      typeColumn.Caption = "Time";
      typeColumn.FieldName = "TimeWritten";
      typeColumn.Name = "colTimeWritten";
      typeColumn.OptionsColumn.AllowEdit = false;
      typeColumn.OptionsColumn.AllowFocus = false;
      typeColumn.OptionsColumn.AllowMove = false;
      typeColumn.OptionsColumn.AllowSize = false;
      typeColumn.OptionsColumn.FixedWidth = true;
      typeColumn.OptionsColumn.ShowInCustomizationForm = false;
      typeColumn.OptionsColumn.ShowInExpressionEditor = false;
      typeColumn.Visible = true;
      typeColumn.VisibleIndex = 4;
      typeColumn.Width = 55;

      selectColumn.AppearanceCell.Options.UseTextOptions = true;
      selectColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      selectColumn.AppearanceHeader.Options.UseTextOptions = true;
      selectColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      selectColumn.Caption = StringResolver.Decode("", 61449);
      selectColumn.DisplayFormat.FormatString = StringResolver.Decode("", 61281);
      selectColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      selectColumn.FieldName = "SectorNo";
      selectColumn.Name = StringResolver.Decode("", 59420);
      selectColumn.OptionsColumn.AllowEdit = false;
      selectColumn.OptionsColumn.AllowFocus = false;
      selectColumn.OptionsColumn.AllowMove = false;
      selectColumn.OptionsColumn.AllowSize = false;
      selectColumn.OptionsColumn.FixedWidth = true;
      selectColumn.OptionsColumn.ShowInCustomizationForm = false;
      selectColumn.OptionsColumn.ShowInExpressionEditor = false;
      selectColumn.Visible = true;
      selectColumn.VisibleIndex = 5;
      selectColumn.Width = 70;

      infoMemo.Dock = DockStyle.Bottom;
      infoMemo.Location = new Point(0, 294);
      infoMemo.MenuManager = barManager;
      infoMemo.Name = StringResolver.Decode("", 58039);
      infoMemo.Properties.Appearance.Font = new Font(StringResolver.Decode("", 60375), 6.75f);
      infoMemo.Properties.Appearance.Options.UseFont = true;
      infoMemo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      infoMemo.Properties.ReadOnly = true;
      infoMemo.Properties.UseReadOnlyAppearance = false;
      infoMemo.Size = new Size(504, 99);
      infoMemo.TabIndex = 9;

      splitter.BorderStyle = BorderStyle.FixedSingle;
      splitter.Dock = DockStyle.Bottom;
      splitter.Location = new Point(0, 289);
      splitter.MinExtra = 40;
      splitter.MinSize = 40;
      splitter.Name = "ThinSplitGridInfo";
      splitter.Size = new Size(504, 5);
      splitter.TabIndex = 14;
      splitter.TabStop = false;

      this.AutoScaleDimensions = new SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(splitter);
      this.Controls.Add(photoGrid);
      this.Controls.Add(infoMemo);
      this.Controls.Add(leftDock);
      this.Controls.Add(rightDock);
      this.Controls.Add(bottomDock);
      this.Controls.Add(topDock);
      this.Name = StringResolver.Decode("", 60686);
      this.Size = new Size(504, 424);
      this.Load += new System.EventHandler(RefreshCommandState);
      ((System.ComponentModel.ISupportInitialize)imageList).EndInit();
      ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
      ((System.ComponentModel.ISupportInitialize)infoComboRepository).EndInit();
      ((System.ComponentModel.ISupportInitialize)progressRepository).EndInit();
      ((System.ComponentModel.ISupportInitialize)textRepository).EndInit();
      ((System.ComponentModel.ISupportInitialize)groupCheckRepository).EndInit();
      ((System.ComponentModel.ISupportInitialize)photoGrid).EndInit();
      ((System.ComponentModel.ISupportInitialize)gridView).EndInit();
      ((System.ComponentModel.ISupportInitialize)selectRepository).EndInit();
      ((System.ComponentModel.ISupportInitialize)infoMemo.Properties).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    #region Designer fields
    private System.ComponentModel.IContainer components;

    private DevExpress.Utils.ImageCollection imageList;
    private DevExpress.XtraBars.BarManager barManager;
    private DevExpress.XtraBars.Bar mainBar;
    private DevExpress.XtraBars.BarButtonItem sendItem;
    private DevExpress.XtraBars.BarEditItem infoSelectorItem;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox infoComboRepository;
    private DevExpress.XtraBars.BarButtonItem removeItem;
    private DevExpress.XtraBars.BarButtonItem lockedItem;
    private DevExpress.XtraBars.BarEditItem modeItem;
    private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar progressRepository;
    private DevExpress.XtraBars.Bar secondaryBar;
    private DevExpress.XtraBars.BarButtonItem firstItem;
    private DevExpress.XtraBars.BarButtonItem secondItem;
    private DevExpress.XtraBars.BarButtonItem groupItem;
    private DevExpress.XtraBars.BarDockControl topDock;
    private DevExpress.XtraBars.BarDockControl bottomDock;
    private DevExpress.XtraBars.BarDockControl leftDock;
    private DevExpress.XtraBars.BarDockControl rightDock;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textRepository;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit groupCheckRepository;
    private DevExpress.XtraGrid.GridControl photoGrid;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView;
    private DevExpress.XtraGrid.Columns.GridColumn statusColumn;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit selectRepository;
    private DevExpress.XtraGrid.Columns.GridColumn dateColumn;
    private DevExpress.XtraGrid.Columns.GridColumn sizeColumn;
    private DevExpress.XtraGrid.Columns.GridColumn typeColumn;
    private DevExpress.XtraGrid.Columns.GridColumn selectColumn;
    private DevExpress.XtraGrid.Columns.GridColumn groupColumn;
    private DevExpress.XtraGrid.Columns.GridColumn pathColumn;
    private DevExpress.XtraEditors.MemoEdit infoMemo;
    private DevExpress.XtraEditors.SplitterControl splitter;
    #endregion
  }

}
