/*
 * Hosts the trips panel, a module control built around a banded grid, a trip tree and bar menus,
 * plus the state used to fill and draw them. The constructor builds the designer controls, then
 * records how many bands and columns exist and their names, shares the context submenu entries
 * with the main popup menu, and binds the area-grouping lookup. GetCellText decides a cell's text
 * from the kind of object stored in the column's Tag. OnLoadGrid runs once on Load to hook style
 * changes and build the multi-language column captions, and it needs Shell to be set by then.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using AGInterfaces;
using AutoGRAPHShell.Modules.TripsSelector;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraWaitForm;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : AGInterfaces.UI.ModuleControl
    {
        /// <summary>
        /// Dereferenced in OnLoadGrid to read TwoLetterLang, so it must be assigned before the
        /// control's Load event is raised or that handler throws a NullReferenceException.
        /// </summary>
        internal AGInterfaces.UI.IAutoGRAPHShell Shell;

        internal Action<AGInterfaces.IAutoGRAPHShell, bool, bool, bool> RefreshAction;

        private string lastPresetName;

        internal Dictionary<Guid, List<AGFixedBandInfo>> GroupBandCache;

        /// <summary>
        /// Plain pass-through to _presets with no validation or copying, so it stays null until
        /// someone assigns a list.
        /// </summary>
        internal List<PresetItem> presets
        {
            get => _presets;
            set => _presets = value;
        }

        private List<PresetItem> _presets = null;

        private List<AGFixedBandInfo> FixedBands = null;

        private ColumnsEditForm columnsEditForm = null;

        [Translatable]
        public string strPage = StringDecoder.DecodeString("", 62514);
        [Translatable]
        public string strOf = StringDecoder.DecodeString("", 61378);
        [Translatable]
        public string str_Trips = StringDecoder.DecodeString("", 62899);
        [Translatable]
        public string str_Error = StringDecoder.DecodeString("", 60284);

        /// <summary>
        /// Read in OnLoadGrid at the same index as Column_Name, so it must have at least as many
        /// entries as Column_Name or building the captions throws IndexOutOfRangeException.
        /// </summary>
        [Translatable]
        public string[] arr_columnNameAdd = { "", "ID", "名称", "颜色" };

        [Translatable]
        public string str_CopiedRows = StringDecoder.DecodeString("", 58010);
        [Translatable]
        public string str_Info = StringDecoder.DecodeString("", 57564);
        [Translatable]
        public string str_EditColumn = StringDecoder.DecodeString("", 62821);
        [Translatable]
        public string str_EditBand = StringDecoder.DecodeString("", 59399);
        [Translatable]
        public string str_DeleteColumn = StringDecoder.DecodeString("", 57537);
        [Translatable]
        public string str_DeleteBand = StringDecoder.DecodeString("", 61446);
        [Translatable]
        public string str_OutOfMemory = StringDecoder.DecodeString("", 59387);
        [Translatable]
        public string str_LinkGFSelector = StringDecoder.DecodeString("", 61613) + Environment.NewLine + StringDecoder.DecodeString("", 59291);
        [Translatable]
        public string str_ChooseGeoFences = StringDecoder.DecodeString("", 63517) + Environment.NewLine + StringDecoder.DecodeString("", 62495);
        [Translatable]
        public string str_SetOption = StringDecoder.DecodeString("", 60638) + Environment.NewLine + StringDecoder.DecodeString("", 58818);
        [Translatable]
        public string str_SetImplement = StringDecoder.DecodeString("", 60036) + Environment.NewLine + StringDecoder.DecodeString("", 59916);
        [Translatable]
        public LookUpEditItem[] repositoryAreaGroupByComboBoxItems = new LookUpEditItem[]
        {
            new LookUpEditItem(AreaGrouping.ByGeofence, StringDecoder.DecodeString("", 62496)),
            new LookUpEditItem(AreaGrouping.ByCollection, StringDecoder.DecodeString("", 59313))
        };

        /// <summary>
        /// Its length sets the size of multiCaptions, and each entry is paired with the
        /// arr_columnNameAdd entry at the same index.
        /// </summary>
        private string[] Column_Name = { "", "ID", "名称", "颜色" };

        MultiCaption[] multiCaptions;

        private Thread workerThread;

        internal Dictionary<Guid, Guid> rowLoaded = new Dictionary<Guid, Guid>();

        private bool IsBusy;

        private bool IsTreeVisible;

        private AreaCalcResult areaCalcResult;

        private DataArrays dataArrays;

        private IDisposable Aga2Object;

        private SortedDictionary<string, AGInterfaces.DevSwitchPrmStatusInfo[]> StatusesByGroup;

        private AGInterfaces.DevSwitchPrmStatusInfo[] FixedStatuses = null;

        private AGInterfaces.DevSwitchPrmStatusInfo[] AlternateStatuses = null;

        private AddressDisplayPriority AddressPriority;
        private bool HasAddressInfo;
        private Guid deviceGuid;

        private SharerInfo[] Sharers;
        private Array[] RowArrays;
        private Array SharedArray;
        private SharedTripInfo[] sharedTrips;

        private Array DataRowsArray;
        private string[,] TextTable;
        private ImplementInfo[] Implements;
        private ImplementInfo[] ImplementsAreaTwo;
        private string[] ImplementNames;
        private DevPrmInfo CurrentPrm;
        private bool[] ParamFlags = null;
        private bool hasFailed = false;
        /// <summary>
        /// Set in the constructor to the band count and column count that exist once the designer
        /// controls are built, so indices below these values refer to bands and columns present at
        /// construction.
        /// </summary>
        private int FirstIndex;
        private int LastIndex;
        private Size ImageSize = Size.Empty;
        internal int SelectedFileId;
        internal DateTime RangeStart = DateTime.MinValue;
        internal DateTime RangeEnd = DateTime.MinValue;
        internal DateTime SelectedEnd = DateTime.MinValue;
        private bool customTextEnabled = false;

        private DevPrmsGroupInfo[] PrmsGroups;

        private Array dataSourceArray;


        private Color highlightColor;
        private Color secondaryColor;
        private Pen highlightPen = null;
        private Color gridTextColor;
        private Color gridAltColor;
        private Pen gridFramePen = null;
        private string combinedCaption = null;
        private Pen footerLinePen = null;

        private string FilterText;

        private AddValueType AddValueMode;

        private const int reLineProgressBarColumnWidth = 40;

        private const int reLineTipTableCount = 90;

        private const int reLineTipTableInterval = 80;

        private bool coloringEnabled = false;

        private DevExpress.XtraGrid.Views.BandedGrid.GridBand selectedBand;

        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn selectedColumn;

        private bool SuppressReload;

        List<FixedPrm> fixedBands = new List<FixedPrm>();

        /// <summary>
        /// Filled in the constructor with the Name of every band present at that moment; the field
        /// is readonly but the set's contents can still change.
        /// </summary>
        readonly HashSet<string> keptBandNames = new HashSet<string>();

        /// <summary>
        /// Filled in the constructor with the Name of every column present at that moment,
        /// alongside keptBandNames.
        /// </summary>
        readonly HashSet<string> keptColumnNames = new HashSet<string>();

        HashSet<string> excludedBandCaptions = new HashSet<string>();

        readonly ImageAttributes imageAttributes = new ImageAttributes();

        readonly RepositoryItem defaultEditor = new RepositoryItem();

        private IContainer components;
        private Bar mainBar;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarEditItem PresetBarItem;
        private RepositoryItemProgressBar repositoryItemProgressBar;
        private AdvBandedGridView bandedGridView;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand summaryBand;
        private BandedGridColumn FirstColumn;
        private BarCheckItem CollapseItem;
        private RepositoryItemLookUpEdit presetLookUpEdit;
        private BarManager barManager;
        internal GridControl gridControl;
        internal BarEditItem progressBarItem;
        private ImageCollection imageCollection;
        private PopupMenu mainPopupMenu;
        private BarCheckItem groupCheckItem;
        private BarCheckItem showSharersItem;
        private BarButtonItem exportItem;
        private BarButtonItem positionTopItem;
        private BarSubItem contextSubItem;
        private BarButtonItem columnsButtonItem;
        private BarSubItem gridSubItem;
        private BarCheckItem shortViewItem;
        private BarCheckItem normalViewItem;
        private BarCheckItem detailViewItem;
        private BarCheckItem filterItem;
        private BarButtonItem copyItem;
        private BarButtonItem exportRowsItem;
        private BarSubItem columnSubItem;
        private BarCheckItem columnResizeItem;
        private BarCheckItem SortItem;
        private BarButtonItem editItem;
        private BarButtonItem deleteItem;
        private PopupMenu bandPopupMenu;
        private BarSubItem exportSubItem;
        private BarButtonItem ExportItem;
        private BarButtonItem barButtonItem1;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItem3;
        private BarButtonItem barButtonItem4;
        private BarButtonItem barButtonItem5;
        private BarButtonItem barButtonItem6;
        private BarButtonItem barButtonItem7;
        private BarButtonItem refreshItem;
        private BarCheckItem AutoSelectItem;
        internal ProgressPanel progressPanel;
        private BarEditItem popupEditItem;
        private RepositoryItemPopupContainerEdit backColorEdit;
        private PopupContainerControl popupContainerControl;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroup;
        private ListBoxControl AreaListBox;
        private CheckedListBoxControl StageCheckList;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        internal PanelControl progressPanelControl;
        internal ProgressBarControl progressBarControl;
        private LabelControl progressLabel;
        private BarCheckItem ShowAllItem;
        private TreeList tripTree;
        private TreeListColumn nameColumn;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private RepositoryItemSpinEdit repositoryItemSpinEdit;
        private TreeListColumn treeListColumn6;
        private RepositoryItemImageComboBox repositoryItemImageComboBox;
        private ImageCollection ImageList;
        private BarEditItem AreaGroupingBarItem;
        private RepositoryItemLookUpEdit areaGroupingLookUpEdit;
        private TreeListColumn treeListColumn7;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn9;
        private RepositoryItemProgressBar progressRepository;
        private TreeListColumn numberColumn;
        private TreeListBand treeListBand1;
        private TreeListBand areaGroupBand;
        private TreeListBand treeListBand2;
        private TreeListBand treeListBand3;
        private TreeListBand treeListBand4;
        private TreeListBand treeListBand5;
        private TreeListBand treeListBand6;
        private TreeListBand treeListBand7;
        private TreeListBand treeListBand8;
        private BarCheckItem showFooterItem;
        private PopupMenu bandVisibilityMenu;
        private BarCheckItem barCheckItem1;
        private BarCheckItem barCheckItem2;
        private BarCheckItem barCheckItem3;

        public TripsSelectorPanel()
        {
            // InitializeComponent creates the grid, bars and menus that every later statement in
            // the constructor reads, so it has to come first.
            InitializeComponent();
            SetupControls();

            // Counted only after InitializeComponent and SetupControls have both run, so both
            // counts include anything either call adds.
            FirstIndex = bandedGridView.Bands.Count;
            LastIndex = bandedGridView.Columns.Count;

            // Each link of the context submenu is also added to the main popup menu, so the same
            // commands appear in both places.
            foreach (LinkPersistInfo link in contextSubItem.LinksPersistInfo)
                mainPopupMenu.LinksPersistInfo.Add(link);

            // The lookup shows the two grouping choices, by geofence and by collection, from the
            // translatable array.
            areaGroupingLookUpEdit.DataSource = repositoryAreaGroupByComboBoxItems;
            // Setting the visible row count to the item count lets the dropdown list every choice
            // without scrolling; with the current array that is 2.
            areaGroupingLookUpEdit.DropDownRows = repositoryAreaGroupByComboBoxItems.Length;

            // Taken after the constructor's setup calls, so the set holds every band that exists
            // before any later changes to the grid.
            foreach (DevExpress.XtraGrid.Views.BandedGrid.GridBand band in bandedGridView.Bands)
                keptBandNames.Add(band.Name);

            foreach (BandedGridColumn column in bandedGridView.Columns)
                keptColumnNames.Add(column.Name);
        }

        /// <summary>
        /// Convenience overload for custom-draw handlers; it passes the event's column and row
        /// handle to the main overload.
        /// </summary>
        private string GetCellText(RowCellCustomDrawEventArgs e, IDisposable context)
        {
            return GetCellText(e.Column, e.RowHandle, context);
        }

        /// <summary>
        /// Checks the column Tag in a fixed order. First, a TagObject whose parameter info has a
        /// creationIndex of 0 or more is handed to GetPrmCellText. Next, a SharerTag reads the
        /// precomputed TextTable. Last, only the one column whose FieldName matches the decoded
        /// name shows a row number. Every other column, including a TagObject with null info or a
        /// negative creationIndex, returns an empty string.
        /// </summary>
        private string GetCellText(GridColumn column, int rowHandle, IDisposable context)
        {
            TagObject tagObject = column.Tag as TagObject;
            DevPrmInfo prmInfo = tagObject != null ? tagObject.devPrmInfo : null;
            // A negative creationIndex is excluded here, so such a column falls through to the
            // SharerTag test instead of being treated as a parameter column.
            if (prmInfo != null && prmInfo.creationIndex >= 0)
                return GetPrmCellText(prmInfo, rowHandle, context);

            SharerTag sharerTag = column.Tag as SharerTag;
            if (sharerTag != null)
            {
                // TextTable stays null until it is filled, and cells drawn before then come back
                // empty instead of throwing.
                if (TextTable == null)
                    return string.Empty;
                // TextTable is indexed as [parameter creationIndex, row handle]; for example, a
                // sharer column with creationIndex 2 on row handle 7 shows TextTable[2, 7].
                return TextTable[sharerTag.PrmInfo.creationIndex, rowHandle];
            }

            // Only the single column whose FieldName equals this decoded name gets a generated
            // value; any other untagged column is left blank.
            if (column.FieldName != StringDecoder.DecodeString("", 62992))
                return string.Empty;

            // Row handles start at 0, so 1 is added to show a 1-based number: row handle 0 shows 1
            // and row handle 4 shows 5, formatted with the decoded format string.
            int number = rowHandle + 1;
            return number.ToString(StringDecoder.DecodeString("", 59966));
        }

        /// <summary>
        /// One-time setup that depends on Shell, so it runs on Load rather than in the constructor,
        /// where Shell cannot yet have been assigned.
        /// </summary>
        void OnLoadGrid(object sender, EventArgs e)
        {
            // From here on, LookAndFeelChanged runs whenever the grid's look-and-feel style
            // changes.
            gridControl.LookAndFeel.StyleChanged += LookAndFeelChanged;
            // One caption per entry of Column_Name, built in index order.
            multiCaptions = new MultiCaption[Column_Name.Length];
            for (int i = 0; i < Column_Name.Length; i++) {
                // Each caption combines the shell's two-letter language code, the Column_Name
                // entry and the arr_columnNameAdd entry at the same index.
                multiCaptions[i] = new MultiCaption(Shell.TwoLetterLang, Column_Name[i], arr_columnNameAdd[i]);
            }
            // The handler detaches itself, so a later Load cannot subscribe LookAndFeelChanged a
            // second time or rebuild multiCaptions.
            this.Load -= OnLoadGrid;
        }
    }
}
