/*
 * Turns tree nodes into per-server device lists, and makes a one-off connection that builds a
 * device list for one server. GetServersFromNodes splits nodes by flag into plain device nodes and
 * XML-described nodes and drops any without hosts. It groups group nodes by primary endpoint and
 * element nodes by full name, and a plain entry wins over an XML one on a shared key.
 * ConnectAndBuildDeviceList opens a temporary loader, requests one header per database id, saves
 * the ids that answered Ok to an encrypted offline file and returns them as an auth result.
 * GetServers and GetLoaders read the shared loaders collection under a lock on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Extenders;
using DataLoader;
using GSFNModule;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider : AutoGRAPHShell.Modules.OnlineDeviceProvider.OnlineDeviceProvider, AGInterfaces.IDeviceProvider, AGInterfaces.IAutoGRAPHModule, AGInterfaces.UI.IDeviceProvider, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.UI.IServerInfo
    {
        /// <summary>
        /// On success the holder carries the set of database ids that answered, both as SerialSet
        /// and inside a non-failed auth result; on any exception it carries only a failed auth
        /// result with an error code and message.
        /// </summary>
        private AuthResultHolder ConnectAndBuildDeviceList(IDeviceProviderView view, HostEndPoint host, ModIndViewSettings viewSettings, ModIndSettings settings, ServerDeviceItem[] items)
        {
            AuthResultHolder authenticateResult = default(AuthResultHolder);
            // The loader is always built for the v2020 protocol, with the proxy settings for the
            // login form target.
            var tempLoader = this.UiShell.ProxyProvider.AttachProxy(DataLoaderFactory.Create(ServerVersion.v2020, host.hostName, host.port), ProxyTarget.LoginForm);
            try
            {
                // The timeout is set before the header request so that an unreachable host fails
                // quickly into the catch block.
                tempLoader.ConnectionTimeout = 3000;
                // One request per distinct dbid, using the first item's path: items with dbids 5,
                // 5, 7 give two requests. Replies whose error is not Ok are dropped, and the ids
                // that remain form the set.
                var headers = tempLoader.GetDataHeader(items.GroupBy(x => x.dbid).Select(x => x.First())
                                                            .Select(x => new RequestData { path = x.path, type = DataQueryType.Header }))
                                        .Where(x => x.error == DataLoaderCommonError.Ok)
                                        .Select(x => x.dbid)
                                        .ToHashSet();
                // The offline file name depends on the host, the user data folder and the current
                // scheme GUID, and each successful call overwrites it. A write failure goes to the
                // catch block just like a failed request.
                File.WriteAllBytes(Extenders.OtherExtenders.getOfflineStoreFileName(host, GlobalSettings.userDataFolder, AppStartup.AppSettings.CurrentScheme.GUID, string.Empty), new DeviceListEncryptor().OfflineEncrypt(new DeviceListEncryptor.OfflineData(string.Empty, string.Empty, headers){
                                                                                                                                                                                                   roleName = string.Empty, showSecurity = true
                                                                                                                                                                                               }));
                // The false first argument marks success, and the same id set is passed again
                // inside the auth result.
                authenticateResult = new AuthResultHolder
                {
                    SerialSet = headers,
                    AuthResult = new ServerAuthenticateResult(false, headers, false)
                };
            }
            catch(Exception exp)
            {
                ((AGInterfaces.IAutoGRAPHShell)this.UiShell).Logger.LogError("OnlineProvider", "授权服务失败:{0} {1}", exp.Message);
                // The user sees the raw exception message under the module's name.
                AppStartup.MainWindow.ShowPopup(this.str_Name, exp.Message, PopupType.Error, null);
                // The error code is the DataLoaderException's ErrorCode when there is one,
                // otherwise 9 for any other exception type; SerialSet is left unset.
                authenticateResult = new AuthResultHolder
                {
                    AuthResult = new ServerAuthenticateResult(true, (exp is DataLoaderException) ? (int)(exp as DataLoaderException).ErrorCode : 9, exp.Message)
                };
            }

            return authenticateResult;
        }

        GetServersFromNodesResult AGInterfaces.UI.IServerInfo.GetServersFromNodes(IEnumerable<GroupOrElementInfo> nodes, GetModuleSettings getModuleSetting)
        {
            var comparer = new HostEndPointEqualityComparer();
            // A null getter is replaced by the shell's own settings getter.
            if (getModuleSetting == null)
                getModuleSetting = ((AGInterfaces.IAutoGRAPHShell)this.UiShell).GetMySettings;

            // These settings arrays are shared by every item built below rather than created per
            // item.
            var modId = new AGInterfaces.IAutoGRAPHSettings[] { new DataSortSettings(), new DataSourceSettings() };
            var modIndId = new AGInterfaces.IAutoGRAPHSettings[] { new DevIndSettings() };

            // Flag 0 nodes hold a sequence of objects, each turned into a DeviceItem; a null
            // objDevices stays null. The query is deferred, so each Where below runs the
            // deserialization again.
            var normalInter = nodes.Where(x => x.flag == 0).Select(x => new
            {
                name = x.name,
                fullName = x.fullName,
                groupOrElement = x.groupOrElement,
                type = x.flag,
                objDevices = (x.objDevices as IEnumerable<object>)?.Select(DeviceItem.Deserialize).ToArray(),
                hosts = x.Hosts?.Select(HostEndPoint.Deserialize).ToArray()
            }).Where(x => x.hosts != null && x.hosts.Length > 0);
            // Flag 1 nodes must hold an XmlNode whose AddIn.SERVERNODE child is read as the item;
            // nodes with any other flag are ignored entirely.
            var specialInter = nodes.Where(x => x.flag == 1).Select(x => new
            {
                name = x.name, fullName = x.fullName, groupOrElement = x.groupOrElement, type = x.flag,
                specialObj = XmlSerializable.GetSerializeItemFromXmlNode(((XmlNode)x.objDevices)[AddIn.SERVERNODE]),
                hosts = x.Hosts?.Select(HostEndPoint.Deserialize).ToArray()
            })

                                     .Where(x => x.hosts != null && x.hosts.Length > 0);
            // Group nodes are keyed by their primary endpoint, and the comparer decides which
            // endpoints count as the same server. Each item saves to a database entry named after
            // the node.
            var res1 = normalInter.Where(x => x.groupOrElement == true)
                                  .GroupBy(x => this.SelectPrimaryEndPoint(x.hosts), comparer)
                                  .ToDictionary(x => x.Key, x => x.Select(
                                                                          y => new ServerDeviceItem(new GSFN_IntermediateItem(y.name, y.fullName, y.groupOrElement,
                                                                                                                              new[] { new DataSaveItem(DataSaveItemType.DataBase, y.name) },
                                                                                                                              y.objDevices, modIndId, modId, null))).ToArray());
            var res2 = specialInter.Where(x => x.groupOrElement == true)
                                   .GroupBy(x => this.SelectPrimaryEndPoint(x.hosts), comparer);
            // XML groups are added only for endpoints with no plain groups, so a server that has
            // both keeps just its plain groups.
            foreach(var i in res2.ToDictionary(x => x.Key, x => x.Select(
                                                                         y => new ServerDeviceItem(new GSFN_IntermediateItem(y.name, y.fullName, y.groupOrElement,
                                                                                                                             new[] { new DataSaveItem(DataSaveItemType.DataBase, y.name) },
                                                                                                                             null, modIndId, modId, y.specialObj))).ToArray()))
                if (!res1.ContainsKey(i.Key)) res1.Add(i.Key, i.Value);

            // Element nodes are keyed by full name rather than by host.
            var res3 = normalInter.Where(x => x.groupOrElement == false).GroupBy(x => x.fullName)
                                  .ToDictionary(x => x.Key, x => x.Select(
                                                                          y => new ServerDeviceItem(new GSFN_IntermediateItem(y.name, y.fullName, y.groupOrElement,
                                                                                                                              new[] { new DataSaveItem(DataSaveItemType.DataBase, y.name) },
                                                                                                                              y.objDevices, modIndId, modId, null))).ToArray());
            var res4 = specialInter.Where(x => x.groupOrElement == false)
                                   .GroupBy(x => x.fullName)
                                   .ToDictionary(x => x.Key, x => x.Select(
                                                                           y => new ServerDeviceItem(new GSFN_IntermediateItem(y.name, y.fullName, y.groupOrElement,
                                                                                                                               new[] { new DataSaveItem(DataSaveItemType.DataBase, y.name) },
                                                                                                                               null, modIndId, modId, y.specialObj))).ToArray());
            // The same rule applies here: plain elements win over XML elements with the same full
            // name.
            foreach(var i in res4)
                if (!res3.ContainsKey(i.Key)) res3.Add(i.Key, i.Value);
            // Group results come first and element results second.
            return new GetServersFromNodesResult(res1, res3);
        }

        /// <summary>
        /// Treats the first endpoint as primary and attaches the rest to it: hosts [A, B, C] give A
        /// with Secondary [B, C]. The first entry itself is modified, not copied.
        /// </summary>
        private HostEndPoint SelectPrimaryEndPoint(HostEndPoint[] items)
        {
            // The callers in this class filter out empty host arrays, so null is not returned
            // there.
            if (!items.Any()) return null;
            var ret = items[0];
            ret.Secondary = items.Skip(1).ToArray();
            return ret;
        }

        IEnumerable<HostSetting> AGInterfaces.UI.IServerInfo.GetServers()
        {
            lock(this.loaders)
            {
                // ToArray runs inside the lock, so callers get a snapshot of the current settings
                // with null entries left out.
                return this.loaders.Select(x => x.HostSetting).Where(x => x != null).ToArray();
            }
        }

        IEnumerable<IServerLoader> AGInterfaces.UI.IServerInfo.GetLoaders()
        {
            // Unlike GetServers, this returns the loaders object itself instead of a copied array.
            lock(this.loaders)
                return this.loaders;
        }
    }
}
