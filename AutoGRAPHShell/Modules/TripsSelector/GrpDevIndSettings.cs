using System;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.TripsSelector
{
    /// <summary>A device group's settings of the trips selector: its splitter sets (edited by the group sheet).</summary>
    [Serializable]
    public class GrpDevIndSettings : IAutoGRAPHSettings
    {
        public TripSplitters[] splittersArray { get; set; } = new TripSplitters[0];

        /// <summary>The sharers of the first set (the one the trips are split by when no set is chosen).</summary>
        public TripSharer[] sharers => splittersArray != null && splittersArray.Length > 0 ? splittersArray[0].Splitters.ToArray() : null;

        public string[] Descriptions => null;
    }
}
