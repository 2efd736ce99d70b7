using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;

namespace AutoGRAPHShell.Modules.DeviceDataBase
{
    /// <summary>
    /// The shell's built-in data base of device data files: each device's files lie in a folder named
    /// after its serial number in the data folder (ModIndSettings.dataFolder). It keeps the absolute
    /// data folder, and which devices the user may see and with what rights (UpdateDeviceAccess, from
    /// the servers' answers). AutoGRAPHShell.UI.Modules.DeviceDataBase.DeviceDataBase adds the work on
    /// the files, the watching of the folder and the options sheets.
    /// </summary>
    [ModuleInfo("Device data base", "", "Device data files", "DeviceDataBase", false)]
    public class DeviceDataBase : AGInterfaces.IAutoGRAPHModule
    {
        /// <summary>Name of the role of users the server gives no role of their own.</summary>
        public const string DefaultRoleName = "DDBS_Default";

        public AGInterfaces.IAutoGRAPHShell baseShellProvider;

        /// <summary>The data folder as an absolute path (null until the settings are known).</summary>
        protected string _absDataFolder;

        /// <summary>Set once the scheme has loaded.</summary>
        protected bool schemeLoaded;

        protected IDeviceAccessInfo[] _deviceAccessValidator = new IDeviceAccessInfo[0];
        protected readonly object _deviceAccessValidatorLocker = new object();

        protected SortedDictionary<string, ServerSecurityInfo> _securityInfoByRoleName = new SortedDictionary<string, ServerSecurityInfo>();
        protected readonly object _securityInfoByRoleNameLocker = new object();

        protected SortedDictionary<int, ServerSecurityInfo> _securityInfoBySn = new SortedDictionary<int, ServerSecurityInfo>();
        protected readonly object _securityInfoBySnLocker = new object();

        protected HashSet<int> _serialNumbers = new HashSet<int>();
        protected readonly object _snSetLocker = new object();

        public virtual void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            baseShellProvider = shellProvider;
        }

        public virtual void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        /// <summary>The module's own settings, and the devices' (their sheets show on the devices), are the ModIndSettings.</summary>
        public IAutoGRAPHSettings[] GetSettingsObject(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            if (type == SettingsType.ModuleIndependent && (element == ElementType.Device || element == ElementType.Options))
                return new IAutoGRAPHSettings[] { new ModIndSettings() };
            return null;
        }

        /// <summary>Notes the scheme's loading and works out the absolute data folder when the settings change.</summary>
        public virtual void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            if ((types & SettingsType.SchemeLoaded) == SettingsType.SchemeLoaded)
                schemeLoaded = true;
            if ((types & SettingsType.ModuleIndependent) == SettingsType.ModuleIndependent && element == ElementType.Device)
                _absDataFolder = GetDataFolder(shellProvider);
        }

        /// <summary>The data folder of the settings as an absolute path (null without settings).</summary>
        public string GetDataFolder(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            return GetAbsoluteFolder(shellProvider, settings => settings.dataFolder);
        }

        /// <summary>The photo folder of the settings as an absolute path (null without settings).</summary>
        public string GetPhotoFolder(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            return GetAbsoluteFolder(shellProvider, settings => settings.photoFolder);
        }

        private static string GetAbsoluteFolder(AGInterfaces.IAutoGRAPHShell shellProvider, Func<ModIndSettings, string> folder)
        {
            var settings = shellProvider.GetMySettings(SettingsType.ModuleIndependent, ElementType.Device, default(Guid), InheritType.Inherit);
            var modIndSettings = settings != null && settings.Length > 0 ? settings[0] as ModIndSettings : null;
            return modIndSettings == null ? null
                : shellProvider.GetAbsoluteFileName(shellProvider.UserDataFolder, folder(modIndSettings), true);
        }

        /// <summary>Whether the user may see the device (it is in one of their device lists).</summary>
        public virtual bool CheckDeviceAccess(int serialNo)
        {
            lock (_snSetLocker)
                return _serialNumbers.Contains(serialNo);
        }

        /// <summary>
        /// Takes the devices the user may see from the device lists of the data providers, and the
        /// rights of each role and device from the servers' answers; where several answers name the
        /// same role or device, the first by CompareTo is kept. The main menu's rights item shows while a role supports
        /// security and shows it.
        /// </summary>
        public void UpdateDeviceAccess(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            var devInfoList = shellProvider.DeviceDataBase.GetDevAccessInfo() ?? new IDeviceAccessInfo[0];

            var mySerialNumbers = new HashSet<int>();
            foreach (var devInfo in devInfoList)
                foreach (var sn in AutoGRAPHShell.UI.DevList.createDevList(devInfo))
                    mySerialNumbers.Add(sn);

            var roleRestrictions = new SortedDictionary<string, ServerSecurityInfo>();
            var snRestrictions = new SortedDictionary<int, ServerSecurityInfo>();
            var allAuthResultDics = shellProvider.DeviceDataBase.GetAuthenticateResults() ?? new Dictionary<HostEndPoint, ServerAuthenticateResult>[0];
            foreach (var authResultDic in allAuthResultDics.Where(d => d != null))
            {
                foreach (var authResult in authResultDic)
                {
                    bool isRoleDefaultValue = string.IsNullOrEmpty(authResult.Value.RoleName);
                    var roleName = isRoleDefaultValue ? DefaultRoleName : authResult.Value.RoleName;
                    var securityInfo = new ServerSecurityInfo(
                        authResult.Value.IsOffline,
                        !isRoleDefaultValue,
                        isRoleDefaultValue ? !authResult.Value.AuthRequired : authResult.Value.ShowSecurityTab,
                        roleName,
                        authResult.Key);

                    ServerSecurityInfo stored;
                    if (!roleRestrictions.TryGetValue(roleName, out stored) || stored.CompareTo(securityInfo) > 0)
                        roleRestrictions[roleName] = securityInfo;

                    if (authResult.Value.Items == null)
                        continue;
                    foreach (var item in authResult.Value.Items)
                    {
                        if (!snRestrictions.TryGetValue(item, out stored) || stored.CompareTo(securityInfo) > 0)
                            snRestrictions[item] = securityInfo;
                    }
                }
            }

            lock (_deviceAccessValidatorLocker)
                _deviceAccessValidator = devInfoList;
            lock (_securityInfoByRoleNameLocker)
                _securityInfoByRoleName = roleRestrictions;
            lock (_securityInfoBySnLocker)
                _securityInfoBySn = snRestrictions;
            lock (_snSetLocker)
                _serialNumbers = mySerialNumbers;

            var roles = AppState.AppSettings.getRoles();
            AppState.MainWindow.setAdministrativeItemVisibility(roles.Any(x => x.Value.isSecuritySupported && x.Value.showSecurity));
        }

        public SettingsValidateResult SettingsObjectValidate(AGInterfaces.IAutoGRAPHShell shellProvider, object settings, List<string> messages, Guid senderGuid)
        {
            return null;
        }

        public void ImportSettings(ElementType element, string source, Dictionary<string, string> values, object first, object second,
            ref object third, ref object fourth, ref object fifth, ref object sixth, int version)
        {
        }

        public IEnumerable<IAutoGRAPHSettings> GetAffectCalculationSettings(AGInterfaces.IAutoGRAPHShell shellProvider, Guid senderGuid)
        {
            return null;
        }

        public Tuple<string, string> RecommendedClassName(Type selectorType)
        {
            return null;
        }
    }
}
