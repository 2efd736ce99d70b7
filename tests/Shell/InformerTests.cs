using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces;
using DataLoader;
using Moq;
using Xunit;

namespace Tests.Shell
{
    public class InformerTests
    {
        private sealed class ServerWithMessages : IDataLoader
        {
            public readonly List<int> Read = new List<int>();
            public readonly ManualResetEventSlim AllRead = new ManualResetEventSlim();
            public string Host => "localhost";
            public string UserLogin => "operator";
            public Socks.IProxyClient ProxyClient { get; set; }

            public ServerMessage[] GetUserMessages(string login)
            {
                Assert.Equal("operator", login);
                return Read.Count > 0 ? new ServerMessage[0] : new[]
                {
                    new ServerMessage { Id = 7, Text = "{\\rtf1 Service at noon}", Duration = TimeSpan.FromSeconds(1), Modal = true },
                    new ServerMessage { Id = 8, Text = "plain text", Duration = TimeSpan.FromSeconds(1), Important = true }
                };
            }

            public void MarkMessageRead(int messageId)
            {
                Read.Add(messageId);
                if (Read.Count == 2)
                    AllRead.Set();
            }

            public byte[] GetFile(string user, string fileName, int offset, FileProgressDelegate progress) => null;

            public FileListResponse GetFileList(string user) => new FileListResponse(new ResponseFileItem[0]);

            public System.Threading.Tasks.Task<IEnumerable<GetFileItem>> GetFileAsync(GetFileItem[] items, FileProgressDelegate progress) =>
                System.Threading.Tasks.Task.FromResult<IEnumerable<GetFileItem>>(new GetFileItem[0]);

            // The rest of the loader's interface: the informer uses none of it.
            public int ConnectionTimeout { get; set; }
            public UserRights Capabilities => UserRights.None;
            public System.Threading.Tasks.Task<Version> GetServerVersionAsync() => System.Threading.Tasks.Task.FromResult(new Version(1, 0));
            public System.Threading.Tasks.Task<IEnumerable<string>> GetUsersAsync(System.Threading.CancellationToken token) =>
                System.Threading.Tasks.Task.FromResult<IEnumerable<string>>(new[] { UserLogin });
            public System.Threading.Tasks.Task<IEnumerable<ResponseUser>> GetUserAsync(string[] logins) =>
                System.Threading.Tasks.Task.FromResult<IEnumerable<ResponseUser>>(new ResponseUser[0]);
            public ServerInfo GetServerInfo() => new ServerInfo { Host = Host };
            public void CancelAsync() { }
            public GetDeviceListResult GetDeviceList(string userName) => new GetDeviceListResult(UserRights.None, new int[0]);
            public System.Threading.Tasks.Task<Dictionary<string, GetFileListResult>> GetFileListAsync(string[] users) =>
                System.Threading.Tasks.Task.FromResult(new Dictionary<string, GetFileListResult>());
            public IEnumerable<GetFileItem> GetFile(ResponseFileItem[] items, FileProgressDelegate progress) => new GetFileItem[0];
            public System.Threading.Tasks.Task<GetFileListResult> GetFileListAsync(string user) =>
                System.Threading.Tasks.Task.FromResult(new GetFileListResult(new ResponseFileItem[0]));
            public byte[] GetFile(ResponseFileItem item, FileProgressDelegate progress) => null;
            public IEnumerable<ResponsePutFile> PutFile(RequestPutFile[] requests, FileGetPutDelegate progress) => new ResponsePutFile[0];
            public IEnumerable<ResponseDeleteFile> DeleteFile(string user, string[] fileNames) => new ResponseDeleteFile[0];
            public Dictionary<int, GetFileListResult> GetFileList(int[] deviceIds, FileSource source) => new Dictionary<int, GetFileListResult>();
            public IEnumerable<GetFileItem> GetFile(ResponseFileItem[] items) => new GetFileItem[0];
            public IEnumerable<ResponseDeleteFile> DeleteFile(RequestDeleteFile[] files) => new ResponseDeleteFile[0];
            public IEnumerable<ResponseUser> GetUser(string[] logins) => new ResponseUser[0];
            public Dictionary<string, bool> AddUser(ResponseUser[] users) => new Dictionary<string, bool>();
            public Dictionary<string, bool> UpdateUser(ResponseUser[] users) => new Dictionary<string, bool>();
            public void DeleteUser(string[] logins) { }
            public void SetAttrValues(string login, Dictionary<string, string> values) { }
            public System.Threading.Tasks.Task<IEnumerable<ResponseLastPosition>> GetLastPositionAsync(IEnumerable<RequestLastPosition> requests) => System.Threading.Tasks.Task.FromResult<IEnumerable<ResponseLastPosition>>(new ResponseLastPosition[0]);
            public System.Threading.Tasks.Task<IEnumerable<ResponsePutFile>> PutFileAsync(RequestPutFile[] requests, FileProgressDelegate progress) => System.Threading.Tasks.Task.FromResult<IEnumerable<ResponsePutFile>>(new ResponsePutFile[0]);
            public System.Threading.Tasks.Task<IEnumerable<ResponseDeleteFile>> DeleteFileAsync(RequestDeleteFile[] files) => System.Threading.Tasks.Task.FromResult<IEnumerable<ResponseDeleteFile>>(new ResponseDeleteFile[0]);
            public System.Threading.Tasks.Task<byte[]> GetFileAsync(ResponseFileItem item, FileProgressDelegate progress) => System.Threading.Tasks.Task.FromResult<byte[]>(null);
            public int Port => 2225;
            public string UserPassword => "";
            public DataLoader.ServerVersion CurrentVersion => default(DataLoader.ServerVersion);
            public System.Threading.Tasks.Task<IEnumerable<ResponseData>> GetDataAsync(RequestData[] requests, FileTotalInfoDelegate totalInfo, FileProgressDelegate progress, bool fullRequest) =>
                System.Threading.Tasks.Task.FromResult<IEnumerable<ResponseData>>(new ResponseData[0]);
            public System.Threading.Tasks.Task<Dictionary<int, GetFileListResult>> GetFileListAsync(int[] ports, FileSource source, DateTime? from, DateTime? to) =>
                System.Threading.Tasks.Task.FromResult(new Dictionary<int, GetFileListResult>());
            public System.Threading.Tasks.Task PhotoMakeAsync(int serial, int cameraNum, AGInterfaces.CameraType cameraType) => System.Threading.Tasks.Task.FromResult(0);
            public PhotoRequestResult PhotoRequestCreate(int port, DateTime startUtc, DateTime endUtc, AGInterfaces.CameraType cameraType) => null;
            public System.Threading.Tasks.Task<PhotoRequestResult> PhotoRequestChangeAsync(PhotoRequestResult request, PhotoRequestType type) => System.Threading.Tasks.Task.FromResult(request);
            public System.Threading.Tasks.Task SetRouteStatusAsync(int serial, int status) => System.Threading.Tasks.Task.FromResult(0);
            public IEnumerable<ResponseDataHeader> GetDataHeader(IEnumerable<RequestData> requests) => new ResponseDataHeader[0];
            public Dictionary<string, UserAttributeValue> GetUserAttributeValues() => new Dictionary<string, UserAttributeValue>();
        }

        [Fact]
        public void ServerRegisteredThroughTheLogIsCheckedAndItsMessagesShownAndMarkedRead()
        {
            var module = BuiltInModulesTests.AddToScheme(typeof(AutoGRAPHShell.UI.Modules.Informer.InformerModule));
            var server = new ServerWithMessages();
            var shown = new List<string>();
            Form box = null;
            var shell = new Mock<global::AGInterfaces.UI.IAutoGRAPHShell>();
            shell.Setup(s => s.TranslateForm(It.IsAny<ContainerControl>())).Returns((ContainerControl f) => box = (Form)f);
            shell.Setup(s => s.InvokeMethod(It.IsAny<Delegate>())).Returns((Delegate d) =>
            {
                // Run in place on the timer's pool thread: the form made there installs the WinForms
                // context on that thread, which is taken back so later work on it doesn't post there.
                var previous = SynchronizationContext.Current;
                try { d.DynamicInvoke(); }
                finally { SynchronizationContext.SetSynchronizationContext(previous); }
                shown.Add(box.Controls[0].Text);
                return null;
            });
            shell.Setup(s => s.ProxyProvider.AttachProxy(It.IsAny<IDataLoader>(), It.IsAny<ProxyTarget>()))
                 .Returns((IDataLoader made, ProxyTarget target) =>
                 {
                     Assert.Equal("localhost", ((DataLoaderClient)made).Host);
                     return server;
                 });

            module.Initialize(shell.Object);
            module.ServerLog(shell.Object, global::AGInterfaces.UI.ServerLog.On,
                new HostSetting { Host = "localhost", Port = 2225, Login = "operator", Password = "pw" }, Guid.Empty);
            try
            {
                Assert.True(server.AllRead.Wait(TimeSpan.FromSeconds(30)));
                Assert.Equal(new[] { 7, 8 }, server.Read);
                Assert.Equal(2, shown.Count);
                Assert.Contains("Service at noon", shown[0]);
                Assert.Equal("plain text", shown[1]);
            }
            finally
            {
                module.Close(shell.Object);
            }
        }
    }
}
