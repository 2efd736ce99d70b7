using System;
using System.Collections.Generic;
using System.Linq;
using RennoNo.UI.Module.Loading.LoadingTask;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace RennoNo.UI.Module
{
    public partial class ParallelTaskCreator
    {
        /// <summary>
        /// Splits the devices into blocks of the minimum block size (one block when it is not set) and runs a task for each
        /// block in a pool, as many at once as the maximum of loading threads allows.
        /// </summary>
        private IFileLoadingTask CreateBlockTask(IDataLoader dataLoader, IList<Device> devices, Func<IDataLoader, IList<Device>, IFileLoadingTask> createTask)
        {
            var blockSize = _minDeviceBlockSize > 0 ? _minDeviceBlockSize : Math.Max(devices.Count, 1);
            var tasks = devices
                .Select((device, index) => new { device, index })
                .GroupBy(e => e.index / blockSize, e => e.device)
                .Select(block => createTask(dataLoader, block.ToList()))
                .Where(task => task != null)
                .ToList();
            return tasks.Count == 1 ? tasks[0] : new FileLoadingTaskPool(Math.Max(_maxLoadingThreadsCount, 1), tasks);
        }
    }
}
