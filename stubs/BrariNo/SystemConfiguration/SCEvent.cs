// Stand-in for the maker's BrariNo system-configuration service: the base of what is posted to it.
using System;

namespace BrariNo.SystemConfiguration
{
    public abstract class SCEvent
    {
        protected SCEvent()
        {
            Time = DateTime.Now;
        }

        public DateTime Time { get; }
    }
}
