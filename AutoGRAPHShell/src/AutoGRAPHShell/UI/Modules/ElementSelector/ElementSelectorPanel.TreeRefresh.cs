/*
 * Refreshes the panel's element tree after a settings change and picks one of three outcomes: a
 * full rebuild of the node list, an in-place update of names and images on the current list, or
 * nothing. The change flags are combined with the element type to make these decisions, and
 * settings read from the shell are copied into panel state. On a full rebuild the method records
 * the old top visible row and the old selection. It then swaps the data source between BeginUpdate
 * and EndUpdate with the focus handler detached, and afterwards restores expansion, selection and
 * scroll position. Calls that pass the early returns end by refreshing node, receiving and message
 * states through the shell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using DevExpress.XtraTreeList.Nodes;
using AGInterfaces.UI.Extenders;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Modules.ElementSelector;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : AGInterfaces.UI.ModuleControl
    {
        #region Internal methods
        /// <summary>Обновить набор элементов в дереве</summary>
        /// <param name="modifiedSettigsType">Тип настроек, которые поменялись</param>
        /// <param name="shell">Оболочка</param>
        /// <param name="imagesList">Список изображений</param>
        internal void RefreshElementTree(SettingsType modifiedSettigsType, ElementType elementType, AGInterfaces.IAutoGRAPHShell shell, ImagesContainer imagesList, bool saveTree,
            bool collapseTree, Guid selectGuid, bool expandDataSources = false)
        {
            this.imagesContainer = imagesList;
            // These four shell delegates are captured once and passed to SetNamesAndNumbers and
            // SetImageIndexes in both the rebuild branch and the update branch.
            GetElementProps getElementProps = shell.PropertiesRegistry.GetProps;
            GetElementNodeInfo getElementNodeInfo = shell.GetElementNodeInfo;
            GetImageProps getImageProps = shell.GetImageProps;
            GetSerialNo getSerialNo = shell.GetSerialNumber;
            //Признак необходимости полного перестроения дерева
            bool rebuildTree = (elementType == ElementType.RootElement && (modifiedSettigsType & SettingsType.ElementMIR) != 0) ||
                (elementType == this.ElementKind && (modifiedSettigsType & SettingsType.ElementStructure) != 0) ||
                (modifiedSettigsType & SettingsType.TreeStructure) != 0;
            //Признак необходимости обновления имен и номеров
            bool updateNames = (elementType == this.ElementKind && ((modifiedSettigsType & SettingsType.ElementNames) != 0 || (modifiedSettigsType & SettingsType.ElementColumns) != 0)) ||
                (modifiedSettigsType & SettingsType.TreeNames) != 0;
            //Признак необходимости обновления картинок
            bool updateImages = (elementType == ElementType.RootElement && ((modifiedSettigsType & SettingsType.VirtualTreesList) != 0 || (modifiedSettigsType & SettingsType.ElementColumns) != 0)) ||
                (modifiedSettigsType & SettingsType.TreeImages) != 0 ||
                (elementType == this.ElementKind && (modifiedSettigsType & SettingsType.ElementImages) != 0) ||
                (elementType == this.ElementKind && (modifiedSettigsType & SettingsType.Appearance) != 0);
            //Текущие настройки
            ModIndSettings ms = shell.GetMySettings(SettingsType.ElementMIR, ElementType.RootElement, Guid.Empty, InheritType.Inherited)[0] as ModIndSettings;
            // Indicator settings are applied before any early return, so they take effect even
            // when no tree work follows.
            this.ApplyIndicatorSettings(ms);
            // Status images are reloaded only for device panels, and only when a rebuild or an
            // image update is due; a result that is not an ImageCollection leaves the property
            // null.
            if (this.ElementKind == ElementType.Device)
            {
                if (rebuildTree || updateImages)
                {
                    this.barManager.Images =
                        ((IDeviceSelectorProvider)shell.DeviceSelector).GetStatusImages(ImagesSize.Tool) is AGInterfaces.Extenders.ImageCollection toolImages
                        ? toolImages.ToDEImageCollection()
                        : null; //панель
                    this.ElementImages =
                        ((IDeviceSelectorProvider)shell.DeviceSelector).GetStatusImages(ImagesSize.Big) is AGInterfaces.Extenders.ImageCollection bigImages
                        ? bigImages.ToDEImageCollection()
                        : null; //первый столбец
                }
            }
            // This is assigned on every call, so for non-device panels the column images are
            // whatever ElementImages already holds.
            this.treeList.ColumnsImageList = this.ElementImages;
            ModComSettings sharedSettings = (ModComSettings)shell.GetMySettings(SettingsType.VirtualTreesList, ElementType.RootElement, Guid.Empty, InheritType.Inherited)[0];
            this.VirtualTrees = sharedSettings.VirtualTrees;
            // vtNew is looked up only when CurrentGuid is set and is the first virtual tree
            // accepted by IsRootTree; CreateList receives it, and receives null otherwise.
            VirtualTree vtNew = this.CurrentGuid != Guid.Empty
                ? this.VirtualTrees.FirstOrDefault(this.IsRootTree)
                : null;
            // Only the ModDevComSettings subtype carries the format texts, source parameters and
            // groups; RebuildGroupItems runs after GroupItems has been replaced.
            if (sharedSettings is ModDevComSettings modDevCommon)
            {
                this.FilterText = modDevCommon.dateFormat;
                this.SearchText = modDevCommon.timeFormat;
                this.SourceParameters = modDevCommon.sourcesParams.Values.ToArray();
                this.GroupItems = modDevCommon.groupsList;
                this.RebuildGroupItems(true);
            }

            //Настройки отображения
            ModDevIndSettings msDev = ms as ModDevIndSettings;
            // Without device settings the defaults are: online indicator hidden, devices shown,
            // data sources hidden.
            bool hideOnlineIndicator = msDev?.hideOnlineIndicator ?? true;
            bool hideDevices = msDev?.hideDevices ?? false;
            bool hideDataSources = msDev?.hideDataSources ?? true;
            // Filter, row and sort state are changed only when device settings exist; otherwise
            // the previous values stay.
            if (msDev != null)
            {
                this.IsFiltered = msDev.hideFiles;
                this.RowIndex = msDev.hideFilesTime;
                this.SortState = msDev.sortFilesMode;
            }

            // CreateList advances this id by ref, and the value it leaves is handed to
            // CreateDataSourceNodes.
            int currentNodeId = 1;
            // Both stay null unless the expandDataSources branch fills them; the rebuild section
            // then reuses them instead of querying the shell again.
            List<ElementTreeListNode> treeListData = null;
            GroupOrElementInfo[] accessibleElements = null;

            // With FilterItem checked, a new list is built and compared with the bound one; if
            // they are equal, only RefreshNodes runs and the method returns without rebuilding.
            if (expandDataSources)
            {
                if (this.FilterItem.Checked)
                {
                    // hideDevices selects the shell's accessible device nodes; otherwise all nodes
                    // of this panel's ElementKind are taken.
                    accessibleElements = hideDevices ? shell.GetAccessibleDeviceNodes() : shell.GetElementNodes(this.ElementKind, Guid.Empty, true);
                    treeListData = ElementTreeListNodeExtenders.CreateList(accessibleElements, ms.hideRoot, this.FilterItem.Checked, ref currentNodeId, AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_All, this.str_Unknown, this.str_Error, (IAutoGRAPHShell)shell, this.GroupingInfos, this.ScrollIndex == 0, vtNew);
                    // On the first load there is no bound list, so the comparison is skipped and
                    // execution falls through to the change checks.
                    List<ElementTreeListNode> alwaysOneSel = this.treeList.DataSource as List<ElementTreeListNode>;
                    if (alwaysOneSel != null)
                    {
                        // Сравнение путей и идентификаторов
                        int count = Math.Min(alwaysOneSel.Count, treeListData.Count);
                        // Only leading non-data-source rows are compared; once the new list
                        // reaches a DataSource row the rest is assumed to match, so a change
                        // confined to data sources still counts as equal. A list that grew or
                        // shrank counts as changed.
                        bool dataEqual = true;
                        // Example: if the old list has 5 non-data-source rows and the new one has
                        // 6, the lists are unequal and count drops to 0, so the loop below does
                        // nothing.
                        if (alwaysOneSel.Count(n => n.Type != GroupNodeType.DataSource) != treeListData.Count(n => n.Type != GroupNodeType.DataSource))
                        {
                            dataEqual = false;
                            count = 0;
                        }
                        for (int i = 0; i < count; i++)
                        {
                            ElementTreeListNode nPrevNew = treeListData[i];
                            if (nPrevNew.Type == GroupNodeType.DataSource) //Это данные - дальше можно не проверять
                                break;
                            ElementTreeListNode nPrevOld = alwaysOneSel[i];
                            if ((nPrevNew.GUID != nPrevOld.GUID) || (nPrevNew.path != nPrevOld.path))
                            {
                                dataEqual = false;
                                break;
                            }
                        }
                        // This return comes before the change-flag checks, so a pending rebuild or
                        // name update is also skipped when the structure matches.
                        if (dataEqual)
                        {
                            this.RefreshNodes((IAutoGRAPHShell)shell);
                            return;
                        }
                    }
                }
            }
            else
            {
                // Without expandDataSources, columns and edit-form columns are rebuilt on every
                // call, even when the method returns just below.
                this.RebuildColumns();
                this.UpdateEditFormColumns();
            }

            // With no rebuild, name or image work due, the method ends here, and the final state
            // refreshes at its end do not run.
            if (!rebuildTree && !updateNames && !updateImages)
            {
                return;
            }

            // IsLoading is set only when the tree is not collapsing; the update branch later
            // checks it to decide on InvalidateSources.
            if (!collapseTree)
            {
                this.IsLoading = true;
            }

            // The state image list is null when the online indicator is hidden or no image
            // container was supplied.
            DevExpress.Utils.ImageCollection addTools = hideOnlineIndicator ? null :
                imagesList != null ? imagesList.mediumStateImages.ToDEImageCollection() : null;
            // Element 1 of the module images for this kind feeds SelectImageList and is converted
            // back for SetImageIndexes.
            DevExpress.Utils.ImageCollection selectTools = ((AGInterfaces.UI.IAutoGRAPHShell)shell).GetModuleImages(this.ElementKind)[1].ToDEImageCollection();
            this.ImageList = imagesList != null ? imagesList.mediumAddStateImages.ToDEImageCollection() : null;

            #region Создание списка
            if (rebuildTree)
            {
                // selection keeps the key of the old top row in Target and is passed as Context to
                // the child and sibling filters.
                SelectionState selection = new SelectionState();
                selection.Panel = this;
                // tlElements is the list still bound to the tree; until the data source is
                // swapped, each tree node's Id indexes this list.
                List<ElementTreeListNode> tlElements = this.treeList.DataSource as List<ElementTreeListNode>;
                // The panel's keys are copied before clearing so they can be handed to
                // CollectUnmatchedNodes after the rebind.
                List<ElementKey> expandedKeys = new List<ElementKey>(this.PanelItems);
                this.PanelItems.Clear();
                this.TreeNodes.Clear();
                if (accessibleElements == null)
                    accessibleElements = hideDevices ? shell.GetAccessibleDeviceNodes() : shell.GetElementNodes(this.ElementKind, Guid.Empty, true);
                // FallbackGuid becomes the first accessible element and is left unchanged when
                // there are none.
                if (accessibleElements.Length > 0)
                {
                    this.FallbackGuid = accessibleElements[0].GUID;
                }
                if (treeListData == null)
                    treeListData = ElementTreeListNodeExtenders.CreateList(accessibleElements, ms.hideRoot, this.FilterItem.Checked, ref currentNodeId, AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_All, this.str_Unknown, this.str_Error, (IAutoGRAPHShell)shell, this.GroupingInfos, this.ScrollIndex == 0, vtNew);
                if (!hideDataSources)
                {
                    ElementTreeListNodeExtenders.CreateDataSourceNodes(
                        treeListData, this.str_NoSources, currentNodeId);
                }

                // An auto-refresh that saves the tree restores the Secondary values, including
                // expanded ids; otherwise ExpandedGuids is filled from GetSortedElementIds only
                // when empty, and stays null if that result is not a HashSet.
                if (saveTree && this.IsAutoRefresh)
                {
                    this.elementGuid = this.SecondaryGuid;
                    this.SourceName = this.SecondarySourceName;
                    this.SourcePath = this.SecondarySourcePath;
                    this.LastUpdated = this.SecondaryLastUpdated;
                    this.SourceKind = this.SecondarySourceKind;
                    this.BinFormat = this.SecondaryBinFormat;
                    this.ExpandedGuids = this.SecondaryExpandedGuids;
                }
                else if (this.ExpandedGuids == null)
                    this.ExpandedGuids = this.GetSortedElementIds(false) as HashSet<Guid>;

                // When collapsing with RefreshInterval above zero, the Tertiary values override
                // the ones set just above. Example: starting at 3, three rebuilds that find no
                // selection count it down to 0, after which they are no longer applied.
                if (collapseTree && this.RefreshInterval > 0)
                {
                    this.elementGuid = this.TertiaryGuid;
                    this.SourceName = this.TertiarySourceName;
                    this.SourcePath = this.TertiarySourcePath;
                    this.LastUpdated = this.TertiaryLastUpdated;
                    this.SourceKind = this.TertiarySourceKind;
                    this.BinFormat = this.TertiaryBinFormat;
                }

                selection.Target = null;
                if (tlElements != null)
                {
                    // The old top visible node is mapped through tlElements to a key, so the same
                    // row can be found by MatchesTarget in the new list.
                    var topTopVisibleNodeIndex = this.treeList.GetNodeByVisibleIndex(this.treeList.TopVisibleNodeIndex);
                    //Сохранение верхнего узла в списке (чтобы он как был сверху, так и остался)
                    if (topTopVisibleNodeIndex != null)
                        selection.Target = new ElementKey(tlElements[topTopVisibleNodeIndex.Id]);
                }

                ElementTreeListNode sel = null;
                // In this mode the selection is a child of the node matching the stored path,
                // found with ChildFilter, or else the last node accepted by IsSelectedElementNode.
                bool isAlwaysOne = this.FilterItem.Checked && this.ScrollIndex == 1 && this.SourcePath == null;

                if (tlElements != null)
                {
                    if (isAlwaysOne)
                    {
                        var selectedElementTreeListNode = tlElements.FirstOrDefault(this.MatchesNodePath);
                        if (selectedElementTreeListNode != null)
                        {
                            ChildFilter childFilter = new ChildFilter();
                            childFilter.Context = selection;
                            childFilter.ParentId = selectedElementTreeListNode.ID;
                            sel = tlElements.FirstOrDefault(childFilter.MatchesChild);
                            if (sel == null)
                            {
                                sel = tlElements.LastOrDefault(this.IsSelectedElementNode);
                            }
                        }
                    }
                    else
                    {
                        sel = tlElements.FirstOrDefault(this.IsSelectedElementEntry);
                    }
                }

                // nextSel is the old tree node of the previous selection, and nextSelMemo keeps a
                // copy while nextSel climbs to the root.
                TreeListNode nextSel = sel != null ? this.treeList.FindNodeByKeyID(sel.ID) : null;
                var nextSelMemo = nextSel;
                // The same choice is repeated on the new list with the path, sibling, item and row
                // predicates, which gives the entry to select after the rebind.
                if (isAlwaysOne)
                {
                    var selectedElementTreeListNode = treeListData.FirstOrDefault(this.MatchesNodePathAlt);
                    if (selectedElementTreeListNode != null)
                    {
                        SecondaryNodeFilter siblingFilter = new SecondaryNodeFilter();
                        siblingFilter.Context = selection;
                        siblingFilter.ParentId = selectedElementTreeListNode.ID;
                        sel = treeListData.FirstOrDefault(siblingFilter.MatchesSibling);
                        if (sel == null)
                        {
                            sel = treeListData.LastOrDefault(this.IsSelectedElementItem);
                        }
                    }
                }
                else
                {
                    sel = treeListData.FirstOrDefault(this.IsSelectedElementRow);
                }

                // When the new list has no match, the old node's ancestor GUIDs are gathered
                // nearest first, and the first one present in the new list is used. nextSelMemo
                // climbs in step, so it ends on the old-path node directly below that ancestor. If
                // the old node is unknown, the list stays empty and sel stays null.
                if (sel == null)
                {
                    List<Guid> ls = new List<Guid>();
                    while (nextSel != null)
                    {
                        nextSel = nextSel.ParentNode;
                        if (nextSel == null)
                            break;
                        ls.Add(tlElements[nextSel.Id].GUID);
                    }

                    foreach (Guid gu in ls)
                    {
                        sel = treeListData.FirstOrDefault(item => item.GUID == gu);
                        if (sel != null)
                            break;
                        nextSelMemo = nextSelMemo.ParentNode;
                    }
                    // A neighbour is preferred to the ancestor: the following siblings of
                    // nextSelMemo are tried first, then the preceding ones. Example: with B, C, D
                    // under P and C removed, P is found, nextSelMemo is C, and D gets selected.
                    if (sel != null)
                    {
                        ElementTreeListNode el = null;
                        nextSel = nextSelMemo;
                        while (nextSel.NextNode != null)
                        {
                            nextSel = nextSel.NextNode;
                            Guid gu = tlElements[nextSel.Id].GUID;
                            el = treeListData.FirstOrDefault(item => item.GUID == gu);
                            if (el != null)
                                break;
                        }

                        if (el == null)
                        {
                            nextSel = nextSelMemo;
                            while (nextSel.PrevNode != null)
                            {
                                nextSel = nextSel.PrevNode;
                                Guid gu = tlElements[nextSel.Id].GUID;
                                el = treeListData.FirstOrDefault(item => item.GUID == gu);
                                if (el != null)
                                    break;
                            }
                        }

                        if (el != null)
                        {
                            sel = el;
                        }
                    }

                    // Each collapsing rebuild that does not find the selection uses up one unit of
                    // RefreshInterval, and a rebuild that finds it resets the interval to 0.
                    if (collapseTree)
                    {
                        this.RefreshInterval--;
                    }
                }
                else
                {
                    if (collapseTree)
                    {
                        this.RefreshInterval = 0;
                    }
                }
                #endregion

                #region Обновление мелких данных
                // The finally block runs even if an exception is thrown, so EndUpdate always pairs
                // with BeginUpdate and the focus handler is always attached again.
                try
                {
                    this.treeList.FocusedNodeChanged -= this.panelControl1_MainSelectedNodeChanged;
                    this.treeList.BeginUpdate();
                    this.treeList.StateImageList = addTools;
                    this.treeList.SelectImageList = selectTools;
                    ElementTreeListNodeExtenders.SetNamesAndNumbers(treeListData, this.ElementKind, getElementProps, getSerialNo, getElementNodeInfo);
                    ElementTreeListNodeExtenders.SetImageIndexes(treeListData, this.ElementKind, getImageProps, selectTools.ToAGImageCollection()); //Индексы картинок
                    this.treeList.DataSource = null;
                    this.treeList.DataSource = treeListData;

                    if (treeListData != null)
                    {
                        // The previous panel keys go to CollectUnmatchedNodes, and every node it
                        // adds to nodesToExpand is expanded.
                        if (expandedKeys.Any())
                        {
                            List<TreeListNode> nodesToExpand = new List<TreeListNode>();
                            this.CollectUnmatchedNodes(treeListData, this.treeList.Nodes, nodesToExpand, expandedKeys);
                            foreach (TreeListNode node in nodesToExpand)
                            {
                                node.Expanded = true;
                            }
                        }

                        // ExpandedGuids is used once and then cleared, so the next rebuild takes
                        // it again from the Secondary values or from GetSortedElementIds.
                        if (this.ExpandedGuids != null)
                        {
                            this.RefreshTreeSelection(this.ExpandedGuids);
                            this.ExpandedGuids = null;
                        }

                        // The chosen entry from the new list is now mapped to its node in the
                        // rebound tree.
                        nextSel = sel != null ? this.treeList.FindNodeByKeyID(sel.ID) : null;
                        if (nextSel != null)
                        {
                            // When a source kind is remembered and an element is selected, the
                            // element is expanded and focus moves to its child whose source info
                            // matches LastUpdated, SourceKind and BinFormat. saveTree clears
                            // IsAutoRefresh once such a child is found or when no source is
                            // pending.
                            if (this.SourceKind != 0 && treeListData[nextSel.Id].Type == GroupNodeType.Element)
                            {
                                nextSel.ExpandAll();
                                foreach (TreeListNode sourceNode in nextSel.Nodes)
                                {
                                    SourceInfo sourceInfo = treeListData[sourceNode.Id].sourceInfo;
                                    if (sourceInfo != null && sourceInfo.Equals(this.LastUpdated, this.SourceKind, this.BinFormat))
                                    {
                                        nextSel = sourceNode;
                                        if (saveTree)
                                            this.IsAutoRefresh = false;
                                        break;
                                    }
                                }
                            }
                            else if (saveTree)
                            {
                                this.IsAutoRefresh = false;
                            }
                        }

                        // With FindItem checked, FindNextMatchingNode decides the final focused
                        // node.
                        if (this.FindItem.Checked)
                        {
                            nextSel = this.FindNextMatchingNode(nextSel);
                        }

                        // The row that was on top before the rebuild is scrolled back to the top
                        // if it still exists.
                        if (selection.Target != null)
                        {
                            ElementTreeListNode topElementTreeListNode = treeListData.FirstOrDefault(selection.MatchesTarget);
                            if (topElementTreeListNode != null)
                            {
                                var topNodeToShow = this.treeList.FindNodeByKeyID(topElementTreeListNode.ID);
                                if (topNodeToShow != null)
                                    this.treeList.TopVisibleNodeIndex = this.treeList.GetVisibleIndexByNode(topNodeToShow);
                            }
                        }

                        // A visible root node is expanded so its first level shows.
                        if (!ms.hideRoot && this.treeList.Nodes.Count > 0)
                        {
                            this.treeList.Nodes[0]?.Expand();
                        }
                    }
                }
                finally
                {
                    if (nextSel != null)
                    {
                        this.treeList.FocusedNode = nextSel;
                    }

                    this.treeList.EndUpdate();
                    if (nextSel != null)
                    {
                        this.treeList.FocusedNode = nextSel;
                    }
                    this.treeList.FocusedNodeChanged += this.panelControl1_MainSelectedNodeChanged;
                }
                #endregion

                // process runs after the focus handler is attached again, with the final focused
                // node and selectGuid.
                this.process(this.treeList.FocusedNode, selectGuid);
            }
            else
            {
                // The update branch keeps the bound list and recomputes names and image indexes on
                // it in place.
                this.ApplySelection(shell);
                if (updateNames)
                {
                    ElementTreeListNodeExtenders.SetNamesAndNumbers(this.treeList.DataSource as List<ElementTreeListNode>, this.ElementKind, getElementProps, getSerialNo, getElementNodeInfo);
                }
                if (updateImages)
                {
                    this.treeList.StateImageList = addTools;
                    this.treeList.SelectImageList = selectTools;
                    ElementTreeListNodeExtenders.SetImageIndexes(this.treeList.DataSource as List<ElementTreeListNode>, this.ElementKind, getImageProps, selectTools.ToAGImageCollection());
                    // ApplyRegistryProperties runs only for an image-only update.
                    if (!updateNames)
                    {
                        this.ApplyRegistryProperties((IAutoGRAPHShell)shell);
                    }
                }

                // Focus and before-expand handlers are detached while RefreshDataSource runs and
                // attached again right after.
                this.treeList.FocusedNodeChanged -= this.panelControl1_MainSelectedNodeChanged;
                this.treeList.BeforeExpand -= this.HandleBeforeExpand;
                this.treeList.RefreshDataSource();
                this.treeList.BeforeExpand += this.HandleBeforeExpand;
                this.treeList.FocusedNodeChanged += this.panelControl1_MainSelectedNodeChanged;
                // IsLoading may have been set earlier in this call when not collapsing;
                // InvalidateSources then gets selectGuid.
                if (this.IsLoading)
                {
                    this.InvalidateSources(selectGuid, false);
                }
            }

            // Both the rebuild and the update branch finish with the node, receiving and message
            // state refreshes.
            this.RefreshNodes((IAutoGRAPHShell)shell);
            this.ApplyReceivingStates((IAutoGRAPHShell)shell);
            this.ApplyMessageStates((IAutoGRAPHShell)shell);
        }
        #endregion

    }
}
