using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// The protocol the data loader speaks to a kind of server (HostSetting.Version / HostEndPoint.version).
    /// </summary>
    internal static class ProtocolResolver
    {
        public static DataLoader.ServerVersion ToLoaderVersion(ServerVersion version)
        {
            switch (version)
            {
            case ServerVersion.Local:
                return DataLoader.ServerVersion.Local;
            case ServerVersion.Big1:
            case ServerVersion.Big1Raz:
                return DataLoader.ServerVersion.Version1;
            case ServerVersion.Big2:
            case ServerVersion.Big2Raz:
                return DataLoader.ServerVersion.Version3;
            case ServerVersion.Big3:
                return DataLoader.ServerVersion.Version30;
            case ServerVersion.BigP:
                return DataLoader.ServerVersion.BigP;
            case ServerVersion.V17:
                return DataLoader.ServerVersion.V17;
            default:
                return DataLoader.ServerVersion.Current;
            }
        }
    }
}
