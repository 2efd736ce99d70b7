using System;
using System.Collections.Generic;
using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// Module that interprets device data. The UI layer adds its calls in AGInterfaces.UI.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IDeviceDataHandler : IAutoGRAPHModule
    {
        /// <summary>The sources of data of the device (or of the devices of the group) the handler knows.</summary>
        SourceInfo[] GetSourcesInfo(IAutoGRAPHShell shellProvider, Guid guid);

        /// <summary>The device's parameters of the kind as tree list nodes, grouped, with images of the size.</summary>
        DevPrmTreeListNode[] GetDevPrmsGroupInfoTreeListNodes(IAutoGRAPHShell shellProvider, Guid guid, DevPrmsType type, ImagesSize imagesSize);

        /// <summary>True when the handler works out processed areas for the device.</summary>
        bool IsEnableAreaCalculation(IAutoGRAPHShell shellProvider, Guid guid);

        /// <summary>The sources changed (senderGuid names the module that changed them): the handler reads them again.</summary>
        void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid);

        /// <summary>Stores the routes of the device's parameters.</summary>
        void SetDevPrmsRoutes(IAutoGRAPHShell shellProvider, Guid guid, DevPrmsRouteInfo[] routesSettings);

        /// <summary>Removes the device's routes of the given guids.</summary>
        void DeleteDevPrmsRoutes(IAutoGRAPHShell shellProvider, Guid guid, Guid[] routesGuids);

        /// <summary>The kinds of routes the handler knows, for a lookup list.</summary>
        LookUpEditItem[] GetRouteTypeDescriptions(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// Computes the report of the source for each device key of dataArrays over the period (filling its
        /// DataArrays) and gives the devices' online info; see IViewerProvider.GetReportInfo.
        /// </summary>
        Dictionary<Guid, OnlineInfo> GetReportInfo(IAutoGRAPHShell shellProvider, Guid sourceModuleGuid, SourceType sourceType, Dictionary<Guid, OnlineInfo> onlineInfos,
            Dictionary<Guid, DataArrays> dataArrays, bool settingsChanged, ReportTimeSpan reportTimeSpan, ImagesSize imagesSize, ImagesSize statusImagesSize,
            TimeZoneInfo timeZoneInfo, Guid[] slaveGuids, Guid[] geoFenceGuids, Guid[] areaGuids,
            System.Threading.CancellationToken cancellationToken, ReportProgress reportProgress, bool onlyFinal);

        /// <summary>The device's track over the period from the source, in time order; see IViewerProvider.GetTrackPoints.</summary>
        TrackPoint[] GetTrackPoints(IAutoGRAPHShell shellProvider, Guid deviceGuid, ReportTimeSpan period, SourceType source);

        /// <summary>The device's parameters that technical control counts (mileage, engine hours, ...); empty when the device has none.</summary>
        DevPrmInfo[] GetTechControlPrms(IAutoGRAPHShell shellProvider, Guid guid);

        /// <summary>
        /// Prepares the calculation of the device's arrays (its image, how they are to be computed); null when the
        /// device can't be calculated.
        /// </summary>
        InitComputeInfo GetInitComputeInfo(IAutoGRAPHShell shellProvider, Guid guid, DataArrays arrays, ColoringSettings cursorColoring, ImagingSettings cursorImaging,
            ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo, GeoFenceArrays alternateGeoFenceArrays,
            IEnumerable<Guid> alternateGroupAndGFGuids, IEnumerable<Guid> gfGuidsAsAreas, System.Threading.CancellationToken cancel, string areaSubFolder, bool areaMode,
            IProcessedAreaCalculation areaCalculation, ReportProgress areaProgress, AreaProgressInfo areaProgressInfo, bool fullPhoto,
            ReportDynamicData.NeedParamsForReport needParamsReport);

        /// <summary>The routes of the device's parameters; empty when it has none.</summary>
        DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(IAutoGRAPHShell shellProvider, Guid guid);

        /// <summary>The bands of a grid of the parameter groups, their columns' widths fitted to columnsWidth.</summary>
        AGBandInfo[] GetDevPrmBands(IAutoGRAPHShell shellProvider, DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth);

        /// <summary>
        /// The tabular columns of the arrays from record startPos to record endPos; findUsingValues fills in the values
        /// the file lacks with the values in use (the last ones set before).
        /// </summary>
        Array[] GetStageArray(IAutoGRAPHShell shellProvider, int startPos, int endPos, DataArrays arrays, bool findUsingValues);
    }
}
