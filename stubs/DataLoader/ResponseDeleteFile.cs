// Stand-in for the maker's DataLoader library: the server's answer for one file of a write or delete request.
namespace DataLoader
{
    public class ResponseDeleteFile
    {
        public ResponseDeleteFile(string fileName, ServerErrorCode result)
        {
            FileName = fileName;
            Result = result;
        }

        public string FileName { get; set; }

        /// <summary>What the server answered; Ok when the file was handled.</summary>
        public ServerErrorCode Result { get; }

        public bool IsOK => Result == ServerErrorCode.Ok;
    }
}
