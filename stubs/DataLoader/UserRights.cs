// Plain stand-in for the maker's DataLoader: what the signed-in user may do on the program's server
// (flags, tested with HasFlag).
using System;

namespace DataLoader
{
    [Flags]
    public enum UserRights
    {
        None = 0,
        Admin = 1,
        CreateUser = 2,
        EditUser = 4,
        CreatePkg = 8,
        SecuritySettings = 16,
        XXTDevices = 32,
        ShowAllSchemes = 64,
        UseAccountingMods = 128
    }
}
