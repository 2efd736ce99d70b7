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

        /// <summary>The device (serial) the data are asked for.</summary>
        public int ID;

        /// <summary>The caller's object for the request, handed back with the answer.</summary>
        public object Tag;

        /// <summary>The last file the client holds for the device and its length: the data after it are sent.</summary>
        public string lastFileName;
        public long lastFileLength;
    }
}
