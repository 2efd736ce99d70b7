using System.Collections.Generic;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;

namespace AGInterfaces
{
    /// <summary>
    /// Device nodes sorted by where their data come from: a server end point, or a data folder.
    /// </summary>
    public class GetServersFromNodesResult
    {
        public Dictionary<HostEndPoint, ServerDeviceItem[]> ServerItems { get; }
        public Dictionary<string, ServerDeviceItem[]> DataFolderItems { get; }

        public GetServersFromNodesResult()
            : this(new Dictionary<HostEndPoint, ServerDeviceItem[]>(), new Dictionary<string, ServerDeviceItem[]>())
        {
        }

        public GetServersFromNodesResult(Dictionary<HostEndPoint, ServerDeviceItem[]> serverItems, Dictionary<string, ServerDeviceItem[]> dataFolderItems)
        {
            ServerItems = serverItems ?? new Dictionary<HostEndPoint, ServerDeviceItem[]>();
            DataFolderItems = dataFolderItems ?? new Dictionary<string, ServerDeviceItem[]>();
        }
    }
}
