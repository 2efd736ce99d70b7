using System.Net;
using Socks;

namespace AGInterfaces
{
    /// <summary>The user's proxy credentials in the forms the proxy clients and web requests take.</summary>
    public static class NetworkCredentialExtenders
    {
        /// <summary>The credentials for a proxy client (Windows sign-in when WinAuth); null stays null.</summary>
        public static ProxyCredential ToProxyCredential(this NetworkLoginPasswordCredential credential)
        {
            return credential == null ? null : new ProxyCredential(credential.WinAuth, credential.Login, credential.Password);
        }

        /// <summary>The credentials for a web proxy: the Windows sign-in's when WinAuth, else the login and password.</summary>
        public static NetworkCredential ToNetworkCredential(this NetworkLoginPasswordCredential credential)
        {
            return credential.ToProxyCredential()?.ToNetworkCredential();
        }
    }
}
