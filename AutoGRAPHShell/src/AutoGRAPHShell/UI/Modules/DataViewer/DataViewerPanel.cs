/*
 * A docked DevExpress module panel for browsing data entries, with a toolbar, lookups, banded
 * entry grids, a statistics grid and tabbed pages. The constructor builds the designer controls
 * and records the names of the fixed bands and columns. It also takes a snapshot of the band and
 * column counts of both banded views and copies the Columns menu links into the context menu. On
 * the first non-design Load, the panel fills the source-type and entry-type lookups and sets up
 * the total summary, then unsubscribes that handler. CollectViewSettings copies the current
 * toolbar checks, lookup values, column widths and layout sizes into a ViewSettings object for
 * persistence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using AGInterfaces;
using AutoGRAPHShell.Modules.DataViewer;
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

namespace AutoGRAPHShell.UI.Modules.DataViewer {
    public partial class DataViewerPanel : AGInterfaces.UI.ModuleControl {
        /// <summary>
        /// Static translatable text, so one value is shared by every panel instance rather than
        /// held per instance.
        /// </summary>
        [Translatable]
        public static string Error;
        [Translatable]
        public static string CellOverflow;

        /// <summary>
        /// Shell reference used by the panel; internal, so other code in the same assembly can read
        /// or set it.
        /// </summary>
        internal AGInterfaces.UI.IAutoGRAPHShell Shell;
        public Action<AGInterfaces.UI.IAutoGRAPHShell, bool> recreateThread;
        private string CurrentTitle;
        private Thread WorkerThread;
        /// <summary>
        /// Values offered in the entry-type lookup after its leading Auto item, each shown through
        /// the same format string in OnPanelLoad.
        /// </summary>
        private static readonly int[] EntryTypeValues;
        /// <summary>
        /// Saved as settings.totalHeight by CollectViewSettings.
        /// </summary>
        private int TotalHeight;
        /// <summary>
        /// Saved as settings.statisticWidth by CollectViewSettings.
        /// </summary>
        private int StatisticWidth;
        /// <summary>
        /// Packed bit by bit into the eight ints of settings.statisticShow, so at most 256 flags
        /// fit there.
        /// </summary>
        private bool[] StatisticFlags;
        private Guid ContextGuid;
        private DateTime[] Timestamps;
        private TimeZoneInfo DeviceTimeZone;
        private AddressDisplayPriority AddressPriority;
        private bool ShowAddresses;
        private byte[] RawData;
        private BitArray FlagBits;
        private int[] RowIndexes;
        private int[] ColumnIndexes;
        private int[] EntryKeys;
        private int[] ParamIndexes;
        private int[] SwitchIndexes;
        private BINParser.DeviceRecord[] DeviceRecords;
        private Color[] RowColors;
        private Color[] AlternateRowColors;
        private int[] SortOrder;
        private ImagingSettings ImagingOptions;
        private IDisposable DrawingResources;
        private SortedDictionary<string, AGInterfaces.DevSwitchPrmStatusInfo[]> SwitchStatusByName;
        private AGInterfaces.DevSwitchPrmStatusInfo[] SwitchStatuses;
        private AGInterfaces.DevSwitchPrmStatusInfo[] PendingSwitchStatuses;
        private DevPrmsGroupInfo[] paramGroups;
        private DevPrmsGroupInfo[] DisplayParamGroups;
        private bool IsLoaded;
        private Array[] Arrays;
        private DevPrmInfo CurrentParam;
        private bool[] ParamEnabled;
        /// <summary>
        /// BandCount, ColumnCount and the two Second counts are captured in the constructor right
        /// after InitializeComponent, so they hold the number of bands and columns the two banded
        /// views have at that moment.
        /// </summary>
        private int BandCount;
        private int ColumnCount;
        private Array[] SelectedDeviceGroupArrays;
        private DevPrmInfo SelectedDeviceParamInfo;
        private bool[] SelectedFlags;
        private int SecondBandCount;
        private int SecondColumnCount;
        private Pen GridPen;
        private Pen HighlightPen;
        private Color GridColor;
        private Color HighlightColor;
        private Pen BorderPen;
        private Pen TextPen;
        private Pen AccentPen;
        private Pen ShadowPen;
        private Pen LinePen;
        private Color FillColor;
        private Color StrokeColor;
        private Pen TopPen;
        private Pen BottomPen;
        private Pen LeftPen;
        private Pen RightPen;
        private Pen CenterPen;
        private string TitleText;
        private Pen SeparatorPen;
        private const int DefaultRowHeight = 40;
        private string DeviceName;
        private string DescriptionText;
        private bool IsFiltered;
        /// <summary>
        /// The fields from here on are the toolbar, menus, grids, bands and columns that the
        /// constructor expects InitializeComponent to have assigned before it reads their names and
        /// counts.
        /// </summary>
        private IContainer Components;
        private BarManager MenuManager;
        private Bar ToolBar;
        private BarDockControl TopDock;
        private BarDockControl BottomDock;
        private BarDockControl LeftDock;
        private BarDockControl RightDock;
        private BarCheckItem ShowStatisticsItem;
        private BarEditItem SourceEditItem;
        private RepositoryItemLookUpEdit SourceLookUp;
        private BandedGridView bandedView;
        private BarEditItem SourceTypeEditItem;
        private RepositoryItemLookUpEdit SourceTypeLookUp;
        private ImageCollection Images;
        private GridControl EntriesGrid;
        private BandedGridView StatisticsBandedView;
        private GridControl StatisticsGrid;
        private GridView StatisticsView;
        private GridColumn FirstGroupColumn;
        private GridColumn SecondGroupColumn;
        private GridColumn TotalColumn;
        private GridColumn IndexColumn;
        private GridColumn UnitColumn;
        private BarSubItem ColumnsMenu;
        private BarCheckItem ShowFileItem;
        private BarButtonItem CopyItem;
        private BarButtonItem RefreshItem;
        private BarCheckItem StatisticViewItem;
        private PopupMenu ContextMenu;
        private GridControl EntriesGrid2;
        internal SplitContainerControl ListSplitContainer;
        private XtraTabControl StatisticTabs;
        private XtraTabPage ParametersTabPage;
        private XtraTabPage StatisticTabPage;
        private XtraTabPage EntriesTabPage;
        private BandedGridColumn TripColumn;
        private BandedGridColumn FileColumn;
        private BandedGridColumn PositionColumn;
        private BandedGridColumn EntryDescColumn;
        private BarCheckItem IndexesItem;
        private RepositoryItemProgressBar ProgressBar;
        internal BarEditItem ViewSelectItem;
        private BarEditItem EntriesMaxItem;
        private RepositoryItemLookUpEdit EntryTypeLookUp;
        private SplitContainerControl BandSplitContainer;
        private GridBand MainBand;
        private GridBand FileBand;
        private GridBand FileBand2;
        private GridBand EntryDescBand;
        private GridControl FilesGrid;
        private AdvBandedGridView AdvancedView;
        private BandedGridColumn TimeColumn;
        private BandedGridColumn DateColumn;
        private BandedGridColumn AddressColumn;
        private BandedGridColumn StatusColumn;
        private BandedGridColumn ModeColumn;
        private BandedGridColumn CountColumn;
        private BandedGridColumn ErrorColumn;
        private GridBand TimeBand;
        private GridBand ValueBand;
        private BandedGridColumn NoteColumn;
        private GridBand NotesBand;
        private GridBand DetailBand;
        private GridBand SummaryBand;
        private PopupMenu EntriesMenu;
        private BarButtonItem ExportEntriesItem;
        private PopupMenu StatisticsMenu;
        private BarButtonItem ShowAllItem;
        private BarButtonItem HideAllItem;
        private BarCheckItem SyncWithPlayerItem;
        private BarButtonItem RefreshButton;
        private BarButtonItem CopyButton;
        private BarSubItem ExportMenu;
        private BarButtonItem PrintItem;
        private BarButtonItem ColumnsButton;
        private BarButtonItem SaveItem;
        private BarButtonItem ExpandButton;
        private BarButtonItem FilterButton;
        private BarButtonItem DeleteItem;
        private BarButtonItem CollapseButton;
        private BarButtonItem MoveDownItem;
        private BarButtonItem DeleteButton;
        private BarCheckItem HideIntermediateEntriesItem;
        private GridColumn SelectionColumn;
        private ProgressPanel LoadingPanel;
        private BarButtonItem ResetItem;
        private BarButtonItem ApplyItem;
        private BarButtonItem CancelItem;
        private BarCheckItem EntryDescItem;
        private ToolTipController ToolTips;
        private PopupMenu RowMenu;
        private BarCheckItem GridLinesItem;
        private BarCheckItem AutoFitItem;
        private BarCheckItem WrapTextItem;
        private BarButtonItem DeviceRecordsButton;

        /// <summary>
        /// The instance text fields below are set by field initializers, which run before the
        /// constructor body. Each panel therefore has its own strings ready before
        /// InitializeComponent is called.
        /// </summary>
        [Translatable]
        public string strPage = StringDecoder.DecodeString("", 60205);
        [Translatable]
        public string strOf = StringDecoder.DecodeString("", 60894);
        [Translatable]
        public string str_EntriesList = StringDecoder.DecodeString("", 62548);
        [Translatable]
        public string str_Auto = StringDecoder.DecodeString("", 60033);
        [Translatable]
        public string str_Autoselect = StringDecoder.DecodeString("", 63100);
        [Translatable]
        public string str_Error = StringDecoder.DecodeString("", 62057);
        /// <summary>
        /// Four column-name entries whose first element is String.Empty. The other three are
        /// resolved like the single strings around them.
        /// </summary>
        [Translatable]
        public string[] arr_columnNameAdd = new string[] { string.Empty, StringDecoder.DecodeString("", 59721), StringDecoder.DecodeString("", 60634), StringDecoder.DecodeString("", 63668) };
        [Translatable]
        public string str_TotalEntriesNumber = StringDecoder.DecodeString("", 57423);
        [Translatable]
        public string str_EntryOutOfTrips = StringDecoder.DecodeString("", 63723);
        [Translatable]
        public string str_CopiedRows = StringDecoder.DecodeString("", 58625);
        [Translatable]
        public string str_Info = StringDecoder.DecodeString("", 61778);
        [Translatable]
        public string Question = StringDecoder.DecodeString("", 60043);
        [Translatable]
        public string FileOverwriteQuestion = StringDecoder.DecodeString("", 62563);
        [Translatable]
        public string str_NameOfParameter = StringDecoder.DecodeString("", 62891);
        [Translatable]
        public string str_DescriptionOfParameter = StringDecoder.DecodeString("", 58131);
        [Translatable]
        public string str_NameOfGroup = StringDecoder.DecodeString("", 58041);
        [Translatable]
        public string str_HintCurVal = StringDecoder.DecodeString("", 62273);
        [Translatable]
        public string str_HintNextVal = StringDecoder.DecodeString("", 60243);
        [Translatable]
        public string str_HintPrevVal = StringDecoder.DecodeString("", 63186);
        [Translatable]
        public string str_HintNotUpdated = StringDecoder.DecodeString("", 59497);
        [Translatable]
        public string str_HintTime = StringDecoder.DecodeString("", 63392);
        [Translatable]
        public string str_HintFilePosition = StringDecoder.DecodeString("", 59485);
        /// <summary>
        /// Five header strings for the parameters view, resolved the same way as the single strings
        /// above.
        /// </summary>
        [Translatable]
        public string[] arr_ParametersHeaders = new string[] { StringDecoder.DecodeString("", 59936), StringDecoder.DecodeString("", 59759), StringDecoder.DecodeString("", 60754), StringDecoder.DecodeString("", 59228), StringDecoder.DecodeString("", 61913) };

        /// <summary>
        /// Starts at -2 and is not changed by the code here.
        /// </summary>
        private int InitialState = -2;
        private List<FixedPrm> FixedBands = new List<FixedPrm>();
        /// <summary>
        /// BandNames and ColumnNames are filled in the constructor with the Name values of four
        /// designer bands and four designer columns.
        /// </summary>
        private readonly HashSet<string> BandNames = new HashSet<string>();
        private readonly HashSet<string> ColumnNames = new HashSet<string>();
        private readonly string DefaultTitle = StringDecoder.DecodeString("", 61686);
        /// <summary>
        /// Starts at -1, a value that is never a valid row index.
        /// </summary>
        private int SelectedRowIndex = -1;
        private Size MinimumSize = Size.Empty;
        private Size PreviousSize = Size.Empty;
        private readonly ImageAttributes ImageFilter = new ImageAttributes();
        /// <summary>
        /// Alpha is 0, so this brush paints fully transparent colour.
        /// </summary>
        private SolidBrush BackgroundBrush = new SolidBrush(Color.FromArgb(0, 0, 0, 0));

        /// <summary>
        /// Order matters here: InitializeComponent creates the bands, columns and menus, so reading
        /// their Name values, counts or links any earlier would dereference null fields.
        /// </summary>
        public DataViewerPanel() {
            InitializeComponent();

            BandNames.Add(MainBand.Name);
            BandNames.Add(FileBand.Name);
            BandNames.Add(FileBand2.Name);
            BandNames.Add(EntryDescBand.Name);

            ColumnNames.Add(TripColumn.Name);
            ColumnNames.Add(FileColumn.Name);
            ColumnNames.Add(PositionColumn.Name);
            ColumnNames.Add(EntryDescColumn.Name);

            InitializeItemEvents();

            // Counts are read only after designer setup, so they reflect the bands and columns
            // created by InitializeComponent.
            BandCount = bandedView.Bands.Count;
            ColumnCount = bandedView.Columns.Count;
            SecondBandCount = StatisticsBandedView.Bands.Count;
            SecondColumnCount = StatisticsBandedView.Columns.Count;

            // Every link of the Columns submenu is also added to ContextMenu, so the right-click
            // menu offers the same column entries as the toolbar menu.
            foreach (LinkPersistInfo link in ColumnsMenu.LinksPersistInfo)
                ContextMenu.LinksPersistInfo.Add(link);
        }

        /// <summary>
        /// One-shot Load handler that fills the lookups at runtime; it is kept out of the
        /// constructor so design-time hosting does not run it.
        /// </summary>
        private void OnPanelLoad(object sender, EventArgs e) {
            // In design mode the handler returns before unsubscribing, so it stays attached to
            // Load.
            if (DesignMode)
                return;

            // A Custom summary type means the footer value is not computed by the grid itself;
            // only the display format is set here.
            TotalColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            TotalColumn.SummaryItem.DisplayFormat = str_TotalEntriesNumber;

            // Enum.GetValues returns the SourceType members sorted by their underlying values, so
            // the item at index 0 is the lowest-valued member.
            var sourceTypes = (SourceType[])Enum.GetValues(typeof(SourceType));
            var sourceItems = new LookUpEditItem[sourceTypes.Length];
            // The lowest-valued source type is shown as the Auto text, while every other member is
            // shown by its enum name. With three members A, B and C, the list reads Auto, B, C.
            sourceItems[0] = new LookUpEditItem(sourceTypes[0], str_Auto);
            for (int i = 1; i < sourceTypes.Length; i++)
                sourceItems[i] = new LookUpEditItem(sourceTypes[i], sourceTypes[i].ToString());
            SourceTypeLookUp.DataSource = sourceItems;
            // Setting DropDownRows to the item count lets the whole list show without scrolling.
            SourceTypeLookUp.DropDownRows = sourceItems.Length;

            // One extra slot holds the leading Auto item with value 0. With three EntryTypeValues
            // the array has four items: Auto, then the three formatted values.
            var entryTypeItems = new LookUpEditItem[EntryTypeValues.Length + 1];
            entryTypeItems[0] = new LookUpEditItem(0, str_Auto);
            for (int i = 0; i < EntryTypeValues.Length; i++)
                entryTypeItems[i + 1] = new LookUpEditItem(EntryTypeValues[i], EntryTypeValues[i].ToString(StringDecoder.DecodeString("", 59131)));
            EntryTypeLookUp.DataSource = entryTypeItems;
            EntryTypeLookUp.DropDownRows = entryTypeItems.Length;

            // EntriesGrid2 style changes are routed to OnLookAndFeelChanged from this point on.
            EntriesGrid2.LookAndFeel.StyleChanged += OnLookAndFeelChanged;
            // Unsubscribing makes the lookup setup run only once per panel, even if Load is raised
            // again.
            Load -= OnPanelLoad;
        }

        /// <summary>
        /// Fills a ViewSettings object from the current UI state. A SettingsObject of any other
        /// type, or a null one, is left untouched.
        /// </summary>
        private void CollectViewSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e) {
            var settings = e.SettingsObject as ViewSettings;
            if (settings == null)
                return;

            string moduleName = null;
            // With no source chosen, or when the shell finds no module for the guid,
            // sourceModuleName is stored as null.
            if (SourceEditItem.EditValue != null) {
                // The explicit cast requires e.ShellProvider to implement
                // AGInterfaces.IAutoGRAPHShell; any other provider throws InvalidCastException.
                ModuleInfo moduleInfo = ((AGInterfaces.IAutoGRAPHShell)e.ShellProvider).GetModuleInfo(((SourceModuleInfo)SourceEditItem.EditValue).guid);
                if (moduleInfo != null)
                    moduleName = moduleInfo.Name;
            }
            settings.sourceModuleName = moduleName;

            // Both casts unbox the editor values, so each EditValue must hold a boxed SourceType
            // or int. A null value throws NullReferenceException here, before the remaining
            // settings are written.
            settings.sourceType = (SourceType)SourceTypeEditItem.EditValue;
            settings.entriesMax = (int)EntriesMaxItem.EditValue;
            settings.indexes = IndexesItem.Checked;
            settings.entryDesc = EntryDescItem.Checked;
            settings.tripColumnWidth = TripColumn.Width;
            settings.fileColumnWidth = FileColumn.Width;
            settings.positionColumnWidth = PositionColumn.Width;
            settings.entryDescColumnWidth = EntryDescColumn.Width;
            settings.syncWithPlayer = SyncWithPlayerItem.Checked;
            settings.hideIntermedEntries = HideIntermediateEntriesItem.Checked;
            settings.totalHeight = TotalHeight;
            settings.statistic = ShowStatisticsItem.Checked;
            settings.statisticWidth = StatisticWidth;
            settings.statisticPageIndex = StatisticTabs.SelectedTabPageIndex;
            settings.statisticShow = new int[8];
            // BitArray packs the bools least-significant bit first into settings.statisticShow.
            // Flags {true, false, true} give statisticShow[0] == 5. More than 256 flags would
            // overflow the eight ints and make CopyTo throw, and a null StatisticFlags makes the
            // BitArray constructor throw.
            new BitArray(StatisticFlags).CopyTo(settings.statisticShow, 0);

            // ShowFileItem takes precedence over StatisticViewItem. When neither is checked,
            // settings.statisticView keeps whatever value it already had.
            if (ShowFileItem.Checked)
                settings.statisticView = View.File;
            else if (StatisticViewItem.Checked)
                settings.statisticView = View.Statistic;
        }
    }
}
