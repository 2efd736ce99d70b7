using System;
using System.Collections.Generic;
using System.Threading;
using AGInterfaces;
using AGInterfaces.ReportDynamicData;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// The module's non-UI contract. The shell hands every module its UI shell (AGInterfaces.UI.IAutoGRAPHShell, the
    /// shell's IAutoGRAPHShell), which the module's own members take; these calls pass it on to them.
    /// </summary>
    public partial class DeviceDataHandler
    {
        void AGInterfaces.IAutoGRAPHModule.Initialize(AGInterfaces.IAutoGRAPHShell shellProvider) => Initialize((IAutoGRAPHShell)shellProvider);

        void AGInterfaces.IAutoGRAPHModule.Close(AGInterfaces.IAutoGRAPHShell shellProvider) => Close((IAutoGRAPHShell)shellProvider);

        IAutoGRAPHSettings[] AGInterfaces.IAutoGRAPHModule.GetSettingsObject(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
            => GetSettingsObject((IAutoGRAPHShell)shellProvider, type, element);

        void AGInterfaces.IAutoGRAPHModule.FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
            => FireChanges((IAutoGRAPHShell)shellProvider, types, element, previousSettings, senderGuid);

        SettingsValidateResult AGInterfaces.IAutoGRAPHModule.SettingsObjectValidate(AGInterfaces.IAutoGRAPHShell shellProvider, object settings, List<string> messages, Guid senderGuid)
            => SettingsObjectValidate((IAutoGRAPHShell)shellProvider, settings, messages, senderGuid);

        IEnumerable<IAutoGRAPHSettings> AGInterfaces.IAutoGRAPHModule.GetAffectCalculationSettings(AGInterfaces.IAutoGRAPHShell shellProvider, Guid senderGuid)
            => GetAffectCalculationSettings((IAutoGRAPHShell)shellProvider, senderGuid);

        SourceInfo[] AGInterfaces.IDeviceDataHandler.GetSourcesInfo(AGInterfaces.IAutoGRAPHShell shellProvider, Guid guid)
            => GetSourcesInfo((IAutoGRAPHShell)shellProvider, guid);

        DevPrmTreeListNode[] AGInterfaces.IDeviceDataHandler.GetDevPrmsGroupInfoTreeListNodes(AGInterfaces.IAutoGRAPHShell shellProvider, Guid guid, DevPrmsType type, ImagesSize imagesSize)
            => GetDevPrmsGroupInfoTreeListNodes((IAutoGRAPHShell)shellProvider, guid, type, imagesSize);

        bool AGInterfaces.IDeviceDataHandler.IsEnableAreaCalculation(AGInterfaces.IAutoGRAPHShell shellProvider, Guid guid)
            => IsEnableAreaCalculation((IAutoGRAPHShell)shellProvider, guid);

        void AGInterfaces.IDeviceDataHandler.InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
            => InvalidSources((IAutoGRAPHShell)shellProvider, changeType, senderGuid);

        void AGInterfaces.IDeviceDataHandler.SetDevPrmsRoutes(AGInterfaces.IAutoGRAPHShell shellProvider, Guid guid, DevPrmsRouteInfo[] routesSettings)
            => SetDevPrmsRoutes((IAutoGRAPHShell)shellProvider, guid, routesSettings);

        void AGInterfaces.IDeviceDataHandler.DeleteDevPrmsRoutes(AGInterfaces.IAutoGRAPHShell shellProvider, Guid guid, Guid[] routesGuids)
            => DeleteDevPrmsRoutes((IAutoGRAPHShell)shellProvider, guid, routesGuids);

        LookUpEditItem[] AGInterfaces.IDeviceDataHandler.GetRouteTypeDescriptions(AGInterfaces.IAutoGRAPHShell shellProvider)
            => GetRouteTypeDescriptions((IAutoGRAPHShell)shellProvider);

        Dictionary<Guid, OnlineInfo> AGInterfaces.IDeviceDataHandler.GetReportInfo(AGInterfaces.IAutoGRAPHShell shellProvider, Guid sourceModuleGuid, SourceType sourceType, Dictionary<Guid, OnlineInfo> onlineInfos,
            Dictionary<Guid, DataArrays> dataArrays, bool settingsChanged, ReportTimeSpan reportTimeSpan, ImagesSize imagesSize, ImagesSize statusImagesSize,
            TimeZoneInfo timeZoneInfo, Guid[] slaveGuids, Guid[] geoFenceGuids, Guid[] areaGuids,
            CancellationToken cancellationToken, ReportProgress reportProgress, bool onlyFinal)
            => GetReportInfo((IAutoGRAPHShell)shellProvider, sourceModuleGuid, sourceType, onlineInfos, dataArrays, settingsChanged, reportTimeSpan, imagesSize, statusImagesSize,
                timeZoneInfo, slaveGuids, geoFenceGuids, areaGuids, cancellationToken, reportProgress, onlyFinal);

        TrackPoint[] AGInterfaces.IDeviceDataHandler.GetTrackPoints(AGInterfaces.IAutoGRAPHShell shellProvider, Guid deviceGuid, ReportTimeSpan period, SourceType source)
            => GetTrackPoints((IAutoGRAPHShell)shellProvider, deviceGuid, period, source);

        DevPrmInfo[] AGInterfaces.IDeviceDataHandler.GetTechControlPrms(AGInterfaces.IAutoGRAPHShell shellProvider, Guid guid)
            => GetTechControlPrms((IAutoGRAPHShell)shellProvider, guid);

        InitComputeInfo AGInterfaces.IDeviceDataHandler.GetInitComputeInfo(AGInterfaces.IAutoGRAPHShell shellProvider, Guid guid, DataArrays arrays, ColoringSettings cursorColoring, ImagingSettings cursorImaging,
            ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo, GeoFenceArrays alternateGeoFenceArrays,
            IEnumerable<Guid> alternateGroupAndGFGuids, IEnumerable<Guid> gfGuidsAsAreas, CancellationToken cancel, string areaSubFolder, bool areaMode,
            IProcessedAreaCalculation areaCalculation, ReportProgress areaProgress, AreaProgressInfo areaProgressInfo, bool fullPhoto,
            NeedParamsForReport needParamsReport)
            => GetInitComputeInfo((IAutoGRAPHShell)shellProvider, guid, arrays, cursorColoring, cursorImaging, mainImageSize, statusImagesSize, alternateTimeZoneInfo, alternateGeoFenceArrays,
                alternateGroupAndGFGuids, gfGuidsAsAreas, cancel, areaSubFolder, areaMode, areaCalculation, areaProgress, areaProgressInfo, fullPhoto, needParamsReport);
    }
}
