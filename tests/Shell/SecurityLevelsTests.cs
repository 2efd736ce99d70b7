using System.Collections.Generic;
using AGInterfaces;
using AGInterfaces.Classes;
using AutoGRAPHShell;
using AutoGRAPHShell.UI.Extenders;
using Xunit;

namespace Tests.Shell
{
    /// <summary>The shell's rules for which settings sheets a user's roles may see (security level tables).</summary>
    public class SecurityLevelsTests
    {
        private static Dictionary<SettingsSheetInfo, SecurityLevel> Table(params (string role, string sheet, SecurityLevel level)[] rows)
        {
            var table = new Dictionary<SettingsSheetInfo, SecurityLevel>();
            foreach (var row in rows)
                table[new SettingsSheetInfo(row.role, ElementType.Device, SettingsType.Individual, row.sheet)] = row.level;
            return table;
        }

        [Fact]
        public void SheetIsVisibleOnlyWhenEveryRoleMayPreviewIt()
        {
            var table = Table(("Admin", "Main", SecurityLevel.Admin), ("user", "Main", SecurityLevel.Preview),
                ("Admin", "Secret", SecurityLevel.Admin), ("user", "Secret", SecurityLevel.Hidden));
            var roles = new[] { "admin", "USER" };

            Assert.True(table.CheckVisibility(roles, ElementType.Device, SettingsType.Individual));
            Assert.True(table.CheckVisibility("user", ElementType.Device, SettingsType.Individual));
            Assert.False(table.CheckVisibility(roles, ElementType.Device, SettingsType.Common));
            Assert.False(table.CheckVisibility(new string[0], ElementType.Device, SettingsType.Individual));
            Assert.True(((Dictionary<SettingsSheetInfo, SecurityLevel>)null).CheckVisibility(roles, ElementType.Device, SettingsType.Individual));

            Assert.Equal(SecurityLevel.Preview, table.GetMinimumSecurityLevel(roles, ElementType.Device, SettingsType.Individual, "Main"));
            Assert.Equal(SecurityLevel.Hidden, table.GetMinimumSecurityLevel(roles, ElementType.Device, SettingsType.Individual, "Secret"));
            Assert.Equal(SecurityLevel.Preview, table.GetMinimumSecurityLevel(roles, ElementType.Device, SettingsType.Individual, "Unknown"));
        }
    }
}
