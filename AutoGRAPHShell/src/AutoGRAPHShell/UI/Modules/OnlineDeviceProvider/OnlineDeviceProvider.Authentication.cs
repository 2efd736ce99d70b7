/*
 * Authenticates a device-provider account against a server and requests a photo from a device's
 * camera. AuthenticateServer checks V17 servers through accessInfo. For other versions it fetches
 * the device list and user attributes in parallel through a proxied data loader, then writes them
 * to an encrypted per-login offline file. When authentication fails, HandleAuthenticationFailure
 * logs the error and tries to decrypt that file, returning its device list as an offline result.
 * PhotoMakeRequest resolves the device's server by matching the first remote endpoint from its
 * DataSource settings against GetServers().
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
using System.Threading.Tasks;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider : AutoGRAPHShell.Modules.OnlineDeviceProvider.OnlineDeviceProvider, AGInterfaces.IDeviceProvider, AGInterfaces.IAutoGRAPHModule, AGInterfaces.UI.IDeviceProvider, AGInterfaces.UI.IAutoGRAPHModule, IServerInfo
    {
        public void PhotoMakeRequest(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid deviceGuid, int CameraNum, CameraType CameraType)
        {
            HostSetting hostSetting;
            int? serialNumber;
            HostMatcher hostMatcher;
            IDataLoader dataLoader;
            // The matcher's target is the device's first remote host name, and the first server
            // setting that matches it supplies the address, credentials and protocol version.
            hostMatcher = new HostMatcher();
            hostMatcher.TargetHost = GetRemoteHostName(deviceGuid);
            hostSetting = GetServers().FirstOrDefault(hostMatcher.MatchesTargetHost);
            serialNumber = autoGraphShell.GetSerialNumber(deviceGuid);
            // Both a matching server and a serial number are required; without either the request
            // is dropped silently, with no log or popup.
            if (hostSetting == null)
            {
                return;
            }
            if (!serialNumber.HasValue)
            {
                return;
            }
            // The loader version is derived from the server setting's Version through
            // ProtocolResolver, and the loader is wrapped by the shell's server proxy before use.
            dataLoader = ((AGInterfaces.UI.IAutoGRAPHShell)autoGraphShell).ProxyProvider.AttachProxy(DataLoaderFactory.Create(ProtocolResolver.ToLoaderVersion(hostSetting.Version), hostSetting.Host, hostSetting.Port, hostSetting.Login, hostSetting.Password, false), ProxyTarget.Server);
            if (dataLoader != null)
            {
                dataLoader.PhotoMakeAsync(serialNumber.Value, CameraNum, CameraType);
            }
        }

        /// <summary>
        /// Returns string.Empty when the device has no inherited DataSource settings, none of them
        /// is a DataSourceSettings, or it lists no remote points; otherwise only the first
        /// endpoint's host name is used.
        /// </summary>
        private string GetRemoteHostName(Guid deviceGuid)
        {
            IAutoGRAPHSettings[] source;
            DataSourceSettings dataSourceSettings;
            HostEndPoint[] remotePoints;
            // InheritType.Inherit lets settings inherited from parent elements count, not only
            // those set on the device itself.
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

        /// <summary>
        /// Returns a result whose first argument is true on failure, with an error code and
        /// message. On success it carries the device list, role name and security-tab flag.
        /// Connection problems and unexpected exceptions are routed to HandleAuthenticationFailure
        /// for the offline fallback.
        /// </summary>
        private ServerAuthenticateResult AuthenticateServer(DataLoader.ServerVersion version, IDeviceProviderView view, HostEndPoint host, string login, string password, string logKey)
        {
            Task<GetDeviceListResult> deviceListTask = null;
            Task<Dictionary<string, UserAttributeValue>> attrValuesTask = null;
            ServerAuthenticateResult result = null;
            // The context is built outside the try so the catch blocks can still reach the log
            // view, login and log key after a failure.
            AuthenticationContext authenticationContext = new AuthenticationContext();
            authenticationContext.DeviceKey = login;
            authenticationContext.ShellLog = view;
            authenticationContext.LogKey = logKey;
            authenticationContext.Provider = this;
            AuthenticationState authenticationState;
            GetDeviceListResult getDeviceListResult;
            string userRoleName;
            ServerErrorCode serverErrorCode;
            string errorMessage;
            try
            {
                authenticationState = new AuthenticationState();
                authenticationState.Reporter = authenticationContext;
                // V17 servers skip the loader entirely: a zero error code yields success with an
                // empty device set, and any other code is returned as the failure code.
                if (version == DataLoader.ServerVersion.V17)
                {
                    serverErrorCode = (ServerErrorCode)accessInfo.Authenticate(host.hostName, host.port, authenticationState.Reporter.DeviceKey, password);
                    result = ((serverErrorCode == 0) ? new ServerAuthenticateResult(false, new HashSet<int>(), false) : new ServerAuthenticateResult(true, (int)serverErrorCode, StringDecoder.DecodeString("", 62496)));
                    return result;
                }
                authenticationState.Loader = Shell.ProxyProvider.AttachProxy(DataLoaderFactory.Create(version, host.hostName, host.port, authenticationState.Reporter.DeviceKey, password, false), ProxyTarget.Server);
                // A 5000 ms connection timeout bounds each server call made by the two fetches
                // below.
                authenticationState.Loader.ConnectionTimeout = 5000;
                authenticationState.LastError = null;
                // The device list and the user attributes are fetched concurrently on the shared
                // state, and WaitAll blocks until both finish.
                deviceListTask = Task.Factory.StartNew<GetDeviceListResult>(authenticationState.FetchDeviceList);
                attrValuesTask = Task.Factory.StartNew<Dictionary<string, UserAttributeValue>>(authenticationState.FetchAttrValues);
                Task.WaitAll(deviceListTask, attrValuesTask);
                // An error recorded on the shared state is rethrown, flattened when it is an
                // AggregateException, so it reaches the catch blocks below.
                if (authenticationState.LastError != null)
                {
                    throw authenticationState.LastError is AggregateException ? ((AggregateException)authenticationState.LastError).Flatten() : authenticationState.LastError;
                }
                getDeviceListResult = deviceListTask.Result;
                // The role name is the value stored under one fixed attribute key; it stays null
                // when the attribute fetch returned null or lacks that key.
                userRoleName = ((attrValuesTask.Result != null && attrValuesTask.Result.ContainsKey(StringDecoder.DecodeString("", 62522))) ? attrValuesTask.Result[StringDecoder.DecodeString("", 62522)].Value : null);
                // Every successful online login overwrites the offline file for this host, user
                // data folder, scheme GUID and login. The file holds the login, password, device
                // items, role name and whether the XXTDevices right is granted, and it is what
                // HandleAuthenticationFailure later decrypts.
                File.WriteAllBytes(OtherExtenders.getOfflineStoreFileName(host, GlobalSettings.userDataFolder, AppState.AppSettings.CurrentScheme.GUID, authenticationState.Reporter.DeviceKey), new DeviceListEncryptor().OfflineEncrypt(new DeviceListEncryptor.OfflineData(authenticationState.Reporter.DeviceKey, password, getDeviceListResult.Items)
                {
                    roleName = userRoleName,
                    showSecurity = getDeviceListResult.UserRights.HasFlag(UserRights.XXTDevices)
                }));
                // When the caller gave no log key, one is built from the host text, with the login
                // appended between fixed delimiters only when the login is non-empty.
                if (string.IsNullOrEmpty(authenticationState.Reporter.LogKey))
                {
                    authenticationState.Reporter.LogKey = (host?.ToString()) + (string.IsNullOrEmpty(authenticationState.Reporter.DeviceKey) ? "" : StringDecoder.DecodeString("", 62930) + authenticationState.Reporter.DeviceKey + StringDecoder.DecodeString("", 59603));
                }
                authenticationState.Reporter.ShellLog[authenticationState.Reporter.LogKey].StartLoading(string.Format(str_Auth, getDeviceListResult.Items.Count), null);
                authenticationState.Reporter.ShellLog[authenticationState.Reporter.LogKey].StartLoading(str_RoleName + StringDecoder.DecodeString("", 60782) + (string.IsNullOrEmpty(userRoleName) ? str_RoleNotSet : userRoleName), null);
                // The server version is requested without waiting; the context reports it from a
                // continuation once the call completes.
                authenticationState.Loader.GetServerVersionAsync().ContinueWith(new Action<Task<Version>>(authenticationState.Reporter.ReportVersion));
                Shell.ServerLog(AGInterfaces.UI.ServerLog.APIConnect, new HostSetting
                {
                    Host = host.hostName,
                    Port = host.port,
                    Login = authenticationState.Reporter.DeviceKey,
                    Password = password,
                    Version = AGInterfaces.ServerVersion.V17
                });
                // SupportRoles is true exactly when the attribute fetch returned a dictionary,
                // even if it had no role entry.
                result = new ServerAuthenticateResult(false, getDeviceListResult.Items, false)
                {
                    RoleName = userRoleName,
                    ShowSecurityTab = getDeviceListResult.UserRights.HasFlag(UserRights.XXTDevices),
                    SupportRoles = (attrValuesTask.Result != null)
                };
            }
            catch (DataLoaderException ex)
            {
                // Only connection errors fall back to offline data; any other server error code is
                // logged, shown in a popup and returned as the failure code.
                if (ex.ErrorCode == ServerErrorCode.ConnectionError)
                {
                    return HandleAuthenticationFailure(ex, authenticationContext.ShellLog, host, authenticationContext.DeviceKey, password, authenticationContext.LogKey);
                }
                errorMessage = string.Format(str_Error, ex.ErrorCode);
                authenticationContext.ShellLog[authenticationContext.LogKey].StartLoading(errorMessage, null);
                Shell.ShowPopup(str_Name, errorMessage, true);
                result = new ServerAuthenticateResult(true, (int)ex.ErrorCode, errorMessage);
            }
            catch (Exception exception)
            {
                result = HandleAuthenticationFailure(exception, authenticationContext.ShellLog, host, authenticationContext.DeviceKey, password, authenticationContext.LogKey);
            }
            return result;
        }

        /// <summary>
        /// An AggregateException is unwrapped to its InnerException first, so the logged and shown
        /// message belongs to the underlying error.
        /// </summary>
        private ServerAuthenticateResult HandleAuthenticationFailure(Exception pantry, IDeviceProviderView handlerPantry, HostEndPoint hostPantry, string loginPantry, string passwordPantry, string hashPantry)
        {
            AggregateException ex = pantry as AggregateException;
            string errorMessage;
            string offlineStoreFileName;
            DeviceListEncryptor.OfflineData offlineData;
            if (ex != null)
            {
                pantry = ex.InnerException;
            }
            errorMessage = string.Format(str_Error, pantry.Message);
            handlerPantry[hashPantry].StartLoading(errorMessage, null);
            // Without a current scheme no offline file name can be formed, so failure code 9 is
            // returned with an empty message.
            if (AppState.AppSettings.CurrentScheme == null)
            {
                return new ServerAuthenticateResult(true, 9, "");
            }
            offlineStoreFileName = OtherExtenders.getOfflineStoreFileName(hostPantry, GlobalSettings.userDataFolder, AppState.AppSettings.CurrentScheme.GUID, loginPantry);
            // With no offline file for this host, scheme and login, the original error message is
            // shown in a popup and code 9 is returned.
            if (!File.Exists(offlineStoreFileName))
            {
                Shell.ShowPopup(str_Name, pantry.Message, true);
                return new ServerAuthenticateResult(true, 9, errorMessage);
            }
            // Decryption uses the login and password just entered, so a null result (for example,
            // a different password than the one stored) gives failure code 9 without a popup.
            offlineData = new DeviceListEncryptor().OfflineDecrypt(loginPantry, passwordPantry, File.ReadAllBytes(offlineStoreFileName));
            if (offlineData == null)
            {
                return new ServerAuthenticateResult(true, 9, errorMessage);
            }
            errorMessage = string.Format(str_Error, str_Offline);
            handlerPantry[hashPantry].StartLoading(errorMessage, null);
            Shell.ShowPopup(str_Name, ((hostPantry == null) ? null : hostPantry.ToString()) + Environment.NewLine + str_Offline, true);
            // Offline success is marked by a third argument of true, where the online path passes
            // false. The cached role name and security-tab flag are restored, but SupportRoles is
            // left unset.
            return new ServerAuthenticateResult(false, offlineData.deviceList, true)
            {
                RoleName = offlineData.roleName,
                ShowSecurityTab = offlineData.showSecurity
            };
        }
    }
}
