// Stand-in for the maker's DataLoader library: the server's answer to one device's data request:
// the request's device and Tag, the file the data belong to, the data, and the outcome.
using System;

namespace DataLoader
{
    [Serializable]
    public class ResponseData
    {
        public int ID;

        public object Tag;

        public string fileName;

        public byte[] data;

        /// <summary>The data continue the file the request named (else they start the file).</summary>
        public bool append;

        public DataLoaderCommonError error;
    }
}
