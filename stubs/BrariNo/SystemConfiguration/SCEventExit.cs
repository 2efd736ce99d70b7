// Stand-in for the maker's BrariNo system-configuration service: "the shell has exited" with the time it ran.
using System;

namespace BrariNo.SystemConfiguration
{
    public class SCEventExit : SCEvent
    {
        public SCEventExit(TimeSpan workDuration)
        {
            WorkDuration = workDuration;
        }

        public TimeSpan WorkDuration { get; }
    }
}
