using System;

namespace AGInterfaces
{
    /// <summary>Period an implement was attached, as the trips splitters share them out.</summary>
    public class ImplementTimeSpan
    {
    }
}
