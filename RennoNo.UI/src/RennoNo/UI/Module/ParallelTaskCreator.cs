/*
 * Builds file-loading tasks for each server kit and keeps cached serial-number lists of devices
 * whose inherited settings turn on photo or tacho loading from the server. UpdatePhotoDevices and
 * UpdateTachoDevices fill those caches through ShellProvider, and the photo and tacho creators
 * read snapshots of them, so until a refresh has run those creators yield nothing. For each kit,
 * unique devices give a task that is yielded at once, while tasks for duplicate devices are
 * gathered into a single FileLoadingTaskPool that is yielded afterwards. Every creator is an
 * iterator, so argument checks and task creation run only when the result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using RennoNo.Module.Settings;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;
using AGInterfaces;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using static RennoNo.UI.Module.ServerDeviceProvider;

namespace RennoNo.UI.Module
{
    public partial class ParallelTaskCreator : IParallelTaskCreator
    {
        /// <summary>
        /// Serial numbers with photo-from-server enabled. Access is guarded by locking the list
        /// itself: it is rebuilt whole on refresh and read only as copies.
        /// </summary>
        private readonly List<int> _photoDevices = new List<int>();
        private readonly List<int> _tachoDevices = new List<int>();
        private int _minDeviceBlockSize;
        private int _maxLoadingThreadsCount;

        public IAutoGRAPHShell ShellProvider { get; set; }

        /// <summary>
        /// Copies the two limits from settings, so a null settings object throws here.
        /// </summary>
        public void UpdateModuleSettings(ModIndSettings settings)
        {
            _minDeviceBlockSize = settings.MinDeviceBlockSize;
            _maxLoadingThreadsCount = settings.MaxLoadingThreadCount;
        }

        public void UpdatePhotoDevices()
        {
            IEnumerable<int> devices;
            // With no shell, devices cannot be resolved, so the cache is emptied rather than left
            // stale.
            if (ShellProvider is null)
            {
                lock(_photoDevices)
                    _photoDevices.Clear();
                return;
            }
            var deviceNodes = ShellProvider.GetElementNodes(ElementType.Device, Guid.Empty, true);

            // Keeps element nodes only and drops those without a serial number. It pairs each
            // serial with its GUID, because settings are looked up by GUID, and keeps the pairs
            // whose settings enable photo from server. The query is lazy, so these shell calls
            // actually run in the foreach below, while the lock is held.
            if (deviceNodes is null)
                devices = null;
            else
                devices = from e in deviceNodes where e.Type == GroupNodeType.Element select e into e let serialNumber = ShellProvider.GetSerialNumber(e.GUID) where serialNumber != null select new Tuple<int, Guid>(serialNumber.Value, e.GUID) into e where IsPhotoFromServer(e) select e.Item1;
            // A null node list yields an empty cache instead of a null enumeration.
            if (devices is null)
                devices = new int[0];
            lock (_photoDevices)
            {
                _photoDevices.Clear();
                // Removes repeated serials: two nodes that share serial 1001 leave one entry.
                foreach (var serialNumber in devices)
                {
                    if (!_photoDevices.Contains(serialNumber))
                        _photoDevices.Add(serialNumber);
                }
            }
        }

        public void UpdateTachoDevices()
        {
            IEnumerable<int> devices;
            if (ShellProvider is null)
            {
                lock(_tachoDevices)
                    _tachoDevices.Clear();
                return;
            }
            // Same filtering as the photo refresh, but it tests TachoFromServer and fills the
            // tacho cache.
            var deviceNodes = ShellProvider.GetElementNodes(ElementType.Device, Guid.Empty, true);

            if (deviceNodes is null)
                devices = null;
            else
                devices = from e in deviceNodes where e.Type == GroupNodeType.Element select e into e let serialNumber = ShellProvider.GetSerialNumber(e.GUID) where serialNumber != null select new Tuple<int, Guid>(serialNumber.Value, e.GUID) into e where IsTachoFromServer(e) select e.Item1;
            if (devices is null)
                devices = new int[0];
            lock (_tachoDevices)
            {
                _tachoDevices.Clear();
                foreach (var serialNumber in devices)
                {
                    if (!_tachoDevices.Contains(serialNumber))
                        _tachoDevices.Add(serialNumber);
                }
            }
        }

        private AdditionalLoadingDevSettings GetAdditionalSettings(Guid deviceGuid)
        {
            // Takes the first AdditionalLoadingDevSettings among the device's settings, with
            // inheritance requested. The callers treat a missing setting as the feature being off.
            return AutoGraphSettingsExtensions.FirstSettingOfType<AdditionalLoadingDevSettings>(
                ShellProvider.GetMySettings(SettingsType.AdditionalLoading, ElementType.Device, deviceGuid, InheritType.Inherit));
        }

        private bool IsPhotoFromServer(Tuple<int, Guid> device)
        {
            if (device is null)
                return false;
            var settings = GetAdditionalSettings(device.Item2);
            return settings != null && settings.PhotoFromServer;
        }

        private bool IsTachoFromServer(Tuple<int, Guid> device)
        {
            if (device is null)
                return false;
            var settings = GetAdditionalSettings(device.Item2);
            return settings != null && settings.TachoFromServer;
        }

        /// <summary>
        /// Returns a copy, so callers can iterate without holding the lock and are unaffected by a
        /// later refresh.
        /// </summary>
        private int[] GetPhotoDevices()
        {
            lock (_photoDevices)
                return _photoDevices.ToArray();
        }

        private int[] GetTachoDevices()
        {
            lock (_tachoDevices)
                return _tachoDevices.ToArray();
        }


        public IEnumerable<IFileLoadingTask> CreateLoadingTasks(IList<ServerKit> serverKits, RequestFileType[] fileTypes, Func<RequestFileType, IDataLoader, IList<Device>, IFileLoadingTask> createTask, IList<int> devices)
        {
            // Wraps the serial list in a predicate. A null list throws only when a device is
            // tested during enumeration.
            return CreateLoadingTasks(serverKits, fileTypes, createTask, device => devices.Contains(device.SerialNumber));
        }

        public IEnumerable<IFileLoadingTask> CreateLoadingTasks(IList<ServerKit> serverKits, RequestFileType[] fileTypes, Func<RequestFileType, IDataLoader, IList<Device>, IFileLoadingTask> createTask, Func<Device, bool> deviceFilter = null)
        {
            if (createTask is null)
                throw new ArgumentNullException(nameof(createTask));

            // Duplicate-device tasks are pooled separately for each file type, so each type can
            // yield its own pool.
            foreach (var type in fileTypes)
            {
                var tasks = new List<IFileLoadingTask>();
                foreach (var serverKit in serverKits)
                {
                    IFileLoadingTask
                        task = null,
                        duplTask = null;

                    // Materialising the filtered devices lets Any and createTask see the same set
                    // without running the predicate again. Without a filter, the kit's collections
                    // are passed as they are.
                    var unique = deviceFilter is null ? serverKit.UniqueDevices : serverKit.UniqueDevices.Where(deviceFilter).ToArray();
                    var duplicate = deviceFilter is null ? serverKit.DuplicateDevices : serverKit.DuplicateDevices.Where(deviceFilter).ToArray();
                    if (unique.Any())
                    {
                        // Radial requests go through CreateBlockTask, which receives a factory
                        // that builds block tasks of the same type through createTask. Every other
                        // type gets one task for all of the kit's unique devices.
                        if (type == RequestFileType.Radial)
                            task = CreateBlockTask(serverKit.GetDataLoader(), unique, (loader, blockDevices) => createTask(type, loader, blockDevices));
                        else
                            task = createTask(type, serverKit.GetDataLoader(), unique);
                    }

                    if (duplicate.Any())
                    {
                        if (type == RequestFileType.Radial)
                            duplTask = CreateBlockTask(serverKit.GetDataLoader(), duplicate, (loader, blockDevices) => createTask(type, loader, blockDevices));
                        else
                            duplTask = createTask(type, serverKit.GetDataLoader(), duplicate);
                    }

                    // A unique task is yielded at once, but a duplicate task is held back. For
                    // example, if kits A and B both have duplicates, the sequence is A's unique
                    // task, B's unique task, then one pool holding both duplicate tasks.
                    if (task != null)
                        yield return task;

                    if (duplTask != null)
                        tasks.Add(duplTask);
                }
                // No pool is yielded when no kit had matching duplicate devices.
                if(tasks.Any())
                    yield return new FileLoadingTaskPool(1, tasks);
            }
        }

        public IEnumerable<IFileLoadingTask> CreatePhotoLoadingTask(IList<ServerKit> serverKits, Func<IDataLoader, IList<Device>, IFileLoadingTask> createTask, IList<int> devices)
        {
            return CreatePhotoLoadingTask(serverKits, createTask, device => devices.Contains(device.SerialNumber));
        }

        public IEnumerable<IFileLoadingTask> CreatePhotoLoadingTask(IList<ServerKit> serverKits, Func<IDataLoader, IList<Device>, IFileLoadingTask> createTask, Func<Device, bool> deviceFilter = null)
        {
            if (createTask is null)
                throw new ArgumentNullException(nameof(createTask));
            // A snapshot of the photo cache; when it is empty, the sequence ends before any kit is
            // examined.
            var photoDevices = GetPhotoDevices();
            if (!photoDevices.Any())
                yield break;
            var tasks = new List<IFileLoadingTask>();
            foreach (var serverKit in serverKits)
            {
                IFileLoadingTask
                    task = null,
                    duplTask = null;

                // A device qualifies only if its serial is in the photo snapshot and it passes the
                // optional filter.
                var unique = serverKit.UniqueDevices.Where(e => photoDevices.Contains(e.SerialNumber) && (deviceFilter == null || deviceFilter(e))).ToArray();
                var duplicate = serverKit.DuplicateDevices.Where(e => photoDevices.Contains(e.SerialNumber) && (deviceFilter == null || deviceFilter(e))).ToArray();
                if (unique.Any())
                    task = createTask(serverKit.GetDataLoader(), unique);
                if (duplicate.Any())
                    duplTask = createTask(serverKit.GetDataLoader(), duplicate);
                if (task != null)
                    yield return task;
                if(duplTask != null)
                    tasks.Add(duplTask);
            }
            // This method has no loop over file types, so a single pool collects the duplicate
            // tasks of every kit.
            if (tasks.Any())
                yield return new FileLoadingTaskPool(1, tasks);
        }

        public IEnumerable<IFileLoadingTask> CreateTachoLoadingTask(IList<ServerKit> serverKits, Func<IFileManager, IList<Device>, IFileLoadingTask> createTask,
            Func<Device, bool> deviceFilter = null)
        {
            if (createTask is null)
                throw new ArgumentNullException(nameof(createTask));
            // Like the photo path, this yields nothing until UpdateTachoDevices has found at least
            // one device.
            var tachoDevices = GetTachoDevices();
            if (!tachoDevices.Any())
                yield break;
            foreach (var serverKit in serverKits)
            {
                IFileLoadingTask fileLoadingTask = null;
                // Uses the kit's whole device list without the unique and duplicate split, so each
                // kit gives at most one task.
                var dataLoader = serverKit.Devices.Where(e => tachoDevices.Contains(e.SerialNumber) && (deviceFilter == null || deviceFilter(e))).ToArray();
                if (dataLoader.Any())
                {
                    // The task is built on the loader's file manager. A kit whose loader gives no
                    // file manager is skipped silently.
                    IFileManager fileManager = serverKit.GetDataLoader().GetFileManager();
                    if(fileManager != null)
                        fileLoadingTask = createTask(fileManager, dataLoader);
                }
                if (fileLoadingTask is null)
                    continue;
                yield return fileLoadingTask;
            }
        }

        /// <summary>
        /// Not limited by any cache: every device that passes the filter is included, and a null
        /// filter means all devices.
        /// </summary>
        public IEnumerable<IFileLoadingTask> CreateLogLoadingTask(IList<ServerKit> serverKits, Func<IFileManager, IList<Device>, IFileLoadingTask> createTask, Func<Device, bool> deviceFilter = null)
        {
            if (createTask is null)
                throw new ArgumentNullException(nameof(createTask));
            foreach (var serverKit in serverKits)
            {
                IFileLoadingTask fileLoadingTask = null;
                var dataLoader = serverKit.Devices.Where(e => deviceFilter == null || deviceFilter(e)).ToArray();
                if (dataLoader.Any())
                {
                    IFileManager fileManager = serverKit.GetDataLoader().GetFileManager();
                    if (fileManager != null)
                        fileLoadingTask = createTask(fileManager, dataLoader);
                }
                if (fileLoadingTask is null)
                    continue;
                yield return fileLoadingTask;
            }
        }
    }
}
