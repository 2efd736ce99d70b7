/*
 * Builds the panel's toolbar, popup menus, banded grids, tabs and splitters, and wires their
 * events to handlers.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces.UI;
#endregion

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : ModuleControl
    {
        /// <summary>
        /// BeginInit and SuspendLayout defer each control's setup until the matching EndInit and
        /// ResumeLayout.
        /// </summary>
        private void InitializeComponent()
        {
            Components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DataViewerPanel));
            BottomDock = new DevExpress.XtraBars.BarDockControl();
            LeftDock = new DevExpress.XtraBars.BarDockControl();
            RightDock = new DevExpress.XtraBars.BarDockControl();
            MenuManager = new DevExpress.XtraBars.BarManager(Components);
            ToolBar = new DevExpress.XtraBars.Bar();
            SourceEditItem = new DevExpress.XtraBars.BarEditItem();
            SourceLookUp = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            SourceTypeEditItem = new DevExpress.XtraBars.BarEditItem();
            SourceTypeLookUp = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            EntriesMaxItem = new DevExpress.XtraBars.BarEditItem();
            EntryTypeLookUp = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            ViewSelectItem = new DevExpress.XtraBars.BarEditItem();
            ProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            ShowStatisticsItem = new DevExpress.XtraBars.BarCheckItem();
            ColumnsMenu = new DevExpress.XtraBars.BarSubItem();
            IndexesItem = new DevExpress.XtraBars.BarCheckItem();
            EntryDescItem = new DevExpress.XtraBars.BarCheckItem();
            SyncWithPlayerItem = new DevExpress.XtraBars.BarCheckItem();
            ExportEntriesItem = new DevExpress.XtraBars.BarButtonItem();
            CopyItem = new DevExpress.XtraBars.BarButtonItem();
            RefreshItem = new DevExpress.XtraBars.BarButtonItem();
            FocusedRowItem = new DevExpress.XtraBars.BarCheckItem();
            ResetItem = new DevExpress.XtraBars.BarButtonItem();
            ApplyItem = new DevExpress.XtraBars.BarButtonItem();
            CancelItem = new DevExpress.XtraBars.BarButtonItem();
            CopyButton = new DevExpress.XtraBars.BarButtonItem();
            ExportMenu = new DevExpress.XtraBars.BarSubItem();
            PrintItem = new DevExpress.XtraBars.BarButtonItem();
            ColumnsButton = new DevExpress.XtraBars.BarButtonItem();
            SaveItem = new DevExpress.XtraBars.BarButtonItem();
            ExpandButton = new DevExpress.XtraBars.BarButtonItem();
            FilterButton = new DevExpress.XtraBars.BarButtonItem();
            DeleteItem = new DevExpress.XtraBars.BarButtonItem();
            CollapseButton = new DevExpress.XtraBars.BarButtonItem();
            MoveDownItem = new DevExpress.XtraBars.BarButtonItem();
            DeleteButton = new DevExpress.XtraBars.BarButtonItem();
            RefreshButton = new DevExpress.XtraBars.BarButtonItem();
            DeviceRecordsButton = new DevExpress.XtraBars.BarButtonItem();
            TopDock = new DevExpress.XtraBars.BarDockControl();
            ShowFileItem = new DevExpress.XtraBars.BarCheckItem();
            StatisticViewItem = new DevExpress.XtraBars.BarCheckItem();
            ShowAllItem = new DevExpress.XtraBars.BarButtonItem();
            HideAllItem = new DevExpress.XtraBars.BarButtonItem();
            GridLinesItem = new DevExpress.XtraBars.BarCheckItem();
            AutoFitItem = new DevExpress.XtraBars.BarCheckItem();
            WrapTextItem = new DevExpress.XtraBars.BarCheckItem();
            EntriesGrid2 = new DevExpress.XtraGrid.GridControl();
            bandedView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            MainBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            TripColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            FileBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            FileColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            FileBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            PositionColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            EntryDescBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            EntryDescColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            Images = new DevExpress.Utils.ImageCollection(Components);
            ToolTips = new DevExpress.Utils.ToolTipController(Components);
            EntriesGrid = new DevExpress.XtraGrid.GridControl();
            StatisticsBandedView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            StatisticsGrid = new DevExpress.XtraGrid.GridControl();
            StatisticsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            FirstGroupColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            SecondGroupColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            TotalColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            IndexColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            SelectionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            UnitColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ListSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            BandSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            StatisticTabs = new DevExpress.XtraTab.XtraTabControl();
            ParametersTabPage = new DevExpress.XtraTab.XtraTabPage();
            StatisticTabPage = new DevExpress.XtraTab.XtraTabPage();
            FilesGrid = new DevExpress.XtraGrid.GridControl();
            AdvancedView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            TimeBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            TimeColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            ValueBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            DateColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            NoteColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            NotesBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            AddressColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            DetailBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            StatusColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            ModeColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            SummaryBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            CountColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            ErrorColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            EntriesTabPage = new DevExpress.XtraTab.XtraTabPage();
            ContextMenu = new DevExpress.XtraBars.PopupMenu(Components);
            EntriesMenu = new DevExpress.XtraBars.PopupMenu(Components);
            StatisticsMenu = new DevExpress.XtraBars.PopupMenu(Components);
            LoadingPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            RowMenu = new DevExpress.XtraBars.PopupMenu(Components);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MenuManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceLookUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceTypeLookUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EntryTypeLookUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EntriesGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Images)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EntriesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatisticsBandedView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatisticsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatisticsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListSplitContainer)).BeginInit();
            this.ListSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BandSplitContainer)).BeginInit();
            this.BandSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StatisticTabs)).BeginInit();
            this.StatisticTabs.SuspendLayout();
            this.ParametersTabPage.SuspendLayout();
            this.StatisticTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FilesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AdvancedView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EntriesMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatisticsMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RowMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // barAndDockingController
            // 
            this.MenuManager.AllowShowToolbarsPopup = false;
            this.MenuManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.ToolBar});
            this.MenuManager.DockControls.Add(this.TopDock);
            this.MenuManager.DockControls.Add(this.BottomDock);
            this.MenuManager.DockControls.Add(this.LeftDock);
            this.MenuManager.DockControls.Add(this.RightDock);
            this.MenuManager.Form = this;
            this.MenuManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.SourceEditItem,
            this.SourceTypeEditItem,
            this.ViewSelectItem,
            this.EntriesMaxItem,
            this.ShowStatisticsItem,
            this.ColumnsMenu,
            this.IndexesItem,
            this.EntryDescItem,
            this.SyncWithPlayerItem,
            this.ShowFileItem,
            this.StatisticViewItem,
            this.CopyItem,
            this.RefreshItem,
            this.FocusedRowItem,
            this.ExportEntriesItem,
            this.ShowAllItem,
            this.HideAllItem,
            this.ResetItem,
            this.ApplyItem,
            this.CopyButton,
            this.RefreshButton,
            this.ExportMenu,
            this.PrintItem,
            this.ColumnsButton,
            this.SaveItem,
            this.ExpandButton,
            this.FilterButton,
            this.DeleteItem,
            this.CollapseButton,
            this.MoveDownItem,
            this.DeleteButton,
            this.CancelItem,
            this.GridLinesItem,
            this.AutoFitItem,
            this.WrapTextItem,
            this.DeviceRecordsButton});
            this.MenuManager.MaxItemId = 61;
            this.MenuManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.SourceLookUp,
            this.SourceTypeLookUp,
            this.ProgressBar,
            this.EntryTypeLookUp});
            // 
            // workingBar
            // 
            this.ToolBar.BarName = "Рабочая";
            this.ToolBar.DockCol = 0;
            this.ToolBar.DockRow = 0;
            this.ToolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.ToolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.SourceEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.SourceTypeEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.EntriesMaxItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ViewSelectItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowStatisticsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ColumnsMenu)});
            this.ToolBar.OptionsBar.AllowQuickCustomization = false;
            this.ToolBar.OptionsBar.DisableCustomization = true;
            this.ToolBar.OptionsBar.DrawDragBorder = false;
            this.ToolBar.OptionsBar.UseWholeRow = true;
            this.ToolBar.Text = "Рабочая";
            // 
            // barEditItem
            // 
            this.SourceEditItem.Caption = "Категория";
            this.SourceEditItem.Edit = this.SourceLookUp;
            this.SourceEditItem.EditWidth = 250;
            this.SourceEditItem.Id = 15;
            this.SourceEditItem.Name = "barEditItem1";
            this.SourceEditItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.SourceEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.SourceEditItem.EditValueChanged += new System.EventHandler(this.UpdateItemVisibility);
            // 
            // repositoryItemLookUpEdit1
            // 
            this.SourceLookUp.AutoHeight = false;
            this.SourceLookUp.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SourceLookUp.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Название")});
            this.SourceLookUp.DisplayMember = "Name";
            this.SourceLookUp.Name = "repositoryItemLookUpEdit1";
            this.SourceLookUp.NullText = "";
            this.SourceLookUp.ValueMember = "Id";
            // 
            // barEditItem2
            // 
            this.SourceTypeEditItem.Caption = "Шаблон данных";
            this.SourceTypeEditItem.Edit = this.SourceTypeLookUp;
            this.SourceTypeEditItem.EditWidth = 64;
            this.SourceTypeEditItem.Id = 18;
            this.SourceTypeEditItem.Name = "barEditItem2";
            this.SourceTypeEditItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.SourceTypeEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.SourceTypeEditItem.EditValueChanged += new System.EventHandler(this.UpdateItemVisibility);
            // 
            // repositoryItemLookUpEdit3
            // 
            this.SourceTypeLookUp.AutoHeight = false;
            this.SourceTypeLookUp.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SourceTypeLookUp.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Название")});
            this.SourceTypeLookUp.DisplayMember = "Name";
            this.SourceTypeLookUp.Name = "repositoryItemLookUpEdit3";
            this.SourceTypeLookUp.NullText = "";
            this.SourceTypeLookUp.ValueMember = "Id";
            // 
            // barEditItem4
            // 
            this.EntriesMaxItem.Caption = "Представление";
            this.EntriesMaxItem.Edit = this.EntryTypeLookUp;
            this.EntriesMaxItem.EditWidth = 80;
            this.EntriesMaxItem.Id = 34;
            this.EntriesMaxItem.Name = "barEditItem4";
            this.EntriesMaxItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.EntriesMaxItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.EntriesMaxItem.EditValueChanged += new System.EventHandler(this.UpdateItemVisibility);
            // 
            // repositoryItemLookUpEdit2
            // 
            this.EntryTypeLookUp.AutoHeight = false;
            this.EntryTypeLookUp.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.EntryTypeLookUp.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Название")});
            this.EntryTypeLookUp.DisplayMember = "Name";
            this.EntryTypeLookUp.Name = "repositoryItemLookUpEdit2";
            this.EntryTypeLookUp.NullText = "";
            this.EntryTypeLookUp.ValueMember = "Id";
            // 
            // barEditItem1
            // 
            this.ViewSelectItem.Caption = "Прогресс";
            this.ViewSelectItem.Edit = this.ProgressBar;
            this.ViewSelectItem.EditWidth = 100;
            this.ViewSelectItem.Id = 32;
            this.ViewSelectItem.Name = "barEditItem1";
            this.ViewSelectItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.ViewSelectItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repositoryItemProgressBar1
            // 
            this.ProgressBar.Name = "repositoryItemProgressBar1";
            // 
            // виджетыToolStripMenuItem
            // 
            this.ShowStatisticsItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ShowStatisticsItem.BindableChecked = true;
            this.ShowStatisticsItem.Checked = true;
            this.ShowStatisticsItem.Hint = "Фоновый полезный отчет";
            this.ShowStatisticsItem.Id = 7;
            this.ShowStatisticsItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource193;
            this.ShowStatisticsItem.Name = "веджетыToolStripMenuItem";
            this.ShowStatisticsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleStatisticsPanel);
            // 
            // subSettings
            // 
            this.ColumnsMenu.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ColumnsMenu.Id = 24;
            this.ColumnsMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.IndexesItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.EntryDescItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.SyncWithPlayerItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ExportEntriesItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.CopyItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.RefreshItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.FocusedRowItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ResetItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ApplyItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.CancelItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.CopyButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ExportMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.RefreshButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.DeviceRecordsButton)});
            this.ColumnsMenu.Name = "subSettings";
            this.ColumnsMenu.GetItemData += new System.EventHandler(this.UpdateButtonStates);
            // 
            // barButtonItem2
            // 
            this.IndexesItem.Caption = "Оценки";
            this.IndexesItem.Id = 31;
            this.IndexesItem.Name = "barButtonItem2";
            this.IndexesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleBandVisibility);
            // 
            // barCheckItem3
            // 
            this.EntryDescItem.Caption = "Сохранять rsg20s";
            this.EntryDescItem.Id = 56;
            this.EntryDescItem.Name = "barCheckItem3";
            this.EntryDescItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleEntryDescBand);
            // 
            // barCheckItem2
            // 
            this.SyncWithPlayerItem.Caption = "Разблокировать удаление";
            this.SyncWithPlayerItem.Id = 38;
            this.SyncWithPlayerItem.Name = "barCheckItem2";
            // 
            // barButtonItem7
            // 
            this.ExportEntriesItem.Caption = "Вырезать";
            this.ExportEntriesItem.Id = 35;
            this.ExportEntriesItem.Name = "barButtonItem7";
            this.ExportEntriesItem.ShortcutKeyDisplayString = "Ctrl+X";
            this.ExportEntriesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenEntryFromMenu);
            // 
            // barCheckItem5
            // 
            this.CopyItem.Caption = "Групповой вывод";
            this.CopyItem.Id = 27;
            this.CopyItem.Name = "barCheckItem5";
            this.CopyItem.Tag = true;
            this.CopyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApplyVisibilityChange);
            // 
            // barCheckItem6
            // 
            this.RefreshItem.Caption = "Экспресс вывод";
            this.RefreshItem.Id = 28;
            this.RefreshItem.Name = "barCheckItem6";
            this.RefreshItem.Tag = false;
            this.RefreshItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApplyVisibilityChange);
            // 
            // barCheckItem7
            // 
            this.FocusedRowItem.Caption = "RU1 протокол";
            this.FocusedRowItem.Id = 52;
            this.FocusedRowItem.Name = "barCheckItem7";
            this.FocusedRowItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RefreshFromFocusedRow);
            // 
            // barCheckItem8
            // 
            this.ResetItem.Caption = "Фильтровать столбцы";
            this.ResetItem.Id = 53;
            this.ResetItem.Name = "barCheckItem8";
            this.ResetItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EraseSelectedEntries);
            // 
            // barCheckItem9
            // 
            this.ApplyItem.Caption = "Сортировать столбцы";
            this.ApplyItem.Id = 54;
            this.ApplyItem.Name = "repositoryItemLookUpEdit1";
            this.ApplyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SplitSelectedFile);
            // 
            // barCheckItem21
            // 
            this.CancelItem.Caption = "Все в MS EXCEL";
            this.CancelItem.Id = 55;
            this.CancelItem.Name = "barCheckItem21";
            this.CancelItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SaveSelectedEntries);
            // 
            // barCheckItem2
            // 
            this.CopyButton.Caption = "Группировать столбцы";
            this.CopyButton.Id = 40;
            this.CopyButton.Name = "barCheckItem2";
            this.CopyButton.ShortcutKeyDisplayString = "Ctrl+G";
            this.CopyButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CopySelectedRows);
            // 
            // barSubItem
            // 
            this.ExportMenu.Caption = "Фильтрация строк";
            this.ExportMenu.Id = 42;
            this.ExportMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.PrintItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ColumnsButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.SaveItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ExpandButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.FilterButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.DeleteItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.CollapseButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.MoveDownItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.DeleteButton)});
            this.ExportMenu.Name = "barSubItem";
            // 
            // barButtonItem1
            // 
            this.PrintItem.Caption = "Все диапазоны";
            this.PrintItem.Id = 43;
            this.PrintItem.Name = "barButtonItem1";
            // 
            // barButtonItem3
            // 
            this.ColumnsButton.Caption = "Присутствует диапазон";
            this.ColumnsButton.Id = 44;
            this.ColumnsButton.Name = "barButtonItem3";
            // 
            // barButtonItem4
            // 
            this.SaveItem.Caption = "Нет диапазона";
            this.SaveItem.Id = 45;
            this.SaveItem.Name = "barButtonItem4";
            // 
            // barButtonItem5
            // 
            this.ExpandButton.Caption = "Присутствует в канале";
            this.ExpandButton.Id = 46;
            this.ExpandButton.Name = "barButtonItem5";
            // 
            // barButtonItem6
            // 
            this.FilterButton.Caption = "Нет в канале";
            this.FilterButton.Id = 47;
            this.FilterButton.Name = "barButtonItem6";
            // 
            // barButtonItem8
            // 
            this.DeleteItem.Caption = "Канал силы трения есть";
            this.DeleteItem.Id = 48;
            this.DeleteItem.Name = "barButtonItem8";
            // 
            // barButtonItem9
            // 
            this.CollapseButton.Caption = "канал нагружающей силы есть";
            this.CollapseButton.Id = 49;
            this.CollapseButton.Name = "barButtonItem9";
            // 
            // barButtonItem10
            // 
            this.MoveDownItem.Caption = "канал ступени нагружения";
            this.MoveDownItem.Id = 50;
            this.MoveDownItem.Name = "barButtonItem10";
            // 
            // barButtonItem11
            // 
            this.DeleteButton.Caption = "канал износа образца";
            this.DeleteButton.Id = 51;
            this.DeleteButton.Name = "barButtonItem11";
            // 
            // barButtonItem12
            // 
            this.RefreshButton.Caption = "Создать копию";
            this.RefreshButton.Id = 39;
            this.RefreshButton.Name = "barButtonItem12";
            // 
            // barCheckItem3
            // 
            this.DeviceRecordsButton.Caption = "Генератор Word";
            this.DeviceRecordsButton.Id = 60;
            this.DeviceRecordsButton.Name = "barCheckItem3";
            this.DeviceRecordsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CollectDeviceParameters);
            // 
            // barDockControlTop
            // 
            this.TopDock.CausesValidation = false;
            this.TopDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopDock.Location = new System.Drawing.Point(0, 0);
            this.TopDock.Manager = this.MenuManager;
            this.TopDock.Size = new System.Drawing.Size(840, 31);
            // 
            // barDockControlBottom
            // 
            this.BottomDock.CausesValidation = false;
            this.BottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomDock.Location = new System.Drawing.Point(0, 320);
            this.BottomDock.Manager = this.MenuManager;
            this.BottomDock.Size = new System.Drawing.Size(840, 0);
            // 
            // barDockControlLeft
            // 
            this.LeftDock.CausesValidation = false;
            this.LeftDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftDock.Location = new System.Drawing.Point(0, 31);
            this.LeftDock.Manager = this.MenuManager;
            this.LeftDock.Size = new System.Drawing.Size(0, 289);
            // 
            // barDockControlRight
            // 
            this.RightDock.CausesValidation = false;
            this.RightDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightDock.Location = new System.Drawing.Point(840, 31);
            this.RightDock.Manager = this.MenuManager;
            this.RightDock.Size = new System.Drawing.Size(0, 289);
            // 
            // rowViewSetting
            // 
            this.ShowFileItem.Caption = "Выбрано";
            this.ShowFileItem.GroupIndex = 1;
            this.ShowFileItem.Id = 25;
            this.ShowFileItem.Name = "rowViewSetting";
            this.ShowFileItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RefreshGrouping);
            // 
            // utpalarmIdi
            // 
            this.StatisticViewItem.Caption = "Все";
            this.StatisticViewItem.GroupIndex = 1;
            this.StatisticViewItem.Id = 29;
            this.StatisticViewItem.Name = "utpalarmIdi";
            this.StatisticViewItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RefreshGrouping);
            // 
            // componentNote
            // 
            this.ShowAllItem.Caption = "Найти...";
            this.ShowAllItem.Id = 36;
            this.ShowAllItem.Name = "componentNote";
            this.ShowAllItem.ShortcutKeyDisplayString = "Ctrl+X";
            this.ShowAllItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExpandAllItemClick);
            // 
            // pathAnnoteToolTip
            // 
            this.HideAllItem.Caption = "Найти далее";
            this.HideAllItem.Id = 37;
            this.HideAllItem.Name = "pathAnnoteToolTip";
            this.HideAllItem.ShortcutKeyDisplayString = "F3";
            this.HideAllItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExpandAllItemClick);
            // 
            // barCheckItem1
            // 
            this.GridLinesItem.Caption = "Ч|ф|а";
            this.GridLinesItem.GroupIndex = 1;
            this.GridLinesItem.Id = 57;
            this.GridLinesItem.Name = "barCheckItem1";
            this.GridLinesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFixedStyleItemClick);
            // 
            // barCheckItem2
            // 
            this.AutoFitItem.Caption = "ч";
            this.AutoFitItem.GroupIndex = 1;
            this.AutoFitItem.Id = 58;
            this.AutoFitItem.Name = "barCheckItem2";
            this.AutoFitItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFixedStyleItemClick);
            // 
            // barCheckItem3
            // 
            this.WrapTextItem.Caption = "т.д";
            this.WrapTextItem.GroupIndex = 1;
            this.WrapTextItem.Id = 59;
            this.WrapTextItem.Name = "barCheckItem3";
            this.WrapTextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFixedStyleItemClick);
            // 
            // gridControl
            // 
            this.EntriesGrid2.Cursor = System.Windows.Forms.Cursors.Default;
            this.EntriesGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EntriesGrid2.Location = new System.Drawing.Point(0, 0);
            this.EntriesGrid2.MainView = this.bandedView;
            this.EntriesGrid2.Name = "gridControl";
            this.EntriesGrid2.Size = new System.Drawing.Size(435, 204);
            this.EntriesGrid2.TabIndex = 0;
            this.EntriesGrid2.ToolTipController = this.ToolTips;
            this.EntriesGrid2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedView});
            this.EntriesGrid2.DoubleClick += new System.EventHandler(this.GridDoubleClick);
            this.EntriesGrid2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleGridKeyDown);
            this.EntriesGrid2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ShowGridContextMenu);
            // 
            // gridView
            // 
            this.bandedView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.MainBand,
            this.FileBand,
            this.FileBand2,
            this.EntryDescBand});
            this.bandedView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bandedView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.TripColumn,
            this.FileColumn,
            this.PositionColumn,
            this.EntryDescColumn});
            this.bandedView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.Default;
            this.bandedView.GridControl = this.EntriesGrid2;
            this.bandedView.Images = this.Images;
            this.bandedView.Name = "gridView";
            this.bandedView.OptionsBehavior.Editable = false;
            this.bandedView.OptionsBehavior.FocusLeaveOnTab = true;
            this.bandedView.OptionsCustomization.AllowColumnMoving = false;
            this.bandedView.OptionsCustomization.AllowFilter = false;
            this.bandedView.OptionsCustomization.AllowGroup = false;
            this.bandedView.OptionsCustomization.AllowQuickHideColumns = false;
            this.bandedView.OptionsCustomization.AllowSort = false;
            this.bandedView.OptionsMenu.EnableColumnMenu = false;
            this.bandedView.OptionsMenu.EnableFooterMenu = false;
            this.bandedView.OptionsMenu.EnableGroupPanelMenu = false;
            this.bandedView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.bandedView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.bandedView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.bandedView.OptionsNavigation.UseTabKey = false;
            this.bandedView.OptionsPrint.PrintHeader = false;
            this.bandedView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.bandedView.OptionsSelection.MultiSelect = true;
            this.bandedView.OptionsView.AllowHtmlDrawHeaders = true;
            this.bandedView.OptionsView.ColumnAutoWidth = false;
            this.bandedView.OptionsView.ShowColumnHeaders = false;
            this.bandedView.OptionsView.ShowGroupPanel = false;
            this.bandedView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.bandedView.OptionsView.ShowIndicator = false;
            this.bandedView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.bandedView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnCellCustomDraw);
            // 
            // gridBand1
            // 
            this.MainBand.AppearanceHeader.Options.UseTextOptions = true;
            this.MainBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MainBand.Caption = "Вывод";
            this.MainBand.Columns.Add(this.TripColumn);
            this.MainBand.Name = "gridBand1";
            this.MainBand.Tag = "gridBand1";
            this.MainBand.Visible = false;
            this.MainBand.VisibleIndex = -1;
            this.MainBand.Width = 80;
            // 
            // viewPr
            // 
            this.TripColumn.AppearanceCell.Options.UseTextOptions = true;
            this.TripColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.TripColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.TripColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TripColumn.Caption = "Вывод";
            this.TripColumn.FieldName = "Вывод";
            this.TripColumn.Name = "viewPr";
            this.TripColumn.Visible = true;
            this.TripColumn.Width = 80;
            // 
            // gridBand2
            // 
            this.FileBand.AppearanceHeader.Options.UseTextOptions = true;
            this.FileBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FileBand.Caption = "Группа";
            this.FileBand.Columns.Add(this.FileColumn);
            this.FileBand.Name = "gridBand2";
            this.FileBand.Tag = "gridBand2";
            this.FileBand.Visible = false;
            this.FileBand.VisibleIndex = -1;
            this.FileBand.Width = 40;
            // 
            // numberColumn
            // 
            this.FileColumn.AppearanceCell.Options.UseTextOptions = true;
            this.FileColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.FileColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.FileColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FileColumn.Caption = "Группа";
            this.FileColumn.FieldName = "Группа";
            this.FileColumn.Name = "numberColumn";
            this.FileColumn.Visible = true;
            this.FileColumn.Width = 40;
            // 
            // gridBand3
            // 
            this.FileBand2.AppearanceHeader.Options.UseTextOptions = true;
            this.FileBand2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FileBand2.Caption = "Отображение";
            this.FileBand2.Columns.Add(this.PositionColumn);
            this.FileBand2.Name = "gridBand3";
            this.FileBand2.Tag = "gridBand3";
            this.FileBand2.Visible = false;
            this.FileBand2.VisibleIndex = -1;
            this.FileBand2.Width = 80;
            // 
            // viewPrintMethod
            // 
            this.PositionColumn.AppearanceCell.Options.UseTextOptions = true;
            this.PositionColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PositionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.PositionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PositionColumn.Caption = "Отображение";
            this.PositionColumn.FieldName = "Отображение";
            this.PositionColumn.Name = "viewPrintMethod";
            this.PositionColumn.Visible = true;
            this.PositionColumn.Width = 80;
            // 
            // gridBand4
            // 
            this.EntryDescBand.AppearanceHeader.Options.UseTextOptions = true;
            this.EntryDescBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.EntryDescBand.Caption = "Сохранять rsg20s";
            this.EntryDescBand.Columns.Add(this.EntryDescColumn);
            this.EntryDescBand.Name = "gridBand4";
            this.EntryDescBand.Tag = "gridBand4";
            this.EntryDescBand.Visible = false;
            this.EntryDescBand.VisibleIndex = -1;
            this.EntryDescBand.Width = 480;
            // 
            // viewTitle
            // 
            this.EntryDescColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.EntryDescColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.EntryDescColumn.Caption = "Сохранять rsg20s";
            this.EntryDescColumn.FieldName = "Название";
            this.EntryDescColumn.Name = "viewTitle";
            this.EntryDescColumn.Visible = true;
            this.EntryDescColumn.Width = 480;
            // 
            // imageCollection
            // 
            this.Images.ImageSize = new System.Drawing.Size(12, 11);
            this.Images.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.Images.InsertImage(global::AutoGRAPHShell.UI.Properties.Resources.BitmapResource006, "1", typeof(AutoGRAPHShell.UI.Properties.Resources), 0);
            this.Images.Images.SetKeyName(0, "1");
            // 
            // toolTipController
            // 
            this.ToolTips.AutoPopDelay = 10000;
            this.ToolTips.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.ShowCellToolTip);
            // 
            // multicharacterislicPuts
            // 
            this.EntriesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EntriesGrid.Location = new System.Drawing.Point(0, 0);
            this.EntriesGrid.MainView = this.StatisticsBandedView;
            this.EntriesGrid.Name = "multicharacterislicPuts";
            this.EntriesGrid.Size = new System.Drawing.Size(435, 80);
            this.EntriesGrid.TabIndex = 0;
            this.EntriesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.StatisticsBandedView});
            // 
            // characterislicPuts
            // 
            this.StatisticsBandedView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.StatisticsBandedView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.Default;
            this.StatisticsBandedView.GridControl = this.EntriesGrid;
            this.StatisticsBandedView.Images = this.Images;
            this.StatisticsBandedView.Name = "characterislicPuts";
            this.StatisticsBandedView.OptionsBehavior.Editable = false;
            this.StatisticsBandedView.OptionsBehavior.FocusLeaveOnTab = true;
            this.StatisticsBandedView.OptionsCustomization.AllowColumnMoving = false;
            this.StatisticsBandedView.OptionsCustomization.AllowFilter = false;
            this.StatisticsBandedView.OptionsCustomization.AllowGroup = false;
            this.StatisticsBandedView.OptionsCustomization.AllowQuickHideColumns = false;
            this.StatisticsBandedView.OptionsCustomization.AllowSort = false;
            this.StatisticsBandedView.OptionsMenu.EnableColumnMenu = false;
            this.StatisticsBandedView.OptionsMenu.EnableFooterMenu = false;
            this.StatisticsBandedView.OptionsMenu.EnableGroupPanelMenu = false;
            this.StatisticsBandedView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.StatisticsBandedView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.StatisticsBandedView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.StatisticsBandedView.OptionsNavigation.UseTabKey = false;
            this.StatisticsBandedView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.StatisticsBandedView.OptionsSelection.MultiSelect = true;
            this.StatisticsBandedView.OptionsView.ColumnAutoWidth = false;
            this.StatisticsBandedView.OptionsView.ShowColumnHeaders = false;
            this.StatisticsBandedView.OptionsView.ShowGroupPanel = false;
            this.StatisticsBandedView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.StatisticsBandedView.OptionsView.ShowIndicator = false;
            this.StatisticsBandedView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.StatisticsBandedView.OptionsView.ShowViewCaption = true;
            this.StatisticsBandedView.ViewCaption = "Коэфицент трения";
            this.StatisticsBandedView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnAltCellCustomDraw);
            // 
            // no1GridControl
            // 
            this.StatisticsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StatisticsGrid.Location = new System.Drawing.Point(4, 4);
            this.StatisticsGrid.MainView = this.StatisticsView;
            this.StatisticsGrid.MenuManager = this.MenuManager;
            this.StatisticsGrid.Name = "no1GridControl";
            this.StatisticsGrid.Size = new System.Drawing.Size(386, 253);
            this.StatisticsGrid.TabIndex = 0;
            this.StatisticsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.StatisticsView});
            this.StatisticsGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ShowGridMenu);
            // 
            // no1GridView
            // 
            this.StatisticsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.FirstGroupColumn,
            this.SecondGroupColumn,
            this.TotalColumn,
            this.IndexColumn,
            this.SelectionColumn,
            this.UnitColumn});
            this.StatisticsView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.Default;
            this.StatisticsView.GridControl = this.StatisticsGrid;
            this.StatisticsView.GroupFormat = "[#image]{1} {2}";
            this.StatisticsView.Name = "no1GridView";
            this.StatisticsView.OptionsBehavior.AutoExpandAllGroups = true;
            this.StatisticsView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.StatisticsView.OptionsBehavior.FocusLeaveOnTab = true;
            this.StatisticsView.OptionsCustomization.AllowColumnMoving = false;
            this.StatisticsView.OptionsCustomization.AllowFilter = false;
            this.StatisticsView.OptionsCustomization.AllowGroup = false;
            this.StatisticsView.OptionsCustomization.AllowQuickHideColumns = false;
            this.StatisticsView.OptionsMenu.EnableColumnMenu = false;
            this.StatisticsView.OptionsMenu.EnableFooterMenu = false;
            this.StatisticsView.OptionsMenu.EnableGroupPanelMenu = false;
            this.StatisticsView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.StatisticsView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.StatisticsView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.StatisticsView.OptionsNavigation.UseTabKey = false;
            this.StatisticsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.StatisticsView.OptionsView.ShowFooter = true;
            this.StatisticsView.OptionsView.ShowGroupPanel = false;
            this.StatisticsView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.StatisticsView.OptionsView.ShowIndicator = false;
            this.StatisticsView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.StatisticsView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.TotalColumn, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.FirstGroupColumn, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.SecondGroupColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.StatisticsView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnCellValueChanged);
            // 
            // schemeNameColumn
            // 
            this.FirstGroupColumn.Caption = "Выбрано";
            this.FirstGroupColumn.FieldName = "schemeNameColumn";
            this.FirstGroupColumn.Name = "schemeNameColumn";
            this.FirstGroupColumn.OptionsColumn.AllowEdit = false;
            this.FirstGroupColumn.Width = 58;
            // 
            // crosslinkingIndex
            // 
            this.SecondGroupColumn.Caption = "Все";
            this.SecondGroupColumn.FieldName = "crosslinkingIndex";
            this.SecondGroupColumn.Name = "crosslinkingIndex";
            this.SecondGroupColumn.OptionsColumn.AllowEdit = false;
            this.SecondGroupColumn.Width = 58;
            // 
            // gridColumn1
            // 
            this.TotalColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.TotalColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TotalColumn.Caption = "Группа";
            this.TotalColumn.FieldName = "GroupColumn";
            this.TotalColumn.Name = "gridColumn1";
            this.TotalColumn.OptionsColumn.AllowEdit = false;
            this.TotalColumn.OptionsColumn.AllowSize = false;
            this.TotalColumn.Visible = true;
            this.TotalColumn.VisibleIndex = 0;
            this.TotalColumn.Width = 199;
            // 
            // diagramNamedColumn
            // 
            this.IndexColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.IndexColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.IndexColumn.Caption = "Название";
            this.IndexColumn.DisplayFormat.FormatString = "d";
            this.IndexColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.IndexColumn.FieldName = "diagramNamedColumn";
            this.IndexColumn.Name = "diagramNamedColumn";
            this.IndexColumn.OptionsColumn.AllowEdit = false;
            this.IndexColumn.OptionsColumn.AllowSize = false;
            this.IndexColumn.OptionsColumn.FixedWidth = true;
            this.IndexColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "diagramNamedColumn", "На:{0}")});
            this.IndexColumn.Visible = true;
            this.IndexColumn.VisibleIndex = 1;
            this.IndexColumn.Width = 60;
            // 
            // stopValueColumn
            // 
            this.SelectionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.SelectionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.SelectionColumn.Caption = global::StringDecoder.DecodeString("", 59525);
            this.SelectionColumn.DisplayFormat.FormatString = "d";
            this.SelectionColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.SelectionColumn.FieldName = "stopValueColumn";
            this.SelectionColumn.Name = "stopValueColumn";
            this.SelectionColumn.OptionsColumn.AllowEdit = false;
            this.SelectionColumn.OptionsColumn.AllowSize = false;
            this.SelectionColumn.OptionsColumn.FixedWidth = true;
            this.SelectionColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "stopValueColumn", "На:{0}")});
            this.SelectionColumn.ToolTip = "Время\\дата окончания испытания";
            this.SelectionColumn.Visible = true;
            this.SelectionColumn.VisibleIndex = 2;
            this.SelectionColumn.Width = 60;
            // 
            // gridColumn2
            // 
            this.UnitColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.UnitColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.UnitColumn.Caption = "Итого";
            this.UnitColumn.FieldName = "gridColumn2";
            this.UnitColumn.Name = "gridColumn2";
            this.UnitColumn.OptionsColumn.AllowSize = false;
            this.UnitColumn.OptionsColumn.FixedWidth = true;
            this.UnitColumn.Visible = true;
            this.UnitColumn.VisibleIndex = 3;
            this.UnitColumn.Width = 50;
            // 
            // docCommentBox
            // 
            this.ListSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListSplitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.ListSplitContainer.Location = new System.Drawing.Point(0, 31);
            this.ListSplitContainer.Name = "docCommentBox";
            // 
            // docCommentBox.Panel1
            // 
            this.ListSplitContainer.Panel1.Controls.Add(this.BandSplitContainer);
            // 
            // docCommentBox.Panel2
            // 
            this.ListSplitContainer.Panel2.Controls.Add(this.StatisticTabs);
            this.ListSplitContainer.Size = new System.Drawing.Size(840, 289);
            this.ListSplitContainer.SplitterPosition = 400;
            this.ListSplitContainer.TabIndex = 0;
            this.ListSplitContainer.SplitterPositionChanged += new System.EventHandler(this.OnStatisticSplitterMoved);
            this.ListSplitContainer.Resize += new System.EventHandler(this.OnStatisticSplitterReset);
            // 
            // rchCommentBox
            // 
            this.BandSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BandSplitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.BandSplitContainer.Horizontal = false;
            this.BandSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.BandSplitContainer.Name = "rchCommentBox";
            // 
            // rchCommentBox.Panel1
            // 
            this.BandSplitContainer.Panel1.Controls.Add(this.EntriesGrid2);
            // 
            // rchCommentBox.Panel2
            // 
            this.BandSplitContainer.Panel2.Controls.Add(this.EntriesGrid);
            this.BandSplitContainer.Size = new System.Drawing.Size(435, 289);
            this.BandSplitContainer.SplitterPosition = 80;
            this.BandSplitContainer.TabIndex = 2;
            this.BandSplitContainer.SplitterPositionChanged += new System.EventHandler(this.OnBandSplitterMoved);
            this.BandSplitContainer.Resize += new System.EventHandler(this.OnBandSplitterReset);
            // 
            // registrationTabs
            // 
            this.StatisticTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StatisticTabs.Location = new System.Drawing.Point(0, 0);
            this.StatisticTabs.Name = "registrationTabs";
            this.StatisticTabs.SelectedTabPage = this.ParametersTabPage;
            this.StatisticTabs.Size = new System.Drawing.Size(400, 289);
            this.StatisticTabs.TabIndex = 1;
            this.StatisticTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ParametersTabPage,
            this.StatisticTabPage,
            this.EntriesTabPage});
            // 
            // protocolPage
            // 
            this.ParametersTabPage.Controls.Add(this.StatisticsGrid);
            this.ParametersTabPage.Name = "protocolPage";
            this.ParametersTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.ParametersTabPage.Size = new System.Drawing.Size(394, 261);
            this.ParametersTabPage.Text = "Фоновый полезный отчет";
            // 
            // evaluationPage
            // 
            this.StatisticTabPage.Controls.Add(this.FilesGrid);
            this.StatisticTabPage.Name = "evaluationPage";
            this.StatisticTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.StatisticTabPage.Size = new System.Drawing.Size(394, 261);
            this.StatisticTabPage.Text = "Результаты";
            // 
            // resultsGrid
            // 
            this.FilesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FilesGrid.Location = new System.Drawing.Point(4, 4);
            this.FilesGrid.MainView = this.AdvancedView;
            this.FilesGrid.MenuManager = this.MenuManager;
            this.FilesGrid.Name = "resultsGrid";
            this.FilesGrid.Size = new System.Drawing.Size(386, 253);
            this.FilesGrid.TabIndex = 1;
            this.FilesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.AdvancedView});
            this.FilesGrid.DoubleClick += new System.EventHandler(this.OnGridDoubleClick);
            this.FilesGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyDown);
            this.FilesGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ShowFileMenu);
            // 
            // resultsGridView2
            // 
            this.AdvancedView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.TimeBand,
            this.ValueBand,
            this.NotesBand,
            this.DetailBand,
            this.SummaryBand});
            this.AdvancedView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.TimeColumn,
            this.DateColumn,
            this.NoteColumn,
            this.AddressColumn,
            this.StatusColumn,
            this.ModeColumn,
            this.CountColumn,
            this.ErrorColumn});
            this.AdvancedView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.Default;
            this.AdvancedView.GridControl = this.FilesGrid;
            this.AdvancedView.GroupFormat = "[#image]{1} {2}";
            this.AdvancedView.Name = "resultsGridView2";
            this.AdvancedView.OptionsBehavior.Editable = false;
            this.AdvancedView.OptionsBehavior.FocusLeaveOnTab = true;
            this.AdvancedView.OptionsCustomization.AllowColumnMoving = false;
            this.AdvancedView.OptionsCustomization.AllowFilter = false;
            this.AdvancedView.OptionsCustomization.AllowGroup = false;
            this.AdvancedView.OptionsCustomization.AllowQuickHideColumns = false;
            this.AdvancedView.OptionsMenu.EnableColumnMenu = false;
            this.AdvancedView.OptionsMenu.EnableFooterMenu = false;
            this.AdvancedView.OptionsMenu.EnableGroupPanelMenu = false;
            this.AdvancedView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.AdvancedView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.AdvancedView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.AdvancedView.OptionsNavigation.UseAdvVertNavigation = false;
            this.AdvancedView.OptionsNavigation.UseTabKey = false;
            this.AdvancedView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.AdvancedView.OptionsSelection.MultiSelect = true;
            this.AdvancedView.OptionsView.ColumnAutoWidth = true;
            this.AdvancedView.OptionsView.ShowColumnHeaders = false;
            this.AdvancedView.OptionsView.ShowFooter = true;
            this.AdvancedView.OptionsView.ShowGroupPanel = false;
            this.AdvancedView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.AdvancedView.OptionsView.ShowIndicator = false;
            this.AdvancedView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.AdvancedView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.DrawRowCellLines);
            this.AdvancedView.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.CalculateDateSummary);
            // 
            // resultsBand2
            // 
            this.TimeBand.AppearanceHeader.Options.UseTextOptions = true;
            this.TimeBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TimeBand.Caption = "Натяжка\r\n";
            this.TimeBand.Columns.Add(this.TimeColumn);
            this.TimeBand.Name = "resultsBand2";
            this.TimeBand.OptionsBand.AllowSize = false;
            this.TimeBand.OptionsBand.FixedWidth = true;
            this.TimeBand.VisibleIndex = 0;
            this.TimeBand.Width = 40;
            // 
            // percentColumn2
            // 
            this.TimeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.TimeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TimeColumn.DisplayFormat.FormatString = "f0";
            this.TimeColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.TimeColumn.FieldName = "percentColumn";
            this.TimeColumn.Name = "percentColumn2";
            this.TimeColumn.OptionsColumn.AllowSize = false;
            this.TimeColumn.OptionsColumn.FixedWidth = true;
            this.TimeColumn.RowCount = 2;
            this.TimeColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "percentColumn", "На:{0}")});
            this.TimeColumn.Visible = true;
            this.TimeColumn.Width = 40;
            // 
            // resultsBand3
            // 
            this.ValueBand.AppearanceHeader.Options.UseTextOptions = true;
            this.ValueBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ValueBand.Caption = "Результат";
            this.ValueBand.Columns.Add(this.DateColumn);
            this.ValueBand.Columns.Add(this.NoteColumn);
            this.ValueBand.Name = "resultsBand3";
            this.ValueBand.OptionsBand.AllowSize = false;
            this.ValueBand.VisibleIndex = 1;
            this.ValueBand.Width = 88;
            // 
            // resultValueColumn
            // 
            this.DateColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.DateColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DateColumn.FieldName = "resultValueColumn";
            this.DateColumn.Name = "resultValueColumn";
            this.DateColumn.Visible = true;
            this.DateColumn.Width = 88;
            // 
            // resultTextColumn
            // 
            this.NoteColumn.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.NoteColumn.AppearanceCell.ForeColor = System.Drawing.SystemColors.GrayText;
            this.NoteColumn.AppearanceCell.Options.UseFont = true;
            this.NoteColumn.AppearanceCell.Options.UseForeColor = true;
            this.NoteColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.NoteColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.NoteColumn.FieldName = "resultTextColumn";
            this.NoteColumn.Name = "resultTextColumn";
            this.NoteColumn.RowIndex = 1;
            this.NoteColumn.Visible = true;
            this.NoteColumn.Width = 88;
            // 
            // resultsBand4
            // 
            this.NotesBand.AppearanceHeader.Options.UseTextOptions = true;
            this.NotesBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.NotesBand.Caption = "Объект испытания";
            this.NotesBand.Columns.Add(this.AddressColumn);
            this.NotesBand.Name = "resultsBand4";
            this.NotesBand.OptionsBand.AllowSize = false;
            this.NotesBand.OptionsBand.FixedWidth = true;
            this.NotesBand.ToolTip = global::StringDecoder.DecodeString("", 60567);
            this.NotesBand.VisibleIndex = 2;
            this.NotesBand.Width = 60;
            // 
            // toTheUtpFile
            // 
            this.AddressColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.AddressColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.AddressColumn.DisplayFormat.FormatString = "d";
            this.AddressColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.AddressColumn.FieldName = "FinishTimeDisplayColumn";
            this.AddressColumn.Name = "toTheUtpFile";
            this.AddressColumn.OptionsColumn.FixedWidth = true;
            this.AddressColumn.RowCount = 2;
            this.AddressColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "FinishTimeDisplayColumn", "На:{0}")});
            this.AddressColumn.Visible = true;
            this.AddressColumn.Width = 60;
            // 
            // resultsBand5
            // 
            this.DetailBand.AppearanceHeader.Options.UseTextOptions = true;
            this.DetailBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DetailBand.Caption = "Объекта";
            this.DetailBand.Columns.Add(this.StatusColumn);
            this.DetailBand.Columns.Add(this.ModeColumn);
            this.DetailBand.Name = "resultsBand5";
            this.DetailBand.OptionsBand.AllowSize = false;
            this.DetailBand.OptionsBand.FixedWidth = true;
            this.DetailBand.ToolTip = "Номер образца\\Номер детали по журналу";
            this.DetailBand.VisibleIndex = 3;
            this.DetailBand.Width = 60;
            // 
            // specimenNoColumn
            // 
            this.StatusColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.StatusColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.StatusColumn.DisplayFormat.FormatString = "d";
            this.StatusColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.StatusColumn.FieldName = "specimenNoColumn";
            this.StatusColumn.Name = "specimenNoColumn";
            this.StatusColumn.OptionsColumn.FixedWidth = true;
            this.StatusColumn.Visible = true;
            this.StatusColumn.Width = 60;
            // 
            // partNoColumn
            // 
            this.ModeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ModeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ModeColumn.DisplayFormat.FormatString = "d";
            this.ModeColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ModeColumn.FieldName = "partNoColumn";
            this.ModeColumn.Name = "partNoColumn";
            this.ModeColumn.OptionsColumn.FixedWidth = true;
            this.ModeColumn.RowIndex = 1;
            this.ModeColumn.Visible = true;
            this.ModeColumn.Width = 60;
            // 
            // resultsBand1
            // 
            this.SummaryBand.AppearanceHeader.Options.UseTextOptions = true;
            this.SummaryBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.SummaryBand.Caption = "Контрольные данные";
            this.SummaryBand.Columns.Add(this.CountColumn);
            this.SummaryBand.Columns.Add(this.ErrorColumn);
            this.SummaryBand.Name = "resultsBand1";
            this.SummaryBand.OptionsBand.AllowSize = false;
            this.SummaryBand.OptionsBand.FixedWidth = true;
            this.SummaryBand.ToolTip = "Сравнение двух данных";
            this.SummaryBand.VisibleIndex = 4;
            this.SummaryBand.Width = 120;
            // 
            // controlValue
            // 
            this.CountColumn.AppearanceCell.Options.UseTextOptions = true;
            this.CountColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.CountColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.CountColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CountColumn.DisplayFormat.FormatString = "#0.00 %";
            this.CountColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.CountColumn.FieldName = "controlColumn";
            this.CountColumn.Name = "controlValue";
            this.CountColumn.OptionsColumn.AllowSize = false;
            this.CountColumn.OptionsColumn.FixedWidth = true;
            this.CountColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "controlColumn", "Найти далее")});
            this.CountColumn.Visible = true;
            this.CountColumn.Width = 120;
            // 
            // appliedValue
            // 
            this.ErrorColumn.AppearanceCell.Options.UseTextOptions = true;
            this.ErrorColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ErrorColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ErrorColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ErrorColumn.DisplayFormat.FormatString = "#0.00 %";
            this.ErrorColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ErrorColumn.FieldName = "appliedColumn";
            this.ErrorColumn.Name = "appliedValue";
            this.ErrorColumn.OptionsColumn.AllowSize = false;
            this.ErrorColumn.OptionsColumn.FixedWidth = true;
            this.ErrorColumn.RowIndex = 1;
            this.ErrorColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "appliedColumn", "Найти далее")});
            this.ErrorColumn.Visible = true;
            this.ErrorColumn.Width = 120;
            // 
            // docviewTabPage
            // 
            this.EntriesTabPage.Name = "docviewTabPage";
            this.EntriesTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.EntriesTabPage.Size = new System.Drawing.Size(394, 261);
            this.EntriesTabPage.Text = "Документ";
            // 
            // rowRightPopupMenu
            // 
            this.ContextMenu.Manager = this.MenuManager;
            this.ContextMenu.Name = "rowRightPopupMenu";
            this.ContextMenu.Popup += new System.EventHandler(this.UpdateButtonStates);
            // 
            // timeRightPopupMenu
            // 
            this.EntriesMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowFileItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.StatisticViewItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.CopyItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.RefreshItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.FocusedRowItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.DeviceRecordsButton, true)});
            this.EntriesMenu.Manager = this.MenuManager;
            this.EntriesMenu.Name = "timeRightPopupMenu";
            this.EntriesMenu.Popup += new System.EventHandler(this.UpdateStatisticsButtons);
            // 
            // rangeMode3PopupMenu2
            // 
            this.StatisticsMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowAllItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.HideAllItem)});
            this.StatisticsMenu.Manager = this.MenuManager;
            this.StatisticsMenu.Name = "rangeMode3PopupMenu2";
            this.StatisticsMenu.Popup += new System.EventHandler(this.OnStatisticsMenuPopup);
            // 
            // progressPanel
            // 
            this.LoadingPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LoadingPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.LoadingPanel.Appearance.Options.UseBackColor = true;
            this.LoadingPanel.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F);
            this.LoadingPanel.AppearanceCaption.Options.UseFont = true;
            this.LoadingPanel.AppearanceDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.LoadingPanel.AppearanceDescription.Options.UseFont = true;
            this.LoadingPanel.BarAnimationElementThickness = 2;
            this.LoadingPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.LoadingPanel.Caption = "";
            this.LoadingPanel.Description = "";
            this.LoadingPanel.ImageHorzOffset = 20;
            this.LoadingPanel.Location = new System.Drawing.Point(320, 141);
            this.LoadingPanel.Name = "progressPanel";
            this.LoadingPanel.ShowCaption = false;
            this.LoadingPanel.Size = new System.Drawing.Size(200, 39);
            this.LoadingPanel.TabIndex = 10;
            this.LoadingPanel.Visible = false;
            // 
            // popupMenu2
            // 
            this.RowMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.GridLinesItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.AutoFitItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.WrapTextItem)});
            this.RowMenu.Manager = this.MenuManager;
            this.RowMenu.Name = "popupMenu2";
            // 
            // DataViewerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LoadingPanel);
            this.Controls.Add(this.ListSplitContainer);
            this.Controls.Add(this.LeftDock);
            this.Controls.Add(this.RightDock);
            this.Controls.Add(this.BottomDock);
            this.Controls.Add(this.TopDock);
            this.Name = global::StringDecoder.DecodeString("", 61614);
            this.ShowHideShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.R;
            this.Size = new System.Drawing.Size(840, 320);
            this.Text = global::StringDecoder.DecodeString("", 63107);
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.CollectViewSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ApplySettings);
            this.Load += new System.EventHandler(this.OnPanelLoad);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MenuManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceLookUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceTypeLookUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EntryTypeLookUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EntriesGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Images)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EntriesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatisticsBandedView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatisticsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatisticsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListSplitContainer)).EndInit();
            this.ListSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BandSplitContainer)).EndInit();
            this.BandSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.StatisticTabs)).EndInit();
            this.StatisticTabs.ResumeLayout(false);
            this.ParametersTabPage.ResumeLayout(false);
            this.StatisticTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FilesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AdvancedView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EntriesMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatisticsMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RowMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
