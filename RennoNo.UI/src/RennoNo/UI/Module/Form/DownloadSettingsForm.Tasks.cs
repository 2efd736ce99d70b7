namespace RennoNo.UI.Module.Form
{
    using System.Collections.Generic;
    using System.Linq;
    using ServerProtocol;
    using ServerProtocol.Universal;
    using ServerProtocol.Universal.Requests;
    using Module.Loading.LoadingTask;

    public partial class DownloadSettingsForm
    {
        /// <summary>
        /// The task loading the files of the kind the requests ask for: the requests split into chunks by the thread
        /// limit and the minimum device block, a period task a chunk (pooled when there are several), as the photo
        /// task is.
        /// </summary>
        private IFileLoadingTask CreateDownloadingTask(LoadingMode loadingMode, RequestFileType requestFileType, IDataLoader dataLoader,
            List<FilesRequestForPeriod> filesRequestsForPeriods, int maxLoadingThreadCount, int stepValue)
        {
            var chunks = filesRequestsForPeriods.SplitIntoChunks(requestFileType, maxLoadingThreadCount, stepValue);
            if (chunks.Count == 1)
                return new FileLoadingPeriodTask(loadingMode, requestFileType, dataLoader, filesRequestsForPeriods, this._fileProvider, this._loadedFileHandler, this._directoryLocker);

            return new CombiningLogMessagesFileLoadingTaskPool(maxLoadingThreadCount, chunks.Select(chunk =>
                (IFileLoadingTask)new FileLoadingPeriodTask(loadingMode, requestFileType, dataLoader, chunk.ToList(), this._fileProvider, this._loadedFileHandler, this._directoryLocker)).ToList());
        }
    }
}
