// Stand-in for the maker's BrariNo system-configuration service: "a scheme was loaded" with its size and load time.
using System;

namespace BrariNo.SystemConfiguration
{
    public class SCEventSchemaLoad : SCEvent
    {
        public SCEventSchemaLoad(string schemeName, int devicesCount, int geoFencesCount, TimeSpan loadDuration, SCModuleInfo[] modules)
        {
            SchemeName = schemeName;
            DevicesCount = devicesCount;
            GeoFencesCount = geoFencesCount;
            LoadDuration = loadDuration;
            Modules = modules ?? new SCModuleInfo[0];
        }

        public string SchemeName { get; }

        public int DevicesCount { get; }

        public int GeoFencesCount { get; }

        public TimeSpan LoadDuration { get; }

        public SCModuleInfo[] Modules { get; }
    }
}
