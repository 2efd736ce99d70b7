/*
 * Adapts a protocol-level data loader to the DataLoader IDataLoader interface for device files.
 * The constructor builds a version 4 or version 5 server description and gets a loader from a
 * static factory shared by every instance. It sets the proxy on that loader and keeps the loader's
 * file manager, which GetFile and PutFile use for every transfer. Both transfer methods group
 * requests by device and then by file source, and make one file-manager call per group. A group
 * whose call reports that the server is being updated is skipped; other protocol errors propagate.
 * Several interface members return fixed defaults instead of stored values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DataLoader;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version4;
using ServerProtocol.Universal.DataLoaders;
using Socks;

using CommonFileType = ServerProtocol.Universal.CommonFileType;
using Device = ServerProtocol.Structure.Device;
using ICommonFile = ServerProtocol.Universal.ICommonFile;
using IDataLoader = DataLoader.IDataLoader;
using IFileManager = ServerProtocol.Universal.IFileManager;
using Server = ServerProtocol.Structure.Server;
using ServerServerAddress = ServerProtocol.Structure.NetServerAddress;
using ServerV5 = ServerProtocol.Structure.Version5.ServerV5;
using UserCredentials = ServerProtocol.Structure.BasicUserCredentials;

namespace AutoGRAPHTacho
{
    public partial class DddLoader : IDataLoader
    {
        /// <summary>
        /// Static, and passed to the factory below, so every DddLoader in the process shares one
        /// token repository.
        /// </summary>
        private static readonly IAccessTokenRepository _tokenRepository = new AccessTokenRepository();

        /// <summary>
        /// Built once with no device credentials provider; each constructor call reuses this
        /// factory.
        /// </summary>
        private static readonly IDataLoaderCreator _loaderFactory =
            new DataLoaderCreator(_tokenRepository, deviceCredentialsProvider: null);

        private readonly ServerProtocol.Universal.IDataLoader _dataLoader;
        private readonly IFileManager _fileManager;
        private ServerVersion _currentVersion;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="DddLoader"/>.
        /// </summary>
        /// <param name="proxyClient">Сокет-прокси-клиент.</param>
        /// <param name="host">Хост TachoNET-сервера.</param>
        /// <param name="port">Порт TachoNET-сервера.</param>
        /// <param name="login">Отображаемый идентификатор пользователя.</param>
        /// <param name="password">Пароль пользователя.</param>
        /// <param name="v4">
        /// Признак работы с сервером версии 4.
        /// </param>
        public DddLoader(IProxyClient proxyClient, string host, int port, string login, string password, bool v4 = false)
        {
            ServerServerAddress address = new ServerServerAddress(host, port);
            UserCredentials credentials = new UserCredentials(login, password, false);
            // The cast gives both branches of the conditional a common type; v4 selects ServerV4,
            // otherwise ServerV5.
            Server server = v4 ? new ServerV4() : (Server)new ServerV5();
            server.Address = address;

            // The returned loader must implement IProxyable, or the cast on the next line throws
            // InvalidCastException.
            _dataLoader = _loaderFactory.Create(server, credentials, 30000);
            ((IProxyable)_dataLoader).ProxyClient = proxyClient;
            // Taken once here; GetFile and PutFile issue all their transfers through this one file
            // manager.
            _fileManager = _dataLoader.GetFileManager();
        }

        public ServerVersion CurrentVersion
        {
            get { return _currentVersion; }

            set { _currentVersion = value; }
        }

        /// <summary>
        /// Host, Port, UserLogin, UserPassword and AuthenticationSupported return fixed values
        /// regardless of the constructor arguments.
        /// </summary>
        public string Host { get { return null; } }

        public int Port { get { return 0; } }

        public string UserLogin { get { return null; } }

        public string UserPassword { get { return null; } }

        public bool AuthenticationSupported { get { return false; } }

        public IProxyClient ProxyClient
        {
            get
            {
                return ((IProxyable)_dataLoader).ProxyClient;
            }

            set
            {
                ((IProxyable)_dataLoader).ProxyClient = value;
            }
        }

        public bool IncludeUnavailableFiles { get; set; } = false;

        public int ConnectionTimeout { get; set; } = 0;

        public bool UseCompression { get; set; } = false;

        /// <summary>
        /// Always reports no capabilities.
        /// </summary>
        public UserRights Capabilities { get { return 0; } }
        public event OnDataArrived OnDataArrived;

        public GetDeviceListResult GetDeviceList(string userName = null)
        {
            // The loader yields devices in batches; SelectMany flattens them so the result holds
            // every device's serial number in batch order, and the error part is always
            // default(UserRights).
            IEnumerable<Device[]> appeared = _dataLoader.GetDevices(null);
            var err = default(UserRights);
            return new GetDeviceListResult(err, appeared.SelectMany(r => r.Select(d => d.SerialNumber)));
        }
        public Task<Dictionary<int, GetFileListResult>> GetFileListAsync(
            int[] deviceIds,
            FileSource source)
        {
            // Runs the synchronous GetFileList on a task so the caller can await it.
            return Task.Factory.StartNew(
                () =>
                {
                    return GetFileList(deviceIds, source);
                });
        }

        /// <summary>
        /// Copies a server file into the RUserFile shape, keeping name, time, content, size and
        /// hash unchanged.
        /// </summary>
        private static RUserFile Convert(ICommonFile r)
        {
            RUserFile result =
                new RUserFile
                    {
                        FileName = r.Name,
                        DT = r.ModificationDateTime,
                        Content = r.Content,
                        Length = r.Size,
                        Hash = r.Hash
                    };
            // The double cast maps one enum to the other by numeric value, so both must keep
            // matching numbers; a file without a parent gets type 0 here and a null inherited name
            // below.
            result.InheritedType = (RObjectType)(int)(r.Parent?.Type ?? 0);
            result.InheritedName = r.Parent?.Name;

            return result;
        }

        public Task<IEnumerable<GetFileItem>> GetFileAsync(ResponseFileItem[] items, FileProgressDelegate progressDelegate = null)
        {
            // The requests run inside this task (the lazy result of GetFile is read here), so a
            // failed request faults the task.
            return Task.Factory.StartNew(() => { return (IEnumerable<GetFileItem>)GetFile(items, progressDelegate).ToArray(); });
        }
        /// <summary>
        /// An iterator: no request is sent until the result is enumerated. Items for device 5 with
        /// sources Tacho (a, b) and Photo (c) make two GetDeviceFiles calls. The yielded items are
        /// the files the server returns, not one per request item.
        /// </summary>
        public IEnumerable<GetFileItem> GetFile(ResponseFileItem[] items, FileProgressDelegate progressDelegate = null)
        {
            // GroupBy keeps the order in which each device first appears in the items.
            foreach (IGrouping<int, ResponseFileItem> deviceFiles in items.GroupBy(r => r.DeviceID))
            {
                int deviceId = deviceFiles.Key;

                foreach (IGrouping<FileSource, ResponseFileItem> sourceGroup in deviceFiles.GroupBy(f => f.Source))
                {
                    // An unsupported source throws here, outside the try, so it is not filtered
                    // like the update error below.
                    CommonFileType sourceType = ConvertServerFileSource(sourceGroup.Key);
                    IEnumerable<ICommonFile> serverFiles;

                    try
                    {
                        serverFiles = _fileManager.GetDeviceFiles(
                            deviceId,
                            sourceType,
                            sourceGroup.Select(f => f.FileName));
                    }
                    catch (ServerProtocol.Universal.DataLoaderException ex)
                    {
                        // While the server is being updated the whole group is dropped silently;
                        // the caller receives no items for those files.
                        if (ex.ErrorCode == ServerProtocol.Universal.ServerErrorCode.ServerIsBeingUpdated)
                        {
                            continue;
                        }

                        throw;
                    }

                    foreach (ICommonFile serverFile in serverFiles)
                    {
                        yield return ConvertToResponseFileGetter(deviceId, serverFile);
                    }
                }
            }
        }

        /// <summary>
        /// Also an iterator: uploads happen only while the result is enumerated, so a caller that
        /// never enumerates sends nothing.
        /// </summary>
        public IEnumerable<ResponsePutFile> PutFile(
            RequestPutFile[] files,
            FileGetPutDelegate progressDelegate = null)
        {
            foreach (IGrouping<int, RequestPutFile> deviceFiles in files.GroupBy(r => r.DeviceID))
            {
                int deviceId = deviceFiles.Key;

                foreach (IGrouping<FileSource, RequestPutFile> sourceGroup in deviceFiles.GroupBy(f => f.Source))
                {
                    CommonFileType sourceType = ConvertServerFileSource(sourceGroup.Key);

                    try
                    {
                        // The Select is lazy, so each CommonFile is built as the file manager
                        // reads the sequence.
                        _fileManager.AddDeviceFiles(
                            deviceId,
                            sourceType,
                            sourceGroup.Select(f => new ServerProtocol.Universal.CommonFile(f.FileName, f.Data)));
                    }
                    catch (ServerProtocol.Universal.DataLoaderException ex)
                    {
                        // A group skipped during a server update produces no ResponsePutFile
                        // entries, so missing responses mark unsent files.
                        if (ex.ErrorCode == ServerProtocol.Universal.ServerErrorCode.ServerIsBeingUpdated)
                        {
                            continue;
                        }

                        throw;
                    }

                    // Responses are built from the request items after the call succeeds, echoing
                    // the requested name and length with offset 0, not values returned by the
                    // server.
                    foreach (RequestPutFile file in sourceGroup)
                    {
                        yield return new ResponsePutFile()
                        {
                            FileName = file.FileName,
                            Length = file.Length,
                            Offset = 0
                        };
                    }
                }
            }
        }

        private static ResponseFileItem ConvertToResponseFileGetter(int deviceId, ICommonFile file)
        {
            // A file with no parent passes a null first argument.
            var result = new ResponseFileItem(file.Parent?.Name, file.Name)
            {
                DeviceID = deviceId,
                Modified = file.ModificationDateTime,
                Hash = file.Hash,
                Data = file.Content,
                Length = file.Size
            };

            return result;
        }

        //─── files' methods ──────────────────────────────────────────────────────────

        private static CommonFileType ConvertServerFileSource(FileSource fs)
        {
            // Only these four sources are supported; any other value throws
            // ArgumentOutOfRangeException, which aborts the whole enumeration of GetFile or
            // PutFile.
            switch (fs)
            {
                case FileSource.BaseBin:
                    return CommonFileType.BaseBin;

                case FileSource.Base:
                    return CommonFileType.Base;

                case FileSource.Tacho:
                    return CommonFileType.TachoDDD;

                case FileSource.Photo:
                    return CommonFileType.Image;

                default:
                    throw new ArgumentOutOfRangeException(nameof(fs), fs, null);
            }
        }
    }
}
