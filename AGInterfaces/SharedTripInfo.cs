using System.Collections.Generic;

namespace AGInterfaces
{
    /// <summary>A trip as the calculation hands it on: the files the map and the image of its processed area were saved to.</summary>
    public class SharedTripInfo
    {
        public string areaMapFileName;

        public string areaImgFileName;

        /// <summary>The trip's own range: its track and what was computed over it.</summary>
        public TripInfo rangeInfo;

        /// <summary>The trip as each device of a group drew it, by the device's guid.</summary>
        public Dictionary<System.Guid, TripInfo> multiTripInfo;

        /// <summary>Stages of the trip by parameter name.</summary>
        public Dictionary<string, StageArrays> rangeStages = new Dictionary<string, StageArrays>();
    }
}
