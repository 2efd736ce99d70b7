/*
 * Watches a data directory for per-device binary files and re-sorts them in the background. A
 * FileSystemWatcher reports changes to files laid out as "<serial>/<last
 * directory>/<serial>-<date>.<ext>". OnFileCreated turns each change into a SortType and OR-merges
 * it into sortTypes per serial, then calls ExecTimerLogic. The one-shot timer runs
 * OnProcessSortTask, which handles one pass at a time under timerLock: it locks each pending
 * device directory, resorts it, records the newest file info and writes a file-state snapshot
 * beside the sorted data. RefreshWatcherPath rebuilds the serial list from the shell and compares
 * stored snapshots with the disk to queue sorts, and cancellationEvent lets new file events abort
 * a running pass.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using AGInterfaces;
using RennoNo.Module.Settings;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Sorting;
using BINParser;
using ServerProtocol.Structure;
using ServerProtocol;
using File = System.IO.File;
using Timer = System.Timers.Timer;

internal partial class BinarySortWatcher : IDisposable {
    private const bool UseServerModulesExe = true;
    /// <summary>
    /// Timer interval in milliseconds. Because AutoReset is false, each start fires the timer once.
    /// </summary>
    private const int SortPeriod = 1000;
    private const string ServerFilename = "sorted.xml";
    private const bool FullSortDirectly = true;

    private const string LatestModifiedMessage = "lastInfo.Date < fileDate";
    private const string EarliestModifiedMessage = "lastInfo.Date > fileDate";
    private const string NoLastInfoMessage = "lastInfo == null";
    private const string NewDataFileMessage = "Data was added to the last file";
    private const string NotFoundMessage = "File not found";
    private const string RemovedMessage = "File was removed or renamed";
    private const string SnapshotProblemMessage = "Snapshot is null, old or empty";
    private const string SortTypeExceptionMessage = "Sort type qualification error";
    /// <summary>
    /// Full (0x3) contains the Last bit, so OR-merging Last into Full keeps Full, and Last | Full
    /// is Full.
    /// </summary>
    [Flags]
    private enum SortType {
        None = 0x0,
        Last = 0x1,
        Full = 0x3
    }

    /// <summary>
    /// Log reasons set by IsAnyDirtySerial when a stored snapshot disagrees with the files on disk.
    /// </summary>
    protected internal const string SnapshotNotUnsortedMessage = "Snapshot != unsorted";
    protected internal const string SortedNotUnsortedMessage = "Sorted != unsorted";

    private IAutoGRAPHShell shell;
    /// <summary>
    /// The setter ignores null and the instance already held. A new shell rebuilds packManager and
    /// refreshes the watcher, which needs the shell for device lookup and logging.
    /// </summary>
    public IAutoGRAPHShell Shell {
        get { return shell; }
        set {
            if (value == null || shell == value) {
                return;
            }

            shell = value;

            if (UseServerModulesExe) {
                packManager = new SchemeStore(shell);
            }

            RefreshWatcherPath();
        }
    }

    private readonly IFileProvider fileProvider;
    private readonly ISortTypeController sortTypeController;
    private readonly IDirectoryLocker locker;
    private readonly IDataSortHandler sortingUtility;
    /// <summary>
    /// Holds a per-serial LastInfo (date and size of the newest file at the last sort), which
    /// OnFileCreated compares against incoming files.
    /// </summary>
    private readonly ISortingState latestFilesInfoStorage;
    private readonly FileSystemWatcher fileSystemWatcher;
    private readonly Timer sortTimer;

    private SchemeStore packManager;

    /// <summary>
    /// Set by file events and Dispose, and reset at the start of each sort pass. It is checked
    /// between sort steps and passed to the directory locker.
    /// </summary>
    private readonly ManualResetEventSlim cancellationEvent = new ManualResetEventSlim();
    /// <summary>
    /// Keeps sort passes from overlapping; a second pass waits up to five minutes and then gives
    /// up.
    /// </summary>
    private readonly object timerLock = new object();

    /// <summary>
    /// Serials whose device settings enable sorting. The set is also its own lock object.
    /// </summary>
    private readonly HashSet<int> knownSerials = new HashSet<int>();
    /// <summary>
    /// Pending sort per serial, guarded by locking the dictionary itself. After a sort, entries are
    /// reset to None rather than removed.
    /// </summary>
    private readonly Dictionary<int, SortType> sortTypes = new Dictionary<int, SortType>();

    private bool List_NotEmpty {
        get {
            lock (knownSerials) {
                return knownSerials.Any();
            }
        }
    }

    public BinarySortWatcher(IFileProvider fileProvider, ISortTypeController sortTypeController, IDirectoryLocker locker, IDataSortHandler sortingUtility, ISortingState latestFilesInfoStorage) {
        if (fileProvider == null) {
            throw new ArgumentNullException(nameof(fileProvider));
        }

        if (sortTypeController == null) {
            throw new ArgumentNullException(nameof(sortTypeController));
        }

        if (locker == null) {
            throw new ArgumentNullException(nameof(locker));
        }

        if (sortingUtility == null) {
            throw new ArgumentNullException(nameof(sortingUtility));
        }

        if (latestFilesInfoStorage == null) {
            throw new ArgumentNullException(nameof(latestFilesInfoStorage));
        }

        this.fileProvider = fileProvider;
        this.sortTypeController = sortTypeController;
        this.locker = locker;
        this.sortingUtility = sortingUtility;
        this.latestFilesInfoStorage = latestFilesInfoStorage;

        // Starts disabled. IncludeSubdirectories is needed because files lie two levels below the
        // root. The FileName and Size filters cover create, delete, rename and growth.
        fileSystemWatcher = new FileSystemWatcher {
            EnableRaisingEvents = false,
            Path = fileProvider.DataPath,
            IncludeSubdirectories = true,
            NotifyFilter = NotifyFilters.FileName | NotifyFilters.Size
        };
        // All four events share one handler, which tells them apart by ChangeType.
        fileSystemWatcher.Created += OnFileCreated;
        fileSystemWatcher.Changed += OnFileCreated;
        fileSystemWatcher.Deleted += OnFileCreated;
        fileSystemWatcher.Renamed += OnFileCreated;

        sortTimer = new Timer {
            Interval = SortPeriod,
            Enabled = false,
            AutoReset = false
        };
        sortTimer.Elapsed += TimerElapsedEvent;
    }

    #region Own threading events

    /// <summary>
    /// Raising events is turned off first so no handler runs against a stale path. If the provider
    /// is unavailable or the directory is missing, the watcher stays off. The serial list must be
    /// rebuilt before enabling, because events are raised only when at least one serial exists.
    /// </summary>
    public void RefreshWatcherPath() {
        fileSystemWatcher.EnableRaisingEvents = false;

        if (!fileProvider.IsAvailable) {
            return;
        }

        var path = fileProvider.DataPath;

        if (!Directory.Exists(path)) {
            Shell.Logger.LogError("Data path is not exists: " + path);
            return;
        }

        fileSystemWatcher.Path = path;
        OnProcessCreateTask();
        fileSystemWatcher.EnableRaisingEvents = List_NotEmpty;

        // Catches changes made while nothing was watching, such as files written before startup.
        if (IsAnyDirtySerial()) {
            ExecTimerLogic();
        }
    }

    /// <summary>
    /// Reads each serial's snapshot. An IOException skips that serial. A missing, outdated or empty
    /// snapshot queues Full. The knownSerials lock is held through all of the disk I/O, so
    /// IsKnownSerial calls from file events wait for it.
    /// </summary>
    private bool IsAnyDirtySerial() {
        var result = false;

        lock (knownSerials) {

            foreach (var serial in knownSerials) {
                FileStatesSnapshot previousSnapshot;

                try {
                    previousSnapshot = GetFileStatesSnapshot(serial);
                }
                catch (IOException e) {
                    Shell.Logger.LogWarn("Snapshot thread is locked" , e, e.Message);
                    continue;
                }

                string message = null;
                SortType type;

                if (previousSnapshot == null || !previousSnapshot.IsVersionActual
                    || !previousSnapshot.FileStates.Any()) {
                    message = SnapshotProblemMessage;
                    type = SortType.Full;
                }
                else {
                    // Sorting by name lets DetectFilesStateChanges compare positionally against
                    // the directory listing, which is sorted by path.
                    var previousSortedStates = previousSnapshot.FileStates.OrderBy(x => x.Name).ToList();
                    type = DetectFilesStateChanges(previousSortedStates, serial, true);

                    if (type == SortType.Full) {
                        message = SnapshotNotUnsortedMessage;
                    }

                    DebugLog.Write("Detected new binaries at device " + string.Format("({0})While writing pack of binaries, full re-sort is necessary at the end", serial) + ", sort needed: " + type);

                    // Even when the last directory matches, the snapshot's total size is compared
                    // with the data-directory total. Example: snapshot sizes 100 and 50 sum to
                    // 150; if the data files sum to 180, Full is queued with
                    // SortedNotUnsortedMessage.
                    if (type == SortType.None) {
                        // After search for new binaries full re-sort may needed
                        var state = previousSortedStates.Sum(x => x.Size);
                        var realState = GetCorrectFileTypes(serial, fileProvider.GetDirectoryPath(serial, false), true)
                            .Sum(x => new FileInfo(x).Length);

                        if (state != realState) {
                            message = SortedNotUnsortedMessage;
                            type = SortType.Full;
                        }
                    }
                }

                if (type == SortType.None) {
                    continue;
                }

                AddCurrentSortType(serial, type, message);
                result = true;
            }
        }

        return result;
    }

    /// <summary>
    /// Returns Full when the file counts differ or any pair differs in name (case-insensitive) or
    /// size, and None otherwise; it never returns Last. Example: previous [a 10, b 20] against disk
    /// [a 10, b 25] returns Full at index 1.
    /// </summary>
    private SortType DetectFilesStateChanges(List<FileState> previousSortedAvailableStates, int serialNumber, bool isLastOnly) {
        var directoryFilePaths = GetCorrectFileTypes(serialNumber, fileProvider.GetDirectoryPath(serialNumber, isLastOnly), !isLastOnly)
            .OrderBy(x => x)
            .ToList();

        if (previousSortedAvailableStates.Count != directoryFilePaths.Count) {
            return SortType.Full;
        }

        var i = 0;

        while (i < previousSortedAvailableStates.Count) {
            var previousState = previousSortedAvailableStates[i];
            var directoryFilePath = directoryFilePaths[i];

            if (!previousState.Name.Equals(Path.GetFileName(directoryFilePath), StringComparison.OrdinalIgnoreCase) || previousState.Size != new FileInfo(directoryFilePath).Length) {
                return SortType.Full;
            }

            i++;
        }

        return SortType.None;
    }

    /// <summary>
    /// Returns null until the shell has set packManager, and IsAnyDirtySerial treats null as
    /// needing Full.
    /// </summary>
    private FileStatesSnapshot GetFileStatesSnapshot(int serialNumber) {
        if (packManager == null) {
            return null;
        }

        // Same path that PerformSort writes the snapshot to.
        var fileStatesSnapshotPath = Path.Combine(fileProvider.GetDirectoryPath(serialNumber, true), ServerFilename);
        return packManager.jj<FileStatesSnapshot>(fileStatesSnapshotPath, true);
    }

    /// <summary>
    /// Fires on a thread-pool thread once per timer start.
    /// </summary>
    private void TimerElapsedEvent(object sender, System.Timers.ElapsedEventArgs e) {
        DebugLog.Write("[ ]sortTimer_Elapsed");
        OnProcessSortTask();
    }

    /// <summary>
    /// With no shell, the serial list is emptied. Otherwise device elements are mapped to serials;
    /// elements without a serial or with sorting disabled are dropped, and a null node list yields
    /// no serials.
    /// </summary>
    private void OnProcessCreateTask() {
        const string logMessagemsg = "TASK Creating...";
        DebugLog.Write(logMessagemsg);

        if (Shell == null) {
            lock (knownSerials) {
                knownSerials.Clear();
            }

            return;
        }

        IEnumerable<int> serials = Shell.GetElementNodes(ElementType.Device, Guid.Empty, true)?
            .Where(e => e.Type == GroupNodeType.Element)
            .Select(PairWithSerial)
            .Where(SortSettings)
            .Select(item => item.Item1) ?? new int[0];

        // Duplicate serials from several elements are skipped.
        lock (knownSerials) {
            knownSerials.Clear();

            foreach (var serial in serials) {
                if (knownSerials.Contains(serial)) {
                    continue;
                }

                knownSerials.Add(serial);

                // Only serials with no stored record are seeded, so existing records survive
                // refreshes. Seeding matters because OnFileCreated ignores changes for serials
                // without a record.
                if (!latestFilesInfoStorage.TryGetLastSort(serial, out _)) {
                    BinaryFile last = GetRealLastFileInfo(serial);

                    if (last != null) {
                        var info = new LastInfo(last.Date, last.SizeOnClient);
                        latestFilesInfoStorage.SetLastSort(serial, info);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Accepts only paths exactly three levels below the watched root whose middle part is the last
    /// directory. Example: "&lt;root&gt;/123/&lt;last&gt;/123-&lt;date&gt;.bin" splits into 123,
    /// &lt;last&gt; and the file name.
    /// </summary>
    private void OnFileCreated(object sender, FileSystemEventArgs e) {
        var changedFileName = e.FullPath;

        if (changedFileName == null) {
            return;
        }

        // The +1 skips the separator after the root path.
        var localnewbie = e.FullPath.Substring(fileSystemWatcher.Path.Length + 1);
        var pathParts = localnewbie.Split(Path.DirectorySeparatorChar);

        if (pathParts.Length != 3) {
            return;
        }

        if (!pathParts[1].Equals(FileProviderLoadingConstants.LastDirectoryName)) {
            return;
        }

        var extension = Path.GetExtension(localnewbie).Substring(1);

        if (!sortTypeController.ShouldBeSorted(extension)) {
            return;
        }

        var filename = Path.GetFileNameWithoutExtension(localnewbie);
        // The file name must be "<serial>-<date>", split at the first hyphen.
        var index = filename.IndexOf('-');
        if (index < 0) {
            return;
        }

        var serialNumber = int.Parse(filename.Substring(0, index));

        // The serial must match the folder name in invariant form, so a folder named "0123"
        // doesn't match serial 123.
        if (!serialNumber.ToString(CultureInfo.InvariantCulture).Equals(pathParts[0])) {
            return;
        }

        if (!IsKnownSerial(serialNumber)) {
            return;
        }
        // Full is the default, so any branch that doesn't set a type queues a full sort.
        SortType sortType = SortType.Full;
        string message = null;

        try {
            // A date that can't be parsed goes to the catch below and queues Full.
            var date = DateTime.ParseExact(filename.Substring(index + 1), FileNameFormats.ReceivingDateFormat, null);
            // A serial with no stored record queues nothing. A stored null record stays Full with
            // NoLastInfoMessage.
            if (latestFilesInfoStorage.TryGetLastSort(serialNumber, out var latestInfo)) {
                if (latestInfo != null) {
                    // A newer file needs only Last. An older file keeps the default Full.
                    if (latestInfo.Date < date) {
                        message = LatestModifiedMessage;
                        sortType = SortType.Last;
                    }
                    else if (latestInfo.Date > date) {
                        message = EarliestModifiedMessage;
                    }
                    else if ((e.ChangeType & (WatcherChangeTypes.Created | WatcherChangeTypes.Changed)) != 0) {
                        try {
                            var fileSize = new FileInfo(e.FullPath).Length;
                            if (latestInfo.Size < fileSize) {
                                message = NewDataFileMessage;
                                sortType = SortType.Last;
                            }
                            else if (latestInfo.Size == fileSize && e.ChangeType == WatcherChangeTypes.Changed) {
                                sortType = SortType.None;
                            }
                        }
                        catch (FileNotFoundException) {
                            message = NotFoundMessage;
                        }
                    }
                    else {
                        message = RemovedMessage;
                    }
                }
                else {
                    message = NoLastInfoMessage;
                }
            }
            else {
                sortType = SortType.None;
            }
        }
        catch (Exception ex) {
            sortType = SortType.Full;
            message = SortTypeExceptionMessage;
            Shell?.Logger.LogError("OnRename error 92847: {0}", ex, serialNumber);
        }
        // Set before recording so a running pass aborts. The merged type stays pending for the
        // next pass.
        cancellationEvent.Set();
        AddCurrentSortType(serialNumber, sortType, message);
        DebugLog.Write("[ ]" + string.Format("watcher_FileChange(args.ChangeType={0}, args.FullPath={1})", e.ChangeType, e.FullPath));
        ExecTimerLogic();
    }

    #endregion

    /// <summary>
    /// Ignores None. A new serial is added; an existing one is OR-merged. Example: Last then Full
    /// gives Full, and a None entry from a finished sort OR Last gives Last.
    /// </summary>
    private void AddCurrentSortType(int serial, SortType type, string message) {
        if (type == SortType.None) {
            return;
        }

        DebugLog.Write(true, "Onprocess " + string.Format("[{0}]Sorting command was received. {1}", serial, type));

        // The reason is logged only when one was given.
        if (string.IsNullOrWhiteSpace(message) == false) {
            if (Shell != null) Shell.Logger.LogInfo("Detect change [ID{0}-{1}] for reason: {2}", serial, type == SortType.Last ? "Last" : "Full", message);
        }

        lock (sortTypes) {
            if (!sortTypes.ContainsKey(serial)) {
                sortTypes.Add(serial, type);
                return;
            }

            sortTypes[serial] = sortTypes[serial] | type;
        }
    }

    /// <summary>
    /// If timerLock isn't entered within five minutes, the pass returns and all pending types are
    /// kept. Serials are copied under their lock so file events aren't blocked during long sorts.
    /// </summary>
    private void OnProcessSortTask() {
        DebugLog.Write("Onprocess sorting started.");

        if (!Monitor.TryEnter(timerLock, TimeSpan.FromMinutes(5))) {
            return;
        }

        try {
            DebugLog.Write("Onprocess sort lock entered");
            Shell.Logger.LogInfo("Onprocess sorting started");
            cancellationEvent.Reset();
            // Critical section START
            int[] serials;

            lock (knownSerials) {
                serials = knownSerials.ToArray();
            }

            // Critical section END
            foreach (var serial in serials) {
                var type = GetCurrentSortType(serial);

                if (type == SortType.None) {
                    continue;
                }

                PerformSort(serial, type);

                // Cancellation is checked before clearing, so the serial just sorted keeps its
                // pending type and is redone next pass.
                if (cancellationEvent.IsSet) {
                    throw new OperationCanceledException();
                }

                RemoveCurrentSortType(serial);
            }

            if (Shell != null) Shell.Logger.LogInfo("Onprocess sorting process ended");
        }
        catch (OperationCanceledException)
        {
            if (Shell != null) Shell.Logger.LogWarn("Onprocess sorting aborted");
        }
        finally {
            Monitor.Exit(timerLock);
        }
    }

    /// <summary>
    /// If the directory lock yields no token, the method returns without sorting; the caller then
    /// clears the pending type unless cancellation is set. The snapshot file stays open for writing
    /// throughout the sort.
    /// </summary>
    private void PerformSort(int serial, SortType type) {
        DebugLog.Write(string.Format("[{0}] Onprocess device sorting start (sort type: {1}).", serial, type));

        if (type == SortType.None) {
            return;
        }

        object packLockingToken = null;
        FileStream packFileStream = null;

        try {
            packLockingToken = locker.LockDeviceDirectory(serial, RequestFileType.FtBinary, TimeSpan.FromMilliseconds(100), TimeSpan.FromMinutes(30), cancellationEvent);

            if (packLockingToken == null) {
                return;
            }

            string dirPath = fileProvider.GetDirectoryPath(serial, true);
            string packFilePath = Path.Combine(dirPath, ServerFilename);
            // The sorted directory may not exist yet on a first sort.
            Directory.CreateDirectory(dirPath);
            packFileStream = File.Open(packFilePath, FileMode.OpenOrCreate, FileAccess.Write);

            if (cancellationEvent.IsSet) {
                throw new OperationCanceledException();
            }

            // Last takes the size-based UpdateLastAll path. Full takes UpdateLastAllLast, which
            // deletes and rebuilds.
            if (type == SortType.Last) {
                UpdateLastAll(serial);
            }
            else {
                UpdateLastAllLast(serial);
            }

            // Records the newest file after sorting so later events are compared against it.
            var binaryFile = GetRealLastFileInfo(serial);

            if (binaryFile != null) {
                latestFilesInfoStorage.SetLastSort(serial, new LastInfo(binaryFile.Date, binaryFile.SizeOnClient));
            }
            else {
                latestFilesInfoStorage.CanSortBy(serial);
            }

            // Snapshot entries are sorted by path and store name plus size, the shape that
            // IsAnyDirtySerial reads back.
            var snapshot = new FileStatesSnapshot();
            snapshot.FileStates =
                GetCorrectFileTypes(serial, dirPath, false)
                    .OrderBy(x => x)
                    .Select(x => new FileState(Path.GetFileName(x), (int) new FileInfo(x).Length))
                    .ToList();
            packManager.jj<FileStatesSnapshot>(packFileStream, snapshot, true);

            if (Shell != null) Shell.Logger.LogInfo("[{0}]Onprocess Binaries packed", serial);
        }
        catch (OperationCanceledException) {
            if (Shell != null) Shell.Logger.LogWarn("[{0}]Onprocess canceled", serial);
            throw;
        }
        catch (Exception ex) {
            if (Shell != null) {
                Shell.Logger.LogError(string.Format("OnSort ({0}) - {1}", serial, ex.Message), ex);
            }
        }
        finally {
            if (packFileStream != null) {
                packFileStream.Close();
            }

            if (packLockingToken != null) {
                locker.UnlockDeviceDirectory(packLockingToken);
            }
        }
    }

    /// <summary>
    /// Deletes the files listed for the data directory with isLastOnly true, then resorts
    /// everything from the data directory into the last directory. If no newest FtBinary file is
    /// known, files are deleted but nothing is resorted.
    /// </summary>
    private void UpdateLastAllLast(int serial) {
        if (Shell != null) {
            Shell.Logger.LogInfo("[{0}] Sort last directory cause {1}", serial, "[2021-2/-18][Server Path] update last Binaries to last directory");
        }

        if (cancellationEvent.IsSet) {
            throw new OperationCanceledException();
        }

        var dirPath = fileProvider.GetDirectoryPath(serial, false);
        var lastDirectoryPath = Path.Combine(dirPath, FileProviderLoadingConstants.LastDirectoryName);

        GetCorrectFileTypes(serial, dirPath, true)
            .ForEach(File.Delete);

        // Get last data file info
        var lastFile = fileProvider.GetLastFileInfo(serial, RequestFileType.FtBinary);
        string lastFileName;

        if (lastFile == null) {
            lastFileName = null;
        }
        else {
            lastFileName = lastFile.Name;
        }

        if (lastFileName != null) {
            sortingUtility.ResortBinariesAll(serial, dirPath, lastDirectoryPath, lastFileName);
        }
    }

    /// <summary>
    /// Compares the summed size of the data directory (isLastOnly true) with the last directory.
    /// Equal sizes mean nothing to do, and a larger data total falls back to the full rebuild.
    /// Example: data 1000 and last 1200 builds a package of up to 200 bytes.
    /// </summary>
    private void UpdateLastAll(int serial)
    {
        if (Shell != null) {
            Shell.Logger.LogInfo("[{0}] Sort all directory cause {1}", serial, "[2021-07-18][Server Path] update last Binaries to BigData");
        }

        var dirForData = fileProvider.GetDirectoryPath(serial, false);
        var lastDirectoryPath = fileProvider.GetDirectoryPath(serial, true);

        var dirtyFilesSize = GetAllFilesSize(serial, dirForData, true);
        var currentLastFilesSize = GetAllFilesSize(serial, lastDirectoryPath, false);

        if (dirtyFilesSize == currentLastFilesSize) {
            if (Shell != null) {
                Shell.Logger.LogInfo("[{0}] Sorted binaries are up to date", serial);
            }

            return;
        }

        if (dirtyFilesSize > currentLastFilesSize) {
            UpdateLastAllLast(serial);
            return;
        }

        var dirtyFilesPackage = GetDirtyFilesPackage(serial, (int) (currentLastFilesSize - dirtyFilesSize));
        sortingUtility.ResortBinaries(serial, dirForData, "anyDataFileNameMaxTime", dirtyFilesPackage);
    }

    /// <summary>
    /// Walks files in the "_temp" work directory in descending file-name order and fills the stream
    /// with file tails until the capacity, set to maxPackSize, is reached. Example: with 200 bytes
    /// and files c (150) then b (100), all of c is taken, then the last 50 bytes of b.
    /// </summary>
    private byte[] GetDirtyFilesPackage(int serial, int maxPackSize) {
        var workDirPath = Path.Combine(fileProvider.GetDirectoryPath(serial, false), "_temp");
        var dirtySorted = GetCorrectFileTypes(serial, workDirPath, false)
            .OrderByDescending(Path.GetFileName);
        using (var stream = new MemoryStream(maxPackSize)) {
            foreach (var path in dirtySorted) {
                var data = ReadTail(path, (int) (stream.Capacity - stream.Length));
                stream.Write(data, 0, data.Length);

                if (stream.Length == stream.Capacity) {
                    break;
                }
            }

            return stream.ToArray();
        }
    }

    /// <summary>
    /// Returns the last size bytes, or the whole file if it is shorter. The loop repeats because
    /// Read may return fewer bytes than requested.
    /// </summary>
    private static byte[] ReadTail(string path, int size) {
        using (var stream = File.OpenRead(path)) {
            if (stream.Length > size) {
                stream.Position = stream.Length - size;
            }

            var count = (int) (stream.Length - stream.Position);
            var data = new byte[count];
            var offset = 0;

            while (count > 0) {
                var actual = stream.Read(data, offset, count);
                offset += actual;
                count -= actual;
            }

            return data;
        }
    }

    /// <summary>
    /// Total length of the sortable files the provider lists for the directory.
    /// </summary>
    private long GetAllFilesSize(int serialNumber, string directory, bool isLastOnly) {
        return GetCorrectFileTypes(serialNumber, directory, isLastOnly).Sum(path => new FileInfo(path).Length);
    }

    /// <summary>
    /// Restricts the provider's listing to the controller's sortable file types.
    /// </summary>
    private IEnumerable<string> GetCorrectFileTypes(int serialNumber, string directory, bool isLastOnly) {
        return fileProvider.GetFileNames(serialNumber, directory, isLastOnly, sortTypeController.SortingFileTypes);
    }

    /// <summary>
    /// Newest file by Date across all sortable types, or null if none exist.
    /// </summary>
    private BinaryFile GetRealLastFileInfo(int serialNumber) {
        return sortTypeController.SortingFileTypes
            .Select(fileType => fileProvider.GetLastFileInfo(serialNumber, fileType.ToRequestFileType()))
            .Where(file => file != null)
            .OrderByDescending(file => file.Date)
            .FirstOrDefault();
    }

    #region IDisposable Members

    /// <summary>
    /// Stops the timer and sets cancellation so a running pass or directory-lock wait stops. Events
    /// are disabled before disposal.
    /// </summary>
    public void Dispose() {
        sortTimer.Enabled = false;
        cancellationEvent.Set();
        fileSystemWatcher.EnableRaisingEvents = false;

        fileSystemWatcher?.Dispose();
        sortTimer?.Dispose();
    }

    #endregion

    /// <summary>
    /// Returns null for elements without a serial; SortSettings then drops them.
    /// </summary>
    private Tuple<int, Guid> PairWithSerial(GroupOrElementInfo element) {
        var serialNumber = Shell.GetSerialNumber(element.GUID);

        if (!serialNumber.HasValue) {
            return null;
        }

        return new Tuple<int, Guid>(serialNumber.Value, element.GUID);
    }

    /// <summary>
    /// Reads the device's data-sort settings with partial inheritance; SortData decides inclusion.
    /// </summary>
    private bool SortSettings(Tuple<int, Guid> deviceId) {
        if (deviceId == null) {
            return false;
        }

        var savedSettings = AutoGraphSettingsExtensions.FirstSettingOfType<DataSortSettings>(
            Shell.GetMySettings(SettingsType.DataSort, ElementType.Device, deviceId.Item2, InheritType.Partial));

        return savedSettings.SortData;
    }

    #region Async stuff

    /// <summary>
    /// A missing serial yields the default value, None.
    /// </summary>
    private SortType GetCurrentSortType(int serial) {
        lock (sortTypes) {
            SortType type;
            sortTypes.TryGetValue(serial, out type);
            return type;
        }
    }

    /// <summary>
    /// Resets to None rather than removing, and an absent serial stays absent.
    /// </summary>
    private void RemoveCurrentSortType(int serial) {
        lock (sortTypes) {
            if (sortTypes.ContainsKey(serial)) {
                sortTypes[serial] = SortType.None;
            }
        }
    }

    /// <summary>
    /// Waits while IsAnyDirtySerial or OnProcessCreateTask holds the knownSerials lock.
    /// </summary>
    private bool IsKnownSerial(int serial) {
        lock (knownSerials) {
            return knownSerials.Contains(serial);
        }
    }
    #endregion
}
