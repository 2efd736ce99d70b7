// Stand-in for the maker's DataLoader library: the client of the program's data server. The server
// is not rebuilt here: devices and device files come from ServerProtocol's stand-in server (StandInServerSession);
// users and the files of their folders from the same server (DataLoaderClient.StandIn.cs); other requests reach no
// server; the messages left for users are kept by the same server (StandInUserMessages). It keeps where it connects and who
// it logs in as.
namespace DataLoader
{
    public partial class DataLoaderClient : IDataLoader
    {
        /// <summary>The proxy the loader connects through (the stand-in connects to no server).</summary>
        public Socks.IProxyClient ProxyClient { get; set; }

        public DataLoaderClient(ServerVersion version, string host, int port, string login, string password, bool useCompression)
        {
            Version = version;
            Host = host;
            Port = port;
            UserLogin = login;
            UserPassword = password;
            UseCompression = useCompression;
        }

        public ServerVersion Version { get; }
        public string Host { get; }
        public int Port { get; }
        public string UserLogin { get; }
        public string UserPassword { get; }
        public ServerVersion CurrentVersion => Version;
        public bool UseCompression { get; }

        public ServerMessage[] GetUserMessages(string login) => !AtServer ? new ServerMessage[0] : System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(
            ServerProtocol.Universal.DataLoaders.StandInUserMessages.For(login), m => new ServerMessage { Id = m.Item1, Text = m.Item2, Important = m.Item3, Modal = m.Item4, Duration = m.Item5 }));

        public void MarkMessageRead(int messageId)
        {
            if (AtServer)
                ServerProtocol.Universal.DataLoaders.StandInUserMessages.MarkRead(messageId);
        }

        /// <summary>No server is reached: it holds no file.</summary>
        public byte[] GetFile(string user, string fileName, int offset, FileProgressDelegate progress)
        {
            return null;
        }

        public FileListResponse GetFileList(string user)
        {
            return new FileListResponse(AtServer ? ServerFiles(user) : new ResponseFileItem[0]);
        }

        public int ConnectionTimeout { get; set; }

        /// <summary>No server is reached: the user has no rights there.</summary>
        public UserRights Capabilities => UserRights.None;

        private readonly System.Threading.CancellationTokenSource cancellation = new System.Threading.CancellationTokenSource();

        /// <summary>The error every request ends with: the server is not reachable.</summary>
        private DataLoaderException Unreachable()
        {
            return new DataLoaderException(ServerErrorCode.ConnectionError, "The server " + Host + ":" + Port + " is not reachable.");
        }

        private System.Threading.Tasks.Task<T> Fail<T>()
        {
            var source = new System.Threading.Tasks.TaskCompletionSource<T>();
            if (cancellation.IsCancellationRequested)
                source.SetCanceled();
            else
                source.SetException(Unreachable());
            return source.Task;
        }

        public System.Threading.Tasks.Task<System.Version> GetServerVersionAsync() => Fail<System.Version>();

        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<string>> GetUsersAsync(System.Threading.CancellationToken token)
        {
            if (token.IsCancellationRequested)
            {
                var source = new System.Threading.Tasks.TaskCompletionSource<System.Collections.Generic.IEnumerable<string>>();
                source.SetCanceled();
                return source.Task;
            }
            return AtServer ? ServerUsers() : Fail<System.Collections.Generic.IEnumerable<string>>();
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ResponseUser>> GetUserAsync(string[] logins) => AtServer ? ServerUser(logins) : Fail<System.Collections.Generic.IEnumerable<ResponseUser>>();

        public ServerInfo GetServerInfo() => new ServerInfo { Host = Host };

        public void CancelAsync()
        {
            cancellation.Cancel();
        }

        public GetDeviceListResult GetDeviceList(string userName) => StandInServerSession.Reaches(this) ? StandInServerSession.DeviceList(this) : AtServer ? ServerDevices() : throw Unreachable();

        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, GetFileListResult>> GetFileListAsync(string[] users) =>
            AtServer ? ServerFileLists(users) : Fail<System.Collections.Generic.Dictionary<string, GetFileListResult>>();

        public System.Collections.Generic.IEnumerable<GetFileItem> GetFile(ResponseFileItem[] items, FileProgressDelegate progress) =>
            System.Linq.Enumerable.Any(items, i => i.DeviceID != 0) ? StandInServerSession.Files(this, items, progress) : AtServer ? ServerGet(items) : throw Unreachable();

        public System.Threading.Tasks.Task<GetFileListResult> GetFileListAsync(string user) => Fail<GetFileListResult>();

        public System.Collections.Generic.IEnumerable<ResponsePutFile> PutFile(RequestPutFile[] requests, FileGetPutDelegate progress) =>
            System.Linq.Enumerable.Any(requests, r => r.DeviceID != 0) ? StandInServerSession.Put(this, requests) : AtServer ? ServerPut(requests) : throw Unreachable();

        public System.Collections.Generic.IEnumerable<ResponseDeleteFile> DeleteFile(string user, string[] fileNames) => AtServer ? ServerDelete(user, fileNames) : throw Unreachable();

        /// <summary>The device file from the stand-in server; another server is not reached: it holds no file.</summary>
        public byte[] GetFile(ResponseFileItem item, FileProgressDelegate progress) => StandInServerSession.Reaches(this) ? StandInServerSession.File(this, item, progress) : null;

        /// <summary>No server is reached: the transfer fails as a refused connection does.</summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<GetFileItem>> GetFileAsync(GetFileItem[] items, FileProgressDelegate progress)
        {
            var source = new System.Threading.Tasks.TaskCompletionSource<System.Collections.Generic.IEnumerable<GetFileItem>>();
            source.SetException(new DataLoaderException(ServerErrorCode.ConnectionError, "The server " + Host + ":" + Port + " is not reachable."));
            return source.Task;
        }
        public System.Threading.Tasks.Task PhotoMakeAsync(int serial, int cameraNum, AGInterfaces.CameraType cameraType) => Fail<bool>();

        public PhotoRequestResult PhotoRequestCreate(int port, System.DateTime startUtc, System.DateTime endUtc, AGInterfaces.CameraType cameraType) => throw Unreachable();

        public System.Threading.Tasks.Task<PhotoRequestResult> PhotoRequestChangeAsync(PhotoRequestResult request, PhotoRequestType type) => Fail<PhotoRequestResult>();

        public System.Threading.Tasks.Task SetRouteStatusAsync(int serial, int status) => Fail<bool>();

        public System.Collections.Generic.IEnumerable<ResponseDataHeader> GetDataHeader(System.Collections.Generic.IEnumerable<RequestData> requests) => throw Unreachable();

        public System.Collections.Generic.Dictionary<string, UserAttributeValue> GetUserAttributeValues() => throw Unreachable();
        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ResponseData>> GetDataAsync(RequestData[] requests, FileTotalInfoDelegate totalInfo, FileProgressDelegate progress, bool fullRequest) => Fail<System.Collections.Generic.IEnumerable<ResponseData>>();
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, GetFileListResult>> GetFileListAsync(int[] ports, FileSource source, System.DateTime? from, System.DateTime? to) => StandInServerSession.FileListAsync(this, ports, source, from, to);
    }
}
