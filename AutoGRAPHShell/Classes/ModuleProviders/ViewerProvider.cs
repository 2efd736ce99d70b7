using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AGInterfaces;

namespace AutoGRAPHShell.Classes.ModuleProviders
{
    /// <summary>
    /// Provider of a viewer module: what the viewer reads of the devices through the modules it is linked to.
    /// The online info of the devices is gathered here from the device data handler; the UI provider
    /// answers the windows' part: the handler's image cache, the OLE server and the online info of the
    /// handler's UI interface.
    /// </summary>
    public abstract partial class ViewerProvider : ModuleProvider
    {
        protected ViewerProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule)
        {
        }

        /// <summary>Rebuilds the image cache of the data handler module before its online info is read again.</summary>
        protected abstract void InitNewCasheImages(IAutoGRAPHModule module);

        /// <summary>True when the viewer is the scheme's OLE server (it reads the data of every device).</summary>
        protected abstract bool IsOleServer(IAutoGRAPHModule module);

        /// <summary>The online info of the device (or of the devices of the group) as the data handler gives it.</summary>
        protected abstract OnlineInfo[] GetOnlineInfoArray(AGInterfaces.UI.IDeviceDataHandler hModule, global::AutoGRAPHShell.UI.Classes.InstalledModule handlerModule, IAutoGRAPHShell handlerShellProvider,
            Guid guid, IDisposable aga2Obj, TimeZoneInfo alternateTimeZoneInfo, bool preloadCasheFiles);

        /// <summary>
        /// The data handler the viewer reads through: the one linked to its device selector, or, for the OLE
        /// server, the scheme's first one.
        /// </summary>
        private InstalledModule GetDataHandler()
        {
            if (IsOleServer(InstalledModule.Module))
                return Shell.settings?.installedModules.FirstOrDefault(m => m.Module is IDeviceDataHandler);
            return InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector))?.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
        }

        /// <summary>The device's parameters of the kind, grouped, from the data handler the viewer reads through; null without one.</summary>
        public DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(Guid guid, DevPrmsType type, ImagesSize imagesSize)
        {
            return Shell.InCrossWorking(() =>
            {
                var handler = GetDataHandler();
                return handler == null ? null
                    : ((AGInterfaces.UI.IDeviceDataHandler)handler.Module).GetDevPrmsGroupInfoArray(handler.CreateShellProvider(Shell) as IAutoGRAPHShell, guid, type, imagesSize);
            }, typeof(AGInterfaces.IViewer));
        }

        /// <summary>The report of the devices over the period as the data handler the viewer reads through computes it; empty without one.</summary>
        public Dictionary<Guid, OnlineInfo> GetReportInfo(Guid sourceModuleGuid, SourceType sourceType, Dictionary<Guid, OnlineInfo> onlineInfos,
            Dictionary<Guid, DataArrays> dataArrays, bool settingsChanged, ReportTimeSpan reportTimeSpan, ImagesSize imagesSize, ImagesSize statusImagesSize,
            TimeZoneInfo timeZoneInfo = null, Guid[] slaveGuids = null, Guid[] geoFenceGuids = null, Guid[] areaGuids = null,
            CancellationToken cancellationToken = default(CancellationToken), ReportProgress reportProgress = null, bool onlyFinal = false)
        {
            var handler = GetDataHandler();
            if (handler == null)
                return new Dictionary<Guid, OnlineInfo>();
            return ((IDeviceDataHandler)handler.Module).GetReportInfo(handler.CreateShellProvider(Shell), sourceModuleGuid, sourceType, onlineInfos, dataArrays,
                settingsChanged, reportTimeSpan, imagesSize, statusImagesSize, timeZoneInfo, slaveGuids, geoFenceGuids, areaGuids, cancellationToken, reportProgress, onlyFinal);
        }

        /// <summary>The device's track over the period from the data handler the viewer reads through; empty without one.</summary>
        public TrackPoint[] GetTrackPoints(Guid deviceGuid, ReportTimeSpan period, SourceType source)
        {
            var handler = GetDataHandler();
            if (handler == null)
                return new TrackPoint[0];
            return ((IDeviceDataHandler)handler.Module).GetTrackPoints(handler.CreateShellProvider(Shell), deviceGuid, period, source) ?? new TrackPoint[0];
        }

        /// <summary>
        /// Online info of the devices, one entry per device: the devices of arraysDict and of the current
        /// dictionary, or every device of the scheme when both are empty. Unless fullUpdate is set a device
        /// that already has an entry keeps it; with fullUpdate the handler's image cache is rebuilt first.
        /// Stops (with what it has) when cancellation is asked; progress goes in percent.
        /// </summary>
        public Dictionary<Guid, OnlineInfo> GetOnlineInfo(Guid dataBaseGuid, SourceType sourceType,
            Dictionary<Guid, OnlineInfo> curOnlineInfoDict, Dictionary<Guid, DataArrays> arraysDict, bool fullUpdate,
            int entriesLimit, ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo,
            CancellationToken cancellationToken, ReportProgress reportProgress, bool preloadCasheFiles)
        {
            var result = new Dictionary<Guid, OnlineInfo>();
            var handler = GetDataHandler();
            if (handler == null)
                return result;

            var devices = new List<Guid>();
            if (arraysDict != null)
                devices.AddRange(arraysDict.Keys);
            if (curOnlineInfoDict != null)
                devices.AddRange(curOnlineInfoDict.Keys.Where(g => !devices.Contains(g)));
            if (devices.Count == 0 && Shell.settings != null)
                devices.AddRange(Shell.settings.Devices.ElementGuids.Where(e => e.Value.Type != GroupNodeType.Group).Select(e => e.Key));

            if (fullUpdate)
                InitNewCasheImages(handler.Module);
            var handlerShell = handler.CreateShellProvider(Shell) as IAutoGRAPHShell;
            for (int i = 0; i < devices.Count; i++)
            {
                if (cancellationToken.IsCancellationRequested)
                    break;
                var device = devices[i];
                if (!fullUpdate && curOnlineInfoDict != null && curOnlineInfoDict.TryGetValue(device, out var known) && known != null)
                {
                    result[device] = known;
                }
                else
                {
                    var infos = GetOnlineInfoArray((AGInterfaces.UI.IDeviceDataHandler)handler.Module, handler as global::AutoGRAPHShell.UI.Classes.InstalledModule, handlerShell,
                        device, null, alternateTimeZoneInfo, preloadCasheFiles);
                    var info = infos?.FirstOrDefault(e => e != null && e.GUID == device) ?? infos?.FirstOrDefault(e => e != null);
                    if (info != null)
                        result[device] = info;
                }
                reportProgress?.Invoke((i + 1) * 100 / devices.Count, device);
            }
            return result;
        }
    }
}
