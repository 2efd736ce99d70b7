using System;
using System.Collections.Generic;
using System.Threading;

namespace AGInterfaces.ModuleProviders
{
    /// <summary>
    /// Non-UI part of the device data handler provider: what the handler's online worker asks of the shell.
    /// </summary>
    public interface IDeviceDataHandlerProvider : IModuleProvider
    {
        /// <summary>
        /// The online info of each requested device, by its guid. isRunning: the worker reads the info again after
        /// a change; isReady is set when some device's info changed (the caller then shows it).
        /// </summary>
        Dictionary<Guid, List<OnlineInfo>> GetOnlineInfo(GetOnlineInfoRequest[] requests, bool isRunning, ref bool isReady, ReportProgress reportProgress, CancellationToken cancel, bool disableMultithread);

        /// <summary>The data arrays of the mobile checkpoints (and the sources of their slaves), by the checkpoint's guid.</summary>
        Tuple<Dictionary<Guid, DataArrays>, Dictionary<Guid, SlaveSourcesInfo>> GetMCHPDataArrays(ImagesSize imagesSize, ImagesSize statusImagesSize, CancellationToken cancel);

        /// <summary>The sources the handler computes from changed; senderGuid names the module that caused it.</summary>
        void InvalidSources(SourceChangeType changeType, Guid senderGuid);
    }
}
