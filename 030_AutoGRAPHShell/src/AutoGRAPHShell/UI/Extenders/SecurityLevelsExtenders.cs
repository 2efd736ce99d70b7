/*
 * Extension methods on a map from settings-sheet descriptors to security levels answer access
 * questions for a set of user roles. Each entry point first keeps only pairs whose key role
 * matches one of the given roles, ignoring case through IsEqual, then narrows further by element
 * type and settings type. The single-role and single-settings-type overloads wrap their argument
 * in a one-element array and forward, so the real logic lives in the collection forms and
 * GetMinimumSecurityLevel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AGInterfaces.Classes;

namespace AutoGRAPHShell.UI.Extenders
{
    public static partial class SecurityLevelsExtenders
    {
        public static IEnumerable<KeyValuePair<SettingsSheetInfo, SecurityLevel>> Where(this IDictionary<SettingsSheetInfo, SecurityLevel> securityLevels, string role, SecurityLevel minimumSecurityLevel, ElementType elementType, SettingsType settingsType)
        {
            return securityLevels.Where(new[] { role }, minimumSecurityLevel, elementType, settingsType);
        }

        public static IEnumerable<KeyValuePair<SettingsSheetInfo, SecurityLevel>> Where(this IDictionary<SettingsSheetInfo, SecurityLevel> securityLevels, ICollection<string> roles, SecurityLevel minimumSecurityLevel, ElementType elementType, SettingsType settingsType)
        {
            return securityLevels.Where(roles, minimumSecurityLevel, elementType, new[] { settingsType });
        }

        public static IEnumerable<KeyValuePair<SettingsSheetInfo, SecurityLevel>> Where(this IDictionary<SettingsSheetInfo, SecurityLevel> securityLevels, ICollection<string> roles, SecurityLevel minimumSecurityLevel, ElementType elementType, params SettingsType[] settingsTypes)
        {
            // Role matching happens here; the matching pairs, still lazily evaluated, go on to the
            // Where overload that takes the minimum level, element type and settings types.
            return Where(securityLevels.Where(x => roles.Any(role => SecurityLevelsExtenders.IsEqual(role, x.Key.role))), minimumSecurityLevel, elementType, settingsTypes);
        }

        public static bool CheckVisibility(this IDictionary<SettingsSheetInfo, SecurityLevel> securityLevels, string role, ElementType elementType, SettingsType settingsType)
        {
            return securityLevels.CheckVisibility(new[] { role }, elementType, new[] { settingsType });
        }

        public static bool CheckVisibility(this IDictionary<SettingsSheetInfo, SecurityLevel> securityLevels, ICollection<string> roles, ElementType elementType, SettingsType settingsType)
        {
            return securityLevels.CheckVisibility(roles, elementType, new[] { settingsType });
        }

        public static bool CheckVisibility(this IDictionary<SettingsSheetInfo, SecurityLevel> securityLevels, ICollection<string> roles, ElementType elementType, params SettingsType[] settingsTypes)
        {
            // A missing map means no restrictions are configured, so everything counts as visible.
            if (securityLevels == null)
                return true;

            // An empty role set sees nothing.
            if (roles.Any() == false)
                return false;

            var userLevels = securityLevels.Where(x => roles.Any(role => SecurityLevelsExtenders.IsEqual(role, x.Key.role))).ToList();

            if (userLevels.Any() == false)
                return false;

            var visibilities = Where(userLevels, SecurityLevel.Visible, elementType, settingsTypes);

            // Grouping by sheet name counts how many visible entries each sheet has across the
            // roles.
            var shit = visibilities.Select(x => x.Key.sheetName).GroupBy(x => x);

            // A sheet passes only with at least one entry per requested role. With roles A and B,
            // a sheet visible to both forms a group of 2 and passes; a sheet visible to A alone
            // forms a group of 1 and fails.
            return shit.Any(e => e.Count() >= roles.Count);
        }

        public static SecurityLevel GetMinimumSecurityLevel(this IDictionary<SettingsSheetInfo, SecurityLevel> securityLevels, ICollection<string> roles, ElementType elementType, SettingsType settingsTypes, string sheetName)
        {
            // Without a map, Sa is returned, the counterpart of CheckVisibility returning true.
            if (securityLevels == null)
                return SecurityLevel.Sa;

            if (roles.Any() == false)
                return SecurityLevel.Default;

            var userLevels = securityLevels.Where(x => roles.Any(role => SecurityLevelsExtenders.IsEqual(role, x.Key.role))).ToList();

            if (userLevels.Any() == false)
                return SecurityLevel.Default;

            // The sheet name is compared case-sensitively, unlike roles.
            var visibilities = userLevels.Where(x => x.Key.elementType == elementType && x.Key.settingsType == settingsTypes && x.Key.sheetName == sheetName).ToList();

            if (visibilities.Any())
            {
                // Each role needs its own entry for the sheet, and then the smallest level by enum
                // order wins. If any role lacks an entry, the result is Default.
                if (visibilities.Count >= roles.Count)
                {
                    return visibilities.Select(x => x.Value).Min();
                }
                else
                {
                    return SecurityLevel.Default;
                }
            }
            // A sheet with no matching entry for any role falls back to Visible.
            return SecurityLevel.Visible;
        }

        private static bool IsEqual(string str1, string str2)
        {
            // Ordinal, case-insensitive comparison, so "Admin" matches "ADMIN", and null equals
            // only null.
            return string.Equals(str1, str2, StringComparison.OrdinalIgnoreCase);
        }
    }
}
