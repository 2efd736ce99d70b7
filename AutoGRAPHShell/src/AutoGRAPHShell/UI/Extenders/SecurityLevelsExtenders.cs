/*
 * Extension methods that filter a map of settings-sheet descriptors to security levels by role,
 * and derive from it whether something is visible and which level applies. Roles are matched to
 * each key's role case-insensitively through SecurityLevelIs. The single-value overloads wrap
 * their argument in an array and forward to the collection forms. A null map means full access:
 * visible, or Admin.
 */
using AGInterfaces;
using AGInterfaces.Classes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell.UI.Extenders
{
    public static partial class SecurityLevelsExtenders
    {
        public static IEnumerable<KeyValuePair<SettingsSheetInfo, SecurityLevel>> Where(
            this IDictionary<SettingsSheetInfo, SecurityLevel> securityLevels, string role,
            SecurityLevel minimumSecurityLevel,
            AGInterfaces.ElementType elementType, AGInterfaces.SettingsType settingsType)
        {
            return securityLevels.Where(new[] { role }, minimumSecurityLevel, elementType, settingsType);
        }

        public static IEnumerable<KeyValuePair<SettingsSheetInfo, SecurityLevel>> Where(
            this IDictionary<SettingsSheetInfo, SecurityLevel> securityLevels, ICollection<string> roles,
            SecurityLevel minimumSecurityLevel,
            AGInterfaces.ElementType elementType, AGInterfaces.SettingsType settingsType)
        {
            return securityLevels.Where(roles, minimumSecurityLevel, elementType, new[] { settingsType });
        }

        /// <summary>
        /// Keeps entries whose key role matches any of the given roles, then passes them on to a
        /// Where overload taking the level, element type and settings types.
        /// </summary>
        public static IEnumerable<KeyValuePair<SettingsSheetInfo, SecurityLevel>> Where(
            this IDictionary<SettingsSheetInfo, SecurityLevel> securityLevels, ICollection<string> roles,
            SecurityLevel minimumSecurityLevel,
            AGInterfaces.ElementType elementType, params AGInterfaces.SettingsType[] settingsTypes)
        {
            return securityLevels
                .Where(security => roles.Any(r => SecurityLevelIs(r, security.Key.role)))
                .Where(minimumSecurityLevel, elementType, settingsTypes);
        }

        public static bool CheckVisibility(this IDictionary<SettingsSheetInfo, SecurityLevel> securityLevels,
            string role, AGInterfaces.ElementType elementType, AGInterfaces.SettingsType settingsType)
        {
            return securityLevels.CheckVisibility(new[] { role }, elementType, new[] { settingsType });
        }

        public static bool CheckVisibility(this IDictionary<SettingsSheetInfo, SecurityLevel> securityLevels,
            ICollection<string> roles, AGInterfaces.ElementType elementType, AGInterfaces.SettingsType settingsType)
        {
            return securityLevels.CheckVisibility(roles, elementType, new[] { settingsType });
        }

        /// <summary>
        /// Returns true when a null map is given, and false for empty roles or when no entry
        /// matches a role.
        /// </summary>
        public static bool CheckVisibility(this IDictionary<SettingsSheetInfo, SecurityLevel> securityLevels,
            ICollection<string> roles, AGInterfaces.ElementType elementType, params AGInterfaces.SettingsType[] settingsTypes)
        {
            if (securityLevels == null) return true;
            if (!roles.Any()) return false;

            var sublist = securityLevels
                .Where(security => roles.Any(r => SecurityLevelIs(r, security.Key.role)))
                .ToList();

            if (!sublist.Any()) return false;

            // The remaining entries are filtered at Preview and reduced to sheet names. A sheet
            // counts as visible when its name occurs at least as many times as there are roles.
            // For example, with roles A and B, entries (A, s1) and (B, s1) give s1 a count of 2,
            // so the result is true.
            var filteredCollection = sublist.Where(SecurityLevel.Preview, elementType, settingsTypes)
                .Select(s => s.Key.sheetName);

            // The count is taken over entries, not over distinct roles.
            return filteredCollection.GroupBy(s => s).Any(e => e.Count() >= roles.Count);
        }

        public static SecurityLevel GetMinimumSecurityLevel(this IDictionary<SettingsSheetInfo, SecurityLevel> securityLevels,
            ICollection<string> roles, AGInterfaces.ElementType elementType, AGInterfaces.SettingsType settingsTypes, string sheetName)
        {
            if (securityLevels == null) return SecurityLevel.Admin;
            if (!roles.Any()) return SecurityLevel.Hidden;

            var rolesInLevels = securityLevels
                .Where(security => roles.Any(r => SecurityLevelIs(r, security.Key.role)))
                .ToList();

            if (!rolesInLevels.Any()) return SecurityLevel.Hidden;

            // Keys must match the element type, settings type and sheet name exactly.
            var filteredCollection =
                rolesInLevels
                    .Where(security =>
                        security.Key.elementType == elementType &&
                        security.Key.settingsType == settingsTypes &&
                        security.Key.sheetName == sheetName)
                    .ToList();

            // When no role has an exact entry, the result falls back to Preview.
            if (!filteredCollection.Any())
                return SecurityLevel.Preview;
            // Fewer exact entries than roles means at least one role lacks an entry, so the result
            // is Hidden. For example, two roles with one entry give Hidden.
            if (filteredCollection.Count < roles.Count)
                return SecurityLevel.Hidden;

            // Otherwise the lowest level held across the matching entries applies.
            return filteredCollection.Min(security => security.Value);
        }

        private static bool SecurityLevelIs(string role1, string role2)
        {
            // The comparison is ordinal and ignores case, so "Admin" matches "admin".
            return string.Equals(role1, role2, StringComparison.OrdinalIgnoreCase);
        }
    }
}
