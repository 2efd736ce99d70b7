/*
 * Runs a background loop that fetches device data from servers through a list of IDataLoader
 * instances, either on a timer or when asked, and reports progress for each device to the panel
 * state. The thread handler waits on the stop and immediate-load signals, builds requests, and
 * then picks one of two paths: a single GetDataAsync call when there are fewer requests than the
 * configured batch size, or a Parallel.For over batches otherwise. Both load paths try every
 * loader in order. Each switches CurrentLoader before rebuilding the requests. Progress callbacks
 * live in small state objects that write shared item state and add to byte totals with
 * Interlocked. A pass that returns false on incremental requests is followed at once by one
 * full-request pass before the loader goes idle.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Threading.Tasks;

using BINParser;
using AGInterfaces;
using DataLoader;
using AutoGRAPHShell;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.Modules.OnlineDeviceProvider;


/// <summary>
/// Обработчик.
/// </summary>
internal sealed partial class OnlineDeviceLoader : DeviceLoaderBase, IServerLoader
{
    /// <summary>
    /// Backing field for OnFileWrite, changed only through the lock-free accessors below.
    /// </summary>
    private FileWriteDelegate onFileWrite;
    /// <summary>
    /// Read from DevicesProvider when the thread starts and again before each load; if it is empty
    /// at start the thread ends without loading.
    /// </summary>
    private string dataFolder;


    /// <summary>
    /// Both accessors use a compare-and-swap loop, so two threads subscribing at once cannot
    /// overwrite each other's handler.
    /// </summary>
    public event FileWriteDelegate OnFileWrite
    {
        add
        {
            FileWriteDelegate temp1, temp2 = this.onFileWrite;

            do
            {
                temp1 = temp2;
                var temp3 = (FileWriteDelegate) Delegate.Combine(temp1, value);
                // CompareExchange returns the value it found; if that is not temp1, another thread
                // changed the field first, and the loop retries from that newer value.
                temp2 = Interlocked.CompareExchange(ref this.onFileWrite, temp3, temp1);
            }
            while(temp1 != temp2);
        }
        remove
        {
            FileWriteDelegate temp1, temp2 = this.onFileWrite;

            do
            {
                temp1 = temp2;
                var temp3 = (FileWriteDelegate) Delegate.Remove(temp1, value);
                temp2 = Interlocked.CompareExchange(ref this.onFileWrite, temp3, temp1);
            }
            while(temp1 != temp2);
        }
    }


    /// <summary>
    /// Set to the first loader in the constructor and reassigned for each loader during a load, so
    /// GetServerInfo reports whichever server is in use at that moment.
    /// </summary>
    internal IDataLoader CurrentLoader;


    /// <summary>
    /// The array order is the order in which loaders are tried in every load pass.
    /// </summary>
    internal readonly IDataLoader[] Loaders;


    private readonly IDataSortHandler sortHandler = new DataSortHandler( "V7_SCU");
    /// <summary>
    /// Matches a whole name made of digits followed by an uppercase Z; for "0457Z" group 1 is
    /// "0457".
    /// </summary>
    private readonly Regex fileNameRegex = new Regex("^(\\d+)Z$");


    /// <summary>
    /// When true, the loop waits a full day between automatic passes, so in practice loads come
    /// from ImmediateLoadSignal.
    /// </summary>
    private readonly bool manualMode;


    private readonly TimeSpan shortDelay = TimeSpan.FromMilliseconds(200);
    /// <summary>
    /// Wait time after a socket failure in LoadAll; the wait ends early if StopSignal is set.
    /// </summary>
    private readonly TimeSpan reconnectDelay = TimeSpan.FromSeconds(30);


    private const Int32 DefaultAttempts = 3;


    /// <summary>
    /// At least one loader is required, because loaders[0] throws on an empty array; every loader
    /// gets a 5000 connection timeout.
    /// </summary>
    internal OnlineDeviceLoader(String name, IAutoGRAPHShell shell, IDevicePanel panel, ServerDeviceItem[] devices, TextLabels labels, Boolean manualMode, ModIndSettings settings, params IDataLoader[] loaders) : base(name, shell, panel, labels, devices)
    {
        this.Loaders = loaders;

        foreach(var loader in loaders)
        {
            loader.ConnectionTimeout = 5000;
        }

        this.CurrentLoader = loaders[0];
        this.manualMode = manualMode;

        this.Label = this.FormatCutoffDate(settings, true);
    }


    /// <summary>
    /// Copies the current loader's connection data, and maps the loader's OLD version to the
    /// interface's OLD, with any other version mapped to DEFAULT.
    /// </summary>
    HostSetting IServerLoader.GetServerInfo()
    {
        return new HostSetting
        {
            Host     = this.CurrentLoader.Host,
            Port     = this.CurrentLoader.Port,
            Login    = this.CurrentLoader.UserLogin,
            Password = this.CurrentLoader.UserPassword,
            Version  = (this.CurrentLoader.CurrentVersion == DataLoader.ServerVersion.OLD) ? AGInterfaces.ServerVersion.OLD : AGInterfaces.ServerVersion.DEFAULT
        };
    }


    /// <summary>
    /// Renames the file to the same name with extension "old_", so "a.bin" becomes "a.old_". Any
    /// earlier backup is deleted first because File.Move fails when the target exists. Any
    /// exception, such as a missing source file, is logged as a warning and returns false.
    /// </summary>
    private Boolean BackupFile(String fileName)
    {
        try
        {
            String temp1 = Path.ChangeExtension(fileName, "old_");
            String temp2 = temp1;

            if(File.Exists(temp2))
            {
                File.Delete(temp2);
            }

            File.Move(fileName, temp2);

            return true;
        }
        catch(Exception warn)
        {
            GlobalSettings.LogWarn("FileSaveException", warn, null);
            return false;
        }
    }


    /// <summary>
    /// Body of the loader thread: loops until StopSignal, loading on each timeout or immediate
    /// request, then resets the signals, marks the loader idle and runs StopCallback.
    /// </summary>
    protected override void ThreadLoaderHandler()
    {
        GlobalSettings.LogInfo("Start thread. Elements count: " + this.Devices.Length + ". Priority: " + this.ItemKey);
        Trace.WriteLine("Finish thread. Elements count: " + this.Devices.Length + ". Priority: " + this.ItemKey, StringDecoder.DecodeString("", 59673));

        Thread.CurrentThread.Name = "AGShell Loader thread [" + ((this.CurrentLoader == null) ? null : this.CurrentLoader.ToString()) + "]";

        // Если папки со схемами не существует, то
        this.dataFolder = ((AGInterfaces.UI.IAutoGRAPHShell) this.Shell).DevicesProvider.GetDataFolder();
        if(String.IsNullOrEmpty(this.dataFolder))
        {
            this.State.StartLoading(
                this.StatusCodes.Label04,
                null
            );
            return;
        }

        // requestPeriod and requestAttempts are taken from this one snapshot, but batchSize and
        // parallelThreads are read again on every pass.
        var settings = this.Shell.GetMySettings(SettingsType.ONLINE_DEVICE_PROVIDER, ElementType.SHELL_MAIN, default(Guid), InheritType.IDLE)[0] as ModIndSettings;

        // The order of the array matters: WaitAny returns 0 for StopSignal, 1 for
        // ImmediateLoadSignal, and WaitHandle.WaitTimeout when the timeout ends.
        var handles = new ManualResetEvent[]
        {
            this.StopSignal, this.ImmediateLoadSignal
        };

        var repeat = false;
        var fullRequest = false;

        var firstPass = true;

        while(true)
        {
            // For example, a repeat gives 0; a period of 0 or manual mode gives 86,400,000 ms; the
            // first pass waits 5000 ms; otherwise a period of 60 gives 60,000 ms.
            var timeout = repeat ? 0 : ((settings.requestPeriod == 0) || this.manualMode)
                ? 24 * 60 * 60 * 1000
                : (firstPass ? 5000 : settings.requestPeriod * 1000);
            // Every result other than 0 leads to a load, and that includes a timeout.
            var signaled = WaitHandle.WaitAny(handles, timeout);
            firstPass = false;

            // A stop only writes a trace here; the check at the bottom of the loop then exits.
            if(signaled == 0)
            {
                Trace.WriteLine("Загрузчик запущен. Приоритет: " + this.ItemKey, StringDecoder.DecodeString("", 59673));
            }
            else
            {
                Trace.WriteLine("Загрузка запрошена. Приоритет: " + this.ItemKey, StringDecoder.DecodeString("", 59673));

                this.dataFolder = ((AGInterfaces.UI.IAutoGRAPHShell) this.Shell).DevicesProvider.GetDataFolder();

                this.State.Progress = 0;
                this.State.State = LoaderState.WORKING;
                this.State.View.UpdateState();

                DataLoader.RequestData[] requests = this.PrepareRequests(fullRequest);

                if(requests.Any())
                {
                    var current = this.Shell.GetMySettings(SettingsType.ONLINE_DEVICE_PROVIDER, ElementType.SHELL_MAIN, default(Guid), InheritType.IDLE)[0] as ModIndSettings;

                    // With a batchSize of 50, 30 requests go to LoadAll and 120 go to
                    // LoadInBatches. A requestAttempts value of zero or less becomes 999.
                    repeat = (requests.Length < current.batchSize)
                        ? this.LoadAll(requests, (settings.requestAttempts <= 0) ? 999 : settings.requestAttempts, fullRequest)
                        : this.LoadInBatches(requests, (settings.requestAttempts <= 0) ? 999 : settings.requestAttempts, current.batchSize, current.parallelThreads, fullRequest)
                    ;

                    // A stop during a load exits at once and skips the idle reset below, but the
                    // cleanup after the loop still runs.
                    if(this.StopSignal.WaitOne(0))
                    {
                        break;
                    }

                    this.State.Progress = 0;

                    // Clears the flags on each item and adds it back, so the view drops the queue
                    // and transfer marks.
                    foreach(var item in this.State.GetItems())
                    {
                        item.State = PDeviceItem.StateFlags.NONE;
                        this.State.AddItem(item);
                    }

                    // A true result, meaning data arrived, starts the next pass at once, because
                    // repeat makes the timeout 0.
                    if(repeat)
                    {
                        continue;
                    }

                    // After an incremental pass that returned false, one full pass runs at once.
                    // If that full pass also returns false, control falls through and fullRequest
                    // is cleared.
                    if(!fullRequest)
                    {
                        repeat = fullRequest = true;
                        continue;
                    }
                }
                else
                {
                    // With nothing to request, no full pass follows.
                    repeat = false;
                }
                fullRequest = false;

                this.State.State = LoaderState.IDLE;
                this.SetElements(null);
                this.State.View.UpdateState();
                this.CloseStreams();

                // ImmediateLoadSignal is a ManualResetEvent; without this reset WaitAny would
                // return 1 straight away on every loop.
                this.ImmediateLoadSignal.Reset();
            }

            if(this.StopSignal.WaitOne(0))
            {
                break;
            }
        }

        this.CloseStreams();

        GlobalSettings.LogInfo("V7_SCU" + this.ItemKey);
        Trace.WriteLine(StringDecoder.DecodeString("", 57492) + this.ItemKey, StringDecoder.DecodeString("", 59673));

        this.State.StartLoading(this.StatusCodes.Label10, null);
        // Both signals are cleared so a later run of the thread does not start with a stop or load
        // still pending.
        this.StopSignal.Reset();
        this.ImmediateLoadSignal.Reset();

        this.State.State = LoaderState.IDLE;
        this.State.View.UpdateState();

        this.LoaderThread = null;

        // The callback runs once and is then cleared, so a second stop does not call it again.
        if(this.StopCallback != null)
        {
            this.StopCallback(this);
            this.StopCallback = null;
        }
    }


    /// <summary>
    /// Fills the state object, shows one item per serial, and then, for each loader, rebuilds the
    /// requests, marks them queued and runs LoadPart over PartCount parts with at most the given
    /// number of threads. It returns state.Succeeded, which starts as false here.
    /// </summary>
    private Boolean LoadInBatches(DataLoader.RequestData[] requests, Int32 attempts, Int32 batchSize, Int32 threads, Boolean forceRetry)
    {
        var state = new BatchLoadState();

        state.Requests   = requests;
        state.BatchSize  = batchSize;
        state.PartIndex  = attempts;
        state.Owner      = this;
        state.ForceRetry = forceRetry;

        GlobalSettings.LogInfo("Подготовка к запросу данных схем по " + state.Requests.Length);

        state.StartedAt = DateTime.Now;
        // Ceiling division, so 120 requests with a BatchSize of 50 give 2 + 1 = 3 parts. BatchSize
        // must be positive, because zero throws DivideByZeroException.
        state.PartCount = state.Requests.Length / state.BatchSize + ((state.Requests.Length % state.BatchSize == 0) ? 0 : 1);
        state.Succeeded = false;

        // Grouping by serial keeps only the first request for each serial, so duplicate serials
        // become one item.
        this.State.LoadItems(
            state.Requests.Select(
                data => new PDeviceItem(data.ID, (ServerDeviceItem) data.Tag, data.lastFileName, (Int32) data.lastFileLength)
            )
            .GroupBy(device => device.Serial)
            .ToDictionary(group => group.Key, group => group.First())
        );

        state.ByteTotal = 0L;

        foreach(var loader in this.Loaders)
        {
            // The requests are rebuilt for every loader after the switch, so each pass works from
            // a new list rather than the one passed in.
            this.CurrentLoader = loader;

            state.Requests = this.PrepareRequests(state.ForceRetry);

            // Показываем что стоим в очереди на загрузку...
            foreach(var request in state.Requests)
            {
                var item = this.State[request.ID];
                item.State = PDeviceItem.StateFlags.QUEUE;
                item.Recv  = 0;
                this.State.AddItem(item);
            }

            // The stop check comes after the items are marked as queued, so a stop leaves them
            // marked but starts no parts.
            if(this.StopSignal.WaitOne(0))
            {
                break;
            }

            // The part delegate is created once and cached on the state object, so every loader
            // reuses it.
            Parallel.For(
                0,
                state.PartCount,
                new ParallelOptions
                {
                    MaxDegreeOfParallelism = threads
                },
                state.PartAction ?? (state.PartAction = state.LoadPart)
            );
        }

        // Bytes are turned into megabytes with an invariant format, so 3,145,728 bytes is logged
        // as "3.000".
        var megabytes = state.ByteTotal / 1024d / 1024d;
        var str = megabytes.ToString("f3", CultureInfo.InvariantCulture) + " Mb/" + this.StatusCodes.Label15;
        GlobalSettings.LogInfo("Закончен запрос данных схем с размером " + str + ". Загрузка выполнена успешно");

        return state.Succeeded;
    }


    /// <summary>
    /// Single-call path: for each loader it rebuilds the requests, marks them queued, and calls
    /// GetDataAsync with retries. It returns true if the results of any loader contained data.
    /// </summary>
    private Boolean LoadAll(DataLoader.RequestData[] requests, Int32 attempts, Boolean forceRetry)
    {
        var state = new FileLoadState();
        state.Owner = this;

        GlobalSettings.LogInfo("Подготовка к запросу данных по " + requests.Length);

        var started   = DateTime.Now;
        var succeeded = false;

        this.State.LoadItems(
            requests.Select(
                    data => new PDeviceItem(data.ID, (ServerDeviceItem) data.Tag, data.lastFileName, (Int32) data.lastFileLength)
                )
                .GroupBy(device => device.Serial)
                .ToDictionary(group => group.Key, group => group.First())
        );

        state.ByteTotal = 0L;

        foreach(var loader in this.Loaders)
        {
            if(this.StopSignal.WaitOne(0))
            {
                break;
            }

            // The attempt count starts again for each loader.
            var tries = attempts;

            this.CurrentLoader = loader;

            requests = this.PrepareRequests(forceRetry);

            foreach(var request in requests)
            {
                var item = this.State[request.ID];
                item.Recv  = 0;
                item.State = PDeviceItem.StateFlags.QUEUE;
                this.State.AddItem(item);
            }

            this.State.StartLoading(
                String.Format(this.StatusCodes.Label01, requests.Length, this.CurrentLoader), this.StatusCodes.Label05
            );

            // A success ends the retries for this loader. A socket error waits reconnectDelay
            // before the next try, and any other exception retries at once; for example, 3
            // attempts give at most two 30-second waits.
            while(tries > 0 && !this.StopSignal.WaitOne(0))
            {
                try
                {
                    var response = this.CurrentLoader.GetDataAsync(
                        requests,
                        state.TotalInfoHandler ?? (state.TotalInfoHandler = state.ApplyExpected),
                        state.ProgressHandler ?? (state.ProgressHandler = state.ReportTransfer),
                        forceRetry
                    );

                    var result = this.ProcessResults(response, requests, out var hasData, forceRetry);

                    if(hasData)
                    {
                        succeeded = true;
                    }

                    // Elapsed time is measured from the start of LoadAll, so it includes the time
                    // spent on earlier loaders.
                    this.State.View.Time = DateTime.Now.Subtract(started);

                    this.State.StartLoading(
                        (result.FailedCount > 0) ? String.Format(this.StatusCodes.Label02, result.FailedCount) : this.StatusCodes.Label12,
                        this.StatusCodes.Label06
                    );

                    if(result.RetryCount > 0)
                    {
                        this.State.StartLoading(String.Format(this.StatusCodes.Label07, result.RetryCount), null);
                    }

                    requests = this.PrepareRequests(forceRetry);

                    break;
                }
                catch(System.Net.Sockets.SocketException error)
                {
                    AppState.MainWindow.ShowPopup(this.CurrentLoader.ToString(), String.Format(this.StatusCodes.Label09, this.CurrentLoader) + Environment.NewLine + Environment.NewLine, AutoGRAPHShell.UI.PopupType.Error, null);
                    this.State.StartLoading(String.Format(this.StatusCodes.Label09, this.CurrentLoader) + Environment.NewLine, null);

                    GlobalSettings.LogError("Ошибка установки соединения при запросе данных" + error.Message);

                    if(tries > 1)
                    {
                        this.State.StartLoading(
                            String.Format(this.StatusCodes.Label13, (Int32) this.reconnectDelay.TotalSeconds) + Environment.NewLine, null
                        );
                    }

                    // On the last try no wait happens. WaitOne returns true if a stop arrives
                    // during the reconnect wait, and the loop then exits.
                    if(tries == 1 || this.StopSignal.WaitOne(this.reconnectDelay))
                    {
                        break;
                    }

                    tries--;
                }
                catch(Exception unhandled)
                {
                    // The status shows the loader and the exception message; the attempt is used
                    // up without any delay.
                    this.State.StartLoading(
                        String.Format(this.StatusCodes.Label03, this.CurrentLoader, unhandled.Message), null
                    );

                    tries--;
                }
            }
        }

        var megabytes = state.ByteTotal / 1024d / 1024;
        var str = megabytes.ToString("f3", CultureInfo.InvariantCulture) + " Mb/" + this.StatusCodes.Label15;
        GlobalSettings.LogInfo("Закончен запрос данных схем с размером " + str + ". Загрузка выполнена успешно");

        return succeeded;
    }


    private sealed class TransferStats
    {
        internal Int32 FailedCount;
        internal Int32 RetryCount;
    }


    private sealed partial class BatchLoadState
    {
        internal DataLoader.RequestData[]  Requests;
        internal Int32  BatchSize;
        internal Int32  PartCount;
        internal Int32  PartIndex;
        internal OnlineDeviceLoader Owner;
        internal Int64 ByteTotal;
        internal Boolean ForceRetry;
        internal Boolean Succeeded;

        internal DateTime StartedAt;


        internal DataLoader.FileTotalInfoDelegate TotalInfoHandler;
        internal DataLoader.FileProgressDelegate  ProgressHandler;
        internal Action<Int32> PartAction;


        /// <summary>
        /// Writes the expected count for each device id. An exception, such as an id missing from
        /// State, is swallowed, and the remaining pairs are skipped.
        /// </summary>
        internal void ApplyExpectedCounts(Dictionary<Int32, Int32> counts)
        {
            try
            {
                foreach(var pair in counts)
                {
                    this.Owner.State[pair.Key].Expected = pair.Value;
                }
            }
            catch{}
        }


        /// <summary>
        /// Updates one item's percent and received count. For example, 512 of 2048 gives 25. Bytes
        /// are added to ByteTotal only when a transfer completes, so partial transfers are not
        /// counted. Thread.Sleep(0) yields the time slice, and the method returns false once
        /// StopSignal is set.
        /// </summary>
        internal Boolean ReportProgress(String name, Int32 id, Int32 received, Int32 total, Object tag)
        {
            var item = this.Owner.State[id];

            item.Percent = (Int32) ((Double) received / total * 100d);
            item.Recv = received;
            this.Owner.State.AddItem(item);

            if(received == total)
            {
                Interlocked.Add(ref this.ByteTotal, total);
            }

            Thread.Sleep(0);

            return !this.Owner.StopSignal.WaitOne(0);
        }
    }


    /// <summary>
    /// Callback state for LoadAll, with the same expected-count and progress logic as the batch
    /// state but for one call.
    /// </summary>
    private sealed class FileLoadState
    {
        internal OnlineDeviceLoader Owner;
        internal Int64 ByteTotal;


        internal DataLoader.FileTotalInfoDelegate TotalInfoHandler;
        internal DataLoader.FileProgressDelegate  ProgressHandler;


        internal void ApplyExpected(Dictionary<Int32, Int32> counts)
        {
            try
            {
                foreach(var pair in counts)
                {
                    this.Owner.State[pair.Key].Expected = pair.Value;
                }
            }
            catch{}
        }


        /// <summary>
        /// The total is added with Interlocked because the loader may report progress from other
        /// threads.
        /// </summary>
        internal Boolean ReportTransfer(String name, Int32 id, Int32 received, Int32 total, Object tag)
        {
            var item = this.Owner.State[id];

            item.Percent = (Int32) ((Double) received / total * 100d);
            item.Recv = received;
            this.Owner.State.AddItem(item);

            if(received == total)
            {
                Interlocked.Add(ref this.ByteTotal, total);
            }

            Thread.Sleep(0);

            return !this.Owner.StopSignal.WaitOne(0);
        }
    }
}
