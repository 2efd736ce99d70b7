using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Modules.ElementSelector;

namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// The shell's built-in module that selects geofences (the UI module AutoGRAPHShell.UI.Modules.ElementSelector.GeoFenceSelector
    /// derives from it). A scheme binds it by type name to the module it serves (see ModuleBinding).
    /// </summary>
    [ModuleInfo("Geofence selector", "", "", "GeoFenceSelector", true)]
    public class GeoFenceSelector : AGInterfaces.IAutoGRAPHModule
    {
        public virtual void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        public virtual void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        /// <summary>The common settings of the module (virtual trees) and a selector's individual view options.</summary>
        public virtual IAutoGRAPHSettings[] GetSettingsObject(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            if (type == SettingsType.ModuleCommon || (type == SettingsType.ModCommon && element == ElementType.CommonGroup))
                return new IAutoGRAPHSettings[] { new ModComSettings() };
            if (type == SettingsType.ModIndOptions || type == SettingsType.ModuleIndividual || (type == SettingsType.Individual && element == ElementType.Options))
                return new IAutoGRAPHSettings[] { new ModIndSettings() };
            return null;
        }

        public virtual void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
        }

        public virtual SettingsValidateResult SettingsObjectValidate(AGInterfaces.IAutoGRAPHShell shellProvider, object settings, List<string> messages, Guid senderGuid)
        {
            return new SettingsValidateResult(false, settings);
        }

        public virtual void ImportSettings(ElementType element, string source, Dictionary<string, string> values, object first, object second,
            ref object third, ref object fourth, ref object fifth, ref object sixth, int version)
        {
        }

        public virtual IEnumerable<IAutoGRAPHSettings> GetAffectCalculationSettings(AGInterfaces.IAutoGRAPHShell shellProvider, Guid senderGuid)
        {
            return null;
        }

        public virtual Tuple<string, string> RecommendedClassName(Type selectorType)
        {
            return null;
        }

        /// <summary>The web client is served the settings a geofence selector keeps: its common and individual options.</summary>
        public virtual bool IsSupportSettings(SettingsType type, ElementType element)
        {
            return GetSettingsObject(null, type, element) != null;
        }

        /// <summary>The checked geofences and groups of the selector's panel (all of them when none is checked).</summary>
        public IEnumerable<Guid> GetSelectedGroupsOrGeoFences(AGInterfaces.UI.IAutoGRAPHShell shellProvider, bool alphabetic)
        {
            ModuleControl[] panels = shellProvider.GetMyPanels();
            if (panels != null && panels.Length != 0 && panels[0] is ElementSelectorPanel panel)
                return panel.GetSortedElementIds(alphabetic);
            return null;
        }
    }
}
