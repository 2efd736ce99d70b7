using System;

namespace AGInterfaces
{
    /// <summary>
    /// The statuses of one parameter along a track: how the statuses are defined, their caption,
    /// the statuses themselves and the first and last status index they cover.
    /// </summary>
    [Serializable]
    public class TrackStatusesInfo
    {
        public StatusesDefinedType statusListType;
        public string description;
        public TrackStatuses[] trackStatuses;
        public int firstStatusIndex;
        public int lastStatusIndex;
        public string name;
    }
}
