// Stand-in for the maker's DataLoader library: the server a scheme was taken from, as the shell keeps it
// beside the stored scheme (written and read with XmlSerializer).
using System;

namespace DataLoader
{
    [Serializable]
    public class ServerInfo
    {
        /// <summary>Host name or address of the server.</summary>
        public string Host { get; set; }
    }
}
