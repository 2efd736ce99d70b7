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
using System.Threading.Tasks;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider : AutoGRAPHShell.Modules.OnlineDeviceProvider.OnlineDeviceProvider, AGInterfaces.IDeviceProvider, AGInterfaces.IAutoGRAPHModule, AGInterfaces.UI.IDeviceProvider, AGInterfaces.UI.IAutoGRAPHModule, IServerInfo
    {
        public void PhotoMakeRequest(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid deviceGuid, int CameraNum, CameraType CameraType)
        {
            HostSetting hostSetting;
            int? num2;
            HostMatcher hostMatcher;
            IDataLoader dataLoader;
            hostMatcher = new HostMatcher();
            hostMatcher.TargetHost = GetRemoteHostName(deviceGuid);
            hostSetting = GetServers().FirstOrDefault(hostMatcher.MatchesTargetHost);
            num2 = autoGraphShell.GetSerialNumber(deviceGuid);
            if (hostSetting == null)
            {
                return;
            }
            if (!num2.HasValue)
            {
                return;
            }
            dataLoader = ((AGInterfaces.UI.IAutoGRAPHShell)autoGraphShell).ProxyProvider.AttachProxy(DataLoaderFactory.Create(ProtocolResolver.ToLoaderVersion(hostSetting.Version), hostSetting.Host, hostSetting.Port, hostSetting.Login, hostSetting.Password, false), ProxyTarget.Server);
            if (dataLoader != null)
            {
                dataLoader.PhotoMakeAsync(num2.Value, CameraNum, CameraType);
            }
        }

        private string GetRemoteHostName(Guid deviceGuid)
        {
            IAutoGRAPHSettings[] source;
            DataSourceSettings dataSourceSettings;
            HostEndPoint[] remotePoints;
            source = autoGraphShell.GetMySettings(SettingsType.DataSource, ElementType.Device, deviceGuid, InheritType.Inherit);
            if (source == null || !source.Any())
            {
                return string.Empty;
            }
            dataSourceSettings = source.OfType<DataSourceSettings>().FirstOrDefault();
            if (dataSourceSettings == null)
            {
                return string.Empty;
            }
            remotePoints = dataSourceSettings.remotePoints;
            if (remotePoints == null || !remotePoints.Any())
            {
                return string.Empty;
            }
            return remotePoints[0].hostName;
        }

        private ServerAuthenticateResult AuthenticateServer(DataLoader.ServerVersion version, IDeviceProviderView view, HostEndPoint host, string login, string password, string logKey)
        {
            Task<GetDeviceListResult> task = null;
            Task<Dictionary<string, UserAttributeValue>> task2 = null;
            ServerAuthenticateResult result = null;
            AuthenticationContext authenticationContext = new AuthenticationContext();
            authenticationContext.DeviceKey = login;
            authenticationContext.ShellLog = view;
            authenticationContext.LogKey = logKey;
            authenticationContext.Provider = this;
            AuthenticationState authenticationState;
            GetDeviceListResult getDeviceListResult;
            string text;
            ServerErrorCode serverErrorCode;
            string text2;
            try
            {
                authenticationState = new AuthenticationState();
                authenticationState.Reporter = authenticationContext;
                if (version == DataLoader.ServerVersion.V17)
                {
                    serverErrorCode = (ServerErrorCode)accessInfo.Authenticate(host.hostName, host.port, authenticationState.Reporter.DeviceKey, password);
                    result = ((serverErrorCode == 0) ? new ServerAuthenticateResult(false, new HashSet<int>(), false) : new ServerAuthenticateResult(true, (int)serverErrorCode, StringDecoder.DecodeString("", 62496)));
                    return result;
                }
                authenticationState.Loader = Shell.ProxyProvider.AttachProxy(DataLoaderFactory.Create(version, host.hostName, host.port, authenticationState.Reporter.DeviceKey, password, false), ProxyTarget.Server);
                authenticationState.Loader.ConnectionTimeout = 5000;
                authenticationState.LastError = null;
                task = Task.Factory.StartNew<GetDeviceListResult>(authenticationState.FetchDeviceList);
                task2 = Task.Factory.StartNew<Dictionary<string, UserAttributeValue>>(authenticationState.FetchAttrValues);
                Task.WaitAll(task, task2);
                if (authenticationState.LastError != null)
                {
                    throw authenticationState.LastError is AggregateException ? ((AggregateException)authenticationState.LastError).Flatten() : authenticationState.LastError;
                }
                getDeviceListResult = task.Result;
                text = ((task2.Result != null && task2.Result.ContainsKey(StringDecoder.DecodeString("", 62522))) ? task2.Result[StringDecoder.DecodeString("", 62522)].Value : null);
                File.WriteAllBytes(OtherExtenders.getOfflineStoreFileName(host, GlobalSettings.userDataFolder, AppState.AppSettings.CurrentScheme.GUID, authenticationState.Reporter.DeviceKey), new DeviceListEncryptor().OfflineEncrypt(new DeviceListEncryptor.OfflineData(authenticationState.Reporter.DeviceKey, password, getDeviceListResult.Items)
                {
                    roleName = text,
                    showSecurity = getDeviceListResult.UserRights.HasFlag(UserRights.XXTDevices)
                }));
                if (string.IsNullOrEmpty(authenticationState.Reporter.LogKey))
                {
                    authenticationState.Reporter.LogKey = (host?.ToString()) + (string.IsNullOrEmpty(authenticationState.Reporter.DeviceKey) ? "" : StringDecoder.DecodeString("", 62930) + authenticationState.Reporter.DeviceKey + StringDecoder.DecodeString("", 59603));
                }
                authenticationState.Reporter.ShellLog[authenticationState.Reporter.LogKey].StartLoading(string.Format(str_Auth, getDeviceListResult.Items.Count), null);
                authenticationState.Reporter.ShellLog[authenticationState.Reporter.LogKey].StartLoading(str_RoleName + StringDecoder.DecodeString("", 60782) + (string.IsNullOrEmpty(text) ? str_RoleNotSet : text), null);
                authenticationState.Loader.GetServerVersionAsync().ContinueWith(new Action<Task<Version>>(authenticationState.Reporter.ReportVersion));
                Shell.ServerLog(AGInterfaces.UI.ServerLog.APIConnect, new HostSetting
                {
                    Host = host.hostName,
                    Port = host.port,
                    Login = authenticationState.Reporter.DeviceKey,
                    Password = password,
                    Version = AGInterfaces.ServerVersion.V17
                });
                result = new ServerAuthenticateResult(false, getDeviceListResult.Items, false)
                {
                    RoleName = text,
                    ShowSecurityTab = getDeviceListResult.UserRights.HasFlag(UserRights.XXTDevices),
                    SupportRoles = (task2.Result != null)
                };
            }
            catch (DataLoaderException ex)
            {
                if (ex.ErrorCode == ServerErrorCode.ConnectionError)
                {
                    return HandleAuthenticationFailure(ex, authenticationContext.ShellLog, host, authenticationContext.DeviceKey, password, authenticationContext.LogKey);
                }
                text2 = string.Format(str_Error, ex.ErrorCode);
                authenticationContext.ShellLog[authenticationContext.LogKey].StartLoading(text2, null);
                Shell.ShowPopup(str_Name, text2, true);
                result = new ServerAuthenticateResult(true, (int)ex.ErrorCode, text2);
            }
            catch (Exception ex2)
            {
                result = HandleAuthenticationFailure(ex2, authenticationContext.ShellLog, host, authenticationContext.DeviceKey, password, authenticationContext.LogKey);
            }
            return result;
        }

        private ServerAuthenticateResult HandleAuthenticationFailure(Exception pantry, IDeviceProviderView handlerPantry, HostEndPoint hostPantry, string loginPantry, string passwordPantry, string hashPantry)
        {
            AggregateException ex = pantry as AggregateException;
            string text;
            string text2;
            DeviceListEncryptor.OfflineData offlineData;
            if (ex != null)
            {
                pantry = ex.InnerException;
            }
            text = string.Format(str_Error, pantry.Message);
            handlerPantry[hashPantry].StartLoading(text, null);
            if (AppState.AppSettings.CurrentScheme == null)
            {
                return new ServerAuthenticateResult(true, 9, "");
            }
            text2 = OtherExtenders.getOfflineStoreFileName(hostPantry, GlobalSettings.userDataFolder, AppState.AppSettings.CurrentScheme.GUID, loginPantry);
            if (!File.Exists(text2))
            {
                Shell.ShowPopup(str_Name, pantry.Message, true);
                return new ServerAuthenticateResult(true, 9, text);
            }
            offlineData = new DeviceListEncryptor().OfflineDecrypt(loginPantry, passwordPantry, File.ReadAllBytes(text2));
            if (offlineData == null)
            {
                return new ServerAuthenticateResult(true, 9, text);
            }
            text = string.Format(str_Error, str_Offline);
            handlerPantry[hashPantry].StartLoading(text, null);
            Shell.ShowPopup(str_Name, ((hostPantry == null) ? null : hostPantry.ToString()) + Environment.NewLine + str_Offline, true);
            return new ServerAuthenticateResult(false, offlineData.deviceList, true)
            {
                RoleName = offlineData.roleName,
                ShowSecurityTab = offlineData.showSecurity
            };
        }
    }
}
