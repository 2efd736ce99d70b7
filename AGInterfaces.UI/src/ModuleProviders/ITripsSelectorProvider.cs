using System;
using AGInterfaces.Extenders;

namespace AGInterfaces.UI.ModuleProviders
{
    /// <summary>
    /// Trips selector reached through the shell; selectorGuid picks which selector instance a call
    /// is for.
    /// </summary>
    public interface ITripsSelectorProvider
    {
        /// <summary>
        /// Adds the arrays to a table passed as object.
        /// </summary>
        void AddClassicDataEntries2(object table, DataArrays arrays);
        /// <summary>
        /// Drops the selector data.
        /// </summary>
        void ClearData();
        /// <summary>
        /// Deletes routes from the device through the given selector.
        /// </summary>
        void DeleteDevPrmsRoutes(Guid selectorGuid, Guid guid, Guid[] routesGuids);
        /// <summary>
        /// Current device and its source for the given selector.
        /// </summary>
        Guid GetCurrentDeviceAndSourceInfo(Guid selectorGuid, out SourceInfo sourceInfo);
        /// <summary>
        /// Guids of every device selector instance.
        /// </summary>
        Guid[] GetDeviceSelectorGuidArray();
        /// <summary>
        /// Lookup items that describe the geofence types.
        /// </summary>
        LookUpEditItem[] GetGFTypeDescriptions();
        /// <summary>
        /// Devices selected in the device selector.
        /// </summary>
        Guid[] GetSelectedDSDevices();
        /// <summary>
        /// Geofences selected in the geofence selector.
        /// </summary>
        Guid[] GetSelectedGeoFences();
        /// <summary>
        /// Вернуть перечень источников для устройства
        /// </summary>
        /// <param name="guid">Guid устройства</param>
        /// <param name="sourcesInfo">Перечень текущих источников</param>
        /// <param name="reportTimeSpan">Интервал дат/времени для фильтрации источников</param>
        /// <returns>Перечень источников для устройства</returns>
        Tuple<SourceInfo[], SourceInfo[]> GetSourceInfoArray(Guid selectorGuid, Guid guid, SourceInfo[] sourcesInfo, ReportTimeSpan reportTimeSpan);
        /// <summary>
        /// Stage arrays for positions startPos to endPos.
        /// </summary>
        Array[] GetStageArray(Guid selectorGuid, int startPos, int endPos, DataArrays arrays, bool findUsingValues);
        /// <summary>
        /// Вернуть границы дата-время по треку или null, если таковых нет
        /// </summary>
        /// <returns>Границы периода времени</returns>
        ReportTimeSpan GetTimeSpan();
        /// <summary>
        /// playerSync, posAlreadyRestored and canPlay decide whether the player moves and may
        /// restart after the reload.
        /// </summary>
        void InvalidSources(SourceChangeType changeType, Guid senderGuid, bool playerSync, bool posAlreadyRestored, bool canPlay);
        /// <summary>
        /// Scrolls the current vehicle into view.
        /// </summary>
        void MakeCurrentVehicleVisible();
        /// <summary>
        /// Starts the player; the flag marks a start triggered by the settings.
        /// </summary>
        void PlayerStart(bool bySettingStartPlaying);
        /// <summary>
        /// Stops the player.
        /// </summary>
        void PlayerStop();
        /// <summary>
        /// Установить guid группы или устройства GeoFenceSelector
        /// </summary>
        /// <param name="guid">Guid группы или устройства</param>
        void SetCurrentGSGroupOrGeoFence(Guid guid);
        /// <summary>
        /// Moves to the entry in fileID at the given universal time.
        /// </summary>
        void SetCurrentEntry(int fileID, DateTime udt, PositionType type);
        /// <summary>
        /// Обновить текущую карту
        /// </summary>
        /// <param name="mapName">Имя карты</param>
        void SetCurrentMap(string mapName);
        /// <summary>
        /// Adds or edits routes through the given selector.
        /// </summary>
        void SetDevPrmsRoutes(Guid selectorGuid, Guid guid, DevPrmsRouteInfo[] routesSettings);
        /// <summary>
        /// Starts the track computation for the device and source.
        /// </summary>
        void StartComputing(Guid deviceGuid, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan);
        /// <summary>
        /// Updates the map list with the removed and added map files.
        /// </summary>
        void UpdateMapList(string[] deletedFiles, string[] newFiles);

        /// <summary>
        /// Routes of the device as seen through the given selector.
        /// </summary>
        DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(Guid selectorGuid, Guid guid);
    }
}
