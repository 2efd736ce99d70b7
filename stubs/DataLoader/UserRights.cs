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
        UseAccountingMods = 128,
        Partner = 256,
        CreateDevice = 512,
        ReviewManager = 1024,
        GlobalViewer = 2048,
        RapidFileTransfer = 4096,
        WifiHotspot = 8192,
        Administrator = 16384,
        UnitControl = 32768,
        SensorRead = 65536,
        ConfigurationWrite = 131072,
        AssistanceAccess = 262144,
        UnitExcludeFromList = 524288,
        RestrictDevice = 1048576,
        CompressionSupport = 2097152,
        SupportsProperties = 4194304,
        SupportsKeepAlive = 8388608
    }
}
