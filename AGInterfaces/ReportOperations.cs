using System;

namespace AGInterfaces
{
    /// <summary>The parts of a data load that are done: the online data, then the report data.</summary>
    [Flags]
    public enum ReportOperations
    {
        Empty = 0,
        Online = 1,
        Report = 2
    }
}
