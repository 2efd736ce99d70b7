using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces.Links;

namespace AutoGRAPHShell.UI.Classes
{
    public partial class GlobalSettingsConstructor
    {
        /// <summary>
        /// The links the constructor can propose to make: for each module of the scheme (by its
        /// index in installedModules), its empty link slots for which the scheme holds exactly one
        /// other module of the slot's interface. A proposal is (slot, link, module to link, false:
        /// a slot of LinkedModules).
        /// </summary>
        public Dictionary<int, List<Tuple<int, PropertyLinkInfo, InstalledModule, bool>>> getPossibleLinks(AutoGRAPHShell.Classes.GlobalSettings globalSettings)
        {
            var result = new Dictionary<int, List<Tuple<int, PropertyLinkInfo, InstalledModule, bool>>>();
            for (int i = 0; i < globalSettings.installedModules.Count; i++)
            {
                var module = globalSettings.installedModules[i] as InstalledModule;
                if (module?.LinkedModules == null)
                    continue;
                int slot = 0;
                foreach (PropertyLinkInfo property in InstalledModule.PropertiesList)
                {
                    if (!property.LinkedBy.Any(t => t.IsAssignableFrom(module.ModuleInfo.Type)))
                        continue;
                    if (slot < module.LinkedModules.Length && module.LinkedModules[slot] == null)
                    {
                        var candidates = globalSettings.installedModules.OfType<InstalledModule>()
                            .Where(m => m != module && property.Property.IsInstanceOfType(m.Module)).Take(2).ToList();
                        if (candidates.Count == 1)
                        {
                            if (!result.TryGetValue(i, out var links))
                                result.Add(i, links = new List<Tuple<int, PropertyLinkInfo, InstalledModule, bool>>());
                            links.Add(Tuple.Create(slot, property, candidates[0], false));
                        }
                    }
                    slot++;
                }
            }
            return result;
        }
    }
}
