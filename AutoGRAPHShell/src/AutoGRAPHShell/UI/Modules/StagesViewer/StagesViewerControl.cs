/*
 * A WinForms user control that shows stages in a DevExpress banded grid, with a toolbar, a context
 * menu, a parameter tree popup and a filter bar. The constructor builds the designer components
 * and records the initial counts of bands, columns and group summaries. It also copies the
 * add-menu links into the context menu and binds the lookup lists. InitializeControls copies the
 * stored filter fields into the bar items and builds the two-language column captions, so Shell
 * must already be set when it runs. SaveViewSettings and LoadViewSettings move check states, band
 * widths, drawing sizes and filter fields to and from an ItemViewSettings object, and loading
 * replays toggles through PerformClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using AGInterfaces;
using AGInterfaces.UI;

using AutoGRAPHShell.Modules.StagesViewer;
using AutoGRAPHShell.UI.Modules.TripsSelector;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTreeList;

using Color = System.Drawing.Color;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        internal AGInterfaces.UI.IAutoGRAPHShell Shell
        {
            get => shell;
            set
            {
                shell = value;
                // The setter also caches the formatters by casting the new value to
                // AGInterfaces.IAutoGRAPHShell. Assigning null makes the GetFormatters call throw
                // NullReferenceException, and assigning an object without that interface throws
                // InvalidCastException.
                formatters = ((AGInterfaces.IAutoGRAPHShell)Shell).GetFormatters();
            }
        }

        /// <summary>
        /// Two-level lookup: the outer key is a Guid, the inner key is a string, and each value is
        /// a list of fixed band descriptions.
        /// </summary>
        internal Dictionary<Guid, Dictionary<string, List<AGFixedBandInfo>>> BandInfoCache;
        internal List<PresetItem> Presets;
        private List<AGFixedBandInfo> FixedBands;
        internal Guid DeviceId;
        internal ColumnsEditForm ColumnsEditor;
        /// <summary>
        /// Fixed suffixes paired by index with arr_columnNameAdd in InitializeControls. Both arrays
        /// must keep the same length, four here, or the caption loop reads past the end of the
        /// translated array.
        /// </summary>
        private readonly string[] columnNameAddDefaults = {
            String.Empty,
            "-dL",
            "-dR",
            "VLEFT-VRIGHT"
        };
        /// <summary>
        /// Filled in InitializeControls with one caption for each entry of columnNameAddDefaults.
        /// </summary>
        private MultiCaption[] Captions;
        /// <summary>
        /// Reads the menu check state on every access, so it always matches groupStagesItem.
        /// </summary>
        private bool GroupStages => groupStagesItem.Checked;
        private AGInterfaces.UI.IAutoGRAPHShell shell;
        private IDataViewerFormatters formatters;
        private System.Threading.Thread refreshThread;
        /// <summary>
        /// Starts true. SaveViewSettings writes it as ShowOffState, LoadViewSettings restores it,
        /// and InitializeControls copies it into filterEnabledItem.
        /// </summary>
        private bool hideOffState = true;
        private bool filterEnabled;
        private double? filterMin;
        private double? filterMax;
        private double? filterBool;
        private AddValueType filterAddValueType;
        private ReturnType filterReturnType = ReturnType.Min;
        private string selectedGroupName = string.Empty;
        private List<LookUpEditItem> boolLookUpItems = new List<LookUpEditItem>();
        private List<LookUpEditItem> stageLookUpItems = new List<LookUpEditItem>();
        private readonly List<LookUpEditItem> filterItems = new List<LookUpEditItem>();
        private int[] fileIds;
        private DateTime[] stageDates;
        private CrdFiltration[] coordinateFiltrations;
        private Coordinates[] coordinates;
        private SortedDictionary<string, AGInterfaces.DevSwitchPrmStatusInfo[]> groupStatusMap;
        private InitComputeInfo initComputeInfo;
        private StageDataArrays stageData;
        private IDisposable aga2Session;
        private int[] parameterIndexes;
        private DevPrmInfo devPrmInfo;
        private bool[] parameterFlags;
        private bool groupRowFailed;
        private int bandCount;
        private int columnCount;
        private int groupSummaryCount;
        private Size columnSize = Size.Empty;
        private Size gridSize = Size.Empty;
        private readonly StagePosition stagePosition = new StagePosition();
        private ParametersFilter parametersFilter;
        private bool isFiltering;
        /// <summary>
        /// -1 means no index-band width has been taken yet. LoadViewSettings replaces it with
        /// mainBand.Width whenever the stored width is -1 or lower, and SaveViewSettings writes it
        /// back as stageIndexGridColumnWidth.
        /// </summary>
        private int bandWidth = -1;
        private bool IsDirty;
        private GridBand selectedBand;
        private BandedGridColumn selectedColumn;
        private List<SwitchTreeListNode> switchNodes;
        private string groupName;
        private string parameterName;
        private DevPrmsGroupInfo[] deviceParameterGroups;
        private readonly ImageAttributes imageAttributes = new ImageAttributes();
        /// <summary>
        /// Translatable UI texts; the literals are the English defaults that localization replaces.
        /// </summary>
        [Translatable] public string strPage = "Page";
        [Translatable] public string strOf = "of";
        [Translatable] public string str_Error = "Error";
        /// <summary>
        /// Display captions matched by position to columnNameAddDefaults. For example, index 2
        /// pairs "-dR" with "Δt right".
        /// </summary>
        [Translatable]
        public string[] arr_columnNameAdd =
        {
            string.Empty,
            "Δt left",
            "Δt right",
            "Δt V→V"
        };
        [Translatable] public string str_CopiedRows = "Copied rows";
        [Translatable] public string str_Info = "Info";
        [Translatable] public string str_EditColumn = "Editing a column";
        [Translatable] public string str_EditBand = "Editing a column group";
        [Translatable] public string str_DeleteColumn = "Deleting a column";
        [Translatable] public string str_DeleteBand = "Deleting a group of columns";

        [Translatable] public string str_filtered = "filtered";
        [Translatable] public string str_from = "from";
        [Translatable] public string str_to = "to";
        [Translatable] public string str_offStateHidden = "show Off state in maximize";
        [Translatable] public string str_showOffState = "show the Off state";

        /// <summary>
        /// Index 0 carries a null value and means no boolean filter. InitializeControls reads
        /// indexes 1 and 2 by position for their texts, so the order of the entries matters.
        /// </summary>
        [Translatable] public LookUpEditItem[] FilterBoolLookUp =
        {
            new LookUpEditItem(null, "[all]"),
            new LookUpEditItem(0d, "false"),
            new LookUpEditItem(1d, "true")
        };
        private Timer refreshTimer;
        private Color[] onStatusColors;
        private Color[] offStatusColors;
        private Color[] colorPalette3;
        private Color[] colorPalette4;
        private Color[] colorPalette5;
        private Color[] colorPalette6;
        private Color highlightColor;
        private Color selectionColor;
        private Pen linePen;
        private Pen gridPen;
        private Color lineColor;
        private Color gridColor;
        private Pen markerPen;
        private Pen axisPen;
        private string fontName;
        private Pen borderPen;
        private const int DefaultStageWidth = 40;
        private const int DefaultDescriptionWidth = 90;
        private string filterParameterText;
        private AddValueType addValueType;
        private bool showOffState;
        private string displayFilterMin;
        private string displayFilterMax;

        private IContainer components;
        private Bar barTop;
        private BarDockControl barDockTop;
        private BarDockControl barDockBottom;
        private BarDockControl barDockLeft;
        private BarDockControl barDockRight;
        private AdvBandedGridView bandedGridView;
        private BandedGridColumn firstColumn;
        private BarManager barManager;
        private GridControl gridControl;
        private DevExpress.Utils.ImageCollection imageCollection;
        private PopupMenu contextMenu;
        private BarCheckItem groupStagesItem;
        private BarButtonItem addColumnItem;
        private BarButtonItem addBandItem;
        private BarSubItem addMenuItem;
        private BarButtonItem deleteItem;
        private BarCheckItem showFooterItem;
        private BandedGridColumn descriptionColumn;
        private BarEditItem NodeEditItem;
        private RepositoryItemPopupContainerEdit parameterPopupEdit;
        private PopupContainerControl parameterPopupContainer;
        private TreeList parameterTree;
        private BandedGridColumn parameterColumn;
        private BarSubItem stagesSubMenu;
        private BarCheckItem groupFooterToggleItem;
        private BarCheckItem groupFooterSummaryItem;
        private BarCheckItem groupFooterCountItem;
        private RepositoryItemImageComboBox imageComboEdit;
        private GridBand mainBand;
        private GridBand secondaryBand;
        private DevExpress.Utils.ImageCollection imageList;
        private BarCheckItem autoScrollCheckItem;
        private BarButtonItem copyButton;
        private BarButtonItem moveDownItem;
        private BarCheckItem EditColumnsItem;
        private BarCheckItem ColumnsToggleItem;
        private PopupMenu bandPopupMenu;
        private BarButtonItem editItem;
        private BarButtonItem deleteItem2;
        private BarSubItem bandMenuItem;
        private BarButtonItem editModeItem;
        private BarButtonItem editBandItem;
        private BarButtonItem deleteBandItem;
        private BarButtonItem copyRowsItem;
        private BarButtonItem exportItem;
        private BarButtonItem printItem;
        private BarButtonItem refreshItem;
        private BarButtonItem clearFilterItem;
        private BarButtonItem filterItem;
        private BarEditItem filterMinEditItem;
        private RepositoryItemSpinEdit filterMinSpinEdit;
        private BarEditItem elementFilterItem;
        private RepositoryItemSpinEdit filterMaxSpinEdit;
        private RepositoryItemTextEdit filterTextEdit;
        private RepositoryItemTextEdit filterParameterEdit;
        private BarCheckItem filterEnabledItem;
        private BarEditItem filterBoolEditItem;
        private RepositoryItemLookUpEdit filterBoolLookUpEdit;
        private BarCheckItem hideOffStateItem;
        private Bar filterBar;
        private BarEditItem filterAddValueEditItem;
        private BarEditItem boolFilterEditItem;
        private RepositoryItemLookUpEdit boolLookUpRepository;
        private BarSubItem filterMenuItem;
        private BarEditItem circleRadiusEditItem;
        private RepositoryItemSpinEdit circleRadiusSpinEdit;
        private BarButtonItem addFilterItem;
        private BarButtonItem removeFilterItem;
        private BarButtonItem linesItem;
        private RepositoryItemTextEdit polylineTextEdit;
        private BarEditItem exteriorWidthEdit;
        private RepositoryItemSpinEdit polylineSpinEdit;
        private RepositoryItemTextEdit polylineTextEdit2;
        private BarButtonItem applyItem;
        private BarCheckItem primaryBandItem;
        private BarCheckItem secondaryBandItem;
        private BarEditItem checkedComboEditItem;
        private RepositoryItemCheckedComboBoxEdit checkedComboEdit;
        private BarEditItem checkedComboEditItem2;
        private RepositoryItemCheckedComboBoxEdit checkedComboEdit2;
        private BarButtonItem saveItem;

        public StagesViewerControl()
        {
            InitializeComponent();

            // The baseline counts are taken after InitColumns, so they include any bands, columns
            // and summaries it adds on top of the designer ones.
            InitColumns();
            bandCount = bandedGridView.Bands.Count;
            columnCount = bandedGridView.Columns.Count;
            groupSummaryCount = bandedGridView.GroupSummary.Count;
            // Appends every link of the add submenu to the context menu, so the same add commands
            // are also offered there.
            foreach (LinkPersistInfo linkPersistInfo in addMenuItem.LinksPersistInfo)
                contextMenu.LinksPersistInfo.Add(linkPersistInfo);

            boolLookUpRepository.DataSource = FilterBoolLookUp;

            // Both checked combos are bound to list objects that start empty. Later changes to
            // these same list instances are what the combos show.
            checkedComboEdit.DataSource = boolLookUpItems;
            checkedComboEdit2.DataSource = stageLookUpItems;
        }

        /// <summary>
        /// Reads Shell.TwoLetterLang, so Shell must be assigned first or this throws. The filter
        /// fields reach the bar items only here, so values that LoadViewSettings sets later appear
        /// only if this runs again.
        /// </summary>
        private void InitializeControls(object sender, EventArgs e)
        {
            int i;
            // Takes the display texts of the "false" and "true" lookup entries, at positions 1 and
            // 2.
            displayFilterMin = FilterBoolLookUp[1].Display;
            displayFilterMax = FilterBoolLookUp[2].Display;

            gridControl.LookAndFeel.StyleChanged += OnLookAndFeelChanged;

            UpdateFilterVisibility();

            filterBoolLookUpEdit.DataSource = filterItems;

            filterEnabledItem.Checked = hideOffState;
            // Chained assignment: filterEnabled sets both the filter bar's visibility and the
            // check on hideOffStateItem.
            filterBar.Visible = hideOffStateItem.Checked = filterEnabled;
            filterMinEditItem.EditValue = filterMin;
            elementFilterItem.EditValue = filterMax;

            // Shows the "[all]" text while the lookup has no value, which matches the null-valued
            // entry.
            boolLookUpRepository.NullText = FilterBoolLookUp[0].Display;

            Captions = new MultiCaption[columnNameAddDefaults.Length];

            // Builds one caption per suffix in the current two-letter language. For example,
            // Captions[1] combines "-dL" with "Δt left".
            for (i = 0; i < columnNameAddDefaults.Length; i++)
            {
                Captions[i] = new MultiCaption(Shell.TwoLetterLang, columnNameAddDefaults[i], arr_columnNameAdd[i]);
            }
        }

        internal void SaveViewSettings(ItemViewSettings settings)
        {
            SwitchTreeListNode node;
            // A null edit value means no parameter node is selected. In that case both names are
            // cleared so a stale selection is not saved. A value of another type would fail the
            // cast.
            if ((node = (SwitchTreeListNode)NodeEditItem.EditValue) != null)
            {
                settings.groupName = node.groupName;
                settings.parameterName = node.name;
            }
            else
            {
                settings.groupName = null;
                settings.parameterName = null;
            }

            settings.fixedColumns = EditColumnsItem.Checked;
            settings.stageIndexGridColumnWidth = bandWidth;
            settings.stageDescriptionGridColumnWidth = secondaryBand.Width;
            settings.showIndexColumn = primaryBandItem.Checked;
            settings.groupStages = GroupStages;
            settings.showDescriptionColumn = secondaryBandItem.Checked;
            // The items are checked in order and the first checked one wins: toggle gives Off,
            // summary gives ShowOnTop and count gives ShowOnBottom. If none is checked, the
            // settings object keeps whatever value it already held. LoadViewSettings uses the same
            // mapping in reverse.
            if (groupFooterToggleItem.Checked)
                settings.groupFootersVisibility = GroupFootersVisibility.Off;
            else if (groupFooterSummaryItem.Checked)
                settings.groupFootersVisibility = GroupFootersVisibility.ShowOnTop;
            else if (groupFooterCountItem.Checked)
                settings.groupFootersVisibility = GroupFootersVisibility.ShowOnBottom;
            settings.showTotalRow = showFooterItem.Checked;
            settings.syncWithPlayer = autoScrollCheckItem.Checked;
            // Spin edits hold decimal values. The pattern match skips the assignment when the
            // value is null, leaving the previous setting. decimal.ToInt32 truncates toward zero,
            // so 12.7 becomes 12, and it throws OverflowException outside the int range.
            if (circleRadiusEditItem.EditValue is decimal decimalValue)
                settings.CircleRadius = decimal.ToInt32(decimalValue);
            if (exteriorWidthEdit.EditValue is decimal dec)
                settings.PolylineDeviation = decimal.ToInt32(dec);

            // The filter state is saved from the fields, not from the bar items, so edits made in
            // the items count only once they have reached these fields.
            settings.ShowOffState = hideOffState;
            settings.FilterEnabled = filterEnabled;
            settings.FilterParameter = selectedGroupName;
            settings.FilterBool = filterBool;
            settings.FilterAddValueType = filterAddValueType;
            settings.FilterMin = filterMin;
            settings.FilterMax = filterMax;
        }

        internal void LoadViewSettings(ItemViewSettings settings)
        {
            hideOffState = settings.ShowOffState;
            filterEnabled = settings.FilterEnabled;
            // A null FilterParameter keeps the current selectedGroupName, which starts as an empty
            // string.
            if (settings.FilterParameter != null)
                selectedGroupName = settings.FilterParameter;
            filterBool = settings.FilterBool;
            filterAddValueType = settings.FilterAddValueType;
            filterMin = settings.FilterMin;
            filterMax = settings.FilterMax;

            // The int settings are cast to decimal to match the spin edits' value type that
            // SaveViewSettings expects when it reads them back.
            circleRadiusEditItem.EditValue = (decimal)settings.CircleRadius;
            exteriorWidthEdit.EditValue = (decimal)settings.PolylineDeviation;

            // Only stored here; this method does not select a node in the parameter editor.
            groupName = settings.groupName;
            parameterName = settings.parameterName;

            // Clicks only when the stored value differs from the current check, so the item's own
            // click logic applies the change and the check ends up matching the setting.
            if (settings.fixedColumns != EditColumnsItem.Checked)
                EditColumnsItem.PerformClick();
            if (settings.groupStages != GroupStages)
                groupStagesItem.PerformClick();
            if (settings.showIndexColumn != primaryBandItem.Checked)
                primaryBandItem.PerformClick();
            if (settings.showDescriptionColumn != secondaryBandItem.Checked)
                secondaryBandItem.PerformClick();
            // Unlike the checks above, the chosen footer item is clicked whatever its current
            // state. A value outside the three cases clicks nothing.
            switch (settings.groupFootersVisibility)
            {
                case GroupFootersVisibility.Off:
                    groupFooterToggleItem.PerformClick();
                    break;
                case GroupFootersVisibility.ShowOnTop:
                    groupFooterSummaryItem.PerformClick();
                    break;
                case GroupFootersVisibility.ShowOnBottom:
                    groupFooterCountItem.PerformClick();
                    break;
            }
            if (settings.showTotalRow != showFooterItem.Checked)
                showFooterItem.PerformClick();

            // For example, a stored 60 gives bandWidth 60, while a stored -1 falls back to the
            // current mainBand width. A description width of -1 leaves secondaryBand unchanged.
            bandWidth = settings.stageIndexGridColumnWidth > -1 ? settings.stageIndexGridColumnWidth : mainBand.Width;
            if (settings.stageDescriptionGridColumnWidth > -1) secondaryBand.Width = settings.stageDescriptionGridColumnWidth;
            // Assigned directly rather than through PerformClick, unlike the other check items
            // above.
            autoScrollCheckItem.Checked = settings.syncWithPlayer;

            // Runs last, after all toggles and width changes have been applied.
            FixActiveLookAndFeel(gridControl.LookAndFeel, Shell);
        }
    }
}
