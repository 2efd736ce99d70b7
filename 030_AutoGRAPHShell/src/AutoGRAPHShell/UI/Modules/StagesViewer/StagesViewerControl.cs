/*
 * A DevExpress banded-grid user control for viewing stages, with toolbar items for grouping,
 * footers, optional bands, a value filter bar, point size and line width. The constructor builds
 * the designer components, records the designer's band, column and group-summary counts, and binds
 * the lookup lists. InitializeControls then copies the stored filter fields into the toolbar and
 * builds the band captions. That step reads Shell, so Shell must already be assigned.
 * ReadViewSettings and ApplyViewSettings carry the toolbar and filter state to and from an
 * ItemViewSettings object. The filter fields set by ApplyViewSettings only reach the toolbar when
 * InitializeControls runs afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTreeList;
using AutoGRAPHShell.Modules.StagesViewer;
using AutoGRAPHShell.UI.Modules.TripsSelector;

namespace AutoGRAPHShell.UI.Modules.StagesViewer;

public partial class StagesViewerControl : System.Windows.Forms.UserControl
{
    #region Control Properties

    [Translatable] public string strPage = "Page";

    [Translatable] public string strOf = "of";

    [Translatable] public string str_Error = "Error:";

    /// <summary>
    /// Read in step with columnNames by the same index in InitializeControls, so it needs at least
    /// as many entries as columnNames (both have four).
    /// </summary>
    [Translatable]
    public string[] arr_columnNameAdd = { string.Empty, "Filter by activity", "Filter by value", "Filter by command" };

    [Translatable] public string str_CopiedRows = "The rows have been copied to the clipboard";

    [Translatable] public string str_Info = "Attention";

    [Translatable] public string str_EditColumn = "Column editing";

    [Translatable] public string str_EditBand = "Band editing";

    [Translatable] public string str_DeleteColumn = "Delete column?";

    [Translatable] public string str_DeleteBand = "Delete band?";

    [Translatable] public string str_filtered = "Row filtering parameters";

    [Translatable] public string str_from = "from";

    [Translatable] public string str_to = "to";

    [Translatable] public string str_offStateHidden = "Stages with off state not revealed";

    [Translatable] public string str_showOffState = "Stages with off state revealed";

    /// <summary>
    /// Entry 0 holds a null value and its text becomes the NullText of the add-value-type editor.
    /// The texts of entries 1 and 2 become hiddenStateLabel and onDisplayText. The 0.0 and 1.0
    /// values are doubles, matching the double? FilterValue.
    /// </summary>
    [Translatable]
    public LookUpEditItem[] FilterBoolLookUp =
    {
        new(null, "Not specified"),
        new(0.0, "No"),
        new(1.0, "yes")
    };

    /// <summary>
    /// Both lists are given to the checked combo editors as DataSource in the constructor.
    /// Assigning a new list to either field later would not reach the editors.
    /// </summary>
    private List<LookUpEditItem> statusLookUps = new();
    private List<LookUpEditItem> groupLookUps = new();

    private ParametersFilter parametersFilter;

    /// <summary>
    /// One entry per band caption. The first entry is empty, so the first caption carries no text.
    /// </summary>
    private readonly string[] columnNames = { string.Empty, "Filter by activity", "Filter by value", "Filter by command" };
    /// <summary>
    /// Saved and restored as ShowOffState, and copied into showOffStateItem by InitializeControls.
    /// </summary>
    private bool UseOffStatusText = true;
    private ReturnType filterReturnType = ReturnType.Value;
    /// <summary>
    /// Keeps this default when the restored settings carry a null FilterParameter.
    /// </summary>
    private string GroupNameFilter = "StateOfTZ";
    /// <summary>
    /// Starts empty and is bound to the boolean filter lookup in InitializeControls.
    /// </summary>
    private readonly List<LookUpEditItem> lookUpItems = new();

    #endregion

    #region Designer-defined Event Handlers

    private void InitializeControls(object @object, EventArgs eventArgs)
    {
        // Labels reuse the "No" and "yes" texts from FilterBoolLookUp, so translating that array
        // also changes these labels.
        hiddenStateLabel = FilterBoolLookUp[1].Display;
        onDisplayText = FilterBoolLookUp[2].Display;
        gridControl.LookAndFeel.StyleChanged += OnLookAndFeelChanged;

        UpdateParametersVisibility();

        filterBoolLookUpEditor.DataSource = lookUpItems;
        showOffStateItem.Checked = UseOffStatusText;
        // The chained assignment gives the filter bar's visibility and the off-state-hidden check
        // the same barVisible value.
        filterBar.Visible = offStateHiddenItem.Checked = barVisible;

        // The lower bound goes to filterItem and the upper bound to filterBoolEdit; either may be
        // null.
        filterItem.EditValue = filterMin;
        filterBoolEdit.EditValue = filterMax;
        ((RepositoryItem)addValueTypeLookUpEditor).NullText = FilterBoolLookUp[0].Display;

        // Each caption pairs a columnNames entry with the arr_columnNameAdd entry of the same
        // index, in the shell's two-letter language. Casting a null Shell yields null, so this
        // loop throws a NullReferenceException if Shell is unset.
        BandCaptions = new MultiCaption[columnNames.Length];
        for (var i = 0; i < columnNames.Length; ++i)
            BandCaptions[i] = new MultiCaption(((AGInterfaces.IAutoGRAPHShell)Shell).TwoLetterLang, columnNames[i], arr_columnNameAdd[i]);
    }

    #endregion Designer-defined Event Handlers

    #region Fields

    /// <summary>
    /// The setter needs an object that also implements AGInterfaces.IAutoGRAPHShell, or the cast
    /// throws an InvalidCastException. A null value makes the GetFormatters call throw. Each
    /// assignment fetches a new formatter set.
    /// </summary>
    internal AGInterfaces.UI.IAutoGRAPHShell Shell
    {
        get
        {
            return AppShell;
        }
        set
        {
            AppShell = value;
            dataFormatters = ((AGInterfaces.IAutoGRAPHShell)Shell).GetFormatters();
        }
    }

    /// <summary>
    /// Read live from the toolbar check item, not cached.
    /// </summary>
    private bool GroupStagesChecked => groupStagesItem.Checked;

    internal Dictionary<Guid, Dictionary<string, List<AGFixedBandInfo>>> BandInfoCache;
    internal List<PresetItem> BandsPresets;
    private List<AGFixedBandInfo> fixedBands;

    internal Guid ActiveDeviceId;
    internal ColumnsEditForm columnsEditForm;
    private MultiCaption[] BandCaptions;
    private AGInterfaces.UI.IAutoGRAPHShell AppShell;
    private IDataViewerFormatters dataFormatters;
    private Thread refreshThread;
    private bool barVisible;
    private double? filterMin;
    private double? filterMax;
    private double? FilterValue;
    private AddValueType FilterAddValueType;
    private int[] rowIndexes;
    private DateTime[] stageDateTimes;
    private CrdFiltration[] CoordinateFiltrations;
    private Coordinates[] Coordinates;
    private SortedDictionary<string, DevSwitchPrmStatusInfo[]> statusesByGroup;
    private InitComputeInfo computeInfo;
    private StageDataArrays stageData;
    private IDisposable disposable;
    private int[] selectedIndexes;
    private DevPrmInfo parameterInfo;
    private bool[] enabledFlags;

    private bool HasDisplayError;
    private int bandCount;
    private int columnCount;
    private int currentPositionIndex;

    private bool isSyncing;
    private System.Drawing.Size cellSize = System.Drawing.Size.Empty;
    private System.Drawing.Size lastImageSize = System.Drawing.Size.Empty;
    private readonly AutoGRAPHShell.Modules.StagesViewer.StagePosition StagePosition = new AutoGRAPHShell.Modules.StagesViewer.StagePosition();
    private bool FixedColumnsChanged;
    /// <summary>
    /// Uses -1 to mean "not set". ReadViewSettings saves it as the index column width, and
    /// ApplyViewSettings turns -1 into the current gridBand width.
    /// </summary>
    private int availableWidth = -1;
    private readonly System.Drawing.Imaging.ImageAttributes disabledImageAttributes = new();
    private GridBand currentBand;
    private BandedGridColumn currentColumn;
    private List<SwitchTreeListNode> stageNodes;
    private string groupName;
    private string parameterName;
    private DevPrmsGroupInfo[] groupInfos;
    private System.Windows.Forms.Timer refreshTimer;
    private Color[] OnStatusColors;
    private Color[] OffStatusColors;
    private Color[] onSelectedColors;
    private Color[] footerColors;
    private Color[] onUnselectedColors;
    private Color[] gridColors;
    private Color highlightColor;
    private Color dimColor;
    private Pen highlightPen;
    private Pen dimPen;
    private Color lineColor;
    private Color markerColor;
    private Pen markerPen;
    private Pen gridPen;
    private string referenceName;
    private Pen selectionPen;
    private const int DefaultIndexColumnWidth = 40;
    private const int DefaultDescriptionColumnWidth = 90;
    private string lastFilterText;
    private AddValueType addValueType;
    private bool isFiltering;
    private string hiddenStateLabel;
    private string onDisplayText;

    private System.ComponentModel.IContainer components;
    private Bar mainBar;
    private BarDockControl dockTop;
    private BarDockControl dockBottom;
    private BarDockControl dockLeft;
    private BarDockControl dockRight;
    private AdvBandedGridView bandedGridView;
    private BandedGridColumn firstColumn;
    private BarManager barManager;
    private GridControl gridControl;
    private ImageCollection imageCollection;
    private PopupMenu columnMenu;
    private BarCheckItem groupStagesItem;
    private BarButtonItem addColumnItem;
    private BarButtonItem addBandItem;
    private BarSubItem addMenuItem;
    private BarButtonItem editColumnItem;
    private BarCheckItem showFooterItem;
    private BandedGridColumn descriptionColumn;
    private BarEditItem PresetsEditItem;
    private RepositoryItemPopupContainerEdit parameterPopupEdit;
    private PopupContainerControl parameterPopupContainer;
    private TreeList parameterTreeList;
    private BandedGridColumn groupColumn;
    private BarSubItem groupFootersMenuItem;
    private BarCheckItem noFootersItem;
    private BarCheckItem groupFooterOnGroupItem;
    private BarCheckItem countFootersItem;
    private RepositoryItemImageComboBox imageComboEdit;
    private GridBand gridBand;
    private GridBand descriptionBand;
    private ImageCollection toolbarImages;
    private BarCheckItem followStageCheckItem;
    private BarButtonItem copyItem;
    private BarButtonItem moveColumnRightItem;
    private BarCheckItem ShowColumnsItem;
    private BarCheckItem ColumnsEditCheckItem;
    private PopupMenu bandMenu;
    private BarButtonItem addBandMenuItem;
    private BarButtonItem deleteBandMenuItem;
    private BarSubItem bandSubMenu;
    private BarButtonItem lockItem;
    private BarButtonItem moveBandLeftItem;
    private BarButtonItem exportButton;
    private BarButtonItem copyRowsItem;
    private BarButtonItem closeButton;
    private BarButtonItem exportItem;
    private BarButtonItem helpButton;
    private BarButtonItem refreshAllButton;
    private BarButtonItem resetLayoutItem;
    private BarEditItem filterItem;
    private RepositoryItemSpinEdit filterMaxSpinEditor;
    private BarEditItem filterBoolEdit;
    private RepositoryItemSpinEdit filterMinSpinEditor;
    private RepositoryItemTextEdit filterParameterTextEditor;
    private RepositoryItemTextEdit circleRadiusTextEditor;
    private BarCheckItem showOffStateItem;
    private BarEditItem filterBoolItem;
    private RepositoryItemLookUpEdit filterBoolLookUpEditor;
    private BarCheckItem offStateHiddenItem;
    private Bar filterBar;
    private BarEditItem filterMinEdit;
    private BarEditItem boolFilterEditItem;
    private RepositoryItemLookUpEdit addValueTypeLookUpEditor;
    private BarSubItem filterMenu;
    private BarEditItem PointSizeItem;
    private RepositoryItemSpinEdit circleRadiusSpinEditor;
    private BarButtonItem CreatePointsButton;
    private BarButtonItem clearFilterItem;
    private BarButtonItem ResetButton;
    private RepositoryItemTextEdit polylineDeviationTextEditor;
    private BarEditItem LineWidthItem;
    private RepositoryItemSpinEdit polylineDeviationSpinEditor;
    private RepositoryItemTextEdit descriptionTextEditor;
    private BarButtonItem sortItem;
    private BarCheckItem optionalBandOneItem;
    private BarCheckItem optionalBandTwoItem;
    private BarEditItem offStatusesItem;
    private RepositoryItemCheckedComboBoxEdit parameterCheckedComboBox;
    private BarEditItem groupCheckedEdit;
    private RepositoryItemCheckedComboBoxEdit groupCheckedComboBox;
    private BarButtonItem resetViewItem;

    #endregion

    #region Constructors

    public StagesViewerControl()
    {
        InitializeComponent();

        WireItemEvents();

        // Taken after InitializeComponent, so the counts cover only what the designer created.
        bandCount = bandedGridView.Bands.Count;
        columnCount = bandedGridView.Columns.Count;
        currentPositionIndex = bandedGridView.GroupSummary.Count;

        // Copies every link of the add submenu into the column popup menu, so the same add
        // commands also appear on right-click.
        foreach (LinkPersistInfo linkPersistInfo in addMenuItem.LinksPersistInfo)
            columnMenu.LinksPersistInfo.Add(linkPersistInfo);

        addValueTypeLookUpEditor.DataSource = FilterBoolLookUp;
        groupCheckedComboBox.DataSource = groupLookUps;
        parameterCheckedComboBox.DataSource = statusLookUps;
    }

    #endregion Constructors

    /// <summary>
    /// Writes the current toolbar and filter state into the caller's settings object.
    /// </summary>
    internal void ReadViewSettings(AutoGRAPHShell.Modules.StagesViewer.ItemViewSettings sets)
    {
        // A non-null EditValue that is not a SwitchTreeListNode would make this cast throw.
        var node = (SwitchTreeListNode)PresetsEditItem.EditValue;

        // With no preset selected, both names are saved as null.
        if (ReferenceEquals(node, null))
        {
            sets.groupName = null;
            sets.parameterName = null;
        }
        else
        {
            sets.groupName = node.groupName;
            sets.parameterName = node.name;
        }

        sets.fixedColumns = ShowColumnsItem.Checked;

        sets.stageIndexGridColumnWidth = availableWidth;
        sets.stageDescriptionGridColumnWidth = descriptionBand.Width;
        sets.groupStages = GroupStagesChecked;
        sets.showIndexColumn = optionalBandOneItem.Checked;
        sets.showDescriptionColumn = optionalBandTwoItem.Checked;
        // Checks the footer items in order Hidden, single-group, Visible, and the first checked
        // one wins. If none is checked, the value already in sets is kept.
        sets.groupFootersVisibility =
            noFootersItem.Checked ?
            AutoGRAPHShell.Modules.StagesViewer.GroupFootersVisibility.Hidden :
            groupFooterOnGroupItem.Checked ?
            AutoGRAPHShell.Modules.StagesViewer.GroupFootersVisibility.VisibleOnlyForSingleGroup :
            countFootersItem.Checked ?
            AutoGRAPHShell.Modules.StagesViewer.GroupFootersVisibility.Visible :
            sets.groupFootersVisibility;
        sets.showTotalRow = showFooterItem.Checked;

        sets.syncWithPlayer = followStageCheckItem.Checked;

        sets.ShowOffState = UseOffStatusText;
        sets.FilterEnabled = barVisible;
        sets.FilterMin = filterMin;
        sets.FilterMax = filterMax;
        sets.FilterParameter = GroupNameFilter;
        sets.FilterAddValueType = FilterAddValueType;
        sets.FilterBool = FilterValue;
        // Saved only when the editor holds a boxed decimal; otherwise the earlier CircleRadius
        // stays. ToInt32 truncates toward zero, so 5.7 is saved as 5, and values outside int range
        // throw an OverflowException.
        if (PointSizeItem.EditValue is decimal)
        {
            sets.CircleRadius = decimal.ToInt32((decimal)PointSizeItem.EditValue);
        }
        // Same rule as the point size: only a decimal EditValue is saved, truncated.
        if (LineWidthItem.EditValue is decimal)
        {
            sets.PolylineDeviation = decimal.ToInt32((decimal)LineWidthItem.EditValue);
        }
    }

    /// <summary>
    /// Plain fields are assigned first. Toolbar toggles are then driven through PerformClick, so
    /// their click handlers run as if the user clicked.
    /// </summary>
    internal void ApplyViewSettings(AutoGRAPHShell.Modules.StagesViewer.ItemViewSettings sets)
    {
        UseOffStatusText = sets.ShowOffState;
        barVisible = sets.FilterEnabled;
        filterMin = sets.FilterMin;
        filterMax = sets.FilterMax;
        FilterValue = sets.FilterBool;

        // A null FilterParameter keeps the current filter group name.
        if (sets.FilterParameter != null)
        {
            GroupNameFilter = sets.FilterParameter;
        }
        FilterAddValueType = sets.FilterAddValueType;

        // Stored as decimal so the "is decimal" check in ReadViewSettings matches on the next
        // save.
        PointSizeItem.EditValue = (decimal)sets.CircleRadius;
        LineWidthItem.EditValue = (decimal)sets.PolylineDeviation;

        // Only remembered here; the presets editor itself is not changed in this method.
        groupName = sets.groupName;
        parameterName = sets.parameterName;

        // Clicked only when the saved state differs from the current check, so one click brings it
        // to the saved state.
        if (sets.fixedColumns != ShowColumnsItem.Checked)
            ShowColumnsItem.PerformClick();

        if (sets.groupStages != GroupStagesChecked)
            groupStagesItem.PerformClick();

        if (sets.showIndexColumn != optionalBandOneItem.Checked)
            optionalBandOneItem.PerformClick();

        if (sets.showDescriptionColumn != optionalBandTwoItem.Checked)
            optionalBandTwoItem.PerformClick();

        // The matching footer item is always clicked, even if it is already checked. Any other
        // enum value leaves the footer items unchanged.
        switch (sets.groupFootersVisibility)
        {
            case AutoGRAPHShell.Modules.StagesViewer.GroupFootersVisibility.Hidden:
                noFootersItem.PerformClick();
                break;
            case AutoGRAPHShell.Modules.StagesViewer.GroupFootersVisibility.VisibleOnlyForSingleGroup:
                groupFooterOnGroupItem.PerformClick();
                break;
            case AutoGRAPHShell.Modules.StagesViewer.GroupFootersVisibility.Visible:
                countFootersItem.PerformClick();
                break;
        }

        if (sets.showTotalRow != showFooterItem.Checked)
            showFooterItem.PerformClick();

        // A saved width of -1 or less falls back to the current gridBand width. For example, -1
        // with a 120-pixel band gives 120.
        availableWidth = sets.stageIndexGridColumnWidth > -1 ? sets.stageIndexGridColumnWidth : this.gridBand.Width;

        // A negative saved description width leaves the designer's band width unchanged.
        if (sets.stageDescriptionGridColumnWidth > -1)
        {
            descriptionBand.Width = sets.stageDescriptionGridColumnWidth;
        }

        // Set directly without PerformClick, so no click handler runs for this item.
        followStageCheckItem.Checked = sets.syncWithPlayer;

        // Colours are rebuilt last, after all the toggles above have been applied.
        UpdateColors(gridControl.LookAndFeel, Shell);
    }
}
