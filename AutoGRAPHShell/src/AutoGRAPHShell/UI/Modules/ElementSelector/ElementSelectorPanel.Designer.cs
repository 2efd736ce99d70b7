using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Modules.ElementSelector;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    /// <summary>
    /// Панель выбора элементов
    /// </summary>
    public partial class ElementSelectorPanel : AGInterfaces.UI.ModuleControl
    {
        internal AGInterfaces.UI.IAutoGRAPHShell AutoGraphShell;
        internal Action<AGInterfaces.UI.IAutoGRAPHShell, Guid> ShellCallback;
        internal SourceInfo CurrentSourceInfo;
        internal SourceInfo SecondSource;
        private ElementType ElementKind;
        private Guid elementGuid;
        private string SourceName;
        private string SourcePath;
        private DateTime LastUpdated;
        private SourceType SourceKind;
        private BinFormatType BinFormat;
        private HashSet<Guid> ExpandedGuids;
        private Guid SecondaryGuid;
        private string SecondarySourceName;
        private string SecondarySourcePath;
        private DateTime SecondaryLastUpdated;
        private SourceType SecondarySourceKind;
        private BinFormatType SecondaryBinFormat;
        private HashSet<Guid> SecondaryExpandedGuids;
        private Guid TertiaryGuid;
        private string TertiarySourceName;
        private string TertiarySourcePath;
        private DateTime TertiaryLastUpdated;
        private SourceType TertiarySourceKind;
        private BinFormatType TertiaryBinFormat;
        private bool IsLoading;
        private bool IsBusy;
        private bool IsFiltered;
        private int RowIndex;
        private Sort SortState;
        private bool IsSorted;
        private string FilterText;
        private string SearchText;
        private SourceParams[] SourceParameters;
        private string ElementsCaption;
        internal ESColumnsEditForm ColumnsEditForm;
        internal GroupListEditorControl GroupListEditor;
        internal VirtualTreeEditForm VirtualTreeForm;
        private List<AGStatusColumnInfo> StatusColumns;
        private int ScrollIndex;
        private List<VirtualTree> VirtualTrees;
        private Guid CurrentGuid;
        private bool IsFiltering;
        private Color DisabledTextColor;
        private string ActiveText;
        private List<Guid> ChildGuids;
        private Guid FallbackGuid;
        private ImagesContainer imagesContainer;
        private ImageCollection ImageList;
        private bool IsInitialized;
        private TreeListColumn NameColumn;
        private int Level;
        private bool IsDirty;
        private BarItemLink[] ContextMenuLinks;
        private System.ComponentModel.IContainer Components;
        private BarManager barManager;
        private Bar MainBar;
        private BarDockControl TopDock;
        private BarDockControl BottomDock;
        private BarDockControl LeftDock;
        private BarDockControl RightDock;
        private BarStaticItem StatusItem;
        private BarSubItem CaptionMenu;
        private BarButtonItem ReloadItem;
        private BarCheckItem ShowAllItem;
        private BarCheckItem ShowSelectedItem;
        private BarCheckItem FindItem;
        private TreeList treeList;
        private TreeListColumn CaptionColumn;
        private TreeListColumn numberColumn;
        private TreeListColumn serialNoColumn;
        private PopupMenu ContextMenu;
        private RepositoryItemSpinEdit SpinEditor;
        private Bar ToolBar;
        private BarEditItem SearchItem;
        private BarButtonItem ExpandAllItem;
        private BarButtonItem CollapseAllItem;
        private BarCheckItem ShowCheckBoxesItem;
        private RepositoryItemButtonEdit ButtonEditor;
        private TreeListColumn ProgressColumn;
        private TreeListColumn DateColumn;
        private System.Windows.Forms.Timer RefreshTimer;
        private BarCheckItem AutoRefreshItem;
        private BarCheckItem ShowMonitoringItem;
        private BarButtonItem ExportItem;
        private PopupMenu GroupMenu;
        private BarButtonItem DeleteItem;
        private RepositoryItemProgressBar ProgressEditor;
        private ImageCollection ElementImages;
        private ToolTipController TipController;
        private TreeListColumn ElementColumn;
        private BarButtonItem AddItem2;
        private BarCheckItem FilterItem;
        private BarButtonItem EditItem;
        private BarSubItem GroupSubMenu;
        private BarButtonItem DeviceOnlyItem;
        private BarSubItem SourceSubMenu;
        private BarButtonItem MoveUpItem;
        private BarButtonItem MoveDownItem;
        private BarButtonItem SelectAllItem;
        private BarButtonItem ClearSelectionItem;
        private BarButtonItem AddColumnItem;
        private BarButtonItem ApplyItem;
        private BarButtonItem EditColumnItem;
        private TreeListColumn StartColumn;
        private TreeListColumn EndColumn;
        private BarButtonItem ConfigureItem;
        private BarEditItem LookUpItem;
        private RepositoryItemLookUpEdit LookUpEditor;

        private IDataViewerFormatters Formatters
        {
            get
            {
                return ((AGInterfaces.IAutoGRAPHShell)AutoGraphShell).GetFormatters();
            }
        }

        [Translatable]
        public string str_NoSources = StringDecoder.DecodeString("", 62373);
        [Translatable]
        public string str_Unknown = StringDecoder.DecodeString("", 60245);
        [Translatable]
        public string str_Error = StringDecoder.DecodeString("", 59049);
        [Translatable]
        public string str_CaptionMonitoringObjects = StringDecoder.DecodeString("", 59827);
        [Translatable]
        public string str_CaptionGeoFences = StringDecoder.DecodeString("", 62138);
        [Translatable]
        public string str_Group = StringDecoder.DecodeString("", 57507);
        [Translatable]
        public string str_Groups = StringDecoder.DecodeString("", 63533);
        [Translatable]
        public string str_MonitoringObject = StringDecoder.DecodeString("", 57719);
        [Translatable]
        public string str_MonitoringObjects = StringDecoder.DecodeString("", 59827);
        [Translatable]
        public string str_GeoFence = StringDecoder.DecodeString("", 62607);
        [Translatable]
        public string str_GeoFences = StringDecoder.DecodeString("", 62138);
        [Translatable]
        public string str_of = StringDecoder.DecodeString("", 62927);
        [Translatable]
        public string str_Found = StringDecoder.DecodeString("", 59182);
        [Translatable]
        public string str_curr = StringDecoder.DecodeString("", 59130);
        [Translatable]
        public string str_ElementsNotFoundWarning = StringDecoder.DecodeString("", 58711);
        [Translatable]
        public string[] arr_columnNameAdd = new string[] { string.Empty, StringDecoder.DecodeString("", 63390), StringDecoder.DecodeString("", 61040), StringDecoder.DecodeString("", 62858) };
        [Translatable]
        public string str_RequestDataForGroup = StringDecoder.DecodeString("", 58290);
        [Translatable]
        public string str_RequestDataForDevice = StringDecoder.DecodeString("", 59776);
        [Translatable]
        public string MergingFileCaptionStr = StringDecoder.DecodeString("", 62562);
        [Translatable]
        public string MergeFileCaptionStr = StringDecoder.DecodeString("", 61913);
        [Translatable]
        public string MergeWarningMessageStr = StringDecoder.DecodeString("", 63040);
        [Translatable]
        public string DeletingStr = StringDecoder.DecodeString("", 62956);
        [Translatable]
        public string DeleteFileStr = StringDecoder.DecodeString("", 58892);

        private bool IsAutoRefresh = true;
        private int RefreshInterval = 5;
        private readonly List<ElementKey> PanelItems = new List<ElementKey>();
        private readonly List<ElementTreeListNode> TreeNodes = new List<ElementTreeListNode>();
        private readonly RepositoryItem DefaultEditor = new RepositoryItem();
        internal List<AGStatusColumnInfo> AllColumnInfos = new List<AGStatusColumnInfo>();
        internal List<GroupItem> GroupItems = new List<GroupItem>();
        private readonly List<GroupingInfo> GroupingInfos = new List<GroupingInfo>();
        private readonly List<BarCheckItem> CheckItems = new List<BarCheckItem>();
        private Guid SelectedRootGuid = Guid.Empty;
        private Guid PendingGuid = Guid.Empty;
        private readonly ImageAttributes TintAttributes = new ImageAttributes();
        private int SelectedIndex = -1;

        public ElementSelectorPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Создаёт панель для заданного типа элементов
        /// </summary>
        public ElementSelectorPanel(ElementType elementType) : this()
        {
            ElementKind = elementType;
            if (elementType == ElementType.MonitoringObjects)
            {
                Text = str_CaptionMonitoringObjects;
                int firstIndex = 5;
                int index = firstIndex;
                foreach (LinkPersistInfo info in CaptionMenu.LinksPersistInfo)
                {
                    info.BeginGroup = index == firstIndex;
                    ContextMenu.LinksPersistInfo.Insert(index++, info);
                }
            }
            else if (elementType == ElementType.Zones)
            {
                Text = str_CaptionGeoFences;
                FilterItem.Visibility = BarItemVisibility.Never;
                SourceSubMenu.Visibility = BarItemVisibility.Never;
                AddItem2.Visibility = BarItemVisibility.Never;
                GroupSubMenu.Visibility = BarItemVisibility.Never;
                ShowMonitoringItem.Visibility = BarItemVisibility.Never;
                DeviceOnlyItem.Visibility = BarItemVisibility.Never;
                MoveDownItem.Visibility = BarItemVisibility.Never;
                SelectAllItem.Visibility = BarItemVisibility.Never;
                ClearSelectionItem.Visibility = BarItemVisibility.Never;
                ConfigureItem.Visibility = BarItemVisibility.Never;
                LookUpItem.Visibility = BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// Подписи колонок и палитра в соответствии с типом элементов при загрузке
        /// </summary>
        private void ApplyCaptionsOnLoad (object sender, EventArgs e)
        {
            this.CaptionColumn.Visible = false;
            this.CaptionColumn.Visible = true;
            switch (this.ElementKind)
            {
                case ElementType.MonitoringObjects:
                    ElementsCaption = str_MonitoringObjects;
                    CaptionColumn.Caption = str_Group + StringDecoder.DecodeString("", 61557) + str_MonitoringObject;
                    break;
                case ElementType.Zones:
                    ElementsCaption = str_GeoFences;
                    CaptionColumn.Caption = str_Group + StringDecoder.DecodeString("", 61557) + str_GeoFence;
                    break;
            }

            Load -= ApplyCaptionsOnLoad;
            treeList.LookAndFeel.StyleChanged += OnLookAndFeelStyleChanged;
        }

        /// <summary>
        /// Перезаполняет палитру в соответствии с текущей схемой оформления пользовательского интерфейса
        /// </summary>
        private void OnLookAndFeelStyleChanged (object sender, EventArgs e)
        {
            UpdateDisabledTextColor((UserLookAndFeel)sender);
        }

        /// <summary>
        /// Перезаполняет палитру в соответствии с заданной схемой оформления пользовательского интерфейса
        /// </summary>
        private void UpdateDisabledTextColor (UserLookAndFeel sender)
        {
            var skin = CommonSkins.GetSkin(sender);

            DisabledTextColor = skin.Colors[CommonColors.DisabledText];
        }

        /// <summary>
        /// Выполняет группировку элементов
        /// </summary>
        private void OnCaptionMenuItemClick (object sender, ItemClickEventArgs e)
        {
            CaptionMenu.Caption = e.Item.Caption;

            ApplySelection(AutoGraphShell);
        }

        /// <summary>
        /// Перестраивает дерево элементов с параметрами оболочки
        /// </summary>
        private void OnShowSettingsClick (object sender, ItemClickEventArgs e)
        {
            RefreshElementTree(SettingsType.Public, ElementType.Devices, AutoGraphShell, imagesContainer, false, true, ((AGInterfaces.IAutoGRAPHShell)AutoGraphShell).Guid, false);
        }
        #region Properties

        /// <summary>
        /// Признак активного фильтра
        /// </summary>
        internal bool IsFilterActive
        {
            get
            {
                return FilterItem.Checked || CurrentGuid != Guid.Empty;
            }
        }

        /// <summary>
        /// Признак включения фильтра
        /// </summary>
        internal bool IsFilterChecked
        {
            get
            {
                return FilterItem.Checked;
            }
        }

        /// <summary>
        /// Возвращает идентификатор активного элемента
        /// </summary>
        /// <returns>Идентификатор элемента или резервный идентификатор, если элемент не задан и фильтр активен</returns>
        internal Guid GetActiveGuid()
        {
            if (elementGuid == Guid.Empty && IsFilterActive)
                return FallbackGuid;
            return elementGuid;
        }

        /// <summary>
        /// Возвращает идентификаторы отмеченных элементов
        /// </summary>
        /// <param name="bAll">Признак обхода всех вложенных узлов</param>
        /// <returns>Идентификаторы выбранных в списке элементов</returns>
        internal IEnumerable<Guid> GetSelectedGuids (bool bAll)
        {
            if (!IsFilterActive)
                return null;
            TreeListNode selectedNode = this.treeList.FocusedNode;
            if (selectedNode == null || selectedNode.Id < 0)
                return null;
            var selectedElements = treeList.DataSource as List<ElementTreeListNode>;
            if (selectedElements == null)
                return null;
            var selectedElement = selectedElements[selectedNode.Id];
            if (selectedElement.sourceInfo != null)
            {
                selectedNode = selectedNode.ParentNode;
                selectedElement = selectedElements[selectedNode.Id];
            }
            if (selectedElement.Type == GroupNodeType.Group)
                selectedNode = selectedNode.ParentNode;
            var nodes = selectedNode != null ? selectedNode.Nodes : this.treeList.Nodes;
            if (bAll)
            {
                var result = new List<Guid>();
                CollectCheckedGuids(selectedElements, nodes, result);
                return result;
            }
            return nodes.Cast<TreeListNode>()
                        .Select(node => selectedElements[node.Id])
                        .Where(node => node.IsSelected)
                        .Select(node => node.sourceInfo.ID);
        }
        #endregion
    }
}
