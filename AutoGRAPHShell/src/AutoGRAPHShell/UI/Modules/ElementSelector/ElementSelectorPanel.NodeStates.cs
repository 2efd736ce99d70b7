/*
 * Walks the selector's device tree and refreshes per-node state on the ElementTreeListNode items
 * in elements, where each TreeListNode's Id is its index in that list. UpdateNodeStates and
 * RefreshReceivingState recurse through groups, pass device counts up through ref parameters, and
 * set a freshness icon and a Receiving flag on each node. ApplyExpansionState collapses expanded
 * device nodes and, through EnsureChildNodes and DeleteChildNodes, leaves each with one
 * placeholder source child. CollectUnmatchedNodes gathers nodes at any depth whose GUID appears in
 * a key list.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.DataSources;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Counts devices under nodes: totalCount gets every device, dayCount those whose newest
        /// source file write is under a day old, and hourCount those under an hour. onlineInfos
        /// holds the records for device nodes at this level, keyed by GUID.
        /// </summary>
        private static void UpdateNodeStates(List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode> elements, DevExpress.XtraTreeList.Nodes.TreeListNodes nodes, Dictionary<Guid, OnlineInfo[]> onlineInfos, ref int dayCount, ref int hourCount, ref int totalCount, DateTime now, AGInterfaces.IAutoGRAPHShell shell, AutoGRAPHShell.Modules.ElementSelector.ModComSettings settings)
        {
            AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode element;
            int nodeDayCount;
            int nodeHourCount;
            int nodeTotalCount;
            OnlineInfo onlineInfo;
            AGInterfaces.GroupNodeType nodeType;
            DeviceSelector deviceSelector;
            OnlineInfo[] deviceInfos;
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in nodes)
            {
                element = elements[node.Id];

                // Per-node counters start at zero so each node's icon reflects only its own
                // subtree before being added to the caller's totals.
                nodeDayCount = 0;
                nodeHourCount = 0;
                nodeTotalCount = 0;

                nodeType = element.Type;

                if (nodeType == GroupNodeType.Group)
                {
                    Dictionary<Guid, OnlineInfo[]> childInfos;
                    // A group with an empty GUID gets records only for its direct device children;
                    // nested groups fetch their own when recursed into.
                    if (element.GUID != Guid.Empty)
                    {
                        childInfos = ((AGInterfaces.UI.ModuleProviders.IDeviceSelectorProvider)shell.DeviceSelector).GetChildrenOnlineInfoArrays(element.GUID);
                    }
                    else
                    {
                        childInfos = ((AGInterfaces.UI.ModuleProviders.IDeviceSelectorProvider)shell.DeviceSelector).GetOnlineInfoArray(node.Nodes.Select(o => elements[o.Id]).Where(o => o.Type == GroupNodeType.Device).Select(o => o.GUID));
                    }
                    UpdateNodeStates(elements, node.Nodes, childInfos, ref nodeDayCount, ref nodeHourCount, ref nodeTotalCount, now, shell, settings);
                }
                else if (nodeType == GroupNodeType.Device)
                {
                    onlineInfo = null;
                    if (onlineInfos != null && onlineInfos.TryGetValue(element.GUID, out deviceInfos) && deviceInfos != null)
                    {
                        // Keeps the newest upload; among uploads with the same LastUDT, the
                        // descending sorts make the lowest sourceType, then highest binFormatType,
                        // then lowest dataBaseGuid come last, so LastOrDefault picks it.
                        onlineInfo = deviceInfos.OrderBy(o => o.finalFields.LastUDT).ThenByDescending(o => o.sourceType).ThenBy(o => o.binFormatType).ThenByDescending(o => o.dataBaseGuid).LastOrDefault();

                        // Only records with a defined binFormatType contribute source files; a
                        // device with none counts toward the total but not toward day or hour.
                        SourceInfo[] sources = deviceInfos.Where(o => o.binFormatType != BinFormatType.Undefined).SelectMany(o => o.sourceInfoArray).ToArray();
                        if (sources.Any())
                        {
                            DateTime lastDate = sources.Max(o => o.fileWriteDateTime);
                            TimeSpan age = now - lastDate;
                            // Days < 1 means under 24 hours, so Hours is then the whole-hour age;
                            // e.g. an age of 0:45 counts for both, while 5:10 counts only for day.
                            // A future write time gives a negative age and also counts for both.
                            if (age.Days < 1)
                            {
                                nodeDayCount++;
                                if (age.Hours < 1)
                                {
                                    nodeHourCount++;
                                }
                            }
                        }
                    }

                    element.onlineInfo = onlineInfo;
                    nodeTotalCount++;
                }

                // Icon 2 when every device in the subtree is hour-fresh, 1 when every one is
                // day-fresh, else 0; e.g. 3 devices with 3 day-fresh and 2 hour-fresh give 1.
                // Nodes with no devices compare 0 to 0 and get 2.
                node.StateImageIndex = (nodeHourCount == nodeTotalCount ? 2 : (nodeDayCount == nodeTotalCount ? 1 : 0));

                // View properties are recomputed only when the shell's module is a DeviceSelector,
                // and for devices they use the onlineInfo just stored.
                deviceSelector = shell.module as DeviceSelector;
                if (deviceSelector != null)
                {
                    element.viewProps = deviceSelector.getGroupOrDeviceProps(shell, element.GUID, element.onlineInfo, deviceSelector.getImagePropertiesList);
                }

                dayCount += nodeDayCount;
                hourCount += nodeHourCount;
                totalCount += nodeTotalCount;
            }
        }

        /// <summary>
        /// Sets Receiving on each node whose subtree holds a device in receivingGuids, and adds the
        /// number of such devices to receivingCount.
        /// </summary>
        private void RefreshReceivingState(List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode> elements, DevExpress.XtraTreeList.Nodes.TreeListNodes nodes, HashSet<Guid> receivingGuids, ref int receivingCount)
        {
            AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode element;
            int count;
            AGInterfaces.GroupNodeType nodeType;

            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in nodes)
            {
                element = elements[node.Id];

                count = 0;
                nodeType = element.Type;

                if (nodeType == GroupNodeType.Group)
                {
                    RefreshReceivingState(elements, node.Nodes, receivingGuids, ref count);
                }
                else
                    if (nodeType == GroupNodeType.Device)
                {
                    if (receivingGuids != null && receivingGuids.Contains(element.GUID))
                    {
                        count += 1;
                    }
                }
                // A group is marked receiving if any descendant device is; a null set leaves every
                // flag false.
                element.Receiving = count > 0;

                // Redraws the node so the new flag shows; any exception from the refresh is
                // swallowed so the walk continues.
                try
                {
                    treeList.RefreshNode(node);
                }
                catch
                {
                }

                receivingCount += count;
            }
        }

        /// <summary>
        /// Adds to result, in depth-first order, every node at any depth whose element GUID equals
        /// some key's ElementGuid; a node matching several keys is still added once.
        /// </summary>
        private void CollectUnmatchedNodes(List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode> elements, DevExpress.XtraTreeList.Nodes.TreeListNodes nodes, List<DevExpress.XtraTreeList.Nodes.TreeListNode> result, List<ElementKey> keys)
        {
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in nodes)
            {
                var element = elements[node.Id];
                if (keys.Any(o => o.ElementGuid == element.GUID))
                {
                    result.Add(node);
                }

                if (node.Nodes != null)
                {
                    CollectUnmatchedNodes(elements, node.Nodes, result, keys);
                }
            }
        }

        /// <summary>
        /// Descends through groups only. An expanded device node is collapsed and given a fresh
        /// placeholder child, while collapsed devices and other node types are left alone.
        /// </summary>
        private void ApplyExpansionState(List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode> elements, DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            int index;
            DevExpress.XtraTreeList.Nodes.TreeListNode[] children;
            var nodeType = elements[node.Id].Type;

            if (nodeType == AGInterfaces.GroupNodeType.Group)
            {
                // Children are copied to an array so the loop runs over a fixed snapshot while
                // descendants are deleted and appended.
                children = node.Nodes.ToArray();
                index = 0;
                while (index < children.Length)
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode child = children[index];
                    ApplyExpansionState(elements, child);
                    index++;
                }
                return;
            }

            if (nodeType == AGInterfaces.GroupNodeType.Device && node.Expanded)
            {
                node.Expanded = false;

                EnsureChildNodes(elements, node);
            }
        }

        private void DeleteChildNodes(List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode> elements, DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            int index;
            // Deletes from the last index down, so removing a node never shifts the indexes still
            // to be visited.
            for (index = node.Nodes.Count - 1; index >= 0; index--)
            {
                this.treeList.DeleteNode(node.Nodes[index]);
            }
        }

        private void EnsureChildNodes(List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode> elements, DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            int uniqueId;
            DevExpress.XtraTreeList.Nodes.TreeListNode placeholder;
            AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode element;

            // A lone child whose sourceInfo has the default sourceType is taken as the placeholder
            // already in place, so nothing is rebuilt.
            if (node.Nodes.Count == 1 && elements[node.Nodes[0].Id].sourceInfo.sourceType == default(SourceType))
            {
                return;
            }

            DeleteChildNodes(elements, node);

            // The ID is chosen from the current elements before the placeholder is appended.
            uniqueId = ElementTreeViewNodeExtenders.GetUniqueID(elements.Cast<ElementTreeListNode>().ToList());
            placeholder = this.treeList.AppendNode(new ElementTreeListNode(), node);
            // The new node is found through elements by its Id, like every node here, and is then
            // set up as a Source-typed entry named str_NoSources.
            element = elements[placeholder.Id];
            element.sourceInfo = new SourceInfo();
            element.Name = str_NoSources;
            element.ID = uniqueId;
            element.Type = GroupNodeType.Source;
        }
    }
}
