// Stand-in for the maker's DataLoader library: a file asked of the program's server by its name.
using System;

namespace DataLoader
{
    [Serializable]
    public class GetFileItem
    {
        /// <summary>Path of the file on the server.</summary>
        public string FileName { get; set; }
    }
}
