/*
 * Recursive walks over a DevExpress tree list whose node Ids index a parallel list of
 * ElementTreeListNode records, each typed as Error, Group or Active. ApplyOnlineInfo gets online
 * info for each group from the device selector and picks the latest entry for each active device.
 * It also counts devices connected within a day and within an hour, and sets state images and view
 * properties from those counts. UpdateMessageState and UpdateReceivingState set a flag on each
 * node when it or a descendant device has a GUID in a given set, summing hits through ref
 * counters. UpdateExpansion collapses expanded devices, and RebuildChildNodes replaces their
 * children with a single placeholder.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using AGInterfaces;
using AGInterfaces.ContextMenu;
using AGInterfaces.UI;
using AGInterfaces.UI.CommandHelper;
using AGInterfaces.UI.ModuleProviders;
using AGInterfaces.UI.ContextMenu;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.DataSources;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel :  AGInterfaces.UI.ModuleControl
    {
        #region private methods

        #region private methods

        #region private status setting methods        
        /// <summary>
        /// Each recursion level gets its own dictionary keyed by device GUID. The per-node counts
        /// are added to the ref totals, so a parent group ends up with the sum over its whole
        /// subtree.
        /// </summary>
        static void ApplyOnlineInfo(List<ElementTreeListNode> treeView, TreeListNodes nodes, Dictionary<Guid,OnlineInfo[]> onlineInfoArrays, ref int totalCountOfOlderNodes, ref int totalCountOfNewNodes, ref int totalCountOfActiveNodes, DateTime now, IAutoGRAPHShell api, ModComSettings settings)
        {
            foreach (TreeListNode node in nodes)
            {
                // The tree list node Id is used directly as an index into treeView, so the list
                // must line up with the control's node ids.
                ElementTreeListNode treeNode = treeView[node.Id];

                GroupNodeType type = treeNode.Type;

                int countOfOlderNodes,countOfNewNodes, countOfActiveNodes;
                // These counters are reset for every node and hold only that node's subtree
                // counts.
                countOfOlderNodes = countOfNewNodes = countOfActiveNodes = 0;
                switch (type)
                {
                    case GroupNodeType.Error:  
                        break;  

                    case GroupNodeType.Group:

                        Dictionary<Guid, OnlineInfo[]> childOnlineInfoArrays;
                        // A group with a GUID asks the provider for its children's info. With an
                        // empty GUID, the request is built only from the GUIDs of its direct
                        // Active children.
                        if (treeNode.GUID != Guid.Empty)
                            childOnlineInfoArrays = ((IDeviceSelectorProvider)api.DeviceSelector).GetChildrenOnlineInfoArrays(treeNode.GUID);
                        else
                            childOnlineInfoArrays = ((IDeviceSelectorProvider)api.DeviceSelector).GetOnlineInfoArray(node.Nodes.Select(n => treeView[n.Id]).Where(tn => tn.Type == GroupNodeType.Active).Select<ElementTreeListNode, Guid>(tn => tn.GUID));


                        // The recursion fills this group's own counters from its children.
                        ApplyOnlineInfo(treeView, node.Nodes, childOnlineInfoArrays, ref countOfOlderNodes, ref countOfNewNodes, ref countOfActiveNodes, now, api, settings);

                        break;

                    case GroupNodeType.Active:

                        OnlineInfo saveOnlineInfo = null;

                        // If this node has a list of online instruments for it, decide which is the latest online source 
                        OnlineInfo[] infoArray = null;
                        // A null dictionary, a missing key or a null array leaves saveOnlineInfo
                        // null, so the device's onlineInfo is cleared below.
                        if( onlineInfoArrays != null && onlineInfoArrays.TryGetValue(treeNode.GUID, out infoArray) && infoArray != null)
                        {
                                // Sorting ascending and taking the last entry picks the latest
                                // ConnectionTime. Ties go to the smallest sourceType, then the
                                // largest binFormatType, then the smallest DataBaseGuid.
                                saveOnlineInfo = infoArray
                                    .OrderBy(oi => oi.ConnectionTime)
                                    .ThenByDescending(oi => oi.sources.sourceType)
                                    .ThenBy(oi => oi.sources.binFormatType)
                                    .ThenByDescending(oi => oi.DataBaseGuid)
                                    .LastOrDefault()                                    
                                    ;
                                
                                // Port, CAN, Scanner, GPIO and None entries always count.
                                // Interface entries count only if the first interfaceProps element
                                // uses CCP, background capture received bytes or messages, logging
                                // is on, or all-messages capture has bytes. The kept entries are
                                // then flattened with AllSources.
                                var sourceInfos = infoArray
                                    .Where(i =>
                                        i.sources.sourceType == SourceType.Port ||
                                        i.sources.sourceType == SourceType.CAN ||
                                        i.sources.sourceType == SourceType.Scanner ||
                                        i.sources.sourceType == SourceType.GPIO ||
                                        i.sources.sourceType == SourceType.None ||
                                        i.sources.sourceType == SourceType.Interface && (
                                            ((AGInterfaces.InterfaceProps)i.sources.interfaceProps[0]).ProtocolCCP == DeviceCaptureStyle.CCP ||
                                            i.sources.backgroundCaptureReceivedProps.bytes > 0 || i.sources.backgroundCaptureReceivedProps.messages > 0 ||
                                            i.bLogging || i.sources.backgroundCaptureAllMessages.bytes > 0)
                                    ).SelectMany(i => i.AllSources())
                                    .ToArray();

                                // Recency is judged by the newest connection time among the
                                // filtered sources, not by saveOnlineInfo.
                                if (sourceInfos.Any())
                                {
                                    DateTime lastConnectedTime = sourceInfos.Max(i => i.ConnectionTime);
                                    TimeSpan dt = now - lastConnectedTime;
                                    // Days < 1 means under 24 hours and Hours < 1 then means under
                                    // one hour. For example, 30 minutes ago increments both
                                    // counters, while 5 hours ago increments only the older count.
                                    // A connection time after now gives a negative span and counts
                                    // as new.
                                    if (dt.Days < 1)
                                    {
                                        countOfOlderNodes++;
                                        if (dt.Hours < 1)
                                            countOfNewNodes++;
                                    }
                                }
                        }

						treeNode.onlineInfo = saveOnlineInfo;
                        
					    // Every Active node counts as one device, whether or not any info was
					    // found.
					    countOfActiveNodes++;                        
                        break;
                }

                // Index 2 means every device in the subtree is new, 1 means every device is within
                // a day, and 0 covers the rest. For example, 3 devices with 2 new and 3 older give
                // 1. An Error node or an empty group has all counts at zero and gets 2.
                node.StateImageIndex = countOfNewNodes == countOfActiveNodes ? 2 :
                                       countOfOlderNodes == countOfActiveNodes ? 1 :
                                       0;

                // View properties are only recomputed when the module is a DeviceSelector;
                // otherwise viewProps stays as it was.
                DeviceSelector selectorModule = api.module as DeviceSelector;
                if (selectorModule != null)
                    treeNode.viewProps = selectorModule.getGroupOrDeviceProps(api, treeNode.GUID, treeNode.onlineInfo, selectorModule.getImagePropertiesList);

                totalCountOfOlderNodes += countOfOlderNodes;
                totalCountOfNewNodes += countOfNewNodes;
                totalCountOfActiveNodes += countOfActiveNodes;
            }
        }

        /// <summary>
        /// A node's count is the number of Active devices in its subtree whose GUID is in the set.
        /// Message is true when that count is above zero, and a null set clears every flag.
        /// </summary>
        static void UpdateMessageState(List<ElementTreeListNode> treeView, TreeListNodes nodes, HashSet<Guid> guids, ref int totalLogFilesOpen)
        {
            foreach (TreeListNode node in nodes)
            {
                ElementTreeListNode treeNode = treeView[node.Id];

                GroupNodeType type = treeNode.Type;

                int count = 0;
                switch (type)
                {
                    case GroupNodeType.Error:                        
                        break;

                    case GroupNodeType.Group:

                        UpdateMessageState(treeView, node.Nodes, guids, ref count);

                        break;

                    case GroupNodeType.Active:
                        if (guids != null && guids.Contains(treeNode.GUID))
                            count++;
                        break;
                }

                treeNode.Message = count > 0;

                totalLogFilesOpen += count;
            }
        }

        /// <summary>
        /// Works like UpdateMessageState but sets Receiving, and it also refreshes each node in
        /// ElementTree so the new flag is drawn.
        /// </summary>
        void UpdateReceivingState(List<ElementTreeListNode> treeView, TreeListNodes nodes, HashSet<Guid> guids, ref int totalLogFilesOpen)
        {
            foreach (TreeListNode node in nodes)
            {
                ElementTreeListNode treeNode = treeView[node.Id];

                GroupNodeType type = treeNode.Type;

                int count = 0;
                switch (type)
                {
                    case GroupNodeType.Error:
                        break;

                    case GroupNodeType.Group:

                        UpdateReceivingState(treeView, node.Nodes, guids, ref count);

                        break;

                    case GroupNodeType.Active:
                        if (guids != null && guids.Contains(treeNode.GUID))
                            count++;
                        break;
                }

                treeNode.Receiving = count > 0;

                // Any exception from refreshing the node is swallowed, so the walk and the count
                // continue.
                try { ElementTree.RefreshNode(node); }
                catch { }
                totalLogFilesOpen += count;
            }
        }

        /// <summary>
        /// Only groups are descended into, and an expanded device node is collapsed and its
        /// children replaced with the placeholder.
        /// </summary>
        void UpdateExpansion(List<ElementTreeListNode> treeView, TreeListNode node)
        {
            GroupNodeType type = treeView[node.Id].Type;

            switch (type)
            {
                case GroupNodeType.Error:
                    break;

                case GroupNodeType.Group:
                    // The loop runs over a snapshot array of the children rather than the live
                    // collection.
                    foreach(TreeListNode child in  node.Nodes.ToArray())
                        UpdateExpansion(treeView, child);
                    break;

                case GroupNodeType.Active:
                    if (node.Expanded)
                    {
                        node.Expanded = false;

                        RebuildChildNodes(treeView, node);
                    }

                    break;
            }
        }

        void DeleteChildNodes(List<ElementTreeListNode> treeView, TreeListNode node)
        {
            // Deleting from the last index down keeps the remaining indices valid as the
            // collection shrinks.
            for (int i = node.Nodes.Count - 1; i >= 0; i--)
                ElementTree.DeleteNode(node.Nodes[i]);
        }

        void RebuildChildNodes(List<ElementTreeListNode> treeView, TreeListNode node)
        {
            int count = node.Nodes.Count;

            // A single child whose source type is None is treated as the existing placeholder, and
            // nothing is rebuilt. Any other child set, such as 3 source nodes, is deleted and
            // replaced.
            if (count == 1)
            {
                SourceType type = treeView[node.Nodes[0].Id].sourceInfo.sourceType;

                if (type == SourceType.None)
                    return;
            }

            DeleteChildNodes(treeView, node);

            // The new ID is taken from the records before the placeholder is appended.
            int id = treeView.Cast<ElementTreeListNode>().ToList().GetUniqueID();

            // The placeholder's record is the one found in treeView at the new tree node's Id.
            ElementTreeListNode v = treeView[ElementTree.AppendNode(new ElementTreeListNode(), node).Id];

            v.sourceInfo = new SourceInfo();
            v.Name = this.str_NoSources;
            v.ID = id;
            // The Error type makes the other walks skip this node.
            v.Type = GroupNodeType.Error;           
        }
        #endregion

        #endregion

        #endregion
    }
}
