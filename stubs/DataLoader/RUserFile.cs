// Stand-in for the maker's DataLoader library: a user's file on the program's server, with what it belongs to.
using System;

namespace DataLoader
{
    [Serializable]
    public class RUserFile
    {
        public string FileName { get; set; }

        /// <summary>When the file was last changed.</summary>
        public DateTime DT { get; set; }

        public byte[] Content { get; set; }

        public int Length { get; set; }

        public byte[] Hash { get; set; }

        /// <summary>The kind and name of the object the file comes from.</summary>
        public RObjectType InheritedType { get; set; }

        public string InheritedName { get; set; }
    }
}
