using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace AutoGRAPHShell.UI.Classes
{
    /// <summary>What the constructor window asks the scheme about its modules.</summary>
    public partial class GlobalSettings
    {
        /// <summary>Letters (Latin, Cyrillic), digits, '.' and ' ', and not only spaces.</summary>
        private static readonly Regex ModuleNamePattern = new Regex("^[A-Za-zА-Яа-яЁё0-9. ]+$");

        /// <summary>True when the name may be a module's name: letters, digits, '.' and ' ' only, not blank.</summary>
        internal bool IsModuleNameCorrect(string name)
        {
            return !string.IsNullOrWhiteSpace(name) && ModuleNamePattern.IsMatch(name);
        }

        /// <summary>True when no module of the scheme but the given one has the name (case ignored).</summary>
        internal bool IsModuleNameUnique(string name, AutoGRAPHShell.InstalledModule module)
        {
            return !GetModulesIncludesAutoAdded().Any(m => m != module && string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The group or geofence the geofences' window (defaultOptions) opens at: the one the scheme's geofence selector
        /// shows, as for the main window's item; Guid.Empty when the scheme has no selector.
        /// </summary>
        internal Guid GetDefaultSelectionGuid()
        {
            return GetSelectedGeoFenceOrGroup();
        }

        /// <summary>The modules of the scheme that another module can be linked to by the interface.</summary>
        internal InstalledModule[] getUsedModules(Type linkType)
        {
            return installedModules.OfType<InstalledModule>().Where(m => linkType.IsInstanceOfType(m.Module)).ToArray();
        }
    }
}
