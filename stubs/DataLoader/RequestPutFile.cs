// Stand-in for the maker's DataLoader library: a file to be written to a user's folder on the program's server, sent in chunks.
namespace DataLoader
{
    public partial class RequestPutFile : RequestDeleteFile
    {
        /// <param name="fileName">Path of the file in the user's folder.</param>
        /// <param name="data">The file's content.</param>
        /// <param name="chunkSize">Bytes sent per request; 0: all at once.</param>
        public RequestPutFile(string fileName, byte[] data, int chunkSize)
            : base(fileName)
        {
            Data = data;
            ChunkSize = chunkSize;
        }

        public byte[] Data { get; }

        public int ChunkSize { get; }

        /// <summary>Bytes of Data sent so far.</summary>
        public int Sent { get; set; }
    }
}
