/*
 * Builds a DddLoader from a host setting and a server proxy client, but only for server versions
 * V20 and V30.
 */
using AGInterfaces;
using AGInterfaces.UI;
using DataLoader;

namespace AutoGRAPHTacho.UI
{
    public static class LoaderHelper
    {
        public static IDataLoader CreateDataLoader(this HostSetting hostSetting, IProxyProvider proxyProvider)
        {
            if (hostSetting.Version != AGInterfaces.ServerVersion.V20 && hostSetting.Version != AGInterfaces.ServerVersion.V30)
            {
                // Any other version returns null, so callers must check the result.
                return null;
            }

            // The last argument is true for V20 and false for V30.
            return new DddLoader(proxyProvider.CreateProxyClient(ProxyTarget.Server), hostSetting.Host, hostSetting.Port, hostSetting.Login, hostSetting.Password, hostSetting.Version == AGInterfaces.ServerVersion.V20);
        }
    }
}
