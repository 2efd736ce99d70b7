using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.TripsSelector
{
    /// <summary>What the trips provider computed for one device: the latest data of its master source.</summary>
    public class MultiTripInfo
    {
        public OnlineInfo masterOnlineInfo;
    }
}
