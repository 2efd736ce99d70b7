using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AGInterfaces;
using DataLoader;

using ICommonFile = ServerProtocol.Universal.ICommonFile;

namespace AutoGRAPHTacho
{
    /// <summary>
    /// The rest of the DDD loader: the devices' file lists and files go through the server's file manager; what a
    /// device file server does not hold (users, messages, photos, data records) is not served by it.
    /// </summary>
    public partial class DddLoader
    {
        /// <summary>The files of each device of the kind, by serial number.</summary>
        public Dictionary<int, GetFileListResult> GetFileList(int[] deviceIds, FileSource source)
        {
            var sourceType = ConvertServerFileSource(source);
            var result = new Dictionary<int, GetFileListResult>();
            foreach (int deviceId in deviceIds.Distinct())
            {
                IEnumerable<ICommonFile> files = _fileManager.GetDeviceFiles(deviceId, sourceType, null);
                result[deviceId] = new GetFileListResult(files.Select(f =>
                {
                    var item = ConvertToResponseFileGetter(deviceId, f);
                    item.Source = source;
                    return item;
                }).ToArray());
            }
            return result;
        }

        public Task<Dictionary<int, GetFileListResult>> GetFileListAsync(int[] ports, FileSource source, DateTime? from, DateTime? to)
        {
            return GetFileListAsync(ports, source).ContinueWith(t => t.Result.ToDictionary(
                r => r.Key,
                r => new GetFileListResult(r.Value.Items.Where(i => (!from.HasValue || i.Modified >= from.Value) && (!to.HasValue || i.Modified <= to.Value)).ToArray())));
        }

        Task<IEnumerable<GetFileItem>> DataLoader.IDataLoader.GetFileAsync(GetFileItem[] items, FileProgressDelegate progress)
        {
            return GetFileAsync(items.OfType<ResponseFileItem>().ToArray(), progress);
        }

        public byte[] GetFile(ResponseFileItem item, FileProgressDelegate progress)
        {
            return GetFile(new[] { item }, progress).FirstOrDefault()?.Data;
        }

        public ServerInfo GetServerInfo()
        {
            return new ServerInfo { Host = Host };
        }

        public void CancelAsync()
        {
        }

        private static NotSupportedException NotServed(string what)
        {
            return new NotSupportedException("The tachograph file loader does not serve " + what + ".");
        }

        public byte[] GetFile(string user, string fileName, int offset, FileProgressDelegate progress) => throw NotServed("user files");

        public FileListResponse GetFileList(string user) => throw NotServed("user files");

        public Task<GetFileListResult> GetFileListAsync(string user) => throw NotServed("user files");

        public Task<Dictionary<string, GetFileListResult>> GetFileListAsync(string[] users) => throw NotServed("user files");

        public IEnumerable<ResponseDeleteFile> DeleteFile(string user, string[] fileNames) => throw NotServed("user files");

        public IEnumerable<GetFileItem> GetFile(ResponseFileItem[] items) => GetFile(items, null);

        public IEnumerable<ResponseDeleteFile> DeleteFile(RequestDeleteFile[] files) => throw NotServed("deleting files");

        public Task<IEnumerable<ResponseData>> GetDataAsync(RequestData[] requests, FileTotalInfoDelegate totalInfo, FileProgressDelegate progress, bool fullRequest) => throw NotServed("data records");

        public IEnumerable<ResponseDataHeader> GetDataHeader(IEnumerable<RequestData> requests) => throw NotServed("data records");

        public ServerMessage[] GetUserMessages(string login) => throw NotServed("messages");

        public void MarkMessageRead(int messageId) => throw NotServed("messages");

        public Task<Version> GetServerVersionAsync() => throw NotServed("the server's version");

        public Task<IEnumerable<string>> GetUsersAsync(CancellationToken token) => throw NotServed("users");

        public Task<IEnumerable<ResponseUser>> GetUserAsync(string[] logins) => throw NotServed("users");

        public Dictionary<string, UserAttributeValue> GetUserAttributeValues() => throw NotServed("users");

        public Task PhotoMakeAsync(int serial, int cameraNum, CameraType cameraType) => throw NotServed("photos");

        public PhotoRequestResult PhotoRequestCreate(int port, DateTime startUtc, DateTime endUtc, CameraType cameraType) => throw NotServed("photos");

        public Task<PhotoRequestResult> PhotoRequestChangeAsync(PhotoRequestResult request, PhotoRequestType type) => throw NotServed("photos");

        public Task SetRouteStatusAsync(int serial, int status) => throw NotServed("routes");
    }
}
