using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.StagesViewer
{
    /// <summary>
    /// The shell's built-in viewer of a device's stages (the stretches where a parameter keeps one state): its settings
    /// (common: line colours and the colours sheet's options, the columns presets and bands kept per device; the module's: the stage tabs; the view's)
    /// and the tabs rebuilt when the sources change. AutoGRAPHShell.UI.Modules.StagesViewer.StagesViewer adds the panel
    /// and its sheets.
    /// </summary>
    [ModuleInfo("Stages viewer", "", "Stages viewer", "StagesViewer", false)]
    public class StagesViewer : AGInterfaces.IViewer
    {
        /// <summary>The shell last handed to FireChanges.</summary>
        protected AGInterfaces.IAutoGRAPHShell _shellProvider;

        /// <summary>The device (or time-span group) and the sources the tabs were last built for.</summary>
        protected Guid _currTsDeviceGuid;
        protected SourceInfo _currSourceInfo;

        public virtual void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            _shellProvider = shellProvider;
        }

        public virtual void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        public IAutoGRAPHSettings[] GetSettingsObject(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            if (type == SettingsType.Common && element == ElementType.Options)
                return new IAutoGRAPHSettings[] { new ModComSettings() };
            if (type == SettingsType.Individual && element == ElementType.Options)
                return new IAutoGRAPHSettings[] { new ModIndSettings() };
            if (type == SettingsType.Common && element == ElementType.CommonSetts)
                return new IAutoGRAPHSettings[] { new ViewSettings() };
            return null;
        }

        public virtual void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid = default(Guid))
        {
        }

        /// <summary>The tabs are built again for the new sources (keeping their place when the device stays).</summary>
        public virtual void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid = default(Guid))
        {
            UpdateParameters(shellProvider, false);
        }

        /// <summary>Builds the tabs again from the current device's parameters; the module without windows has none.</summary>
        public virtual void UpdateParameters(AGInterfaces.IAutoGRAPHShell shellProvider, bool forceRecreateFixedColumns)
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
