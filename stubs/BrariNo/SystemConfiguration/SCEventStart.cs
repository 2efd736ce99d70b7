// Stand-in for the maker's BrariNo system-configuration service: "the shell has started" with the start-up time.
using System;

namespace BrariNo.SystemConfiguration
{
    public class SCEventStart : SCEvent
    {
        public SCEventStart(TimeSpan startDuration)
        {
            StartDuration = startDuration;
        }

        public TimeSpan StartDuration { get; }
    }
}
