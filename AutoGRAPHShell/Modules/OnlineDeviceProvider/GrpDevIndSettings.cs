using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// The older single settings object of a device's data source and sorting, kept so that schemes
    /// saved with it load: createNewSettings splits it into the settings used now.
    /// </summary>
    [Serializable]
    public class GrpDevIndSettings : IAutoGRAPHSettings
    {
        public bool sortData;
        public DataSource dataSource;
        public HostEndPoint[] remotePoints;
        public string dataFolder;

        public string[] Descriptions => null;

        public IAutoGRAPHSettings[] createNewSettings()
        {
            return new IAutoGRAPHSettings[]
            {
                new DataSortSettings { sortData = sortData },
                new DataSourceSettings { dataSource = dataSource, remotePoints = remotePoints, dataFolder = dataFolder }
            };
        }
    }
}
