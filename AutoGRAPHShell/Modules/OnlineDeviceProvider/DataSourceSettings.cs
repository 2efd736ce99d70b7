using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// Where a group's devices are loaded from: the kind of source, the servers (remote points) and
    /// the data folder (kept relative to the user's data folder).
    /// </summary>
    [Serializable]
    public class DataSourceSettings : IAutoGRAPHSettings
    {
        public DataSource dataSource;
        public HostEndPoint[] remotePoints;
        public string dataFolder;

        public string[] Descriptions => null;
    }
}
