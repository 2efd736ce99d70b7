using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell
{
    /// <summary>
    /// The shell's PrevSettingsDelegates for a module whose own settings were just replaced: the
    /// module's own common and individual settings read as they were before (when known), every other
    /// kind of settings is unchanged and read from the scheme.
    /// </summary>
    public class PrevSettingsDelegatesShell : PrevSettingsDelegates
    {
        private readonly InstalledModule module;
        private readonly IAutoGRAPHSettings[] prevCommonSettings;
        private readonly IAutoGRAPHSettings[] prevIndividualSettings;
        private readonly GlobalSettings globalSettings;
        private readonly Dictionary<Elements, Dictionary<Guid, GroupOrElementInfo>> prevElementGuids = new Dictionary<Elements, Dictionary<Guid, GroupOrElementInfo>>();
        private readonly Dictionary<Elements, ElementNode[]> prevElementNodes = new Dictionary<Elements, ElementNode[]>();

        public PrevSettingsDelegatesShell(InstalledModule module, IAutoGRAPHSettings[] prevCommonSettings, IAutoGRAPHSettings[] prevIndividualSettings, GlobalSettings globalSettings)
        {
            this.module = module;
            this.prevCommonSettings = prevCommonSettings;
            this.prevIndividualSettings = prevIndividualSettings;
            this.globalSettings = globalSettings;
            getMyPrevSettings = GetPrevSettings;
            getPrevElementNodes = GetPrevElementNodes;
        }

        /// <summary>
        /// As above, and the elements' settings are read as the element containers held them before the element
        /// window stored its nodes (the nodes and their guids of devices, geofences, drivers, implements, tasks).
        /// </summary>
        public PrevSettingsDelegatesShell(InstalledModule module, IAutoGRAPHSettings[] prevCommonSettings, IAutoGRAPHSettings[] prevIndividualSettings, GlobalSettings globalSettings,
            ElementNode[] devices, Dictionary<Guid, GroupOrElementInfo> deviceGuids, ElementNode[] geoFences, Dictionary<Guid, GroupOrElementInfo> geoFenceGuids,
            ElementNode[] drivers, Dictionary<Guid, GroupOrElementInfo> driverGuids, ElementNode[] implements, Dictionary<Guid, GroupOrElementInfo> implementGuids,
            ElementNode[] tasks, Dictionary<Guid, GroupOrElementInfo> taskGuids)
            : this(module, prevCommonSettings, prevIndividualSettings, globalSettings)
        {
            if (globalSettings == null)
                return;
            prevElementGuids[globalSettings.Devices] = deviceGuids;
            prevElementGuids[globalSettings.GeoFences] = geoFenceGuids;
            prevElementGuids[globalSettings.Drivers] = driverGuids;
            prevElementGuids[globalSettings.Implements] = implementGuids;
            prevElementGuids[globalSettings.Tasks] = taskGuids;
            prevElementNodes[globalSettings.Devices] = devices;
            prevElementNodes[globalSettings.GeoFences] = geoFences;
            prevElementNodes[globalSettings.Drivers] = drivers;
            prevElementNodes[globalSettings.Implements] = implements;
            prevElementNodes[globalSettings.Tasks] = tasks;
        }

        /// <summary>The nodes of the kind right under the parent (all for an empty guid) as they were: those the element window replaced, else the scheme's.</summary>
        private GroupOrElementInfo[] GetPrevElementNodes(ElementType element, Guid parentGuid)
        {
            Elements elements = globalSettings?.GetElements(element, false);
            if (elements == null)
                return new GroupOrElementInfo[0];
            ElementNode[] nodes = prevElementNodes.TryGetValue(elements, out ElementNode[] previous) && previous != null ? previous : elements.Nodes;
            return nodes.Where(node => ShellProvider.IsBelow(node, parentGuid, false)).ToArray();
        }

        private IAutoGRAPHSettings[] GetPrevSettings(SettingsType type, ElementType element, Guid guid, InheritType inheritType)
        {
            if (guid != Guid.Empty && globalSettings != null)
            {
                Elements elements = globalSettings.GetElements(element, false);
                if (elements != null && prevElementGuids.TryGetValue(elements, out Dictionary<Guid, GroupOrElementInfo> guids) && guids != null)
                    return GlobalSettings.GetNodeSettings(guids, type, guid, inheritType, module);
            }
            if (guid == Guid.Empty && type != SettingsType.View)
            {
                IAutoGRAPHSettings[] previous = IsIndividual(type) ? prevIndividualSettings : prevCommonSettings;
                if (previous != null)
                    return previous;
            }
            return globalSettings?.GetMySettings(type, element, guid, inheritType, module);
        }

        // The same kinds GlobalSettings.GetMySettings reads from the module's individual settings.
        private static bool IsIndividual(SettingsType type)
        {
            return type == SettingsType.Individual || type == SettingsType.IndividualSettings || type == SettingsType.ModuleIndividual
                || type == SettingsType.ModInd || type == SettingsType.ModuleInd || type == SettingsType.grpIndSettings;
        }
    }
}
