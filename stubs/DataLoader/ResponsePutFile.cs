// Stand-in for the maker's DataLoader library: the server's answer for one written file.
namespace DataLoader
{
    public class ResponsePutFile : ResponseDeleteFile
    {
        public ResponsePutFile(string fileName, ServerErrorCode result)
            : base(fileName, result)
        {
        }
    }
}
