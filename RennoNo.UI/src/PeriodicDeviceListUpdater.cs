using System;
using System.Threading;
using System.Threading.Tasks;
using RennoNo.UI.Module;

/// <summary>
/// Periodic background updater of the accessible device list.
/// If the interval equals zero, disables background periodic updates.
/// </summary>
internal class PeriodicDeviceListUpdater : IDisposable
{
    private const bool DoNotLogParametersCheck = false;
    private readonly ServerDeviceProvider _serverDeviceProvider;
    private readonly System.Windows.Forms.Timer _updateTimer;
    private int _intervalSeconds;
    private Task _updateTask;
    private CancellationTokenSource _cancellationTokenSource;
    private bool _disposed;

    public int IntervalSeconds
    {
        get { return _intervalSeconds; }
        set
        {
            // Any value is stored, but only a positive one reaches the timer; zero or a negative
            // value just stops it and keeps the previous timer interval.
            _intervalSeconds = value;
            if (_intervalSeconds > 0)
            {
                // Seconds are converted to the milliseconds the timer expects, e.g. 30 becomes
                // 30000; values above int.MaxValue / 1000 overflow.
                _updateTimer.Interval = _intervalSeconds * 1000;
            }
            IsRunning = _intervalSeconds > 0;
        }
    }

    public bool IsRunning
    {
        get => _updateTimer.Enabled;
        set
        {
            if (_updateTimer.Enabled == value)
            {
                return;
            }
            _updateTimer.Enabled = value;
        }
    }

    public PeriodicDeviceListUpdater(ServerDeviceProvider serverDeviceProvider)
    {
        if (serverDeviceProvider == null) throw new ArgumentNullException(StringLookup.cud(30810));
        _serverDeviceProvider = serverDeviceProvider;
        // A Windows Forms timer raises Tick on the UI thread, so the check and assignment of
        // _updateTask in the handler do not race with each other.
        _updateTimer = new System.Windows.Forms.Timer {Enabled = false};
        _updateTimer.Tick += OnTimerTick;
    }

    private void OnTimerTick(object sender, EventArgs e)
    {
        DebugLog.Write(DoNotLogParametersCheck, StringLookup.cud(32695));
        // Skips this tick while a previous update is still running, so only one update runs at a
        // time.
        if (_updateTask != null)
        {
            return;
        }
        // A new token source is created for each run and the previous, finished one is disposed;
        // Dispose cancels and disposes the latest.
        _cancellationTokenSource?.Dispose();
        _cancellationTokenSource = new CancellationTokenSource();
        _updateTask = Task.Factory.StartNew(UpdateDeviceList, _cancellationTokenSource.Token);
    }

    public void Dispose()
    {
        Dispose(true);
    }

    private void Dispose(bool disposing)
    {
        if (_disposed)
        {
            return;
        }
        if (disposing)
        {
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource?.Dispose();
            _updateTimer.Dispose();
        }
        _disposed = true;
    }

    private void UpdateDeviceList()
    {
        // _updateTask is reset to null even if this call throws, so later ticks can start updates.
        try
        {
            _serverDeviceProvider.UpdateAccessibleDeviceList(_cancellationTokenSource.Token);
        }
        finally
        {
            // Cleared from the worker thread; a tick on the UI thread may still see the old value and
            // skip one interval.
            _updateTask = null;
        }
    }
}
