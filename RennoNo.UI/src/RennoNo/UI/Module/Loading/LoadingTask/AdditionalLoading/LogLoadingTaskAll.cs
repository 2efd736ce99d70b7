/*
 * Maps each requested device to its log files whose directory starts with the log path and whose
 * name starts with the native log path and ends with the TST path, ignoring case; the constructor
 * passes Delta to the base as the loading mode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AGInterfaces;
using RennoNo.UI.Module.Loading.LoadingTask;
using ServerProtocol;
using ServerProtocol.Universal;

namespace RennoNo.UI.Module.Loading.LoadingTask.AdditionalLoading
{
    public class LogLoadingTaskAll : LogLoadingTaskBase
    {
        public LogLoadingTaskAll(ServerProtocol.Universal.IFileManager fileManager, ICommonFileProvider fileProvider, IEnumerable<int> devices) : base(fileManager, fileProvider, devices, LoadingMode.Delta)
        {

        }

        protected override Dictionary<int, List<CommonFile>> Prepare()
        {
            Dictionary<int, List<CommonFile>> result = new Dictionary<int, List<CommonFile>>();
            foreach(int device in Devices) {
                IEnumerable<CommonFile> files = FileManager.GetDeviceFileList(device, CommonFileType.LogFile);
                // A device whose file list is null gets no entry at all, not an empty list.
                if (files != null)
                {
                    List<CommonFile> logFileList = files.Where(e => Path.GetDirectoryName(e.Name).StartsWith(Paths.LogPath, StringComparison.InvariantCultureIgnoreCase)
                                                                    && e.Name.EndsWith(Paths.TSTPath, StringComparison.InvariantCultureIgnoreCase)
                                                                    && e.Name.StartsWith(Paths.NativeLogPath, StringComparison.InvariantCultureIgnoreCase)).ToList();
                    // If Devices lists a device twice, Add throws because the key already exists.
                    result.Add(device, logFileList);
                    // Cancellation is checked after each added device, so a cancel stops the loop
                    // between devices.
                    ResetEvent.ThrowCancelIfSet();
                }
            }
            return result;
        }
    }
}
