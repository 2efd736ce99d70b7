using System.Collections.Generic;
using System.Linq;
using AGInterfaces.Links;

namespace AutoGRAPHShell.UI.Classes
{
    /// <summary>What the constructor window keeps on a module of the scheme.</summary>
    public sealed partial class InstalledModule
    {
        /// <summary>
        /// The modules the shell added for this one (its auto-linked modules) follow a link of this
        /// module: each of them that links by the link's property gets the module in that slot.
        /// The modules whose links changed are added to changedModules.
        /// </summary>
        public void SetLinkForAutoAddedModules(InstalledModule module, PropertyLinkInfo link, List<InstalledModule> changedModules)
        {
            if (AutoLinkedModules == null || link == null)
                return;
            foreach (var added in AutoLinkedModules.OfType<InstalledModule>().Where(m => m.parentModule == this && m.LinkedModules != null))
            {
                int slot = 0;
                foreach (var property in PropertiesList)
                {
                    if (!property.LinkedBy.Any(t => t.IsAssignableFrom(added.ModuleInfo.Type)))
                        continue;
                    if (property == link && slot < added.LinkedModules.Length && added.LinkedModules[slot] != module)
                    {
                        added.LinkedModules[slot] = module;
                        if (changedModules != null && !changedModules.Contains(added))
                            changedModules.Add(added);
                    }
                    slot++;
                }
            }
        }
    }
}
