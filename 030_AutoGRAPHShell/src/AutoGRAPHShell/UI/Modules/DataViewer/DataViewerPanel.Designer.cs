namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : AGInterfaces.UI.ModuleControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void BuildLayout()
        {
            this.Components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataViewerPanel));
            this.MainBarManager = new DevExpress.XtraBars.BarManager(this.Components);
            this.ToolBar = new DevExpress.XtraBars.Bar();
            this.ModeEditor = new DevExpress.XtraBars.BarEditItem();
            this.SourceLookUp = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.FilterItem = new DevExpress.XtraBars.BarEditItem();
            this.SourceTypeEditor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.EntriesMaxItem = new DevExpress.XtraBars.BarEditItem();
            this.ParameterEditor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.PageSizeItem = new DevExpress.XtraBars.BarEditItem();
            this.ProgressEditor = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.StatisticCheck = new DevExpress.XtraBars.BarCheckItem();
            this.ColumnsMenu = new DevExpress.XtraBars.BarSubItem();
            this.IndexesCheck = new DevExpress.XtraBars.BarCheckItem();
            this.EntryDescCheck = new DevExpress.XtraBars.BarCheckItem();
            this.SelectAllCheck = new DevExpress.XtraBars.BarCheckItem();
            this.CopyButton = new DevExpress.XtraBars.BarButtonItem();
            this.ExportButton = new DevExpress.XtraBars.BarButtonItem();
            this.PrintButton = new DevExpress.XtraBars.BarButtonItem();
            this.HideIntermedCheck = new DevExpress.XtraBars.BarCheckItem();
            this.EraseButton = new DevExpress.XtraBars.BarButtonItem();
            this.CancelButton = new DevExpress.XtraBars.BarButtonItem();
            this.ExportButton2 = new DevExpress.XtraBars.BarButtonItem();
            this.CopyButton2 = new DevExpress.XtraBars.BarButtonItem();
            this.ViewMenu = new DevExpress.XtraBars.BarSubItem();
            this.SelectAllButton = new DevExpress.XtraBars.BarButtonItem();
            this.DeselectButton = new DevExpress.XtraBars.BarButtonItem();
            this.FirstPageButton = new DevExpress.XtraBars.BarButtonItem();
            this.PrevPageButton = new DevExpress.XtraBars.BarButtonItem();
            this.NextPageButton = new DevExpress.XtraBars.BarButtonItem();
            this.LastPageButton = new DevExpress.XtraBars.BarButtonItem();
            this.ZoomInButton = new DevExpress.XtraBars.BarButtonItem();
            this.ZoomOutButton = new DevExpress.XtraBars.BarButtonItem();
            this.ClearFilterButton = new DevExpress.XtraBars.BarButtonItem();
            this.RefreshButton = new DevExpress.XtraBars.BarButtonItem();
            this.CloseButton = new DevExpress.XtraBars.BarButtonItem();
            this.TopDock = new DevExpress.XtraBars.BarDockControl();
            this.BottomDock = new DevExpress.XtraBars.BarDockControl();
            this.LeftDock = new DevExpress.XtraBars.BarDockControl();
            this.RightDock = new DevExpress.XtraBars.BarDockControl();
            this.HideEntriesCheck = new DevExpress.XtraBars.BarCheckItem();
            this.StatisticViewToggle = new DevExpress.XtraBars.BarCheckItem();
            this.FirstActionItem = new DevExpress.XtraBars.BarButtonItem();
            this.LoadButton = new DevExpress.XtraBars.BarButtonItem();
            this.ShowTotalsCheck = new DevExpress.XtraBars.BarCheckItem();
            this.ShowChartCheck = new DevExpress.XtraBars.BarCheckItem();
            this.ShowFilterCheck = new DevExpress.XtraBars.BarCheckItem();
            this.MainGrid = new DevExpress.XtraGrid.GridControl();
            this.bandedView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.GeneralBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.TripColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.TripBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.FileNameColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.EntryBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.PositionColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.FileBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.EntryDescColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.Icons = new DevExpress.Utils.ImageCollection(this.Components);
            this.TipController = new DevExpress.Utils.ToolTipController(this.Components);
            this.ArrayGrid = new DevExpress.XtraGrid.GridControl();
            this.StatisticBandedView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.EntriesGrid = new DevExpress.XtraGrid.GridControl();
            this.DetailsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SummaryColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.EntriesTotalColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FileColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SelectionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DescriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MainSplitter = new DevExpress.XtraEditors.SplitContainerControl();
            this.DetailSplitter = new DevExpress.XtraEditors.SplitContainerControl();
            this.StatisticTabs = new DevExpress.XtraTab.XtraTabControl();
            this.TotalsPage = new DevExpress.XtraTab.XtraTabPage();
            this.ChartPage = new DevExpress.XtraTab.XtraTabPage();
            this.fileGrid = new DevExpress.XtraGrid.GridControl();
            this.AdvancedGridView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.SummaryBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.StatusColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.DetailBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.TimeColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.TotalColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.HeaderBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.SpeedColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.FooterBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.DistanceColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.CountColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.MarkerBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.TypeColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.ValueColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.ListPage = new DevExpress.XtraTab.XtraTabPage();
            this.ColumnsPopup = new DevExpress.XtraBars.PopupMenu(this.Components);
            this.GridPopup = new DevExpress.XtraBars.PopupMenu(this.Components);
            this.RowPopup = new DevExpress.XtraBars.PopupMenu(this.Components);
            this.WaitPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.ContextPopup = new DevExpress.XtraBars.PopupMenu(this.Components);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceLookUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceTypeEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParameterEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProgressEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Icons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ArrayGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatisticBandedView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EntriesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainSplitter)).BeginInit();
            this.MainSplitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DetailSplitter)).BeginInit();
            this.DetailSplitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StatisticTabs)).BeginInit();
            this.StatisticTabs.SuspendLayout();
            this.TotalsPage.SuspendLayout();
            this.ChartPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AdvancedGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnsPopup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridPopup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RowPopup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContextPopup)).BeginInit();
            this.SuspendLayout();
            // 
            // MainBarManager
            // 
            this.MainBarManager.AllowShowToolbarsPopup = false;
            this.MainBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.ToolBar});
            this.MainBarManager.DockControls.Add(this.TopDock);
            this.MainBarManager.DockControls.Add(this.BottomDock);
            this.MainBarManager.DockControls.Add(this.LeftDock);
            this.MainBarManager.DockControls.Add(this.RightDock);
            this.MainBarManager.Form = this;
            this.MainBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ModeEditor,
            this.FilterItem,
            this.PageSizeItem,
            this.EntriesMaxItem,
            this.StatisticCheck,
            this.ColumnsMenu,
            this.IndexesCheck,
            this.EntryDescCheck,
            this.SelectAllCheck,
            this.HideEntriesCheck,
            this.StatisticViewToggle,
            this.ExportButton,
            this.PrintButton,
            this.HideIntermedCheck,
            this.CopyButton,
            this.FirstActionItem,
            this.LoadButton,
            this.EraseButton,
            this.CancelButton,
            this.CopyButton2,
            this.RefreshButton,
            this.ViewMenu,
            this.SelectAllButton,
            this.DeselectButton,
            this.FirstPageButton,
            this.PrevPageButton,
            this.NextPageButton,
            this.LastPageButton,
            this.ZoomInButton,
            this.ZoomOutButton,
            this.ClearFilterButton,
            this.ExportButton2,
            this.ShowTotalsCheck,
            this.ShowChartCheck,
            this.ShowFilterCheck,
            this.CloseButton});
            this.MainBarManager.MaxItemId = 61;
            this.MainBarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.SourceLookUp,
            this.SourceTypeEditor,
            this.ProgressEditor,
            this.ParameterEditor});
            // 
            // ToolBar
            // 
            this.ToolBar.BarName = "Core";
            this.ToolBar.DockCol = 0;
            this.ToolBar.DockRow = 0;
            this.ToolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.ToolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ModeEditor),
            new DevExpress.XtraBars.LinkPersistInfo(this.FilterItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.EntriesMaxItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.PageSizeItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.StatisticCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.ColumnsMenu)});
            this.ToolBar.OptionsBar.AllowQuickCustomization = false;
            this.ToolBar.OptionsBar.DisableCustomization = true;
            this.ToolBar.OptionsBar.DrawDragBorder = false;
            this.ToolBar.OptionsBar.UseWholeRow = true;
            this.ToolBar.Text = "Core";
            // 
            // ModeEditor
            // 
            this.ModeEditor.Caption = "Test";
            this.ModeEditor.Edit = this.SourceLookUp;
            this.ModeEditor.EditWidth = 250;
            this.ModeEditor.Id = 15;
            this.ModeEditor.Name = "bsiTest";
            this.ModeEditor.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.ModeEditor.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.ModeEditor.EditValueChanged += new System.EventHandler(this.UpdateBarVisibility);
            // 
            // SourceLookUp
            // 
            this.SourceLookUp.AutoHeight = false;
            this.SourceLookUp.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
            this.SourceLookUp.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.SourceLookUp.DisplayMember = "Name";
            this.SourceLookUp.Name = "rileDataChannels";
            this.SourceLookUp.NullText = "";
            this.SourceLookUp.ValueMember = "Name";
            // 
            // FilterItem
            // 
            this.FilterItem.Caption = "Result";
            this.FilterItem.Edit = this.SourceTypeEditor;
            this.FilterItem.EditWidth = 64;
            this.FilterItem.Id = 18;
            this.FilterItem.Name = "bsiResultsFile";
            this.FilterItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.FilterItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.FilterItem.EditValueChanged += new System.EventHandler(this.UpdateBarVisibility);
            // 
            // SourceTypeEditor
            // 
            this.SourceTypeEditor.AutoHeight = false;
            this.SourceTypeEditor.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
            this.SourceTypeEditor.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Description")});
            this.SourceTypeEditor.DisplayMember = "Name";
            this.SourceTypeEditor.Name = "rileResultsFile";
            this.SourceTypeEditor.NullText = "";
            this.SourceTypeEditor.ValueMember = "Name";
            // 
            // EntriesMaxItem
            // 
            this.EntriesMaxItem.Caption = "Create";
            this.EntriesMaxItem.Edit = this.ParameterEditor;
            this.EntriesMaxItem.EditWidth = 80;
            this.EntriesMaxItem.Id = 34;
            this.EntriesMaxItem.Name = "bsiCreate";
            this.EntriesMaxItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.EntriesMaxItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.EntriesMaxItem.EditValueChanged += new System.EventHandler(this.UpdateBarVisibility);
            // 
            // ParameterEditor
            // 
            this.ParameterEditor.AutoHeight = false;
            this.ParameterEditor.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
            this.ParameterEditor.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Value")});
            this.ParameterEditor.DisplayMember = "Name";
            this.ParameterEditor.Name = "rileCreate";
            this.ParameterEditor.NullText = "";
            this.ParameterEditor.ValueMember = "Name";
            // 
            // PageSizeItem
            // 
            this.PageSizeItem.Caption = "Processing";
            this.PageSizeItem.Edit = this.ProgressEditor;
            this.PageSizeItem.EditWidth = 100;
            this.PageSizeItem.Id = 32;
            this.PageSizeItem.Name = "bsiProgress";
            this.PageSizeItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.PageSizeItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // ProgressEditor
            // 
            this.ProgressEditor.Name = "rpiProgress";
            // 
            // StatisticCheck
            // 
            this.StatisticCheck.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.StatisticCheck.BindableChecked = true;
            this.StatisticCheck.Checked = true;
            this.StatisticCheck.Hint = "Fit to Window";
            this.StatisticCheck.Id = 7;
            this.StatisticCheck.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wsb;
            this.StatisticCheck.Name = "bsiFit11";
            this.StatisticCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleStatisticPanel);
            // 
            // ColumnsMenu
            // 
            this.ColumnsMenu.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ColumnsMenu.Id = 24;
            this.ColumnsMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.IndexesCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.EntryDescCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.SelectAllCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.CopyButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ExportButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.PrintButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.HideIntermedCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.EraseButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.CancelButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.ExportButton2),
            new DevExpress.XtraBars.LinkPersistInfo(this.CopyButton2, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ViewMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.RefreshButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.CloseButton)});
            this.ColumnsMenu.Name = "miView";
            this.ColumnsMenu.GetItemData += new System.EventHandler(this.UpdateButtonStates);
            // 
            // IndexesCheck
            // 
            this.IndexesCheck.Caption = "Notes";
            this.IndexesCheck.Id = 31;
            this.IndexesCheck.Name = "biComment";
            this.IndexesCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleBandVisibility);
            // 
            // EntryDescCheck
            // 
            this.EntryDescCheck.Caption = "Remark";
            this.EntryDescCheck.Id = 56;
            this.EntryDescCheck.Name = "EntryDescCheck";
            this.EntryDescCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleEntryDescBand);
            // 
            // SelectAllCheck
            // 
            this.SelectAllCheck.Caption = "Curve Labels";
            this.SelectAllCheck.Id = 38;
            this.SelectAllCheck.Name = "biCurve";
            // 
            // CopyButton
            // 
            this.CopyButton.Caption = "Ellipse";
            this.CopyButton.Id = 35;
            this.CopyButton.Name = "miListEllipse";
            this.CopyButton.ShortcutKeyDisplayString = "Ctrl+E";
            this.CopyButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMainViewItemClick);
            // 
            // ExportButton
            // 
            this.ExportButton.Caption = "Export";
            this.ExportButton.Id = 27;
            this.ExportButton.Name = "ExportButton";
            this.ExportButton.Tag = true;
            this.ExportButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleStatVisibility);
            // 
            // PrintButton
            // 
            this.PrintButton.Caption = "Exclude";
            this.PrintButton.Id = 28;
            this.PrintButton.Name = "bsiExclude";
            this.PrintButton.Tag = false;
            this.PrintButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleStatVisibility);
            // 
            // HideIntermedCheck
            // 
            this.HideIntermedCheck.Caption = "Print List";
            this.HideIntermedCheck.Id = 52;
            this.HideIntermedCheck.Name = "biPrintList";
            this.HideIntermedCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RefreshStatsOnClick);
            // 
            // EraseButton
            // 
            this.EraseButton.Caption = "Print...";
            this.EraseButton.Id = 53;
            this.EraseButton.Name = "biPrint";
            this.EraseButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EraseSelectedItem);
            // 
            // CancelButton
            // 
            this.CancelButton.Caption = "Eval Form";
            this.CancelButton.Id = 54;
            this.CancelButton.Name = "biEvaluationForm";
            this.CancelButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SplitSelectedFile);
            // 
            // ExportButton2
            // 
            this.ExportButton2.Caption = "miPrintHA";
            this.ExportButton2.Id = 55;
            this.ExportButton2.Name = "miPrintHA";
            this.ExportButton2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SaveEntries);
            // 
            // CopyButton2
            // 
            this.CopyButton2.Caption = "Print Field";
            this.CopyButton2.Id = 40;
            this.CopyButton2.Name = "miPrint";
            this.CopyButton2.ShortcutKeyDisplayString = "Ctrl+C";
            this.CopyButton2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CopySelectedRows);
            // 
            // ViewMenu
            // 
            this.ViewMenu.Caption = "max Load (N)";
            this.ViewMenu.Id = 42;
            this.ViewMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.SelectAllButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.DeselectButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.FirstPageButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.PrevPageButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.NextPageButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.LastPageButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.ZoomInButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.ZoomOutButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.ClearFilterButton)});
            this.ViewMenu.Name = "miPrintLoAd";
            // 
            // SelectAllButton
            // 
            this.SelectAllButton.Caption = "Width (mm)";
            this.SelectAllButton.Id = 43;
            this.SelectAllButton.Name = "miPrintWidth";
            // 
            // DeselectButton
            // 
            this.DeselectButton.Caption = "Thickness (mm)";
            this.DeselectButton.Id = 44;
            this.DeselectButton.Name = "miPrintHeight";
            // 
            // FirstPageButton
            // 
            this.FirstPageButton.Caption = "Width (mm)";
            this.FirstPageButton.Id = 45;
            this.FirstPageButton.Name = "miPrintThickness";
            // 
            // PrevPageButton
            // 
            this.PrevPageButton.Caption = "Length (mm)";
            this.PrevPageButton.Id = 46;
            this.PrevPageButton.Name = "miPrintSpareA1";
            // 
            // NextPageButton
            // 
            this.NextPageButton.Caption = "miPrintSpareA2";
            this.NextPageButton.Id = 47;
            this.NextPageButton.Name = "miPrintSpareA2";
            // 
            // LastPageButton
            // 
            this.LastPageButton.Caption = "miPrintSpareB1";
            this.LastPageButton.Id = 48;
            this.LastPageButton.Name = "miPrintSpareB1";
            // 
            // ZoomInButton
            // 
            this.ZoomInButton.Caption = "miPrintSpareB2";
            this.ZoomInButton.Id = 49;
            this.ZoomInButton.Name = "miPrintSpareB2";
            // 
            // ZoomOutButton
            // 
            this.ZoomOutButton.Caption = "Mass (kg)";
            this.ZoomOutButton.Id = 50;
            this.ZoomOutButton.Name = "miPrintSpareC1";
            // 
            // ClearFilterButton
            // 
            this.ClearFilterButton.Caption = "miPrintSpareC2";
            this.ClearFilterButton.Id = 51;
            this.ClearFilterButton.Name = "miPrintSpareC2";
            // 
            // RefreshButton
            // 
            this.RefreshButton.Caption = "Show &Detail";
            this.RefreshButton.Id = 39;
            this.RefreshButton.Name = "biShowDetail";
            // 
            // CloseButton
            // 
            this.CloseButton.Caption = "Parameters";
            this.CloseButton.Id = 60;
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BuildParameterMap);
            // 
            // TopDock
            // 
            this.TopDock.CausesValidation = false;
            this.TopDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopDock.Location = new System.Drawing.Point(0, 0);
            this.TopDock.Manager = this.MainBarManager;
            this.TopDock.Size = new System.Drawing.Size(840, 31);
            // 
            // BottomDock
            // 
            this.BottomDock.CausesValidation = false;
            this.BottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomDock.Location = new System.Drawing.Point(0, 320);
            this.BottomDock.Manager = this.MainBarManager;
            this.BottomDock.Size = new System.Drawing.Size(840, 0);
            // 
            // LeftDock
            // 
            this.LeftDock.CausesValidation = false;
            this.LeftDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftDock.Location = new System.Drawing.Point(0, 31);
            this.LeftDock.Manager = this.MainBarManager;
            this.LeftDock.Size = new System.Drawing.Size(0, 289);
            // 
            // RightDock
            // 
            this.RightDock.CausesValidation = false;
            this.RightDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightDock.Location = new System.Drawing.Point(840, 31);
            this.RightDock.Manager = this.MainBarManager;
            this.RightDock.Size = new System.Drawing.Size(0, 289);
            // 
            // HideEntriesCheck
            // 
            this.HideEntriesCheck.Caption = "Chart";
            this.HideEntriesCheck.GroupIndex = 1;
            this.HideEntriesCheck.Id = 25;
            this.HideEntriesCheck.Name = "bsiChart";
            this.HideEntriesCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleGrouping);
            // 
            // StatisticViewToggle
            // 
            this.StatisticViewToggle.Caption = "Summary";
            this.StatisticViewToggle.GroupIndex = 1;
            this.StatisticViewToggle.Id = 29;
            this.StatisticViewToggle.Name = "biSummary";
            this.StatisticViewToggle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleGrouping);
            // 
            // FirstActionItem
            // 
            this.FirstActionItem.Caption = "Evaluation Form";
            this.FirstActionItem.Id = 36;
            this.FirstActionItem.Name = "miFile";
            this.FirstActionItem.ShortcutKeyDisplayString = "Ctrl+E";
            this.FirstActionItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnJumpButtonClick);
            // 
            // LoadButton
            // 
            this.LoadButton.Caption = "Page Setup";
            this.LoadButton.Id = 37;
            this.LoadButton.Name = "miPrintSetup";
            this.LoadButton.ShortcutKeyDisplayString = "Ctrl+Shft+P";
            this.LoadButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnJumpButtonClick);
            // 
            // ShowTotalsCheck
            // 
            this.ShowTotalsCheck.Caption = "Close";
            this.ShowTotalsCheck.GroupIndex = 1;
            this.ShowTotalsCheck.Id = 57;
            this.ShowTotalsCheck.Name = "miListClose";
            this.ShowTotalsCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFixColumnClick);
            // 
            // ShowChartCheck
            // 
            this.ShowChartCheck.Caption = "Show Chart";
            this.ShowChartCheck.GroupIndex = 1;
            this.ShowChartCheck.Id = 58;
            this.ShowChartCheck.Name = "ShowChartCheck";
            this.ShowChartCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFixColumnClick);
            // 
            // ShowFilterCheck
            // 
            this.ShowFilterCheck.Caption = "Show Filter";
            this.ShowFilterCheck.GroupIndex = 1;
            this.ShowFilterCheck.Id = 59;
            this.ShowFilterCheck.Name = "ShowFilterCheck";
            this.ShowFilterCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFixColumnClick);
            // 
            // MainGrid
            // 
            this.MainGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.MainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainGrid.Location = new System.Drawing.Point(0, 0);
            this.MainGrid.MainView = this.bandedView;
            this.MainGrid.Name = "gcrSamplegc1StripChart";
            this.MainGrid.Size = new System.Drawing.Size(435, 204);
            this.MainGrid.TabIndex = 0;
            this.MainGrid.ToolTipController = this.TipController;
            this.MainGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedView});
            this.MainGrid.DoubleClick += new System.EventHandler(this.ProcessFocusedView);
            this.MainGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleGridKeyDown);
            this.MainGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ShowBandedContextMenu);
            // 
            // bandedView
            // 
            this.bandedView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.GeneralBand,
            this.TripBand,
            this.EntryBand,
            this.FileBand});
            this.bandedView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bandedView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.TripColumn,
            this.FileNameColumn,
            this.PositionColumn,
            this.EntryDescColumn});
            this.bandedView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.bandedView.GridControl = this.MainGrid;
            this.bandedView.Images = this.Icons;
            this.bandedView.Name = "advBandedGridView5";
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
            this.bandedView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.DrawDataCell);
            // 
            // GeneralBand
            // 
            this.GeneralBand.AppearanceHeader.Options.UseTextOptions = true;
            this.GeneralBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GeneralBand.Caption = "Printed";
            this.GeneralBand.Columns.Add(this.TripColumn);
            this.GeneralBand.Name = "gridBand27";
            this.GeneralBand.Tag = "gridBand27";
            this.GeneralBand.Visible = false;
            this.GeneralBand.VisibleIndex = -1;
            this.GeneralBand.Width = 80;
            // 
            // TripColumn
            // 
            this.TripColumn.AppearanceCell.Options.UseTextOptions = true;
            this.TripColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.TripColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.TripColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TripColumn.Caption = "Printed";
            this.TripColumn.FieldName = "Printed";
            this.TripColumn.Name = "GridColumn17";
            this.TripColumn.Visible = true;
            this.TripColumn.Width = 80;
            // 
            // TripBand
            // 
            this.TripBand.AppearanceHeader.Options.UseTextOptions = true;
            this.TripBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TripBand.Caption = "Status";
            this.TripBand.Columns.Add(this.FileNameColumn);
            this.TripBand.Name = "gridBand28";
            this.TripBand.Tag = "gridBand28";
            this.TripBand.Visible = false;
            this.TripBand.VisibleIndex = -1;
            this.TripBand.Width = 40;
            // 
            // FileNameColumn
            // 
            this.FileNameColumn.AppearanceCell.Options.UseTextOptions = true;
            this.FileNameColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.FileNameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.FileNameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FileNameColumn.Caption = "Status";
            this.FileNameColumn.FieldName = "Status";
            this.FileNameColumn.Name = "GridColumn18";
            this.FileNameColumn.Visible = true;
            this.FileNameColumn.Width = 40;
            // 
            // EntryBand
            // 
            this.EntryBand.AppearanceHeader.Options.UseTextOptions = true;
            this.EntryBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.EntryBand.Caption = "Position";
            this.EntryBand.Columns.Add(this.PositionColumn);
            this.EntryBand.Name = "EntryBand";
            this.EntryBand.Tag = "EntryBand";
            this.EntryBand.Visible = false;
            this.EntryBand.VisibleIndex = -1;
            this.EntryBand.Width = 80;
            // 
            // PositionColumn
            // 
            this.PositionColumn.AppearanceCell.Options.UseTextOptions = true;
            this.PositionColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PositionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.PositionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PositionColumn.Caption = "Position";
            this.PositionColumn.FieldName = "Position";
            this.PositionColumn.Name = "PositionColumn";
            this.PositionColumn.Visible = true;
            this.PositionColumn.Width = 80;
            // 
            // FileBand
            // 
            this.FileBand.AppearanceHeader.Options.UseTextOptions = true;
            this.FileBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FileBand.Caption = "Remark";
            this.FileBand.Columns.Add(this.EntryDescColumn);
            this.FileBand.Name = "gridBand29";
            this.FileBand.Tag = "gridBand29";
            this.FileBand.Visible = false;
            this.FileBand.VisibleIndex = -1;
            this.FileBand.Width = 480;
            // 
            // EntryDescColumn
            // 
            this.EntryDescColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.EntryDescColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.EntryDescColumn.Caption = "Remark";
            this.EntryDescColumn.FieldName = "Remark";
            this.EntryDescColumn.Name = "GridColumn20";
            this.EntryDescColumn.Visible = true;
            this.EntryDescColumn.Width = 480;
            // 
            // Icons
            // 
            this.Icons.ImageSize = new System.Drawing.Size(12, 11);
            this.Icons.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("Icons.ImageStream")));
            this.Icons.InsertImage(global::AutoGRAPHShell.UI.Properties.Resources.whc, "whc", typeof(global::AutoGRAPHShell.UI.Properties.Resources), 0);
            this.Icons.Images.SetKeyName(0, "whc");
            // 
            // TipController
            // 
            this.TipController.AutoPopDelay = 10000;
            this.TipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.OnGetToolTipInfo);
            // 
            // ArrayGrid
            // 
            this.ArrayGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ArrayGrid.Location = new System.Drawing.Point(0, 0);
            this.ArrayGrid.MainView = this.StatisticBandedView;
            this.ArrayGrid.Name = "ArrayGrid";
            this.ArrayGrid.Size = new System.Drawing.Size(435, 80);
            this.ArrayGrid.TabIndex = 0;
            this.ArrayGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.StatisticBandedView});
            // 
            // StatisticBandedView
            // 
            this.StatisticBandedView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.StatisticBandedView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.StatisticBandedView.GridControl = this.ArrayGrid;
            this.StatisticBandedView.Images = this.Icons;
            this.StatisticBandedView.Name = "StatisticBandedView";
            this.StatisticBandedView.OptionsBehavior.Editable = false;
            this.StatisticBandedView.OptionsBehavior.FocusLeaveOnTab = true;
            this.StatisticBandedView.OptionsCustomization.AllowColumnMoving = false;
            this.StatisticBandedView.OptionsCustomization.AllowFilter = false;
            this.StatisticBandedView.OptionsCustomization.AllowGroup = false;
            this.StatisticBandedView.OptionsCustomization.AllowQuickHideColumns = false;
            this.StatisticBandedView.OptionsCustomization.AllowSort = false;
            this.StatisticBandedView.OptionsMenu.EnableColumnMenu = false;
            this.StatisticBandedView.OptionsMenu.EnableFooterMenu = false;
            this.StatisticBandedView.OptionsMenu.EnableGroupPanelMenu = false;
            this.StatisticBandedView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.StatisticBandedView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.StatisticBandedView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.StatisticBandedView.OptionsNavigation.UseTabKey = false;
            this.StatisticBandedView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.StatisticBandedView.OptionsSelection.MultiSelect = true;
            this.StatisticBandedView.OptionsView.ColumnAutoWidth = false;
            this.StatisticBandedView.OptionsView.ShowColumnHeaders = false;
            this.StatisticBandedView.OptionsView.ShowGroupPanel = false;
            this.StatisticBandedView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.StatisticBandedView.OptionsView.ShowIndicator = false;
            this.StatisticBandedView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.StatisticBandedView.OptionsView.ShowViewCaption = true;
            this.StatisticBandedView.ViewCaption = "Statistics";
            this.StatisticBandedView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.DrawRowCell);
            // 
            // EntriesGrid
            // 
            this.EntriesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EntriesGrid.Location = new System.Drawing.Point(4, 4);
            this.EntriesGrid.MainView = this.DetailsView;
            this.EntriesGrid.MenuManager = this.MainBarManager;
            this.EntriesGrid.Name = "EntriesGrid";
            this.EntriesGrid.Size = new System.Drawing.Size(386, 253);
            this.EntriesGrid.TabIndex = 0;
            this.EntriesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DetailsView});
            this.EntriesGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ShowGridContextMenu);
            // 
            // DetailsView
            // 
            this.DetailsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.SummaryColumn,
            this.DateColumn,
            this.EntriesTotalColumn,
            this.FileColumn,
            this.SelectionColumn,
            this.DescriptionColumn});
            this.DetailsView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.DetailsView.GridControl = this.EntriesGrid;
            this.DetailsView.GroupFormat = "{1}";
            this.DetailsView.Name = "DetailsView";
            this.DetailsView.OptionsBehavior.AutoExpandAllGroups = true;
            this.DetailsView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.DetailsView.OptionsBehavior.FocusLeaveOnTab = true;
            this.DetailsView.OptionsCustomization.AllowColumnMoving = false;
            this.DetailsView.OptionsCustomization.AllowFilter = false;
            this.DetailsView.OptionsCustomization.AllowGroup = false;
            this.DetailsView.OptionsCustomization.AllowQuickHideColumns = false;
            this.DetailsView.OptionsMenu.EnableColumnMenu = false;
            this.DetailsView.OptionsMenu.EnableFooterMenu = false;
            this.DetailsView.OptionsMenu.EnableGroupPanelMenu = false;
            this.DetailsView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.DetailsView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.DetailsView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.DetailsView.OptionsNavigation.UseTabKey = false;
            this.DetailsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.DetailsView.OptionsView.ShowFooter = true;
            this.DetailsView.OptionsView.ShowGroupPanel = false;
            this.DetailsView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.DetailsView.OptionsView.ShowIndicator = false;
            this.DetailsView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.DetailsView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.EntriesTotalColumn, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.SummaryColumn, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.DateColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.DetailsView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnCheckStateChanged);
            // 
            // SummaryColumn
            // 
            this.SummaryColumn.Caption = "Chart";
            this.SummaryColumn.FieldName = "GroupName";
            this.SummaryColumn.Name = "SummaryColumn";
            this.SummaryColumn.OptionsColumn.AllowEdit = false;
            this.SummaryColumn.Width = 58;
            // 
            // DateColumn
            // 
            this.DateColumn.Caption = "Summary";
            this.DateColumn.FieldName = "Date";
            this.DateColumn.Name = "DateColumn";
            this.DateColumn.OptionsColumn.AllowEdit = false;
            this.DateColumn.Width = 58;
            // 
            // EntriesTotalColumn
            // 
            this.EntriesTotalColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.EntriesTotalColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.EntriesTotalColumn.Caption = "Entries";
            this.EntriesTotalColumn.FieldName = "Total";
            this.EntriesTotalColumn.Name = "EntriesTotalColumn";
            this.EntriesTotalColumn.OptionsColumn.AllowEdit = false;
            this.EntriesTotalColumn.OptionsColumn.AllowSize = false;
            this.EntriesTotalColumn.Visible = true;
            this.EntriesTotalColumn.VisibleIndex = 0;
            this.EntriesTotalColumn.Width = 199;
            // 
            // FileColumn
            // 
            this.FileColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.FileColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FileColumn.Caption = "Value";
            this.FileColumn.DisplayFormat.FormatString = "0.00";
            this.FileColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.FileColumn.FieldName = "Value";
            this.FileColumn.Name = "FileColumn";
            this.FileColumn.OptionsColumn.AllowEdit = false;
            this.FileColumn.OptionsColumn.AllowSize = false;
            this.FileColumn.OptionsColumn.FixedWidth = true;
            this.FileColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Value", "{0} Sets")});
            this.FileColumn.Visible = true;
            this.FileColumn.VisibleIndex = 1;
            this.FileColumn.Width = 60;
            // 
            // SelectionColumn
            // 
            this.SelectionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.SelectionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.SelectionColumn.Caption = "Selected";
            this.SelectionColumn.DisplayFormat.FormatString = "0.00";
            this.SelectionColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.SelectionColumn.FieldName = "SelectedCount";
            this.SelectionColumn.Name = "SelectionColumn";
            this.SelectionColumn.OptionsColumn.AllowEdit = false;
            this.SelectionColumn.OptionsColumn.AllowSize = false;
            this.SelectionColumn.OptionsColumn.FixedWidth = true;
            this.SelectionColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "SelectedCount", "{0} Sets")});
            this.SelectionColumn.ToolTip = "Selected entries";
            this.SelectionColumn.Visible = true;
            this.SelectionColumn.VisibleIndex = 2;
            this.SelectionColumn.Width = 60;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.DescriptionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DescriptionColumn.Caption = "Description";
            this.DescriptionColumn.FieldName = "Description";
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.DescriptionColumn.OptionsColumn.AllowSize = false;
            this.DescriptionColumn.OptionsColumn.FixedWidth = true;
            this.DescriptionColumn.Visible = true;
            this.DescriptionColumn.VisibleIndex = 3;
            this.DescriptionColumn.Width = 50;
            // 
            // MainSplitter
            // 
            this.MainSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSplitter.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.MainSplitter.Location = new System.Drawing.Point(0, 31);
            this.MainSplitter.Name = "splitContainerControl1";
            this.MainSplitter.Panel1.Controls.Add(this.DetailSplitter);
            this.MainSplitter.Panel2.Controls.Add(this.StatisticTabs);
            this.MainSplitter.Size = new System.Drawing.Size(840, 289);
            this.MainSplitter.SplitterPosition = 400;
            this.MainSplitter.TabIndex = 0;
            this.MainSplitter.SplitterPositionChanged += new System.EventHandler(this.SaveSplitterPosition);
            this.MainSplitter.Resize += new System.EventHandler(this.RestoreSplitterPosition);
            // 
            // DetailSplitter
            // 
            this.DetailSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DetailSplitter.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.DetailSplitter.Horizontal = false;
            this.DetailSplitter.Location = new System.Drawing.Point(0, 0);
            this.DetailSplitter.Name = "DetailSplitter";
            this.DetailSplitter.Panel1.Controls.Add(this.MainGrid);
            this.DetailSplitter.Panel2.Controls.Add(this.ArrayGrid);
            this.DetailSplitter.Size = new System.Drawing.Size(435, 289);
            this.DetailSplitter.SplitterPosition = 80;
            this.DetailSplitter.TabIndex = 2;
            this.DetailSplitter.SplitterPositionChanged += new System.EventHandler(this.SaveBandSplitterPosition);
            this.DetailSplitter.Resize += new System.EventHandler(this.RestoreBandSplitterPosition);
            // 
            // StatisticTabs
            // 
            this.StatisticTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StatisticTabs.Location = new System.Drawing.Point(0, 0);
            this.StatisticTabs.Name = "StatisticTabs";
            this.StatisticTabs.SelectedTabPage = this.TotalsPage;
            this.StatisticTabs.Size = new System.Drawing.Size(400, 289);
            this.StatisticTabs.TabIndex = 1;
            this.StatisticTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TotalsPage,
            this.ChartPage,
            this.ListPage});
            // 
            // TotalsPage
            // 
            this.TotalsPage.Controls.Add(this.EntriesGrid);
            this.TotalsPage.Name = "TotalsPage";
            this.TotalsPage.Padding = new System.Windows.Forms.Padding(4);
            this.TotalsPage.Size = new System.Drawing.Size(394, 261);
            this.TotalsPage.Text = "Totals";
            // 
            // ChartPage
            // 
            this.ChartPage.Controls.Add(this.fileGrid);
            this.ChartPage.Name = "ChartPage";
            this.ChartPage.Padding = new System.Windows.Forms.Padding(4);
            this.ChartPage.Size = new System.Drawing.Size(394, 261);
            this.ChartPage.Text = "Diagram";
            // 
            // fileGrid
            // 
            this.fileGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileGrid.Location = new System.Drawing.Point(4, 4);
            this.fileGrid.MainView = this.AdvancedGridView;
            this.fileGrid.MenuManager = this.MainBarManager;
            this.fileGrid.Name = "fileGrid";
            this.fileGrid.Size = new System.Drawing.Size(386, 253);
            this.fileGrid.TabIndex = 1;
            this.fileGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.AdvancedGridView});
            this.fileGrid.DoubleClick += new System.EventHandler(this.OnGridClickSelect);
            this.fileGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyDown);
            this.fileGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ShowStatContextMenu);
            // 
            // AdvancedGridView
            // 
            this.AdvancedGridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.SummaryBand,
            this.DetailBand,
            this.HeaderBand,
            this.FooterBand,
            this.MarkerBand});
            this.AdvancedGridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.StatusColumn,
            this.TimeColumn,
            this.TotalColumn,
            this.SpeedColumn,
            this.DistanceColumn,
            this.CountColumn,
            this.TypeColumn,
            this.ValueColumn});
            this.AdvancedGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.AdvancedGridView.GridControl = this.fileGrid;
            this.AdvancedGridView.GroupFormat = "{1}";
            this.AdvancedGridView.Name = "AdvancedGridView";
            this.AdvancedGridView.OptionsBehavior.Editable = false;
            this.AdvancedGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.AdvancedGridView.OptionsCustomization.AllowColumnMoving = false;
            this.AdvancedGridView.OptionsCustomization.AllowFilter = false;
            this.AdvancedGridView.OptionsCustomization.AllowGroup = false;
            this.AdvancedGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.AdvancedGridView.OptionsMenu.EnableColumnMenu = false;
            this.AdvancedGridView.OptionsMenu.EnableFooterMenu = false;
            this.AdvancedGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.AdvancedGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.AdvancedGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.AdvancedGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.AdvancedGridView.OptionsNavigation.UseAdvVertNavigation = false;
            this.AdvancedGridView.OptionsNavigation.UseTabKey = false;
            this.AdvancedGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.AdvancedGridView.OptionsSelection.MultiSelect = true;
            this.AdvancedGridView.OptionsView.ColumnAutoWidth = true;
            this.AdvancedGridView.OptionsView.ShowColumnHeaders = false;
            this.AdvancedGridView.OptionsView.ShowFooter = true;
            this.AdvancedGridView.OptionsView.ShowGroupPanel = false;
            this.AdvancedGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.AdvancedGridView.OptionsView.ShowIndicator = false;
            this.AdvancedGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.AdvancedGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.DrawRowSeparatorLine);
            this.AdvancedGridView.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.CalculateDateSummary);
            // 
            // SummaryBand
            // 
            this.SummaryBand.AppearanceHeader.Options.UseTextOptions = true;
            this.SummaryBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.SummaryBand.Caption = "Stub";
            this.SummaryBand.Columns.Add(this.StatusColumn);
            this.SummaryBand.Name = "gridBand30";
            this.SummaryBand.OptionsBand.AllowSize = false;
            this.SummaryBand.OptionsBand.FixedWidth = true;
            this.SummaryBand.VisibleIndex = 0;
            this.SummaryBand.Width = 40;
            // 
            // StatusColumn
            // 
            this.StatusColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.StatusColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.StatusColumn.DisplayFormat.FormatString = "0.0";
            this.StatusColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.StatusColumn.FieldName = "TestNo";
            this.StatusColumn.Name = "GridColumn21";
            this.StatusColumn.OptionsColumn.AllowSize = false;
            this.StatusColumn.OptionsColumn.FixedWidth = true;
            this.StatusColumn.RowCount = 2;
            this.StatusColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "TestNo", "{0} Sets")});
            this.StatusColumn.Visible = true;
            this.StatusColumn.Width = 40;
            // 
            // DetailBand
            // 
            this.DetailBand.AppearanceHeader.Options.UseTextOptions = true;
            this.DetailBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DetailBand.Caption = "Results";
            this.DetailBand.Columns.Add(this.TimeColumn);
            this.DetailBand.Columns.Add(this.TotalColumn);
            this.DetailBand.Name = "gridBand31";
            this.DetailBand.OptionsBand.AllowSize = false;
            this.DetailBand.VisibleIndex = 1;
            this.DetailBand.Width = 88;
            // 
            // TimeColumn
            // 
            this.TimeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.TimeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TimeColumn.FieldName = "LongResult";
            this.TimeColumn.Name = "GridColumn23";
            this.TimeColumn.Visible = true;
            this.TimeColumn.Width = 88;
            // 
            // TotalColumn
            // 
            this.TotalColumn.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.TotalColumn.AppearanceCell.ForeColor = System.Drawing.SystemColors.GrayText;
            this.TotalColumn.AppearanceCell.Options.UseFont = true;
            this.TotalColumn.AppearanceCell.Options.UseForeColor = true;
            this.TotalColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.TotalColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TotalColumn.FieldName = "ShortResult";
            this.TotalColumn.Name = "GridColumn24";
            this.TotalColumn.RowIndex = 1;
            this.TotalColumn.Visible = true;
            this.TotalColumn.Width = 88;
            // 
            // HeaderBand
            // 
            this.HeaderBand.AppearanceHeader.Options.UseTextOptions = true;
            this.HeaderBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.HeaderBand.Caption = "Speed";
            this.HeaderBand.Columns.Add(this.SpeedColumn);
            this.HeaderBand.Name = "HeaderBand";
            this.HeaderBand.OptionsBand.AllowSize = false;
            this.HeaderBand.OptionsBand.FixedWidth = true;
            this.HeaderBand.ToolTip = "Speed";
            this.HeaderBand.VisibleIndex = 2;
            this.HeaderBand.Width = 60;
            // 
            // SpeedColumn
            // 
            this.SpeedColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.SpeedColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.SpeedColumn.DisplayFormat.FormatString = "0.00";
            this.SpeedColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.SpeedColumn.FieldName = "Speed";
            this.SpeedColumn.Name = "SpeedColumn";
            this.SpeedColumn.OptionsColumn.FixedWidth = true;
            this.SpeedColumn.RowCount = 2;
            this.SpeedColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Speed", "{0} Sets")});
            this.SpeedColumn.Visible = true;
            this.SpeedColumn.Width = 60;
            // 
            // FooterBand
            // 
            this.FooterBand.AppearanceHeader.Options.UseTextOptions = true;
            this.FooterBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FooterBand.Caption = "Distance";
            this.FooterBand.Columns.Add(this.DistanceColumn);
            this.FooterBand.Columns.Add(this.CountColumn);
            this.FooterBand.Name = "FooterBand";
            this.FooterBand.OptionsBand.AllowSize = false;
            this.FooterBand.OptionsBand.FixedWidth = true;
            this.FooterBand.ToolTip = "Distance";
            this.FooterBand.VisibleIndex = 3;
            this.FooterBand.Width = 60;
            // 
            // DistanceColumn
            // 
            this.DistanceColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.DistanceColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DistanceColumn.DisplayFormat.FormatString = "0.00";
            this.DistanceColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.DistanceColumn.FieldName = "Distance";
            this.DistanceColumn.Name = "DistanceColumn";
            this.DistanceColumn.OptionsColumn.FixedWidth = true;
            this.DistanceColumn.Visible = true;
            this.DistanceColumn.Width = 60;
            // 
            // CountColumn
            // 
            this.CountColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.CountColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CountColumn.DisplayFormat.FormatString = "0.00";
            this.CountColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.CountColumn.FieldName = "Count";
            this.CountColumn.Name = "CountColumn";
            this.CountColumn.OptionsColumn.FixedWidth = true;
            this.CountColumn.RowIndex = 1;
            this.CountColumn.Visible = true;
            this.CountColumn.Width = 60;
            // 
            // MarkerBand
            // 
            this.MarkerBand.AppearanceHeader.Options.UseTextOptions = true;
            this.MarkerBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MarkerBand.Caption = "Time";
            this.MarkerBand.Columns.Add(this.TypeColumn);
            this.MarkerBand.Columns.Add(this.ValueColumn);
            this.MarkerBand.Name = "MarkerBand";
            this.MarkerBand.OptionsBand.AllowSize = false;
            this.MarkerBand.OptionsBand.FixedWidth = true;
            this.MarkerBand.ToolTip = "Time";
            this.MarkerBand.VisibleIndex = 4;
            this.MarkerBand.Width = 120;
            // 
            // TypeColumn
            // 
            this.TypeColumn.AppearanceCell.Options.UseTextOptions = true;
            this.TypeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.TypeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.TypeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TypeColumn.DisplayFormat.FormatString = "HH:mm:ss";
            this.TypeColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.TypeColumn.FieldName = "Start";
            this.TypeColumn.Name = "TypeColumn";
            this.TypeColumn.OptionsColumn.AllowSize = false;
            this.TypeColumn.OptionsColumn.FixedWidth = true;
            this.TypeColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "Start", "{0:HH:mm:ss}")});
            this.TypeColumn.Visible = true;
            this.TypeColumn.Width = 120;
            // 
            // ValueColumn
            // 
            this.ValueColumn.AppearanceCell.Options.UseTextOptions = true;
            this.ValueColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ValueColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ValueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ValueColumn.DisplayFormat.FormatString = "HH:mm:ss";
            this.ValueColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ValueColumn.FieldName = "End";
            this.ValueColumn.Name = "ValueColumn";
            this.ValueColumn.OptionsColumn.AllowSize = false;
            this.ValueColumn.OptionsColumn.FixedWidth = true;
            this.ValueColumn.RowIndex = 1;
            this.ValueColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "End", "{0:HH:mm:ss}")});
            this.ValueColumn.Visible = true;
            this.ValueColumn.Width = 120;
            // 
            // ListPage
            // 
            this.ListPage.Name = "detailTabPage";
            this.ListPage.Padding = new System.Windows.Forms.Padding(4);
            this.ListPage.Size = new System.Drawing.Size(394, 261);
            this.ListPage.Text = "Detail";
            // 
            // ColumnsPopup
            // 
            this.ColumnsPopup.Manager = this.MainBarManager;
            this.ColumnsPopup.Name = "biSpecMenu";
            this.ColumnsPopup.Popup += new System.EventHandler(this.UpdateButtonStates);
            // 
            // GridPopup
            // 
            this.GridPopup.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.HideEntriesCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.StatisticViewToggle),
            new DevExpress.XtraBars.LinkPersistInfo(this.ExportButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.PrintButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.HideIntermedCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.CloseButton, true)});
            this.GridPopup.Manager = this.MainBarManager;
            this.GridPopup.Name = "popRestore";
            this.GridPopup.Popup += new System.EventHandler(this.UpdateStatButtonState);
            // 
            // RowPopup
            // 
            this.RowPopup.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.FirstActionItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.LoadButton)});
            this.RowPopup.Manager = this.MainBarManager;
            this.RowPopup.Name = "popupMenu2";
            this.RowPopup.Popup += new System.EventHandler(this.UpdateAdvancedButtons);
            // 
            // WaitPanel
            // 
            this.WaitPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.WaitPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.WaitPanel.Appearance.Options.UseBackColor = true;
            this.WaitPanel.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F);
            this.WaitPanel.AppearanceCaption.Options.UseFont = true;
            this.WaitPanel.AppearanceDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.WaitPanel.AppearanceDescription.Options.UseFont = true;
            this.WaitPanel.BarAnimationElementThickness = 2;
            this.WaitPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.WaitPanel.Caption = "";
            this.WaitPanel.Description = "Processing";
            this.WaitPanel.ImageHorzOffset = 20;
            this.WaitPanel.Location = new System.Drawing.Point(320, 141);
            this.WaitPanel.Name = "biStatusBar";
            this.WaitPanel.ShowCaption = false;
            this.WaitPanel.Size = new System.Drawing.Size(200, 39);
            this.WaitPanel.TabIndex = 10;
            this.WaitPanel.Visible = false;
            // 
            // ContextPopup
            // 
            this.ContextPopup.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowTotalsCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowChartCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowFilterCheck)});
            this.ContextPopup.Manager = this.MainBarManager;
            this.ContextPopup.Name = "_popResults";
            // 
            // DataViewerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.WaitPanel);
            this.Controls.Add(this.MainSplitter);
            this.Controls.Add(this.LeftDock);
            this.Controls.Add(this.RightDock);
            this.Controls.Add(this.BottomDock);
            this.Controls.Add(this.TopDock);
            this.Name = "DataViewerPanel";
            this.ShowHideShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.R)));
            this.Size = new System.Drawing.Size(840, 320);
            this.Text = "Values";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.BuildViewSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ApplySettings);
            this.Load += new System.EventHandler(this.OnLoadInitialize);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceLookUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceTypeEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParameterEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProgressEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Icons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ArrayGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatisticBandedView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EntriesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainSplitter)).EndInit();
            this.MainSplitter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DetailSplitter)).EndInit();
            this.DetailSplitter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.StatisticTabs)).EndInit();
            this.StatisticTabs.ResumeLayout(false);
            this.TotalsPage.ResumeLayout(false);
            this.ChartPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AdvancedGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnsPopup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridPopup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RowPopup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContextPopup)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
