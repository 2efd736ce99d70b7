/*
 * Turns selected tree nodes into per-server and per-folder device maps, asks a server for data
 * headers of its devices and writes the successful ids to an encrypted offline store file. It also
 * links endpoints into a primary with secondaries and exposes the registered loaders and their
 * server settings. LoadServerDevices works on the devices of one endpoint. GetServers and
 * GetLoaders share the Loaders collection under a lock on it.
 */
using AGInterfaces;

using AGInterfaces.UI;

using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.Extenders;

using DataLoader;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ServerVersion = DataLoader.ServerVersion;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider : global::AutoGRAPHShell.Modules.OnlineDeviceProvider.OnlineDeviceProvider, AGInterfaces.IDeviceProvider, AGInterfaces.IAutoGRAPHModule, AGInterfaces.UI.IDeviceProvider, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.UI.IServerInfo
    {
        /// <summary>
        /// Returns the ids of the given devices whose header request succeeded. Any failure is
        /// logged, shown as a popup and returned as an error result instead of being thrown.
        /// </summary>
        private AuthOutcome LoadServerDevices(
                                        IDeviceProviderView view,

                                        HostEndPoint endPoint,

                                        ModIndViewSettings viewSettings,

                                        ModIndSettings settings,

                                        ServerDeviceItem[] items)
        {
            AuthOutcome outcome = default(AuthOutcome);
            LoaderContext loaderContext = new LoaderContext();
            // The loader is routed through the shell's proxy for server traffic before any request
            // is made.
            loaderContext.DataLoader = Shell.ProxyProvider.AttachProxy(DataLoaderFactory.Create(ServerVersion.v3, endPoint.hostName, endPoint.port, "", "", false), ProxyTarget.Server);
            try
            {
                // Set before the header query so that the timeout applies to it.
                loaderContext.DataLoader.ConnectionTimeout = 3000;
                IEnumerable<ResponseDataHeader> successfulHeaders;
                // Items are grouped by serial, and only the first item of each group becomes a
                // request. For example, serials 5, 5, 7 give two requests. Only headers reporting
                // success pass the filter. The query stays lazy until the next line.
                successfulHeaders = loaderContext.DataLoader.GetDataHeader(items
                                 .GroupBy(DelegateCache.Instance.SerialOf2)
                                 .Select(DelegateCache.Instance.FirstItemOf)
                                 .Select(loaderContext.BuildRequest))
                             .Where(DelegateCache.Instance.IsSuccessful);
                // Enumerating here, inside the try, means network errors reach the catch below.
                // The set also drops duplicate ids.
                HashSet<int> layoutIndicators = new HashSet<int>(successfulHeaders.Select(DelegateCache.Instance.IdOfHeader));
                // The offline file path depends on the endpoint, the user data folder and the
                // current scheme. A failed write falls into the same catch as a failed request.
                File.WriteAllBytes(OtherExtenders.getOfflineStoreFileName(endPoint, GlobalSettings.userDataFolder, global::AppState.AppSettings.CurrentScheme.GUID, global::StringDecoder.DecodeString("", 62657)), new DeviceListEncryptor().OfflineEncrypt(new DeviceListEncryptor.OfflineData(global::StringDecoder.DecodeString("", 62657), global::StringDecoder.DecodeString("", 62657), layoutIndicators) { roleName = "", showSecurity = true }));
                // On success the ids are returned both as Serials and inside a non-error
                // authentication result.
                outcome = new AuthOutcome
                {
                    Serials = layoutIndicators,
                    AuthResult = new ServerAuthenticateResult(false, layoutIndicators, false)
                };
            }
            catch (Exception ex)
            {
                ((AGInterfaces.IAutoGRAPHShell)Shell).Logger.LogError("OnlineDeviceProvider", new object[] { "Getting layout indicators failed", ex.Message });
                // The error is shown to the user as well as logged.
                global::AppState.MainWindow.ShowPopup(str_Name, ex.Message, PopupType.Error, null);
                // The error code comes from a DataLoaderException when there is one. Any other
                // exception is reported with code 9.
                outcome = new AuthOutcome
                {
                    AuthResult = new ServerAuthenticateResult(true, (ex is DataLoaderException) ? (int)((DataLoaderException)ex).ErrorCode : 9, ex.Message)
                };
            }
            return outcome;
        }

        /// <summary>
        /// Builds two maps from the nodes: device items keyed by remote endpoint and keyed by data
        /// folder. Group nodes take precedence over element nodes on equal keys.
        /// </summary>
        GetServersFromNodesResult AGInterfaces.UI.IServerInfo.GetServersFromNodes(IEnumerable<GroupOrElementInfo> nodes, GetModuleSettings getSettings)
        {
            ItemFactoryContext factoryContext = new ItemFactoryContext();
            factoryContext.Owner = this;
            // Without a supplied delegate, settings come from the shell's own lookup.
            factoryContext.GetSettings = getSettings ?? new GetModuleSettings(((AGInterfaces.IAutoGRAPHShell)Shell).GetMySettings);
            factoryContext.DefaultSettings = new IAutoGRAPHSettings[]
            {
                new DataSortSettings(),
                new DataSourceSettings()
            };
            factoryContext.DefaultViewSettings = new IAutoGRAPHSettings[]
            {
                new DevIndSettings()
            };
            HostEndPointEqualityComparer hostEndPointEqualityComparer = new HostEndPointEqualityComparer();
            // Group nodes are kept only if their item has both a serial and a source.
            IEnumerable<GSFN_IntermediateItem> groupItems = nodes
                .Where(DelegateCache.Instance.IsGroupInfo)
                .Select(factoryContext.CreateItem)
                .Where(DelegateCache.Instance.HasSerialAndSource);
            // Element nodes are expanded with their children and kept only if they have a settings
            // source.
            IEnumerable<GSFN_IntermediateItem> elementItems = nodes
                .Where(DelegateCache.Instance.IsElementInfo)
                .Select(factoryContext.CreateItemWithChildren)
                .Where(DelegateCache.Instance.HasSettingsSource);
            // The comparer makes equal endpoints share one key, so their devices merge into one
            // array.
            Dictionary<HostEndPoint, ServerDeviceItem[]> devicesByServer = groupItems
                .Where(DelegateCache.Instance.HasRemotePoints)
                .GroupBy(factoryContext.RemoteHostOf, hostEndPointEqualityComparer)
                .ToDictionary(DelegateCache.Instance.HostOfGroup, DelegateCache.Instance.ToServerItemArray);
            foreach (KeyValuePair<HostEndPoint, ServerDeviceItem[]> serverDevices in elementItems
                         .Where(DelegateCache.Instance.RequiresRemotePoints)
                         .GroupBy(factoryContext.RemoteHostOfSource, hostEndPointEqualityComparer)
                         .ToDictionary(DelegateCache.Instance.HostOfDeviceGroup, factoryContext.BuildDevicesForFolder))
            {
                // An existing key is kept. This gives group items priority and avoids the
                // exception Add would throw on a duplicate key.
                if (!devicesByServer.ContainsKey(serverDevices.Key))
                {
                    devicesByServer.Add(serverDevices.Key, serverDevices.Value);
                }
            }
            Dictionary<string, ServerDeviceItem[]> devicesByFolder = groupItems
                .Where(DelegateCache.Instance.HasDataFolder)
                .GroupBy(DelegateCache.Instance.DataFolderOf)
                .ToDictionary(DelegateCache.Instance.FolderKey, DelegateCache.Instance.ToServerItemsByFolder);
            foreach (KeyValuePair<string, ServerDeviceItem[]> folderDevices in elementItems
                         .Where(DelegateCache.Instance.HasFolderSource)
                         .GroupBy(DelegateCache.Instance.FolderOfSource)
                         .ToDictionary(DelegateCache.Instance.FolderKeyOf, factoryContext.BuildDevicesForFolder))
            {
                // The same precedence applies to folders: a folder already filled from group items
                // is not replaced.
                if (!devicesByFolder.ContainsKey(folderDevices.Key))
                {
                    devicesByFolder.Add(folderDevices.Key, folderDevices.Value);
                }
            }
            return new GetServersFromNodesResult(devicesByServer, devicesByFolder);
        }

        /// <summary>
        /// Makes the first endpoint the primary and stores the rest as its Secondary. For example,
        /// [A, B, C] returns A with Secondary [B, C]. An empty array returns null. The first
        /// element itself is modified.
        /// </summary>
        private HostEndPoint LinkSecondaryEndPoints(HostEndPoint[] endPoints)
        {
            if (!endPoints.Any())
            {
                return null;
            }
            HostEndPoint firstEndPoint = endPoints[0];
            firstEndPoint.Secondary = (from fp in endPoints
                                select fp).Skip(1).ToArray();
            return firstEndPoint;
        }

        IEnumerable<HostSetting> AGInterfaces.UI.IServerInfo.GetServers()
        {
            lock (Loaders)
            {
                // ToArray runs while the lock is held, so the returned array is a finished
                // snapshot. Loaders without server settings are left out.
                return Loaders
                    .Select(DelegateCache.Instance.ServerInfoFromLoader)
                    .Where(DelegateCache.Instance.IsNotNullSetting)
                    .ToArray();
            }
        }

        IEnumerable<IServerLoader> AGInterfaces.UI.IServerInfo.GetLoaders()
        {
            lock (Loaders)
            {
                // Unlike GetServers, this returns the collection itself rather than a copied
                // array.
                return Loaders;
            }
        }
    }
}
