/*
 * Runs a background loader thread that periodically pulls device data from one or more servers and
 * reports progress to a notifier. Each pass builds requests, then either loads them in one go or
 * splits them into batches processed in parallel, trying every configured loader in turn. A pass
 * that finishes without pending work is followed at once by a second pass with the repeat flag
 * set, which also becomes the cache flag for that pass. Stop and data-request events drive the
 * wait loop, and nested context classes carry shared per-run counters and progress callbacks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoGRAPHShell.UI.Modules.OnlineDeviceProvider;

internal sealed partial class ServerLoader : ServerLoaderBase, AGInterfaces.IServerLoader
{
    private AGInterfaces.FileWriteDelegate fileLoadDeleg = null;
    /// <summary>
    /// Handlers are added and removed without a lock: the loop reads the field, builds the combined
    /// delegate, and publishes it with CompareExchange, retrying if another thread changed the
    /// field in between so no concurrent subscription is lost.
    /// </summary>
    public event AGInterfaces.FileWriteDelegate OnFileWrite
    {
        add
        {
            var original = fileLoadDeleg;
            AGInterfaces.FileWriteDelegate assumed;
            AGInterfaces.FileWriteDelegate another;
            do
            {
                assumed = original;
                another = (AGInterfaces.FileWriteDelegate)Delegate.Combine(assumed, value);
                original = System.Threading.Interlocked.CompareExchange(ref fileLoadDeleg, another, assumed);
            }
            while (original != assumed);
        }
        remove
        {
            var original = fileLoadDeleg;
            AGInterfaces.FileWriteDelegate assumed;
            AGInterfaces.FileWriteDelegate another;
            do
            {
                assumed = original;
                another = (AGInterfaces.FileWriteDelegate)Delegate.Remove(assumed, value);
                original = System.Threading.Interlocked.CompareExchange(ref fileLoadDeleg, another, assumed);
            }
            while (original != assumed);
        }
    }
    /// <summary>
    /// Refreshed from the devices provider at thread start and at the start of every pass, so a
    /// changed data folder takes effect on the next pass.
    /// </summary>
    private string dataFolder = null;
    /// <summary>
    /// Points at the loader currently in use; StartLoader moves it through every entry of loaders,
    /// so after a run it is the last one tried.
    /// </summary>
    internal DataLoader.IDataLoader activeLoader = null;
    internal readonly DataLoader.IDataLoader[] loaders;
    /// <summary>
    /// When true the thread waits a full day between passes regardless of the configured request
    /// period.
    /// </summary>
    private readonly bool isDaily;
    private const int MaxRetries = 3;
    private readonly BINParser.IDataSortHandler dataHandler = new BINParser.DataSortHandler(".bin");

    private readonly System.Text.RegularExpressions.Regex reFiles = new System.Text.RegularExpressions.Regex("^[0-9]{2,3}[_]{1}[0-9]{7,9}", System.Text.RegularExpressions.RegexOptions.None);
    private readonly TimeSpan pollDelay = TimeSpan.FromMilliseconds(200d);
    private readonly TimeSpan stopTimeout = TimeSpan.FromSeconds(30d);

    /// <summary>
    /// The loaders array must hold at least one entry, since the first one becomes the active
    /// loader; every loader gets a 5000 connection timeout.
    /// </summary>
    internal ServerLoader(string Name, AGInterfaces.IAutoGRAPHShell devMan, DeviceContext key, AutoGRAPHShell.Modules.OnlineDeviceProvider.ServerDeviceItem[] list, LoaderMessages loadServerControl, bool daily, AutoGRAPHShell.Modules.OnlineDeviceProvider.ModIndSettings settings, params DataLoader.IDataLoader[] loaders)
        :base(Name, devMan, key, loadServerControl, list)
    {
        this.loaders = loaders;
        foreach (var source in loaders)
        {
            source.ConnectionTimeout = 5000;
        }
        activeLoader = loaders[0];
        isDaily = daily;
        LocalPath = FormatCutoffDate(settings, true);
    }

    /// <summary>
    /// Stops the thread first, recomputes the local path, reattaches the proxy to each loader, then
    /// restarts, so the new settings apply to a fresh thread.
    /// </summary>
    public void ApplySettings(object param)
    {
        Shell.Logger.LogDebug(Messages.MThreadStarted, this, MyName);
        ((AGInterfaces.IServerLoader)this).Stop(null);
        var settings = param as AutoGRAPHShell.Modules.OnlineDeviceProvider.ModIndSettings;
        LocalPath = FormatCutoffDate(settings, true);
        if (loaders != null)
        {
            foreach (var source in loaders)
            {
                ((AGInterfaces.UI.IAutoGRAPHShell)Shell).ProxyProvider.AttachProxy(source, AGInterfaces.ProxyTarget.proxy);
            }
        }

        ((AGInterfaces.IServerLoader)this).Start();
    }

    /// <summary>
    /// Reports the active loader's connection data; any server version other than Prior2049 is
    /// reported as Now.
    /// </summary>
    AGInterfaces.HostSetting AGInterfaces.IServerLoader.GetServerInfo()
    {
        return new AGInterfaces.HostSetting()
        {
            Host = this.activeLoader.Host,
            Port = this.activeLoader.Port,
            Login = this.activeLoader.UserLogin,
            Password = this.activeLoader.UserPassword,
            Version = this.activeLoader.CurrentVersion == DataLoader.ServerVersion.Prior2049 ? AGInterfaces.ServerVersion.Prior2049 : AGInterfaces.ServerVersion.Now,
        };
    }

    /// <summary>
    /// Renames the file to the same name with a .zip extension, deleting an existing archive of
    /// that name first so File.Move does not fail; any exception is logged and yields false.
    /// </summary>
    private bool MoveArchiveWorker(string fileName)
    {
        try
        {
            string archive = Path.ChangeExtension(fileName, ".zip");
            if (File.Exists(archive))
            {
                File.Delete(archive);
            }
            File.Move(fileName, archive);
            return true;
        }
        catch (Exception e)
        {
            AutoGRAPHShell.Classes.GlobalSettings.LogWarn("Error read zipbytes", e, null);
            return false;
        }
    }
    protected override void ThreadLoaderHandler()
    {
        AutoGRAPHShell.Classes.GlobalSettings.LogInfo($"OnlineDeviceProvider thread started.(threads={Devices.Length}) {itemKey}");
        System.Diagnostics.Trace.WriteLine($"thread started.(threads={Devices.Length}) {itemKey}", "OnlineDeviceProvider");
        Thread.CurrentThread.Name = $"loaderThread {activeLoader?.ToString()}";

        this.dataFolder = ((AGInterfaces.UI.IAutoGRAPHShell)Shell).DevicesProvider.GetDataFolder();
        if (string.IsNullOrEmpty(this.dataFolder))
        {
            Notifier.SetMessage(messages.NoDataFolder, null);
            return;
        }
        // This snapshot is taken once per thread run, so the wait period and attempt count below
        // keep these values until the thread restarts.
        var dataModuleSettings = Shell.GetMySettings(AGInterfaces.SettingsType.SettingsModule, AGInterfaces.ElementType.ElementModule)[0] as AutoGRAPHShell.Modules.OnlineDeviceProvider.ModIndSettings;

        var waits = new System.Threading.ManualResetEvent[] { StoppedEvent, DataRequestedEvent };
        bool pending = false;
        bool repeat = false;
        bool first = true;
        while (true)
        {
            // Pending work runs at once; a zero period or daily mode waits 24 hours; the first
            // wait is 5000 ms; otherwise the period is in seconds, e.g. 60 gives 60000 ms.
            int timeout = pending
                ? 0
                : dataModuleSettings.requestPeriod == 0 || isDaily
                    ? (24 * 60 * 60 * 1000) // wait 24 hours
                    : first
                        ? 5000
                        : dataModuleSettings.requestPeriod * 1000; // seconds to miliseconds
            // WaitAny returns 0 for StoppedEvent, 1 for DataRequestedEvent and
            // WaitHandle.WaitTimeout on timeout; every result except 0 starts a loading pass.
            int response = System.Threading.WaitHandle.WaitAny(waits, timeout);
            first = false;
            if (response == 0)
            {
                Trace.WriteLine($"thread is interrupted at now {itemKey}", "OnlineDeviceProvider");
            }
            else
            {
                Trace.WriteLine($"thread timeout {itemKey}", "OnlineDeviceProvider");
                this.dataFolder = ((AGInterfaces.UI.IAutoGRAPHShell)Shell).DevicesProvider.GetDataFolder();
                Notifier.Progress = 0;
                Notifier.State = AutoGRAPHShell.Modules.OnlineDeviceProvider.LoaderState.LoadingWork;
                Notifier.CurrentStatus.UpdateState();
                var requests = PrepareRequests(repeat);
                if (requests.Any())
                {
                    // Batch size and thread count are reread each pass, unlike the snapshot above,
                    // so they can change while the thread runs.
                    var currentSettings = Shell.GetMySettings(AGInterfaces.SettingsType.SettingsModule, AGInterfaces.ElementType.ElementModule)[0] as AutoGRAPHShell.Modules.OnlineDeviceProvider.ModIndSettings;
                    // A non-positive attempt setting means effectively unlimited, mapped to 999.
                    int attempts = dataModuleSettings.requestAttempts <= 0 ? 999 : dataModuleSettings.requestAttempts;
                    // Fewer requests than one batch go through the simple overload; otherwise the
                    // batched parallel path is used. Its result becomes pending, which makes the
                    // next wait zero.
                    pending = requests.Length < currentSettings.batchSize
                        ? StartLoader(requests, attempts, repeat)
                        : StartLoader(requests, attempts, currentSettings.batchSize, currentSettings.parallelThreads, repeat);
                    // Leaves the loop at once when stopped during loading, skipping the per-device
                    // state reset.
                    if (StoppedEvent.WaitOne(0))
                        break;
                    Notifier.Progress = 0;
                    var updatedDevs = Notifier.GetItems();
                    for (int i = 0; i < updatedDevs.Length; i++)
                    {
                        updatedDevs[i].State = DeviceState.DevS_None;
                        Notifier.UpdatedOneDevice(updatedDevs[i]);
                    }
                    if (pending)
                        continue;
                    // A finished first pass triggers an immediate second pass with repeat set;
                    // after that pass repeat is cleared below and the loader goes idle.
                    if (!repeat)
                    {
                        pending = repeat = true;
                        continue;
                    }
                }
                else
                {
                    pending = false;
                }
                repeat = false;
                Notifier.State = AutoGRAPHShell.Modules.OnlineDeviceProvider.LoaderState.None;
                SetElements(null);
                Notifier.CurrentStatus.UpdateState();
                CloseStreams();
                DataRequestedEvent.Reset();
            }
            if (StoppedEvent.WaitOne(0))
                break;
        }
        // Shutdown resets both events and clears loaderThread so a later Start can begin a new
        // thread; the stop callback runs once and is then cleared.
        CloseStreams();
        AutoGRAPHShell.Classes.GlobalSettings.LogInfo($"OnlineDeviceProvider thread ended {itemKey}");
        System.Diagnostics.Trace.WriteLine($"thread ended {itemKey}", "OnlineDeviceProvider");
        Notifier.SetMessage(messages.Stopped, null);
        StoppedEvent.Reset();
        DataRequestedEvent.Reset();
        Notifier.State = AutoGRAPHShell.Modules.OnlineDeviceProvider.LoaderState.None;
        Notifier.CurrentStatus.UpdateState();
        loaderThread = null;
        if (StopCallback != null)
        {
            StopCallback(this);
            StopCallback = null;
        }
    }

    /// <summary>
    /// The last parameter becomes UseCache and is passed to PrepareRequests for each loader.
    /// Returns Success, which starts false here unless the batch work sets it.
    /// </summary>
    private bool StartLoader(DataLoader.RequestData[] datas, int maxattempts, int batchSize, int threads, bool first)
    {
        var context = new BatchContext();
        context.Requests = datas;
        context.BatchSize = batchSize;
        context.MaxAttempts = maxattempts;
        context.Owner = this;
        context.UseCache = first;
        AutoGRAPHShell.Classes.GlobalSettings.LogInfo(StringResolver.Decode("", 58316) + context.Requests.Length.ToString());
        context.StartTime = DateTime.Now;
        // Ceiling division: 25 requests with batch size 10 give 2 + 1 = 3 batches. Batch size must
        // be positive or this divides by zero.
        context.BatchCount = context.Requests.Length / context.BatchSize + (context.Requests.Length % context.BatchSize != 0 ? 1 : 0);
        context.Success = false;

        // Items are keyed by serial; requests sharing a serial collapse into the first one.
        Notifier.SetItems(context.Requests
            .Select(d => new PDeviceItem(d.ID, (AutoGRAPHShell.Modules.OnlineDeviceProvider.ServerDeviceItem)d.Tag, d.lastFileName, (int)d.lastFileLength))
            .GroupBy(pdi => pdi.Serial)
            .ToDictionary(group => group.Key, group => group.First()));

        context.BytesReceived = 0;
        // Each loader is tried in turn with a freshly prepared request list, and each device is
        // reset to connecting with zero bytes before its batches run.
        foreach (var ip in loaders)
        {
            activeLoader = ip;
            context.Requests = PrepareRequests(context.UseCache);
            foreach (var rd in context.Requests)
            {
                var dev = Notifier[rd.ID];
                dev.State = DeviceState.DevS_Connecting;
                dev.Recv = 0;
                Notifier.UpdatedOneDevice(dev);
            }

            if (StoppedEvent.WaitOne(0))
            {
                break;
            }
            // MaxDegreeOfParallelism must be positive or -1, otherwise ParallelOptions throws;
            // each Parallel.For index is one batch number.
            var options = new ParallelOptions { MaxDegreeOfParallelism = threads };
            // The batch delegate is created once and reused for every loader.
            if (context.ParallelAction == null)
            {
                context.ParallelAction = context.ProcessBatch;
            }
            Parallel.For(0, context.BatchCount, options, context.ParallelAction);
        }
        // Bytes to megabytes by 1048576 (1024 * 1024); 3145728 bytes prints as 3.00 with invariant
        // formatting.
        var mbytes = context.BytesReceived / 1048576.0;
        string totalStr = mbytes.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + StringResolver.Decode("", 58850) + messages.MegabytesUnit;
        AutoGRAPHShell.Classes.GlobalSettings.LogInfo($"Total count {totalStr}");

        return context.Success;
    }

    /// <summary>
    /// Holds two plain counters for shared progress tracking.
    /// </summary>
    private sealed class CounterState
    {
        internal int ProcessedCount;
        internal int TotalCount;
    }

    private sealed class RequestFactory
    {
        public ServerLoader Owner;
        public string Label;
        public bool Verify;

        /// <summary>
        /// Reads the owner's active loader, data folder and local path at call time, so requests
        /// follow whichever loader is active.
        /// </summary>
        internal DataLoader.RequestData CreateRequest(AutoGRAPHShell.Modules.OnlineDeviceProvider.ServerDeviceItem item)
        {
            return LoaderTypeMapper.CreateRequestData(item, Owner.activeLoader, Owner.dataFolder, Owner.LocalPath, Label, StringResolver.Decode("", 60254), Verify);
        }
    }

    private sealed partial class BatchContext
    {
        public DataLoader.RequestData[] Requests;
        public int BatchSize;
        public int BatchCount;
        public int MaxAttempts;
        public ServerLoader Owner;
        public long BytesReceived;
        public bool UseCache;
        public bool Success;
        public DateTime StartTime;
        public DataLoader.FileTotalInfoDelegate TotalInfoCallback;
        public DataLoader.FileProgressDelegate ProgressCallback;
        public Action<int> ParallelAction;

        /// <summary>
        /// Copies expected sizes onto notifier items by device id; any exception ends the loop
        /// silently, leaving earlier entries set.
        /// </summary>
        internal void ApplyExpectedSizes(Dictionary<int, int> sizes)
        {
            try
            {
                foreach (var pair in sizes)
                {
                    Owner.Notifier[pair.Key].Expected = pair.Value;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Percent is received over length times 100, truncated: 512 of 2048 gives 25. Bytes count
        /// toward the total only once a file completes. Returns false once StoppedEvent is set.
        /// </summary>
        internal bool ReportProgress(string name, int idtoken, int received, int fileLength, object param)
        {
            var pdi = Owner.Notifier[idtoken];
            pdi.Percent = (int)((double)received / (double)fileLength * 100d);
            pdi.Recv = received;
            Owner.Notifier.UpdatedOneDevice(pdi);
            if (received == fileLength)
            {
                Interlocked.Add(ref BytesReceived, fileLength);
            }
            // Yields the rest of the time slice so other threads can run between progress reports.
            System.Threading.Thread.Sleep(0);
            return !Owner.StoppedEvent.WaitOne(0);
        }
    }

    /// <summary>
    /// Same progress and expected-size handling as BatchContext, without the batch bookkeeping.
    /// </summary>
    private sealed class ProgressContext
    {
        public ServerLoader Owner;
        public long BytesReceived;
        public DataLoader.FileTotalInfoDelegate TotalInfoCallback;
        public DataLoader.FileProgressDelegate ProgressCallback;

        internal void ApplyExpectedSizes(Dictionary<int, int> sizes)
        {
            try
            {
                foreach (var pair in sizes)
                {
                    Owner.Notifier[pair.Key].Expected = pair.Value;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same calculation as in BatchContext: 1000 of 4000 gives 25, completed files add their
        /// length atomically, and false is returned once stopping is requested.
        /// </summary>
        internal bool ReportProgress(string name, int idtoken, int received, int fileLength, object param)
        {
            var pdi = Owner.Notifier[idtoken];
            pdi.Percent = (int)((double)received / (double)fileLength * 100d);
            pdi.Recv = received;
            Owner.Notifier.UpdatedOneDevice(pdi);
            if (received == fileLength)
            {
                Interlocked.Add(ref BytesReceived, fileLength);
            }
            System.Threading.Thread.Sleep(0);
            return !Owner.StoppedEvent.WaitOne(0);
        }
    }
}
