using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.MainImageSelector
{
    /// <summary>
    /// The shell's built-in module that gives each element group its main image (GrpElmComSettings)
    /// and keeps the image sizes of the whole program (ModComSettings).
    /// AutoGRAPHShell.UI.Modules.MainImageSelector.MainImageSelector adds the windows' part and the
    /// image collections built from these settings.
    /// </summary>
    [ModuleInfo("Main image selector", "", "", "MainImageSelector", true)]
    public class MainImageSelector : AGInterfaces.IAutoGRAPHModule
    {
        /// <summary>The shell that first asked for the module's windows.</summary>
        public AGInterfaces.IAutoGRAPHShell baseShellProvider;

        public virtual void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        public virtual void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        /// <summary>
        /// The module's common settings (image sizes) and, for each group of devices, geofences,
        /// drivers, implements and tasks, its main image (also under Common, the name the element window
        /// asks a group's class settings with).
        /// </summary>
        public IAutoGRAPHSettings[] GetSettingsObject(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            switch (type)
            {
                case SettingsType.Module:
                    if (element == ElementType.BaseElement)
                        return new IAutoGRAPHSettings[] { new ModComSettings() };
                    goto case SettingsType.Group;
                case SettingsType.Group:
                    switch (element)
                    {
                        case ElementType.Device:
                        case ElementType.Devices:
                        case ElementType.GeoFences:
                        case ElementType.Drivers:
                        case ElementType.Implements:
                        case ElementType.Tasks:
                            return new IAutoGRAPHSettings[] { new GrpElmComSettings() };
                    }
                    break;
            }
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
    }
}
