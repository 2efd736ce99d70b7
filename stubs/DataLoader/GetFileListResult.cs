// Stand-in for the maker's DataLoader library: the server's list of one user's files (the answer to GetFileListAsync).
namespace DataLoader
{
    public class GetFileListResult : System.Collections.Generic.IEnumerable<ResponseFileItem>
    {
        public GetFileListResult(ResponseFileItem[] items)
        {
            Items = items;
        }

        public ResponseFileItem[] Items { get; }

        public System.Collections.Generic.IEnumerator<ResponseFileItem> GetEnumerator()
        {
            return ((System.Collections.Generic.IEnumerable<ResponseFileItem>)(Items ?? new ResponseFileItem[0])).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
