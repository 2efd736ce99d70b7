using System;
using AGInterfaces;
using AGInterfaces.Extenders;

namespace AutoGRAPHMonitor
{
    /// <summary>
    /// Records of one device to look for switch points in: their times and places, the parameters (flattened out of their
    /// groups) and the value columns by creation index.
    /// </summary>
    public class SwitchInfoParams
    {
        public readonly DateTime[] timestamps;
        public readonly Coordinates[] coordinates;
        public readonly DevPrmInfo[] flatParams;
        public readonly Array[] valueArrays;

        public SwitchInfoParams(DateTime[] timestamps, Coordinates[] coordinates, DevPrmsGroupInfo[] parms, Array[] valueArrays)
        {
            this.timestamps = timestamps ?? new DateTime[0];
            this.coordinates = coordinates ?? new Coordinates[0];
            this.valueArrays = valueArrays;
            flatParams = parms.Flatten();
        }
    }
}
