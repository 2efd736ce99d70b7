using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AGInterfaces;

namespace AutoGRAPHShell.Classes.ModuleProviders
{
    /// <summary>
    /// What the handler's online worker asks of the shell: the devices' online info, the mobile checkpoints'
    /// arrays, and passing a change of the sources on to the modules linked to the handler.
    /// </summary>
    public abstract partial class DeviceDataHandlerProvider
    {
        /// <summary>
        /// The online info of each requested device: the info it had (no device data reader is linked to the shell
        /// that would give newer info), in a list of its own; isReady is left as it was, since nothing changed.
        /// </summary>
        public Dictionary<Guid, List<OnlineInfo>> GetOnlineInfo(GetOnlineInfoRequest[] requests, bool isRunning, ref bool isReady, ReportProgress reportProgress, CancellationToken cancel, bool disableMultithread)
        {
            var result = new Dictionary<Guid, List<OnlineInfo>>();
            if (requests == null)
                return result;
            int done = 0;
            foreach (GetOnlineInfoRequest request in requests)
            {
                if (cancel.IsCancellationRequested)
                    break;
                if (request == null)
                    continue;
                result[request.Guid] = request.PreviousOnlineInfo == null ? new List<OnlineInfo>() : request.PreviousOnlineInfo.Where(i => i != null).ToList();
                reportProgress?.Invoke(100 * ++done / requests.Length, request.Guid);
            }
            return result;
        }

        /// <summary>The mobile checkpoints' arrays: none are computed by the shell itself (empty tables).</summary>
        public Tuple<Dictionary<Guid, DataArrays>, Dictionary<Guid, SlaveSourcesInfo>> GetMCHPDataArrays(ImagesSize imagesSize, ImagesSize statusImagesSize, CancellationToken cancel)
        {
            return Tuple.Create(new Dictionary<Guid, DataArrays>(), new Dictionary<Guid, SlaveSourcesInfo>());
        }

        /// <summary>Tells each viewer and trips selector linked to the handler, and the OLE server, that the sources changed.</summary>
        public void InvalidSources(SourceChangeType changeType, Guid senderGuid)
        {
            Shell.InCrossWorking(() =>
            {
                foreach (InstalledModule linked in InstalledModule.GetLinkedModules(typeof(AGInterfaces.IDeviceDataHandler)))
                {
                    if (linked.Module is AGInterfaces.IViewer viewer)
                        viewer.InvalidSources(linked.CreateShellProvider(Shell), changeType, senderGuid);
                    else if (linked.Module is AGInterfaces.ITripsSelector tripsSelector)
                        tripsSelector.InvalidSources(linked.CreateShellProvider(Shell), changeType, senderGuid);
                }
            });
            InvalidSourcesOleServer(changeType);
        }
    }
}
