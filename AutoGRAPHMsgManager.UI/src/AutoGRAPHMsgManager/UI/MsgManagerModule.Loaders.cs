using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AGInterfaces.UI;

namespace AutoGRAPHMsgManager.UI
{
    public partial class MsgManagerModule
    {
        /// <summary>
        /// Gives the panel a loader for each server the server-information modules (by guid) name, unless it has one for that
        /// host already.
        /// </summary>
        private void AddLoaders(AGInterfaces.IAutoGRAPHShell shellProvider, IEnumerable<Guid> modules)
        {
            foreach (Guid moduleGuid in modules)
            {
                var servers = shellProvider.ExecuteByAnotherProvider(provider => ((IServerInfo)provider.module).GetServers()?.ToArray(), moduleGuid) as HostSetting[];
                foreach (HostSetting host in servers ?? new HostSetting[0])
                {
                    if (panel.GetLoader(host.Host) != null)
                        continue;
                    var loader = CreateLoader(shellProvider, host);
                    if (loader != null)
                        panel.AddLoader(loader);
                }
            }
        }
    }
}
