using System;

namespace AutoGRAPHShell
{
    /// <summary>A server connection the user made, remembered for the next time: when, where and as whom.</summary>
    public class RecentConnectionInfo
    {
        public DateTime Created { get; set; }

        public string Host { get; set; }

        /// <summary>The same host (the name the sync window reads it under).</summary>
        public string host => Host;

        public int Port { get; set; }

        /// <summary>The server is reached over the web protocol.</summary>
        public bool IsWeb { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        /// <summary>Windows authentication is used instead of the login and password.</summary>
        public bool WinAuth { get; set; }
    }
}
