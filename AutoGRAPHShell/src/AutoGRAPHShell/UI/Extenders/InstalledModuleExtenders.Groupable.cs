using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Extenders
{
    public static partial class InstalledModuleExtenders
    {
        /// <summary>The module's group common settings that hold for the element (see InstalledModule.getGroupableCommonSettings).</summary>
        public static IAutoGRAPHSettings[] getGroupableCommonSettings(AutoGRAPHShell.InstalledModule module, Guid id, InheritType inheritType,
            object elementGuids, IDictionary<Guid, ElementTreeViewNode> nodes, bool includeOwn, out bool inherited)
        {
            return module.getGroupableCommonSettings(id, inheritType, elementGuids, nodes, includeOwn, out inherited);
        }
    }
}
