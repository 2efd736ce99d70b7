using System;
using System.Collections.Generic;
using System.IO;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.OfflineDeviceProvider
{
    /// <summary>
    /// The shell's built-in provider of the devices read through a USB adapter, without a device
    /// server. It keeps the shell it works for and the bytes of the download in progress;
    /// AutoGRAPHShell.UI.Modules.OfflineDeviceProvider.OfflineDeviceProvider adds the readers and the panel.
    /// </summary>
    [ModuleInfo("Offline device provider", "", "", "OfflineDeviceProvider", false)]
    public abstract class OfflineDeviceProvider : AGInterfaces.IDeviceProvider
    {
        protected AGInterfaces.IAutoGRAPHShell shellProvider;

        /// <summary>The pages of the download in progress, in the order they came.</summary>
        protected MemoryStream accumulator = new MemoryStream();

        [Translatable]
        public string str_Begin = nameof(str_Begin);
        [Translatable]
        public string str_Breaked = nameof(str_Breaked);
        /// <summary>Log line of a finished download; {0} is the number of bytes saved.</summary>
        [Translatable]
        public string str_Completed = nameof(str_Completed) + " {0}";

        /// <summary>Starts reading the memory of the device found.</summary>
        public abstract void DownloadingStart();

        /// <summary>Stops the download in progress.</summary>
        public abstract void DownloadingStop();

        /// <summary>Erases the memory of the device found.</summary>
        public abstract void EraseStart();

        public virtual void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            this.shellProvider = shellProvider;
        }

        public virtual void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        /// <summary>Each scheme gets a new ModIndSettings; the module has no other settings.</summary>
        public IAutoGRAPHSettings[] GetSettingsObject(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            if (type == SettingsType.Individual && element == ElementType.Element)
                return new IAutoGRAPHSettings[] { new ModIndSettings() };
            return null;
        }

        public virtual void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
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

        /// <summary>No device of this provider receives data online.</summary>
        public HashSet<Guid> GetReceivingArray(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            return new HashSet<Guid>();
        }

        /// <summary>No device is reachable until a reader finds one.</summary>
        public virtual IDeviceAccessInfo GetDevAccessInfo(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            return new ServerDeviceAccessInfo(null, null, null);
        }

        public void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
        }

        /// <summary>The provider reads devices directly: it uses no device server.</summary>
        public IEnumerable<HostSetting> GetServers()
        {
            return new HostSetting[0];
        }

        public IEnumerable<IServerLoader> GetLoaders()
        {
            return new IServerLoader[0];
        }

        /// <summary>No node is served through a server or a data folder of this provider.</summary>
        public GetServersFromNodesResult GetServersFromNodes(IEnumerable<GroupOrElementInfo> deviceNodes, GetModuleSettings getMySettings = null)
        {
            return new GetServersFromNodesResult();
        }
    }
}
