using System.Collections.Generic;
using System.Linq;
using RennoNo.UI.Module.Loading.LoadingTask;
using RennoNo.UI.Module.Loading.LoadingTask.AdditionalLoading;

namespace RennoNo.UI.Module
{
  public partial class DeviceDataLoaderModule
  {
    /// <summary>
    /// Queues the loading of the devices' logs: one task per server holding any of them, all in one pool named as the
    /// module's log loading task (nothing is queued when no server holds one of them).
    /// </summary>
    private void StartLogLoadingTask(HashSet<int> deviceSerialNumbers) {
      IFileLoadingTask[] tasks = parallelTaskCreator.CreateLogLoadingTask(_serverDeviceProvider.ServerKits,
          (fileManager, devices) => new LogLoadingTaskAll(fileManager, commonFileStore, devices.Select(device => device.SerialNumber)),
          device => deviceSerialNumbers.Contains(device.SerialNumber))
        .ToArray();
      if (!tasks.Any()) {
        return;
      }
      fileLoadingTaskProvider.Add(new FileLoadingTaskPool(1, tasks) { Name = str_LogLoadingTaskName });
    }
  }
}
