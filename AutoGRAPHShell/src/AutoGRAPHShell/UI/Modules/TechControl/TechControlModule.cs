/*
 * Runs per-device mileage calculations for the tech-control panel and keeps that panel up to date.
 * OnSchemeLoaded, OnOptionsChanged, InvalidSources and the update timer all start runs through
 * StartCalculation. StartCalculation chains the devices one after another on a single cancellable
 * token and records each device's state in _deviceCalcStatus. While a run is in progress, the
 * mileage timer repeatedly calls OnMileagesUpdated. In periodic mode the end of each run arms the
 * update timer for the next run.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Modules.TechControl;
using AutoGRAPHShell.UI;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace AutoGRAPHShell.UI.Modules.TechControl
{
    public sealed class TechControlModule : global::AutoGRAPHShell.Modules.TechControl.TechControlModule, AGInterfaces.UI.IViewer, AGInterfaces.UI.IAutoGRAPHModule
    {
        /// <summary>
        /// Dormant until ScheduleUpdate arms it as a one-shot timer; when it fires, it starts a new
        /// calculation run.
        /// </summary>
        private Timer _updateTimer;
        /// <summary>
        /// Armed as a one-shot timer at the start of a run; OnMileageTimer re-arms it every 5
        /// seconds until the run's final continuation disarms it.
        /// </summary>
        private Timer _mileageTimer;

        private TechControlPanel _panel;

        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, global::AGInterfaces.UI.ServerLog serverLog, HostSetting setting, Guid id)
        { }

        /// <summary>
        /// A Module request creates a new TechControl and panel and replaces both fields. A Device
        /// element request returns the two option sheets. Any other combination returns null.
        /// </summary>
        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags,
            object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            // Settings types
            switch (type)
            {
                case SettingsType.Module:
                    _tc = new TechControl(baseShellProvider);

                    _panel = new TechControlPanel(baseShellProvider, _tc, StartCalculation);

                    // The panel gets StartCalculation and OnMileagesUpdated as callbacks, so it
                    // can start runs and trigger updates itself.
                    _panel.OnMileageUpdatedAction = OnMileagesUpdated;

                    return new[]
                    {
                        _panel
                    };
                case SettingsType.Element:
                    // Element types
                    switch (element)
                    {
                        case ElementType.Device:
                            return new ModuleControl[] { new TechControlModComOptSheet(), new TechControlObjectsTemplatesMocComOptSheet() };
                    }
                    break;
            }
            return null;
        }

        #region IViewer implementation

        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            return Guid.Empty;
        }

        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            return Guid.Empty;
        }

        void AGInterfaces.UI.IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int moduleType, DateTime zeroTime,
                PositionType calibrationType, bool showVertices, bool allowMessages,
                ReportTimeSpanAndType kindOfReportTimeSpan)
        { }

        void AGInterfaces.UI.IViewer.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int moduleType, DateTime currentTime,
                                        PositionType calibrationType, bool showVertices, bool allowMessages,
                                        ReportTimeSpanAndType kindOfReportTimeSpan)
        { }

        #endregion

        public override void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        { }

        /// <summary>
        /// Cancelling _cts stops any queued or running continuations. Only _mileageTimer is set to
        /// null, so the `?.Change` calls on it do nothing afterwards.
        /// </summary>
        public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            base.Close(shellProvider);

            _cts?.Cancel();

            _updateTimer?.Dispose();
            _mileageTimer?.Dispose();
            _mileageTimer = null;
        }

        public override void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            base.InvalidSources(shellProvider, changeType, senderGuid);

            var settings = GetSettings(shellProvider);
            // A missing or disabled setting clears the panel, whether or not the scheme has
            // loaded.
            if (!(settings?.Enabled ?? false))
            {
                _panel?.ClearData();
                return;
            }

            if (!_isSchemeLoaded) return;

            switch (changeType)
            {
                case SourceChangeType.DataDownloaded:
                case SourceChangeType.DataLost:
                    UpdatePanel();
                    break;
                case SourceChangeType.MainSettingsChanged:
                case SourceChangeType.DeviceSettingsChanged:
                case SourceChangeType.MocChanged:
                    // In periodic mode a settings change does not trigger a run; the next timer
                    // tick picks it up.
                    if (!settings.PeriodicUpdate)
                        StartCalculation(true);
                    break;
            }
        }
        /// <summary>
        /// Refreshes the panel for the device or group currently selected in the viewer, but only
        /// while the control panel is visible. OnPanelVisibleChanged catches up when the panel is
        /// shown again.
        /// </summary>
        private void UpdatePanel()
        {
            var selectedId = ((IViewerProvider)_shell.Viewer).GetCurrentDSGroupOrDevice();

            if (_panel == null) return;

            if (!((AGInterfaces.UI.IAutoGRAPHShell)_shell).GetPanelVisibility(AGShellPanels.ControlPanel, true)) return;

            _panel.UpdateData(selectedId);
        }
        private void UpdateLastUpdateTime()
        {
            if (_panel != null)
                _panel.LastUpdateDateTime = DateTime.UtcNow;
        }
        /// <summary>
        /// Each call cancels the previous run. Completed and NotApplicable entries from earlier
        /// runs stay; Queued and Calculating entries are removed because their continuations are
        /// now cancelled.
        /// </summary>
        private void StartCalculation(bool previousCalculationComplete = true)
        {
            _cts?.Cancel();
            _cts = new CancellationTokenSource();
            var token = _cts.Token;

            foreach (var guid in _deviceCalcStatus.Where(e => e.Value == InspectionCalcStatus.Queued || e.Value == InspectionCalcStatus.Calculating).Select(e => e.Key).ToArray())
                _deviceCalcStatus.TryRemove(guid, out _);

            var checkingGuids = GetCheckingGuids(previousCalculationComplete);
            // The chain starts from an unresolved TaskCompletionSource, so no calculation starts
            // until every continuation has been attached and SetResult is called below.
            var lastCalculationTask = new TaskCompletionSource<bool>();
            var task = lastCalculationTask.Task;
            foreach (var guid in checkingGuids)
            {
                if (!base.SettingsExists(guid))
                    _deviceCalcStatus[guid] = InspectionCalcStatus.NotApplicable;
                else
                {
                    _deviceCalcStatus[guid] = InspectionCalcStatus.Queued;

                    // Each device's calculation continues from the previous task, so devices are
                    // calculated strictly one after another in GetCheckingGuids order. A cancelled
                    // or faulted link stops every later OnlyOnRanToCompletion link.
                    task = task.ContinueWith(tsk => {
                        _deviceCalcStatus[guid] = InspectionCalcStatus.Calculating;
                        return CalculateMileages(guid, token);
                    }, token, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.Default);

                    // Runs on the captured synchronization context. It marks the device Completed
                    // even when the calculation returned false, and refreshes the panel only for a
                    // successful result on the device currently selected.
                    task.ContinueWith(tsk => {
                        _deviceCalcStatus[guid] = InspectionCalcStatus.Completed;
                        if (!tsk.Result) return;
                        if (guid == ((IViewerProvider)_shell.Viewer).GetCurrentDSGroupOrDevice())
                            UpdatePanel();
                    }, token, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
            // Fires the mileage timer immediately so OnMileageTimer starts its 5-second refresh
            // loop for the duration of the run.
            _mileageTimer?.Change(0, -1);
            lastCalculationTask.SetResult(false);

            var settings = GetSettings(_shell);

            // Runs after the last device finishes. It stamps the update time, stops the mileage
            // loop and does a final OnMileagesUpdated. If there are no devices, it runs straight
            // after SetResult.
            var countinueSourceTask = task.ContinueWith(tsk => {
                if (_panel != null)
                {
                    _panel.LastUpdateDateTime = DateTime.UtcNow;
                }
                _mileageTimer?.Change(Timeout.Infinite, -1);

                OnMileagesUpdated();
            }, token, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());

            // The next periodic run is scheduled only after a full, uncancelled run, so runs never
            // overlap.
            if (settings != null && settings.PeriodicUpdate)
                countinueSourceTask.ContinueWith(tsk => {
                    ScheduleUpdate();
                }, token, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Decides which devices a run covers and in what order; an empty device list gives an
        /// empty array.
        /// </summary>
        private Guid[] GetCheckingGuids(bool previousCalculationComplete)
        {
            var checkingGuids = _shell.GetElementGuids(ElementType.Device).Keys.ToArray();

            if (checkingGuids.Length == 0) return new Guid[0];

            var selectedId = ((IViewerProvider)_shell.Viewer).GetCurrentDSGroupOrDevice();
            if (selectedId == Guid.Empty) return checkingGuids.ToArray();

            // A partial run covers only the selected device, or the child nodes of a selected
            // group. If the selection has no node, every device is covered.
            if (!previousCalculationComplete)
            {
                var node = _shell.GetElementNodeInfo(ElementType.Device, selectedId);
                if (node == null)
                    return checkingGuids.ToArray();
                if (node.Type == GroupNodeType.Element)
                    return new[] { selectedId };

                var nodes = _shell.GetElementNodes(ElementType.Device, selectedId, false);
                return nodes.Select(e => e.GUID).ToArray();
            }

            // If the selection is a group or unknown id, all devices are kept in their original
            // order.
            if (Array.IndexOf(checkingGuids, selectedId) < 0)
                return checkingGuids.ToArray();

            // Moves the selected device to the front so it is calculated first, e.g. devices [A,
            // B, C] with C selected gives [C, A, B].
            var newChecking = new Guid[checkingGuids.Length];
            newChecking[0] = selectedId;
            int n = 1;
            foreach (var guid in checkingGuids)
            {
                if (guid != selectedId)
                {
                    newChecking[n] = guid;
                    n++;
                }
            }

            return newChecking;
        }

        public override void OnSchemeLoaded(AGInterfaces.IAutoGRAPHShell shell)
        {
            _isSchemeLoaded = true;
            _shell = shell;
            // Both timers are created with Infinite due times, so neither fires until something
            // calls Change.
            _updateTimer = new Timer(OnUpdateTimer, null, Timeout.Infinite, Timeout.Infinite);
            _mileageTimer = new Timer(OnMileageTimer, null, Timeout.Infinite, Timeout.Infinite);

            // The subscription happens only if GetModuleControls has already built the panel.
            if (_panel != null)
                _panel.OnControlPanelVisibleChanged += OnPanelVisibleChanged;
            UpdatePanel();

            var settings = GetSettings(shell);
            if (!(settings?.Enabled ?? false)) return;

            if (settings.PeriodicUpdate)
                ScheduleUpdate();
            else
                StartCalculation(true);
        }

        private void OnUpdateTimer(object obj)
        {
            // The timer callback runs on a pool thread, so StartCalculation is passed through
            // _shell.InvokeMethod. StartCalculation uses
            // TaskScheduler.FromCurrentSynchronizationContext, which throws when there is no
            // current synchronization context.
            _shell.InvokeMethod(new Action<bool>(StartCalculation), true);
        }

        public override void OnOptionsChanged(AGInterfaces.IAutoGRAPHShell shell)
        {
            var settings = GetSettings(shell);
            // The export button follows the Enabled flag even before the scheme is loaded.
            if (_panel != null && settings != null) _panel.exportButton.Enabled = settings.Enabled;

            if (!_isSchemeLoaded) return;

            OnMileagesUpdated();
            // Disabling cancels the running chain, stops periodic runs and empties the panel.
            if (settings == null || !settings.Enabled)
            {
                _cts?.Cancel();
                _updateTimer?.Change(Timeout.Infinite, -1);
                _panel?.ClearData();

                return;
            }

            if (settings.PeriodicUpdate)
                ScheduleUpdate();
            else
            {
                // When switching from periodic to manual mode, a pending timer tick is cancelled
                // before the immediate run.
                _updateTimer?.Change(Timeout.Infinite, -1);
                StartCalculation(true);
            }
            UpdatePanel();
        }

        private void OnMileageTimer(object state)
        {
            _shell.InvokeMethod((Action)OnMileagesUpdated);
            _mileageTimer?.Change(5 * 1000, -1);
        }

        /// <summary>
        /// Arms a single tick so runs stay UpdatePeriod apart, measured from the panel's last
        /// update. If the period is zero or negative, nothing is scheduled.
        /// </summary>
        private void ScheduleUpdate()
        {
            if (_updateTimer is null) return;

            var settings = GetSettings(_shell);
            if (settings is null) return;

            if (settings.UpdatePeriod <= TimeSpan.Zero) return;
            if (_panel is null) return;

            var deltaTime = DateTime.UtcNow - _panel.LastUpdateDateTime;
            var delayTime = settings.UpdatePeriod - deltaTime;
            // With a 10-minute period, a last update 3 minutes ago gives a 7-minute delay. A last
            // update 12 minutes ago gives zero, so the timer fires at once.
            var timeout = delayTime > TimeSpan.Zero ? delayTime : TimeSpan.Zero;

            _updateTimer.Change((int)timeout.TotalMilliseconds, -1);
        }

        private bool CalculateMileages(Guid id, CancellationToken token)
        {
            // This check sits outside the try, so a cancelled token fails the continuation as
            // cancelled rather than being logged. Exceptions thrown inside
            // TechControl.CalculateMileages, cancellation included, are logged and return false.
            token.ThrowIfCancellationRequested();
            try
            {
                return (_tc as TechControl).CalculateMileages(id, token, _panel.ReportProgress, _panel.SetBusyState);
            }
            catch (Exception e)
            {
                _shell.Logger.LogError("Расчет пробега: " + id, e);
                return false;
            }
        }

        /// <summary>
        /// Refreshes only when the panel becomes visible, because UpdatePanel skips refreshes while
        /// the panel is hidden.
        /// </summary>
        private void OnPanelVisibleChanged(object sender, EventArgs e)
        {
            if (((ModuleControl)sender).Visible)
                UpdatePanel();
        }
    }
}
