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
        private AuthOutcome LoadServerDevices(
                                        IDeviceProviderView view,

                                        HostEndPoint endPoint,

                                        ModIndViewSettings viewSettings,

                                        ModIndSettings settings,

                                        ServerDeviceItem[] items)
        {
            AuthOutcome outcome = default(AuthOutcome);
            LoaderContext loaderContext = new LoaderContext();
            loaderContext.DataLoader = Shell.ProxyProvider.AttachProxy(DataLoaderFactory.Create(ServerVersion.v3, endPoint.hostName, endPoint.port, "", "", false), ProxyTarget.Server);
            try
            {
                loaderContext.DataLoader.ConnectionTimeout = 3000;
                IEnumerable<ResponseDataHeader> enumerable;
                enumerable = loaderContext.DataLoader.GetDataHeader(items
                                 .GroupBy(DelegateCache.Instance.SerialOf2)
                                 .Select(DelegateCache.Instance.FirstItemOf)
                                 .Select(loaderContext.BuildRequest))
                             .Where(DelegateCache.Instance.IsSuccessful);
                HashSet<int> layoutIndicators = new HashSet<int>(enumerable.Select(DelegateCache.Instance.IdOfHeader));
                File.WriteAllBytes(OtherExtenders.getOfflineStoreFileName(endPoint, GlobalSettings.userDataFolder, global::AppState.AppSettings.CurrentScheme.GUID, global::StringDecoder.DecodeString("", 62657)), new DeviceListEncryptor().OfflineEncrypt(new DeviceListEncryptor.OfflineData(global::StringDecoder.DecodeString("", 62657), global::StringDecoder.DecodeString("", 62657), layoutIndicators) { roleName = "", showSecurity = true }));
                outcome = new AuthOutcome
                {
                    Serials = layoutIndicators,
                    AuthResult = new ServerAuthenticateResult(false, layoutIndicators, false)
                };
            }
            catch (Exception ex)
            {
                ((AGInterfaces.IAutoGRAPHShell)Shell).Logger.LogError("OnlineDeviceProvider", new object[] { "Getting layout indicators failed", ex.Message });
                global::AppState.MainWindow.ShowPopup(str_Name, ex.Message, PopupType.Error, null);
                outcome = new AuthOutcome
                {
                    AuthResult = new ServerAuthenticateResult(true, (ex is DataLoaderException) ? (int)((DataLoaderException)ex).ErrorCode : 9, ex.Message)
                };
            }
            return outcome;
        }

        GetServersFromNodesResult AGInterfaces.UI.IServerInfo.GetServersFromNodes(IEnumerable<GroupOrElementInfo> nodes, GetModuleSettings getSettings)
        {
            ItemFactoryContext factoryContext = new ItemFactoryContext();
            factoryContext.Owner = this;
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
            IEnumerable<GSFN_IntermediateItem> enumerable = nodes
                .Where(DelegateCache.Instance.IsGroupInfo)
                .Select(factoryContext.CreateItem)
                .Where(DelegateCache.Instance.HasSerialAndSource);
            IEnumerable<GSFN_IntermediateItem> source = nodes
                .Where(DelegateCache.Instance.IsElementInfo)
                .Select(factoryContext.CreateItemWithChildren)
                .Where(DelegateCache.Instance.HasSettingsSource);
            Dictionary<HostEndPoint, ServerDeviceItem[]> dictionary = enumerable
                .Where(DelegateCache.Instance.HasRemotePoints)
                .GroupBy(factoryContext.RemoteHostOf, hostEndPointEqualityComparer)
                .ToDictionary(DelegateCache.Instance.HostOfGroup, DelegateCache.Instance.ToServerItemArray);
            foreach (KeyValuePair<HostEndPoint, ServerDeviceItem[]> item in source
                         .Where(DelegateCache.Instance.RequiresRemotePoints)
                         .GroupBy(factoryContext.RemoteHostOfSource, hostEndPointEqualityComparer)
                         .ToDictionary(DelegateCache.Instance.HostOfDeviceGroup, factoryContext.BuildDevicesForFolder))
            {
                if (!dictionary.ContainsKey(item.Key))
                {
                    dictionary.Add(item.Key, item.Value);
                }
            }
            Dictionary<string, ServerDeviceItem[]> dictionary3 = enumerable
                .Where(DelegateCache.Instance.HasDataFolder)
                .GroupBy(DelegateCache.Instance.DataFolderOf)
                .ToDictionary(DelegateCache.Instance.FolderKey, DelegateCache.Instance.ToServerItemsByFolder);
            foreach (KeyValuePair<string, ServerDeviceItem[]> item2 in source
                         .Where(DelegateCache.Instance.HasFolderSource)
                         .GroupBy(DelegateCache.Instance.FolderOfSource)
                         .ToDictionary(DelegateCache.Instance.FolderKeyOf, factoryContext.BuildDevicesForFolder))
            {
                if (!dictionary3.ContainsKey(item2.Key))
                {
                    dictionary3.Add(item2.Key, item2.Value);
                }
            }
            return new GetServersFromNodesResult(dictionary, dictionary3);
        }

        private HostEndPoint LinkSecondaryEndPoints(HostEndPoint[] endPoints)
        {
            if (!endPoints.Any())
            {
                return null;
            }
            HostEndPoint result = endPoints[0];
            result.Secondary = (from fp in endPoints
                                select fp).Skip(1).ToArray();
            return result;
        }

        IEnumerable<HostSetting> AGInterfaces.UI.IServerInfo.GetServers()
        {
            lock (Loaders)
            {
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
                return Loaders;
            }
        }
    }
}
