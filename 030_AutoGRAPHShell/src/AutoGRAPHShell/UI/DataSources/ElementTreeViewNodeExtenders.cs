/*
 * Picks an ID for a new element tree node that no node in the given list already uses.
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
            int count = nodes.Count;
            int minid;
            if (count == 0)
            {
                // An empty list gets 0.
                return 0;
            }
            var ids = new int[nodes.Count];
            for (int i = 0; i < nodes.Count; i++)
            {
                ids[i] = nodes[i].ID;
            }
            Array.Sort(ids);
            // The candidate starts just above the smallest ID and is bumped each time it meets the
            // next sorted ID, so it lands in the first gap above the minimum; for IDs {3, 4, 7} it
            // goes 4, then 5, and 7 leaves it at 5.
            minid = ids[0] + 1;
            for (int index = 1; index < nodes.Count; index++)
            {
                if (minid == ids[index])
                {
                    minid = ids[index] + 1;
                }
            }
            return minid;
        }
    }
}
