using System.Linq;

namespace RennoNo.UI.Module.Form
{
    public partial class OnlineDeviceProviderPanel
    {
        /// <summary>The panel of the server at the host; null when there is none.</summary>
        private OnlineDeviceProviderServer FindServer(string host)
        {
            return CurrentServers.FirstOrDefault(server => server.Host == host);
        }
    }
}
