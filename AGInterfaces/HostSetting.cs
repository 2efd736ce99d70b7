using System;

namespace AGInterfaces
{
    /// <summary>
    /// Address of a server and the login to it.
    /// </summary>
    [Serializable]
    public class HostSetting
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// host:port.
        /// </summary>
        public override string ToString()
        {
            return Host + ":" + Port;
        }
    }
}
