// Stand-in for the maker's DataLoader library: the client of the program's data server as the code sees it.
namespace DataLoader
{
    /// <remarks>A loader connects through the proxy client it is given (IProxyable).</remarks>
    public partial interface IDataLoader : Socks.IProxyable
    {
        /// <summary>Host name or address of the server.</summary>
        string Host { get; }

        /// <summary>The port of the server.</summary>
        int Port { get; }
        /// <summary>The password the client logs in with.</summary>
        string UserPassword { get; }
        /// <summary>The protocol the client speaks to the server.</summary>
        ServerVersion CurrentVersion { get; }
        /// <summary>The devices' data after the files the requests name: the expected sizes are told first, then the progress of each.</summary>
        System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ResponseData>> GetDataAsync(RequestData[] requests, FileTotalInfoDelegate totalInfo, FileProgressDelegate progress, bool fullRequest);
        /// <summary>The login the client uses on the server.</summary>
        string UserLogin { get; }

        /// <summary>The unread messages the server holds for login.</summary>
        ServerMessage[] GetUserMessages(string login);

        /// <summary>Tells the server the user has seen the message.</summary>
        void MarkMessageRead(int messageId);

        /// <summary>The content of the user's file from offset on; null when the server has no such file.</summary>
        byte[] GetFile(string user, string fileName, int offset, FileProgressDelegate progress);

        /// <summary>The files the server holds for the user.</summary>
        FileListResponse GetFileList(string user);

        /// <summary>Fetches the files; each answer carries its request's Tag and the content in Data.</summary>
        System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<GetFileItem>> GetFileAsync(GetFileItem[] items, FileProgressDelegate progress);
        /// <summary>Milliseconds a request waits for the server.</summary>
        int ConnectionTimeout { get; set; }
        /// <summary>What the logged-in user may do on the server.</summary>
        UserRights Capabilities { get; }
        /// <summary>The server's program version.</summary>
        System.Threading.Tasks.Task<System.Version> GetServerVersionAsync();
        /// <summary>The logins the user may see on the server.</summary>
        System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<string>> GetUsersAsync(System.Threading.CancellationToken token);
        /// <summary>The server's description of each of the users.</summary>
        System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ResponseUser>> GetUserAsync(string[] logins);
        /// <summary>Where the loader is connected (kept with schemes loaded from it).</summary>
        ServerInfo GetServerInfo();
        /// <summary>Stops the requests under way.</summary>
        void CancelAsync();
        /// <summary>The devices of the user (of the logged-in user when null).</summary>
        GetDeviceListResult GetDeviceList(string userName);
        /// <summary>The files each user holds on the server, by login.</summary>
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, GetFileListResult>> GetFileListAsync(string[] users);
        /// <summary>The files (photos) the devices on the ports hold for the period, by port.</summary>
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, GetFileListResult>> GetFileListAsync(int[] ports, FileSource source, System.DateTime? from = null, System.DateTime? to = null);
        /// <summary>The files the user holds on the server (the logged-in user's when null).</summary>
        System.Threading.Tasks.Task<GetFileListResult> GetFileListAsync(string user);
        /// <summary>The content of one listed file; null when the server has no such file.</summary>
        byte[] GetFile(ResponseFileItem item, FileProgressDelegate progress);
        /// <summary>Writes the files to the server; progress is told through the delegate.</summary>
        System.Collections.Generic.IEnumerable<ResponsePutFile> PutFile(RequestPutFile[] requests, FileGetPutDelegate progress);
        /// <summary>Deletes the files from the user's folder on the server.</summary>
        System.Collections.Generic.IEnumerable<ResponseDeleteFile> DeleteFile(string user, string[] fileNames);
        /// <summary>Fetches the files at once (the content in Data).</summary>
        System.Collections.Generic.IEnumerable<GetFileItem> GetFile(ResponseFileItem[] items, FileProgressDelegate progress);
        /// <summary>Asks the device to take a photo with the camera.</summary>
        System.Threading.Tasks.Task PhotoMakeAsync(int serial, int cameraNum, AGInterfaces.CameraType cameraType);
        /// <summary>Starts a photo request on the device's port for the period (UTC).</summary>
        PhotoRequestResult PhotoRequestCreate(int port, System.DateTime startUtc, System.DateTime endUtc, AGInterfaces.CameraType cameraType);
        /// <summary>Asks the state of a photo request, cancels, frees or removes it, or fetches its files.</summary>
        System.Threading.Tasks.Task<PhotoRequestResult> PhotoRequestChangeAsync(PhotoRequestResult request, PhotoRequestType type);
        /// <summary>Sets the status of the device's route.</summary>
        System.Threading.Tasks.Task SetRouteStatusAsync(int serial, int status);
        /// <summary>The headers of the devices' data.</summary>
        System.Collections.Generic.IEnumerable<ResponseDataHeader> GetDataHeader(System.Collections.Generic.IEnumerable<RequestData> requests);
        /// <summary>The attributes the server keeps for the logged-in user, by name.</summary>
        System.Collections.Generic.Dictionary<string, UserAttributeValue> GetUserAttributeValues();
    }
}
