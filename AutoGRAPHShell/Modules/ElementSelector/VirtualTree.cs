using System;
using System.Collections.Generic;
using AGInterfaces;
using AutoGRAPHShell.UI.Modules.ElementSelector;

namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// A tree the user arranges by hand (kept in the shared settings' VirtualTrees list): virtual
    /// groups and the elements put under them. Each item is a TempElementTreeListNode with its own
    /// VirtualGUID and the VirtualGUID of its parent (Guid.Empty at the top); a virtual group's
    /// item is marked IsVirtual, an element's item wraps the element's row (its GUID).
    /// </summary>
    [Serializable]
    public class VirtualTree
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public List<TempElementTreeListNode> Items { get; set; } = new List<TempElementTreeListNode>();

        /// <summary>
        /// Rows of the tree list for this tree: its virtual groups and those of its elements that
        /// are among nodes (from firstIndex on; an element no longer there is left out), with the
        /// element's current name and data. IDs are taken from id on; top rows keep ParentID 0.
        /// </summary>
        public List<ElementTreeListNode> GetListElement(GroupOrElementInfo[] nodes, int firstIndex, ref int id)
        {
            Dictionary<Guid, GroupOrElementInfo> elements = new Dictionary<Guid, GroupOrElementInfo>();
            for (int i = Math.Max(firstIndex, 0); i < nodes.Length; i++)
            {
                if (nodes[i].Type == GroupNodeType.Element && !elements.ContainsKey(nodes[i].GUID))
                    elements.Add(nodes[i].GUID, nodes[i]);
            }

            List<ElementTreeListNode> list = new List<ElementTreeListNode>(Items.Count);
            List<Guid> parents = new List<Guid>(Items.Count);
            Dictionary<Guid, int> ids = new Dictionary<Guid, int>();

            foreach (TempElementTreeListNode item in Items)
            {
                ElementTreeListNode row;
                if (item.IsVirtual)
                {
                    row = new ElementTreeListNode
                    {
                        Type = GroupNodeType.Group,
                        GUID = Guid.Empty,
                        Name = item.Name,
                        ImageIndex = item.ImageIndex,
                        path = item.Name
                    };
                }
                else
                {
                    if (item.element == null || !elements.TryGetValue(item.element.GUID, out GroupOrElementInfo info))
                        continue;
                    row = new ElementTreeListNode(info, 0);
                }

                row.ID = id++;
                ids[item.VirtualGUID] = row.ID;
                list.Add(row);
                parents.Add(item.VirtualParentGUID);
            }

            for (int i = 0; i < list.Count; i++)
            {
                if (ids.TryGetValue(parents[i], out int parentId))
                    list[i].ParentID = parentId;
            }

            return list;
        }
    }
}
