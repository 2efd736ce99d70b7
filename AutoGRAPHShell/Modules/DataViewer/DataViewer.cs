using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DataViewer
{
    /// <summary>
    /// The shell's built-in viewer of a device's data entries (records and fields) for the device and period its linked
    /// selectors hand it: its settings (common: the entries' colours; the module's: the bands fixed in the entries grid;
    /// the panel's view) and the device it shows now. AutoGRAPHShell.UI.Modules.DataViewer.DataViewer adds the panel,
    /// its sheet and the loading of the data.
    /// </summary>
    [ModuleInfo("Data viewer", "", "Data viewer", "DataViewer", false)]
    public class DataViewer : AGInterfaces.IViewer
    {
        /// <summary>The shell the module's panel was first asked with (the loads run through it).</summary>
        protected AGInterfaces.IAutoGRAPHShell baseShellProvider;

        /// <summary>The device (or group) whose entries are shown now.</summary>
        protected Guid currDeviceGuid;

        public virtual void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        public virtual void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        public IAutoGRAPHSettings[] GetSettingsObject(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            if (type == SettingsType.Common && element == ElementType.CommonSetts)
                return new IAutoGRAPHSettings[] { new ViewSettings() };
            if (type == SettingsType.Common && element == ElementType.Options)
                return new IAutoGRAPHSettings[] { new ModComSettings() };
            if (type == SettingsType.Individual && element == ElementType.Options)
                return new IAutoGRAPHSettings[] { new ModIndSettings() };
            return null;
        }

        public virtual void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid = default(Guid))
        {
        }

        public virtual void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid = default(Guid))
        {
        }

        public SettingsValidateResult SettingsObjectValidate(AGInterfaces.IAutoGRAPHShell shellProvider, object settings, List<string> messages, Guid senderGuid)
        {
            return new SettingsValidateResult(false, settings);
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
