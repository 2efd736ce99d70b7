using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AGInterfaces;
using AutoGRAPHShell.Modules.TripsSelector;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    // Written for the trips selector's calls that neither copy of the provider holds: its devices' report, computed by the
    // device data handler its device selector links to, and the device's parameters that handler gives.
    public partial class TripsSelectorProvider
    {
        /// <summary>The device data handler the linked device selector selectorGuid links to (the scheme's first one when it links none).</summary>
        private AutoGRAPHShell.InstalledModule GetDataHandler(Guid selectorGuid)
        {
            AutoGRAPHShell.InstalledModule selector = InstalledModule.GetLinkedModules(typeof(ITripsSelector)).FirstOrDefault(m => m.GUID == selectorGuid);
            return selector?.GetModuleWhichLinkTo(typeof(IDeviceDataHandler))
                ?? Shell.settings?.installedModules.FirstOrDefault(m => m.Module is IDeviceDataHandler);
        }

        /// <summary>
        /// Computes, with the device data handler of the selector, the arrays of each device key of dataArrays from its
        /// source over the period, and gives each device's trips info (its latest online info); the sources the
        /// computation read are handed to setNeededArrays. Empty without a handler.
        /// </summary>
        public Dictionary<Guid, MultiTripInfo> GetReportInfo(Guid selectorGuid, Dictionary<Guid, MultiTripInfo> multiTripInfo, bool settingsChanged,
            Dictionary<Guid, DataArrays> dataArrays, Dictionary<Guid, SourceInfo> sourcesInfo, ReportTimeSpan reportTimeSpan, int splittersIndex,
            bool[] splitTripsArray, Func<HandlerArrays, Guid, ImplementTimeSpan[]> implementTimeSpans, ImagesSize imagesSize, ImagesSize statusImagesSize,
            TimeZoneInfo timeZoneInfo, CancellationToken cancellationToken, ReportProgress reportProgress, ReportProgress areaProgress, Guid[] slaveGuids,
            Guid[] areaGuids, Action<SourceInfo[], SourceInfo[]> setNeededArrays, bool areaMode, bool onlyFinal)
        {
            return Shell.InCrossWorking(() =>
            {
                var result = new Dictionary<Guid, MultiTripInfo>();
                AutoGRAPHShell.InstalledModule handler = GetDataHandler(selectorGuid);
                if (handler == null || dataArrays == null)
                    return result;
                foreach (Guid device in dataArrays.Keys.ToArray())
                {
                    SourceInfo source = null;
                    sourcesInfo?.TryGetValue(device, out source);
                    MultiTripInfo previous = null;
                    multiTripInfo?.TryGetValue(device, out previous);
                    var onlineInfos = new Dictionary<Guid, OnlineInfo>();
                    if (previous?.masterOnlineInfo != null && !settingsChanged)
                        onlineInfos[device] = previous.masterOnlineInfo;
                    Dictionary<Guid, OnlineInfo> computed = ((IDeviceDataHandler)handler.Module).GetReportInfo(handler.CreateShellProvider(Shell), source?.dataBaseGuid ?? Guid.Empty,
                        source?.sourceType ?? default(SourceType), onlineInfos, new Dictionary<Guid, DataArrays> { { device, dataArrays[device] } }, settingsChanged, reportTimeSpan,
                        imagesSize, statusImagesSize, timeZoneInfo, slaveGuids, null, areaGuids, cancellationToken, reportProgress, onlyFinal);
                    computed.TryGetValue(device, out OnlineInfo info);
                    result[device] = previous != null && previous.masterOnlineInfo == info ? previous : new MultiTripInfo { masterOnlineInfo = info };
                    setNeededArrays?.Invoke(info?.sourceInfoArray ?? (source == null ? new SourceInfo[0] : new[] { source }), info?.routeInfoArray ?? new SourceInfo[0]);
                }
                return result;
            }, typeof(ITripsSelector));
        }

        /// <summary>The device's parameters of the kind, grouped, as the device data handler of the selector gives them; null without one.</summary>
        public DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(Guid selectorGuid, Guid guid, DevPrmsType type, ImagesSize imagesSize)
        {
            return Shell.InCrossWorking(() =>
            {
                AutoGRAPHShell.InstalledModule handler = GetDataHandler(selectorGuid);
                return handler?.Module is AGInterfaces.UI.IDeviceDataHandler dataHandler
                    ? dataHandler.GetDevPrmsGroupInfoArray((AGInterfaces.UI.IAutoGRAPHShell)handler.CreateShellProvider(Shell), guid, type, imagesSize)
                    : null;
            }, typeof(ITripsSelector));
        }
    }
}
