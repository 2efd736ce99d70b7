/*
 * Module for the AutoGRAPH shell that presents a formalized vehicle card; most of its interface
 * members are empty or return fixed answers. RecommendedClassName maps four selector interfaces to
 * texts from StringResources. GetSettingsObject builds new settings objects only for module-level
 * requests. IsSupportSettings reports which settings kinds the web provider side accepts. No state
 * is kept between calls.
 */
using AGInterfaces;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;

namespace AutoGRAPHVehicleCard
{
    #region Main class

    [ModuleInfo("Vehicle card", "Basic", "Formalized card in the form of a vehicle registration certificate", "VehicleCard", false)]
    public class VehicleCard : IViewer, IWebProvider
    {
        /// <summary>
        /// No reference to the shell is kept, so the module holds no state between calls.
        /// </summary>
        void IAutoGRAPHModule.Initialize(IAutoGRAPHShell shellProvider)
        {
        }

        /// <summary>
        /// Types are compared exactly, so a type that merely implements one of these interfaces
        /// gets null; the first tuple item is always empty.
        /// </summary>
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type typeOfSelector)
        {
            // recommended class names
            if (typeOfSelector == typeof(IDeviceSelector)) 
            {
                return new Tuple<string, string>(string.Empty, StringResources.GetString(39294));
            }
            if (typeOfSelector == typeof(IGeoFenceSelector)) 
            {
                return new Tuple<string, string>(string.Empty, StringResources.GetString(39279));
            }
            if (typeOfSelector == typeof(ITripsSelector)) 
            {
                return new Tuple<string, string>(string.Empty, StringResources.GetString(39198));
            }
            if (typeOfSelector == typeof(IViewersPlayer)) 
            {
                return new Tuple<string, string>(string.Empty, StringResources.GetString(39168));
            }
            // Any other selector type, null included, gets null, so callers must allow for no
            // recommendation.
            return null;
        }

        /// <summary>
        /// Module settings: the module-wide options (ModComSettings) for NonTracking and the
        /// per-device certificate sheet's settings (ElmDevComSettings) for Device; the UI part
        /// hands these to its sheets. Any other kind gives null.
        /// </summary>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            // Only the Module settings type is answered, and each call builds new objects, so
            // callers never share one settings instance.
            if (type == SettingsType.Module)
            {
                if (element == ElementType.NonTracking)
                    return new IAutoGRAPHSettings[] { new ModComSettings() };
                if (element == ElementType.Device)
                    return new IAutoGRAPHSettings[] { new ElmDevComSettings() };
            }
            return null;
        }

        bool IWebProvider.IsSupportSettings(SettingsType type, ElementType element)
        {
            // General is accepted for every element, Translations only for Group or Source, and
            // every other type falls through to false.
            switch (type)
            {
                case SettingsType.General :

                    return true;
                case SettingsType.Translations :

                    if (element == ElementType.Group || element == ElementType.Source) return true; else return false;
            }
            return false;
        }

        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IAutoGRAPHShell shellProvider, object obj, List<string> problems, Guid senderGuid)
        {
            // The given object is returned unchanged with a false flag, and problems is never
            // filled.
            return new SettingsValidateResult(false, obj);
        }

        /// <summary>
        /// Virtual, so a subclass can override it to react to settings changes; the base does
        /// nothing.
        /// </summary>
        public virtual void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
        }

        /// <summary>
        /// Imported values are ignored: no ref argument is assigned, so callers keep what they
        /// passed in.
        /// </summary>
        void IAutoGRAPHModule.ImportSettings(ElementType elementType, string importLine,
            Dictionary<string, string> dictionary, object settings, object calcSettings,
            ref object generalSettings, ref object additionalSettings, ref object translation, ref object obsolete, int version)
        {
        }

        /// <summary>
        /// Nothing to release, since Initialize stored nothing.
        /// </summary>
        void IAutoGRAPHModule.Close(IAutoGRAPHShell shellProvider)
        {
        }

        /// <summary>
        /// Returns null rather than an empty sequence, so callers must check before enumerating.
        /// </summary>
        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IAutoGRAPHShell shellProvider, Guid senderGuid)
        {
            return null;
        }

        /// <summary>
        /// Virtual no-op; source changes leave this module untouched unless a subclass overrides
        /// it.
        /// </summary>
        public virtual void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid) 
        {
        }
    }

    #endregion
}
