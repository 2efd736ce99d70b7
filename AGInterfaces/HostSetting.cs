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
        /// <summary>The kind of server (the protocol spoken to it).</summary>
        public ServerVersion Version { get; set; }

        /// <summary>Port of the program's data server when no other is set (as the connection forms fall back to).</summary>
        public const int DefaultPort = 2230;

        /// <summary>
        /// The server connection offered when none was saved: the data server on this machine.
        /// </summary>
        public static HostSetting CreateDefault()
        {
            return new HostSetting { Host = "localhost", Port = DefaultPort, Login = string.Empty, Password = string.Empty };
        }

        /// <summary>
        /// host:port.
        /// </summary>
        public override string ToString()
        {
            return Host + ":" + Port;
        }
    }
}
