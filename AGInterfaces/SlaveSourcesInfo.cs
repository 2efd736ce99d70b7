using System;

namespace AGInterfaces
{
    /// <summary>
    /// The sources of the devices that work as slaves of a master device (a mobile checkpoint), by which the
    /// master's data arrays were computed.
    /// </summary>
    [Serializable]
    public class SlaveSourcesInfo
    {
        public Guid masterGuid;
        public SourceInfo[] sourceInfoArray;
    }
}
