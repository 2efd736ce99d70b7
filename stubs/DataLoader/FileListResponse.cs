// Stand-in for the maker's DataLoader library: the server's answer to a request for a user's file list.
namespace DataLoader
{
    public class FileListResponse
    {
        public FileListResponse(ResponseFileItem[] items)
        {
            Items = items;
        }

        public ResponseFileItem[] Items { get; }
    }
}
