using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell
{
    public partial class InstalledModule
    {
        /// <summary>Modules the shell added for this one while loading (its device/geofence selectors), gathered until CreateAutoLinkedModulesArray.</summary>
        private readonly List<InstalledModule> autoLinks = new List<InstalledModule>();

        /// <summary>The modules linked to this one by the user, by link slot; null when none.</summary>
        public InstalledModule[] LinkedModules;

        /// <summary>The modules the shell added for this one (selectors on its panels), by link slot; null when none.</summary>
        public InstalledModule[] AutoLinkedModules;

        /// <summary>True when the module can be linked to a module of the given interface: it names a class for it.</summary>
        public bool CanLinkTo(Type linkType)
        {
            return Module.RecommendedClassName(linkType) != null;
        }

        public void AddAutoLink(InstalledModule module)
        {
            autoLinks.Add(module);
        }

        /// <summary>Makes AutoLinkedModules of the modules added by AddAutoLink since the last call.</summary>
        public void CreateAutoLinkedModulesArray()
        {
            AutoLinkedModules = autoLinks.Count == 0 ? null : autoLinks.ToArray();
            autoLinks.Clear();
        }

        /// <summary>The first linked (or else auto-linked) module that is of the given interface, or null.</summary>
        public InstalledModule GetModuleWhichLinkTo(Type linkType)
        {
            return (LinkedModules ?? new InstalledModule[0]).Concat(AutoLinkedModules ?? new InstalledModule[0])
                .FirstOrDefault(m => m != null && linkType.IsInstanceOfType(m.Module));
        }

        /// <summary>
        /// The modules of the scheme that link to this one through the given interface (those whose
        /// GetModuleWhichLinkTo(linkType) is this module), in the scheme's order.
        /// </summary>
        public IEnumerable<InstalledModule> GetLinkedModules(Type linkType)
        {
            if (Settings == null)
                return new InstalledModule[0];
            return Settings.installedModules.Where(m => m != this && m.GetModuleWhichLinkTo(linkType) == this).ToArray();
        }
    }
}
