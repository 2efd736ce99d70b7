// Stand-in for the maker's DataLoader library: a file asked of the program's server by its name.
using System;

namespace DataLoader
{
    [Serializable]
    public partial class GetFileItem
    {
        /// <summary>Path of the file on the server.</summary>
        public string FileName { get; set; }

        /// <summary>The file's content once it has come.</summary>
        public byte[] Data { get; set; }

        /// <summary>What the caller ties to the request (handed back with the answer).</summary>
        public object Tag { get; set; }
        /// <summary>Size of the file in bytes.</summary>
        public int Length { get; set; }
        /// <summary>When the file was last changed (UTC).</summary>
        public System.DateTime Modified { get; set; }
    }
}
