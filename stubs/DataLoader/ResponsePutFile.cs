// Stand-in for the maker's DataLoader library: the server's answer for one written file.
namespace DataLoader
{
    public class ResponsePutFile : ResponseDeleteFile
    {
        public ResponsePutFile(string fileName, ServerErrorCode result)
            : base(fileName, result)
        {
        }

        public ResponsePutFile()
            : base(null, ServerErrorCode.Ok)
        {
        }

        /// <summary>Where the written part starts and how long it is.</summary>
        public int Offset { get; set; }

        public int Length { get; set; }
    }
}
