// Plain stand-in: the device-data handler's compute core (coordinates, tabular, trip and final values computed from a
// device's data) is not in the tree and is not rebuilt; its steps here compute nothing (see README, "Device data").
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using AGInterfaces;
using AGInterfaces.ReportDynamicData;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// The computing steps of the handler. The UI module overrides each to add the images of the statuses
    /// to what the step computed; the statuses and tracks are made through the Create methods so that the UI
    /// module can make its own kinds of them (with images).
    /// </summary>
    public partial class DeviceDataHandler
    {
        public virtual AGInterfaces.DevSwitchPrmStatusInfo CreateDevSwitchPrmStatusInfo(string description, int color, StatusesDefinedType statusType, Operator oper, double value, string imageName, int imageHue)
        {
            return new AGInterfaces.DevSwitchPrmStatusInfo(description, color, statusType, oper, value, imageName, imageHue);
        }

        public virtual AGInterfaces.DevSwitchPrmStatusInfo CreateDevSwitchPrmStatusInfo(string description, int color, StatusesDefinedType statusType, List<string> imageNames, List<int> imageHues)
        {
            return new AGInterfaces.DevSwitchPrmStatusInfo(description, color, statusType, imageNames, imageHues);
        }

        public virtual AGInterfaces.DevSwitchPrmStatusInfo CreateDevSwitchPrmStatusInfo(string description, int color, StatusesDefinedType statusType)
        {
            return new AGInterfaces.DevSwitchPrmStatusInfo(description, color, statusType);
        }

        public virtual TrackStatuses CreateTrackStatuses(bool onState, string description, Color color, string[] imageNames, Alignment2D imageAlignment, StatusPoint[] statuses, TimeSpan totalDuration, double totalDistance)
        {
            return new TrackStatuses(onState, description, color, imageNames, imageAlignment, statuses, totalDuration, totalDistance);
        }

        /// <summary>Computes the coordinate-independent fields of the arrays (the step before the tabular values).</summary>
        public virtual void SetCrdsValues(IAutoGRAPHShell shellProvider, DataArrays arrays, HandlerArrays harrays, ref CrdIndependentFields instance, CancellationToken cancel, bool disableMultithread)
        {
            if (instance == null)
                instance = new CrdIndependentFields();
        }

        /// <summary>Computes the tabular values of the arrays over the report's period.</summary>
        public virtual void SetTabularValues(IAutoGRAPHShell shellProvider, DataArrays arrays, HandlerArrays harrays, OnlineInfo onlineInfo, ReportTimeSpan reportTimeSpan, IDisposable aga2GlobalObj, Dictionary<Guid, Tuple<string, DateTime[], Coordinates[]>> mobileChPCrds, ref CrdIndependentFields instance, CancellationToken cancel, ReportProgressPercent reportProgress, bool disableMultithread)
        {
            if (instance == null)
                instance = new CrdIndependentFields();
            if (!cancel.IsCancellationRequested)
                reportProgress?.Invoke(100);
        }

        /// <summary>Computes the trips of the arrays; slavesImplementTracks holds the tracks of the implements the device drew.</summary>
        public virtual void SetTripValues(IAutoGRAPHShell shellProvider, DataArrays arrays, HandlerArrays harrays, OnlineInfo onlineInfo, IDisposable aga2GlobalObj, CrdIndependentFields instance, CancellationToken cancel, ReportProgressPercent reportProgress, bool disableMultithread, Dictionary<Guid, ImplementTrack[]> slavesImplementTracks)
        {
            if (!cancel.IsCancellationRequested)
                reportProgress?.Invoke(100);
        }

        /// <summary>Computes the final values of the arrays; the last online info gives the final statuses.</summary>
        public virtual void SetFinalValues(IAutoGRAPHShell shellProvider, DataArrays arrays, HandlerArrays harrays, OnlineInfo onlineInfo, IDisposable aga2GlobalObj, CrdIndependentFields instance, bool setTrackColorByOnlineTrack, CancellationToken cancel, ReportProgressPercent reportProgress, bool disableMultithread)
        {
            if (!cancel.IsCancellationRequested)
                reportProgress?.Invoke(100);
        }

        /// <summary>
        /// Prepares the calculation of the device's arrays: null when the device has no computing settings (it can't be
        /// calculated); otherwise the info with the image format of the processed areas the module's settings ask for.
        /// </summary>
        public virtual InitComputeInfo GetInitComputeInfo(IAutoGRAPHShell shellProvider, Guid guid, DataArrays arrays, ColoringSettings cursorColoring, ImagingSettings cursorImaging, ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo, GeoFenceArrays alternateGeoFenceArrays, IEnumerable<Guid> alternateGroupAndGFGuids, IEnumerable<Guid> gfGuidsAsAreas, CancellationToken cancel, string areaSubFolder, bool areaMode, IProcessedAreaCalculation areaCalculation, ReportProgress areaProgress, AreaProgressInfo areaProgressInfo, bool fullPhoto, NeedParamsForReport needParamsReport)
        {
            IAutoGRAPHSettings[] settings = shellProvider.GetMySettings(SettingsType.GroupOrElementSettings, ElementType.Device, guid, InheritType.Default);
            if (settings == null || !settings.OfType<CalcPrmsSettings>().Any())
                return null;
            var info = new InitComputeInfo();
            IAutoGRAPHSettings[] modSettings = shellProvider.GetMySettings(SettingsType.ModComSettings, ElementType.Module, Guid.Empty, InheritType.Default);
            ModComSettings modComSettings = modSettings != null && modSettings.Length > 0 ? modSettings[0] as ModComSettings : null;
            if (modComSettings != null)
                info.areaImageFormat = modComSettings.areaImageFileFormat == ImageFileFormat.BMP ? System.Drawing.Imaging.ImageFormat.Bmp
                    : modComSettings.areaImageFileFormat == ImageFileFormat.JPG ? System.Drawing.Imaging.ImageFormat.Jpeg : System.Drawing.Imaging.ImageFormat.Png;
            if (arrays != null)
                arrays.computeInfo = info;
            return info;
        }

        /// <summary>The picture of a stage's statuses; the core has no images (the UI module draws them).</summary>
        public virtual object GetImageForStages(AGInterfaces.DevSwitchPrmStatusInfo statusInfoCore)
        {
            return null;
        }

        /// <summary>A frame of the map with the trip's track; the core has no map (the UI module asks the shell for one).</summary>
        public virtual Bitmap GetMapFrame(TripInfo tripInfo, TrackStatusesInfo[] trackStatusesInfos, AGInterfaces.Classes.ExportTrackSettings exportTrackSettings, double? cLat = null, double? cLng = null)
        {
            return null;
        }
    }
}
