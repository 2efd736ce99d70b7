using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Classes
{
    public partial class GlobalSettings
    {
        /// <summary>
        /// The module's settings of the kind held by the node with the guid among the given nodes (an element
        /// container's nodes as they were at some time), read the way GetMySettings reads the scheme's nodes.
        /// </summary>
        internal static IAutoGRAPHSettings[] GetNodeSettings(Dictionary<Guid, GroupOrElementInfo> elementGuids, SettingsType type, Guid guid, InheritType inheritType, AutoGRAPHShell.InstalledModule module)
        {
            if (module == null || elementGuids == null || !elementGuids.TryGetValue(guid, out GroupOrElementInfo info) || !(info is ElementNode node))
                return null;
            var settings = GetHolder(node, type).getSettings(module);
            if (settings != null || IsIndividual(type) || !Inherits(inheritType))
                return settings;
            for (var parent = node.Parent as ElementNode; parent != null; parent = parent.Parent as ElementNode)
            {
                settings = parent.GrpComSettings.getSettings(module);
                if (settings != null)
                    return settings;
            }
            return null;
        }
    }
}
