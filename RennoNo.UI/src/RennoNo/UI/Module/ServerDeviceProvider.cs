using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AGInterfaces;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace RennoNo.UI.Module
{
    /// <summary>
    /// The servers the module loads from: for each active server (and each active user of a server with users) a kit
    /// that signs in, keeps the devices the server lists and hands out the session; the online panel shows each kit's
    /// devices of the scheme.
    /// </summary>
    public class ServerDeviceProvider
    {
        /// <summary>
        /// One server with the user the module signs in as: the session, the result of the sign-in and the devices the
        /// server lists (those no other kit lists, and those another kit lists too).
        /// </summary>
        public class ServerKit
        {
            private readonly IProxyDataLoaderCreator creator;
            private IDataLoader dataLoader;

            public ServerKit(Server server, IUserCredentials userCredentials, IProxyDataLoaderCreator creator)
            {
                Server = server;
                UserCredentials = userCredentials;
                this.creator = creator;
            }

            public Server Server { get; }

            public IUserCredentials UserCredentials { get; }

            /// <summary>The server's host, as its session names it.</summary>
            public string Host => Server.Address is NetServerAddress address ? address.Host : Server.Address?.ToString();

            public ServerErrorCode LastErrorCode { get; internal set; } = ServerErrorCode.NetworkError;

            public string Role { get; internal set; }

            public Device[] Devices { get; internal set; } = new Device[0];

            public Device[] UniqueDevices { get; internal set; } = new Device[0];

            public Device[] DuplicateDevices { get; internal set; } = new Device[0];

            /// <summary>The password of the device the server lists (null when it keeps none).</summary>
            public string GetDevicePassword(int serialNumber)
            {
                return Devices.FirstOrDefault(d => d.SerialNumber == serialNumber)?.Password;
            }

            public bool HasUserRight(RightType right)
            {
                return false;
            }

            public IDataLoader GetDataLoader()
            {
                return dataLoader ?? (dataLoader = creator.Create(Server, UserCredentials, ProxyTarget.Server));
            }
        }

        private readonly RequestQueue credentialsRequester;
        private readonly IFileLoadingTaskProvider fileLoadingTaskProvider;
        private readonly IProxyDataLoaderCreator dataLoaderCreator;
        private readonly object kitsLock = new object();
        private ServerSettingsProvider serverSettingsProvider;
        private List<ServerKit> serverKits = new List<ServerKit>();

        internal ServerDeviceProvider(RequestQueue credentialsRequester, IFileLoadingTaskProvider fileLoadingTaskProvider, IProxyDataLoaderCreator dataLoaderCreator)
        {
            this.credentialsRequester = credentialsRequester;
            this.fileLoadingTaskProvider = fileLoadingTaskProvider;
            this.dataLoaderCreator = dataLoaderCreator;
        }

        /// <summary>Raised when the kits (servers, users, devices) change.</summary>
        public event EventHandler ServerListChanged;

        public string TranslatedModuleName { get; set; }

        public AGInterfaces.IAutoGRAPHShell ShellProvider { get; set; }

        /// <summary>The panel that shows each server's devices.</summary>
        public IOnlineInfoProgress OnlineInfoProgress { get; set; }

        public ReadOnlyCollection<ServerKit> ServerKits
        {
            get
            {
                lock (kitsLock)
                    return serverKits.ToList().AsReadOnly();
            }
        }

        public void SetServerSettingsProvider(ServerSettingsProvider provider)
        {
            serverSettingsProvider = provider;
        }

        /// <summary>Makes the kits again from the active servers of the settings, then signs them in (the task returned).</summary>
        public Task UpdateServers()
        {
            var kits = new List<ServerKit>();
            if (serverSettingsProvider != null)
            {
                foreach (var server in serverSettingsProvider.Where(s => s.IsActive).ToList())
                {
                    if (server is ServerWithUsers withUsers)
                        kits.AddRange(withUsers.Users.Where(u => u.IsActive).Select(u => new ServerKit(server, u.UserCredentials, dataLoaderCreator)));
                    else
                        kits.Add(new ServerKit(server, null, dataLoaderCreator));
                }
            }
            lock (kitsLock)
                serverKits = kits;
            return UpdateServerKitsAsync();
        }

        /// <summary>Signs each kit in and lists its devices, in the background.</summary>
        public Task UpdateServerKitsAsync()
        {
            return Task.Run(() => UpdateAccessibleDeviceList(CancellationToken.None));
        }

        /// <summary>Signs each kit in, lists the devices of its server, shows them on the panel and tells the device data base (on the shell's thread).</summary>
        public void UpdateAccessibleDeviceList(CancellationToken token)
        {
            var kits = ServerKits;
            foreach (var kit in kits)
            {
                token.ThrowIfCancellationRequested();
                try
                {
                    var loader = kit.GetDataLoader();
                    kit.LastErrorCode = loader.Authorization();
                    kit.Devices = kit.LastErrorCode == ServerErrorCode.Authorized
                        ? loader.GetDevices(null).SelectMany(batch => batch).ToArray()
                        : new Device[0];
                }
                catch (Exception ex) when (!(ex is OperationCanceledException))
                {
                    kit.LastErrorCode = (ex as DataLoaderException)?.ErrorCode ?? ServerErrorCode.NetworkError;
                    kit.Devices = new Device[0];
                }
            }

            // A device listed by an earlier kit is a duplicate on the later ones.
            var seen = new HashSet<int>();
            foreach (var kit in kits)
            {
                kit.UniqueDevices = kit.Devices.Where(d => seen.Add(d.SerialNumber)).ToArray();
                kit.DuplicateDevices = kit.Devices.Except(kit.UniqueDevices).ToArray();
            }

            ShowOnPanel(kits);
            ServerListChanged?.Invoke(this, EventArgs.Empty);
            ShellProvider.InvokeMethod(new Action(() => ((AGInterfaces.UI.IAutoGRAPHShell)ShellProvider).DevicesProvider.InvalidSources(SourceChangeType.DeviceInformationUpgrade)));
        }

        /// <summary>Shows the kits' devices on the panel again.</summary>
        public void UpdateServerPanels()
        {
            ShowOnPanel(ServerKits);
        }

        /// <summary>Each kit's server panel lists the devices of the scheme that its server lists.</summary>
        private void ShowOnPanel(IEnumerable<ServerKit> kits)
        {
            var panel = OnlineInfoProgress;
            if (panel == null)
                return;
            foreach (var kit in kits)
            {
                var server = panel.CreateOrGetServerPanel(kit.Host);
                if (server == null)
                    continue;
                var items = GetSchemeDevices(kit.Devices.Select(d => d.SerialNumber))
                    .Select(d => new PDeviceItem(d.Serial, null, d.ID, d.Name, d.GroupName))
                    .ToList();
                server.Initialize(kit.Server.Name ?? kit.Host, items, kit.Role, null, null);
            }
            panel.UpdateState();
        }

        /// <summary>The scheme's devices with the serial numbers given.</summary>
        private IEnumerable<ServerDeviceItem> GetSchemeDevices(IEnumerable<int> serialNumbers)
        {
            var shell = ShellProvider;
            if (shell == null)
                return new ServerDeviceItem[0];
            var wanted = new HashSet<int>(serialNumbers);
            var result = new List<ServerDeviceItem>();
            foreach (var node in shell.GetElementNodes(ElementType.Device) ?? new GroupOrElementInfo[0])
            {
                var serial = shell.GetSerialNumber(node.GUID);
                if (serial.HasValue && wanted.Contains(serial.Value))
                    result.Add(new ServerDeviceItem(node.GUID, serial.Value, node.Name, null, GetDevicePassword(null, serial.Value), false));
            }
            return result;
        }

        /// <summary>The scheme's devices of the server at the host among the serial numbers given.</summary>
        public ServerDeviceItem[] GetServerDeviceItems(string host, IEnumerable<int> serialNumbers)
        {
            var kit = ServerKits.FirstOrDefault(k => k.Host == host);
            if (kit == null)
                return new ServerDeviceItem[0];
            var listed = new HashSet<int>(kit.Devices.Select(d => d.SerialNumber));
            return GetSchemeDevices(serialNumbers.Where(listed.Contains)).ToArray();
        }

        /// <summary>The scheme's devices with the serial number.</summary>
        public IEnumerable<GroupOrElementInfo> GetDeviceInfos(int serialNumber)
        {
            var shell = ShellProvider;
            if (shell == null)
                return new GroupOrElementInfo[0];
            return (shell.GetElementNodes(ElementType.Device) ?? new GroupOrElementInfo[0])
                .Where(node => shell.GetSerialNumber(node.GUID) == serialNumber)
                .ToList();
        }

        /// <summary>The serial numbers given that some kit's server lists.</summary>
        public List<int> GetAvailableDevices(IEnumerable<int> serialNumbers)
        {
            var listed = new HashSet<int>(ServerKits.SelectMany(k => k.Devices).Select(d => d.SerialNumber));
            return serialNumbers.Where(listed.Contains).ToList();
        }

        /// <summary>The device's password the scheme keeps (the device's own settings); null when it keeps none.</summary>
        public string GetDevicePassword(string host, int serialNumber)
        {
            var shell = ShellProvider;
            if (shell == null)
                return null;
            var device = GetDeviceInfos(serialNumber).FirstOrDefault();
            if (device == null)
                return null;
            var settings = shell.GetMySettings(SettingsType.Individual, ElementType.Device, device.GUID, InheritType.ThisElement);
            return settings?.OfType<RennoNo.Module.Settings.DevIndSettings>().FirstOrDefault()?.Password;
        }

        /// <summary>The devices each server lists and the servers that refused, by end point.</summary>
        public IDeviceAccessInfo GetDevAccessInfo(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            var devices = new Dictionary<HostEndPoint, HashSet<int>>();
            var errors = new Dictionary<HostEndPoint, int>();
            foreach (var kit in ServerKits)
            {
                var endPoint = ServerExtensions.ToHostEndPoint(kit.Server, kit.UserCredentials?.Login);
                devices[endPoint] = new HashSet<int>(kit.Devices.Select(d => d.SerialNumber));
                if (kit.LastErrorCode != ServerErrorCode.Authorized)
                    errors[endPoint] = (int)kit.LastErrorCode;
            }
            return new ServerDeviceAccessInfo(devices, errors, null);
        }

        /// <summary>Asks the user for other credentials for the kit's server.</summary>
        public void ChangeUser(ServerKit serverKit)
        {
            if (serverKit.Server is ServerWithUsers server)
                credentialsRequester.Add(new ProxyDataLoaderBase(dataLoaderCreator) { Shell = (AGInterfaces.UI.IAutoGRAPHShell)ShellProvider },
                    new CredentialsRequest(server, serverKit.UserCredentials, serverKit.LastErrorCode));
        }

        /// <summary>Stops using the kit's user.</summary>
        public void Logout(ServerKit serverKit)
        {
            lock (kitsLock)
                serverKits.Remove(serverKit);
            ServerListChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Asks the user for credentials on one of the active servers with users.</summary>
        public void Login()
        {
            var servers = serverSettingsProvider?.GetActiveServersWithUsers().OfType<ServerWithUsers>().ToList();
            if (servers == null || servers.Count == 0)
                return;
            credentialsRequester.Add(new MultiServerCredentialsLoader(dataLoaderCreator) { Shell = (AGInterfaces.UI.IAutoGRAPHShell)ShellProvider },
                new MultiServerCredentialsRequest(servers));
        }
    }
}
