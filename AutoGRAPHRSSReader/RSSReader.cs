using System;
using System.Collections.Generic;

using AGInterfaces;

namespace AutoGRAPHRSSReader
{
    /// <summary>
    /// Reads a news feed: the module's own settings name the feed and how often it is checked, its
    /// view settings when it was last checked.
    /// </summary>
    [ModuleInfo("RSS Reader", "Basic", "Module for reading news feeds", "RSSReader", false)]
    public class RSSReader : IViewer, IAutoGRAPHModule
    {
        void IAutoGRAPHModule.Initialize(IAutoGRAPHShell shellProvider)
        { }
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type)
        {
            return null;
        }
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType wantedSettings, ElementType wantedType)
        {
            switch (wantedSettings)
            {
                case SettingsType.Individual:
                    if (wantedType == ElementType.Options)
                        return new IAutoGRAPHSettings[] { new ModIndSettings() };
                    break;

                case SettingsType.Common:
                    if (wantedType == ElementType.CommonSetts)
                        return new IAutoGRAPHSettings[] { new ViewSettings() };
                    break;
            }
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
