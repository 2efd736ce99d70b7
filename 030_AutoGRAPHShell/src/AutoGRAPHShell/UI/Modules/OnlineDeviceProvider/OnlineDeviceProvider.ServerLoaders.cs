/*
 * Rebuilds the set of device loaders from the selected tree nodes. It resolves server and local
 * data-folder entries and authenticates each accepted server. For each server it creates a proxied
 * primary loader plus any working secondary loaders, then registers the resulting devices with the
 * provider view. The view is flagged as authenticating for the whole pass, and the shared
 * authResults and deviceEnabled maps change only inside their own locks. afterChangedHandlers
 * receives the loader list only after every loader has been started, and servers with version
 * value 1000 contribute logins but get no loader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using DataLoader;
using GetModuleSettings = AGInterfaces.GetModuleSettings;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider : AutoGRAPHShell.Modules.OnlineDeviceProvider.OnlineDeviceProvider
    {
        /// <summary>
        /// infos must be non-null because Count() is called on it before anything else; any
        /// exception inside the main block is logged twice, as message and then stack trace, and
        /// rethrown.
        /// </summary>
        private void RefreshServers(GroupOrElementInfo[] infos)
        {
            var logger = ((AGInterfaces.IAutoGRAPHShell)UiShell).Logger;
            logger.LogDebug(Strings.GetServerSettings, Strings.Server, infos.Count());

            // When loaders is not empty at entry, StartLoadingServers(true) runs before any new
            // loader is built; the loaders created below are appended to the same list.
            if (loaders.Any())
            {
                logger.LogDebug(Strings.StartLoadingServersFromSettings, Strings.Server, loaders.Count);
                StartLoadingServers(true);
            }

            // One LoaderMessages instance is built from the localized str_ fields and shared by
            // every loader created in this pass.
            var messages = new LoaderMessages
            {
                Request = str_Request,
                Response = str_Response,
                ResponseTry = str_ResponseTry,
                NoDataDir = str_NoDataDir,
                Disabled = str_Disabled,
                Error = str_Error,
                ConnectionError = str_ConnectionError,
                Auth = str_Auth,
                Receiving = str_Receiving,
                RequestShort = str_RequestShort,
                Stopped = str_Stopped,
                NoNewData = str_NoNewData,
                WaitingAndContinue = str_WaitingAndContinue,
                InvalidFile = str_InvalidFile,
                MB = str_MB,
                DevicesAreLocked = str_DEVICES_ARE_LOCKED,
                NoAvailableDevices = str_NoAvailableDevices
            };

            try
            {
                // Splits infos into remote ServerItems and local DataFolderItems, with
                // GetMySettings passed as the settings lookup delegate.
                var serverSettings = ((AGInterfaces.UI.IServerInfo)this).GetServersFromNodes(infos,
                    new GetModuleSettings(((AGInterfaces.IAutoGRAPHShell)UiShell).GetMySettings));
                // View and device settings are read once for the Autonomous element with an empty
                // Guid and inherited values, and reused for every server and folder.
                var viewSettings = Helpers.To<ModIndViewSettings>(((AGInterfaces.IAutoGRAPHShell)UiShell).GetMySettings(
                    SettingsType.View, ElementType.Autonomous, default(Guid), InheritType.Inherit));
                var modSettings = Helpers.To<ModIndSettings>(((AGInterfaces.IAutoGRAPHShell)UiShell).GetMySettings(
                    SettingsType.Device, ElementType.Autonomous, default(Guid), InheritType.Inherit));

                var myPanels = UiShell.GetMyPanels();

                IDeviceProviderView view;
                // The first panel is used only when it is an OnlineDeviceProviderPanel; otherwise
                // a new ElementDataRequester is used, so the rest of the method always has a view
                // to register servers on.
                if (myPanels != null && myPanels.Any() && myPanels[0] is OnlineDeviceProviderPanel)
                    view = myPanels[0] as OnlineDeviceProviderPanel;
                else
                    view = new ElementDataRequester();

                // InAuthenticate stays true until every loader has been started near the end of
                // the try block.
                view.InAuthenticate = true;
                view.UpdateState();

                // Earlier results are discarded so only servers handled in this pass are recorded.
                lock (authResults)
                {
                    authResults.Clear();
                }

                foreach (var keyValue in serverSettings.ServerItems)
                {
                    var version = (AGInterfaces.ServerVersion)keyValue.Key.version;
                    logger.LogDebug(Strings.TryToAuthtificate, Strings.Server, keyValue.Key,
                        keyValue.Value.Length);
                    // The listed versions 0.9 through 2.0 always proceed; for any other value, one
                    // of 20 or less is skipped, and above 20 only v_3_0 and the raw value 1000 go
                    // on, so 1000 passes while 25 is skipped.
                    switch (version)
                    {
                        case AGInterfaces.ServerVersion.v_0_9:
                        case AGInterfaces.ServerVersion.v_1_0:
                        case AGInterfaces.ServerVersion.v_1_2:
                        case AGInterfaces.ServerVersion.v_1_5:
                        case AGInterfaces.ServerVersion.v_1_6:
                        case AGInterfaces.ServerVersion.v_2_0:
                            break;
                        default:
                            if ((int)version <= 20)
                                continue;
                            if (version != AGInterfaces.ServerVersion.v_3_0 && (int)version != 1000)
                                continue;
                            break;
                    }

                    // Every accepted version except v_1_0 takes the login/password path; v_1_0
                    // uses the overload that also receives modSettings and the server's device
                    // list.
                    if (version != AGInterfaces.ServerVersion.v_1_0)
                    {
                        //проверка подлинности должна работать  с выбранными логинами-паролями
                        //если не совпало, то логин-пароль, сгенерированный по имени ключа
                        var serverSetting = AuthenticateServer(LoaderTypeMapper.ToLoaderVersion(version), view, keyValue.Key,
                            viewSettings, string.Empty);
                        // An empty set keeps the Union in the deviceEnabled merge below from
                        // failing on null.
                        if (serverSetting.SecondaryLogins == null)
                            serverSetting.SecondaryLogins = new HashSet<int>();

                        // Version 1000 only adds its SecondaryLogins to deviceEnabled; it gets no
                        // loader, no view entry and no authResults entry.
                        if ((int)version != 1000)
                        {
                            // Explicit Primary and Password values win, otherwise the
                            // authenticated Login and KeyPassword are used, and the same pair is
                            // reused for every secondary host.
                            var serverEndpoint = serverSetting.Primary ?? serverSetting.Login;
                            var password = serverSetting.Password ?? serverSetting.KeyPassword;

                            string serverEndpointPathAddition = serverEndpoint;
                            // Only the primary loader is wrapped by the proxy provider for
                            // LoadFrom; secondary loaders are created directly.
                            var prim = UiShell.ProxyProvider.AttachProxy(DataLoaderFactory.Create(LoaderTypeMapper.ToLoaderVersion(version), keyValue.Key.hostName, keyValue.Key.port, serverEndpointPathAddition, password, false), ProxyTarget.LoadFrom);

                            // The view key joins the server key's string form and the endpoint, so
                            // a key rendering as S with endpoint L gives S\L\ with single
                            // backslashes.
                            string key = keyValue.Key + "\\" + serverEndpointPathAddition + "\\";
                            // A secondary host is kept only when the factory returns a loader
                            // whose IsOk is true, and its device list travels with it, so a failed
                            // host contributes neither loader nor devices.
                            var asd2 = keyValue.Key.Secondary.Select(v =>
                            {
                                return new Tuple<IDataLoader, ServerDeviceItem[]>(DataLoaderFactory.Create(LoaderTypeMapper.ToLoaderVersion(version), v.hostName, v.port, serverEndpointPathAddition, password, false), v.Devices);
                            }).Where(v => v.Item1 != null && v.Item1.IsOk == true).ToList();

                            var asd2_ = new List<IDataLoader>();
                            asd2_.AddRange(asd2.Select(v => v.Item1));

                            var asd2__ = new List<ServerDeviceItem>();
                            asd2__.AddRange(asd2.Select(v => v.Item2).SelectMany(v => v.ToList()).ToList());

                            // The primary loader goes first and is not subject to the IsOk filter,
                            // so the array given to ServerLoader always starts with it.
                            asd2_.Insert(0, prim);
                            // Only enabled devices of this server are loaded, while secondary
                            // devices join without that filter; Union drops duplicates according
                            // to ServerDeviceItem equality.
                            var mydevices = keyValue.Value.Where(v => v.IsEnabled == true);
                            ServerDeviceItem[] toArrayAllMyOne = mydevices.Select(v => v).ToArray();

                            toArrayAllMyOne = toArrayAllMyOne.Union(asd2__.ToArray()).ToArray();

                            // With no devices left, the server entry is removed from the view
                            // instead of creating a loader with nothing to load.
                            if (toArrayAllMyOne.Any() == true)
                            {
                                var regInfo = view[key];

                                // The offline flag is true only when an AuthResult exists and
                                // reports IsOffline.
                                loaders.Add(new ServerLoader(key, UiShell, regInfo,
                                    toArrayAllMyOne, messages,
                                    serverSetting.AuthResult != null && serverSetting.AuthResult.IsOffline,
                                    modSettings, asd2_.ToArray()));

                                // Devices are grouped by DeviceId, so two items with DeviceId 7
                                // and serials A and B become one PDeviceItem holding both serials.
                                var toUpdate2 = toArrayAllMyOne.GroupBy(v => v.DeviceId).ToDictionary(v => v.Key,
                                    v => new PDeviceItem(v.Select(asd => asd.Serial).ToArray()));

                                regInfo.AddDevices(toUpdate2);
                            }
                            else
                            {
                                view.ServerDelete(key);
                            }

                            // An existing entry is overwritten, so a later item with an equal key
                            // replaces the earlier result.
                            lock (authResults)
                            {
                                if (authResults.ContainsKey(keyValue.Key))
                                    authResults[keyValue.Key] = serverSetting.AuthResult;
                                else
                                    authResults.Add(keyValue.Key, serverSetting.AuthResult);
                            }
                        }

                        // The old keys and this server's secondary logins are combined, duplicates
                        // collapse, and the map is rebuilt with every entry set to true, so a key
                        // that held false before comes back as true.
                        lock (deviceEnabled)
                        {
                            var toAll = deviceEnabled.Keys.ToArray().Union(serverSetting.SecondaryLogins.ToArray());
                            deviceEnabled.Clear();
                            var serverUserLogins_ = toAll.GroupBy(v => v).ToDictionary(v => v, v => true);
                            foreach (var sul in serverUserLogins_)
                            {
                                // sul.Key is the group, so its Key is the id itself.
                                deviceEnabled.Add(sul.Key.Key, sul.Value);
                            }
                        }
                    }
                    else //v_old
                    {
                        var serverSetting = AuthenticateServer(view, keyValue.Key, viewSettings, modSettings, keyValue.Value);
                        if (serverSetting.SecondaryLogins == null)
                            serverSetting.SecondaryLogins = new HashSet<int>();

                        // v_1_0 servers use the v_1 loader with empty endpoint and password for
                        // both primary and secondary hosts.
                        var prim_ = UiShell.ProxyProvider.AttachProxy(DataLoaderFactory.Create(DataLoader.ServerVersion.v_1, keyValue.Key.hostName, keyValue.Key.port, string.Empty, string.Empty, false), ProxyTarget.LoadFrom);
                        // This key uses only the host name, so host srv gives srv followed by two
                        // backslashes, unlike the key format of the other branch.
                        var serverEndpointPathAddition_ = keyValue.Key.hostName + "\\" + string.Empty + "\\";

                        var asd2_2 = keyValue.Key.Secondary.Select(v =>
                        {
                            return new Tuple<IDataLoader, ServerDeviceItem[]>(DataLoaderFactory.Create(DataLoader.ServerVersion.v_1, v.hostName, v.port, string.Empty, string.Empty, false), v.Devices);
                        }).Where(v => v.Item1 != null && v.Item1.IsOk == true).ToList();

                        var asd2_2_ = new List<IDataLoader>();
                        asd2_2_.AddRange(asd2_2.Select(v => v.Item1));

                        var asd2__2 = new List<ServerDeviceItem>();
                        asd2__2.AddRange(asd2_2.Select(v => v.Item2).SelectMany(v => v.ToList()).ToList());

                        asd2_2_.Insert(0, prim_);

                        // Every device listed for this server is used here, without the IsEnabled
                        // filter applied in the other branch.
                        ServerDeviceItem[] toArrayAllMyOne_2 = keyValue.Value;

                        toArrayAllMyOne_2 = toArrayAllMyOne_2.Union(asd2__2.ToArray()).ToArray();

                        if (toArrayAllMyOne_2.Any() == true)
                        {
                            var regInfo = view[serverEndpointPathAddition_];

                            loaders.Add(new ServerLoader(serverEndpointPathAddition_, UiShell,
                                regInfo,
                                toArrayAllMyOne_2,
                                messages,
                                serverSetting.AuthResult != null && serverSetting.AuthResult.IsOffline,
                                modSettings, asd2_2_.ToArray()));

                            var toUpdate2 = toArrayAllMyOne_2.GroupBy(v => v.DeviceId).ToDictionary(v => v.Key,
                                v => new PDeviceItem(v.Select(asd => asd.Serial).ToArray()));

                            regInfo.AddDevices(toUpdate2);
                        }
                        else
                        {
                            view.ServerDelete(serverEndpointPathAddition_);
                        }

                        // Unlike the other branch, the auth result is recorded for every v_1_0
                        // server.
                        lock (authResults)
                        {
                            if (authResults.ContainsKey(keyValue.Key))
                                authResults[keyValue.Key] = serverSetting.AuthResult;
                            else
                                authResults.Add(keyValue.Key, serverSetting.AuthResult);
                        }

                        lock (deviceEnabled)
                        {
                            // Only the device ids of the server's own items are merged here;
                            // devices from secondary hosts are not added to deviceEnabled.
                            var toAll = deviceEnabled.Keys.ToArray().Union(keyValue.Value.Select(v => v.DeviceId));
                            deviceEnabled.Clear();
                            var serverUserLogins_ = toAll.GroupBy(v => v).ToDictionary(v => v, v => true);
                            foreach (var sul in serverUserLogins_)
                            {
                                deviceEnabled.Add(sul.Key.Key, sul.Value);
                            }
                        }
                    }
                }

                var dataFolder = ((AGInterfaces.IAutoGRAPHShell)UiShell).UserDataFolder;
                // Local data folders need no authentication; each gets a ServerDeviceLoader
                // reading from its path resolved under the user data folder, with the offline flag
                // false, and it is added even when its device list is empty.
                foreach (var localServer in serverSettings.DataFolderItems)
                {
                    logger.LogDebug(Strings.TryToAuthtificate, Strings.Server, localServer.Key,
                        localServer.Value.Length);

                    var serverItem = view[localServer.Key];
                    loaders.Add(new ServerDeviceLoader(localServer.Key, ((AGInterfaces.IAutoGRAPHShell)UiShell).GetAbsoluteFileName(dataFolder, localServer.Key, true),
                        UiShell,
                        serverItem,
                        localServer.Value.Select(v => v).ToArray(),
                        messages, false, modSettings));

                    lock (deviceEnabled)
                    {
                        var toAll = deviceEnabled.Keys.ToArray().Union(localServer.Value.Select(v => v.DeviceId));
                        deviceEnabled.Clear();
                        var serverUserLogins_ = toAll.GroupBy(v => v).ToDictionary(v => v, v => true);
                        foreach (var sul in serverUserLogins_)
                        {
                            deviceEnabled.Add(sul.Key.Key, sul.Value);
                        }
                    }
                }

                // Start is called on every entry of loaders in list order, and only after all
                // servers and folders have been processed.
                foreach (var serverLoader in loaders)
                {
                    logger.LogDebug(Strings.StartLoad, serverLoader, Strings.Servers);
                    serverLoader.Start();
                }

                if (afterChangedHandlers != null)
                {
                    // Subscribers get an array copy, so later changes to loaders do not change
                    // what they received.
                    afterChangedHandlers(loaders.ToArray());
                }

                view.InAuthenticate = false;
                view.UpdateState();
                logger.LogDebug(Strings.UpdateStateFinished, Strings.Server);
                ((AGInterfaces.IAutoGRAPHShell)UiShell).InvokeMethod(new Action(UpdateServersView));
                logger.LogDebug(Strings.RefreshFinished, Strings.Server);
            }
            catch (Exception exception)
            {
                logger.LogError(Strings.Error, exception.Message);
                logger.LogError(Strings.Error, exception.StackTrace);
                // A bare throw keeps the original stack trace for callers.
                throw;
            }
        }
    }
}
