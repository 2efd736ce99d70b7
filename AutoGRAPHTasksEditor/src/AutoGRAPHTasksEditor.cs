/*
 * Declares a plug-in module for the driver display's tasks editor, registered through the
 * ModuleInfo attribute, that the host calls through the viewer and module interfaces. Most members
 * do nothing or return null. The one real piece of logic maps a requested interface type to a
 * recommended class name.
 */
using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHTasksEditor
{
    [ModuleInfo("Driver display: Tasks editor", "Basic", "Module for working with tasks of driver display", "TasksEditor", false)]
    public class AutoGRAPHTasksEditor : IViewer, IAutoGRAPHModule
    {

        # region IViewer
        /// <summary>
        /// Empty but virtual, so a subclass can override it to react to source changes.
        /// </summary>
        public virtual void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
        }
        #endregion
        
        #region IModule
        
        void IAutoGRAPHModule.Initialize(IAutoGRAPHShell shellProvider)
        {
        }

        /// <summary>
        /// Only IGeoFenceSelector gets a pair, with an empty first item and a fully qualified class
        /// name second; any other type, null included, yields null.
        /// </summary>
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type classToReturn)
        {
            if (classToReturn == typeof(IGeoFenceSelector))
            {
                return new Tuple<string, string>(string.Empty, "Driver.Control.GeoFencesSelector");
            }
            return null;
        }

        /// <summary>
        /// Returns null rather than an empty array, so callers must check for null.
        /// </summary>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType type, ElementType elementType)
        {
            return null;
        }

        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IAutoGRAPHShell shellProvider, object settings, List<string> userGroupsForChecking, Guid shellProviderConnectionId)
        {
            // Always reports false and hands back the same settings object it received.
            return new SettingsValidateResult(false, settings);
        }

        void IAutoGRAPHModule.FireChanges(IAutoGRAPHShell shellProvider, SettingsType type, ElementType elementType, PrevSettingsDelegates prev, Guid senderGuid)
        {
        }

        /// <summary>
        /// The ref arguments are never assigned, so the caller's values stay as they were.
        /// </summary>
        void IAutoGRAPHModule.ImportSettings(ElementType elementType, string elementName, Dictionary<string, string> dataFromPreviousVersion, object connectionSettings, object adapterSettings, ref object protocolSettingsProvider, ref object deviceSettingsProvider, ref object driverSettingsProvider, ref object driverTaskCalculationProvider, int version)
        {
        }

        void IAutoGRAPHModule.Close(IAutoGRAPHShell shellProvider)
        {
        }


        /// <summary>
        /// Returns null rather than an empty sequence, so enumerating the result without a null
        /// check would throw.
        /// </summary>
        System.Collections.Generic.IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IAutoGRAPHShell shellProvider, Guid shellProviderConnectionId)
        {
            return null;
        }
        #endregion

    }
}
