using System.Collections.Generic;
using System.Linq;
using AGInterfaces.Classes;

namespace AutoGRAPHShell.UI.Extenders
{
    public static partial class SecurityLevelsExtenders
    {
        /// <summary>
        /// The entries of a security table (already narrowed to roles) that grant at least the level given, for
        /// the element kind given and one of the settings kinds given.
        /// </summary>
        public static IEnumerable<KeyValuePair<SettingsSheetInfo, SecurityLevel>> Where(
            this IEnumerable<KeyValuePair<SettingsSheetInfo, SecurityLevel>> securityLevels,
            SecurityLevel minimumSecurityLevel,
            AGInterfaces.ElementType elementType, params AGInterfaces.SettingsType[] settingsTypes)
        {
            return securityLevels.Where(security =>
                security.Value >= minimumSecurityLevel &&
                security.Key.elementType == elementType &&
                settingsTypes.Contains(security.Key.settingsType));
        }
    }
}
