// Stand-in for the maker's DataLoader library: the server's answer to a header request for one
// device's data (its id, and whether the server holds data for it).
using System;

namespace DataLoader
{
    [Serializable]
    public class ResponseDataHeader
    {
        public int dbid;

        public DataLoaderCommonError error;
    }
}
