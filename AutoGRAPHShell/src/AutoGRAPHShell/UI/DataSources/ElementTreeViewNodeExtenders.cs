/*
 * Picks an ID for a new tree node that none of the listed nodes already uses.
 */
using System;
using System.Collections.Generic;

using AutoGRAPHShell.Modules.ElementSelector;

namespace AutoGRAPHShell.UI.DataSources
{
    public static class ElementTreeViewNodeExtenders
    {
        public static int GetUniqueID(this List<ElementTreeListNode> nodes)
        {
            if (nodes.Count == 0)
                return 0;

            // The IDs are copied into an array before sorting, so the node list keeps its order.
            var newNodeIDs = new int[nodes.Count];
            for (var i = 0; i < nodes.Count; i++)
                newNodeIDs[i] = nodes[i].ID;

            Array.Sort(newNodeIDs);

            // This walks up from the lowest ID until it reaches the first gap. For example, IDs 7,
            // 3, 4 sort to 3, 4, 7, which gives 4, then 5, and 7 leaves it at 5. Free IDs below
            // the lowest one are never chosen, and duplicates are harmless.
            var nextNodeID = newNodeIDs[0] + 1;
            for (var i = 1; i < nodes.Count; i++)
            {
                if (nextNodeID == newNodeIDs[i])
                    nextNodeID = newNodeIDs[i] + 1;
            }

            return nextNodeID;
        }
    }
}
