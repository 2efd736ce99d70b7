// Plain stand-in for the maker's DataLoader: a map file kept on the program's server, as the server lists it.
using System;

namespace DataLoader
{
    public class ServerMapItem
    {
        public string Name { get; set; }

        public int Length { get; set; }

        /// <summary>When it was last changed on the server (UTC).</summary>
        public DateTime Updated { get; set; }
    }
}
