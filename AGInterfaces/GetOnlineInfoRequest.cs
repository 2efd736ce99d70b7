using System;
using System.Collections.Generic;

namespace AGInterfaces
{
    /// <summary>
    /// One device whose online info the device data handler's provider is asked to work out: the device, the
    /// address base object of the thread that asks, the online info it had before, and the data arrays of the
    /// mobile checkpoints (and their slave sources) the online info is checked against.
    /// </summary>
    public class GetOnlineInfoRequest
    {
        public Guid Guid;
        public IDisposable Aga2Obj;
        public OnlineInfo[] PreviousOnlineInfo;
        public Dictionary<Guid, DataArrays> CheckpointDataArrays;
        public Dictionary<Guid, SlaveSourcesInfo> SlaveSources;

        public GetOnlineInfoRequest(Guid guid, IDisposable aga2Obj, OnlineInfo[] previousOnlineInfo, Dictionary<Guid, DataArrays> checkpointDataArrays, Dictionary<Guid, SlaveSourcesInfo> slaveSources)
        {
            Guid = guid;
            Aga2Obj = aga2Obj;
            PreviousOnlineInfo = previousOnlineInfo;
            CheckpointDataArrays = checkpointDataArrays;
            SlaveSources = slaveSources;
        }
    }
}
