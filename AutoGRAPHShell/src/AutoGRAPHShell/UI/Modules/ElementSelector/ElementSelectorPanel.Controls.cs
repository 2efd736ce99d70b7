/*
 * Builds the panel's interface: two top bars, a popup menu and a group menu, an eight-column tree
 * list, a tooltip controller and a 500 ms timer, each wired to handler methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Properties;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
  public partial class ElementSelectorPanel : ModuleControl
  {
    /// <summary>
    /// The paired BeginInit and EndInit calls around all settings, then PerformLayout, let the
    /// components apply their configuration together before a single layout pass.
    /// </summary>
    private void InitializeComponent()
    {
      this.Components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof (ElementSelectorPanel));
      this.barManager = new BarManager(this.Components);
      this.MainBar = new Bar();
      this.StatusItem = new BarStaticItem();
      this.CaptionMenu = new BarSubItem();
      this.ShowAllItem = new BarCheckItem();
      this.ShowSelectedItem = new BarCheckItem();
      this.LookUpItem = new BarEditItem();
      this.LookUpEditor = new RepositoryItemLookUpEdit();
      this.ConfigureItem = new BarButtonItem();
      this.FilterItem = new BarCheckItem();
      this.SourceSubMenu = new BarSubItem();
      this.MoveUpItem = new BarButtonItem();
      this.FindItem = new BarCheckItem();
      this.ShowMonitoringItem = new BarCheckItem();
      this.ReloadItem = new BarButtonItem();
      this.ToolBar = new Bar();
      this.SearchItem = new BarEditItem();
      this.ButtonEditor = new RepositoryItemButtonEdit();
      this.ShowCheckBoxesItem = new BarCheckItem();
      this.ExpandAllItem = new BarButtonItem();
      this.CollapseAllItem = new BarButtonItem();
      this.TopDock = new BarDockControl();
      this.BottomDock = new BarDockControl();
      this.LeftDock = new BarDockControl();
      this.RightDock = new BarDockControl();
      this.AutoRefreshItem = new BarCheckItem();
      this.ExportItem = new BarButtonItem();
      this.DeleteItem = new BarButtonItem();
      this.AddItem2 = new BarButtonItem();
      this.GroupSubMenu = new BarSubItem();
      this.OpenFolderItem = new BarButtonItem();
      this.MoveDownItem = new BarButtonItem();
      this.SelectAllItem = new BarButtonItem();
      this.EditItem = new BarButtonItem();
      this.DeviceOnlyItem = new BarButtonItem();
      this.AddColumnItem = new BarButtonItem();
      this.ApplyItem = new BarButtonItem();
      this.EditColumnItem = new BarButtonItem();
      this.treeList = new TreeList();
      this.CaptionColumn = new TreeListColumn();
      this.numberColumn = new TreeListColumn();
      this.ElementColumn = new TreeListColumn();
      this.serialNoColumn = new TreeListColumn();
      this.ProgressColumn = new TreeListColumn();
      this.DateColumn = new TreeListColumn();
      this.StartColumn = new TreeListColumn();
      this.EndColumn = new TreeListColumn();
      this.SpinEditor = new RepositoryItemSpinEdit();
      this.ProgressEditor = new RepositoryItemProgressBar();
      this.TipController = new ToolTipController(this.Components);
      this.ElementImages = new ImageCollection(this.Components);
      this.ContextMenu = new PopupMenu(this.Components);
      this.RefreshTimer = new Timer(this.Components);
      this.GroupMenu = new PopupMenu(this.Components);
      ((ISupportInitialize) this.bs).BeginInit();
      ((ISupportInitialize) this.barManager).BeginInit();
      ((ISupportInitialize) this.LookUpEditor).BeginInit();
      ((ISupportInitialize) this.ButtonEditor).BeginInit();
      ((ISupportInitialize) this.treeList).BeginInit();
      ((ISupportInitialize) this.SpinEditor).BeginInit();
      ((ISupportInitialize) this.ProgressEditor).BeginInit();
      ((ISupportInitialize) this.ElementImages).BeginInit();
      ((ISupportInitialize) this.ContextMenu).BeginInit();
      ((ISupportInitialize) this.GroupMenu).BeginInit();
      this.SuspendLayout();
      this.barManager.AllowShowToolbarsPopup = false;
      this.barManager.Bars.AddRange(new Bar[2]
      {
        this.MainBar,
        this.ToolBar
      });
      this.barManager.DockControls.Add(this.TopDock);
      this.barManager.DockControls.Add(this.BottomDock);
      this.barManager.DockControls.Add(this.LeftDock);
      this.barManager.DockControls.Add(this.RightDock);
      this.barManager.Form = this;
      this.barManager.Items.AddRange(new BarItem[29]
      {
        this.StatusItem,
        this.CaptionMenu,
        this.ShowAllItem,
        this.ShowSelectedItem,
        this.LookUpItem,
        this.ConfigureItem,
        this.FilterItem,
        this.FindItem,
        this.ShowMonitoringItem,
        this.ReloadItem,
        this.SearchItem,
        this.ShowCheckBoxesItem,
        this.ExpandAllItem,
        this.CollapseAllItem,
        this.AutoRefreshItem,
        this.ExportItem,
        this.DeleteItem,
        this.AddItem2,
        this.GroupSubMenu,
        this.OpenFolderItem,
        this.MoveDownItem,
        this.SelectAllItem,
        this.EditItem,
        this.DeviceOnlyItem,
        this.SourceSubMenu,
        this.MoveUpItem,
        this.AddColumnItem,
        this.ApplyItem,
        this.EditColumnItem
      });
      this.barManager.MaxItemId = 44;
      this.barManager.RepositoryItems.AddRange(new RepositoryItem[1]
      {
        this.ButtonEditor
      });
      this.MainBar.BarName = StringDecoder.DecodeString("", 58901);
      this.MainBar.DockCol = 0;
      this.MainBar.DockRow = 0;
      this.MainBar.DockStyle = BarDockStyle.Top;
      this.MainBar.LinksPersistInfo.AddRange(new LinkPersistInfo[9]
      {
        new LinkPersistInfo(this.StatusItem),
        new LinkPersistInfo(this.CaptionMenu),
        new LinkPersistInfo(BarLinkUserDefines.Width, this.LookUpItem, "", false, true, true, 116),
        new LinkPersistInfo(this.ConfigureItem),
        new LinkPersistInfo(this.FilterItem),
        new LinkPersistInfo(this.SourceSubMenu),
        new LinkPersistInfo(this.FindItem, true),
        new LinkPersistInfo(this.ShowMonitoringItem, true),
        new LinkPersistInfo(this.ReloadItem, true)
      });
      this.MainBar.OptionsBar.AllowQuickCustomization = false;
      this.MainBar.OptionsBar.DisableCustomization = true;
      this.MainBar.OptionsBar.DrawDragBorder = false;
      this.MainBar.OptionsBar.UseWholeRow = true;
      this.MainBar.Text = StringDecoder.DecodeString("", 63421);
      this.StatusItem.Border = BorderStyles.NoBorder;
      this.StatusItem.Caption = StringDecoder.DecodeString("", 58364);
      this.StatusItem.Id = 1;
      this.StatusItem.Name = StringDecoder.DecodeString("", 58477);
      this.CaptionMenu.Id = 2;
      this.CaptionMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[2]
      {
        new LinkPersistInfo(this.ShowAllItem),
        new LinkPersistInfo(this.ShowSelectedItem)
      });
      this.CaptionMenu.Name = StringDecoder.DecodeString("", 62630);
      this.ShowAllItem.Caption = StringDecoder.DecodeString("", 59202);
      this.ShowAllItem.GroupIndex = 1;
      this.ShowAllItem.Id = 13;
      this.ShowAllItem.Name = StringDecoder.DecodeString("", 62174);
      this.ShowAllItem.ItemClick += new ItemClickEventHandler(this.OnCaptionMenuItemClick);
      this.ShowSelectedItem.Caption = StringDecoder.DecodeString("", 60937);
      this.ShowSelectedItem.GroupIndex = 1;
      this.ShowSelectedItem.Id = 14;
      this.ShowSelectedItem.Name = "barButtonFindDevice";
      this.ShowSelectedItem.ItemClick += new ItemClickEventHandler(this.OnCaptionMenuItemClick);
      this.LookUpItem.Alignment = BarItemLinkAlignment.Right;
      this.LookUpItem.Edit = this.LookUpEditor;
      this.LookUpItem.Id = 43;
      this.LookUpItem.Name = "barEditItemComAddress";
      this.LookUpItem.EditValueChanged += new EventHandler(this.OnSchemeChanged);
      this.LookUpEditor.AutoHeight = false;
      this.LookUpEditor.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton(ButtonPredefines.Combo)
      });
      this.LookUpEditor.Columns.AddRange(new LookUpColumnInfo[1]
      {
        new LookUpColumnInfo("Id", "")
      });
      this.LookUpEditor.DisplayMember = "Id";
      this.LookUpEditor.Name = "repositoryItemButtonEdit1";
      this.LookUpEditor.ValueMember = "Id";
      this.ConfigureItem.Alignment = BarItemLinkAlignment.Right;
      this.ConfigureItem.Hint = "Ожидание ответа от прибора";
      this.ConfigureItem.Id = 42;
      this.ConfigureItem.ImageOptions.SvgImage = Resources.SvgResource199;
      this.ConfigureItem.Name = "barButtonResponseTimeOut";
      this.ConfigureItem.ItemClick += new ItemClickEventHandler(this.OnConfigureItemClick);
      this.FilterItem.Alignment = BarItemLinkAlignment.Right;
      this.FilterItem.Hint = StringDecoder.DecodeString("", 62177);
      this.FilterItem.Id = 27;
      this.FilterItem.ImageOptions.SvgImage = Resources.SvgResource047;
      this.FilterItem.Name = StringDecoder.DecodeString("", 60280);
      this.FilterItem.ItemClick += new ItemClickEventHandler(this.OnShowSettingsClick);
      this.SourceSubMenu.Alignment = BarItemLinkAlignment.Right;
      this.SourceSubMenu.Id = 33;
      this.SourceSubMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[1]
      {
        new LinkPersistInfo(this.MoveUpItem, true)
      });
      this.SourceSubMenu.Name = StringDecoder.DecodeString("", 59631);
      this.MoveUpItem.Caption = StringDecoder.DecodeString("", 60404);
      this.MoveUpItem.Id = 34;
      this.MoveUpItem.Name = StringDecoder.DecodeString("", 60511);
      this.MoveUpItem.ItemClick += new ItemClickEventHandler(this.ShowGroupEditor);
      this.FindItem.Alignment = BarItemLinkAlignment.Right;
      this.FindItem.Hint = StringDecoder.DecodeString("", 60183);
      this.FindItem.Id = 7;
      this.FindItem.ImageOptions.SvgImage = Resources.SvgResource035;
      this.FindItem.Name = StringDecoder.DecodeString("", 63070);
      this.FindItem.ItemClick += new ItemClickEventHandler(this.OnSearchBarItemClick);
      this.ShowMonitoringItem.Alignment = BarItemLinkAlignment.Right;
      this.ShowMonitoringItem.Hint = StringDecoder.DecodeString("", 61164);
      this.ShowMonitoringItem.Id = 23;
      this.ShowMonitoringItem.ImageOptions.SvgImage = Resources.SvgResource027;
      this.ShowMonitoringItem.Name = StringDecoder.DecodeString("", 60534);
      this.ShowMonitoringItem.CheckedChanged += new ItemClickEventHandler(this.OnColumnsEditItemClick);
      this.ReloadItem.Alignment = BarItemLinkAlignment.Right;
      this.ReloadItem.Hint = StringDecoder.DecodeString("", 58593);
      this.ReloadItem.Id = 10;
      this.ReloadItem.ImageOptions.SvgImage = Resources.SvgResource013;
      this.ReloadItem.Name = "repositoryItemProgressBar1";
      this.ReloadItem.ItemClick += new ItemClickEventHandler(this.RestoreFocusedNode);
      this.ToolBar.BarName = StringDecoder.DecodeString("", 60183);
      this.ToolBar.DockCol = 0;
      this.ToolBar.DockRow = 1;
      this.ToolBar.DockStyle = BarDockStyle.Top;
      this.ToolBar.LinksPersistInfo.AddRange(new LinkPersistInfo[4]
      {
        new LinkPersistInfo(this.SearchItem),
        new LinkPersistInfo(this.ShowCheckBoxesItem),
        new LinkPersistInfo(this.ExpandAllItem, true),
        new LinkPersistInfo(this.CollapseAllItem)
      });
      this.ToolBar.OptionsBar.AllowQuickCustomization = false;
      this.ToolBar.OptionsBar.DisableCustomization = true;
      this.ToolBar.OptionsBar.DrawDragBorder = false;
      this.ToolBar.OptionsBar.UseWholeRow = true;
      this.ToolBar.Text = StringDecoder.DecodeString("", 60183);
      this.ToolBar.Visible = false;
      this.SearchItem.AutoFillWidth = true;
      this.SearchItem.Caption = StringDecoder.DecodeString("", 58575);
      this.SearchItem.Edit = this.ButtonEditor;
      this.SearchItem.EditWidth = 100;
      this.SearchItem.Id = 15;
      this.SearchItem.Name = StringDecoder.DecodeString("", 62288);
      this.SearchItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
      this.SearchItem.EditValueChanged += new EventHandler(this.OnFindNextEvent);
      this.ButtonEditor.AutoHeight = false;
      this.ButtonEditor.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton(ButtonPredefines.Undo)
      });
      this.ButtonEditor.EditValueChangedDelay = 500;
      this.ButtonEditor.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
      this.ButtonEditor.Name = StringDecoder.DecodeString("", 58562);
      this.ButtonEditor.ButtonClick += new ButtonPressedEventHandler(this.OnSearchClearButtonPressed);
      this.ButtonEditor.EditValueChanged += new EventHandler(this.OnSearchEditPostEditor);
      this.ShowCheckBoxesItem.BindableChecked = true;
      this.ShowCheckBoxesItem.Checked = true;
      this.ShowCheckBoxesItem.Hint = StringDecoder.DecodeString("", 61146);
      this.ShowCheckBoxesItem.Id = 20;
      this.ShowCheckBoxesItem.ImageOptions.SvgImage = Resources.SvgResource034;
      this.ShowCheckBoxesItem.Name = StringDecoder.DecodeString("", 59179);
      this.ShowCheckBoxesItem.CheckedChanged += new ItemClickEventHandler(this.OnFindNextItemClick);
      this.ExpandAllItem.Alignment = BarItemLinkAlignment.Right;
      this.ExpandAllItem.Enabled = false;
      this.ExpandAllItem.Hint = StringDecoder.DecodeString("", 59882);
      this.ExpandAllItem.Id = 17;
      this.ExpandAllItem.ImageOptions.SvgImage = Resources.SvgResource054;
      this.ExpandAllItem.Name = StringDecoder.DecodeString("", 60843);
      this.ExpandAllItem.ItemClick += new ItemClickEventHandler(this.OnExpandCollapseItemClick);
      this.CollapseAllItem.Alignment = BarItemLinkAlignment.Right;
      this.CollapseAllItem.Enabled = false;
      this.CollapseAllItem.Hint = StringDecoder.DecodeString("", 63482);
      this.CollapseAllItem.Id = 18;
      this.CollapseAllItem.ImageOptions.SvgImage = Resources.SvgResource085;
      this.CollapseAllItem.Name = StringDecoder.DecodeString("", 60964);
      this.CollapseAllItem.ItemClick += new ItemClickEventHandler(this.OnExpandCollapseItemClick);
      this.TopDock.CausesValidation = false;
      this.TopDock.Dock = DockStyle.Top;
      this.TopDock.Location = new Point(0, 0);
      this.TopDock.Manager = this.barManager;
      this.TopDock.Size = new Size(600, 62);
      this.BottomDock.CausesValidation = false;
      this.BottomDock.Dock = DockStyle.Bottom;
      this.BottomDock.Location = new Point(0, 300);
      this.BottomDock.Manager = this.barManager;
      this.BottomDock.Size = new Size(600, 0);
      this.LeftDock.CausesValidation = false;
      this.LeftDock.Dock = DockStyle.Left;
      this.LeftDock.Location = new Point(0, 62);
      this.LeftDock.Manager = this.barManager;
      this.LeftDock.Size = new Size(0, 238);
      this.RightDock.CausesValidation = false;
      this.RightDock.Dock = DockStyle.Right;
      this.RightDock.Location = new Point(600, 62);
      this.RightDock.Manager = this.barManager;
      this.RightDock.Size = new Size(0, 238);
      this.AutoRefreshItem.BindableChecked = true;
      this.AutoRefreshItem.Caption = "По умолчанию";
      this.AutoRefreshItem.Checked = true;
      this.AutoRefreshItem.Id = 21;
      this.AutoRefreshItem.Name = "barCheckItemOptionsDialog";
      this.AutoRefreshItem.ItemClick += new ItemClickEventHandler(this.OnShowFooterItemClick);
      this.ExportItem.Caption = "Строка команд для схемы";
      this.ExportItem.Id = 24;
      this.ExportItem.Name = "barButtonCmdLine";
      this.ExportItem.ItemClick += new ItemClickEventHandler(this.EditSelectedColumn);
      this.DeleteItem.Caption = "Консоль для аппаратной отладки";
      this.DeleteItem.Id = 25;
      this.DeleteItem.Name = "barButtonConsole";
      this.DeleteItem.ItemClick += new ItemClickEventHandler(this.OnDeleteItemClick);
      this.AddItem2.Caption = "Создать AutoGRAPH";
      this.AddItem2.Id = 26;
      this.AddItem2.Name = "barButtonNewAutoGraph";
      this.AddItem2.ItemClick += new ItemClickEventHandler(this.OnAddItemClick);
      this.GroupSubMenu.Caption = "Свойства AutoGraph";
      this.GroupSubMenu.Id = 31;
      this.GroupSubMenu.Name = "barButtonAutoGraphSettings";
      this.OpenFolderItem.Caption = StringDecoder.DecodeString("", 63639);
      this.OpenFolderItem.Id = 37;
      this.OpenFolderItem.Name = StringDecoder.DecodeString("", 59749);
      this.OpenFolderItem.ItemClick += new ItemClickEventHandler(this.OpenElementFolder);
      this.MoveDownItem.Caption = StringDecoder.DecodeString("", 62698);
      this.MoveDownItem.Id = 35;
      this.MoveDownItem.Name = StringDecoder.DecodeString("", 59365);
      this.MoveDownItem.ItemClick += new ItemClickEventHandler(this.MergeSourceFiles);
      this.SelectAllItem.Caption = StringDecoder.DecodeString("", 61915);
      this.SelectAllItem.Id = 36;
      this.SelectAllItem.Name = StringDecoder.DecodeString("", 58983);
      this.SelectAllItem.ItemClick += new ItemClickEventHandler(this.DeleteSourceFile);
      this.EditItem.Caption = StringDecoder.DecodeString("", 60239);
      this.EditItem.Id = 30;
      this.EditItem.Name = StringDecoder.DecodeString("", 61977);
      this.EditItem.ItemClick += new ItemClickEventHandler(this.OnSetupItemClick);
      this.DeviceOnlyItem.Caption = StringDecoder.DecodeString("", 58021);
      this.DeviceOnlyItem.Id = 32;
      this.DeviceOnlyItem.Name = StringDecoder.DecodeString("", 58203);
      this.DeviceOnlyItem.ItemClick += new ItemClickEventHandler(this.ShowNodePropertyEditor);
      this.AddColumnItem.Caption = StringDecoder.DecodeString("", 62067);
      this.AddColumnItem.Id = 38;
      this.AddColumnItem.Name = StringDecoder.DecodeString("", 60899);
      this.AddColumnItem.ItemClick += new ItemClickEventHandler(this.CopySerialNumber);
      this.ApplyItem.Caption = StringDecoder.DecodeString("", 61112);
      this.ApplyItem.Id = 39;
      this.ApplyItem.Name = StringDecoder.DecodeString("", 58994);
      this.ApplyItem.ItemClick += new ItemClickEventHandler(this.CopyOnlineParameter);
      this.EditColumnItem.Caption = StringDecoder.DecodeString("", 60439);
      this.EditColumnItem.Id = 40;
      this.EditColumnItem.Name = StringDecoder.DecodeString("", 58003);
      this.EditColumnItem.ItemClick += new ItemClickEventHandler(this.CopyCoordinates);
      this.treeList.BorderStyle = BorderStyles.NoBorder;
      this.treeList.Columns.AddRange(new TreeListColumn[8]
      {
        this.CaptionColumn,
        this.numberColumn,
        this.ElementColumn,
        this.serialNoColumn,
        this.ProgressColumn,
        this.DateColumn,
        this.StartColumn,
        this.EndColumn
      });
      this.treeList.Cursor = Cursors.Default;
      this.treeList.DataSource = null;
      this.treeList.Dock = DockStyle.Fill;
      this.treeList.Location = new Point(0, 62);
      this.treeList.Name = StringDecoder.DecodeString("", 63579);
      this.treeList.OptionsBehavior.Editable = false;
      this.treeList.OptionsCustomization.AllowQuickHideColumns = false;
      this.treeList.OptionsFind.AllowFindPanel = false;
      this.treeList.OptionsMenu.EnableColumnMenu = false;
      this.treeList.OptionsMenu.EnableFooterMenu = false;
      this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.treeList.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
      this.treeList.OptionsView.ShowHorzLines = false;
      this.treeList.OptionsView.ShowIndicator = false;
      this.treeList.OptionsView.ShowSummaryFooter = true;
      this.treeList.OptionsView.ShowVertLines = false;
      this.treeList.RepositoryItems.AddRange(new RepositoryItem[2]
      {
        this.SpinEditor,
        this.ProgressEditor
      });
      this.treeList.Size = new Size(600, 238);
      this.treeList.TabIndex = 0;
      this.treeList.ToolTipController = this.TipController;
      this.treeList.CompareNodeValues += new CompareNodeValuesEventHandler(this.CompareNodeValues);
      this.treeList.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(this.OnGetCellEditor);
      this.treeList.CustomUnboundColumnData += new CustomColumnDataEventHandler(this.OnCustomUnboundColumnData);
      this.treeList.BeforeExpand += new BeforeExpandEventHandler(this.HandleBeforeExpand);
      this.treeList.BeforeCollapse += new BeforeCollapseEventHandler(this.HandleBeforeCollapse);
      this.treeList.AfterCollapse += new NodeEventHandler(this.HandleAfterCollapse);
      this.treeList.AfterCheckNode += new NodeEventHandler(this.OnNodeChecked);
      this.treeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.panelControl1_MainSelectedNodeChanged);
      this.treeList.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.OnCustomDrawNodeCell);
      this.treeList.CustomDrawFooterCell += new CustomDrawFooterCellEventHandler(this.OnCustomDrawFooterCell);
      this.treeList.CustomDrawNodeImages += new CustomDrawNodeImagesEventHandler(this.OnCustomDrawNodeImages);
      this.treeList.CustomDrawNodeCheckBox += new CustomDrawNodeCheckBoxEventHandler(this.OnCustomDrawNodeCheckBox);
      this.treeList.NodesReloaded += new EventHandler(this.OnPanelLoad);
      this.treeList.KeyDown += new KeyEventHandler(this.HandleFindKeyDown);
      this.treeList.MouseDoubleClick += new MouseEventHandler(this.HandleSetupClick);
      this.treeList.MouseDown += new MouseEventHandler(this.HandleTreeMouseDown);
      this.treeList.MouseMove += new MouseEventHandler(this.HandleTreeMouseMove);
      this.treeList.MouseUp += new MouseEventHandler(this.HandleTreeMouseUp);
      this.CaptionColumn.AppearanceCell.Options.UseTextOptions = true;
      this.CaptionColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
      this.CaptionColumn.AppearanceHeader.Options.UseTextOptions = true;
      this.CaptionColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
      this.CaptionColumn.FieldName = StringDecoder.DecodeString("", 61170);
      this.CaptionColumn.Fixed = FixedStyle.Left;
      this.CaptionColumn.MinWidth = 33;
      this.CaptionColumn.Name = StringDecoder.DecodeString("", 60862);
      this.CaptionColumn.OptionsColumn.AllowMove = false;
      this.CaptionColumn.SortMode = ColumnSortMode.Custom;
      this.CaptionColumn.SortOrder = SortOrder.Ascending;
      this.CaptionColumn.SummaryFooter = SummaryItemType.Custom;
      this.CaptionColumn.Tag = "Number";
      this.CaptionColumn.Visible = true;
      this.CaptionColumn.VisibleIndex = 0;
      this.CaptionColumn.Width = 48;
      this.numberColumn.AppearanceCell.Options.UseTextOptions = true;
      this.numberColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
      this.numberColumn.AppearanceHeader.Options.UseTextOptions = true;
      this.numberColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
      this.numberColumn.Caption = "№";
      this.numberColumn.FieldName = "№";
      this.numberColumn.Fixed = FixedStyle.Left;
      this.numberColumn.Name = "treeListColumnImageNumber";
      this.numberColumn.OptionsColumn.AllowMove = false;
      this.numberColumn.SortMode = ColumnSortMode.Custom;
      this.numberColumn.Tag = "Number";
      this.numberColumn.Visible = true;
      this.numberColumn.VisibleIndex = 1;
      this.numberColumn.Width = 44;
      this.ElementColumn.AppearanceCell.Options.UseTextOptions = true;
      this.ElementColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
      this.ElementColumn.AppearanceHeader.Options.UseTextOptions = true;
      this.ElementColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
      this.ElementColumn.Caption = StringDecoder.DecodeString("", 59674);
      this.ElementColumn.FieldName = StringDecoder.DecodeString("", 59674);
      this.ElementColumn.Fixed = FixedStyle.Left;
      this.ElementColumn.Name = StringDecoder.DecodeString("", 61073);
      this.ElementColumn.OptionsColumn.AllowMove = false;
      this.ElementColumn.SortMode = ColumnSortMode.Custom;
      this.ElementColumn.Tag = "Number";
      this.ElementColumn.Visible = true;
      this.ElementColumn.VisibleIndex = 5;
      this.ElementColumn.Width = 50;
      this.serialNoColumn.AppearanceCell.Options.UseTextOptions = true;
      this.serialNoColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
      this.serialNoColumn.AppearanceHeader.Options.UseTextOptions = true;
      this.serialNoColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
      this.serialNoColumn.Caption = "Название" + "\r\n" + "канала";
      this.serialNoColumn.FieldName = "treeListColumnCannelName";
      this.serialNoColumn.Fixed = FixedStyle.Left;
      this.serialNoColumn.Name = "treeListColumnCannelName";
      this.serialNoColumn.OptionsColumn.AllowMove = false;
      this.serialNoColumn.OptionsColumn.AllowSize = false;
      this.serialNoColumn.OptionsColumn.FixedWidth = true;
      this.serialNoColumn.SortMode = ColumnSortMode.Custom;
      this.serialNoColumn.Tag = "Number";
      this.serialNoColumn.ToolTip = "Системное название канала";
      this.serialNoColumn.Visible = true;
      this.serialNoColumn.VisibleIndex = 2;
      this.serialNoColumn.Width = 66;
      this.ProgressColumn.AppearanceCell.Options.UseTextOptions = true;
      this.ProgressColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
      this.ProgressColumn.AppearanceHeader.Options.UseTextOptions = true;
      this.ProgressColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
      this.ProgressColumn.Caption = "№ канала" + "\r\n" + "оборудования";
      this.ProgressColumn.FieldName = "treeListColumnChannelEquipmentNumber";
      this.ProgressColumn.Fixed = FixedStyle.Left;
      this.ProgressColumn.Name = "treeListColumnChannelEquipmentNumber";
      this.ProgressColumn.OptionsColumn.AllowMove = false;
      this.ProgressColumn.OptionsColumn.AllowSize = false;
      this.ProgressColumn.OptionsColumn.FixedWidth = true;
      this.ProgressColumn.SortMode = ColumnSortMode.Custom;
      this.ProgressColumn.Tag = "Number";
      this.ProgressColumn.ToolTip = "Номер канала оборудования";
      this.ProgressColumn.Visible = true;
      this.ProgressColumn.VisibleIndex = 3;
      this.ProgressColumn.Width = 46;
      this.DateColumn.AppearanceCell.Options.UseTextOptions = true;
      this.DateColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
      this.DateColumn.AppearanceHeader.Options.UseTextOptions = true;
      this.DateColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
      this.DateColumn.Caption = "В работе";
      this.DateColumn.FieldName = StringDecoder.DecodeString("", 59278);
      this.DateColumn.Fixed = FixedStyle.Left;
      this.DateColumn.Name = "treeListColumnNotUsed";
      this.DateColumn.OptionsColumn.AllowMove = false;
      this.DateColumn.OptionsColumn.AllowSize = false;
      this.DateColumn.OptionsColumn.FixedWidth = true;
      this.DateColumn.SortMode = ColumnSortMode.Custom;
      this.DateColumn.Tag = "Number";
      this.DateColumn.ToolTip = "Не учитывать значения данного элемента в расчёте.";
      this.DateColumn.Visible = true;
      this.DateColumn.VisibleIndex = 4;
      this.DateColumn.Width = 46;
      this.StartColumn.AppearanceCell.Options.UseTextOptions = true;
      this.StartColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
      this.StartColumn.AppearanceHeader.Options.UseTextOptions = true;
      this.StartColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
      this.StartColumn.Caption = StringDecoder.DecodeString("", 63384);
      this.StartColumn.FieldName = StringDecoder.DecodeString("", 63353);
      this.StartColumn.Fixed = FixedStyle.Left;
      this.StartColumn.Name = StringDecoder.DecodeString("", 58984);
      this.StartColumn.OptionsColumn.AllowMove = false;
      this.StartColumn.SortMode = ColumnSortMode.Custom;
      this.StartColumn.Tag = "Number";
      this.StartColumn.ToolTip = StringDecoder.DecodeString("", 63419);
      this.StartColumn.Visible = true;
      this.StartColumn.VisibleIndex = 6;
      this.StartColumn.Width = 100;
      this.EndColumn.AppearanceCell.Options.UseTextOptions = true;
      this.EndColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
      this.EndColumn.AppearanceHeader.Options.UseTextOptions = true;
      this.EndColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
      this.EndColumn.Caption = StringDecoder.DecodeString("", 60800);
      this.EndColumn.FieldName = StringDecoder.DecodeString("", 60238);
      this.EndColumn.Fixed = FixedStyle.Left;
      this.EndColumn.Name = StringDecoder.DecodeString("", 58046);
      this.EndColumn.OptionsColumn.AllowMove = false;
      this.EndColumn.SortMode = ColumnSortMode.Custom;
      this.EndColumn.Tag = "Number";
      this.EndColumn.ToolTip = StringDecoder.DecodeString("", 59121);
      this.EndColumn.Visible = true;
      this.EndColumn.VisibleIndex = 7;
      this.EndColumn.Width = 100;
      this.SpinEditor.AllowNullInput = DefaultBoolean.True;
      this.SpinEditor.AutoHeight = false;
      this.SpinEditor.IsFloatValue = false;
      this.SpinEditor.Mask.EditMask = "N00";
      this.SpinEditor.Mask.UseMaskAsDisplayFormat = true;
      this.SpinEditor.Name = "repositoryItemSpinEdit1";
      this.SpinEditor.NullText = "null";
      this.ProgressEditor.BorderStyle = BorderStyles.Simple;
      this.ProgressEditor.Name = "repositoryItemProgressBar1";
      this.ProgressEditor.PercentView = false;
      this.ProgressEditor.ShowTitle = true;
      this.TipController.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(this.OnGetActiveObjectInfo);
      this.ElementImages.ImageStream = (ImageCollectionStreamer) resources.GetObject("imageCollection1.ImageStream");
      this.ContextMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[11]
      {
        new LinkPersistInfo(this.AddItem2, true),
        new LinkPersistInfo(this.GroupSubMenu),
        new LinkPersistInfo(this.OpenFolderItem, true),
        new LinkPersistInfo(this.MoveDownItem),
        new LinkPersistInfo(this.SelectAllItem),
        new LinkPersistInfo(this.EditItem, true),
        new LinkPersistInfo(this.DeviceOnlyItem),
        new LinkPersistInfo(this.AddColumnItem, true),
        new LinkPersistInfo(this.ApplyItem),
        new LinkPersistInfo(this.EditColumnItem),
        new LinkPersistInfo(this.AutoRefreshItem, true)
      });
      this.ContextMenu.Manager = this.barManager;
      this.ContextMenu.Name = "popupMenu1";
      this.ContextMenu.CloseUp += new EventHandler(this.OnClearContextItems);
      this.ContextMenu.BeforePopup += new CancelEventHandler(this.UpdateMenuState);
      this.RefreshTimer.Interval = 500;
      this.RefreshTimer.Tick += new EventHandler(this.OnRefreshTick);
      this.GroupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[2]
      {
        new LinkPersistInfo(this.ExportItem),
        new LinkPersistInfo(this.DeleteItem)
      });
      this.GroupMenu.Manager = this.barManager;
      this.GroupMenu.Name = "popupMenu2";
      this.AutoScaleDimensions = new SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.treeList);
      this.Controls.Add(this.LeftDock);
      this.Controls.Add(this.RightDock);
      this.Controls.Add(this.BottomDock);
      this.Controls.Add(this.TopDock);
      this.Name = "ElementSelectorPanel";
      this.Size = new Size(600, 300);
      this.SetControlSettings += new ControlSettingsEventHandler(this.panelControl1_SettingsChanged);
      this.GetControlSettings += new ControlSettingsEventHandler(this.panelControl1_SelfSettingsNeeded);
      this.Load += new EventHandler(this.ApplyCaptionsOnLoad);
      ((ISupportInitialize) this.bs).EndInit();
      ((ISupportInitialize) this.barManager).EndInit();
      ((ISupportInitialize) this.LookUpEditor).EndInit();
      ((ISupportInitialize) this.ButtonEditor).EndInit();
      ((ISupportInitialize) this.treeList).EndInit();
      ((ISupportInitialize) this.SpinEditor).EndInit();
      ((ISupportInitialize) this.ProgressEditor).EndInit();
      ((ISupportInitialize) this.ElementImages).EndInit();
      ((ISupportInitialize) this.ContextMenu).EndInit();
      ((ISupportInitialize) this.GroupMenu).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
