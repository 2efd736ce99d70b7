using System;

namespace AGInterfaces
{
    /// <summary>
    /// Proxy settings of a kind of connection.
    /// </summary>
    [Serializable]
    public class NetworkSetting
    {
        public bool UseProxy { get; set; }
        public bool UseSystemProxy { get; set; }
        public string ProxyHost { get; set; }
        public int ProxyPort { get; set; }

        /// <summary>Protocol of the proxy server.</summary>
        public ProxyVersion ProxyVersion { get; set; }

        /// <summary>The kinds of connection that go through the proxy.</summary>
        public ProxyTarget UseProxyFor { get; set; }

        /// <summary>The settings before the user gives any: no proxy.</summary>
        public static NetworkSetting GetDefault()
        {
            return new NetworkSetting();
        }

        public override string ToString()
        {
            return ProxyHost + ":" + ProxyPort;
        }
    }
}
