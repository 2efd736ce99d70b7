// Stand-in for the maker's DataLoader library: the server's list of one user's files (the answer to GetFileListAsync).
namespace DataLoader
{
    public class GetFileListResult
    {
        public GetFileListResult(ResponseFileItem[] items)
        {
            Items = items;
        }

        public ResponseFileItem[] Items { get; }
    }
}
