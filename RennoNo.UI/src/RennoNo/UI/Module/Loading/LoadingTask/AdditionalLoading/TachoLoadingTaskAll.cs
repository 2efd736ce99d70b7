/*
 * Collects each device's tacho data files that sit directly under a Data directory and end in
 * VU.ddd, keyed by device, checking the reset event after each device; the base receives
 * LoadingMode.Delta.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RennoNo.UI.Module.Loading.LoadingTask;
using ServerProtocol;
using ServerProtocol.Universal;

namespace RennoNo.UI.Module.Loading.LoadingTask.AdditionalLoading
{
    public class TachoLoadingTaskAll : TachoLoadingTaskBase
    {
        public TachoLoadingTaskAll(IFileManager fileManager, ICommonFileProvider fileProvider, IEnumerable<int> devices) : base(fileManager, fileProvider, devices, LoadingMode.Delta)
        {
        }

        protected override Dictionary<int, List<CommonFile>> Prepare()
        {
            Dictionary<int, List<CommonFile>> res = new Dictionary<int, List<CommonFile>>();

            foreach (int device in Devices)
            {
                // Only an exact, case-insensitive Data parent qualifies: Data\x_VU.ddd passes,
                // while Sub\Data\x_VU.ddd and a bare x_VU.ddd fail.
                List<CommonFile> fileList = this.FileManager.GetDeviceFileList(device, CommonFileType.TachoData).Where(e => Path.GetDirectoryName(e.Name).Equals("Data", StringComparison.InvariantCultureIgnoreCase) && e.Name.EndsWith("VU.ddd", StringComparison.InvariantCultureIgnoreCase)).ToList();

                // Add throws if Devices repeats an ID.
                res.Add(device, fileList);

                this.ResetEvent.ThrowCancelIfSet();
            }

            return res;
        }
    }
}
