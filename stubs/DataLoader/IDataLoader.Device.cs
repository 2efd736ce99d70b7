// Stand-in for the maker's DataLoader library: the client's requests about the files of devices (by serial).
namespace DataLoader
{
    public partial interface IDataLoader
    {
        /// <summary>The files each device holds where source says, by serial.</summary>
        System.Collections.Generic.Dictionary<int, GetFileListResult> GetFileList(int[] deviceIds, FileSource source);

        /// <summary>Fetches the listed files at once (the content in Data).</summary>
        System.Collections.Generic.IEnumerable<GetFileItem> GetFile(ResponseFileItem[] items);

        /// <summary>Deletes the devices' files from the server.</summary>
        System.Collections.Generic.IEnumerable<ResponseDeleteFile> DeleteFile(RequestDeleteFile[] files);
    }
}
