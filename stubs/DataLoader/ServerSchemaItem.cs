// Plain stand-in for the maker's DataLoader: a scheme kept on the program's server, as the server lists it.
using System;

namespace DataLoader
{
    public class ServerSchemaItem
    {
        /// <summary>The scheme's identifier on the server.</summary>
        public System.Guid UID { get; set; }
        public string Name { get; set; }

        public int Length { get; set; }

        /// <summary>When it was last changed on the server (UTC).</summary>
        public DateTime Updated { get; set; }
    }
}
