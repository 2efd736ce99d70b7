using System;
using System.Collections.Generic;

namespace AGInterfaces.ModuleProviders
{
    /// <summary>
    /// Non-UI part of the viewer provider: current device, trip and parameters as the viewers see
    /// them. The UI layer's IViewerProvider holds the rest.
    /// </summary>
    public interface IViewerProvider : IModuleProvider
    {
        Guid GetCurrentDSGroupOrDevice();
        Guid GetCurrentTSGroupOrDevice();
        DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(Guid guid, DevPrmsType type, ImagesSize imagesSize);
        DevPrmsGroupChartInfo[] GetCharts();
        GraphArrays GetCurrentTripGraph(string ordinateName, AbscissType abscissType);
        GraphArrays GetCurrentTripGraph(string ordinateName, string abscissName);
        IEnumerable<Guid> GetSelectedDSDevices(bool alphabetic);
        IEnumerable<Guid> GetSelectedGeoFences(bool alphabetic);
        SourceInfo[] GetSourcesInfo(Guid guid);

        /// <summary>
        /// Builds the report of the source for each device key of dataArrays over the period,
        /// filling its DataArrays (with the statuses of the given geofences) and returning the
        /// devices' online info. onlineInfos holds what is known already; settingsChanged asks to
        /// compute again.
        /// </summary>
        Dictionary<Guid, OnlineInfo> GetReportInfo(Guid sourceModuleGuid, SourceType sourceType, Dictionary<Guid, OnlineInfo> onlineInfos,
            Dictionary<Guid, DataArrays> dataArrays, bool settingsChanged, ReportTimeSpan reportTimeSpan, ImagesSize imagesSize, ImagesSize statusImagesSize,
            TimeZoneInfo timeZoneInfo = null, Guid[] slaveGuids = null, Guid[] geoFenceGuids = null, Guid[] areaGuids = null,
            System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken), ReportProgress reportProgress = null, bool onlyFinal = false);

        /// <summary>
        /// Track of the device over the period from the given source, in time order; each point
        /// carries the mask of the implement's units that worked there. Empty when there are no data.
        /// </summary>
        TrackPoint[] GetTrackPoints(Guid deviceGuid, ReportTimeSpan period, SourceType source);

        /// <summary>
        /// The classic datasets (one list per name, in the order of the names; null for a name that is no
        /// classic list) of the devices over the period from the source, and the devices' computed arrays in
        /// the order of the devices. A null device list gives the lists' structure only (empty lists).
        /// </summary>
        Tuple<object[], DataArrays[]> GetClassicDataLists(string[] dataSetNames, Guid[] deviceGuids, SourceType sourceType,
            ReportTimeSpan reportTimeSpan, SourceInfo sourceInfo, int tripsSeparate, object shareTrips, object exportTrackSettings,
            Guid[] slaveGuids, Guid[] areaGuids, IEnumerable<Guid> geoFenceGuids, IEnumerable<Guid> checkPointGuids,
            System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken), ReportProgress reportProgress = null,
            bool computeArrays = true, bool fillLists = true, bool onlyFinal = false, object needPrmsVal = null);

        /// <summary>
        /// The report datasets of the devices over the period: one per kind of parameters asked (named by the kind)
        /// and one per dataset name, with a record per device.
        /// </summary>
        ReportDynamicData.ReportDataStorage GetDataStorageForReport(DevPrmsType[] parameterTypes, string[] datasetNames, Guid[] deviceGuids,
            SourceType sourceType, ReportTimeSpan reportTimeSpan, SourceInfo sourceInfo, int tripsSeparate,
            Func<HandlerArrays, Guid, ImplementTimeSpan[]> shareTrips, Classes.ExportTrackSettings exportTrackSettings, ImagesSize imagesSize,
            ImagesSize markersSize, Guid[] slaveGuids, Guid[] areaGuids, IEnumerable<Guid> geoFenceGuids, IEnumerable<Guid> checkPointGuids,
            System.Threading.CancellationToken cancellationToken, ReportProgress reportProgress, bool computeArrays, bool onlyFinal = false,
            ReportDynamicData.NeedParamsForReport needParamsReport = null);

        /// <summary>Names of the status parameters common to the devices; null when none is known.</summary>
        List<string> GetCommonStatusNameArray();

        /// <summary>The column bands of the parameters laid out over the width (mm).</summary>
        AGBandInfo[] GetDevPrmBands(DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth);

        /// <summary>
        /// The parameters of the kind the devices have (name and value type), as a report's parameter tables hold
        /// them.
        /// </summary>
        Dictionary<string, Type> GetParametersDictionary(IAutoGRAPHShell shell, DevPrmsType type);
    }
}
