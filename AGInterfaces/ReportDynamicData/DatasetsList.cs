using System.Collections.Generic;

namespace AGInterfaces.ReportDynamicData
{
    /// <summary>The classic datasets a report template may bind to, by name (rows of AGListFields).</summary>
    public static class DatasetsList
    {
        public class DatasetInfo
        {
            public string Name { get; }

            public DatasetInfo(string name)
            {
                Name = name;
            }
        }

        public static readonly List<DatasetInfo> DSlist = new List<DatasetInfo> { new DatasetInfo("DS_trip") };
    }
}
