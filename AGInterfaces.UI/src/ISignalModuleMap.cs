using System.Drawing;

using AGInterfaces.Classes;
using AGInterfaces;

namespace AGInterfaces.UI
{
    /// <summary>
    /// Map module contract: geolocation, local maps, map matching and vector street data.
    /// </summary>
    public interface ISignalModuleMap : IAutoGRAPHModule
    {
        /// <summary>
        /// The shell's GetGeoLocationCenterScreen and GetGeoLocationFromAddress route to these two
        /// methods.
        /// </summary>
        Coordinates GetGeoLocationCenterScreen(IAutoGRAPHShell shellProvider);
        Coordinates GetGeoLocationFromAddress(IAutoGRAPHShell shellProvider, string address);
        
        /// <summary>
        /// Signals that a map is being reloaded; loadedMap is passed as object, so the receiver
        /// must know its type.
        /// </summary>
        void SignalReloadMap(IAutoGRAPHShell shellProvider, object loadedMap);
        /// <summary>
        /// Signals that a map has finished loading.
        /// </summary>
        void SignalEndLoadMap(IAutoGRAPHShell shellProvider, object loadedMap);

        /// <summary>
        /// Fits every geofence into the map view.
        /// </summary>
        void ShowAllGeoFence(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// Добавить локальную карту
        /// </summary>
        /// <param name="shellProvider">Интерфейс для взаимодействия с shellProvider</param>
        /// <param name="pathMap">Путь карты</param>
        void AddLocalMap(IAutoGRAPHShell shellProvider, string pathMap);

        /// <summary>
        /// Удалить локальную карту
        /// </summary>
        /// <param name="shellProvider">Интерфейс для взаимодействия с shellProvider</param>
        /// <param name="pathMap">Путь карты</param>
        void DeleteLocalMap(IAutoGRAPHShell shellProvider, string pathMap);

        /// <summary>
        /// Показать локальную карту
        /// </summary>
        /// <param name="shellProvider">Интерфейс для взаимодействия с shellProvider</param>
        /// <param name="pathMap">Путь карты</param>
        void ShowLocalMap(IAutoGRAPHShell shellProvider, string pathMap);


        /// <summary>
        /// Добавить и показать локальную карту
        /// </summary>
        /// <param name="shellProvider">Интерфейс для взаимодействия с shellProvider</param>
        /// <param name="pathMap">Путь карты</param>
        void AddAndShowLocalMap(IAutoGRAPHShell shellProvider, string pathMap);

        /// <summary>
        /// Redraws the map now on screen.
        /// </summary>
        void RefreshCurrentMap(IAutoGRAPHShell shellProvider);
        /// <summary>
        /// Pans the map to the current vehicle; forsed makes it pan even when the setting is off.
        /// The bool reports whether it moved.
        /// </summary>
        bool SetVehicleToCenterScreen(IAutoGRAPHShell shellProvider, bool forsed);

        /// <summary>
        /// Speed limit for each track point, matched within the deviation tolerance; the result
        /// runs parallel to arrayTrack.
        /// </summary>
        int[] GetArraySpeedLimit(IAutoGRAPHShell shellProvider, ExternalMapOptions options, Coordinates[] arrayTrack, double deviation);
        /// <summary>
        /// Snaps the track onto the road network within the given deviation.
        /// </summary>
        void MapMatching(IAutoGRAPHShell shellProvider, ExternalMapOptions options, Coordinates[] arrayTrack, double deviation);

        /// <summary>
        /// Провека Report_Platon(Mapbar)
        /// </summary>
        /// <param name="shellProvider">Интерфейс для взаимодействия с shellProvider</param>
        /// <returns>Признак доступности отчета Platon</returns>
        bool IsReportPlaton(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// Options used by ReportPlaton.
        /// </summary>
        ReportPlatonOptions GetReportPlatonOptions(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// Вычисление для Report_Platon(Mapbar)
        /// </summary>
        /// <param name="shellProvider">Интерфейс для взаимодействия с shellProvider</param>
        /// <param name="reportPlatonOptions">Опции</param>
        /// <param name="arrayTrack">Трек</param>
        /// <param name="deviation">Отклонение</param>
        /// <param name="cancellationPending">Провека на отмену</param>
        /// <returns>Сегменты улиц</returns>
        ReportStreetsMap[] ReportPlaton(IAutoGRAPHShell shellProvider, ReportPlatonOptions reportPlatonOptions, Coordinates[] arrayTrack,
            double deviation, CancellationPending cancellationPending);

        /// <summary>
        /// The shell's GetArrayExternalMapOptions routes here.
        /// </summary>
        ExternalMapOptions[] GetArrayExternalMapOptions(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// The shell's GetFrameMap routes here; the caller disposes the Bitmap.
        /// </summary>
        Bitmap GetFrameMap(IAutoGRAPHShell shellProvider, ExternalMapOptions options, int widthPix, int heightPix,
            SettingsFrameMap settingsFrameMap);

        /// <summary>
        /// These loads can take long and can be cancelled through the token.
        /// </summary>
        VectorMapStreets GetVectorMapStreetsPlaton(IAutoGRAPHShell shellProvider, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Loads streets for all vector maps.
        /// </summary>
        VectorMapStreets[] GetVectorMapsStreets(IAutoGRAPHShell shellProvider, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Loads the streets of the one vector map file given.
        /// </summary>
        VectorMapStreets GetVectorMapStreets(IAutoGRAPHShell shellProvider, string fileName, System.Threading.CancellationToken cancellationToken);
    }
}
