/*
 * Provides a DevExpress-based panel for choosing and showing trips, with a banded grid, a tree
 * list, bar menus and a list of trip splitters. The constructor must run InitializeComponent first
 * and then wires menus, binds the area-grouping lookup and records the designer-made bands and
 * columns. Grid cell text comes from FormatCellText, which picks its source by the column's Tag: a
 * parameter tag, a sharer tag read through NameGrid, or a row-counter column. LoadTripSplitters
 * saves the splitter selected for the group being left and reloads the list from group settings
 * only when the owner or the content differs. After a reload it refreshes the sharer list and the
 * area-group item, then restores the selection saved for the new group.
 */
namespace AutoGRAPHShell.UI.Modules.TripsSelector {
    using AutoGRAPHShell.Extenders;
    using AutoGRAPHShell.Modules.TripsSelector;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraLayout;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraWaitForm;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Linq;
    using System.Threading;

    public partial class TripsSelectorPanel : AGInterfaces.UI.ModuleControl {
        /// <summary>
        /// Must be set before LoadTripSplitters or AreSameSettingsOwner run, since both read
        /// settings and settings owners through it.
        /// </summary>
        internal AGInterfaces.UI.IAutoGRAPHShell Shell;
        internal Action<AGInterfaces.IAutoGRAPHShell, bool, bool, bool> ApplyCallback;
        private string defaultTitle;
        internal Dictionary<Guid, List<AGFixedBandInfo>> BandsByDevice;
        private List<PresetItem> presetItems;
        private List<AGFixedBandInfo> FixedBands;
        private ColumnsEditForm columnsEditForm;
        private MultiCaption[] CaptionList;
        private Thread refreshThread;
        private bool IsLoaded;
        /// <summary>
        /// Maps a group id to the splitter id last selected while that group was shown; written
        /// when leaving a group and read when it is loaded again, so each group keeps its own
        /// choice.
        /// </summary>
        private Dictionary<Guid, Guid> deviceSplitterIds = new Dictionary<Guid, Guid>();
        private bool IsVisibleState;
        private AutoGRAPHShell.Modules.TripsSelector.AreaCalcResult AreaResult;
        private AGInterfaces.DataArrays dataArrays;
        private IDisposable subscription;
        private SortedDictionary<string, AGInterfaces.DevSwitchPrmStatusInfo[]> statusesByGroup;
        private AGInterfaces.DevSwitchPrmStatusInfo[] SwitchStatuses;
        private AGInterfaces.DevSwitchPrmStatusInfo[] SwitchStatusesAlt;
        private AGInterfaces.AddressDisplayPriority addressPriority;
        private bool IsAddressed;
        private Guid DeviceId;
        private AGInterfaces.SharerInfo[] sharers;
        private Array[] sharerArrays;
        private Array sharerArray;
        private AGInterfaces.SharedTripInfo[] sharedTrips;
        private Array sharedTripArray;
        /// <summary>
        /// Indexed as [sharer creationIndex, rowHandle] by FormatCellText; while null, sharer
        /// columns draw as empty text.
        /// </summary>
        private string[,] NameGrid;
        private AGInterfaces.ImplementInfo[] implements;
        private AGInterfaces.ImplementInfo[] AreaTwoImplements;
        private string[] implementNames;
        private AGInterfaces.DevPrmInfo devPrm;
        private bool[] footerFlags;
        private bool hasDisplayError;
        private int bandCount;
        private int columnCount;
        private Size panelSize = Size.Empty;
        internal int activeIndex;
        /// <summary>
        /// DateTime.MinValue marks these range and time values as not yet set.
        /// </summary>
        internal DateTime RangeStart = DateTime.MinValue;
        internal DateTime RangeEnd = DateTime.MinValue;
        internal DateTime CurrentTime = DateTime.MinValue;
        private List<FixedPrm> FixedPrms = new List<FixedPrm>();
        /// <summary>
        /// Filled once in the constructor with the name of every band present after
        /// InitializeComponent; readonly, so the set object itself is never replaced.
        /// </summary>
        private readonly HashSet<string> KeptBandNames = new HashSet<string>();
        /// <summary>
        /// Filled once in the constructor with the name of every column present after
        /// InitializeComponent.
        /// </summary>
        private readonly HashSet<string> KeptColumnNames = new HashSet<string>();
        private HashSet<string> ExcludedBandCaptions = new HashSet<string>();
        private bool isDirty;
        private AGInterfaces.DevPrmsGroupInfo[] ParamGroups;
        private Array CachedArray;
        private Color normalColor;
        private Color hideSelectionRowColor;
        private Pen highlightPen;
        private Color focusedRowColor;
        private Color disabledColor;
        private Pen disabledPen;
        private string rowLabel;
        private Pen gridLinePen;
        private const int BandPadding = 40;
        private const int ColumnPadding = 90;
        private const int RowPadding = 80;
        /// <summary>
        /// Four entries with an empty first slot, the same layout as arr_columnNameAdd below.
        /// </summary>
        private string[] addColumnNames = new string[] { string.Empty, StringResolver.Decode("", 60421), StringResolver.Decode("", 58895), StringResolver.Decode("", 58962) };
        private string lastSearchText;
        private AGInterfaces.AddValueType addValueType;
        private readonly ImageAttributes imageAttributes = new ImageAttributes();
        private bool coloringEnabled;
        private GridBand selectedBand;
        private BandedGridColumn selectedColumn;
        private bool IsDirty;
        private readonly RepositoryItem readOnlyEditor = new RepositoryItem();

        /// <summary>
        /// The Translatable strings are public instance fields whose defaults come from
        /// StringResolver when the panel is constructed.
        /// </summary>
        [AGInterfaces.Translatable]
        public string strPage = StringResolver.Decode("", 57648);
        [AGInterfaces.Translatable]
        public string strOf = StringResolver.Decode("", 63282);
        [AGInterfaces.Translatable]
        public string str_Trips = StringResolver.Decode("", 61946);
        [AGInterfaces.Translatable]
        public string str_Error = StringResolver.Decode("", 61393);
        [AGInterfaces.Translatable]
        public string[] arr_columnNameAdd = new string[] { string.Empty, StringResolver.Decode("", 60421), StringResolver.Decode("", 58895), StringResolver.Decode("", 58962) };
        [AGInterfaces.Translatable]
        public string str_CopiedRows = StringResolver.Decode("", 61770);
        [AGInterfaces.Translatable]
        public string str_Info = StringResolver.Decode("", 57862);
        [AGInterfaces.Translatable]
        public string str_EditColumn = StringResolver.Decode("", 61381);
        [AGInterfaces.Translatable]
        public string str_EditBand = StringResolver.Decode("", 58651);
        [AGInterfaces.Translatable]
        public string str_DeleteColumn = StringResolver.Decode("", 60148);
        [AGInterfaces.Translatable]
        public string str_DeleteBand = StringResolver.Decode("", 57444);
        [AGInterfaces.Translatable]
        public string str_OutOfMemory = StringResolver.Decode("", 60855);
        /// <summary>
        /// Two decoded parts joined with Environment.NewLine, so the message always spans two
        /// lines; the three strings that follow are built the same way.
        /// </summary>
        [AGInterfaces.Translatable]
        public string str_LinkGFSelector = $"{StringResolver.Decode("", 62619)}{Environment.NewLine}{StringResolver.Decode("", 58383)}";
        [AGInterfaces.Translatable]
        public string str_ChooseGeoFences = $"{StringResolver.Decode("", 57831)}{Environment.NewLine}{StringResolver.Decode("", 60363)}";
        [AGInterfaces.Translatable]
        public string str_SetOption = $"{StringResolver.Decode("", 58410)}{Environment.NewLine}{StringResolver.Decode("", 60192)}";
        [AGInterfaces.Translatable]
        public string str_SetImplement = $"{StringResolver.Decode("", 58351)}{Environment.NewLine}{StringResolver.Decode("", 59475)}";
        /// <summary>
        /// Each item pairs an AreaGrouping value with its caption; the constructor uses this array
        /// as the lookup's data source.
        /// </summary>
        [AGInterfaces.Translatable]
        public AGInterfaces.LookUpEditItem[] repositoryAreaGroupByComboBoxItems = new AGInterfaces.LookUpEditItem[] {
            new AGInterfaces.LookUpEditItem(AreaGrouping.ByTrip, StringResolver.Decode("", 58527)),
            new AGInterfaces.LookUpEditItem(AreaGrouping.ByDay, StringResolver.Decode("", 61332))
        };

        /// <summary>
        /// InitializeComponent has to come first, because every later line reads controls such as
        /// bandedGridView, columnsSubItem and areaGroupRepository.
        /// </summary>
        public TripsSelectorPanel() {
            this.InitializeComponent();
            this.SubscribeBarEvents();
            // Records the band and column counts as they stand right after InitializeComponent,
            // before any runtime changes.
            this.bandCount = this.bandedGridView.Bands.Count;
            this.columnCount = this.bandedGridView.Columns.Count;
            // Copies each link of the columns submenu into the column popup menu, so the popup
            // offers the same commands.
            foreach (LinkPersistInfo linkInfo in this.columnsSubItem.LinksPersistInfo) {
                this.columnMenu.LinksPersistInfo.Add(linkInfo);
            }

            this.areaGroupRepository.DataSource = this.repositoryAreaGroupByComboBoxItems;
            // DropDownRows equals the item count, two here, so the drop-down shows every grouping
            // without scrolling.
            this.areaGroupRepository.DropDownRows = this.repositoryAreaGroupByComboBoxItems.Length;
            foreach (GridBand band in this.bandedGridView.Bands) {
                this.KeptBandNames.Add(band.Name);
            }

            foreach (BandedGridColumn column in this.bandedGridView.Columns) {
                this.KeptColumnNames.Add(column.Name);
            }
        }

        internal List<PresetItem> PresetItems {
            get {
                return this.presetItems;
            }
            set {
                this.presetItems = value;
            }
        }

        /// <summary>
        /// Adapts custom-draw event args to FormatCellText by passing on only the column and row
        /// handle.
        /// </summary>
        private string GetCellText(RowCellCustomDrawEventArgs e, IDisposable context) {
            return this.FormatCellText(e.Column, e.RowHandle, context);
        }

        /// <summary>
        /// Checks in order: a parameter tag with a non-negative creationIndex, then a sharer tag,
        /// then the counter column by field name; anything else yields an empty string.
        /// </summary>
        private string FormatCellText(GridColumn column, int rowHandle, IDisposable context) {
            // A Tag that is missing or is not a TagObject gives a null devPrmInfo, which skips the
            // parameter branch.
            AGInterfaces.DevPrmInfo devPrmInfo = column.Tag is TagObject tagObject ? tagObject.devPrmInfo : null;
            // A parameter with a negative creationIndex is not sent to jov and falls through to
            // the sharer and counter checks.
            if (devPrmInfo != null && devPrmInfo.creationIndex >= 0) {
                return this.jov(devPrmInfo, rowHandle, context);
            }

            if (!(column.Tag is SharerState sharerState)) {
                // Applies only to columns whose Tag is not a SharerState.
                if (column.FieldName == StringResolver.Decode("", 62553)) {
                    // Row handles start at zero, so the first row is shown as 1, the second as 2.
                    int index = rowHandle + 1;
                    return index.ToString(StringResolver.Decode("", 61518));
                }
            } else if (this.NameGrid != null) {
                // The sharer's creationIndex picks the NameGrid row and the grid row handle picks
                // the entry.
                return this.NameGrid[sharerState.Sharer.creationIndex, rowHandle];
            }

            // Also reached for sharer columns while NameGrid is still null.
            return string.Empty;
        }

        private IContainer components;
        private Bar toolbar;
        private BarDockControl dockTop;
        private BarDockControl dockBottom;
        private BarDockControl dockLeft;
        private BarDockControl dockRight;
        private BarEditItem moduleSelectorItem;
        private RepositoryItemProgressBar progressBarRepository;
        private AdvBandedGridView bandedGridView;
        private GridBand TripsBand;
        private BandedGridColumn CountColumn;
        private BarCheckItem areaGroupItem;
        private RepositoryItemLookUpEdit areaGroupLookUp;
        private BarManager barManager;
        internal GridControl TripsGrid;
        internal BarEditItem optionsItem;
        private ImageCollection images;
        private PopupMenu columnMenu;
        private BarCheckItem FirstToggleItem;
        private BarCheckItem SecondToggleItem;
        private BarButtonItem addColumnItem;
        private BarButtonItem editColumnItem;
        private BarSubItem columnsSubItem;
        private BarButtonItem deleteColumnItem;
        private BarSubItem bandsSubItem;
        private BarCheckItem groupViewDefaultItem;
        private BarCheckItem groupViewAlternateItem;
        private BarCheckItem autoSizeItem;
        private BarCheckItem filterCheckItem;
        private BarButtonItem addBandItem;
        private BarButtonItem deleteBandItem;
        private BarSubItem optionsSubItem;
        private BarCheckItem ShowAllItem;
        private BarCheckItem ColumnsVisibleItem;
        private BarButtonItem copyRowsItem;
        private BarButtonItem pasteRowsItem;
        private PopupMenu rowMenu;
        private BarSubItem reportSubItem;
        private BarButtonItem exportItem;
        private BarButtonItem printItem;
        private BarButtonItem closeItem;
        private BarButtonItem saveItem;
        private BarButtonItem loadItem;
        private BarButtonItem refreshItem;
        private BarButtonItem resetItem;
        private BarButtonItem clearSelectionItem;
        private BarButtonItem deleteButtonItem;
        private BarCheckItem groupByItem;
        internal ProgressPanel loadingPanel;
        private BarEditItem areaGroupBarItem;
        private RepositoryItemPopupContainerEdit popupEditRepository;
        private PopupContainerControl popupContainer;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutRoot;
        private ListBoxControl splitterList;
        private CheckedListBoxControl sharerCheckList;
        private LayoutControlItem listLayoutItem;
        private LayoutControlItem checkListLayoutItem;
        internal PanelControl bottomPanel;
        internal ProgressBarControl progressBar;
        private LabelControl statusLabel;
        private BarCheckItem ColumnsEditItem;
        private TreeList treeList;
        private TreeListColumn nameColumn;
        private TreeListColumn idColumn;
        private TreeListColumn startColumn;
        private TreeListColumn endColumn;
        private TreeListColumn distanceColumn;
        private TreeListColumn durationColumn;
        private RepositoryItemSpinEdit spinEditRepository;
        private TreeListColumn speedColumn;
        private RepositoryItemImageComboBox imageComboRepository;
        private ImageCollection ImageList;
        private BarEditItem AreaGroupingEdit;
        private RepositoryItemLookUpEdit areaGroupRepository;
        private TreeListColumn fuelColumn;
        private TreeListColumn driverColumn;
        private TreeListColumn statusColumn;
        private RepositoryItemProgressBar progressBarEditor;
        private TreeListColumn noteColumn;
        private TreeListBand bandName;
        private TreeListBand areaGroupBand;
        private TreeListBand bandEnd;
        private TreeListBand bandDistance;
        private TreeListBand bandDuration;
        private TreeListBand bandSpeed;
        private TreeListBand bandFuel;
        private TreeListBand bandDriver;
        private TreeListBand bandStatus;
        private BarCheckItem showIndexColumnItem;
        private PopupMenu treeMenu;
        private BarCheckItem expandItem;
        private BarCheckItem collapseItem;
        private BarCheckItem resetTreeItem;

        /// <summary>
        /// Call this when the shown group changes; force makes it reload even when both groups
        /// share a settings owner.
        /// </summary>
        internal void LoadTripSplitters(Guid previousGroupId, Guid groupId, bool force) {
            // Saves the outgoing group's selection before the list can be cleared; Guid.Empty as
            // previous group means there is nothing to save.
            if (previousGroupId != Guid.Empty) {
                TripSplitters selected = this.splitterList.SelectedItem as TripSplitters;
                if (selected != null) {
                    this.deviceSplitterIds[previousGroupId] = selected.Id;
                }
            }

            // When both groups resolve to the same settings owner they read the same splitters, so
            // the current list stays; for example two groups inheriting from one parent skip the
            // reload.
            if (!force && this.AreSameSettingsOwner(previousGroupId, groupId)) {
                return;
            }

            // InheritType.Inherit lets a group without its own settings use inherited ones.
            AGInterfaces.IAutoGRAPHSettings[] settings = this.Shell.GetMySettings(AGInterfaces.SettingsType.TripsSelector, AGInterfaces.ElementType.GroupDevices, groupId, AGInterfaces.InheritType.Inherit);
            // Only the first returned settings object is used, and it must be a GrpDevIndSettings;
            // otherwise the result is null.
            GrpDevIndSettings groupSettings = settings != null && settings.Length >= 1 ? settings[0] as GrpDevIndSettings : null;
            // With no settings or no splitter array the method returns early, leaving the list and
            // its selection as they were and skipping the refresh calls below.
            if (groupSettings == null || groupSettings.splittersArray == null) {
                return;
            }

            // Compares the settings with the list contents so that an unchanged list is not
            // cleared and keeps its current selection.
            TripSplitters[] current = this.splitterList.Items.OfType<TripSplitters>().ToArray();
            if (InstalledModuleExtenders.settingsEquals(groupSettings.splittersArray, current)) {
                return;
            }

            this.splitterList.Items.Clear();
            TripSplitters[] splittersArray = groupSettings.splittersArray;
            for (int i = 0; i < splittersArray.Length; i++) {
                TripSplitters splitters = splittersArray[i];
                // Splitter sets with no entries are left out, so three sets with one empty add
                // only two list items.
                if (splitters.Splitters.Any()) {
                    this.splitterList.Items.Add(splitters);
                }
            }

            // Runs only after the list was rebuilt, so sharers and the area-group item follow the
            // new splitters.
            this.RefreshSharerList();
            this.UpdateAreaGroupItemState();
            // Restores the selection saved for this group; a result of -1 from jpu leaves the list
            // with no selection.
            if (this.deviceSplitterIds.ContainsKey(groupId)) {
                int index = this.jpu(this.deviceSplitterIds[groupId]);
                if (index != -1) {
                    this.splitterList.SetSelected(index, true);
                }
            }
        }

        /// <summary>
        /// Enabled only when the area-group check item is enabled and checked and at least one
        /// splitter is listed, so an empty list always disables it.
        /// </summary>
        private void UpdateAreaGroupItemState() {
            this.areaGroupBarItem.Enabled = this.areaGroupItem.Enabled && this.areaGroupItem.Checked && (this.splitterList.Items.Count > 0);
        }

        /// <summary>
        /// Returns true when both group ids resolve to one settings owner, which LoadTripSplitters
        /// takes as meaning they share splitter settings.
        /// </summary>
        private bool AreSameSettingsOwner(Guid e, Guid f) {
            Guid g = this.Shell.GetSettingsOwner(AGInterfaces.SettingsType.TripsSelector, AGInterfaces.ElementType.GroupDevices, e);
            Guid h = this.Shell.GetSettingsOwner(AGInterfaces.SettingsType.TripsSelector, AGInterfaces.ElementType.GroupDevices, f);
            return g == h;
        }
    }
}
