using System;
using AGInterfaces;

namespace AutoGRAPHShell
{
    /// <summary>
    /// What a security level applies to: a user role, the element and settings kind, and the settings sheet.
    /// Tables of security levels are sorted by it.
    /// </summary>
    public class SettingsSheetInfo : IComparable<SettingsSheetInfo>, IComparable
    {
        public SettingsSheetInfo(string role, ElementType elementType, SettingsType settingsType, string sheetName)
        {
            this.role = role;
            this.elementType = elementType;
            this.settingsType = settingsType;
            this.sheetName = sheetName;
        }

        public SettingsSheetInfo(SettingsSheetInfo other)
            : this(other.role, other.elementType, other.settingsType, other.sheetName)
        {
        }

        public string role { get; set; }

        public ElementType elementType { get; set; }

        public SettingsType settingsType { get; set; }

        public string sheetName { get; set; }

        /// <summary>The role the level is set for.</summary>
        public string name => role;

        public int CompareTo(SettingsSheetInfo other)
        {
            if (other == null)
                return 1;
            int result = string.CompareOrdinal(role, other.role);
            if (result == 0)
                result = elementType.CompareTo(other.elementType);
            if (result == 0)
                result = settingsType.CompareTo(other.settingsType);
            if (result == 0)
                result = string.CompareOrdinal(sheetName, other.sheetName);
            return result;
        }

        int IComparable.CompareTo(object obj) => CompareTo(obj as SettingsSheetInfo);

        public override bool Equals(object obj) => obj is SettingsSheetInfo other && CompareTo(other) == 0;

        public override int GetHashCode() => (role ?? string.Empty).GetHashCode() ^ (int)elementType ^ ((int)settingsType << 8) ^ (sheetName ?? string.Empty).GetHashCode();
    }
}
