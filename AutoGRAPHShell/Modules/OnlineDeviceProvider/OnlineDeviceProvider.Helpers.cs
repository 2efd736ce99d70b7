using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AGInterfaces;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using DataLoader;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// The helpers the online device provider's server and device lookups run with: the selectors and
    /// predicates of its queries (DelegateCache), the per-call states of its lookups and logins.
    /// </summary>
    public partial class OnlineDeviceProvider
    {
        /// <summary>
        /// Connects to a further end point of a server and returns its loader with the devices it
        /// serves among the items; null when it serves none or refuses the login.
        /// </summary>
        private Tuple<IDataLoader, ServerDeviceItem[]> BuildDeviceLoader(HostEndPoint endPoint, ServerDeviceItem[] items, ModIndSettings settings, ModIndViewSettings viewSettings, IDeviceProviderView view, string stateName)
        {
            if (endPoint == null)
                return null;
            AGInterfaces.ServerVersion version = (AGInterfaces.ServerVersion)endPoint.version;
            AuthOutcome outcome = version == AGInterfaces.ServerVersion.BigP
                ? LoadServerDevices(view, endPoint, viewSettings, settings, items)
                : Authenticate(ProtocolResolver.ToLoaderVersion(version), view, endPoint, viewSettings, stateName);
            if (outcome.AuthResult == null || outcome.AuthResult.AuthRequired || outcome.Serials == null)
                return null;
            ServerDeviceItem[] served = items.Where(item => outcome.Serials.Contains(item.Serial)).Select(NewServerDeviceItem).ToArray();
            if (!served.Any())
                return null;
            IDataLoader loader = Shell.ProxyProvider.AttachProxy(DataLoaderFactory.Create(ProtocolResolver.ToLoaderVersion(version), endPoint.hostName, endPoint.port,
                outcome.FirstText ?? outcome.ThirdText ?? string.Empty, outcome.SecondText ?? outcome.FourthText ?? string.Empty, false), ProxyTarget.Other);
            return Tuple.Create(loader, served);
        }

        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            public readonly Func<ServerDeviceItem, int> SerialOf2 = item => item.Serial;
            public readonly Func<IGrouping<int, ServerDeviceItem>, ServerDeviceItem> FirstItemOf = group => group.First();
            public readonly Func<ResponseDataHeader, bool> IsSuccessful = header => header != null && header.error == DataLoaderCommonError.Ok;
            public readonly Func<ResponseDataHeader, int> IdOfHeader = header => header.dbid;

            /// <summary>A device node (no children): its own settings say where its data come from.</summary>
            public readonly Func<GroupOrElementInfo, bool> IsGroupInfo = node => node != null && (node.Children == null || node.Children.Length == 0);
            /// <summary>A folder node: its settings say where the data of the devices under it come from.</summary>
            public readonly Func<GroupOrElementInfo, bool> IsElementInfo = node => node != null && node.Children != null && node.Children.Length > 0;
            public readonly Func<GSFN_IntermediateItem, bool> HasSerialAndSource = item => item.serial.HasValue && item.settingsSource != null;
            public readonly Func<GSFN_IntermediateItem, bool> HasSettingsSource = item => item.settingsSource != null;

            public readonly Func<GSFN_IntermediateItem, bool> HasRemotePoints = IsRemote;
            public readonly Func<GSFN_IntermediateItem, bool> RequiresRemotePoints = IsRemote;
            public readonly Func<IGrouping<HostEndPoint, GSFN_IntermediateItem>, HostEndPoint> HostOfGroup = group => group.Key;
            public readonly Func<IGrouping<HostEndPoint, GSFN_IntermediateItem>, HostEndPoint> HostOfDeviceGroup = group => group.Key;
            public readonly Func<IGrouping<HostEndPoint, GSFN_IntermediateItem>, ServerDeviceItem[]> ToServerItemArray = group => group.Select(item => item.ToServerDeviceItem()).ToArray();

            public readonly Func<GSFN_IntermediateItem, bool> HasDataFolder = IsFolder;
            public readonly Func<GSFN_IntermediateItem, bool> HasFolderSource = IsFolder;
            public readonly Func<GSFN_IntermediateItem, string> DataFolderOf = item => item.settingsSource.dataFolder;
            public readonly Func<GSFN_IntermediateItem, string> FolderOfSource = item => item.settingsSource.dataFolder;
            public readonly Func<IGrouping<string, GSFN_IntermediateItem>, string> FolderKey = group => group.Key;
            public readonly Func<IGrouping<string, GSFN_IntermediateItem>, string> FolderKeyOf = group => group.Key;
            public readonly Func<IGrouping<string, GSFN_IntermediateItem>, ServerDeviceItem[]> ToServerItemsByFolder = group => group.Select(item => item.ToServerDeviceItem()).ToArray();

            public readonly Func<IServerLoader, HostSetting> ServerInfoFromLoader = loader => loader.GetServerInfo();
            public readonly Func<HostSetting, bool> IsNotNullSetting = setting => setting != null;

            private static bool IsRemote(GSFN_IntermediateItem item)
            {
                return item.settingsSource.dataSource != DataSource.FileSystem && item.settingsSource.remotePoints != null && item.settingsSource.remotePoints.Length > 0;
            }

            private static bool IsFolder(GSFN_IntermediateItem item)
            {
                return item.settingsSource.dataSource == DataSource.FileSystem && !string.IsNullOrEmpty(item.settingsSource.dataFolder);
            }
        }

        /// <summary>
        /// Builds the provider's view of scheme nodes: each device with its serial, its data source and
        /// sorting settings and its own settings (the defaults where a node has none).
        /// </summary>
        private sealed class ItemFactoryContext
        {
            public OnlineDeviceProvider Owner;
            public GetModuleSettings GetSettings;
            public IAutoGRAPHSettings[] DefaultSettings;
            public IAutoGRAPHSettings[] DefaultViewSettings;

            public GSFN_IntermediateItem CreateItem(GroupOrElementInfo node)
            {
                return new GSFN_IntermediateItem(node, SerialOf(node), SettingsOf(SettingsType.MEOSU, node, DefaultSettings), SettingsOf(SettingsType.MEOST, node, DefaultViewSettings));
            }

            public GSFN_IntermediateItem CreateItemWithChildren(GroupOrElementInfo node)
            {
                return new GSFN_IntermediateItem(node, SerialOf(node), SettingsOf(SettingsType.MEOSU, node, DefaultSettings), SettingsOf(SettingsType.MEOST, node, DefaultViewSettings), node.Children);
            }

            public HostEndPoint RemoteHostOf(GSFN_IntermediateItem item)
            {
                return Owner.LinkSecondaryEndPoints(item.settingsSource.remotePoints);
            }

            public HostEndPoint RemoteHostOfSource(GSFN_IntermediateItem item)
            {
                return Owner.LinkSecondaryEndPoints(item.settingsSource.remotePoints);
            }

            /// <summary>The devices under the folders of a group, each with the folder's data source.</summary>
            public ServerDeviceItem[] BuildDevicesForFolder<TKey>(IGrouping<TKey, GSFN_IntermediateItem> group)
            {
                return group
                    .SelectMany(folder => (folder.childrens ?? new GroupOrElementInfo[0])
                        .Select(child => new GSFN_IntermediateItem(child, SerialOf(child),
                            new IAutoGRAPHSettings[] { folder.settingsSort, folder.settingsSource },
                            SettingsOf(SettingsType.MEOST, child, DefaultViewSettings))))
                    .Where(item => item.serial.HasValue)
                    .Select(item => item.ToServerDeviceItem())
                    .ToArray();
            }

            private int? SerialOf(GroupOrElementInfo node)
            {
                return ((AGInterfaces.IAutoGRAPHShell)Owner.Shell)?.GetSerialNumber(node.GUID) ?? node.SerialNo;
            }

            private IAutoGRAPHSettings[] SettingsOf(SettingsType type, GroupOrElementInfo node, IAutoGRAPHSettings[] defaults)
            {
                IAutoGRAPHSettings[] settings = GetSettings == null ? null : GetSettings(type, ElementType.Device, node.GUID, InheritType.Inherit);
                return settings != null && settings.Length > 0 ? settings : defaults;
            }
        }

        /// <summary>The loader a server's device list is read with, and the requests it sends.</summary>
        private sealed class LoaderContext
        {
            public IDataLoader DataLoader;

            public RequestData BuildRequest(ServerDeviceItem item)
            {
                return new RequestData { path = item.Serial.ToString(), type = DataQueryType.Header };
            }
        }

        /// <summary>Who logs in to a server, where the login is told, and for which provider.</summary>
        private sealed class AuthenticationContext
        {
            public string DeviceKey;
            public IDeviceProviderView ShellLog;
            public string LogKey;
            public OnlineDeviceProvider Provider;

            /// <summary>Tells the server's version (or that it gives none) in the server's panel.</summary>
            public void ReportVersion(Task<Version> task)
            {
                string text = task.Status == TaskStatus.RanToCompletion && task.Result != null
                    ? string.Format(Provider.str_VersionKnown, task.Result)
                    : Provider.str_VersionUnknown;
                ShellLog[LogKey].StartLoading(text, null);
            }
        }

        /// <summary>One login to a server: its loader and the first error of the requests it runs.</summary>
        private sealed class AuthenticationState
        {
            public AuthenticationContext Reporter;
            public IDataLoader Loader;
            public Exception LastError;

            public GetDeviceListResult FetchDeviceList()
            {
                try
                {
                    return Loader.GetDeviceList(null);
                }
                catch (Exception ex)
                {
                    LastError = LastError ?? ex;
                    return null;
                }
            }

            public Dictionary<string, UserAttributeValue> FetchAttrValues()
            {
                // A server that keeps no user attributes gives no roles: not an error of the login.
                try
                {
                    return Loader.GetUserAttributeValues();
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
    }
}
