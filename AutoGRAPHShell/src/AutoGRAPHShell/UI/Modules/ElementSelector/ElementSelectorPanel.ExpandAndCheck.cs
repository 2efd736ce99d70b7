/*
 * Handles expanding and collapsing in the element selector tree and provides recursive helpers for
 * checkbox state. Expanding a Device node appends its source child nodes while keeping the scroll
 * position and any focused Source node elsewhere in the tree. Collapsing moves focus off hidden
 * descendants and removes the node from the tracked lists. The helpers walk TreeListNodes, use
 * each node's Id as an index into the List<ElementTreeListNode> data source, descend through Group
 * nodes and act on Device nodes, so node Ids must match list positions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ElementSelector;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        private void HandleBeforeExpand(object ASender, BeforeExpandEventArgs AE)
        {
            // Without a list data source nothing is recorded and the expansion goes ahead
            // unchanged.
            if (!(treeList.DataSource is List<ElementTreeListNode> lDataSource))
                return;
            ElementTreeListNode lNode = lDataSource[AE.Node.Id];
            // Every expanded node is recorded here, not only devices; HandleAfterCollapse removes
            // the entry again.
            PanelItems.Add(new ElementKey(lNode));
            if (lNode.Type != GroupNodeType.Device)
                return;

            // The early returns above come before BeginUpdate, so every BeginUpdate reached is
            // matched by the EndUpdate below.
            treeList.BeginUpdate();
            // Built from the current top visible row before children are appended; its LatestNode
            // is used below to restore the scroll position.
            SourceGroupKey lProperty
                = new SourceGroupKey(treeList.GetNodeByVisibleIndex(treeList.TopVisibleNodeIndex),
                    lDataSource, false);
            TreeListNode lFmemFocusedNode = null;
            // When focus is on a Source node outside the expanding node, the handlers are detached
            // so that moving focus to its parent and back does not raise selection changes or
            // re-enter expand and collapse handling.
            if (treeList.FocusedNode != null && !treeList.FocusedNode.HasAsParent(AE.Node) &&
                lDataSource[treeList.FocusedNode.Id].Type == GroupNodeType.Source)
            {
                treeList.FocusedNodeChanged -= panelControl1_MainSelectedNodeChanged;
                treeList.BeforeExpand -= HandleBeforeExpand;
                treeList.AfterCollapse -= HandleAfterCollapse;
                lFmemFocusedNode = treeList.FocusedNode;
                treeList.FocusedNode = treeList.FocusedNode.ParentNode;
            }

            AppendSourceNodes(lDataSource, AE.Node, IsBusy, IsFiltered, RowIndex, AutoGraphShell);
            // The handlers are reattached only when they were detached above, so they are never
            // subscribed twice.
            if (lFmemFocusedNode != null)
            {
                treeList.FocusedNode = lFmemFocusedNode;
                treeList.AfterCollapse += HandleAfterCollapse;
                treeList.BeforeExpand += HandleBeforeExpand;
                treeList.FocusedNodeChanged += panelControl1_MainSelectedNodeChanged;
            }

            TreeListNode lCheckedNode = lProperty.LatestNode;
            if (lCheckedNode != null)
            {
                treeList.TopVisibleNodeIndex =
                    treeList.GetVisibleIndexByNode(lCheckedNode);
            }

            treeList.EndUpdate();
            TreeNodes.Add(lNode);
        }

        /// <summary>
        /// If the focused row is inside the subtree being collapsed, focus moves to the collapsing
        /// node so it does not stay on a hidden row.
        /// </summary>
        private void HandleBeforeCollapse(object ASender, BeforeCollapseEventArgs AE)
        {
            TreeListNode lTreeListNode = treeList.FocusedNode;
            if (lTreeListNode != null && treeList.FocusedNode.HasAsParent(AE.Node))
                treeList.FocusedNode = AE.Node;
        }

        private void HandleAfterCollapse(object ASender, NodeEventArgs AE)
        {
            CurrentSelection lHelper = new CurrentSelection();
            if (!(treeList.DataSource is List<ElementTreeListNode> lList))
                return;
            ApplyExpansionState(lList, AE.Node);
            // Node must be set before RemoveAll, because MatchesTarget compares against it.
            lHelper.Node = lList[AE.Node.Id];
            PanelItems.RemoveAll(lHelper.MatchesTarget);
            TreeNodes.Remove(lHelper.Node);
        }

        /// <summary>
        /// Adds the GUID of every Device node, checked or not, recursing through Group nodes; nodes
        /// of other types are skipped and not descended into.
        /// </summary>
        private static void CollectCheckedGuids(List<ElementTreeListNode> AList, TreeListNodes ANodes,
            List<Guid> AGuids)
        {
            foreach (TreeListNode lTreeListNode in ANodes)
            {
                ElementTreeListNode lElement = AList[lTreeListNode.Id];
                GroupNodeType lType = lElement.Type;
                if (lType == GroupNodeType.Group)
                    CollectCheckedGuids(AList, lTreeListNode.Nodes, AGuids);
                else if (lType == GroupNodeType.Device)
                    AGuids.Add(lElement.GUID);
            }
        }

        /// <summary>
        /// Only checked devices are recorded, keyed by GUID, so a repeated GUID overwrites the
        /// earlier name; the value is Name followed by Number, e.g. "Truck" and 7 give "Truck7".
        /// </summary>
        private static void CollectNodeNames(List<ElementTreeListNode> AList, TreeListNodes ANodes,
            Dictionary<Guid, string> ANames)
        {
            foreach (TreeListNode lTreeListNode in ANodes)
            {
                ElementTreeListNode lElement = AList[lTreeListNode.Id];
                GroupNodeType lType = lElement.Type;
                if (lType == GroupNodeType.Group)
                    CollectNodeNames(AList, lTreeListNode.Nodes, ANames);
                else if (lType == GroupNodeType.Device && lTreeListNode.Checked)
                    ANames[lElement.GUID] = lElement.Name + lElement.Number;
            }
        }

        /// <summary>
        /// Each device ends up checked exactly when its GUID is in the set, so devices missing from
        /// the set are unchecked.
        /// </summary>
        private static void ApplyCheckedGuids(List<ElementTreeListNode> AList, TreeListNodes ANodes,
            HashSet<Guid> AGuids)
        {
            foreach (TreeListNode lTreeListNode in ANodes)
            {
                ElementTreeListNode lElement = AList[lTreeListNode.Id];
                GroupNodeType lType = lElement.Type;
                if (lType == GroupNodeType.Group)
                    ApplyCheckedGuids(AList, lTreeListNode.Nodes, AGuids);
                else if (lType == GroupNodeType.Device)
                    lTreeListNode.Checked = AGuids.Contains(lElement.GUID);
            }
        }

        /// <summary>
        /// Sets every device to AChecked and adds its GUID whatever its previous state.
        /// </summary>
        private static void SetCheckedStateAndCollect(List<ElementTreeListNode> AList, TreeListNodes ANodes,
            bool AChecked, HashSet<Guid> AGuids)
        {
            foreach (TreeListNode lTreeListNode in ANodes)
            {
                ElementTreeListNode lElement = AList[lTreeListNode.Id];
                GroupNodeType lType = lElement.Type;
                if (lType == GroupNodeType.Group)
                {
                    SetCheckedStateAndCollect(AList, lTreeListNode.Nodes, AChecked, AGuids);
                }
                else if (lType == GroupNodeType.Device)
                {
                    lTreeListNode.Checked = AChecked;
                    AGuids.Add(lElement.GUID);
                }
            }
        }

        /// <summary>
        /// Group nodes get their check state from the devices below them; only devices are counted.
        /// </summary>
        private static void CountCheckStates(List<ElementTreeListNode> AList,
            TreeListNodes ANodes, ref int AUncheckedCount, ref int ACheckedCount, ref int ATotalCount)
        {
            foreach (TreeListNode lTreeListNode in ANodes)
            {
                ElementTreeListNode lElement = AList[lTreeListNode.Id];
                int lUnchecked = 0;
                int lChecked = 0;
                int lTotal = 0;
                GroupNodeType lType = lElement.Type;
                if (lType == GroupNodeType.Group)
                {
                    CountCheckStates(AList, lTreeListNode.Nodes, ref lUnchecked, ref lChecked, ref lTotal);
                    // An empty group has 0 unchecked out of 0 total and becomes Unchecked; 1
                    // checked and 2 unchecked out of 3 gives Indeterminate.
                    if (lUnchecked == lTotal)
                        lTreeListNode.CheckState = CheckState.Unchecked;
                    else if (lChecked == lTotal)
                        lTreeListNode.CheckState = CheckState.Checked;
                    else
                        lTreeListNode.CheckState = CheckState.Indeterminate;
                }
                else if (lType == GroupNodeType.Device)
                {
                    // An Indeterminate device adds only to the total, which makes its group
                    // Indeterminate.
                    CheckState lState = lTreeListNode.CheckState;
                    if (lState == CheckState.Unchecked)
                        lUnchecked++;
                    else if (lState == CheckState.Checked)
                        lChecked++;
                    lTotal++;
                }

                // A group's descendant counts are passed up so that outer groups reflect nested
                // devices.
                AUncheckedCount += lUnchecked;
                ACheckedCount += lChecked;
                ATotalCount += lTotal;
            }
        }
    }
}
