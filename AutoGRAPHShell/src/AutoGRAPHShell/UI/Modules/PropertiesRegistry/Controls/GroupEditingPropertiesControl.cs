/*
 * Lets one registry property be edited as a group across the scheme elements of a given type,
 * through a tree on the general tab and a table on the grid tab. Initialize reads default start
 * and end times from the common module's settings, stores the editing context and binds the two
 * binding lists to the tree and the grid. It then loads the element nodes, indexes them by ID,
 * computes a security level per node and passes the nodes to ProcessNodes. Save commits the active
 * tab's pending edit and saves only that tab's data. Security levels are built either by a
 * recursive walk from the root node or as one shared minimum level for every node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Classes;
using AutoGRAPHShell.Modules.PropertiesRegistry;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Classes;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    /// <summary>Панель редактирования групповых свойств.</summary>
    public partial class GroupEditingPropertiesControl : XtraUserControl
    {
        /// <summary>Тип параметров.</summary>
        private const SettingsType GroupComSettingsType = SettingsType.Administration;

        /// <summary>Время начала по умолчанию.</summary>
        private TimeSpan defaultStartTime;

        /// <summary>Время окончания по умолчанию.</summary>
        private TimeSpan defaultEndTime;

        /// <summary>Ссылка на хост.</summary>
        private AGInterfaces.UI.IAutoGRAPHShell autoGraphShell;

        /// <summary>Текущий тип родителя.</summary>
        private ElementType elementType;

        /// <summary>Текущее GUID родителя.</summary>
        private Guid DefaultNodeId;

        /// <summary>Имя выбранного свойства.</summary>
        private string propertyName;

        /// <summary>Тип выбранного свойства.</summary>
        private PropType propType;

        /// <summary>Каталог информации.</summary>
        private string targetDirectory;

        /// <summary>Идентификатор узла в фокусе.</summary>
        private Guid FocusedNodeId;

        /// <summary>
        /// Признак того, что свойства были отредактированы пользователем и изменены.
        /// </summary>
        public bool PropsChanged;

        /// <summary>Редактор значений по умолчанию.</summary>
        private readonly RepositoryItem defaultRepositoryItem;

        /// <summary>Цвет подсветки.</summary>
        private Color highlightColor;

        /// <summary>Подсвеченный узел дерева.</summary>
        private TreeListNode highlightedNode;

        /// <summary>Настройки отображения.</summary>
        private AutoGRAPHShell.Modules.PropertiesRegistry.ViewSettings viewSettings;

        /// <summary>
        /// Controls and editors of the layout; the constructor's BuildLayout call is what sets them
        /// up.
        /// </summary>
        private IContainer components;
        private RepositoryItemImageComboBox elementImageComboBox;
        private RepositoryItemImageComboBox propertyImageComboBox;
        private DisableRowTreeList treeList;
        private TreeListColumn NameColumn;
        private TreeListColumn ValueColumn;
        private TreeListColumn valueColumn;
        private ImageCollection imageCollection;
        private TreeListColumn ModeColumn;
        private TreeListColumn ActionColumn;
        private TreeListColumn enabledColumn;
        private TreeListColumn visibleColumn;
        private PopupMenu contextMenu;
        private BarButtonItem addItemButton;
        private BarManager barManager;
        private BarDockControl barDockTop;
        private BarDockControl barDockBottom;
        private BarDockControl barDockLeft;
        private BarDockControl barDockRight;
        private BarButtonItem deleteItemButton;
        private BarButtonItem moveItemButton;
        private RepositoryItemButtonEdit buttonEditFile;
        private RepositoryItemButtonEdit DefaultButtonEditor;
        private RepositoryItemImageComboBox imageComboBoxMode;
        private TreeListColumn ButtonColumn;
        private RepositoryItemSpinEdit spinEditor;
        private OpenFileDialog openFileDialog;
        private GridControl gridControl;
        private DisableRowGridView gridView;
        private GridColumn GridNameColumn;
        private GridColumn GridMonitorColumn;
        private GridColumn GridGeoFenceColumn;
        private GridColumn GridValueColumn;
        private GridColumn valueColumn2;
        private GridColumn dateFromColumn;
        private GridColumn dateFromColumn2;
        private XtraTabControl tabControl;
        private XtraTabPage generalTabPage;
        private XtraTabPage gridTabPage;
        private RepositoryItemDateEdit startDateEditor;
        private RepositoryItemDateEdit endDateEditor;
        private ToolTipController toolTipController;

        /// <summary>
        /// Win32 SetForegroundWindow, which brings the window with the given handle to the
        /// foreground.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern int SetForegroundWindow(IntPtr hWnd);

        public AutoGRAPHShell.Modules.PropertiesRegistry.ViewSettings ViewSettings
        {
            get => viewSettings;
            set => viewSettings = value;
        }

        /// <summary>
        /// Reads and writes the tab control's page index directly; Save uses the selected page to
        /// decide which data to save.
        /// </summary>
        public int SelectedTabPageIndex
        {
            get => tabControl.SelectedTabPageIndex;
            set => tabControl.SelectedTabPageIndex = value;
        }

        /// <summary>Пользовательское сообщение о недостаточном месте на жёстком диске. </summary>
        [Translatable]
        public string StrFileTooLarge = "Недостаточно места на диске для сохранения файла размером {0} Мб";

        /// <summary>Сообщение «Предупреждение».</summary>
        [Translatable]
        public string StrWarning = "Предупреждение";

        /// <summary>Сообщение «Невозможно отобразить значение свойства».</summary>
        [Translatable]
        public string StrUnavailableDisplayText = "Невозможно отобразить значение свойства";

        /// <summary>Сообщение «Некорректный временной интервал».</summary>
        [Translatable]
        public string StrIncorrectTimeInterval = "Некорректный временной интервал";

        /// <summary>Сообщение «Временные интервалы не должны пересекаться».</summary>
        [Translatable]
        public string StrIntersectTimeInterval =
            "Временные интервалы не должны пересекаться";

        /// <summary>Сообщение «Поле обязательно для заполнения».</summary>
        [Translatable]
        public string StrFieldRequired = "Поле обязательно для заполнения";

        /// <summary>
        /// Коллекция редактируемых свойств устройств, отображаемых в виде дерева.
        /// </summary>
        private readonly BindingList<TreeDeviceProperty> treeDeviceProperties = new BindingList<TreeDeviceProperty>();

        /// <summary>
        /// Коллекция редактируемых свойств устройств, отображаемых в виде таблицы.
        /// </summary>
        private readonly BindingList<TableDeviceProperty> tableProperties =
            new BindingList<TableDeviceProperty>
            {
                AllowNew = true
            };

        /// <summary>Список идентификаторов изменённых групп.</summary>
        private readonly List<Guid> changedGroupIds = new List<Guid>();

        /// <summary>
        /// Идентификатор узла в фокусе.
        /// </summary>
        private int focusedNodeId = -1;

        /// <summary>Список элементов дерева.</summary>
        private readonly List<ElementTreeViewNode> TreeNodes = new List<ElementTreeViewNode>();

        /// <summary>Узлы дерева по идентификаторам.</summary>
        private readonly Dictionary<Guid, ElementTreeViewNode> NodesById = new Dictionary<Guid, ElementTreeViewNode>();

        /// <summary>Список уровней безопасности узлов дерева.</summary>
        private Dictionary<Guid, SecurityLevel> securityLevels = new Dictionary<Guid, SecurityLevel>();

        /// <summary>Объект редактирования.</summary>
        private readonly RepositoryItem defaultItem = new RepositoryItem();

        /// <summary>Список типов свойств.</summary>
        private readonly List<PropType> PropTypes = new List<PropType>();

        /// <summary>Объект, содержащий методы использующиеся в параметрах элементов группы схемы.</summary>
        private readonly Administration administration = new Administration();

        /// <summary>
        /// DefaultButtonEditor is read only after BuildLayout has run; before that the field still
        /// holds its default null, and the readonly defaultRepositoryItem could not be set again
        /// later.
        /// </summary>
        public GroupEditingPropertiesControl()
        {
            BuildLayout();
            defaultRepositoryItem = DefaultButtonEditor;
        }

        /// <summary>
        /// Инициализация компонентов формы.
        /// </summary>
        /// <param name="shellProvider">Ссылка на хост.</param>
        /// <param name="elementType">Тип родителя объекта, свойства которого редактируются.</param>
        /// <param name="currentElementGuid">GUID родительского элемента объекта, свойства которого редактируются.</param>
        /// <param name="property">Выбранное свойство.</param>
        /// <param name="directoryName">Имя каталога.</param>
        public void Initialize(IAutoGRAPHShell shellProvider,
                                                ElementType elementType,
                                                Guid currentElementGuid,
                                                RegistryProperty property,
                                                string directoryName = null)
        {
            // Any failure here is swallowed: no module with the common name (list[0] throws), no
            // common settings, or settings of another type. The two default times then keep their
            // previous values, which is TimeSpan.Zero on a first call.
            try
            {
                var list =
                    AppState.AppSettings.GetModulesIncludesAutoAdded().Where(module => module.ModuleInfo.ModuleName == ModConstants.CModCommonName).ToList();

                // Only the first matching module and its first common settings entry are used;
                // both times come from that same settings object.
                defaultStartTime = ((ModComSettings)list[0].CommonSettings[0]).defaultTimeStartProp;

                defaultEndTime = ((ModComSettings)list[0].CommonSettings[0]).defaultTimeEndProp;
            }
            catch (Exception)
            {

            }

            // Explicit cast outside the try block: a provider that does not implement the UI shell
            // interface throws InvalidCastException here.
            autoGraphShell = (AGInterfaces.UI.IAutoGRAPHShell)shellProvider;
            this.elementType = elementType;
            DefaultNodeId = currentElementGuid;
            // A null property throws NullReferenceException here, before any data is bound or
            // loaded.
            propertyName = property.name;
            propType = property.type;
            targetDirectory = directoryName;

            // Привязка данных к управляющим элементам пользовательского интерфейса.
            treeList.DataSource = treeDeviceProperties;
            gridControl.DataSource = tableProperties;

            // The node list and its index are cleared before reloading, so calling Initialize
            // again replaces the nodes instead of appending to them.
            TreeNodes.Clear();
            TreeNodes.AddRange(LoadElementNodes(this.elementType));
            NodesById.Clear();

            foreach (ElementTreeViewNode node in TreeNodes)
            {
                // Dictionary.Add throws ArgumentException if two loaded nodes share an ID, which
                // stops Initialize before security levels are computed.
                NodesById.Add(node.ID, node);
            }

            // Replaces the whole security dictionary rather than merging, so levels from an
            // earlier Initialize call do not remain.
            securityLevels = BuildSecurityLevels(TreeNodes);

            // Runs after TreeNodes, NodesById and securityLevels for the current element type have
            // all been filled.
            ProcessNodes(AddDeviceProperty);
            ApplyNameCaptions();
        }

        /// <summary>
        /// Only the selected tab's data is saved; if neither known page is selected, nothing
        /// happens. PostEditor first pushes the value still open in a cell editor into the bound
        /// data, so it is not lost on save.
        /// </summary>
        public void Save()
        {
            if (tabControl.SelectedTabPage == generalTabPage)
            {
                treeList.PostEditor();
                SaveGroupProperties();
                return;
            }

            if (tabControl.SelectedTabPage == gridTabPage)
            {
                gridView.PostEditor();
                SaveProperties();
            }
        }

        /// <summary>
        /// Получение необходимых узлов дерева схемы.
        /// </summary>
        /// <param name="type">Тип родительского элемента.</param>
        /// <returns>Список необходимых узлов схемы.</returns>
        private List<ElementTreeViewNode> LoadElementNodes(ElementType type)
        {
            // Element sources for the type come first; the shell's node query is used only when
            // the sources are null or contain no nodes.
            var elementSources = AppState.AppSettings.CreateElementSources(type, (AutoGRAPHShell.Classes.GlobalSettings)AppState.AppSettings);

            if (elementSources?.ElementTreeViewNodes?.Count > 0)
            {
                return elementSources.ElementTreeViewNodes.Values.ToList();
            }

            // Falls back to querying the shell with an empty Guid; the "as" cast yields null when
            // the returned value is not an ElementNode array.
            return AppState.AppSettings.elementNodesToElementTreeViewNodeList(type, ((IAutoGRAPHShell)autoGraphShell).GetElementNodes(type, default(Guid), true) as ElementNode[]);
        }

        /// <summary>
        /// Генерация списка безопасности для узлов схемы.
        /// </summary>
        /// <param name="nodes">Список узлов дерева схемы.</param>
        /// <returns>Словарь идентификатор элемента схемы - уровень безопасности.</returns>
        private Dictionary<Guid, SecurityLevel> BuildSecurityLevels(IList<ElementTreeViewNode> nodes)
        {
            Dictionary<Guid, SecurityLevel> securities = null;

            // Consumption elements get per-node levels from the tree structure; every other
            // element type gets one level shared by all nodes.
            switch (elementType)
            {
                case ElementType.TYPE_CONSUMPTION:
                    securities = new Dictionary<Guid, SecurityLevel>(nodes.Count);
                    // The walk starts at the first node without a parent. With no such node,
                    // ResolveSecurityLevel returns None and the dictionary stays empty; nodes not
                    // reachable from that root get no entry.
                    ResolveSecurityLevel(nodes.FirstOrDefault(x => x.Parent == null), nodes, ref securities, null);
                    break;
                default:

                    // One minimum level is asked of the shell for the element type and the
                    // administration settings type and reused for every node.
                    var commmonSecurity = autoGraphShell.GetMinimumSecurityLevel(elementType, GroupComSettingsType, typeof(PropertiesRegistryGrpComOptSheet));

                    // ToDictionary throws ArgumentException when two nodes share an ID.
                    securities = nodes.ToDictionary(node => node.ID, node => commmonSecurity);
                    break;
            }

            return securities;
        }

        /// <summary>
        /// Генерация уровней безопасности устройств с рекурсивным проходом по узлам дерева.
        /// </summary>
        /// <param name="node">Текущий узел схемы.</param>
        /// <param name="nodes">Список всех узлов дерева схемы.</param>
        /// <param name="securities">Словарь идентификатор элемента схемы - уровень безопасности.</param>
        /// <param name="allowedModules">Список установленных модулей.</param>
        /// <returns>Уровень безопасности.</returns>
        private SecurityLevel ResolveSecurityLevel(ElementTreeViewNode node,
                                                                            IList<ElementTreeViewNode> nodes,
                                                                            ref Dictionary<Guid, SecurityLevel> securities,
                                                                            IList<AutoGRAPHShell.UI.Classes.InstalledModule> allowedModules = null)
        {
            // A null node yields None and adds no dictionary entry.
            if (node == null)
            {
                return SecurityLevel.None;
            }

            // Installed auto-added modules are computed once, on the top-level call, and passed
            // down, so the recursion does not query them again for each node.
            allowedModules = allowedModules ?? AppState.AppSettings.installedModules.Where(module => module.ModuleInfo.Attribute.AutoAdded).Cast<AutoGRAPHShell.UI.Classes.InstalledModule>().ToArray();

            var security = SecurityLevel.None;

            switch (node.Type)
            {
                // A group starts at Full and drops to the lowest level among its children,
                // compared by enum order. For example, children with Full and None give None. A
                // group with no children stays Full.
                case GroupNodeType.NODE_GROUP:
                    security = SecurityLevel.Full;

                    // Рекурсивно обходим дочерние узлы.
                    foreach (var child in ChildrenOf(node, nodes))
                    {
                        var temp = ResolveSecurityLevel(child, nodes, ref securities, allowedModules);
                        if (temp >= security)
                        {
                            continue;
                        }

                        // Вычисляем минимальный уровень доступа.
                        security = temp;
                    }

                    break;
                // For a device, the server security infos found under this node are gathered by
                // role name and turned into one level.
                case GroupNodeType.NODE_DEVICE:

                    var serverSecurities = new Dictionary<string, ServerSecurityInfo>();

                    CollectServerSecurityInfo(node, nodes, allowedModules, ref serverSecurities);

                    // With an empty property name, the level is Full only when at least one role
                    // was collected and IsFullAccess accepts the set; otherwise it is None.
                    if (propertyName == "")
                    {
                        security = !administration.IsFullAccess(serverSecurities) || !serverSecurities.Any() ?
                            SecurityLevel.None :
                            SecurityLevel.Full;

                        break;
                    }

                    // With a named property, full access gives Full; otherwise the shell computes
                    // the minimum level for the collected role names.
                    security = administration.IsFullAccess(serverSecurities) ? SecurityLevel.Full : autoGraphShell.GetMinimumSecurityLevel(serverSecurities.Keys.ToArray(), elementType, GroupComSettingsType, typeof(PropertiesRegistryGrpComOptSheet));

                    break;
            }

            // Entries are added after the children have been visited, so children are recorded
            // before their parent. Node types other than group and device get None. A node reached
            // twice would throw ArgumentException.
            securities.Add(node.ID, security);

            return security;
        }

        /// <summary>
        /// Сбор уровней безопасности серверов.
        /// </summary>
        /// <param name="node">Текущий узел схемы.</param>
        /// <param name="nodes">Список всех узлов дерева схемы.</param>
        /// <param name="allowedModules">Список установленных модулей.</param>
        /// <param name="securities">Словарь роль - информация о безопасности сервера.</param>
        private void CollectServerSecurityInfo(ElementTreeViewNode node, IList<ElementTreeViewNode> nodes, IList<AutoGRAPHShell.UI.Classes.InstalledModule> allowedModules, ref Dictionary<string, ServerSecurityInfo> securities)
        {
            // Mirrors the recursion of ResolveSecurityLevel: groups pass the call down to their
            // children and devices contribute entries, so one dictionary collects every device
            // below the starting node.
            if (node == null)
            {
                return;
            }

            switch (node.Type)
            {
                case GroupNodeType.NODE_GROUP:
                    foreach (var child in ChildrenOf(node, nodes))
                    {
                        CollectServerSecurityInfo(child, nodes, allowedModules, ref securities);
                    }

                    break;
                case GroupNodeType.NODE_DEVICE:
                    // Вычисление уровня безопасности.
                    var security = administration.GetServerSecurityInfo(node.SerialNo, allowedModules);

                    if (security == null)
                    {
                        return;
                    }

                    // One entry is kept per role name. When the stored entry compares greater than
                    // the new one, the new one replaces it, so each role keeps the smallest info
                    // by CompareTo. For example, two devices with the same role keep whichever
                    // compares lower.
                    if (securities.TryGetValue(security.roleName, out var level))
                    {
                        if (level.CompareTo(security) > 0)
                        {
                            securities[security.roleName] = security;
                        }
                    }
                    else
                    {
                        securities.Add(security.roleName, security);
                    }

                    break;
            }
        }
    }
}
