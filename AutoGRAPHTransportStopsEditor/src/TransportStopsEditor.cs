/*
 * Declares a driver-display stops-editor module for the shell and answers its IAutoGRAPHModule
 * calls, mostly with no-op, null or fixed results. Only RecommendedClassName varies its answer by
 * the type asked about. Each instance also holds a KML file built from a localized resource string
 * and a field for a selected KML object.
 */
using System;
using System.Collections.Generic;


using AGInterfaces;
using KML;

namespace AutoGRAPHTransportStopsEditor
{
    [ModuleInfo("Driver display: Stops editor", "Basic", "Module for working with public transport stops of driver display", "TransportStopsEditor", false)]
    public class TransportStopsEditor: IViewer, IAutoGRAPHModule
    {
        #region .stub
        /// <summary>
        /// Protected and never assigned here, so it stays null until a derived class sets it.
        /// </summary>
        protected KMLBaseObject selectGeoFence;
        
        /// <summary>
        /// Virtual and empty, so derived classes can override it to react to source changes.
        /// </summary>
        public virtual void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        { }
        
        #region IAutoGRAPHModule
        void IAutoGRAPHModule.Initialize(IAutoGRAPHShell shell) { }
        
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type)
        {
            // Pairs an empty first item with a localized string; every other type gets null, which
            // callers must handle.
            if (type == typeof(IGeoFenceSelector)) return new Tuple<string, string>(string.Empty, ResourceStrings.GetString(23013));
            
            return null;
        }
        
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IAutoGRAPHShell shell, SettingsType settingsType, ElementType elementType) { return null; }
        
        /// <summary>
        /// Always reports false, hands back the same settings object and adds nothing to errors.
        /// </summary>
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IAutoGRAPHShell shell, object settings, List<string> errors, Guid senderGuid) { return new SettingsValidateResult(false, settings); }
        
        void IAutoGRAPHModule.FireChanges(IAutoGRAPHShell shell, SettingsType settingsType, ElementType elementType, PrevSettingsDelegates prevSettings, Guid senderGuid) { }
        
        void IAutoGRAPHModule.ImportSettings(ElementType elementType, string name, Dictionary<string, string> values, object source, object target, ref object result1, ref object result2, ref object result3, ref object result4, int version) { }

        void IAutoGRAPHModule.Close(IAutoGRAPHShell shell) { }
        
        /// <summary>
        /// Returns null rather than an empty sequence, so callers must check before enumerating.
        /// </summary>
        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IAutoGRAPHShell shell, Guid senderGuid) { return null; }
        
        #endregion
        #endregion
        
        /// <summary>
        /// Each module instance gets its own KML file, named from resources when the object is
        /// constructed.
        /// </summary>
        protected KMLFile kmlFileGeoFence = new KMLFile(ResourceStrings.GetString(22994));
    }
}
