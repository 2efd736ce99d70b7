/*
 * Hosts the control-calculation panel in the shell and drives per-device mileage recalculation.
 * Once a scheme is loaded, a pass is started right away, or scheduled through a timer, depending
 * on the module settings. Each pass chains one task per target device so the devices are
 * calculated one after another off the UI thread. UI-thread continuations refresh the panel and
 * record when the pass finished. A second timer fires every five seconds while a pass runs to
 * refresh the mileage view. Cancelling the shared token source stops a pass. Options, source
 * changes and closing all cancel or restart passes through that same token source.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Modules.TechControl;
using DevExpress.XtraEditors;
using IAutoGRAPHShell = AGInterfaces.IAutoGRAPHShell;
using IViewer = AGInterfaces.UI.IViewer;
using Timer = System.Threading.Timer;

namespace AutoGRAPHShell.UI.Modules.TechControl
{
    /// <summary>
    /// Модуль управляющих расчетов
    /// </summary>
    public sealed class TechControlModule : global::AutoGRAPHShell.Modules.TechControl.TechControlModule, IViewer, AGInterfaces.UI.IAutoGRAPHModule
    {
        /// <summary>
        /// Fires a new calculation pass once the update period has elapsed. It is created disabled
        /// in OnSchemeLoaded and armed only by ScheduleUpdate.
        /// </summary>
        private Timer updateTimer;

        /// <summary>
        /// Runs only while a pass is in progress. StartCalculation fires it at once, OnMileageTimer
        /// re-arms it every 5000 ms, and the final continuation disables it.
        /// </summary>
        private Timer mileageTimer;

        /// <summary>
        /// Панель управляющих расчетов
        /// </summary>
        private TechControlPanel panTechControl;

        /// <summary>
        /// Only the MOD_COM request builds the calculator and its panel, and each such call
        /// replaces the previous pair. The panel gets StartCalculation so it can start a pass
        /// itself. An OBJ_MOC request for objects returns the two option sheets. Any other
        /// combination returns null.
        /// </summary>
        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            switch (type)
            {
                case SettingsType.MOD_COM:
                    this._tc = new global::AutoGRAPHShell.Modules.TechControl.TechControl(baseShellProvider);
                    this.panTechControl = new TechControlPanel(baseShellProvider, this._tc, new Action<bool>(this.StartCalculation));
                    this.panTechControl.OnMileageUpdatedAction = new Action(this.OnMileagesUpdated);
                    return new ModuleControl[1]
                    {
            this.panTechControl
                    };
                case SettingsType.OBJ_MOC:
                    if (element == ElementType.OBJECT)
                        return new ModuleControl[2]
                        {
              new TechControlModComOptSheet(),
              new TechControlObjectsTemplatesMocComOptSheet()
                        };
                    break;
            }
            return null;
        }

        /// <summary>
        /// The server log, both current-selection queries and both entry positions are deliberately
        /// ignored by this module. Both queries return Guid.Empty.
        /// </summary>
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell baseShell, AGInterfaces.UI.ServerLog log, HostSetting podSetting, Guid podGuid)
        {
        }

        Guid IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shell)
        {
            return Guid.Empty;
        }

        Guid IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell shell)
        {
            return Guid.Empty;
        }

        void IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shell, int entryID, DateTime dateTimeZero, PositionType positionType, bool showScrollBar, bool showStatisticsForm, ReportTimeSpanAndType reportTimeSpan)
        {
        }

        void IViewer.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shell, int entryID, DateTime currentDateTime, PositionType positionType, bool showScrollBar, bool showStatisticsForm, ReportTimeSpanAndType reportTimeSpan)
        {
        }

        public override void Initialize(IAutoGRAPHShell shellProvider)
        {
        }

        /// <summary>
        /// The running chain is cancelled before the timers are disposed, so no further
        /// continuations are scheduled. Clearing mileageTimer stops OnMileageTimer and the final
        /// continuation from re-arming it.
        /// </summary>
        public override void Close(IAutoGRAPHShell shellProvider)
        {
            base.Close(shellProvider);
            CancellationTokenSource ctSource = this._cts;
            if (ctSource != null)
                ctSource.Cancel();
            Timer timer1 = this.updateTimer;
            if (timer1 != null)
                timer1.Dispose();
            Timer timer2 = this.mileageTimer;
            if (timer2 != null)
                timer2.Dispose();
            this.mileageTimer = null;
        }

        /// <summary>
        /// When the module is disabled, the panel is cleared and nothing is calculated. Changes to
        /// the map or scheme only refresh the panel. Group, object or node changes trigger an
        /// immediate pass, but only when periodic updating is off, because the timer already covers
        /// them otherwise.
        /// </summary>
        public override void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            base.InvalidSources(shellProvider, changeType, senderGuid);
            ModComSettings modComSettings = TechControlModule.GetSettings(shellProvider);
            if (modComSettings == null || !modComSettings.Enabled)
            {
                TechControlPanel panTechControl = this.panTechControl;
                if (panTechControl == null)
                    return;
                panTechControl.ClearData();
            }
            else
            {
                // Source changes that arrive before the scheme has loaded are ignored, since
                // _shell and the timers do not exist yet.
                if (!this._isSchemeLoaded)
                    return;
                switch (changeType)
                {
                    case SourceChangeType.MAPNodes:
                    case SourceChangeType.MAPScheme:
                        this.UpdatePanel();
                        break;
                    case SourceChangeType.GRPNodes:
                    case SourceChangeType.MAPObjects:
                    case SourceChangeType.OBJNodes:
                        if (modComSettings.PeriodicUpdate)
                            return;
                        this.StartCalculation(true);
                        break;
                }
            }
        }

        /// <summary>
        /// Refreshes the panel for the currently selected group or device. This happens only when
        /// the shell reports the panel as visible.
        /// </summary>
        private void UpdatePanel()
        {
            Guid guid = (this._shell.Viewer as IViewerProvider).GetCurrentDSGroupOrDevice();
            if (this.panTechControl == null)
                return;
            if (((AGInterfaces.UI.IAutoGRAPHShell)this._shell).GetPanelVisibility(0, true))
                this.panTechControl.UpdateData(guid);
        }

        private void SetLastUpdateDateTime()
        {
            if (this.panTechControl != null)
                this.panTechControl.LastUpdateDateTime = DateTime.UtcNow;
        }

        /// <summary>
        /// Cancels any earlier pass and takes a fresh token. It then builds a continuation chain
        /// rooted at an uncompleted TaskCompletionSource, so no device starts until every link is
        /// attached.
        /// </summary>
        private void StartCalculation(bool periodicUpdate = true)
        {
            CancellationTokenSource ctsHolder = this._cts;
            if (ctsHolder != null)
            {
                ctsHolder.Cancel();
            }
            this._cts = new CancellationTokenSource();
            CancellationToken cancellationToken = this._cts.Token;
            // Devices left queued or in progress by a cancelled pass would otherwise keep a stale
            // status. Their entries are dropped before the new targets are marked.
            Guid[] staleDevicesIds = (from r in this._deviceCalcStatus
                                      where r.Value == InspectionCalcStatus.InQueue || r.Value == InspectionCalcStatus.InProcess
                                      select r.Key).ToArray<Guid>();
            foreach (Guid deviceGuid in staleDevicesIds)
            {
                this._deviceCalcStatus.TryRemove(deviceGuid, out InspectionCalcStatus _);
            }
            Guid[] targetDevicesIds = this.GatherTargetDeviceIds(periodicUpdate);
            TaskCompletionSource<bool> taskCompletionSource = new TaskCompletionSource<bool>();
            Task<bool> innerTask = taskCompletionSource.Task;
            foreach (Guid targetDeviceId in targetDevicesIds)
            {
                // Devices without settings are marked NoSettings and left out of the chain.
                if (!this.SettingsExists(targetDeviceId))
                {
                    this._deviceCalcStatus[targetDeviceId] = InspectionCalcStatus.NoSettings;
                    continue;
                }
                this._deviceCalcStatus[targetDeviceId] = InspectionCalcStatus.InQueue;
                // Each link runs only if the previous one ran to completion. A cancelled token or
                // a cancelled predecessor therefore stops the rest of the chain, while a false
                // result from CalculateMileage still lets the next device proceed.
                innerTask = innerTask.ContinueWith<bool>(_ =>
                {
                    this._deviceCalcStatus[targetDeviceId] = InspectionCalcStatus.InProcess;
                    return this.CalculateMileage(targetDeviceId, cancellationToken);
                }, cancellationToken, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.Default);
                // This side continuation runs on the UI context. It resets the status to Idle and
                // refreshes the panel only when the device succeeded and is still the current
                // selection.
                innerTask.ContinueWith(task =>
                {
                    this._deviceCalcStatus[targetDeviceId] = InspectionCalcStatus.Idle;
                    if (!task.Result)
                        return;
                    Guid currentDSGroupOrDevice = (this._shell.Viewer as IViewerProvider).GetCurrentDSGroupOrDevice();
                    if (targetDeviceId == currentDSGroupOrDevice)
                        this.UpdatePanel();
                }, cancellationToken, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
            }
            // Fires the mileage refresh timer immediately so progress shows while the chain runs.
            Timer timer = this.mileageTimer;
            if (timer != null)
                timer.Change(0, -1);
            // Completing the root starts the chain. Its false value is ignored by the first link.
            taskCompletionSource.SetResult(false);
            // After the last device finishes, this records the finish time and stops the mileage
            // timer, then performs a final mileage refresh. ScheduleUpdate relies on that recorded
            // finish time.
            Task completionTask = innerTask.ContinueWith(_ =>
            {
                this.SetLastUpdateDateTime();
                Timer mileageUpdateTimer = this.mileageTimer;
                if (mileageUpdateTimer != null)
                    mileageUpdateTimer.Change(-1, -1);
                this.OnMileagesUpdated();
            }, cancellationToken, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
            ModComSettings modComSettings = TechControlModule.GetSettings(this._shell);
            if (modComSettings != null && modComSettings.PeriodicUpdate)
            {
                completionTask.ContinueWith(_ => this.ScheduleUpdate(), cancellationToken, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        /// <summary>
        /// Returns the devices to calculate. It returns all devices when none is selected, or when
        /// a manual pass cannot resolve the selection. A manual pass otherwise covers only the
        /// selected device or the members of the selected group.
        /// </summary>
        private Guid[] GatherTargetDeviceIds(bool periodicUpdate)
        {
            Guid[] deviceGuids = this._shell.GetElementGuids(ElementType.Device).Keys.ToArray<Guid>();
            if (deviceGuids.Length == 0)
                return new Guid[0];
            Guid guid1 = (this._shell.Viewer as IViewerProvider).GetCurrentDSGroupOrDevice();
            if (guid1 == Guid.Empty)
                return deviceGuids.ToArray<Guid>();
            // A manual pass with a selection resolves that selection to either the one device or
            // the members of its group.
            if (!periodicUpdate)
            {
                GroupOrElementInfo nodeInfo = this._shell.GetElementNodeInfo(ElementType.Device, guid1);
                if (nodeInfo == null)
                    return deviceGuids.ToArray<Guid>();
                return nodeInfo.Type == GroupNodeType.GROUP ? this._shell.GetElementNodes(ElementType.Device, guid1, false).Select<GroupOrElementInfo, Guid>(p => p.GUID).ToArray<Guid>() : new Guid[] { guid1 };
            }
            // A periodic pass covers every device but puts the current selection first. For
            // example, devices [A,B,C] with B selected give [B,A,C]. If the selection is not a
            // device, such as a group G, it still leads and the result is [G,A,B,C].
            Guid[] guidArray = new Guid[deviceGuids.Length + 1];
            int num1 = 0;
            guidArray[0] = guid1;
            int num2 = 1;
            while (num1 < deviceGuids.Length)
            {
                Guid guid3 = deviceGuids[num1];
                if (guid1 != guid3)
                {
                    guidArray[num2] = guid3;
                    ++num2;
                }
                ++num1;
            }
            Array.Resize(ref guidArray, num2);
            return guidArray;
        }

        /// <summary>
        /// Marks the scheme as loaded, hooks panel visibility so the panel refreshes when shown,
        /// and creates both timers disabled. It then starts a pass immediately, or waits for the
        /// timer, when the module is enabled.
        /// </summary>
        public override void OnSchemeLoaded(IAutoGRAPHShell shell)
        {
            this._isSchemeLoaded = true;
            if (this.panTechControl != null)
                this.panTechControl.OnControlPanelVisibleChanged += (OnControlPanelVisibleChangedEventHandler)((p, args) =>
                {
                    if (((ModuleControl)p).Visible)
                        this.UpdatePanel();
                });
            this._shell = shell;
            this.updateTimer = new Timer(new TimerCallback(this.OnUpdateTimer), null, -1, -1);
            this.mileageTimer = new Timer(new TimerCallback(this.OnMileageTimer), null, -1, -1);
            this.UpdatePanel();
            ModComSettings settings = TechControlModule.GetSettings(shell);
            if (settings == null || !settings.Enabled)
                return;
            if (settings.PeriodicUpdate)
                this.ScheduleUpdate();
            else
                this.StartCalculation(true);
        }

        /// <summary>
        /// Timer callbacks run on a pool thread, so the pass is marshalled through the shell, which
        /// keeps the UI-context continuations valid.
        /// </summary>
        private void OnUpdateTimer(object data)
        {
            this._shell.InvokeMethod(new Action<bool>(this.StartCalculation), true);
        }

        /// <summary>
        /// The export control follows the Enabled flag even before the scheme loads. After loading,
        /// disabling cancels the pass, stops the timer and clears the panel. Enabling without
        /// periodic updates stops the timer and recalculates now. Enabling with periodic updates
        /// reschedules the timer.
        /// </summary>
        public override void OnOptionsChanged(IAutoGRAPHShell shell)
        {
            ModComSettings settings = TechControlModule.GetSettings(shell);
            if (settings != null && this.panTechControl != null)
                this.panTechControl.exportDropDown.Enabled = settings.Enabled;
            if (!this._isSchemeLoaded)
                return;
            this.OnMileagesUpdated();
            if (settings != null && settings.Enabled)
            {
                if (!settings.PeriodicUpdate)
                {
                    Timer timer = this.updateTimer;
                    if (timer != null)
                        timer.Change(-1, -1);
                    this.StartCalculation(true);
                }
                else
                    this.ScheduleUpdate();
                this.UpdatePanel();
            }
            else
            {
                CancellationTokenSource ctSource = this._cts;
                if (ctSource != null)
                    ctSource.Cancel();
                Timer timer = this.updateTimer;
                if (timer != null)
                    timer.Change(-1, -1);
                TechControlPanel panTechControl = this.panTechControl;
                if (panTechControl == null)
                    return;
                panTechControl.ClearData();
            }
        }

        /// <summary>
        /// Refreshes the mileage view on the shell's thread, then re-arms itself for one more shot
        /// in 5000 ms unless Close has cleared the timer.
        /// </summary>
        private void OnMileageTimer(object data)
        {
            this._shell.InvokeMethod(new Action(this.OnMileagesUpdated));
            Timer mileageTimer = this.mileageTimer;
            if (mileageTimer == null)
                return;
            mileageTimer.Change(5000, -1);
        }

        /// <summary>
        /// Arms the update timer for the time left in the period since the last finished pass. For
        /// example, a 10-minute period with the last update 4 minutes ago fires in 6 minutes, and
        /// 12 minutes ago fires at once. A zero or negative period leaves the timer unchanged.
        /// </summary>
        private void ScheduleUpdate()
        {
            if (this.updateTimer == null)
                return;
            ModComSettings settings = TechControlModule.GetSettings(this._shell);
            if (settings == null || settings.UpdatePeriod <= TimeSpan.Zero || this.panTechControl == null)
                return;
            TimeSpan timeSpan = DateTime.UtcNow - this.panTechControl.LastUpdateDateTime;
            TimeSpan toDate = settings.UpdatePeriod - timeSpan;
            TimeSpan zero = toDate > TimeSpan.Zero ? toDate : TimeSpan.Zero;
            this.updateTimer.Change((int)zero.TotalMilliseconds, -1);
        }

        /// <summary>
        /// A token cancelled before the calculation starts throws outside the try, which cancels
        /// the chain. Any error raised by the calculation is logged and turned into false, so the
        /// remaining devices still run. The panel receives progress and busy-state callbacks for
        /// each device.
        /// </summary>
        private bool CalculateMileage(Guid targetDeviceId, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            try
            {
                return ((global::AutoGRAPHShell.Modules.TechControl.TechControl)this._tc).CalculateMileages(targetDeviceId, cancellationToken, new Action<int, Guid>(this.panTechControl.ReportProgress), new Action<bool, Guid>(this.panTechControl.SetBusyState));
            }
            catch (Exception ex)
            {
                this._shell.Logger.LogError("Ошибка при обработке данных пробега. Идентификатор пробега: " + targetDeviceId.ToString(), ex);
                return false;
            }
        }
    }
}
