using System;

namespace AutoGRAPHShell.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// A server the device provider connects to: host, port and connection mode. Two endpoints
    /// are equal when all three match (host names ignoring case).
    /// </summary>
    [Serializable]
    public class HostEndPoint
    {
        public string hostName;
        public int port;
        public readonly int mode;
        /// <summary>The kind of server (AGInterfaces.ServerVersion as a number).</summary>
        public int version;
        /// <summary>Further end points the same devices are read from, after this one.</summary>
        [NonSerialized]
        public HostEndPoint[] Secondary = new HostEndPoint[0];

        public HostEndPoint(string hostName, int port, int mode)
        {
            this.hostName = hostName;
            this.port = port;
            this.mode = mode;
        }

        public override bool Equals(object obj)
        {
            return obj is HostEndPoint other
                && string.Equals(hostName, other.hostName, StringComparison.OrdinalIgnoreCase)
                && port == other.port
                && mode == other.mode;
        }

        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(hostName ?? string.Empty) ^ (port * 397) ^ mode;
        }

        /// <summary>
        /// host:port, or the host alone when no port is set.
        /// </summary>
        public override string ToString()
        {
            return port == 0 ? hostName : hostName + ":" + port;
        }
    }
}
