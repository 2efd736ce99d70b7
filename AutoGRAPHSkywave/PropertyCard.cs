using System;
using System.Collections.Generic;

using AGInterfaces;

namespace AutoGRAPHSkywave
{
    /// <summary>
    /// Sends messages to a group's vehicles through the satellite gateway: each device group holds the gateway's
    /// address, the station's login and the messages that may be sent (GrpComSettings).
    /// </summary>
    [ModuleInfo("Satellite messaging", "Basic", "Sending messages to a group's vehicles through the satellite gateway", "Skywave", false)]
    public class PropertyCard : IViewer, IAutoGRAPHModule
    {
        void IAutoGRAPHModule.Initialize(IAutoGRAPHShell shellProvider)
        { }
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type)
        {
            // the group is the one chosen in a device selector
            if (type == typeof(IDeviceSelector)) return new Tuple<string, string>("", "");
            return null;
        }
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType wantedSettings, ElementType wantedType)
        {
            if (wantedSettings == SettingsType.Real && wantedType == ElementType.GroupCollection)
                return new IAutoGRAPHSettings[] { new GrpComSettings() };
            return null;
        }
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IAutoGRAPHShell shellProvider, object settingsObject, List<string> currentSettingsAsText, Guid senderGuid)
        {
            return new SettingsValidateResult(false, settingsObject);
        }
        public virtual void FireChanges(IAutoGRAPHShell shellProvider, SettingsType wantedSettings, ElementType wantedType, PrevSettingsDelegates prevSettingsDelegates, Guid senderGuid)
        { }
        void IAutoGRAPHModule.ImportSettings(ElementType moduleTypes, string strDepData, Dictionary<string, string> secDepData, object shellSettings, object systemSettings, ref object settingsFormSettings, ref object settingsModulesSettings, ref object peselSettings, ref object playerSettings, int pointerToFile)
        { }
        public virtual void Close(IAutoGRAPHShell shellProvider)
        { }
        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IAutoGRAPHShell shellProvider, Guid senderGuid)
        {
            return null;
        }
        public virtual void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        { }
    }
}
