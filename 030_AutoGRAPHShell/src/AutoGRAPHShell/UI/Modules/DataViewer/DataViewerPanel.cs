/*
 * A DevExpress module control that shows a banded data table, with an optional statistics area
 * beside it. The constructor builds the layout and seeds the sets of band and column names that
 * start visible. It then records how many bands and columns the main and statistics banded views
 * hold. OnLoadInitialize fills the source-type and parameter-count lookup editors once, then
 * detaches itself from Load. BuildViewSettings copies the current toolbar, column and statistics
 * state into a ViewSettings object when the shell asks for settings.
 */
namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Threading;
    using global::AutoGRAPHShell.Modules.DataViewer;
    using AGInterfaces;
    using AGInterfaces.UI;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;
    using DevExpress.XtraWaitForm;
    using View = global::AutoGRAPHShell.Modules.DataViewer.View;

    public partial class DataViewerPanel : ModuleControl
    {
        #region Life Cycle



        /// <summary>
        /// Every band and column field read below must already be assigned when its Name is read,
        /// or a NullReferenceException is thrown, so BuildLayout has to come first.
        /// </summary>
        public DataViewerPanel()
        {
            BuildLayout();

            // Only these four bands and four columns are marked visible here; because the sets are
            // HashSets, adding a name twice has no effect.
            VisibleBandNames.Add(GeneralBand.Name);
            VisibleBandNames.Add(TripBand.Name);
            VisibleBandNames.Add(EntryBand.Name);
            VisibleBandNames.Add(FileBand.Name);

            VisibleColumnNames.Add(TripColumn.Name);
            VisibleColumnNames.Add(FileNameColumn.Name);
            VisibleColumnNames.Add(PositionColumn.Name);
            VisibleColumnNames.Add(EntryDescColumn.Name);

            sgf();

            // The counts are snapshots taken after sgf() runs, so they reflect the views as they
            // stand at that point, not any bands or columns added later.
            BandCount = bandedView.Bands.Count;
            ColumnCount = bandedView.Columns.Count;
            StatisticBandCount = StatisticBandedView.Bands.Count;
            StatisticColumnCount = StatisticBandedView.Columns.Count;

            // ColumnsPopup receives every link entry from ColumnsMenu, so the popup offers the
            // same column entries as the toolbar submenu.
            foreach (LinkPersistInfo link in ColumnsMenu.LinksPersistInfo)
                ColumnsPopup.LinksPersistInfo.Add(link);
        }



        #endregion
        #region Read-Write Properties

        /// <summary>
        /// Static, so one value is shared by all panels, and it stays null until something assigns
        /// it.
        /// </summary>
        [Translatable]
        public static string Error;

        [Translatable]
        public static string CellOverflow;

        [Translatable]
        public string strPage = "Page";

        [Translatable]
        public string strOf = "of";
        [Translatable]
        public string str_EntriesList = "Table";
        [Translatable]
        public string str_Auto = "Auto";
        [Translatable]
        public string str_Autoselect = "Autoselect";
        [Translatable]
        public string str_Error = "Error";
        /// <summary>
        /// Four entries, the first of them empty.
        /// </summary>
        [Translatable]
        public string[] arr_columnNameAdd = new[] { string.Empty, "Id", "Time", "Trip" };
        [Translatable]
        public string str_TotalEntriesNumber = "Total: {0}";
        [Translatable]
        public string str_EntryOutOfTrips = "Out of trips";

        [Translatable]
        public string str_CopiedRows = "Copied rows: {0}";

        [Translatable]
        public string str_Info = "Hint";

        [Translatable]
        public string Question = "Question";

        [Translatable]
        public string FileOverwriteQuestion = "File overwrite warning!\n\"{0}\" already exist!\nWould you like to overwrite it? ";

        [Translatable]
        public string str_NameOfParameter = "Name of parameter";
        [Translatable]
        public string str_DescriptionOfParameter = "Description of parameter";
        [Translatable]
        public string str_NameOfGroup = "Name of group";
        [Translatable]
        public string str_HintCurVal = "Search by parameter value";
        [Translatable]
        public string str_HintNextVal = "Search for the next occurrence of the parameter value";
        [Translatable]
        public string str_HintPrevVal = "Search for the previous occurrence of the parameter value";
        [Translatable]
        public string str_HintNotUpdated = "Parameter not updated!";
        [Translatable]
        public string str_HintTime = "Search by time";
        [Translatable]
        public string str_HintFilePosition = "Search by position";
        /// <summary>
        /// Five headers, one per parameter property shown.
        /// </summary>
        [Translatable]
        public string[] arr_ParametersHeaders = new[] { "Name of parameter", "Description of parameter", "Dynamic/Static", "Type", "Size, bytes" };

        #endregion
        #region Constants & Readonly & Static Fields & Fields

        int BaseOffset = -2;

        List<FixedPrm> fixedParams = new List<FixedPrm>();
        readonly HashSet<string> VisibleBandNames = new HashSet<string>();
        readonly HashSet<string> VisibleColumnNames = new HashSet<string>();
        readonly string TitleText = "sourceFilePath";

        internal AGInterfaces.UI.IAutoGRAPHShell Shell;

        public Action<AGInterfaces.UI.IAutoGRAPHShell, bool> recreateThread;

        string StatusText;

        Thread RefreshThread;
        /// <summary>
        /// Starts at -1, which lies outside any zero-based row index.
        /// </summary>
        int SelectedRowIndex = -1;

        /// <summary>
        /// Five sizes offered by ParameterEditor after its leading Auto entry, which has key 0.
        /// </summary>
        static readonly int[] ParameterIndexes = new[] { 16, 32, 48, 64, 128 };

        int TotalHeight;

        int StatisticWidth;

        bool[] ExcludedItems;

        Guid DeviceGuid;

        DateTime[] EntryDates;

        TimeZoneInfo TargetTimeZone;

        AddressDisplayPriority AddressPriority;

        bool AutoUpdate;

        byte[] ItemKeys;

        BitArray IndexFlags;

        int[] ColumnWidths, BandWidths, ColumnIndexes, BandIndexes, SecondaryCounts;
        int[] RowHeights;

        BINParser.DeviceRecord[] DeviceRecords;

        Color[] primaryColors, secondaryColors;

        ImagingSettings ImagingOptions;

        IDisposable DrawCache;
        SortedDictionary<string, DevSwitchPrmStatusInfo[]> StatusesByName;
        DevSwitchPrmStatusInfo[] StatusesSetOne, PendingSwitchStatuses;

        DevPrmsGroupInfo[] paramGroups;

        DevPrmsGroupInfo[] VisibleParameterGroups;

        bool IsDirty;

        Size CellSize = Size.Empty;

        Size HeaderSize = Size.Empty;

        Array[] ColumnValueArrays;
        DevPrmInfo ColumnParameter;
        bool[] ColumnFlags;
        int BandCount;
        int ColumnCount;
        readonly ImageAttributes ImageTinter = new ImageAttributes();
        /// <summary>
        /// Alpha 0 makes this brush fully transparent.
        /// </summary>
        SolidBrush BackgroundBrush = new SolidBrush(Color.FromArgb(alpha: 0, red: 0, green: 0, blue: 0));

        Array[] DataArrays;
        DevPrmInfo PendingParameter;
        bool[] ParameterSelection;
        int StatisticBandCount;
        int StatisticColumnCount;

        string SourceName;
        string FinalColorParamName;
        bool ColoringColumns;

        #endregion
        #region Pens& Description
        #region statistic
        private Pen GridPen;
        private Pen HeaderPen;
        Color BlendedTopColor;
        Color BlendedSecondColor;
        Pen AxisPen, DashedPen, GuidePen, AccentPen, BorderPen;
        Color TextColor;
        Color ShadowColor;
        Pen CursorPen, FramePen, TrackPen, WindowAccentPen, OverlayPen;
        string ActiveFilter;
        Pen BorderPen2;
        private const int DefaultPageSize = 40;
        #endregion
        #endregion

        #region Designer Fields
        private IContainer Components;
        private BarManager MainBarManager;
        private Bar ToolBar;
        private BarDockControl TopDock;
        private BarDockControl BottomDock;
        private BarDockControl LeftDock;
        private BarDockControl RightDock;
        private BarCheckItem StatisticCheck;
        private BarEditItem ModeEditor;
        private RepositoryItemLookUpEdit SourceLookUp;
        private BandedGridView bandedView;
        private BarEditItem FilterItem;
        private RepositoryItemLookUpEdit SourceTypeEditor;
        private ImageCollection Icons;
        private GridControl ArrayGrid;
        private BandedGridView StatisticBandedView;
        private GridControl EntriesGrid;
        private GridView DetailsView;
        private GridColumn SummaryColumn;
        private GridColumn DateColumn;
        private GridColumn EntriesTotalColumn;
        private GridColumn FileColumn;
        private GridColumn DescriptionColumn;
        private BarSubItem ColumnsMenu;
        private BarCheckItem HideEntriesCheck;
        private BarButtonItem ExportButton;
        private BarButtonItem PrintButton;
        private BarCheckItem StatisticViewToggle;
        private PopupMenu ColumnsPopup;
        private GridControl MainGrid;
        internal SplitContainerControl MainSplitter;
        private XtraTabControl StatisticTabs;
        private XtraTabPage TotalsPage;
        private XtraTabPage ChartPage;
        private XtraTabPage ListPage;
        private BandedGridColumn TripColumn;
        private BandedGridColumn FileNameColumn;
        private BandedGridColumn PositionColumn;
        private BandedGridColumn EntryDescColumn;
        private BarCheckItem IndexesCheck;
        private RepositoryItemProgressBar ProgressEditor;
        internal BarEditItem PageSizeItem;
        private BarEditItem EntriesMaxItem;
        private RepositoryItemLookUpEdit ParameterEditor;
        private SplitContainerControl DetailSplitter;
        private GridBand GeneralBand;
        private GridBand TripBand;
        private GridBand EntryBand;
        private GridBand FileBand;
        private GridControl fileGrid;
        private AdvBandedGridView AdvancedGridView;
        private BandedGridColumn StatusColumn;
        private BandedGridColumn TimeColumn;
        private BandedGridColumn SpeedColumn;
        private BandedGridColumn DistanceColumn;
        private BandedGridColumn CountColumn;
        private BandedGridColumn TypeColumn;
        private BandedGridColumn ValueColumn;
        private GridBand SummaryBand;
        private GridBand DetailBand;
        private BandedGridColumn TotalColumn;
        private GridBand HeaderBand;
        private GridBand FooterBand;
        private GridBand MarkerBand;
        private PopupMenu GridPopup;
        private BarButtonItem CopyButton;
        private PopupMenu RowPopup;
        private BarButtonItem FirstActionItem;
        private BarButtonItem LoadButton;
        private BarCheckItem SelectAllCheck;
        private BarButtonItem RefreshButton;
        private BarButtonItem CopyButton2;
        private BarSubItem ViewMenu;
        private BarButtonItem SelectAllButton;
        private BarButtonItem DeselectButton;
        private BarButtonItem FirstPageButton;
        private BarButtonItem PrevPageButton;
        private BarButtonItem NextPageButton;
        private BarButtonItem LastPageButton;
        private BarButtonItem ZoomInButton;
        private BarButtonItem ZoomOutButton;
        private BarButtonItem ClearFilterButton;
        private BarCheckItem HideIntermedCheck;
        private GridColumn SelectionColumn;
        private ProgressPanel WaitPanel;
        private BarButtonItem SecondaryButton;
        private BarButtonItem CancelButton;
        private BarButtonItem ExportButton2;
        private BarCheckItem EntryDescCheck;
        private ToolTipController TipController;
        private PopupMenu ContextPopup;
        private BarCheckItem ShowTotalsCheck;
        private BarCheckItem ShowChartCheck;
        private BarCheckItem ShowFilterCheck;
        private BarButtonItem CloseButton;
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns early in design mode, leaving the Load subscription in place. Source-type items
        /// are built from Enum.GetValues, which returns values sorted by their underlying value.
        /// The first value is labelled with str_Auto and the rest use their enum names. An enum
        /// with no values would make i[0] throw IndexOutOfRangeException.
        /// </summary>
        private void OnLoadInitialize(object e, EventArgs f)
        {
            SourceType[] g;
            LookUpEditItem[] i, n;
            int p, r, s;

            if (base.DesignMode)
                return;

            EntriesTotalColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            g = (SourceType[])Enum.GetValues(typeof(SourceType));


            EntriesTotalColumn.SummaryItem.DisplayFormat = str_TotalEntriesNumber;
            i = new LookUpEditItem[g.Length];

            i[0] = new LookUpEditItem(g[0], str_Auto);

            for (p = 1; p < g.Length; p++)
            {
                i[p] = new LookUpEditItem(g[p], g[p].ToString());
            }

            SourceTypeEditor.DataSource = i;
            SourceTypeEditor.DropDownRows = i.Length;

            // One slot more than ParameterIndexes, for the Auto entry at index 0.
            n = new LookUpEditItem[ParameterIndexes.Length + 1];
            n[0] = new LookUpEditItem(0, str_Auto);

            // r walks the source array and s the target, one slot ahead. The result is n =
            // {0:Auto, 16:"16", 32:"32", 48:"48", 64:"64", 128:"128"}, six items.
            for (r = 0, s = 1; r < ParameterIndexes.Length; r++, s++)
                n[s] = new LookUpEditItem(ParameterIndexes[r], ParameterIndexes[r].ToString("d"));

            ParameterEditor.DataSource = n;
            // DropDownRows equals the item count, so the whole list shows without scrolling.
            ParameterEditor.DropDownRows = n.Length;
            MainGrid.LookAndFeel.StyleChanged += new System.EventHandler(OnLookAndFeelChanged);
            // Unsubscribing here makes the lookup setup run once, even if Load is raised again.
            Load -= new System.EventHandler(OnLoadInitialize);

        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Ignores any settings object that is not a ViewSettings. The unboxing casts of
        /// FilterItem.EditValue and EntriesMaxItem.EditValue require a boxed SourceType and a boxed
        /// int. A null value there throws NullReferenceException, and a value of another type
        /// throws InvalidCastException.
        /// </summary>
        void BuildViewSettings(object e, ControlSettingsEventArgs f)
        {
            var x = f.SettingsObject as ViewSettings;

            if (x == null)
                return;

            // Stays null when no module is chosen in ModeEditor, or when the shell returns no info
            // for the chosen guid.
            string g = null;

            if (ModeEditor.EditValue != null)
            {
                // ModeEditor.EditValue must hold a SourceModuleInfo, and f.ShellProvider must
                // implement AGInterfaces.IAutoGRAPHShell, or the casts throw.
                var info = ((AGInterfaces.IAutoGRAPHShell)f.ShellProvider).GetModuleInfo(((SourceModuleInfo)ModeEditor.EditValue).guid);
                if (info != null)
                    g = info.Name;
            }

            x.sourceModuleName = g;

            x.sourceType = (SourceType)FilterItem.EditValue;
            x.entriesMax = (int)EntriesMaxItem.EditValue;
            x.indexes = IndexesCheck.Checked;
            x.entryDesc = EntryDescCheck.Checked;
            x.tripColumnWidth = TripColumn.Width;
            x.fileColumnWidth = FileNameColumn.Width;
            x.positionColumnWidth = PositionColumn.Width;
            x.entryDescColumnWidth = EntryDescColumn.Width;
            x.syncWithPlayer = SelectAllCheck.Checked;
            x.hideIntermedEntries = HideIntermedCheck.Checked;
            x.totalHeight = TotalHeight;
            x.statistic = StatisticCheck.Checked;
            x.statisticWidth = StatisticWidth;
            x.statisticPageIndex = StatisticTabs.SelectedTabPageIndex;
            // BitArray packs the bools 32 to an int, so eight ints hold up to 256 flags; more than
            // that makes CopyTo throw ArgumentException. A null ExcludedItems throws
            // ArgumentNullException. Example: ExcludedItems = {true, false, true} sets bits 0 and
            // 2, giving statisticShow[0] = 5.
            x.statisticShow = new int[8];
            new BitArray(ExcludedItems).CopyTo(x.statisticShow, 0);

            // HideEntriesCheck takes priority: it forces Table and returns before the toggle is
            // looked at. If neither check is set, statisticView keeps whatever value the settings
            // object already held.
            if (HideEntriesCheck.Checked)
            {
                x.statisticView = View.Table;
                return;
            }

            if (StatisticViewToggle.Checked)
                x.statisticView = View.AdvancedTable;
        }
        #endregion
    }
}
