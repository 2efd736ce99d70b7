using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RennoNo.Module.Settings;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace RennoNo.UI.Module
{
    /// <summary>
    /// Loads the last data of the devices (all of them, or those given): for each server kit and kind of file a task
    /// that loads each device's files up to now, and the photos where the server has them; the tasks go to the queue.
    /// One task for all devices is kept until it ends, so a second is not queued beside it.
    /// </summary>
    public class LastDataLoader
    {
        private readonly ServerDeviceProvider serverDeviceProvider;
        private readonly FileLoadingTaskNameFormats nameFormats;
        private readonly IFileProvider fileProvider;
        private readonly IPhotoProvider photoProvider;
        private readonly ILoadedFileHandler loadedFileHandler;
        private readonly IDirectoryLocker directoryLocker;
        private readonly IPhotoDirectoryLocker photoDirectoryLocker;
        private readonly IFileLoadingTaskProvider fileLoadingTaskProvider;
        private readonly IParallelTaskCreator parallelTaskCreator;
        private readonly List<IFileLoadingTask> tasks = new List<IFileLoadingTask>();
        private IFileLoadingTask taskForAllDevices;

        internal LastDataLoader(ServerDeviceProvider serverDeviceProvider, FileLoadingTaskNameFormats nameFormats, IFileProvider fileProvider,
            IPhotoProvider photoProvider, ILoadedFileHandler loadedFileHandler, IDirectoryLocker directoryLocker,
            IPhotoDirectoryLocker photoDirectoryLocker, IFileLoadingTaskProvider fileLoadingTaskProvider, IParallelTaskCreator parallelTaskCreator)
        {
            this.serverDeviceProvider = serverDeviceProvider;
            this.nameFormats = nameFormats;
            this.fileProvider = fileProvider;
            this.photoProvider = photoProvider;
            this.loadedFileHandler = loadedFileHandler;
            this.directoryLocker = directoryLocker;
            this.photoDirectoryLocker = photoDirectoryLocker;
            this.fileLoadingTaskProvider = fileLoadingTaskProvider;
            this.parallelTaskCreator = parallelTaskCreator;
        }

        public event EventHandler StateChanged;

        public AGInterfaces.IAutoGRAPHShell ShellProvider { get; set; }

        /// <summary>The kinds of files the last data are.</summary>
        public RequestFileType[] FileTypes { get; } = { RequestFileType.BinFiles };

        public bool IsTaskForAllDevicesInQueue
        {
            get
            {
                lock (tasks)
                    return taskForAllDevices != null;
            }
        }

        public bool CanCancel
        {
            get
            {
                lock (tasks)
                    return tasks.Any();
            }
        }

        private ModIndSettings Settings =>
            AutoGraphSettingsExtensions.FirstSettingOfType<ModIndSettings>(ShellProvider?.GetMySettings(AGInterfaces.SettingsType.AutoGRAPH, AGInterfaces.ElementType.AutoGRAPH))
            ?? new ModIndSettings();

        /// <summary>Queues the last data of every device the servers list.</summary>
        public Task LoadLastDataAsync()
        {
            return Task.Run(() => Load(null));
        }

        /// <summary>Queues the last data of the devices given.</summary>
        public Task LoadLastDataAsync(IList<int> serialNumbers)
        {
            return Task.Run(() => Load(serialNumbers));
        }

        private void Load(IList<int> serialNumbers)
        {
            lock (tasks)
            {
                if (serialNumbers == null && taskForAllDevices != null)
                    return;
            }
            var settings = Settings;
            var kits = serverDeviceProvider.ServerKits;
            Func<Device, bool> filter = serialNumbers == null ? null : d => serialNumbers.Contains(d.SerialNumber);
            var created = parallelTaskCreator.CreateLoadingTasks(kits, FileTypes,
                    (type, loader, devices) => new FileLoadingToEndTask(type, loader, devices.ToList(), settings.DisallowDownloadOldData,
                        settings.AgeOfOldData, fileProvider, loadedFileHandler, directoryLocker), filter)
                .Concat(parallelTaskCreator.CreatePhotoLoadingTask(kits,
                    (loader, devices) => loader.SupportPhotoLoading
                        ? new PhotoLoadingToEndTask(loader.GetPhotoLoader(), photoProvider, photoDirectoryLocker, devices.Select(d => d.SerialNumber),
                            settings.DisallowDownloadOldData, settings.AgeOfOldData)
                        : null, filter))
                .Where(t => t != null)
                .ToList();
            if (created.Count == 0)
                return;

            var task = created.Count == 1 && created[0] is FileLoadingTaskBase single ? single : new FileLoadingTaskPool(settings.MaxLoadingThreadCount, created);
            task.Name = serialNumbers == null
                ? nameFormats.str_LoadingLastDataForAllDevicesTaskName
                : string.Format(nameFormats.str_LoadingLastDataForSomeDevicesTaskNameSingular, serialNumbers.Count);
            task.LoadingCompleted += OnTaskCompleted;
            lock (tasks)
            {
                tasks.Add(task);
                if (serialNumbers == null)
                    taskForAllDevices = task;
            }
            fileLoadingTaskProvider.Add(task);
            OnStateChanged();
        }

        private void OnTaskCompleted(object sender, EventArgs e)
        {
            lock (tasks)
            {
                tasks.Remove((IFileLoadingTask)sender);
                if (taskForAllDevices == sender)
                    taskForAllDevices = null;
            }
            OnStateChanged();
        }

        /// <summary>Cancels the queued last data tasks.</summary>
        public void Cancel()
        {
            List<IFileLoadingTask> queued;
            lock (tasks)
                queued = tasks.ToList();
            foreach (var task in queued)
                fileLoadingTaskProvider.Cancel(task);
        }

        public Task CancelAsync()
        {
            return Task.Run(Cancel);
        }

        /// <summary>Cancels the task for all devices, if one is queued.</summary>
        public void CancelTaskForAllDevices()
        {
            IFileLoadingTask task;
            lock (tasks)
                task = taskForAllDevices;
            if (task != null)
                fileLoadingTaskProvider.Cancel(task);
        }

        protected virtual void OnStateChanged()
        {
            StateChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
