using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// The groups and elements of one element type of the scheme, as a list and by their Guid.
    /// </summary>
    public class Elements
    {
        public ElementNode[] Nodes { get; private set; } = new ElementNode[0];

        public Dictionary<Guid, GroupOrElementInfo> ElementGuids { get; private set; } = new Dictionary<Guid, GroupOrElementInfo>();

        /// <summary>Replaces the groups and elements.</summary>
        public void Set(ElementNode[] nodes)
        {
            Nodes = nodes ?? new ElementNode[0];
            ElementGuids = Nodes.ToDictionary(node => node.GUID, node => (GroupOrElementInfo)node);
        }
    }
}
