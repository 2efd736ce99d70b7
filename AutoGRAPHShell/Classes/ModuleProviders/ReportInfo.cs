using System;
using System.Collections.Generic;
using System.Threading;
using AGInterfaces;

namespace AutoGRAPHShell.Classes.ModuleProviders
{
    /// <summary>
    /// Works out the reports (the calculated arrays) of devices from one source of data through a
    /// device data handler module, for the providers that need them outside a viewer.
    /// </summary>
    public static class ReportInfo
    {
        /// <summary>
        /// Computes, with the handler module, the arrays of each device key of dataArrays from the source
        /// (sourceModuleGuid, sourceType) over the period, and gives the devices' online info. The sources'
        /// files to read for each device are given in sourcesInfo, latest first.
        /// </summary>
        public static Dictionary<Guid, OnlineInfo> GetReportInfo(ShellProvider shell, IAutoGRAPHShell sourceShellProvider, InstalledModule sourceModule,
            IAutoGRAPHShell handlerShellProvider, InstalledModule handlerModule, Dictionary<Guid, OnlineInfo> onlineInfos, TimeZoneInfo timeZoneInfo,
            Guid[] slaveGuids, Guid[] geoFenceGuids, Guid[] areaGuids, Dictionary<Guid, DataArrays> dataArrays, Dictionary<Guid, SourceInfo[]> sourcesInfo,
            Guid sourceModuleGuid, SourceType sourceType, ReportTimeSpan reportTimeSpan, int filterByStatus, ColoringSettings cursorColoring,
            ImagingSettings cursorImaging, CancellationToken cancellationToken, ReportProgress reportProgress, bool settingsChanged, bool onlyFinal,
            IProcessedAreaCalculation areaCalculation, ReportProgress areaProgress, AGInterfaces.ReportDynamicData.NeedParamsForReport needParamsReport)
        {
            IDeviceDataHandler handler = handlerModule?.Module as IDeviceDataHandler;
            if (handler == null || dataArrays == null)
                return new Dictionary<Guid, OnlineInfo>();

            return handler.GetReportInfo(handlerShellProvider, sourceModuleGuid, sourceType, onlineInfos ?? new Dictionary<Guid, OnlineInfo>(), dataArrays,
                settingsChanged, reportTimeSpan, ImagesSize.Small, ImagesSize.Small, timeZoneInfo, slaveGuids, geoFenceGuids, areaGuids,
                cancellationToken, reportProgress, onlyFinal);
        }
    }
}
