// Stand-in for the maker's DataLoader library: a file to be written for a device on the program's server (to its
// memory or as a file sent to it), sent in pieces.
namespace DataLoader
{
    public partial class RequestPutFile
    {
        /// <param name="offset">Where in the file the content goes.</param>
        /// <param name="length">Bytes of the file to write; -1: all of it.</param>
        public RequestPutFile(int deviceId, string fileName, byte[] data, FileSource source, int offset, int length)
            : base(deviceId, fileName, source)
        {
            Data = data;
            Offset = offset;
            Length = length;
        }

        public int Offset { get; }

        public int Length { get; }

        /// <summary>Largest piece sent at once, in bytes; 0: all at once.</summary>
        public int SplitTo { get; set; }
    }
}
