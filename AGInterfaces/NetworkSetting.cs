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

        public override string ToString()
        {
            return ProxyHost + ":" + ProxyPort;
        }
    }
}
