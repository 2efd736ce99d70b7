using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.UI
{
    public partial class ElementTreeViewNode
    {
        private ElementTreeViewNode parent;

        /// <summary>
        /// The node's parent group in the tree the node was loaded with; null for a root. Unless set when the nodes
        /// were made, it is the node under ParentID among the element tree's nodes the shell holds.
        /// </summary>
        public ElementTreeViewNode Parent
        {
            get
            {
                if (parent != null || ParentID == Guid.Empty)
                    return parent;
                Dictionary<Guid, ElementTreeViewNode> nodes = global::AppState.NodesByGuid;
                return nodes != null && nodes.TryGetValue(ParentID, out ElementTreeViewNode node) ? node : null;
            }
            set { parent = value; }
        }
    }
}
