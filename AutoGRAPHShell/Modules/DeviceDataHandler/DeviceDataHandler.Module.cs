using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// The shell's built-in handler of device data: it keeps the settings of how the devices' parameters are
    /// computed and the online info of each device; AutoGRAPHShell.UI.Modules.DeviceDataHandler.DeviceDataHandler
    /// adds the settings sheets, the status images and the worker that reads the online info.
    /// </summary>
    [ModuleInfo("Device data handler", "", "Device data handler", "DeviceDataHandler", true)]
    public partial class DeviceDataHandler : AGInterfaces.IDeviceDataHandler
    {
        /// <summary>The shell the module works for (set by Initialize).</summary>
        protected IAutoGRAPHShell shellProvider;

        /// <summary>The online info of each device of the scheme, by the device's guid.</summary>
        protected Dictionary<Guid, HandlerOnlineInfo> handlerOnlineInfoDict = new Dictionary<Guid, HandlerOnlineInfo>();

        /// <summary>
        /// The texts of the kinds of errors the expressions of the parameters raise, by kind (the parameters sheet's preview
        /// shows each error with its text).
        /// </summary>
        protected Dictionary<string, string> exprDesc = new Dictionary<string, string>();

        [Translatable]
        public string str_TotalSourcesNumber = nameof(str_TotalSourcesNumber);
        [Translatable]
        public string str_MeanTrackingTime = nameof(str_MeanTrackingTime);
        [Translatable]
        public string str_MeanCrdTrackingTime = nameof(str_MeanCrdTrackingTime);
        [Translatable]
        public string str_Done = nameof(str_Done);
        [Translatable]
        public string str_Processing = nameof(str_Processing);
        [Translatable]
        public string str_NoDevices = nameof(str_NoDevices);
        [Translatable]
        public string str_days = nameof(str_days);

        public virtual void Initialize(IAutoGRAPHShell shellProvider)
        {
            this.shellProvider = shellProvider;
        }

        public virtual void Close(IAutoGRAPHShell shellProvider)
        {
        }

        /// <summary>
        /// New settings objects of the module: the common settings, each device's computing settings, each group's geofence settings
        /// (the shell asks them as Common, of the module or of an element, and the element's own ones as Individual).
        /// </summary>
        public virtual IAutoGRAPHSettings[] GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            if (type == SettingsType.Common)
                type = element == ElementType.Module ? SettingsType.ModComSettings : SettingsType.GroupOrElementSettings;
            else if (type == SettingsType.Individual)
                type = SettingsType.IndividualSettings;
            switch (type)
            {
                case SettingsType.ModComSettings:
                    if (element == ElementType.Module)
                        return new IAutoGRAPHSettings[] { new ModComSettings() };
                    if (element == ElementType.Device)
                        return new IAutoGRAPHSettings[] { new ElmDevComSettings() };
                    return null;
                case SettingsType.GroupOrElementSettings:
                    if (element == ElementType.Device)
                        return new IAutoGRAPHSettings[] { new CalcPrmsSettings(), new CorrByPrmsSettings(), new OnlineCalcSettings() };
                    if (element == ElementType.Group)
                        return new IAutoGRAPHSettings[] { new GFFixingSettings(), new GFSpeedCtrlSettings(), new GFStyleSettings() };
                    return null;
                case SettingsType.IndividualSettings:
                    if (element == ElementType.Device)
                        return new IAutoGRAPHSettings[] { new FltrCorrSettings() };
                    return null;
            }
            return null;
        }

        public virtual void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            fireChanges(shellProvider, types, element, previousSettings, senderGuid);
        }

        /// <summary>
        /// True when the change touches what the handler computes from (the module's, devices', groups', trips'
        /// or switches' settings, properties or the element tree): the online info is then read again.
        /// </summary>
        protected bool fireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            if (types == SettingsType.None)
                return false;
            switch (element)
            {
                case ElementType.Module:
                case ElementType.Device:
                case ElementType.Group:
                case ElementType.Trip:
                case ElementType.DeviceSwitch:
                case ElementType.DeviceSwitch_OnChangeState:
                    return true;
            }
            return false;
        }

        public virtual SettingsValidateResult SettingsObjectValidate(IAutoGRAPHShell shellProvider, object settings, List<string> messages, Guid senderGuid)
        {
            return null;
        }

        public virtual void ImportSettings(ElementType element, string source, Dictionary<string, string> values, object first, object second,
            ref object third, ref object fourth, ref object fifth, ref object sixth, int version)
        {
        }

        /// <summary>The computing settings of the device (its parameters and their corrections) change its results.</summary>
        public virtual IEnumerable<IAutoGRAPHSettings> GetAffectCalculationSettings(IAutoGRAPHShell shellProvider, Guid senderGuid)
        {
            IAutoGRAPHSettings[] settings = shellProvider.GetMySettings(SettingsType.GroupOrElementSettings, ElementType.Device, senderGuid, InheritType.Default);
            return settings?.Where(s => s is CalcPrmsSettings || s is CorrByPrmsSettings).ToArray();
        }

        public virtual Tuple<string, string> RecommendedClassName(Type selectorType)
        {
            return null;
        }

        public virtual void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
        }

        /// <summary>A span as days (when there are any) and hh:mm:ss.</summary>
        protected string FormatTimeSpan(TimeSpan span)
        {
            string text = span.ToString(@"hh\:mm\:ss");
            int days = (int)span.TotalDays;
            if (days > 0)
                text = string.Format("{0} {1} ", days, str_days) + text;
            return text;
        }
    }
}
