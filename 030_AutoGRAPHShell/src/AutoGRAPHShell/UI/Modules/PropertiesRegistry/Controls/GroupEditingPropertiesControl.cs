/*
 * Sets up group editing of one registry property across all elements of a given type, with a tree
 * tab and a table tab bound to two binding lists. Initialize must run before anything else: it
 * reads default interval times from the PropertiesRegistry module settings and stores the shell,
 * element type and property. It then loads the element tree nodes, indexes them by ID, computes a
 * security level per node and hands AddTreeProperty to ForEachNodeProperty to fill the tree.
 * Security levels come either from one type-wide minimum or, for devices, from a recursive walk
 * that merges each device's server security info and gives every group the lowest level of its
 * children. Save posts the pending edit on the selected tab and saves only that tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Classes.Utils;
using AutoGRAPHShell.Modules;
using AutoGRAPHShell.Modules.PropertiesRegistry;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Common.HelperClasses;
using AutoGRAPHShell.UI.Controls;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using NLog;
using ServerProtocol;
using TKCommon;
using TKCommon.SystemConfiguration;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    /// <summary>
    /// Элемент управления групповым редактированием свойств
    /// </summary>
    public partial class GroupEditingPropertiesControl : XtraUserControl
    {
        /// <summary>
        /// Settings category passed to every security-level query made through the shell in this
        /// control.
        /// </summary>
        private const SettingsType GroupSettingsType = AGInterfaces.SettingsType.PropertyRegistry;
        
        /// <summary>
        /// Время начала интервала по умолчанию
        /// </summary>
        private TimeSpan DefaultStartTime;
        /// <summary>
        /// Время окончания интервала по умолчанию
        /// </summary>
        private TimeSpan DefaultDateFromTime;
        /// <summary>
        /// Интерфейс для взаимодействия с ядром системы
        /// </summary>
        private AGInterfaces.UI.IAutoGRAPHShell autoGraphShell;
        /// <summary>
        /// Тип элемента
        /// </summary>
        private ElementType elementType;
        /// <summary>
        /// Идентификатор родительского элемента
        /// </summary>
        private Guid currentElementGuid = Guid.Empty;
        /// <summary>
        /// Название свойства
        /// </summary>
        private string propertyName;

        /// <summary>
        /// Тип свойства
        /// </summary>
        private PropType propType;
        
        /// <summary>
        /// Рабочий каталог
        /// </summary>
        private string directoryName;

        private Guid focusedNodeId;

        /// <summary>
        /// Признак того, были ли изменение в состоянии таблицы без сохранения
        /// </summary>
        public bool PropsChanged;

        /// <summary>
        /// Readonly, so it can only be assigned in the constructor, and only after
        /// InitializeComponent has created the designer's button editor.
        /// </summary>
        private readonly RepositoryItem valueEditor;
        private Color highlightColor;
        private TreeListNode hoveredNode;
        private ViewSettings viewSettings;

        private IContainer Components;
        private RepositoryItemImageComboBox moduleImageComboBox;
        private RepositoryItemImageComboBox statusImageComboBox;
        private DisableRowTreeList treeList;
        private TreeListColumn nameColumn;
        private TreeListColumn typeColumn;
        private TreeListColumn valueColumn;
        private ImageCollection images;
        private TreeListColumn inheritedColumn;
        private TreeListColumn defaultColumn;
        private TreeListColumn descriptionColumn;
        private TreeListColumn orderColumn;
        private PopupMenu contextMenu;
        private BarButtonItem addButton;
        private BarManager barManager;
        private BarDockControl topDock;
        private BarDockControl bottomDock;
        private BarDockControl leftDock;
        private BarDockControl rightDock;
        private BarButtonItem addItemButton;
        private BarButtonItem deleteItemButton;
        private RepositoryItemButtonEdit browseEditor;
        private RepositoryItemButtonEdit defaultButtonEdit;
        private RepositoryItemImageComboBox enumComboBox;
        private TreeListColumn enumColumn;
        private RepositoryItemSpinEdit spinEditor;
        private OpenFileDialog openFileDialog;
        private GridControl PropertyGrid;
        private DisableRowGridView gridView;
        private GridColumn nameColumn2;
        private GridColumn secondaryGridColumn;
        private GridColumn gridTypeColumn;
        private GridColumn gridValueColumn;
        private GridColumn ValueGridColumn;
        private GridColumn DateFromGridColumn;
        private GridColumn DateToGridColumn;
        private XtraTabControl SettingsTabControl;
        private XtraTabPage registryTabPage;
        private XtraTabPage tableTabPage;
        private RepositoryItemDateEdit startDateEditor;
        private RepositoryItemDateEdit endDateEditor;
        private ToolTipController toolTipController;

        /// <summary>
        /// Win32 call that brings the window with the given handle to the foreground.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern int SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Стандартные параметры отображения свойстав
        /// </summary>
        public ViewSettings ViewSettings
        {
            get { return viewSettings; }
            set { viewSettings = value; }
        }

        /// <summary>
        /// Индекс выбранной вкладки
        /// </summary>
        public int SelectedTabPageIndex
        {
            // Save decides which tab to persist from this same tab control, so changing the index
            // also changes what Save writes.
            get { return SettingsTabControl.SelectedTabPageIndex; }
            set { SettingsTabControl.SelectedTabPageIndex = value; }
        }

        /// <summary>
        /// These field initializers run before the constructor body, so the messages already exist
        /// when InitializeComponent runs.
        /// </summary>
        [Translatable]
        public string StrFileTooLarge = StringResolver.Decode("", 59858);
        [Translatable]
        public string StrWarning = StringResolver.Decode("", 58222);
        [Translatable]
        public string StrUnavailableDisplayText = StringResolver.Decode("", 60487);
        [Translatable]
        public string StrIncorrectTimeInterval = StringResolver.Decode("", 62585);
        [Translatable]
        public string StrIntersectTimeInterval = StringResolver.Decode("", 61654);
        [Translatable]
        public string StrFieldRequired = StringResolver.Decode("", 58647);
        
        /// <summary>
        /// Таблица свойств дерева
        /// </summary>
        private readonly BindingList<TreeDeviceProperty> treeDeviceProperties =
            new BindingList<TreeDeviceProperty>();

        /// <summary>
        /// Таблица свойств таблицы
        /// </summary>
        private readonly BindingList<TableDeviceProperty> tableDeviceProperties =
            new BindingList<TableDeviceProperty>() {AllowNew = true};

        private readonly List<Guid> modifiedIds = new List<Guid>();


        private int focusedNodeId2 = -1;
        /// <summary>
        /// Список узлов дерева элементов
        /// </summary>
        private readonly List<ElementTreeViewNode> treeViewNodes = new List<ElementTreeViewNode>();
        /// <summary>
        /// Словарь узлов дерева элементов по идентификатору
        /// </summary>
        private readonly Dictionary<Guid, ElementTreeViewNode> treeViewNodesById =
            new Dictionary<Guid, ElementTreeViewNode>();
        
        /// <summary>
        /// Уровни доступа к управлению свойствами элементов
        /// </summary>
        private Dictionary<Guid, SecurityLevel> SecurityLevels = new Dictionary<Guid, SecurityLevel>();

        private readonly RepositoryItem defaultEditor = new RepositoryItem();
        private readonly List<PropType> propertyTypes = new();

        /// <summary>
        /// Supplies per-serial-number server security info and the full-access check used when
        /// resolving device security levels.
        /// </summary>
        private readonly Administration administration = new ();

        /// <summary>
        /// Конструктор.
        /// </summary>
        public GroupEditingPropertiesControl()
        {
            InitializeComponent();
            // defaultButtonEdit is null until InitializeComponent has run, so this assignment must
            // stay after it.
            valueEditor = defaultButtonEdit;
        }

        #region Инициализация

        /// <summary>
        /// Инициализация элемента управления "Свойства"
        /// </summary>
        /// <param name="shellProvider">Ядро системы.</param>
        /// <param name="elementType">Тип элемента.</param>
        /// <param name="currentElementGuid">Идентификатор родительского элемента.</param>
        /// <param name="property">Свойство.</param>
        /// <param name="directoryName">Рабочий каталог.</param>
        public void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider, ElementType elementType, Guid currentElementGuid,
            RegistryProperty property, string directoryName = null)
        {
            //загружаем доступные значения из модуля

            #region  загружаем свойства из модуля
            try
            {
                // Any failure here is swallowed: no PropertiesRegistry module (modules[0] out of
                // range), no common settings or a settings object of another type. The two default
                // times then keep their current values, which are zero on the first call.
                List<InstalledModule> modules = AppStartup.AppSettings
                    .GetModulesIncludesAutoAdded()
                    .Where(p => p.ModuleName == "PropertiesRegistry").ToList();
                DefaultStartTime = ((ModComSettings)modules[0].CommonSettings[0]).defaultTimeStartProp;
                DefaultDateFromTime = ((ModComSettings)modules[0].CommonSettings[0]).defaultTimeEndProp;
            }
            catch (Exception)
            {
            }
            
            #endregion

            // This cast throws if the provider does not also implement the UI shell interface. It
            // must run before LoadElementTreeViewNodes, whose fallback path queries
            // autoGraphShell.
            autoGraphShell = (AGInterfaces.UI.IAutoGRAPHShell)shellProvider;

            this.elementType = elementType;
            this.currentElementGuid = currentElementGuid;
            propertyName = property.name;
            propType = property.type;
            this.directoryName = directoryName; 
            // Binding the lists here lets later additions to them show up in the tree and the
            // grid.
            treeList.DataSource = treeDeviceProperties;
            PropertyGrid.DataSource = tableDeviceProperties;
            treeViewNodes.Clear();
            treeViewNodes.AddRange(LoadElementTreeViewNodes(this.elementType));

            // The index is rebuilt from scratch on each Initialize; Dictionary.Add throws if two
            // loaded nodes share an ID.
            treeViewNodesById.Clear();

            foreach (var elementTreeViewNode in treeViewNodes)
                treeViewNodesById.Add(elementTreeViewNode.ID, elementTreeViewNode);



            // Needs the freshly loaded nodes and the elementType and propertyName stored above, so
            // it cannot move before them.
            SecurityLevels = BuildSecurityLevels(treeViewNodes);

            // Runs only after the security levels are built, so the rows it adds can rely on
            // SecurityLevels being current.
            ForEachNodeProperty(new Action<ElementTreeViewNode, RegistryProperty, TimeZoneInfo>(AddTreeProperty));
            UpdateColumnCaptions();
        }

        /// <summary>
        /// Сохраняет изменения на открытой вкладке
        /// </summary>
        public void Save()
        {
            // Only the visible tab is saved; edits on the other tab are not written by this call.
            if (SettingsTabControl.SelectedTabPage == registryTabPage)
            {
                // Commits a cell that is still being edited so its value reaches the bound list
                // before saving.
                treeList.PostEditor();
                SaveTreeChanges();
            }
            else if (SettingsTabControl.SelectedTabPage == tableTabPage)
            {
                gridView.PostEditor();
                SaveChanges();
            }
        }

        /// <summary>
        /// Возвращает список узлов дерева элементов заданного типа
        /// </summary>
        /// <param name="elementType">Тип элемента</param>
        /// <returns></returns>
        private List<ElementTreeViewNode> LoadElementTreeViewNodes(ElementType elementType)
        {
            ElementSources elementSources = AppStartup.AppSettings.CreateElementSources(
                elementType, (GlobalSettings)AppStartup.AppSettings);

            // The null-conditional makes the comparison false when the node dictionary is missing,
            // so both a null and an empty source fall through to the shell query.
            if (elementSources != null && elementSources.ElementTreeViewNodes?.Count > 0)
                return elementSources.ElementTreeViewNodes.Values.ToList();

            // Fallback asks the shell for all element nodes of the type starting from Guid.Empty.
            // The result is converted only if it is an ElementNode array, because "as" yields null
            // for anything else.
            return AppStartup.AppSettings.elementNodesToElementTreeViewNodeList(elementType, ((AGInterfaces.IAutoGRAPHShell)autoGraphShell).GetElementNodes(elementType, Guid.Empty, true) as ElementNode[]);
        }

        /// <summary>
        /// Возвращает уровни доступа к управлению свойствами элементов
        /// </summary>
        /// <param name="child">узлы дерева элементов</param>
        /// <returns></returns>
        private Dictionary<Guid, SecurityLevel> BuildSecurityLevels(IList<ElementTreeViewNode> child)
        {
            Dictionary<Guid, SecurityLevel> v = null;

            // Device is the only type with its own branch; every other type takes the default
            // branch.
            switch (this.elementType)
            {
                default:
                {
                    // Queried once for the whole element type and copied to every node, so all
                    // non-device elements share one level.
                    var lvl = autoGraphShell.GetMinimumSecurityLevel(
                        this.elementType, GroupSettingsType, typeof(PropertiesRegistryGrpComOptSheet));
                    // ToDictionary throws on duplicate IDs, like the index built in Initialize.
                    v = child.ToDictionary(t => t.ID,
                        t => lvl);
                }
                    break;
                case ElementType.Device:
                    // Resolution starts from the first Group node in list order. Only nodes
                    // reachable from it through ParentID links get an entry, and if there is no
                    // group the dictionary stays empty.
                    var node = child.FirstOrDefault(c => c.Type == GroupNodeType.Group);

                    v = new Dictionary<Guid, SecurityLevel>(child.Count);
                    ResolveSecurityLevel(node, child, ref v);
                    break;
            }
           
            return v;
        }

        private SecurityLevel ResolveSecurityLevel(ElementTreeViewNode node, IList<ElementTreeViewNode> child,
            ref Dictionary<Guid, SecurityLevel> dict,
            IList<AutoGRAPHShell.UI.Classes.InstalledModule> modules = null)
        {
            // A null node adds nothing to the dictionary and counts as None.
            if (node == null)
            {
                return SecurityLevel.None;
            }

            if (modules == null)
            {
                // The module list is built only on the outermost call and is then passed down the
                // recursion, so it is filtered once per build.
                modules = AppStartup.AppSettings.installedModules.Where(module => module.IsConnected == false)
                    .Cast<AutoGRAPHShell.UI.Classes.InstalledModule>().ToArray();
            }

            var securityLevel = SecurityLevel.None;
            Dictionary<string, ServerSecurityInfo> servInfo;

            switch (node.Type)
            {
                // A group starts at Full and drops to the lowest level among its children. An
                // empty group therefore stays Full, while a group with a Full child and a lower
                // child gets the lower level.
                case GroupNodeType.Group:
                    securityLevel = SecurityLevel.Full;

                    // устанавливаем в кеше:
                    // и результирующий уровень,
                    // и результирующие уровни для дочерних элементов
                    IList<ElementTreeViewNode> allbyid = GetChildNodes(node, child);
                    // Each recursive call also records the child's own level in dict, so one walk
                    // fills the entries for the whole subtree.
                    foreach (var element in allbyid)
                    {
                        var gl = ResolveSecurityLevel(element, child, ref dict, modules);
                        if (gl < securityLevel)
                        {
                            securityLevel = gl;
                        }
                    }

                    break;
                // Called on a device node, the collector gathers only that device's own server
                // info.
                case GroupNodeType.Device:
                    servInfo = new Dictionary<string, ServerSecurityInfo>();
                    CollectServerSecurityInfo(node, child, modules, ref servInfo);

                    // For SQLScripts, full access is required and at least one server entry must
                    // exist; anything less gives None. For other properties, full access gives
                    // Full, otherwise the shell's minimum level for the collected role names
                    // applies.
                    if (propertyName == "SQLScripts")
                    {
                        if (administration.IsFullAccess(servInfo) && servInfo.Any())
                        {
                            securityLevel = SecurityLevel.Full;
                        }
                        else
                        {
                            securityLevel = SecurityLevel.None;
                        }
                    }
                    else
                        securityLevel = administration.IsFullAccess(servInfo)
                            ? SecurityLevel.Full
                            : autoGraphShell.GetMinimumSecurityLevel(servInfo.Keys.ToArray(),
                                elementType, GroupSettingsType, typeof(PropertiesRegistryGrpComOptSheet));

                    break;
            }

            // Nodes of any type other than Group or Device are recorded here with None. Add throws
            // if the same node is resolved twice.
            dict.Add(node.ID, securityLevel);
            return securityLevel;
        }

        private void CollectServerSecurityInfo(ElementTreeViewNode node, IList<ElementTreeViewNode> child,
            IList<AutoGRAPHShell.UI.Classes.InstalledModule> modules, ref Dictionary<string, ServerSecurityInfo> dict)
        {
            if (node == null)
            {
                return;
            }


            // Only Group and Device nodes contribute; other node types are skipped.
            var nodeType = node.Type;
            switch (nodeType)
            {
                case GroupNodeType.Group:
                    var allbyid = GetChildNodes(node, child);
                    foreach (var element in allbyid)
                    {
                        CollectServerSecurityInfo(element, child, modules, ref dict);
                    }

                    break;
                case GroupNodeType.Device:
                    // Looks up the device's server security info by serial number among the given
                    // modules; a device without info adds nothing.
                    var servInfo = administration.GetServerSecurityInfo(node.SerialNo, modules);
                    if (servInfo == null)
                        return;

                    // Keeps one entry per role name, keyed by roleName.
                    if (dict.TryGetValue(servInfo.roleName, out var currentInfo))
                    {
                        // The new info replaces the stored one only when the stored one compares
                        // greater, so each role keeps the entry that compares lowest.
                        if (currentInfo.CompareTo(servInfo) > 0)
                            dict[servInfo.roleName] = servInfo;
                    }
                    else
                    {
                        dict.Add(servInfo.roleName, servInfo);
                    }
                    
                    break;
            }
        }

        private IList<ElementTreeViewNode> GetChildNodes(ElementTreeViewNode node,
            IEnumerable<ElementTreeViewNode> child)
        {
            // Scans the whole node list on every call, so the security walk does one full pass per
            // group it visits.
            return child.Where(c => c.ParentID == node.ID).ToList();
        }
        #endregion
    }
}
