using System;

namespace AutoGRAPHShell.SchemeStorage.ServerInfoProvider
{
    /// <summary>The server a stored scheme was taken from (kept beside the scheme).</summary>
    public interface IServerInfoProvider
    {
        DataLoader.ServerInfo GetServerInfo(Guid schemeId);

        void SetServerInfo(Guid schemeId, DataLoader.ServerInfo serverInfo);
    }
}
