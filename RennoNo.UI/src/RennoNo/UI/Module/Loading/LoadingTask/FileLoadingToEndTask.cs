using System;
using System.Collections.Generic;
using System.Linq;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
    /// <summary>
    /// Loads each device's files from the day of its last file on this computer up to now; a device with no file here
    /// from 7 * ageOfOldData days back when old data is disallowed, otherwise two weeks back (as the photo task does).
    /// With old data disallowed, nothing older than that is asked for.
    /// </summary>
    public class FileLoadingToEndTask : FileLoadingPeriodTask
    {
        public FileLoadingToEndTask(RequestFileType fileType, IDataLoader dataLoader, List<Device> devices, bool disallowDownloadOldData,
            int ageOfOldData, IFileProvider fileProvider, ILoadedFileHandler loadedFileHandler, IDirectoryLocker directoryLocker)
            : base(LoadingMode.Delta, fileType, dataLoader, Requests(fileType, dataLoader, devices, disallowDownloadOldData, ageOfOldData, fileProvider),
                fileProvider, loadedFileHandler, directoryLocker)
        {
        }

        private static List<FilesRequestForPeriod> Requests(RequestFileType fileType, IDataLoader dataLoader, List<Device> devices,
            bool disallowDownloadOldData, int ageOfOldData, IFileProvider fileProvider)
        {
            var now = DateTime.UtcNow;
            var earliest = now.Date.AddDays(-7 * (disallowDownloadOldData ? ageOfOldData : 2));
            var requests = dataLoader.GetFilesRequestsForPeriods(devices, earliest, now).ToList();
            foreach (var request in requests)
            {
                var last = fileProvider.GetLastFileInfo(request.DeviceSerialNumber, fileType);
                if (last == null)
                    continue;
                request.DateFrom = disallowDownloadOldData && last.Date < earliest ? earliest : last.Date.Date;
            }
            return requests;
        }
    }
}
