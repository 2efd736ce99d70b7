using System;
using AutoGRAPHShell.SchemeStorage.ServerInfoProvider;
using DataLoader;

namespace AutoGRAPHShell.UI.SchemeStorage
{
    /// <summary>
    /// 030's copy of the class holds Load, Remove and GetServerInfo, 031's holds SetServerInfo; 030's is built and
    /// takes 031's member here.
    /// </summary>
    public partial class CombinedSchemeStorage
    {
        /// <see cref="IServerInfoProvider.SetServerInfo"/>
        public void SetServerInfo(Guid schemeId, ServerInfo serverInfo)
        {
            foreach (var schemeStorage in _schemeStorages)
                if (schemeStorage.Exists(schemeId))
                {
                    ((IServerInfoProvider)schemeStorage).SetServerInfo(schemeId, serverInfo);
                    return;
                }
        }
    }
}
