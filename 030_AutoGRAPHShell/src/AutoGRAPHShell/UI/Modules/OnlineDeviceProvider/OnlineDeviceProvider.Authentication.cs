using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using DataLoader;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AGInterfaces;
using System.Linq;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
	public partial class OnlineDeviceProvider : AutoGRAPHShell.Modules.OnlineDeviceProvider.OnlineDeviceProvider, AGInterfaces.IDeviceProvider, AGInterfaces.IAutoGRAPHModule, AGInterfaces.UI.IDeviceProvider, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.UI.IServerInfo
	{
        public void PhotoMakeRequest(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid deviceGuid, int CameraNum, CameraType CameraType)
        {
            int? serialNumber = coreShell.GetSerialNumber(deviceGuid);
            var hostName = ResolveHostName(deviceGuid);
            HostSetting myHost = GetServers().FirstOrDefault(_ => _.Host == hostName);
            if (myHost != null && serialNumber != null)
            {
                var provider = ((AGInterfaces.UI.IAutoGRAPHShell)coreShell).ProxyProvider.AttachProxy(DataLoader.DataLoaderFactory.Create(LoaderTypeMapper.mhc(myHost.Version), myHost.Host,
                                                                              myHost.Port, myHost.Login, myHost.Password, false),
                                                               ProxyTarget.Command);
                if (provider != null)
                    provider.PhotoMakeAsync((int)serialNumber, CameraNum, CameraType);
            }
        }

        private string ResolveHostName(Guid serverID)
        {
            var settingsCollection = coreShell.GetMySettings(SettingsType.DataSource, ElementType.Server, serverID, InheritType.LocalOnly);
            if (settingsCollection != null && settingsCollection.Any())
            {
                var dataSourceSettings = settingsCollection.OfType<DataSourceSettings>().FirstOrDefault();
                if(dataSourceSettings?.remotePoints != null && dataSourceSettings.remotePoints.Any())
                    return dataSourceSettings.remotePoints[0].hostName;
            }
            return string.Empty;
        }

        private ServerAuthenticateResult AuthenticateServer(DataLoader.ServerVersion myVersion, IDeviceProviderView authItems, HostEndPoint hostEndPoint, string login, string password, string endPointKey)
        {
            try
            {
                if (myVersion == DataLoader.ServerVersion.ORV)
                {
                    var authResult = (DataLoader.ServerErrorCode)accessInfo.Authenticate(hostEndPoint.hostName, hostEndPoint.port, login, password);
                    return authResult == DataLoader.ServerErrorCode.Ok
                               ? new ServerAuthenticateResult(false, new HashSet<int>(), false)
                               : new ServerAuthenticateResult(true, (int)authResult, Lang.en_US_Default.Translate(Localizable.serverAccessDenied));
                }

                var provider = UiShell.ProxyProvider.AttachProxy(DataLoader.DataLoaderFactory.Create(myVersion, hostEndPoint.hostName,
                                                                                                   hostEndPoint.port, login,
                                                                                                   password, false),
                                                               ProxyTarget.Command);
                provider.ConnectionTimeout = 5 * 1000;

                Exception deviceListException = null;
                var devTask = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        return provider.GetDeviceList();
                    }
                    catch (Exception error)
                    {
                        deviceListException = error;
                        return null;
                    }
                });
                var roleTask = Task.Factory.StartNew(() =>
                {
                    return provider.GetUserAttributes();
                });
                Task.WaitAll(devTask, roleTask);
                if (deviceListException != null) throw deviceListException is AggregateException ? (deviceListException as AggregateException).Flatten() : deviceListException;
                var deviceListResult = devTask.Result;
                var roleNameString = roleTask.Result != null && roleTask.Result.ContainsKey("ROLENAME") ? roleTask.Result["ROLENAME"].Value : null;

                File.WriteAllBytes(OtherExtenders.getOfflineStoreFileName(hostEndPoint, GlobalSettings.userDataFolder, AppStartup.AppSettings.CurrentScheme.GUID, login), 
                                    new DeviceListEncryptor().OfflineEncrypt(new DeviceListEncryptor.OfflineData(login, password, deviceListResult.Items)
                                                                             {
                                                                                 roleName = roleNameString,
                                                                                 showSecurity = deviceListResult.UserRights.HasFlag(UserRights.SecuritySettings)
                                                                             }));
                if (String.IsNullOrEmpty(endPointKey))
                    endPointKey = (hostEndPoint != null ? hostEndPoint.ToString() : null) + (!String.IsNullOrEmpty(login) ? ". Login:" + login + ":" : "");
                authItems[endPointKey].AddItem(String.Format(str_Auth, deviceListResult.Items.Count), null);
                authItems[endPointKey].AddItem(str_RoleName + ": " + (!String.IsNullOrEmpty(roleNameString) ? roleNameString : str_RoleNotSet), null);
                var result = new ServerAuthenticateResult(false, deviceListResult.Items, false) { RoleName = roleNameString, ShowSecurityTab = deviceListResult.UserRights.HasFlag(UserRights.SecuritySettings), SupportRoles = roleTask.Result != null };
                provider.GetServerVersionAsync().ContinueWith((Task<Version> versionTask) => { });
                UiShell.ServerLog(AGInterfaces.UI.ServerLog.AuthenticateNetIniMessage, new HostSetting
                {
                    Host = hostEndPoint.hostName,
                    Port = hostEndPoint.port,
                    Login = login,
                    Password = password,
                    Version = AGInterfaces.ServerVersion.Undefine
                });
                return result;

            }
            catch (DataLoader.DataLoaderException ex)
            {
                if (ex.ErrorCode == ServerErrorCode.SessionExpired)
                    return FallBackToOffline(ex, authItems, hostEndPoint, login, password, endPointKey);

                var msg = string.Format(str_Error, ex.ErrorCode);
                authItems[endPointKey].AddItem(msg, null);
                UiShell.ShowPopup(str_Name, msg, true);
                return new ServerAuthenticateResult(true, (int)ex.ErrorCode, msg);
            }
#if !DEBUG
            catch (Exception ex)
            {
                return FallBackToOffline(ex, authItems, hostEndPoint, login, password, endPointKey);
            }
#endif
        }

        private ServerAuthenticateResult FallBackToOffline(Exception ex, IDeviceProviderView authItems, HostEndPoint hostEndPoint, string login, string password, string endPointKey)
        {
            AggregateException aggregateException = ex as AggregateException;
            if (aggregateException != null)
            {
                ex = (ex as AggregateException).InnerException;
            }
            var message = string.Format(str_Error, ex.Message);
            authItems[endPointKey].AddItem(message, null);

            if (AppStartup.AppSettings.CurrentScheme == null)
                return new ServerAuthenticateResult(true, (int)ServerErrorCode.SeverServerError, "");

            var dlistFileName = OtherExtenders.getOfflineStoreFileName(hostEndPoint, GlobalSettings.userDataFolder, AppStartup.AppSettings.CurrentScheme.GUID, login);
            if (File.Exists(dlistFileName))
            {
                var dlistInfo = new DeviceListEncryptor().OfflineDecrypt(login, password, File.ReadAllBytes(dlistFileName));
                if (dlistInfo != null)
                {
                    message = string.Format(str_Error, str_Offline);
                    authItems[endPointKey].AddItem(message, null);

                    UiShell.ShowPopup(str_Name, (hostEndPoint != null ? hostEndPoint.ToString() : null) + Environment.NewLine + str_Offline, true);
                    return new ServerAuthenticateResult(false, dlistInfo.deviceList, true)
                    {
                        RoleName = dlistInfo.roleName,
                        ShowSecurityTab = dlistInfo.showSecurity
                    };
                }
            }
            else
                UiShell.ShowPopup(str_Name, ex.Message, true);
            return new ServerAuthenticateResult(true, (int)ServerErrorCode.SeverServerError, message);
        }
	}
}
