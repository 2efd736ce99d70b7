using System;

namespace AutoGRAPHShell.Classes
{
    /// <summary>A server connection the user made, remembered for the next time: when, where and as whom.</summary>
    public class RecentConnectionInfo
    {
        public RecentConnectionInfo()
        {
        }

        /// <summary>A copy of another record (kept apart, e.g. to store it without the password).</summary>
        public RecentConnectionInfo(RecentConnectionInfo other)
        {
            Created = other.Created;
            Host = other.Host;
            Port = other.Port;
            IsWeb = other.IsWeb;
            Login = other.Login;
            Password = other.Password;
            WinAuth = other.WinAuth;
        }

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

        /// <summary>Two records are the same connection when they go to the same server as the same user.</summary>
        public override bool Equals(object obj)
        {
            var other = obj as RecentConnectionInfo;
            return other != null && string.Equals(Host, other.Host, StringComparison.OrdinalIgnoreCase) && Port == other.Port
                && IsWeb == other.IsWeb && Login == other.Login;
        }

        public override int GetHashCode()
        {
            return (Host ?? "").ToLowerInvariant().GetHashCode() ^ Port ^ (Login ?? "").GetHashCode();
        }
    }
}
