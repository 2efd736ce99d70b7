using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.StagesViewer
{
    /// <summary>What a stages grid of a device group starts with.</summary>
    public static class GrpDevComSettings
    {
        /// <summary>
        /// The bands a stage tab starts with when neither the device nor its groups keep any (for any kind of device: none, so
        /// the grid shows the stage columns alone until bands are chosen in the columns editor).
        /// </summary>
        public static List<AGFixedBandInfo> defFixedColumns(string deviceType)
        {
            return new List<AGFixedBandInfo>();
        }
    }
}
