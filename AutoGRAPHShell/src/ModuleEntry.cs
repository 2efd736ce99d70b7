/*
 * ModuleEntry pairs a module control with a per-sheet security level map; its name fields are left
 * for callers to set. RoleEntry holds a role name and a modified flag, and it orders entries by
 * role name through both comparison interfaces.
 */
using System;
using System.Collections.Generic;
using AutoGRAPHShell;

sealed class ModuleEntry
{
    public SortedDictionary<SettingsSheetInfo, AGInterfaces.Classes.SecurityLevel> SheetSecurityLevels;
    public AGInterfaces.UI.ModuleControl Module;
    public string ModuleName;
    public string ModuleTypeName;

    public ModuleEntry(SortedDictionary<SettingsSheetInfo, AGInterfaces.Classes.SecurityLevel> sheetSecurityLevels, AGInterfaces.UI.ModuleControl module)
    {
        this.SheetSecurityLevels = sheetSecurityLevels;
        this.Module = module;
    }
}

sealed class RoleEntry : IComparer<RoleEntry>, IComparable<RoleEntry>
{
    public string Role;

    /// <summary>
    /// A modified "Admin" entry shows as "Admin*", while Role itself stays unchanged.
    /// </summary>
    public string Caption { get { return IsModified ? Role + "*" : Role; } }

    public bool IsModified;

    public RoleEntry(string roleName)
    {
        this.Role = roleName;
    }

    public int Compare(RoleEntry x, RoleEntry y)
    {
        return x.CompareTo(y);
    }

    public int CompareTo(RoleEntry other)
    {
        // Culture-sensitive string comparison, which Compare above reuses by delegating to x.
        return Role.CompareTo(other.Role);
    }
}
