/*
 * Runs last-data loading for all devices on a Windows Forms timer and restarts that loading when
 * the server list changes. Each Tick calls ForceStart, which asks LastDataLoader to load unless a
 * task for all devices is already queued. While the timer is enabled, a ServerListChanged event
 * cancels the all-devices task and starts a new one in a separate task. The loader's StateChanged
 * is raised again from this object, and Dispose detaches both subscriptions and disposes the
 * timer.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RennoNo.UI.Module
{
    /// <summary>
    /// Periodic background devices data loader.
    /// Periodically starts loading of last data for all devices and restarts it when the server list changes. If timeout equals zero disables background periodic tasks.
    /// </summary>
    public class PeriodicLastDataLoader : IDisposable
    {
        const bool DoNotLogParametersCheck = false;
        private Timer _devicePositionsLoaderTimer;
        private readonly ServerDeviceProvider _serverDeviceProvider;
        private readonly LastDataLoader _lastDataLoader;
        private int _timeout;
        protected bool Disposed;

        public event EventHandler StateChanged;

        public bool IsTaskForAllDevicesInQueue => _lastDataLoader.IsTaskForAllDevicesInQueue;

        public bool CanCancel => _lastDataLoader.CanCancel;

        /// <summary>
        /// Interval is in seconds and the timer takes milliseconds. A value of 30 sets the timer to
        /// 30000 and enables it. A value of 0 or less leaves the timer's interval as it was and
        /// disables it.
        /// </summary>
        public int Interval
        {
            get { return _timeout; }
            set
            {
                _timeout = value;
                if (_timeout > 0)
                {
                    _devicePositionsLoaderTimer.Interval = _timeout * 1000;
                }
                Enabled = _timeout > 0;
            }
        }

        public bool Enabled
        {
            get => _devicePositionsLoaderTimer.Enabled;
            set
            {
                if (_devicePositionsLoaderTimer.Enabled == value)
                {
                    return;
                }
                _devicePositionsLoaderTimer.Enabled = value;
            }
        }

        public PeriodicLastDataLoader(ServerDeviceProvider serverDeviceProvider, LastDataLoader lastDataLoader)
        {
            if (serverDeviceProvider == null) throw new ArgumentNullException(StringLookup.cud(32661));
            if (lastDataLoader == null) throw new ArgumentNullException(StringLookup.cud(32750));
            _serverDeviceProvider = serverDeviceProvider;
            // The timer starts disabled, so nothing runs until Interval or Enabled turns it on.
            _devicePositionsLoaderTimer = new Timer {Enabled = false};
            _devicePositionsLoaderTimer.Tick += OnTimerElapsed;
            _lastDataLoader = lastDataLoader;
            _lastDataLoader.StateChanged += OnStateChanged;
            _serverDeviceProvider.ServerListChanged += OnServerListChanged;
        }

        /// <summary>
        /// The event is ignored while the timer is off, so a disabled loader starts no loading when
        /// servers change. The restart runs through Task.Factory.StartNew, so this handler returns
        /// without waiting for the cancel.
        /// </summary>
        private void OnServerListChanged(object sender, EventArgs e)
        {
            if (!Enabled)
            {
                return;
            }
            Task.Factory.StartNew(RestartLoadingForAllDevices);
        }

        public void ForceStart()
        {
            DebugLog.Write(DoNotLogParametersCheck, StringLookup.cud(32753));
            // Returning here keeps a second all-devices task out of the queue while one is already
            // there.
            if (_lastDataLoader.IsTaskForAllDevicesInQueue)
            {
                return;
            }
            _lastDataLoader.LoadLastDataAsync();
        }

        public void Cancel()
        {
            DebugLog.Write(DoNotLogParametersCheck, StringLookup.cud(32735));
            _lastDataLoader.Cancel();
        }

        public Task CancelAsync()
        {
            DebugLog.Write(DoNotLogParametersCheck, StringLookup.cud(32561));
            // Cancel runs inside a started task, and the returned Task completes when the loader's
            // Cancel returns.
            return Task.Factory.StartNew(Cancel);
        }

        protected virtual void OnStateChanged()
        {
            StateChanged?.Invoke(this, System.EventArgs.Empty);
        }

        private void OnTimerElapsed(object sender, EventArgs e)
        {
            DebugLog.Write(DoNotLogParametersCheck, StringLookup.cud(32540));
            ForceStart();
        }

        private void OnStateChanged(object sender, EventArgs e)
        {
            OnStateChanged();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Disposed guards against a second run, so repeated Dispose calls do nothing.
            if (Disposed)
            {
                return;
            }
            if (disposing)
            {
                // The timer is released and the subscriptions to the loader and provider events
                // are detached from this instance.
                _devicePositionsLoaderTimer.Dispose();
                _lastDataLoader.StateChanged -= OnStateChanged;
                _serverDeviceProvider.ServerListChanged -= OnServerListChanged;
            }
            Disposed = true;
        }

        private void RestartLoadingForAllDevices()
        {
            // The cancel comes first because ForceStart returns early while an all-devices task is
            // queued, so without it the new server list might get no fresh load.
            _lastDataLoader.CancelTaskForAllDevices();
            ForceStart();
        }
    }
}
