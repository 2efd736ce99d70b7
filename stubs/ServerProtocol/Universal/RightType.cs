// Plain stand-in for the maker's ServerProtocol: the rights a user holds on a scheme kept on the
// program's server (flags, tested with &).
using System;

namespace ServerProtocol.Universal
{
    [Flags]
    public enum RightType : long
    {
        None = 0,
        GetSchemeItem = 1,
        PutSchemeInfo = 2,
        View = 4,
        Edit = 8,
        Delete = 16,
        CalculationItemRead = 32,
        CalculationItemWrite = 64,
        /// <summary>Global rights of a user on the server: manage users and rights, upload schemes, delete schemes.</summary>
        UserManagement = 128,
        /// <summary>The device data loader's name for it (whether the user sees the security tab).</summary>
        ManageSecurity = UserManagement,
        SchemeWriter = 256,
        SchemeAdmin = 512,
        /// <summary>Rights the rights editor sets on users, groups, schemes and their sections.</summary>
        Access = 1L << 10,
        Read = 1L << 11,
        Write = 1L << 12,
        Add = 1L << 13,
        Remove = 1L << 14,
        Manage = 1L << 15,
        AddSchemes = 1L << 16,
        DeleteSchemes = 1L << 17,
        ManageRightsSchemes = 1L << 18,
        SchemeTable = 1L << 19,
        SchemeFile = 1L << 20,
        BrowseSchemes = 1L << 21,
        Execute = 1L << 22,
        ViewOnly = 1L << 23,
        IDFAdministratorAccess = 1L << 24,
        UseScheme = 1L << 25,
        GetSchemePermision = 1L << 26,
        EditScheme = 1L << 27,
        SchemeReading = 1L << 28,
        SchemeWriting = 1L << 29,
        ViewContent = 1L << 30
    }
}
