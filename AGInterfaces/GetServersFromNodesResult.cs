using System.Collections.Generic;

namespace AGInterfaces
{
    /// <summary>
    /// Device nodes sorted by where their data come from: a server, or a data folder.
    /// </summary>
    public class GetServersFromNodesResult
    {
        public Dictionary<HostSetting, List<GroupOrElementInfo>> ServerItems { get; } = new Dictionary<HostSetting, List<GroupOrElementInfo>>();
        public Dictionary<string, List<GroupOrElementInfo>> DataFolderItems { get; } = new Dictionary<string, List<GroupOrElementInfo>>();
    }
}
