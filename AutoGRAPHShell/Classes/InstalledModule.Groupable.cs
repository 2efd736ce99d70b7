using System;
using System.Collections.Generic;
using AGInterfaces;
using AutoGRAPHShell.UI;

namespace AutoGRAPHShell
{
    public partial class InstalledModule
    {
        /// <summary>
        /// The module's group common settings that hold for the element: its own (when includeOwn) or else those of
        /// the closest group above it that has some (only its parent with InheritType.OneLevel); inherited tells
        /// whether they came from a group. Null when the element isn't among the nodes or no group has any.
        /// </summary>
        public IAutoGRAPHSettings[] getGroupableCommonSettings(Guid id, InheritType inheritType, object elementGuids,
            IDictionary<Guid, ElementTreeViewNode> nodes, bool includeOwn, out bool inherited)
        {
            inherited = false;
            if (nodes == null || !nodes.TryGetValue(id, out ElementTreeViewNode node))
                return null;
            if (includeOwn)
            {
                IAutoGRAPHSettings[] own = node.GrpComSettings.getSettings(this);
                if (own != null)
                    return own;
            }
            HashSet<Guid> visited = new HashSet<Guid> { node.ID };
            for (Guid parentId = node.ParentID; visited.Add(parentId) && nodes.TryGetValue(parentId, out ElementTreeViewNode parent); parentId = parent.ParentID)
            {
                IAutoGRAPHSettings[] settings = parent.GrpComSettings.getSettings(this);
                if (settings != null)
                {
                    inherited = true;
                    return settings;
                }
                if (inheritType == InheritType.OneLevel)
                    break;
            }
            return null;
        }
    }
}
