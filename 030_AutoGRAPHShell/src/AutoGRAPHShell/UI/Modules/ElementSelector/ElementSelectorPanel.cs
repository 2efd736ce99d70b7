/*
 * Shows monitoring objects or geofences as a tree with a toolbar, a context menu and menus, and
 * adapts its menus and captions to the element type given at construction. For devices the
 * constructor copies the sort submenu's links into the context menu. For geofences it hides the
 * grouping, editing, column, copy and settings items. After the first Load the panel sets the
 * group column caption and follows skin changes to refresh the disabled text color. Choosing a
 * sort mode rebuilds the nodes through the shell. Helper methods resolve the active guid and
 * gather guids from the focused node's siblings, but only while grouping or a virtual tree is
 * active.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ElementSelector;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Fields marked Translatable carry the default Russian UI text and are public instance
        /// fields, so each panel holds its own copy of every string.
        /// </summary>
        [Translatable] public string str_NoSources = "Источники данных не определены";
        [Translatable] public string str_Unknown = "<Неизвестно>";
        [Translatable] public string str_Error = "Ошибка";
        [Translatable] public string str_CaptionMonitoringObjects = "Объекты мониторинга";
        [Translatable] public string str_CaptionGeoFences = "Геозоны";
        [Translatable] public string str_Group = "Группа";
        [Translatable] public string str_Groups = "Группы";
        [Translatable] public string str_MonitoringObject = "объект мониторинга";
        [Translatable] public string str_MonitoringObjects = "Объекты мониторинга";
        [Translatable] public string str_GeoFence = "геозона";
        [Translatable] public string str_GeoFences = "Геозоны";
        [Translatable]
        public string[] arr_columnNameAdd = { string.Empty, "Количество людей", "Количество паллет", "Размер паллет" };
        [Translatable] public string str_RequestDataForGroup = "Запрос данных для группы объектов..";
        [Translatable] public string str_RequestDataForDevice = "Запрос данных для устройства..";
        private ImagesContainer ImageStore;

        #region Локализованные строки
        [Translatable] public string str_of = "из";
        [Translatable] public string str_Found = "Найдено";
        [Translatable] public string str_curr = "тек.";
        [Translatable] public string str_ElementsNotFoundWarning = "Группа <{0}> не содержит ни одного объекта текущего типа";
        [Translatable] public string MergingFileCaptionStr = "Выберите файлы";
        [Translatable] public string MergeFileCaptionStr = "Объединить файлы";
        [Translatable] public string MergeWarningMessageStr = "После объединения первоначальные файлы будут удалены";
        [Translatable] public string DeletingStr = "Удаление";
        [Translatable] public string DeleteFileStr = "Удалить файл";
        #endregion

        /// <summary>
        /// Nothing is cached: every read calls Shell.GetFormatters, so Shell must be assigned
        /// before this property is touched.
        /// </summary>
        private IDataViewerFormatters DataViewerFormatters
        {
            get { return Shell.GetFormatters(); }
        }

        internal AGInterfaces.UI.IAutoGRAPHShell Shell;
        internal Action<AGInterfaces.UI.IAutoGRAPHShell, Guid> SelectionChanged;

        private ElementType elementType;
        private Guid DeviceGuid;

        internal SourceInfo CurrentSource;
        internal SourceInfo MergeSourceInfo;

        private string GroupPath;
        private string Path;
        private DateTime SourceDate;
        private SourceType SourceKind;
        private BinFormatType BinFormat;
        private HashSet<Guid> CheckedGuids;

        private Guid LastGuid;
        private string LastGroupPath;
        private string LastPath;
        private DateTime LastDateTime;
        private SourceType LastSourceKind;
        private BinFormatType LastBinFormat;
        private HashSet<Guid> LastCheckedGuids;

        private Guid SnapshotGuid;
        private string SnapshotGroupPath;
        private string SnapshotPath;
        private DateTime SnapshotDateTime;
        private SourceType SnapshotSourceKind;
        private BinFormatType SnapshotBinFormat;

        private List<AGStatusColumnInfo> StatusColumns;
        private int Depth;
        private int DefaultDepth = 5;
        private bool AutoExpandEnabled = true;

        private readonly List<ElementKey> SelectorItems = new List<ElementKey>();
        private readonly List<ElementTreeListNode> TreeNodes = new List<ElementTreeListNode>();
        private readonly RepositoryItem DefaultRepositoryItem = new RepositoryItem();

        internal List<AGStatusColumnInfo> SourceColumns = new List<AGStatusColumnInfo>();
        internal List<GroupItem> GroupItems = new List<GroupItem>();
        private readonly List<GroupingInfo> GroupingInfos = new List<GroupingInfo>();
        private Sort CurrentSort;

        private readonly List<BarCheckItem> CheckItems = new List<BarCheckItem>();
        private bool IsFiltered;
        private bool IsRefreshing;
        private Guid LastGroupingGuid = Guid.Empty;
        private Guid CurrentGuid = Guid.Empty;

        private string FilterText;
        private string FilterPattern;

        private readonly ImageAttributes ImageAttributeSet = new ImageAttributes();

        private SourceParams[] SourceParameters;

        private string DisplayTitle;
        internal ESColumnsEditForm ColumnsEditForm;
        internal GroupListEditorControl GroupEditorControl;
        internal VirtualTreeEditForm VirtualTreeEditor;

        private int SelectedIndex = -1;
        private List<VirtualTree> VirtualTrees;
        private Guid CurrentVirtualTreeGuid;
        private bool IsSelectionLocked;
        private Color DisabledTextColor;
        private string GroupCaption;
        private List<Guid> GuidHistory;
        private Guid FallbackGuid;

        private bool IncludeHidden;
        private bool IncludeDisabled;
        private int GroupType;
        private ImageCollection ImageList;
        private bool IsInitialized;
        private TreeListColumn NameColumn;
        private int ColumnWidth;
        private bool ColumnsInitialized;
        private BarItemLink[] AddedBarItemLinks;

        private IContainer Components;
        private BarManager MenuBarManager;
        private Bar MainBar;
        private BarDockControl TopDock;
        private BarDockControl BottomDock;
        private BarDockControl LeftDock;
        private BarDockControl RightDock;
        private BarStaticItem StatusLabelItem;
        private BarSubItem SortItem;
        private BarButtonItem RefreshItem;
        private BarCheckItem ShowGroupsItem;
        private BarCheckItem ShowSourcesItem;
        private BarCheckItem SearchToggleItem;
        private TreeList ElementTree;
        private TreeListColumn GroupColumn;
        private TreeListColumn numberColumn;
        private TreeListColumn IdColumn;
        private PopupMenu ContextMenu;
        private RepositoryItemSpinEdit SpinEditor;
        private Bar ToolBar;
        private BarEditItem FindTextItem;
        private BarButtonItem ExpandAllItem;
        private BarButtonItem CollapseAllItem;
        private BarCheckItem ActiveFilterItem;
        private RepositoryItemButtonEdit BrowseEditor;
        private TreeListColumn ReceivingColumn;
        private TreeListColumn MessageColumn;
        private System.Windows.Forms.Timer RefreshTimer;
        private BarCheckItem ShowElementsItem;
        private BarCheckItem ColumnsEditItem;
        private BarButtonItem ApplyItem;
        private PopupMenu NodeMenu;
        private BarButtonItem RemoveItem;
        private RepositoryItemProgressBar ProgressEditor;
        private ImageCollection IconList;
        private ToolTipController TipController;
        private TreeListColumn IdentifierColumn;
        private BarButtonItem CopyItem;
        private BarCheckItem GroupingItem;
        private BarButtonItem ExportItem;
        private BarSubItem AreaMenuItem;
        private BarButtonItem AreaAddItem;
        private BarSubItem ElementMenuItem;
        private BarButtonItem ElementAddItem;
        private BarButtonItem ElementEditItem;
        private BarButtonItem ElementDeleteItem;
        private BarButtonItem AreaEditItem;
        private BarButtonItem AreaDeleteItem;
        private BarButtonItem AreaRenameItem;
        private BarButtonItem AuxiliaryItem;
        private TreeListColumn CountColumn;
        private TreeListColumn PerimeterColumn;
        private BarButtonItem SettingsItem;
        private BarEditItem DetailsEditItem;
        private RepositoryItemLookUpEdit LookUpEditor;

        public ElementSelectorPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to the parameterless constructor runs InitializeComponent first, so SortItem,
        /// ContextMenu and the bar items exist before the switch changes them; element types not
        /// listed keep the default Text and menu items.
        /// </summary>
        public ElementSelectorPanel(ElementType elementType) : this()
        {
            this.elementType = elementType;

            switch (elementType)
            {
                case ElementType.DeviceOnGlobus:
                    Text = str_CaptionMonitoringObjects;

                    // The sort links are inserted into the context menu starting at index 5 and
                    // keep their order, so three links would land at 5, 6 and 7.
                    int num = 5;

                    int i = num;
                    // The loop inserts the same LinkPersistInfo objects that SortItem holds, so
                    // setting BeginGroup also changes them inside the sort submenu; only the first
                    // link gets BeginGroup because i equals num only on the first pass, which puts
                    // a single separator before the block.
                    foreach (LinkPersistInfo it in ((BarLinkContainerItem) SortItem).LinksPersistInfo)
                    {
                        it.BeginGroup = (i == num);
                        ContextMenu.LinksPersistInfo.Insert(i++, it);
                    }
                    break;
                case ElementType.GeoFence:
                    Text = str_CaptionGeoFences;
                    // Items set to Never stay in the bar manager but are not shown anywhere, which
                    // leaves the geofence view without grouping, column editing or element and
                    // area editing.
                    GroupingItem.Visibility = BarItemVisibility.Never;
                    ElementMenuItem.Visibility = BarItemVisibility.Never;
                    CopyItem.Visibility = BarItemVisibility.Never;
                    AreaMenuItem.Visibility = BarItemVisibility.Never;
                    ColumnsEditItem.Visibility = BarItemVisibility.Never;
                    AreaAddItem.Visibility = BarItemVisibility.Never;
                    ElementEditItem.Visibility = BarItemVisibility.Never;
                    ElementDeleteItem.Visibility = BarItemVisibility.Never;
                    AreaEditItem.Visibility = BarItemVisibility.Never;
                    SettingsItem.Visibility = BarItemVisibility.Never;
                    DetailsEditItem.Visibility = BarItemVisibility.Never;
                    break;
            }
        }

        private void OnPanelLoaded(object sender, EventArgs e)
        {
            GroupColumn.Visible = false;
            GroupColumn.Visible = true;
            switch (elementType)
            {
                case ElementType.DeviceOnGlobus:
                    GroupCaption = str_MonitoringObjects;
                    // For geofences the next case gives the caption "Группа из геозона": the group
                    // word, a fixed " из " and the singular noun of the element type.
                    GroupColumn.Caption = str_Group + " из " + str_MonitoringObject;
                    break;
                case ElementType.GeoFence:
                    GroupCaption = str_GeoFences;
                    GroupColumn.Caption = str_Group + " из " + str_GeoFence;
                    break;
            }
            // Unsubscribing makes this setup run once even if Load fires again. The style handler
            // is attached only here, so DisabledTextColor keeps its default until the first skin
            // change after loading.
            this.Load -= OnPanelLoaded;
            ElementTree.LookAndFeel.StyleChanged += OnStyleChanged;
        }

        private void OnStyleChanged(object sender, System.EventArgs e)
        {
            // The cast holds because this handler is attached only to
            // ElementTree.LookAndFeel.StyleChanged, whose sender is that UserLookAndFeel.
            ApplySkinColors((UserLookAndFeel) sender);
        }

        private void ApplySkinColors(UserLookAndFeel lookAndFeel)
        {
            // The common skin for the active look and feel supplies the color used for disabled
            // text, so the color follows whichever skin the user picks.
            Skin skin = CommonSkins.GetSkin(lookAndFeel);
            DisabledTextColor = skin.Colors[CommonColors.DisabledText];
        }

        private void OnModeItemClicked(object sender, ItemClickEventArgs e)
        {
            // The clicked mode's caption replaces the submenu caption, so the toolbar shows the
            // current sort before the tree is rebuilt with the same shell.
            SortItem.Caption = e.Item.Caption;
            RefreshNodes(Shell);
        }

        internal bool HasActiveFilter
        {
            // True when either grouping is checked or a virtual tree is selected; IsGroupsOnly
            // below covers only the first of these two.
            get { return GroupingItem.Checked || CurrentVirtualTreeGuid != Guid.Empty; }
        }

        internal bool IsGroupsOnly
        {
            get { return GroupingItem.Checked; }
        }

        private void OnSettingsItemClicked(object sender, ItemClickEventArgs e)
        {
            // Always opens the connection settings for ElementType.Device and passes the shell's
            // own guid, whichever element type this panel shows.
            OnOpenTKSourceConnectionSettingsForm(SettingsType.Connections, ElementType.Device, Shell, ImageStore, false, true, Shell.Guid, false);
        }

        internal Guid ResolveActiveGuid()
        {
            Guid retValue;

            // A set DeviceGuid always wins. Otherwise, in grouping or virtual tree mode,
            // FallbackGuid is returned. In the last branch DeviceGuid is known to be Guid.Empty,
            // so the result is Guid.Empty.
            if (DeviceGuid != Guid.Empty)
                retValue = DeviceGuid;
            else if (GroupingItem.Checked || CurrentVirtualTreeGuid != Guid.Empty)
                retValue = FallbackGuid;
            else
                retValue = DeviceGuid;

            return retValue;
        }

        internal IEnumerable<Guid> GetSelectedGuids(bool parentsOnly)
        {
            // Callers must handle null: the method returns null unless grouping is checked or a
            // virtual tree is selected.
            var useSelectAllCheckBox = GroupingItem.Checked;

            if (useSelectAllCheckBox == false)
            {
                if (CurrentVirtualTreeGuid == Guid.Empty)
                    return null;
            }

            var focusedNode = ElementTree.FocusedNode;

            // No focused node, or a negative Id, gives null, because the Id is used below as an
            // index into the data list.
            if (focusedNode == null || focusedNode.Id < 0)
            {
                return null;
            }

            // Node Ids index directly into the bound list, so this only works while the tree is
            // bound to a List<ElementTreeListNode>; any other data source gives null.
            var sourceList = ElementTree.DataSource as List<ElementTreeListNode>;

            if (sourceList == null)
                return null;

            // A row with sourceInfo set is a data source entry under an element, so the walk first
            // steps up to the element that owns it.
            var dr = sourceList[focusedNode.Id];
            if (dr.sourceInfo != null)
            {
                focusedNode = focusedNode.ParentNode;
                dr = sourceList[focusedNode.Id];
            }

            if (dr.Type == GroupNodeType.Group)   //Если дошли до группы - берем ее родителя
                focusedNode = focusedNode.ParentNode;

            // After the steps above, focusedNode can be null when the element sits at the top
            // level; the root node collection is then used, so the scope is always the siblings
            // around the focused element.
            var node = focusedNode != null ? focusedNode.Nodes : ElementTree.Nodes;

            // This path returns a lazy LINQ query over direct children only, skipping group rows.
            // The tree is read when the caller enumerates it, not when the method returns.
            if (parentsOnly == false)
                return node.Select(r => sourceList[r.Id]).Where(r => r.Type != GroupNodeType.Group).Select(r => r.SourceGuid);

            var result = new List<Guid>();

            // With parentsOnly set, CollectSelectedGuids gets the same list and node collection
            // and appends into result, which is returned as a concrete list.
            CollectSelectedGuids(sourceList, node, result);

            return result;
        }
    }
}
