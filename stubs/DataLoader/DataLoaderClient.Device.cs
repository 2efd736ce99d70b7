// Stand-in for the maker's DataLoader library: the client's requests about the files of devices. The server is not
// rebuilt: each request fails as a refused connection.
namespace DataLoader
{
    public partial class DataLoaderClient
    {
        public System.Collections.Generic.Dictionary<int, GetFileListResult> GetFileList(int[] deviceIds, FileSource source) => throw Unreachable();

        public System.Collections.Generic.IEnumerable<GetFileItem> GetFile(ResponseFileItem[] items) => throw Unreachable();

        public System.Collections.Generic.IEnumerable<ResponseDeleteFile> DeleteFile(RequestDeleteFile[] files) => throw Unreachable();
    }
}
