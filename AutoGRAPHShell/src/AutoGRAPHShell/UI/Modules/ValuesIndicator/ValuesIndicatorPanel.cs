/*
 * A panel that shows the current parameter values of the selected device or group, either as a
 * tree list or as a flow layout of editors for favorite parameters. RefreshSourceItems fills the
 * source drop-down, and a selection change reaches OnEditValueChanged and then ReloadSourceData.
 * That method builds the tree rows through BuildNodes and AddGroupNodes when needed, then pushes
 * values with ApplyOnlineInfo or RefreshValues. For the trips selector, a background worker
 * computes values for the selected period, and they are applied only while the same session is
 * still current. The favorites set drives the tree filter, the flow editors and the saved
 * settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Modules.ValuesIndicator;
using AutoGRAPHShell.UI.Extenders;

namespace AutoGRAPHShell.UI.Modules.ValuesIndicator
{
    using IAutoGRAPHShell = AGInterfaces.IAutoGRAPHShell;

    public partial class ValuesIndicatorPanel : ModuleControl
    {
        #region Переводные строки

        [Translatable]
        public string str_Auto = "Авто";
        [Translatable]
        public string str_Autoselect = "Авто-выбор";
        [Translatable]
        public string str_LastValues = "Значения последней записи";
        [Translatable]
        public string str_CurrentValues = "Текущие значения";
        [Translatable]
        public string str_StageFromToZeroPoint = "Этап с A до нуля";
        [Translatable]
        public string str_Source = "Источник";
        [Translatable]
        public string str_DataBase = "База данных";
        [Translatable]
        public string str_SourceType = "Тип источника";
        [Translatable]
        public string str_FileName = "Имя файла";
        [Translatable]
        public string str_Error = "Ошибка";
        /// <summary>
        /// Indexed by the integer value of addValueType to build a caption suffix, so the entry
        /// order must follow that enum; index 0 adds nothing, and the four entries cover values 0
        /// to 3.
        /// </summary>
        [Translatable]
        public string[] arr_columnNameAdd = { string.Empty, "п", "пп", "прд" };

        #endregion

        internal IAutoGRAPHShell shell;
        /// <summary>
        /// Name of the source module restored from settings; getSourceItems uses it to pick the
        /// saved entry, and it is cleared once a default has been applied.
        /// </summary>
        private string sourceModuleName;
        /// <summary>
        /// Expansion flags for the top-level rows; which flag a root maps to depends on whether the
        /// tree has two roots (values, source) or three (values, stage, source).
        /// </summary>
        private bool finalNodeExpanded;
        private bool tabularNodeExpanded;
        private bool stageNodeExpanded;
        private bool sourceNodeExpanded;
        /// <summary>
        /// Object from shell.CreateAga2Obj, recreated on every regenerating reload and disposed by
        /// CancelLoading; it feeds GetParams/GetStatuses and is carried in each ReportSessionState.
        /// </summary>
        private IDisposable aga2Object;
        internal Guid currentGroupId;
        /// <summary>
        /// Set by CancelLoading; once true, OnRecalcAsync starts no work and a cancelled background
        /// run reports itself as Cancelled.
        /// </summary>
        private bool loadingCancelled;
        /// <summary>
        /// Set when a recalculation is requested while the worker is busy; OnRecalcCompleted then
        /// starts a fresh run instead of applying the old result.
        /// </summary>
        private bool recalcRestartPending;
        /// <summary>
        /// Period values from the trips selector query; ReloadSourceData resets them to null at the
        /// start of each reload.
        /// </summary>
        private SortedDictionary<string, object> anyParams;
        private SortedDictionary<string, DevSwitchPrmStatusInfo> anyStatuses;
        /// <summary>
        /// List position of the first child row under the Source header. Example: a values header
        /// with three parameters gives four rows, the Source header makes five, so this is 5, the
        /// index of the DataBase row.
        /// </summary>
        private int valueNodeCount;
        /// <summary>
        /// List last bound to the tree, captured in OnNodesReloaded; BuildNodes compares against it
        /// to skip rebinding an identical list.
        /// </summary>
        private List<IndicatorTreeListNode> currentNodes;
        /// <summary>
        /// Identity of the focused row, saved before the tree is rebound and used in
        /// OnNodesReloaded to focus the matching row again.
        /// </summary>
        private string focusedDescription;
        private string focusedGroupName;
        private string focusedName;

        private IContainer components;
        private TreeList treeList;
        private TreeListColumn colName;
        private TreeListColumn colValue;
        private BarManager barManager;
        private Bar sourceBar;
        private BarEditItem sourceBarItem;
        private RepositoryItemLookUpEdit sourceLookUpEdit;
        private BarEditItem sourceTypeBarItem;
        private RepositoryItemLookUpEdit sourceTypeLookUpEdit;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private TreeListColumn colImage;
        private RepositoryItemPictureEdit imageEdit;
        private BarCheckItem showSourceBarItem;
        private PopupMenu popupMenu;
        private TreeListColumn colFavorite;
        private RepositoryItemCheckEdit favoriteCheckEdit;
        private BarCheckItem favoritesBarItem;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutRoot;
        private LayoutControlGroup flowGroup;
        private BarCheckItem favoritesMenuItem;
        private BarCheckItem flowModeBarItem;
        private BackgroundWorkerWithToken recalcWorker;

        /// <summary>
        /// Node names (parameter name, "/", add-value type) marked as favorites; shared by the tree
        /// filter, the favorite check column, the flow editors and the saved settings.
        /// </summary>
        private readonly HashSet<string> favorites = new HashSet<string>();
        /// <summary>
        /// Given to the favorite column for rows without a name, so header and group rows show no
        /// check box.
        /// </summary>
        private readonly RepositoryItem emptyRepositoryItem = new RepositoryItem();
        private readonly ImageAttributes imageAttributes = new ImageAttributes();

        public ValuesIndicatorPanel()
        {
            InitializeComponent();
        }

        #region Методы

        #region Обработка настроек

        /// <summary>
        /// Applies saved ViewSettings to the panel; any other settings object is ignored.
        /// vs.Favorites must not be null, because SetFavoriteNames enumerates it.
        /// </summary>
        private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ViewSettings vs = e.SettingsObject as ViewSettings;
            if (vs == null)
            {
                return;
            }

            this.sourceModuleName = vs.sourceModuleName;
            this.sourceTypeBarItem.EditValue = vs.sourceType;
            this.sourceBar.Visible = vs.showSourceMenu;
            // Favorites are loaded before the favorites check state is set, so a CheckedChanged
            // raised by that assignment filters against the loaded set.
            this.SetFavoriteNames(vs.Favorites);
            this.favoritesBarItem.Checked = vs.EnableFavorites;
            this.flowModeBarItem.Checked = vs.EnableFlowMode;
            this.finalNodeExpanded = vs.FinalNodeExpanded;
            this.tabularNodeExpanded = vs.TabularNodeExpanded;
            this.stageNodeExpanded = vs.StageNodeExpanded;
            this.sourceNodeExpanded = vs.SourceNodeExpanded;
        }

        /// <summary>
        /// Saves the panel state; the source is stored by module name looked up through the shell,
        /// and null is stored when nothing is selected or the module is unknown.
        /// </summary>
        private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ViewSettings vs = e.SettingsObject as ViewSettings;
            if (vs == null)
            {
                return;
            }

            string moduleName = null;
            if (this.sourceBarItem.EditValue != null)
            {
                ModuleInfo exp = ((IAutoGRAPHShell) e.ShellProvider).GetModuleInfo(
                    ((SourceModuleInfo) this.sourceBarItem.EditValue).guid);
                if (exp != null)
                {
                    moduleName = exp.Name;
                }
            }

            vs.sourceModuleName = moduleName;
            // The unboxing cast requires the source-type editor to hold a SourceType value.
            vs.sourceType = (SourceType)this.sourceTypeBarItem.EditValue;
            vs.showSourceMenu = this.sourceBar.Visible;
            vs.Favorites = this.GetFavoriteNames();
            vs.EnableFavorites = this.favoritesBarItem.Checked;
            vs.EnableFlowMode = this.flowModeBarItem.Checked;
            vs.FinalNodeExpanded = this.finalNodeExpanded;
            vs.TabularNodeExpanded = this.tabularNodeExpanded;
            vs.StageNodeExpanded = this.stageNodeExpanded;
            vs.SourceNodeExpanded = this.sourceNodeExpanded;
        }

        #endregion

        #region Обработка выпадающих списков источников   

        /// <summary>
        /// Rebuilds the source list, keeps the current selection if it is still listed, otherwise
        /// applies the default entry, and then decides between a full reload through
        /// OnEditValueChanged and a values-only reload.
        /// </summary>
        internal void RefreshSourceItems(IAutoGRAPHShell shell, SettingsType flags)
        {
            //Обновление списка в верхней панели и выбор ранее установленного или по умолчанию источника в списке
            int nautoSourceIndex = 0;
            // getSourceItems also returns, through nautoSourceIndex, the position of the entry to
            // use as default.
            LookUpEditItem[] lueSourceItems = OtherExtenders.getSourceItems((AGInterfaces.UI.IAutoGRAPHShell)shell, this.sourceModuleName, this.str_Autoselect, ref nautoSourceIndex);

            //Новый выпадающий список
            this.sourceLookUpEdit.DataSource = lueSourceItems;
            // The drop-down height is capped at 16 rows: 5 items give 5 rows, 30 items give 16.
            this.sourceLookUpEdit.DropDownRows = lueSourceItems.Length < 16 ? lueSourceItems.Length : 16; // 16 строк

            // Kept so that a changed selection can be detected after the list is replaced.
            object oldEditValue = this.sourceBarItem.EditValue;

            //Если выбранного источника нет в новом списке, сбрасываем выбор
            if (this.sourceBarItem.EditValue != null && !lueSourceItems.Any(this.IsSelectedSource))
            {
                //Очищаем устаревшее значение
                this.sourceBarItem.EditValueChanged -= this.OnEditValueChanged;
                // The handler is detached around this assignment so clearing a stale selection
                // does not start a reload; the reload is decided once at the end.
                this.sourceBarItem.EditValue = null;
                this.sourceBarItem.EditValueChanged += this.OnEditValueChanged;
            }

            #region если ничего не выбрано, рассчитываем и применяем значение по умолчанию

            // If the default index is not inside the new list, the selection stays null.
            if (this.sourceBarItem.EditValue == null && lueSourceItems.Length > nautoSourceIndex)
            {
                // Detached for the same reason as above: the default is applied silently and
                // handled by the check at the end.
                this.sourceBarItem.EditValueChanged -= this.OnEditValueChanged;

                //Новый источник
                this.sourceBarItem.EditValue = lueSourceItems[nautoSourceIndex].Value;
                this.sourceBarItem.EditValueChanged += this.OnEditValueChanged;

                // After a default is applied, later calls pass null to getSourceItems, so the
                // saved name no longer steers the choice.
                this.sourceModuleName = null;
            }

            #endregion

            bool isAutoSelect = false;
            // Auto-select is flagged because the device it follows can change while the selected
            // entry stays the same.
            if (this.sourceBarItem.EditValue != null && ((SourceModuleInfo) this.sourceBarItem.EditValue).type == SourceModuleInfo.Type.AutoSelect)
            {
                isAutoSelect = true;
            }

            #region Видимость в зависимости от количества элементов выпадающего списка

            // The source drop-down is shown only when there is more than one entry to choose from.
            this.sourceBarItem.Visibility = lueSourceItems.Length > 1 ? BarItemVisibility.Always : BarItemVisibility.Never;

            #endregion

            if (isAutoSelect || oldEditValue != this.sourceBarItem.EditValue)
            {
                // Called with sourceBarItem as the sender, so the reload is of type Source and the
                // tree is regenerated.
                this.OnEditValueChanged(this.sourceBarItem, EventArgs.Empty);
                return;
            }

            //Переобновление панели по изменению состава или параметров выбранного источника
            if ((flags & SettingsType.Editor) == SettingsType.Editor)
            {
                // Without a selection change, only an editor settings change triggers a values
                // reload (ContentChanged), which does not rebuild the tree.
                this.ReloadSourceData(shell, SourceChangeType.ContentChanged);
            }
        }

        /// <summary>
        /// Shared by the source and source-type editors. A source change regenerates the tree; a
        /// source-type change passes ContentChanged, so only the values are reloaded.
        /// </summary>
        private void OnEditValueChanged(object sender, EventArgs e)
        {
            BarItemVisibility visibility = BarItemVisibility.Never;
            // The source-type filter is offered only for database sources, the only case that
            // reads it.
            if (this.sourceBarItem.EditValue != null && ((SourceModuleInfo)this.sourceBarItem.EditValue).type == SourceModuleInfo.Type.DataBase)
            {
                visibility = BarItemVisibility.Always;
            }

            this.sourceTypeBarItem.Visibility = visibility;
            this.ReloadSourceData(this.shell, sender == this.sourceBarItem ? SourceChangeType.Source : SourceChangeType.ContentChanged);
        }

        //Проверка выбранного источника
        private bool IsSelectedSource(LookUpEditItem item)
        {
            // Matches entries by type and guid rather than by object identity; the caller checks
            // that the current edit value is not null.
            return ((SourceModuleInfo) item.Value).type == ((SourceModuleInfo) this.sourceBarItem.EditValue).type
                && ((SourceModuleInfo) item.Value).guid == ((SourceModuleInfo) this.sourceBarItem.EditValue).guid;
        }

        #endregion

        #region иерархический список

        /// <summary>
        /// The value column uses the row's own editor only when the row can show a progress bar,
        /// otherwise the column default; the favorite column gets a check box only for named rows.
        /// </summary>
        private void OnCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column == this.colValue)
            {
                IndicatorTreeListNode node = (IndicatorTreeListNode) ((TreeList) sender).GetDataRecordByNode(e.Node);
                if (node.CanShowAsProgressBar)
                {
                    e.RepositoryItem = node.CellEditItem;
                }
            }
            else if (e.Column == this.colFavorite)
            {
                IndicatorTreeListNode node = (IndicatorTreeListNode) ((TreeList) sender).GetDataRecordByNode(e.Node);
                e.RepositoryItem = !string.IsNullOrWhiteSpace(node.name) ? this.favoriteCheckEdit : this.emptyRepositoryItem;
            }
        }

        /// <summary>
        /// Stops any loading: marks it cancelled so no new background run starts, asks the worker
        /// to cancel and disposes the current shell object.
        /// </summary>
        internal void CancelLoading()
        {
            this.loadingCancelled = true;
            // A run that ends after this call reports Cancelled, because loadingCancelled is
            // already set when DoWork checks it.
            this.recalcWorker.CancelAsync();
            if (this.aga2Object != null)
            {
                this.aga2Object.Dispose();
                this.aga2Object = null;
            }
        }

        /// <summary>
        /// Генерация центрального списка с показаниями и сопоставление вычисленных индикаторов в верхней части панели
        /// </summary>
        internal void ReloadSourceData(IAutoGRAPHShell shell, SourceChangeType stateChange)
        {
            // Cleared so values from a previous source or period never reach the new rows; only
            // the TripsSelector branch fills them again.
            this.anyParams = null;
            this.anyStatuses = null;

            // With no selection, SourceModuleInfo.Empty is switched on instead of a null.
            SourceModuleInfo moduleInfo = this.sourceBarItem.EditValue == null ? SourceModuleInfo.Empty : (SourceModuleInfo)this.sourceBarItem.EditValue;

            #region Проверка на перегенерацию

            // Source, Parameters and any other change type rebuild the tree and get a new shell
            // object; ContentChanged and Values only refresh values in place.
            bool regenerate = stateChange != SourceChangeType.ContentChanged && stateChange != SourceChangeType.Values;
            if (regenerate)
            {
                if (this.aga2Object != null)
                {
                    this.aga2Object.Dispose();
                    this.aga2Object = null;
                }

                this.aga2Object = this.shell.CreateAga2Obj(false);
            }

            #endregion

            switch (moduleInfo.type)
            {
                #region AutoSelect

                // Auto-select follows the trips selector when it has a current group and the
                // data-source side either reports source info or has no device; otherwise it acts
                // like a database source for the current device.
                case SourceModuleInfo.Type.AutoSelect:
                    SourceInfo sourceInfo;
                    Guid devID = ((IViewerProvider)shell.Viewer).GetCurrentDSGroupOrDevice(out sourceInfo);

                    if (((IViewerProvider)shell.Viewer).GetCurrentTSGroupOrDevice() != Guid.Empty && (sourceInfo != null || devID == Guid.Empty))
                    {
                        goto case SourceModuleInfo.Type.TripsSelector;
                    }

                    this.currentGroupId = devID;

                    if (regenerate)
                    {
                        // The tree layout is the same as for a database source: last values plus
                        // the Source section.
                        this.BuildNodes(SourceModuleInfo.Type.DataBase, shell.Viewer.GetDevPrmsGroupInfoArray(this.currentGroupId, DevPrmsType.LastAdd, ImagesSize.Size20x11), null);
                    }
                    OnlineInfo oli = null;
                    OnlineInfo[] oa = ((IViewerProvider)shell.Viewer).GetOnlineInfoArray(this.currentGroupId);
                    if (oa != null)
                    {
                        // Takes the entry with the latest LastUDT; LastOrDefault after these sorts
                        // breaks ties toward the smallest sourceType, then the largest
                        // binFormatType, then the smallest dataBaseGuid. Example: two entries with
                        // the same LastUDT and sourceType 1 and 2 give the one with 1.
                        oli = oa.OrderBy(o => o.finalFields.LastUDT).ThenByDescending(o => o.sourceType)
                            .ThenBy(o => o.binFormatType).ThenByDescending(arr => arr.dataBaseGuid).LastOrDefault();
                    }

                    // A null entry is passed on when there is no online data, so the rows get no
                    // values.
                    this.ApplyOnlineInfo(shell, oli);
                    break;

                #endregion

                #region TripsSelector
                case SourceModuleInfo.Type.TripsSelector:

                    this.currentGroupId = ((IViewerProvider)shell.Viewer).GetCurrentTSGroupOrDevice();

                    if (regenerate)
                    {
                        // The trips selector tree has two data sections, results and the stage
                        // section, so it has three roots.
                        this.BuildNodes(SourceModuleInfo.Type.TripsSelector, ((IViewerProvider)shell.Viewer).GetDevPrmsGroupInfoArray(
                                                  DevPrmsType.ResultFirst, ImagesSize.Size20x11),
                            ((IViewerProvider)shell.Viewer).GetDevPrmsGroupInfoArray(DevPrmsType.DiscretsAndSignals, ImagesSize.Size20x11));
                    }

                    // A null state means no valid trip or period, so the period values stay null.
                    ReportSessionState state = this.CreateSessionState(shell);
                    if (state != null)
                    {
                        // Synchronous query with the false flag; the background run repeats it
                        // with true and replaces these values when its result is still current.
                        Tuple<SortedDictionary<string, object>, SortedDictionary<string, DevSwitchPrmStatusInfo>>
                            info = ((IViewerProvider)shell.Viewer).GetParams(state.ReportPeriod.startDateTime, state.ReportPeriod.endDateTime,
                                false, state.Subscription);
                        if (info != null)
                        {
                            this.anyParams = info.Item1;
                            this.anyStatuses = info.Item2;
                        }
                    }

                    // The background recalculation starts only while the trips selector is not
                    // busy.
                    if (!((IViewerProvider)shell.Viewer).TripsSelectorIsBusy())
                    {
                        this.OnRecalc(shell);
                    }

                    // Shows the synchronous values now; the background result, if applied,
                    // refreshes again.
                    this.RefreshValues(shell);
                    break;

                #endregion

                #region DataBase
                case SourceModuleInfo.Type.DataBase:
                    // Uses the data-source side's current device or group, not the trips selector.
                    this.currentGroupId = ((IViewerProvider)shell.Viewer).GetCurrentDSGroupOrDevice();

                    if (regenerate)
                    {
                        this.BuildNodes(SourceModuleInfo.Type.DataBase, shell.Viewer.GetDevPrmsGroupInfoArray(this.currentGroupId, DevPrmsType.LastAdd, ImagesSize.Size20x11), null);
                    }
                    OnlineInfo ol = null;
                    OnlineInfo[] oa1 = ((IViewerProvider)shell.Viewer).GetOnlineInfoArray(this.currentGroupId);
                    if (oa1 != null)
                    {
                        SourceType st = (SourceType)this.sourceTypeBarItem.EditValue;
                        // Undefined means no source-type filter; entries are always limited to the
                        // selected database guid.
                        IEnumerable<OnlineInfo> filtered = st == SourceType.Undefined
                            ? oa1.Where(item => item.dataBaseGuid == moduleInfo.guid)
                            : oa1.Where(item => item.dataBaseGuid == moduleInfo.guid && item.sourceType == st);
                        // Same choice as auto-select, minus the guid tie-break, since all entries
                        // share one database guid.
                        ol = filtered.OrderBy(o => o.finalFields.LastUDT).ThenByDescending(o => o.sourceType)
                            .ThenBy(o => o.binFormatType).LastOrDefault();
                    }

                    this.ApplyOnlineInfo(shell, ol);
                    break;
                #endregion
            }
        }

        /// <summary>
        /// Обработка извлеченных параметров и статусов, а также значимых полей устройства для генерации дерева
        /// </summary>
        private void BuildNodes(SourceModuleInfo.Type objType, DevPrmsGroupInfo[] arrGrInfo_1,
            DevPrmsGroupInfo[] arrGrInfo_2)
        {
            // Builds a flat list where each row carries its own index and its parent's index;
            // indexes start at 1, and a parent of 0 makes a row a root.
            List<IndicatorTreeListNode> lstNewList = new List<IndicatorTreeListNode>();

            int index = 1;
            int i1;

            if (arrGrInfo_1 != null)
            {
                //данные 1
                i1 = index;
                // Section header rows are roots; which title is used depends on whether values are
                // last recorded or current.
                lstNewList.Add(new IndicatorTreeListNode(this.shell, null, null, null, null, objType == SourceModuleInfo.Type.DataBase ? this.str_LastValues : this.str_CurrentValues, true, null, null, this.str_Error, 0, 0, index++, 0));
                this.AddGroupNodes(arrGrInfo_1, lstNewList, ref index, i1);
            }

            if (arrGrInfo_2 != null)
            {
                //данные 2
                i1 = index;
                lstNewList.Add(new IndicatorTreeListNode(this.shell, null, null, null, null, this.str_StageFromToZeroPoint, true, null, null, this.str_Error, 0, 0, index++, 0));
                this.AddGroupNodes(arrGrInfo_2, lstNewList, ref index, i1);
            }

            i1 = index;
            //источник
            lstNewList.Add(new IndicatorTreeListNode(this.shell, null, null, null, null, this.str_Source, true, null, null, this.str_Error, 0, 0, index++, 0));
            // Recorded after the Source header is added, so it is the position of the DataBase
            // row.
            this.valueNodeCount = lstNewList.Count;
            lstNewList.Add(new IndicatorTreeListNode(this.shell, null, null, null, null, this.str_DataBase, true, null, null, this.str_Error, 0, 0, index++, i1));
            lstNewList.Add(new IndicatorTreeListNode(this.shell, null, null, null, null, this.str_SourceType, true, null, null, this.str_Error, 0, 0, index++, i1));
            lstNewList.Add(new IndicatorTreeListNode(this.shell, null, null, null, null, this.str_FileName, true, null, null, this.str_Error, 0, 0, index++, i1));

            // An identical list keeps the current binding, so expansion, focus and the flow
            // editors are left as they are.
            if (CustomTreeListNode.sameList(lstNewList, this.currentNodes))
            {
                return;
            }

            // The focused row's identity is saved here because rebinding replaces the nodes;
            // OnNodesReloaded uses it.
            IndicatorTreeListNode olditln = (IndicatorTreeListNode)this.treeList.GetDataRecordByNode(this.treeList.FocusedNode);
            if (olditln != null)
            {
                this.focusedDescription = olditln.Description;
                this.focusedGroupName = olditln.groupName;
                this.focusedName = olditln.name;
            }

            // Binding the new list raises NodesReloaded, which restores focus before the expansion
            // below.
            this.treeList.Nodes.Clear();
            this.treeList.DataSource = lstNewList;

            //Разворачивание узлов
            if (this.treeList.Nodes != null)
            {
                // Two roots come from the database and auto-select layouts, three from the trips
                // selector; for any other count no root is expanded.
                switch (this.treeList.Nodes.Count)
                        {
                            case 2:
                                if (this.finalNodeExpanded)
                                {
                                    this.treeList.Nodes[0].ExpandAll();
                                }
                                if (this.sourceNodeExpanded)
                                {
                                    this.treeList.Nodes[1].ExpandAll();
                                }
                                break;
                            case 3:
                                if (this.tabularNodeExpanded)
                                {
                                    this.treeList.Nodes[0].ExpandAll();
                                }
                                if (this.stageNodeExpanded)
                                {
                                    this.treeList.Nodes[1].ExpandAll();
                                }
                                if (this.sourceNodeExpanded)
                                {
                                    this.treeList.Nodes[2].ExpandAll();
                                }
                                break;
                        }
            }

            // The favorites filter is applied again because the new rows start visible.
            this.UpdateNodeVisibility(this.favoritesBarItem.Checked);
        }

        /// <summary>
        /// Wired to both AfterExpand and AfterCollapse; records the state of roots only, using the
        /// same 2/3-root mapping as BuildNodes, so changes on inner rows are ignored.
        /// </summary>
        private void OnNodeExpandedChanged(object sender, NodeEventArgs e)
        {
            if (this.treeList.Nodes == null)
            {
                return;
            }

            int count = this.treeList.Nodes.Count;
            if (count == 2)
            {
                // In the two-root layout the first root is the values section and the second the
                // Source section.
                if (e.Node == this.treeList.Nodes[0])
                {
                    this.finalNodeExpanded = e.Node.Expanded;
                    return;
                }
                if (e.Node == this.treeList.Nodes[1])
                {
                    this.sourceNodeExpanded = e.Node.Expanded;
                }
                return;
            }

            if (count == 3)
            {
                if (e.Node == this.treeList.Nodes[0])
                {
                    this.tabularNodeExpanded = e.Node.Expanded;
                }
                else if (e.Node == this.treeList.Nodes[1])
                {
                    this.stageNodeExpanded = e.Node.Expanded;
                }
                else if (e.Node == this.treeList.Nodes[2])
                {
                    this.sourceNodeExpanded = e.Node.Expanded;
                }
            }
        }

        /// <summary>
        /// Restores focus after rebinding, trying the same parameter first, then the same group,
        /// then any row with the same caption.
        /// </summary>
        private void OnNodesReloaded(object sender, EventArgs e)
        {
            this.currentNodes = this.treeList.DataSource as List<IndicatorTreeListNode>;

            IndicatorTreeListNode node = null;
            if (this.focusedName != null)
            {
                node = this.currentNodes.FirstOrDefault(this.IsFocusedLeaf);
            }
            if (node == null && this.focusedGroupName != null)
            {
                node = this.currentNodes.FirstOrDefault(this.IsFocusedGroup);
            }
            if (node == null && this.focusedDescription != null)
            {
                node = this.currentNodes.FirstOrDefault(this.HasFocusedDescription);
            }

            if (node != null)
            {
                // The tree is searched by the row's ID, the index assigned in BuildNodes.
                TreeListNode treeNode = this.treeList.FindNodeByKeyID(node.ID);
                if (treeNode != null)
                {
                    this.treeList.FocusedNode = treeNode;
                }
            }
        }

        /// <summary>
        /// Генерация древовидного списка
        /// </summary>
        private void AddGroupNodes(DevPrmsGroupInfo[] arrDpgi, List<IndicatorTreeListNode> lstNewList,
            ref int index, int parentNodeIndex)
        {
            // Every call disposes all flow editors; UpdateFlowControl creates them again for
            // favorites that get values.
            this.ClearFlowControls();

            foreach (DevPrmsGroupInfo dpgi in arrDpgi)
            {
                // Parameters at the top level of the array become direct children of the section
                // header; any other entry becomes a group row with its parameters beneath it.
                if (dpgi is DevPrmInfo)
                {
                    DevPrmInfo dpi = (DevPrmInfo)dpgi;
                    IndicatorTreeListNode temp = new IndicatorTreeListNode(
                        this.shell, null,
                        dpi.name + "/" + dpi.addValueType.ToString(),
                        dpi.alias,
                        null,
                        dpi.caption + this.arr_columnNameAdd[(int)dpi.addValueType],
                        false,
                        dpi.format,
                        dpi.unit,
                        this.str_Error,
                        dpi.min,
                        dpi.max,
                        index++,
                        parentNodeIndex);
                    // The stored name combines parameter name and add-value type, so the same
                    // parameter with another add-value type is a separate favorite.
                    temp.Favorites = this.favorites.Contains(temp.name);
                    lstNewList.Add(temp);
                }
                else
                {
                    // Saved before the increment so the group's children point at the group's own
                    // index.
                    int groupIndex = index;
                    lstNewList.Add(new IndicatorTreeListNode(this.shell, dpgi.name, null, null, null,
                        dpgi.caption, true, null, null, this.str_Error, 0, 0, index++, parentNodeIndex));

                    DevPrmInfo[] arrDevPrmInfo = dpgi.devPrmInfoArray;
                    // Child indexes continue the shared counter, keeping every index in the list
                    // unique.
                    for (int i = 0; i < arrDevPrmInfo.Length; i++)
                    {
                        DevPrmInfo devPrmInfo = arrDevPrmInfo[i];
                        IndicatorTreeListNode temp = new IndicatorTreeListNode(
                            this.shell, dpgi.name, devPrmInfo.name + "/" + devPrmInfo.addValueType.ToString(),
                            devPrmInfo.alias,
                            dpgi.caption,
                            devPrmInfo.caption + this.arr_columnNameAdd[(int)devPrmInfo.addValueType],
                            false,
                            devPrmInfo.format,
                            devPrmInfo.unit,
                            this.str_Error,
                            devPrmInfo.min,
                            devPrmInfo.max,
                            index++,
                            groupIndex);
                        temp.Favorites = this.favorites.Contains(temp.name);
                        lstNewList.Add(temp);
                    }
                }
            }
        }

        private void ClearFlowControls()
        {
            this.flowGroup.BeginUpdate();
            // Editors are copied into an array first so Items is not enumerated while they are
            // disposed.
            Control[] controls = this.flowGroup.Items.Select(item => ((LayoutControlItem)item).Control).ToArray();
            for (int i = 0; i < controls.Length; i++)
            {
                controls[i].Dispose();
            }
            this.flowGroup.EndUpdate();
        }

        /// <summary>
        /// Shows only favorite rows when enable is true, or all rows when false, then restores
        /// focus and switches between tree and flow views.
        /// </summary>
        internal void UpdateNodeVisibility(bool enable)
        {
            // Focus is cleared before rows are hidden, so hiding the focused row does not move
            // focus on its own; it is restored below.
            TreeListNode selectNode = this.treeList.FocusedNode;
            this.treeList.FocusedNode = null;

            this.treeList.BeginUpdate();
            this.UpdateNodeVisibility(enable, this.treeList.Nodes);
            this.treeList.EndUpdate();

            this.treeList.BeginUpdate();
            this.UpdateNodeVisibility(enable, this.treeList.Nodes);
            this.treeList.EndUpdate();

            if (selectNode != null)
            {
                if (selectNode.Visible)
                {
                    this.treeList.FocusedNode = selectNode;
                }
                else
                {
                    // If the old row was hidden, focus moves to the next visible row, or the
                    // previous one when none follows.
                    TreeListNode nearNode = selectNode.NextVisibleNode ?? selectNode.PrevVisibleNode;
                    if (nearNode != null)
                    {
                        this.treeList.FocusedNode = nearNode;
                    }
                }
            }

            this.treeList.MakeNodeVisible(this.treeList.FocusedNode);

            // The flow mode item is offered only when the favorites filter is on, and the flow
            // view is shown only if that mode is also checked.
            this.flowModeBarItem.Visibility = enable ? BarItemVisibility.Always : BarItemVisibility.Never;
            this.OnSetControlsVisible(enable && this.flowModeBarItem.Checked);
            // The favorite check column is hidden while filtering, since every visible leaf is
            // already a favorite.
            this.colFavorite.Visible = !enable;
        }

        /// <summary>
        /// Recursive pass that returns true when any leaf below is a favorite. Example: a group of
        /// three leaves with one favorite, with filtering on, keeps the group and that leaf visible
        /// and hides the other two; with filtering off, all rows are visible.
        /// </summary>
        private bool UpdateNodeVisibility(bool enable, TreeListNodes nodes)
        {
            bool exists = false;
            foreach (TreeListNode node in nodes)
            {
                if (node.HasChildren)
                {
                    if (this.UpdateNodeVisibility(enable, node.Nodes))
                    {
                        node.Visible = exists = true;
                    }
                    else
                    {
                        // A group with no favorite below it is hidden only while filtering is on.
                        node.Visible = !enable;
                    }
                }
                else
                {
                    // Leaves without a name, such as the Source child rows, are never favorites,
                    // so they are hidden while filtering.
                    IndicatorTreeListNode indicatorTreeListNode = (IndicatorTreeListNode) this.treeList.GetDataRecordByNode(node);
                    if (!string.IsNullOrWhiteSpace(indicatorTreeListNode.name) && this.favorites.Contains(indicatorTreeListNode.name))
                    {
                        node.Visible = exists = true;
                    }
                    else
                    {
                        node.Visible = !enable;
                    }
                }
            }

            return exists;
        }

        /// <summary>
        /// Leaf match by name, used first because names are the most specific identity.
        /// </summary>
        private bool IsFocusedLeaf(IndicatorTreeListNode node)
        {
            return !node.isGroup && node.name == this.focusedName;
        }

        /// <summary>
        /// Group match by group name, used when the focused leaf is gone.
        /// </summary>
        private bool IsFocusedGroup(IndicatorTreeListNode node)
        {
            return node.isGroup && node.groupName == this.focusedGroupName;
        }

        /// <summary>
        /// Last fallback: any row with the same caption.
        /// </summary>
        private bool HasFocusedDescription(IndicatorTreeListNode node)
        {
            return node.Description == this.focusedDescription;
        }

        #endregion        

        #region Общий обработчик событий

        /// <summary>
        /// Pushes the shell's current params and statuses, the period values and the current source
        /// info into the bound rows; nothing happens when no list is bound.
        /// </summary>
        private void RefreshValues(IAutoGRAPHShell shell)
        {
            List<IndicatorTreeListNode> nodes = this.treeList.DataSource as List<IndicatorTreeListNode>;
            if (nodes == null)
            {
                return;
            }

            // The params result is cast to SortedDictionary, so the viewer must return that type.
            this.UpdateNodeValues(shell, nodes,
                (SortedDictionary<string, object>)((IViewerProvider)shell.Viewer).GetParams(false, this.aga2Object),
                ((IViewerProvider)shell.Viewer).GetStatuses(false, this.aga2Object),
                this.anyParams, this.anyStatuses, ((IViewerProvider)shell.Viewer).GetSourceInfo());

            this.treeList.Refresh();
        }

        /// <summary>
        /// Общий обработчик
        /// </summary>
        private void ApplyOnlineInfo(IAutoGRAPHShell shell, OnlineInfo oli)
        {
            List<IndicatorTreeListNode> nodes = this.treeList.DataSource as List<IndicatorTreeListNode>;
            if (nodes == null)
            {
                return;
            }

            // With online data, its final params, statuses and last source info are used; there
            // are no period values on this path.
            if (oli != null)
            {
                // LastOrDefault gives null source info when sourceInfoArray is empty.
                this.UpdateNodeValues(shell, nodes, (SortedDictionary<string, object>)oli.finalParams, oli.finalStatuses, null, null, oli.sourceInfoArray.LastOrDefault());
            }
            else
            {
                this.UpdateNodeValues(shell, nodes, null, null, null, null, null);
            }

            this.treeList.Refresh();
        }

        #endregion

        #region Панель избранных значений

        /// <summary>
        /// Updates or creates the flow editor of a named favorite; other rows have no flow editor.
        /// </summary>
        private void UpdateFlowControl(IndicatorTreeListNode node)
        {
            if (string.IsNullOrWhiteSpace(node.name))
            {
                return;
            }

            if (!this.favorites.Contains(node.name))
            {
                return;
            }

            // Editors are found by the layout item name, which CreateFlowEditor sets to the row
            // name.
            LayoutControlItem item = this.flowGroup.Items.FindByName(node.name) as LayoutControlItem;
            BaseEdit editor = item != null ? (BaseEdit)item.Control : this.CreateFlowEditor(node);

            // Progress bar editors take the raw value only when it changed; other editors show the
            // formatted display text.
            if (node.CanShowAsProgressBar && editor.EditValue != node.Value)
            {
                editor.EditValue = null;
                editor.EditValue = node.Value;
                return;
            }

            editor.Text = node.DisplayText;
        }

        /// <summary>
        /// Creates a flow editor: a copy of the row's progress bar editor, or a ButtonEdit with no
        /// buttons, a hidden text box and no focus that serves as a plain display.
        /// </summary>
        private BaseEdit CreateFlowEditor(IndicatorTreeListNode node)
        {
            BaseEdit editor;
            if (node.CanShowAsProgressBar)
            {
                editor = node.CellEditItem.CreateEditor();
                editor.Properties.Assign(node.CellEditItem);
            }
            else
            {
                ButtonEdit buttonEdit = new ButtonEdit { Properties = { TextEditStyle = TextEditStyles.HideTextEditor } };
                buttonEdit.Properties.AllowFocused = false;
                buttonEdit.Properties.Buttons.Clear();
                editor = buttonEdit;
            }

            editor.Name = node.name;
            editor.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            // Minimum and maximum are fixed to the initial size, so the flow layout cannot resize
            // the editor.
            editor.MinimumSize = editor.MaximumSize = editor.Size;
            // Replaces the display text with the row's text for every value except an empty
            // string, including null and non-string values.
            editor.CustomDisplayText += (sender, args) =>
            {
                if (args.Value as string != string.Empty)
                {
                    args.DisplayText = node.DisplayText;
                }
            };

            this.flowGroup.BeginUpdate();
            // The caption is the group caption plus a separator when the row belongs to a group,
            // then the row caption and a suffix.
            string prefix = string.IsNullOrWhiteSpace(node.groupDescription)
                ? string.Empty
                : node.groupDescription + StringDecoder.DecodeString("", 63026);
            LayoutControlItem item = this.flowGroup.AddItem(prefix + node.Description + StringDecoder.DecodeString("", 57790), editor);
            // Item name equals the row name, which is how UpdateFlowControl finds it again.
            item.Name = node.name;
            item.TextVisible = true;
            item.SizeConstraintsType = SizeConstraintsType.Default;
            this.flowGroup.EndUpdate();

            return editor;
        }

        private static void DrawImageRight(Image image, Graphics graphics, Rectangle bounds)
        {
            if (image.Width > bounds.Width || image.Height > bounds.Height)
            {
                int width;
                int height;
                if (image.Width * bounds.Height >= bounds.Width * image.Height)
                {
                    width = bounds.Width;
                    height = (int)Math.Round((double)(bounds.Width * image.Height) / image.Width, MidpointRounding.AwayFromZero);
                }
                else
                {
                    width = (int)Math.Round((double)(bounds.Height * image.Width) / image.Height, MidpointRounding.AwayFromZero);
                    height = bounds.Height;
                }

                graphics.DrawImage(image, bounds.Right - width - 2, bounds.Top + (bounds.Height - height) / 2, width, height);
                return;
            }

            graphics.DrawImageUnscaledAndClipped(image, new Rectangle(bounds.Right - image.Width - 2, bounds.Top + (bounds.Height - image.Height) / 2, image.Width, image.Height));
        }

        #endregion

        #region Обработка кнопок видимости

        /// <summary>
        /// A right click anywhere on the tree opens the shared popup menu at the cursor.
        /// </summary>
        private void OnTreeListMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            TreeList tl = (TreeList) sender;
            this.popupMenu.ShowPopup(tl.PointToScreen(e.Location));
        }

        private void Node_Popup(object sender, EventArgs e)
        {
            // The menu check mark is synced each time the menu opens, because the bar can also be
            // shown or hidden by settings.
            this.showSourceBarItem.Checked = this.sourceBar.Visible;
        }

        private void OnVisibleChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Toggles the bar itself, so the result does not depend on the item's own check state.
            this.sourceBar.Visible = !this.sourceBar.Visible;
        }

        /// <summary>
        /// Toolbar favorites toggle: keeps the menu item in step, applies the filter, then reloads
        /// with Parameters, which rebuilds the tree and creates a new shell object.
        /// </summary>
        private void OnFavoritesChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            BarCheckItem newVal = (BarCheckItem) sender;
            // Assigning only on a difference stops the two items from re-raising each other's
            // CheckedChanged.
            if (this.favoritesMenuItem.Checked != newVal.Checked)
            {
                this.favoritesMenuItem.Checked = newVal.Checked;
            }
            this.UpdateNodeVisibility(newVal.Checked);
            this.ReloadSourceData(this.shell, SourceChangeType.Parameters);
        }

        /// <summary>
        /// Menu favorites toggle; setting the toolbar item raises its CheckedChanged, so
        /// OnFavoritesChanged does the actual work.
        /// </summary>
        private void OnFavoritesMenuItemChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            BarCheckItem newVal = (BarCheckItem) sender;
            if (this.favoritesBarItem.Checked != newVal.Checked)
            {
                this.favoritesBarItem.Checked = newVal.Checked;
            }
        }

        /// <summary>
        /// The flow layout opens the same popup menu as the tree.
        /// </summary>
        private void OnLayoutControlMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            LayoutControl lc = (LayoutControl) sender;
            this.popupMenu.ShowPopup(lc.PointToScreen(e.Location));
        }

        /// <summary>
        /// Switches views, then reapplies visibility, which also resets the view from both check
        /// states.
        /// </summary>
        private void OnFlowModeChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            BarCheckItem newVal = (BarCheckItem)e.Item;
            this.OnSetControlsVisible(newVal.Checked);
            this.UpdateNodeVisibility(this.favoritesBarItem.Checked);
        }

        /// <summary>
        /// Tree and flow layout fill the same area, so exactly one is visible.
        /// </summary>
        private void OnSetControlsVisible(bool mode)
        {
            this.treeList.Visible = !mode;
            this.layoutControl.Visible = mode;
        }

        #endregion

        #region Обработка избранных

        /// <summary>
        /// Returns a copy, so changes to the array do not affect the set.
        /// </summary>
        internal string[] GetFavoriteNames()
        {
            return this.favorites.ToArray();
        }

        /// <summary>
        /// Replaces the whole set; duplicate names collapse into one entry.
        /// </summary>
        internal void SetFavoriteNames(string[] value)
        {
            this.favorites.Clear();
            foreach (string str in value)
            {
                this.favorites.Add(str);
            }
        }

        #endregion

        #region Обработчики для временны́х значений

        /// <summary>
        /// Starts a run when the worker is idle; otherwise flags a restart and cancels, and
        /// OnRecalcCompleted starts the new run with fresh state.
        /// </summary>
        private void OnRecalc(IAutoGRAPHShell shell)
        {
            if (!this.recalcWorker.IsBusy)
            {
                this.OnRecalcAsync(shell);
                return;
            }

            this.recalcRestartPending = true;
            this.recalcWorker.CancelAsync();
        }

        /// <summary>
        /// Clears the restart flag, then starts a run only when loading is not cancelled and a
        /// valid session state exists.
        /// </summary>
        private void OnRecalcAsync(IAutoGRAPHShell shell)
        {
            this.recalcRestartPending = false;
            if (this.loadingCancelled)
            {
                return;
            }

            ReportSessionState args = this.CreateSessionState(shell);
            if (args != null)
            {
                this.recalcWorker.RunWorkerAsync(args);
            }
            // When no run started, the wait cursor set by an earlier run is reset here.
            if (!this.recalcWorker.IsBusy)
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Извлекает заполненный класс для фонового запроса или
        /// возвращает null, если запрос сейчас выполниться не может
        /// </summary>
        private ReportSessionState CreateSessionState(IAutoGRAPHShell shell)
        {
            // Builds the request from the trips selector's current group, source info and selected
            // period, returning null when any is missing.
            SourceInfo srcInfo;
            Guid tsGuid = ((IViewerProvider)shell.Viewer).GetCurrentTSGroupOrDevice(out srcInfo);
            if (tsGuid == Guid.Empty || srcInfo == null)
            {
                return null;
            }

            ReportTimeSpan udt = ((IViewerProvider)shell.Viewer).GetSelectedUDT();
            if (udt == ReportTimeSpan.Empty)
            {
                return null;
            }

            // The current shell object is carried along, so the request is tied to the tree it was
            // built for.
            return new ReportSessionState(shell, tsGuid, srcInfo, udt, this.aga2Object);
        }

        /// <summary>
        /// Runs on the worker thread. It queries period values with the true flag and returns the
        /// state as the result, even when cancelled for a restart.
        /// </summary>
        private void OnRecalc(object sender, DoWorkEventArgs e)
        {
            BackgroundWorkerWithToken backgroundWorker = (BackgroundWorkerWithToken) sender;
            ReportSessionState recalcValuesArgs = (ReportSessionState) e.Argument;

            // A cancel issued within this 200 ms pause skips the query, so quick repeated requests
            // do not each run it.
            Thread.Sleep(200);

            CancellationToken token = backgroundWorker.CancellationToken;
            if (!token.IsCancellationRequested)
            {
                // Progress is reported only to switch the cursor to the wait cursor on the UI
                // thread.
                backgroundWorker.ReportProgress(0);
                Tuple<SortedDictionary<string, object>, SortedDictionary<string, DevSwitchPrmStatusInfo>>
                    info = ((IViewerProvider)recalcValuesArgs.Shell.Viewer).GetParams(recalcValuesArgs.ReportPeriod.startDateTime
                    , recalcValuesArgs.ReportPeriod.endDateTime, true, recalcValuesArgs.Subscription);
                if (info != null)
                {
                    recalcValuesArgs.SettingValues = info.Item1;
                    recalcValuesArgs.SwitchStatuses = info.Item2;
                }
            }

            // Only a cancel from CancelLoading marks the run as Cancelled; a restart cancel still
            // returns a result so OnRecalcCompleted sees the restart flag.
            token = backgroundWorker.CancellationToken;
            if (token.IsCancellationRequested)
            {
                if (this.loadingCancelled)
                {
                    e.Cancel = true;
                }
            }
            e.Result = recalcValuesArgs;
        }

        /// <summary>
        /// Raised on the UI thread once the query is about to run.
        /// </summary>
        private void OnRecalcProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.Cursor = Cursors.AppStarting;
        }

        /// <summary>
        /// Applies a finished run's values only if the session, period and source still match the
        /// current trips selector state; otherwise the result is dropped.
        /// </summary>
        private void OnRecalcCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled runs come only from CancelLoading, and nothing further is done.
            if (e.Cancelled)
            {
                return;
            }

            ReportSessionState result = (ReportSessionState) e.Result;
            IAutoGRAPHShell shell = result.Shell;

            // A request made while this run was busy wins; its values are discarded and a new run
            // starts.
            if (this.recalcRestartPending)
            {
                this.OnRecalcAsync(shell);
                return;
            }

            // A result for another session, another period or a source position that cannot be
            // restored is stale and is not shown.
            ReportSessionState current = this.CreateSessionState(shell);
            if (current != null
                && current.SessionId == result.SessionId
                && current.ReportPeriod == result.ReportPeriod
                && SourceInfo.CanRestorePosition(current.Source, result.Source))
            {
                this.anyParams = result.SettingValues;
                this.anyStatuses = result.SwitchStatuses;

                this.RefreshValues(shell);
            }

            this.Cursor = Cursors.Default;
        }

        #endregion

        #region Обработка фильтра сообщений

        /// <summary>
        /// The popup is as wide as the source editor.
        /// </summary>
        private void OnSourceQueryPopUp(object sender, CancelEventArgs e)
        {
            LookUpEdit id = (LookUpEdit)sender;
            id.Properties.PopupFormWidth = id.Width;
        }

        /// <summary>
        /// Same width rule for the source-type popup.
        /// </summary>
        private void OnSourceTypeQueryPopUp(object sender, CancelEventArgs e)
        {
            LookUpEdit id = (LookUpEdit)sender;
            id.Properties.PopupFormWidth = id.Width;
        }

        #endregion

        #region События

        /// <summary>
        /// Disposes the designer container and the components it owns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion

        #region Компоненты

        /// <summary>
        /// Creates and wires all controls. Both source editors share OnEditValueChanged; the
        /// favorites toolbar and menu items form a synced pair; the tree and the flow layout fill
        /// the same area and are toggled by OnSetControlsVisible; the worker enables progress and
        /// cancellation, which ReportProgress and CancelAsync require. The source bar and its
        /// editors start hidden until settings and RefreshSourceItems show them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageEdit = new RepositoryItemPictureEdit();
            this.treeList = new TreeList();
            this.colName = new TreeListColumn();
            this.colValue = new TreeListColumn();
            this.colImage = new TreeListColumn();
            this.colFavorite = new TreeListColumn();
            this.favoriteCheckEdit = new RepositoryItemCheckEdit();
            this.barManager = new BarManager(this.components);
            this.sourceBar = new Bar();
            this.sourceBarItem = new BarEditItem();
            this.sourceLookUpEdit = new RepositoryItemLookUpEdit();
            this.sourceTypeBarItem = new BarEditItem();
            this.sourceTypeLookUpEdit = new RepositoryItemLookUpEdit();
            this.favoritesBarItem = new BarCheckItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.showSourceBarItem = new BarCheckItem();
            this.favoritesMenuItem = new BarCheckItem();
            this.flowModeBarItem = new BarCheckItem();
            this.popupMenu = new PopupMenu();
            this.layoutControl = new LayoutControl();
            this.layoutRoot = new LayoutControlGroup();
            this.flowGroup = new LayoutControlGroup();
            this.recalcWorker = new BackgroundWorkerWithToken();
            ((ISupportInitialize)this.bs).BeginInit();
            ((ISupportInitialize)this.imageEdit).BeginInit();
            ((ISupportInitialize)this.treeList).BeginInit();
            ((ISupportInitialize)this.favoriteCheckEdit).BeginInit();
            ((ISupportInitialize)this.barManager).BeginInit();
            ((ISupportInitialize)this.sourceLookUpEdit).BeginInit();
            ((ISupportInitialize)this.sourceTypeLookUpEdit).BeginInit();
            ((ISupportInitialize)this.popupMenu).BeginInit();
            ((ISupportInitialize)this.layoutControl).BeginInit();
            ((ISupportInitialize)this.layoutRoot).BeginInit();
            ((ISupportInitialize)this.flowGroup).BeginInit();
            this.SuspendLayout();
            // 
            // imageEdit
            // 
            this.imageEdit.Name = StringDecoder.DecodeString("", 58244);
            this.imageEdit.NullText = StringDecoder.DecodeString("", 57935);
            this.imageEdit.ZoomAccelerationFactor = 1D;
            // 
            // treeList
            // 
            this.treeList.BorderStyle = BorderStyles.NoBorder;
            this.treeList.Columns.AddRange(new TreeListColumn[] {
                this.colName,
                this.colValue,
                this.colImage,
                this.colFavorite});
            this.treeList.Cursor = Cursors.Default;
            this.treeList.Dock = DockStyle.Fill;
            this.treeList.Location = new Point(0, 31);
            this.treeList.Name = StringDecoder.DecodeString("", 62492);
            this.treeList.OptionsMenu.EnableColumnMenu = false;
            this.treeList.OptionsMenu.EnableFooterMenu = false;
            this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
            this.treeList.OptionsView.ShowHorzLines = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowVertLines = false;
            this.treeList.RepositoryItems.AddRange(new RepositoryItem[] {
                this.favoriteCheckEdit});
            this.treeList.Size = new Size(491, 119);
            this.treeList.TabIndex = 1;
            this.treeList.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(this.OnCustomNodeCellEdit);
            this.treeList.AfterExpand += new NodeEventHandler(this.OnNodeExpandedChanged);
            this.treeList.AfterCollapse += new NodeEventHandler(this.OnNodeExpandedChanged);
            this.treeList.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.OnCustomDrawNodeCell);
            this.treeList.NodesReloaded += new EventHandler(this.OnNodesReloaded);
            this.treeList.MouseUp += new MouseEventHandler(this.OnTreeListMouseUp);
            // 
            // colName
            // 
            this.colName.AppearanceHeader.Options.UseTextOptions = true;
            this.colName.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colName.Caption = StringDecoder.DecodeString("", 57631);
            this.colName.FieldName = StringDecoder.DecodeString("", 57790);
            this.colName.MinWidth = 32;
            this.colName.Name = StringDecoder.DecodeString("", 60462);
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowMove = false;
            this.colName.OptionsColumn.AllowSort = false;
            this.colName.OptionsFilter.AllowAutoFilter = false;
            this.colName.OptionsFilter.AllowFilter = false;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colName.Width = 32;
            // 
            // colValue
            // 
            this.colValue.AppearanceCell.Options.UseTextOptions = true;
            this.colValue.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this.colValue.AppearanceHeader.Options.UseTextOptions = true;
            this.colValue.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colValue.Caption = StringDecoder.DecodeString("", 61307);
            this.colValue.FieldName = StringDecoder.DecodeString("", 61307);
            this.colValue.Name = StringDecoder.DecodeString("", 61044);
            this.colValue.OptionsColumn.AllowEdit = false;
            this.colValue.OptionsColumn.AllowMove = false;
            this.colValue.OptionsColumn.AllowSize = false;
            this.colValue.OptionsColumn.AllowSort = false;
            this.colValue.OptionsFilter.AllowAutoFilter = false;
            this.colValue.OptionsFilter.AllowFilter = false;
            this.colValue.Visible = true;
            this.colValue.VisibleIndex = 2;
            // 
            // colImage
            // 
            this.colImage.AppearanceHeader.Options.UseTextOptions = true;
            this.colImage.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colImage.Caption = StringDecoder.DecodeString("", 60796);
            this.colImage.ColumnEdit = this.imageEdit;
            this.colImage.FieldName = StringDecoder.DecodeString("", 60796);
            this.colImage.Name = StringDecoder.DecodeString("", 57974);
            this.colImage.OptionsColumn.AllowEdit = false;
            this.colImage.OptionsColumn.AllowMove = false;
            this.colImage.OptionsColumn.AllowSort = false;
            this.colImage.OptionsColumn.FixedWidth = true;
            this.colImage.OptionsFilter.AllowAutoFilter = false;
            this.colImage.OptionsFilter.AllowFilter = false;
            this.colImage.Visible = true;
            this.colImage.VisibleIndex = 1;
            this.colImage.Width = 52;
            // 
            // colFavorite
            // 
            this.colFavorite.FieldName = StringDecoder.DecodeString("", 62536);
            this.colFavorite.Name = StringDecoder.DecodeString("", 61515);
            this.colFavorite.OptionsColumn.AllowMove = false;
            this.colFavorite.OptionsColumn.AllowSize = false;
            this.colFavorite.OptionsColumn.AllowSort = false;
            this.colFavorite.OptionsColumn.FixedWidth = true;
            this.colFavorite.OptionsFilter.AllowAutoFilter = false;
            this.colFavorite.OptionsFilter.AllowFilter = false;
            this.colFavorite.Visible = true;
            this.colFavorite.VisibleIndex = 3;
            this.colFavorite.Width = 20;
            // 
            // favoriteCheckEdit
            // 
            this.favoriteCheckEdit.AutoHeight = false;
            this.favoriteCheckEdit.Caption = "";
            this.favoriteCheckEdit.CheckStyle = CheckStyles.UserDefined;
            this.favoriteCheckEdit.Name = StringDecoder.DecodeString("", 59276);
            this.favoriteCheckEdit.NullStyle = StyleIndeterminate.Inactive;
            this.favoriteCheckEdit.PictureChecked = Properties.Resources.BitmapResource104;
            this.favoriteCheckEdit.PictureGrayed = Properties.Resources.BitmapResource108;
            this.favoriteCheckEdit.PictureUnchecked = Properties.Resources.BitmapResource105;
            this.favoriteCheckEdit.CheckedChanged += new EventHandler(this.OnFavoriteCheckEditChanged);
            // 
            // barManager
            // 
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new Bar[] {
                this.sourceBar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new BarItem[] {
                this.sourceBarItem,
                this.sourceTypeBarItem,
                this.showSourceBarItem,
                this.favoritesBarItem,
                this.favoritesMenuItem,
                this.flowModeBarItem});
            this.barManager.MaxItemId = 42;
            this.barManager.RepositoryItems.AddRange(new RepositoryItem[] {
                this.sourceLookUpEdit,
                this.sourceTypeLookUpEdit});
            // 
            // sourceBar
            // 
            this.sourceBar.BarName = StringDecoder.DecodeString("", 63696);
            this.sourceBar.DockCol = 0;
            this.sourceBar.DockRow = 0;
            this.sourceBar.DockStyle = BarDockStyle.Top;
            this.sourceBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.sourceBarItem),
                new LinkPersistInfo(this.sourceTypeBarItem),
                new LinkPersistInfo(this.favoritesBarItem)});
            this.sourceBar.OptionsBar.AllowQuickCustomization = false;
            this.sourceBar.OptionsBar.DisableCustomization = true;
            this.sourceBar.OptionsBar.DrawDragBorder = false;
            this.sourceBar.OptionsBar.UseWholeRow = true;
            this.sourceBar.Text = StringDecoder.DecodeString("", 63696);
            this.sourceBar.Visible = false;
            // 
            // sourceBarItem
            // 
            this.sourceBarItem.Caption = StringDecoder.DecodeString("", 60843);
            this.sourceBarItem.Edit = this.sourceLookUpEdit;
            this.sourceBarItem.EditWidth = 200;
            this.sourceBarItem.Id = 15;
            this.sourceBarItem.Name = StringDecoder.DecodeString("", 57402);
            this.sourceBarItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.sourceBarItem.Visibility = BarItemVisibility.Never;
            this.sourceBarItem.EditValueChanged += new EventHandler(this.OnEditValueChanged);
            // 
            // sourceLookUpEdit
            // 
            this.sourceLookUpEdit.AutoHeight = false;
            this.sourceLookUpEdit.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.sourceLookUpEdit.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(StringDecoder.DecodeString("", 63525), StringDecoder.DecodeString("", 59795))});
            this.sourceLookUpEdit.DisplayMember = StringDecoder.DecodeString("", 63525);
            this.sourceLookUpEdit.Name = StringDecoder.DecodeString("", 59379);
            this.sourceLookUpEdit.NullText = "";
            this.sourceLookUpEdit.PopupFormMinSize = new Size(20, 20);
            this.sourceLookUpEdit.ShowFooter = false;
            this.sourceLookUpEdit.ShowHeader = false;
            this.sourceLookUpEdit.ValueMember = StringDecoder.DecodeString("", 61307);
            this.sourceLookUpEdit.QueryPopUp += new CancelEventHandler(this.OnSourceQueryPopUp);
            // 
            // sourceTypeBarItem
            // 
            this.sourceTypeBarItem.Caption = StringDecoder.DecodeString("", 61947);
            this.sourceTypeBarItem.Edit = this.sourceTypeLookUpEdit;
            this.sourceTypeBarItem.EditWidth = 64;
            this.sourceTypeBarItem.Id = 18;
            this.sourceTypeBarItem.Name = StringDecoder.DecodeString("", 62589);
            this.sourceTypeBarItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.sourceTypeBarItem.Visibility = BarItemVisibility.Never;
            this.sourceTypeBarItem.EditValueChanged += new EventHandler(this.OnEditValueChanged);
            // 
            // sourceTypeLookUpEdit
            // 
            this.sourceTypeLookUpEdit.AutoHeight = false;
            this.sourceTypeLookUpEdit.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.sourceTypeLookUpEdit.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(StringDecoder.DecodeString("", 63525), StringDecoder.DecodeString("", 59017))});
            this.sourceTypeLookUpEdit.DisplayMember = StringDecoder.DecodeString("", 63525);
            this.sourceTypeLookUpEdit.Name = StringDecoder.DecodeString("", 63551);
            this.sourceTypeLookUpEdit.NullText = "";
            this.sourceTypeLookUpEdit.PopupFormMinSize = new Size(20, 20);
            this.sourceTypeLookUpEdit.ShowFooter = false;
            this.sourceTypeLookUpEdit.ShowHeader = false;
            this.sourceTypeLookUpEdit.ValueMember = StringDecoder.DecodeString("", 61307);
            this.sourceTypeLookUpEdit.QueryPopUp += new CancelEventHandler(this.OnSourceTypeQueryPopUp);
            // 
            // favoritesBarItem
            // 
            this.favoritesBarItem.Alignment = BarItemLinkAlignment.Right;
            this.favoritesBarItem.Id = 37;
            this.favoritesBarItem.ImageOptions.Image = Properties.Resources.BitmapResource104;
            this.favoritesBarItem.Name = StringDecoder.DecodeString("", 57673);
            this.favoritesBarItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFavoritesChanged);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new Size(491, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 150);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new Size(491, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 31);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new Size(0, 119);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(491, 31);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new Size(0, 119);
            // 
            // showSourceBarItem
            // 
            this.showSourceBarItem.Caption = StringDecoder.DecodeString("", 63560);
            this.showSourceBarItem.Id = 36;
            this.showSourceBarItem.Name = StringDecoder.DecodeString("", 61907);
            this.showSourceBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnVisibleChanged);
            // 
            // favoritesMenuItem
            // 
            this.favoritesMenuItem.Caption = StringDecoder.DecodeString("", 62536);
            this.favoritesMenuItem.Id = 40;
            this.favoritesMenuItem.Name = StringDecoder.DecodeString("", 59218);
            this.favoritesMenuItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFavoritesMenuItemChanged);
            // 
            // flowModeBarItem
            // 
            this.flowModeBarItem.Caption = StringDecoder.DecodeString("", 58783);
            this.flowModeBarItem.Id = 41;
            this.flowModeBarItem.Name = StringDecoder.DecodeString("", 60430);
            this.flowModeBarItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFlowModeChanged);
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.showSourceBarItem),
                new LinkPersistInfo(this.favoritesMenuItem),
                new LinkPersistInfo(this.flowModeBarItem)});
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = StringDecoder.DecodeString("", 62471);
            this.popupMenu.Popup += new EventHandler(this.Node_Popup);
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Dock = DockStyle.Fill;
            this.layoutControl.Location = new Point(0, 31);
            this.layoutControl.Name = StringDecoder.DecodeString("", 62141);
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(174, 316, 250, 350);
            this.layoutControl.Root = this.layoutRoot;
            this.layoutControl.Size = new Size(491, 119);
            this.layoutControl.TabIndex = 6;
            this.layoutControl.MouseUp += new MouseEventHandler(this.OnLayoutControlMouseUp);
            // 
            // layoutRoot
            // 
            this.layoutRoot.AllowCustomizeChildren = false;
            this.layoutRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutRoot.GroupBordersVisible = false;
            this.layoutRoot.Items.AddRange(new BaseLayoutItem[] {
                this.flowGroup});
            this.layoutRoot.Location = new Point(0, 0);
            this.layoutRoot.Name = StringDecoder.DecodeString("", 60589);
            this.layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutRoot.Size = new Size(491, 119);
            this.layoutRoot.TextVisible = false;
            // 
            // flowGroup
            // 
            this.flowGroup.AllowCustomizeChildren = false;
            this.flowGroup.GroupBordersVisible = false;
            this.flowGroup.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Flow;
            this.flowGroup.Location = new Point(0, 0);
            this.flowGroup.Name = StringDecoder.DecodeString("", 57882);
            this.flowGroup.Size = new Size(491, 119);
            this.flowGroup.Text = StringDecoder.DecodeString("", 57935);
            this.flowGroup.TextVisible = false;
            // 
            // recalcWorker
            // 
            this.recalcWorker.WorkerReportsProgress = true;
            this.recalcWorker.WorkerSupportsCancellation = true;
            this.recalcWorker.DoWork += new DoWorkEventHandler(this.OnRecalc);
            this.recalcWorker.ProgressChanged += new ProgressChangedEventHandler(this.OnRecalcProgressChanged);
            this.recalcWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnRecalcCompleted);
            // 
            // ValuesIndicatorPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this.treeList);
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = StringDecoder.DecodeString("", 60460);
            this.Size = new Size(491, 150);
            this.Text = StringDecoder.DecodeString("", 58268);
            this.SetControlSettings += new ControlSettingsEventHandler(this.OnSetControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(this.OnGetControlSettings);
            this.Load += new EventHandler(this.OnPanelLoad);
            ((ISupportInitialize)this.bs).EndInit();
            ((ISupportInitialize)this.imageEdit).EndInit();
            ((ISupportInitialize)this.treeList).EndInit();
            ((ISupportInitialize)this.favoriteCheckEdit).EndInit();
            ((ISupportInitialize)this.barManager).EndInit();
            ((ISupportInitialize)this.sourceLookUpEdit).EndInit();
            ((ISupportInitialize)this.sourceTypeLookUpEdit).EndInit();
            ((ISupportInitialize)this.popupMenu).EndInit();
            ((ISupportInitialize)this.layoutControl).EndInit();
            ((ISupportInitialize)this.layoutRoot).EndInit();
            ((ISupportInitialize)this.flowGroup).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
