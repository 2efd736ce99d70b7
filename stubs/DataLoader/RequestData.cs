// Stand-in for the maker's DataLoader library: one file asked of the program's data server.
using System;

namespace DataLoader
{
    [Serializable]
    public class RequestData
    {
        /// <summary>Path of the file on the server.</summary>
        public string path;

        public DataQueryType type;
    }
}
