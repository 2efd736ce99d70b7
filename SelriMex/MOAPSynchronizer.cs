using System;
using System.Collections.Generic;
using System.Linq;

using AGInterfaces;

namespace SelriMex
{
    /// <summary>
    /// Synchronises the dispatch database (routes with their segments and stops, control zones, vehicles) with the
    /// scheme's elements; its settings (ModComSettings) say where the database is and what is synchronised. The UI part
    /// runs the sync and shows its messages.
    /// </summary>
    [ModuleInfo("Dispatch database sync", "Basic", "Synchronising routes, control zones and vehicles with the dispatch database", "MOAP", false)]
    public class MOAPSynchronizer : IViewer, IAutoGRAPHModule
    {
        /// <summary>The import sheet's request periods (the keys its period list offers).</summary>
        public static readonly int[] requestPeriods = Enumerable.Range(0, 13).ToArray();

        // The sync's messages: hidden strings, each a visible placeholder (its own name), decoded nowhere.
        protected static readonly string str_SyncStart = Hidden(nameof(str_SyncStart));
        protected static readonly string str_SyncFinished = Hidden(nameof(str_SyncFinished));
        protected static readonly string str_SyncCanceled = Hidden(nameof(str_SyncCanceled));
        protected static readonly string str_Exception = Hidden(nameof(str_Exception));
        protected static readonly string str_UpdateCanceled = Hidden(nameof(str_UpdateCanceled));
        protected static readonly string str_Stop = Hidden(nameof(str_Stop));
        protected static readonly string str_GetRoutesListFromMOAP = Hidden(nameof(str_GetRoutesListFromMOAP));
        protected static readonly string str_GetSegmentsAndStopsFromMOAP = Hidden(nameof(str_GetSegmentsAndStopsFromMOAP));
        protected static readonly string str_GetCheckPointsFromMOAP = Hidden(nameof(str_GetCheckPointsFromMOAP));
        protected static readonly string str_GetVehiclesFromMOAP = Hidden(nameof(str_GetVehiclesFromMOAP));
        protected static readonly string str_GetVehicleRoutesFromMOAP = Hidden(nameof(str_GetVehicleRoutesFromMOAP));
        protected static readonly string str_GetRoutesListFromAG = Hidden(nameof(str_GetRoutesListFromAG));
        protected static readonly string str_GetCheckPointsFromAG = Hidden(nameof(str_GetCheckPointsFromAG));
        protected static readonly string str_GetVehiclesFromAG = Hidden(nameof(str_GetVehiclesFromAG));
        protected static readonly string str_CheckForDeleteRoutes = Hidden(nameof(str_CheckForDeleteRoutes));
        protected static readonly string str_CheckForDeleteCheckPoints = Hidden(nameof(str_CheckForDeleteCheckPoints));
        protected static readonly string str_CheckForDeleteVehicles = Hidden(nameof(str_CheckForDeleteVehicles));
        protected static readonly string str_CheckForUpdateRoutes = Hidden(nameof(str_CheckForUpdateRoutes));
        protected static readonly string str_CheckForUpdateCheckPoints = Hidden(nameof(str_CheckForUpdateCheckPoints));
        protected static readonly string str_CheckForUpdateVehicles = Hidden(nameof(str_CheckForUpdateVehicles));
        protected static readonly string str_RouteNameExists = Hidden(nameof(str_RouteNameExists));
        protected static readonly string str_RouteIDExists = Hidden(nameof(str_RouteIDExists));
        protected static readonly string str_RouteIDDontExists = Hidden(nameof(str_RouteIDDontExists));
        protected static readonly string str_RoutesReceived = Hidden(nameof(str_RoutesReceived));
        protected static readonly string str_PointsReceived = Hidden(nameof(str_PointsReceived));
        protected static readonly string str_SegmentsStopsInRoutes = Hidden(nameof(str_SegmentsStopsInRoutes));
        protected static readonly string str_RouteHasntSegmentsAndStops = Hidden(nameof(str_RouteHasntSegmentsAndStops));
        protected static readonly string str_IncorrectForwardSequence = Hidden(nameof(str_IncorrectForwardSequence));
        protected static readonly string str_IncorrectBackwardSequence = Hidden(nameof(str_IncorrectBackwardSequence));
        protected static readonly string str_AllRoutes = Hidden(nameof(str_AllRoutes));
        protected static readonly string str_RoutesUpdatedAdded = Hidden(nameof(str_RoutesUpdatedAdded));
        protected static readonly string str_CheckPointContainsPoints = Hidden(nameof(str_CheckPointContainsPoints));
        protected static readonly string str_CheckPointNameExists = Hidden(nameof(str_CheckPointNameExists));
        protected static readonly string str_CheckPointIDExists = Hidden(nameof(str_CheckPointIDExists));
        protected static readonly string str_PointsGroupedInCheckPoints = Hidden(nameof(str_PointsGroupedInCheckPoints));
        protected static readonly string str_CheckPointsUpdatedAdded = Hidden(nameof(str_CheckPointsUpdatedAdded));
        protected static readonly string str_VehicleNameExists = Hidden(nameof(str_VehicleNameExists));
        protected static readonly string str_VehicleIDExists = Hidden(nameof(str_VehicleIDExists));
        protected static readonly string str_VehicleIDDontExists = Hidden(nameof(str_VehicleIDDontExists));
        protected static readonly string str_VehiclesReceived = Hidden(nameof(str_VehiclesReceived));
        protected static readonly string str_VehicleRoutesReceived = Hidden(nameof(str_VehicleRoutesReceived));
        protected static readonly string str_VehicleRoutesAssignedToVehicles = Hidden(nameof(str_VehicleRoutesAssignedToVehicles));
        protected static readonly string str_AllVehicles = Hidden(nameof(str_AllVehicles));
        protected static readonly string str_VehiclesUpdatedAdded = Hidden(nameof(str_VehiclesUpdatedAdded));
        protected static readonly string str_NodesDeleted = Hidden(nameof(str_NodesDeleted));
        protected static readonly string str_PropertiesUpdated = Hidden(nameof(str_PropertiesUpdated));
        protected static readonly string str_PropertyTablesUpdated = Hidden(nameof(str_PropertyTablesUpdated));
        protected static readonly string str_SerialNumbersUpdated = Hidden(nameof(str_SerialNumbersUpdated));
        protected static readonly string str_ImagesUpdated = Hidden(nameof(str_ImagesUpdated));

        /// <summary>A hidden string's visible placeholder: its name, in brackets.</summary>
        private static string Hidden(string name)
        {
            return "[" + name + "]";
        }

        public virtual void Initialize(IAutoGRAPHShell shellProvider)
        { }
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type)
        {
            return null;
        }
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType wantedSettings, ElementType wantedType)
        {
            if (wantedSettings == SettingsType.Common && wantedType == ElementType.Options)
                return new IAutoGRAPHSettings[] { new ModComSettings() };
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
