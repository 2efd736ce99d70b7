// Stand-in for the maker's DataLoader library: a message the server keeps for a user.
using System;

namespace DataLoader
{
    [Serializable]
    public class ServerMessage
    {
        public int Id { get; set; }

        /// <summary>The text, as RTF.</summary>
        public string Text { get; set; }

        public bool Important { get; set; }

        /// <summary>Shown without a way to close it before Duration runs out.</summary>
        public bool Modal { get; set; }

        public TimeSpan Duration { get; set; }
    }
}
