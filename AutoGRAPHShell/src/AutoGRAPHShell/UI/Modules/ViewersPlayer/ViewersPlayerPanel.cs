/*
 * Plays a time position across one or more trip time spans at the same time. A background worker
 * ticks, and each tick, handled on the UI thread, moves the position forward or back by elapsed
 * wall time times the speed. It then updates the track bar and labels and reports the position
 * through the PositionChanged callback. The UI and the worker share one TimerState object. UI
 * actions write a new origin, a pending target or a restart flag into it and then cancel the
 * worker; the completion handler applies the pending target and starts a fresh worker when asked.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ViewersPlayer;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.ViewersPlayer
{
    public partial class ViewersPlayerPanel : ModuleControl
    {
        internal IAutoGRAPHShell Shell;
        /// <summary>
        /// Set by the host and invoked directly, so each callback must be assigned before the panel
        /// can raise it. The arguments are the shell, an offset from each zone's initDateTime, a
        /// zone key or Guid.Empty, whether the Trips range is checked, whether the call comes from
        /// a playback tick, and the skipped span if any.
        /// </summary>
        internal Action<IAutoGRAPHShell, TimeSpan, Guid, bool, bool, Tuple<Guid, ReportTimeSpanAndType>> SpanSelected;
        internal Action<IAutoGRAPHShell, TimeSpan, Guid, bool, bool, Tuple<Guid, ReportTimeSpanAndType>> PositionChanged;
        internal Action<IAutoGRAPHShell> CloseRequested;
        /// <summary>
        /// Cleared by the completion handler when an enabled worker ends without a restart. It
        /// chooses the play button's icon and whether the seek buttons start and stop a worker of
        /// their own.
        /// </summary>
        private bool isPlaying;
        /// <summary>
        /// Set to Rewind or FastForward only while a seek button is held; each tick reads it to
        /// pick the direction and the multiplier.
        /// </summary>
        private DisplayMode displayMode;
        /// <summary>
        /// State of the most recently started worker; UI handlers change its fields while that
        /// worker runs.
        /// </summary>
        private TimerState timerState;
        /// <summary>
        /// A null value stands for a selected item that has no span; such entries get a placeholder
        /// line in the labels and are skipped in duration and span lookups.
        /// </summary>
        private Dictionary<Guid, ReportTimeSpanAndZone> tripZones;
        /// <summary>
        /// Offset of the user's zero mark; TimeSpan.Zero hides the zero label.
        /// </summary>
        private TimeSpan zeroOffset;
        /// <summary>
        /// One offset shared by all zones, each counted from its own initDateTime.
        /// </summary>
        private TimeSpan position = TimeSpan.Zero;
        /// <summary>
        /// Full extent of the track bar, derived in SetTripZones.
        /// </summary>
        private TimeSpan duration;
        #region Components
        private System.ComponentModel.IContainer components;
        private TrackBarControl trackBarPosition;
        private Bar barPlayer;
        private BarEditItem barEditSpeed;
        private RepositoryItemComboBox repositoryItemSpeed;
        private BarButtonItem barButtonSetZero;
        private BarButtonItem barButtonGoToZero;
        private BarCheckItem barCheckSkipParks;
        private BarCheckItem barCheckAutoRepeat;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarManager barManager;
        private LabelControl labelTimeSpans;
        private LabelControl labelPosition;
        private BackgroundWorkerWithToken playbackWorker;
        private PanelControl panelBar;
        private SimpleButton buttonToStart;
        private PanelControl panelButtons;
        private SimpleButton buttonToEnd;
        private SimpleButton buttonForward;
        private SimpleButton buttonPlay;
        private SimpleButton buttonBackward;
        private BarSubItem barSubItemSettings;
        private BarSubItem barSubItemRange;
        private BarCheckItem barCheckTrips;
        private BarCheckItem barCheckPeriod;
        private BarSubItem barSubItemMultiMode;
        private BarCheckItem barCheckSameTime;
        private BarCheckItem barCheckOriginalSpans;
        private LabelControl labelZero;
        #endregion
        /// <summary>
        /// Translatable texts used as label prefixes, tooltips and placeholder lines.
        /// </summary>
        [Translatable]
        public string str_Play = global::StringDecoder.DecodeString("\u0533\u0552\u056f\u0552\u0543\u0541\u056c", 59410);
        [Translatable]
        public string str_Pause = global::StringDecoder.DecodeString("\u0531\u0555\u0555\u0556\u0551\u056c", 63639);
        [Translatable]
        public string str_from = global::StringDecoder.DecodeString("\u0535\u0556\u054f\u0551 ", 60032);
        [Translatable]
        public string str_to = global::StringDecoder.DecodeString("\u0539\u0531 ", 63451);
        [Translatable]
        public string str_pos = global::StringDecoder.DecodeString("\u0540\u0531\u0548\u0535\u0543 ", 61626);
        [Translatable]
        public string str_zero = global::StringDecoder.DecodeString("\u053d\u0548\u0548\u0535 ", 59513);
        [Translatable]
        public string str_NoTripsSelector = global::StringDecoder.DecodeString("\u0540\u0560\u0531\u053f\u0531\u0533 \u0549\u053f\u0531", 61122);
        [Translatable]
        public string str_NoTimeSpan = global::StringDecoder.DecodeString("\u0539\u0531\u0550\u0531\u053c\u0543", 63650);
        /// <summary>
        /// Trip time per wall time: at 60, one second of playback covers one minute. The tick
        /// handler reads this field directly.
        /// </summary>
        private int speed = 60;
        private int Speed {
            get { return speed; }
            // Out-of-range values are clamped to ViewersPlayer.speedmin or speedmax.
            set { speed = value < global::AutoGRAPHShell.Modules.ViewersPlayer.ViewersPlayer.speedmin ? global::AutoGRAPHShell.Modules.ViewersPlayer.ViewersPlayer.speedmin : (value > global::AutoGRAPHShell.Modules.ViewersPlayer.ViewersPlayer.speedmax ? global::AutoGRAPHShell.Modules.ViewersPlayer.ViewersPlayer.speedmax : value); }
        }
        public ViewersPlayerPanel() { InitializeComponent(); }
        public void updatePlayPauseButton() {
            if (isPlaying) {
                buttonPlay.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource070;
                buttonPlay.ToolTip = str_Pause;
            }
            else {
                buttonPlay.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource071;
                buttonPlay.ToolTip = str_Play;
            }
        }
        /// <summary>
        /// Fills the speed combo with each entry of ViewersPlayer.speeds plus an "x" suffix; the
        /// row count equals the entry count, so the list needs no scrolling.
        /// </summary>
        private void ViewersPlayerPanel_Load(object sender, EventArgs e) {
            updatePlayPauseButton();
            barEditSpeed.EditValue = Speed.ToString() + "x";
            ((RepositoryItemComboBox)barEditSpeed.Edit).DropDownRows = global::AutoGRAPHShell.Modules.ViewersPlayer.ViewersPlayer.speeds.Length;
            ((RepositoryItemComboBox)barEditSpeed.Edit).Items.AddRange(global::AutoGRAPHShell.Modules.ViewersPlayer.ViewersPlayer.speeds.Select(value => value.ToString() + "x").ToArray());
            // Detaches itself so that the setup runs only once.
            Load -= new EventHandler(ViewersPlayerPanel_Load);
            // Reapplies zones that were set before the control loaded, so the labels, duration and
            // enabled state are refreshed.
            this.SetTripZones(tripZones);
        }
        private void repositoryItemSpeed_KeyPress(object sender, KeyPressEventArgs e) {
            // Lets only digits, Backspace and x or X through; any other key is swallowed. With
            // MaxLength 4 this allows entries such as "120x".
            bool isDigit = char.IsDigit(e.KeyChar);
            if (!isDigit && e.KeyChar != (char)Keys.Back)
                if (char.ToLower(e.KeyChar) != 'x') {
                    e.KeyChar = '\0';
                    e.Handled = true;
                }
        }
        private void buttonPlay_Click(object sender, EventArgs e) {
            if (isPlaying) StopPlayback();
            else this.StartPlayback();
        }
        internal void ResumePlayback() {
            // Only acts in Normal mode, so a seek button that is being held keeps control.
            if (!isPlaying && displayMode == DisplayMode.Normal) this.StartPlayback();
        }
        internal void PausePlayback() {
            if (isPlaying && displayMode == DisplayMode.Normal) StopPlayback();
        }
        private void StartWorker(bool playing) {
            // The new state takes the current position and duration; storing it in timerState lets
            // later UI handlers change it.
            playbackWorker.RunWorkerAsync(timerState = new TimerState(playing, position, duration));
        }
        internal void StopPlayback() {
            // Only requests cancellation. The worker stops after its current sleep, and
            // playbackWorker_RunWorkerCompleted does the follow-up work.
            playbackWorker.CancelAsync();
        }
        private void seekButton_MouseDown(object sender, MouseEventArgs e) {
            displayMode = sender == buttonBackward ? DisplayMode.Rewind : DisplayMode.FastForward;
            // A worker is already ticking, so rebasing the origin makes the new multiplier apply
            // from the current position.
            if (playbackWorker.IsBusy) { ResetTimerOrigin(); return; }
            // When idle, a worker started with playing false drives the seek until the button is
            // released.
            if (!isPlaying) this.StartWorker(false);
        }
        private void seekButton_MouseUp(object sender, MouseEventArgs e) {
            displayMode = DisplayMode.Normal;
            if (playbackWorker.IsBusy) ResetTimerOrigin();
            // Stops a worker that only served the seek; a playing worker keeps running in Normal
            // mode.
            if (!isPlaying) StopPlayback();
        }
        private void jumpButton_Click(object sender, EventArgs e) {
            TimeSpan target = sender == buttonToStart ? TimeSpan.Zero : duration;
            // Idle: jump at once and notify.
            if (!playbackWorker.IsBusy) {
                this.SetPosition(target);
                PositionChanged(Shell, position, Guid.Empty, barCheckTrips.Checked, false, null);
                return;
            }
            // Running: the target and IsPaused are left in the state, and the completion handler
            // moves there and notifies after the worker exits.
            timerState.Remaining = target;
            timerState.IsPaused = true;
            StopPlayback();
        }
        private void playbackWorker_DoWork(object sender, DoWorkEventArgs e) {
            var worker = (BackgroundWorkerWithToken)sender;
            var state = (TimerState)e.Argument;
            do {
                // RetryCount holds the milliseconds the last tick handler took, so ticks slow down
                // to the UI's cost but are never more often than every 40 ms.
                int delay = state.RetryCount;
                if (delay < 40) delay = 40;
                System.Threading.Thread.Sleep(delay);
                // Posts the shared state to the UI thread, where playbackWorker_ProgressChanged
                // computes the position.
                worker.ReportProgress(0, state);
                if (worker.CancellationToken.IsCancellationRequested) break;
                // Marks that at least one tick finished without cancellation; the completion
                // handler then sends a final notification.
                state.IsCompleted = true;
            } while (!state.IsExpired);
            e.Result = state;
        }
        private void playbackWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            var state = (TimerState)e.Result;
            // A playing run that ended without a restart request switches the button back to Play.
            if (state.IsEnabled && !state.IsRunning) {
                isPlaying = false;
                updatePlayPauseButton();
            }
            bool notify = state.IsCompleted;
            // A pending target from a jump or SetTripStartOffset is applied here, after the worker
            // has stopped.
            if (state.Remaining.HasValue) {
                this.SetPosition(state.Remaining.Value);
                if (state.IsPaused)
                    notify = true;
            }
            if (notify)
                PositionChanged(Shell, position, Guid.Empty, barCheckTrips.Checked, false, null);
            // Must follow SetPosition, because StartWorker takes the updated position as its new
            // origin.
            if (state.IsRunning)
                this.StartWorker(state.IsEnabled);
        }
        private void playbackWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            // Timed so that the cost of this handler becomes the next sleep in
            // playbackWorker_DoWork.
            var started = Environment.TickCount;
            var state = (TimerState)e.UserState;
            // The origin offset at the last ResetTimerOrigin; the position is computed from it,
            // not built up tick by tick.
            double originDays = state.Interval.TotalDays;
            var now = DateTime.Now;
            Tuple<Guid, ReportTimeSpanAndType> skipped = null;
            bool restarted = false;
            var mode = displayMode;
            TimeSpan newPosition;
            switch (mode) {
                case DisplayMode.Rewind:
                    newPosition = TimeSpan.FromDays(originDays - (now - state.StartTime).TotalDays * speed * 6d);
                    if (barCheckSkipParks.Checked)
                        skipped = SkipParksBackward(speed * 6, ref newPosition);
                    break;
                case DisplayMode.FastForward:
                    newPosition = TimeSpan.FromDays(originDays + (now - state.StartTime).TotalDays * speed * 6d);
                    if (barCheckSkipParks.Checked)
                        skipped = SkipParksForward(speed * 6, ref newPosition);
                    break;
                default:
                    newPosition = TimeSpan.FromDays(originDays + (now - state.StartTime).TotalDays * speed);
                    if (barCheckSkipParks.Checked)
                        skipped = SkipParksForward(speed, ref newPosition);
                    break;
            }
            // Any skip counts as a jump, so the origin is rebased below.
            if (skipped != null)
                restarted = true;
            // Past either end, auto repeat wraps to the other end and rebases; without it the
            // position is clamped and IsExpired ends the worker loop.
            if (newPosition < TimeSpan.Zero)
                if (barCheckAutoRepeat.Checked) { newPosition = state.Timeout; restarted = true; }
                else { newPosition = TimeSpan.Zero; state.IsExpired = true; }
            else if (newPosition > state.Timeout)
                if (barCheckAutoRepeat.Checked) { newPosition = TimeSpan.Zero; restarted = true; }
                else { newPosition = state.Timeout; state.IsExpired = true; }
            this.SetPosition(newPosition);
            PositionChanged(Shell, position, Guid.Empty, barCheckTrips.Checked, true, skipped);
            // Without this rebase, the next tick would recompute from the old origin and undo the
            // wrap or the skip.
            if (restarted) ResetTimerOrigin();
            // Milliseconds this handler took, used as the next sleep.
            state.RetryCount = Environment.TickCount - started;
        }
        private void ViewersPlayerPanel_SetControlSettings(object sender, ControlSettingsEventArgs e) {
            var settings = e.SettingsObject as ViewSettings;
            if (settings == null) return;
            settings.skipParks = barCheckSkipParks.Checked;
            if (barCheckTrips.Checked) settings.playerRange = TimeSpanType.Trips;
            else if (barCheckPeriod.Checked) settings.playerRange = TimeSpanType.Period;
            settings.autoRepeat = barCheckAutoRepeat.Checked;
            settings.speed = Speed;
            if (barCheckSameTime.Checked) settings.multiTimeSpanMode = MultiTimeSpanMode.sameTime;
            else if (barCheckOriginalSpans.Checked) settings.multiTimeSpanMode = MultiTimeSpanMode.originalTimeSpans;
        }
        private void ViewersPlayerPanel_GetControlSettings(object sender, ControlSettingsEventArgs e) {
            var settings = e.SettingsObject as ViewSettings;
            if (settings == null) return;
            barCheckSkipParks.Checked = settings.skipParks;
            switch (settings.playerRange) {
                // PerformClick rather than setting Checked, so the group exclusivity applies and
                // rangeItem_ItemClick runs as for a user click.
                case TimeSpanType.Trips: barCheckTrips.PerformClick(); break;
                case TimeSpanType.Period: barCheckPeriod.PerformClick(); break;
                default: break;
            }
            barCheckAutoRepeat.Checked = settings.autoRepeat;
            // Passes through the clamping setter.
            Speed = settings.speed;
            switch (settings.multiTimeSpanMode) {
                case MultiTimeSpanMode.sameTime: barCheckSameTime.PerformClick(); break;
                case MultiTimeSpanMode.originalTimeSpans: barCheckOriginalSpans.PerformClick(); break;
            }
        }
        /// <summary>
        /// Falls back to Trips when Period is not checked.
        /// </summary>
        internal AGInterfaces.TimeSpanType PlayerRange { get { return barCheckPeriod.Checked ? TimeSpanType.Period : TimeSpanType.Trips; } }
        internal MultiTimeSpanMode MultiMode { get { return barCheckOriginalSpans.Checked ? MultiTimeSpanMode.originalTimeSpans : MultiTimeSpanMode.sameTime; } }
        /// <summary>
        /// Rebuilds the span label with one line per zone, giving its start and end converted from
        /// UTC with that zone's TimeZoneInfo. A null entry gives the no-time-span line.
        /// </summary>
        internal void SetTripZones(Dictionary<Guid, ReportTimeSpanAndZone> zones) {
            tripZones = zones;
            bool hasSpans = false;
            if (zones != null) {
                string text = null;
                foreach (var zone in zones) {
                    if (text != null) text += Environment.NewLine;
                    if (zone.Value != null) {
                        text += string.Format("({0}){1}{2:g} - {2}{3:g}", str_from, TimeZoneInfo.ConvertTimeFromUtc(zone.Value.span.startDateTime, zone.Value.zone),
                            str_to, TimeZoneInfo.ConvertTimeFromUtc(zone.Value.span.endDateTime, zone.Value.zone));
                        hasSpans = true;
                    }
                    else
                        text += str_NoTimeSpan;
                }
                labelTimeSpans.Text = text;
                var withSpans = zones.Where(z => z.Value != null);
                // Same-time mode takes the longest single span; original-spans mode runs from the
                // earliest initDateTime to the latest end. Spans 10:00–11:00 and 12:00–12:30 with
                // inits at their starts give 1 h and 2 h 30 min.
                duration = withSpans.Any() ?
                           !barCheckOriginalSpans.Checked ? withSpans.Max(z => z.Value.span.endDateTime - z.Value.span.startDateTime) :
                           withSpans.Max(z => z.Value.span.endDateTime) - withSpans.Min(z => z.Value.initDateTime) :
                           TimeSpan.Zero;
            }
            else {
                labelTimeSpans.Text = str_NoTripsSelector;
                duration = TimeSpan.Zero;
            }
            // Playback controls are enabled only when at least one zone has a span.
            trackBarPosition.Enabled =
            panelButtons.Enabled = hasSpans;
            UpdateZeroLabel();
            UpdatePositionLabel();
            // Ends any running playback when nothing is left to play.
            if (!hasSpans && playbackWorker.IsBusy)
                StopPlayback();
        }
        /// <summary>
        /// Sets the zero mark to dateTime minus the initDateTime of zone id. It stays zero when
        /// zones is null, when dateTime is DateTime.MinValue or MaxValue, or when id is not found.
        /// </summary>
        internal void SetTripPosition(DateTime dateTime, Dictionary<Guid, ReportTimeSpanAndZone> zones, Guid id, bool restart) {
            tripZones = zones;
            TimeSpan offset = TimeSpan.Zero;
            if (zones != null)
                if (dateTime != DateTime.MinValue)
                    if (dateTime != DateTime.MaxValue) {
                        ReportTimeSpanAndZone zone;
                        zones.TryGetValue(id, out zone);
                        if (zone != null)
                            offset = dateTime - zone.initDateTime;
                    }
            zeroOffset = offset;
            UpdateZeroLabel();
        }
        /// <summary>
        /// Computes the offset in the same way as SetTripPosition but moves the playback position
        /// instead of the zero mark.
        /// </summary>
        internal void SetTripStartOffset(DateTime dateTime, Dictionary<Guid, ReportTimeSpanAndZone> zones, Guid id, bool restart) {
            tripZones = zones;
            TimeSpan offset = TimeSpan.Zero;
            if (zones != null)
                if (dateTime != DateTime.MinValue)
                    if (dateTime != DateTime.MaxValue) {
                        ReportTimeSpanAndZone zone;
                        zones.TryGetValue(id, out zone);
                        if (zone != null)
                            offset = dateTime - zone.initDateTime;
                    }
            // While a worker runs, the target goes through timerState and cancellation; restart
            // chooses whether the completion handler starts a new worker.
            if (!playbackWorker.IsBusy)
                this.SetPosition(offset);
            else {
                timerState.Remaining = offset;
                timerState.IsRunning = restart;
                StopPlayback();
            }
        }
        private void SetPosition(TimeSpan value) {
            position = value;
            // Maps the offset onto the track bar's 0..Maximum range. With Maximum 10000, 30 min of
            // a 2 h duration gives 2500; a zero duration gives 0.
            int trackValue = duration != System.TimeSpan.Zero ? (int)System.Math.Round(trackBarPosition.Properties.Maximum * position.TotalMilliseconds / duration.TotalMilliseconds, System.MidpointRounding.AwayFromZero) : 0;
            if (trackBarPosition.Value != trackValue) {
                // Detached while assigning, so the handler doesn't recompute position from the
                // rounded track value and raise PositionChanged a second time.
                trackBarPosition.EditValueChanged -= new System.EventHandler(trackBarPosition_EditValueChanged);
                trackBarPosition.Value = trackValue;
                trackBarPosition.EditValueChanged += new System.EventHandler(trackBarPosition_EditValueChanged);
            }
            UpdatePositionLabel();
        }
        private void trackBarPosition_EditValueChanged(object sender, EventArgs e) {
            // Inverse of the mapping in SetPosition: with a 2 h duration, 2500 gives 30 min.
            position = TimeSpan.FromMilliseconds(trackBarPosition.Value * duration.TotalMilliseconds / trackBarPosition.Properties.Maximum);
            UpdatePositionLabel();
            PositionChanged(Shell, position, Guid.Empty, barCheckTrips.Checked, false, null);
            // Lets running playback continue from where the user dragged.
            if (playbackWorker.IsBusy)
                ResetTimerOrigin();
        }
        /// <summary>
        /// Every tick measures elapsed time from StartTime and adds it to Interval, so any outside
        /// jump must call this or the next tick snaps back.
        /// </summary>
        private void ResetTimerOrigin() {
            timerState.StartTime = DateTime.Now;
            timerState.Interval = position;
        }
        private void UpdatePositionLabel() {
            if (tripZones != null) {
                string text = null;
                foreach (var zone in tripZones) {
                    if (text != null) text += Environment.NewLine;
                    if (zone.Value != null) {
                        // Moments outside the zone's span are clamped to its start or end and get
                        // a marker; a null zone adds an empty line.
                        DateTime moment = zone.Value.initDateTime.Add(position);
                        string marker;
                        if (moment < zone.Value.span.startDateTime) { moment = zone.Value.span.startDateTime; marker = global::StringDecoder.DecodeString("", 60675); }
                        else if (moment > zone.Value.span.endDateTime) { moment = zone.Value.span.endDateTime; marker = global::StringDecoder.DecodeString("", 63532); }
                        else marker = null;
                        text += string.Format("{0}{1:g} {2}", str_pos, TimeZoneInfo.ConvertTimeFromUtc(moment, zone.Value.zone), marker);
                    }
                    else
                        text += string.Empty;
                }
                labelPosition.Text = text;
            }
            else
                labelPosition.Text = string.Empty;
        }
        private void UpdateZeroLabel() {
            // Hidden while no zero mark is set; otherwise built like the position label, using
            // zeroOffset.
            if (tripZones != null && zeroOffset != System.TimeSpan.Zero) {
                string text = null;
                foreach (var zone in tripZones) {
                    if (text != null) text += Environment.NewLine;
                    if (zone.Value != null) {
                        DateTime moment = zone.Value.initDateTime.Add(zeroOffset);
                        string marker;
                        if (moment < zone.Value.span.startDateTime) { moment = zone.Value.span.startDateTime; marker = global::StringDecoder.DecodeString("", 59628); }
                        else if (moment > zone.Value.span.endDateTime) { moment = zone.Value.span.endDateTime; marker = global::StringDecoder.DecodeString("", 62728); }
                        else marker = null;
                        text += string.Format("{0}{1:g} {2}", str_zero, TimeZoneInfo.ConvertTimeFromUtc(moment, zone.Value.zone), marker);
                    }
                    else
                        text += string.Empty;
                }
                labelZero.Text = text;
            }
            else
                labelZero.Text = string.Empty;
        }
        /// <summary>
        /// For each zone with a value, checks the moment at offset against noTrip, then blind, then
        /// park spans. The first match sets the type; zones with no match are left out. tripZones
        /// must be non-null here.
        /// </summary>
        private Dictionary<Guid, ReportTimeSpanAndType> GetSpansAt(TimeSpan offset) {
            Dictionary<Guid, ReportTimeSpanAndType> result = new Dictionary<Guid, ReportTimeSpanAndType>();
            foreach (var zone in tripZones.Where(z => z.Value != null)) {
                ReportTimeSpan span;
                DateTime moment = zone.Value.initDateTime.Add(offset);
                ReportTimeSpanType type = ReportTimeSpanType.noTrip;
                span = FindSpan(zone.Value.noTripSpans, moment);
                if (span == ReportTimeSpan.Empty) {
                    type = ReportTimeSpanType.blind;
                    span = FindSpan(zone.Value.blindSpans, moment);
                    if (span == ReportTimeSpan.Empty) {
                        type = ReportTimeSpanType.park;
                        span = FindSpan(zone.Value.parkSpans, moment);
                    }
                }
                if (span != ReportTimeSpan.Empty)
                    result.Add(zone.Key, new ReportTimeSpanAndType(type, span, zone.Value.zone));
            }
            return result;
        }
        /// <summary>
        /// Binary search for the last span whose start is not after moment; spans must be sorted by
        /// start and be null or non-empty.
        /// </summary>
        private static ReportTimeSpan FindSpan(ReportTimeSpan[] spans, DateTime moment) {
            if (spans == null) return ReportTimeSpan.Empty;
            int low = 0;
            int high = spans.Length - 1;
            int mid;
            ReportTimeSpan found;
            while (low < high) {
                // Rounding mid up keeps low = mid moving forward. For starts 1, 5, 9 and moment 6:
                // mid 1 sets low 1, mid 2 sets high 1, and the result is spans[1].
                mid = (low + high + 1) >> 1;
                if (moment < spans[mid].startDateTime)
                    high = mid - 1;
                else
                    low = mid;
            }
            found = spans[low];
            // Also returns Empty when moment falls before the first start or after the found
            // span's end.
            return (found.startDateTime <= moment && moment <= found.endDateTime) ? found : ReportTimeSpan.Empty;
        }
        private void barButtonSetZero_ItemClick(object sender, ItemClickEventArgs e) {
            // Marks the current position as zero and tells the host.
            zeroOffset = position;
            UpdateZeroLabel();
            SpanSelected(Shell, zeroOffset, Guid.Empty, barCheckTrips.Checked, false, null);
        }
        private void barButtonGoToZero_ItemClick(object sender, ItemClickEventArgs e) {
            var zero = zeroOffset;
            this.SetPosition(zero);
            PositionChanged(Shell, position, Guid.Empty, barCheckTrips.Checked, false, null);
            if (playbackWorker.IsBusy) ResetTimerOrigin();
            // SetPosition stores its value unchanged, so this branch runs only if position changed
            // during the PositionChanged call.
            if (zeroOffset != position) {
                zeroOffset = position;
                UpdateZeroLabel();
                SpanSelected(Shell, zeroOffset, Guid.Empty, barCheckTrips.Checked, false, null);
            }
        }
        /// <summary>
        /// Shared by the range and multi-mode items. After asking the host to close, it re-anchors
        /// on the first zone that has a span: it uses that viewer's zero time if valid, or else its
        /// current time.
        /// </summary>
        private void rangeItem_ItemClick(object sender, ItemClickEventArgs e) {
            CloseRequested(Shell);
            if (tripZones != null) {
                foreach (var zone in tripZones.Where(z => z.Value != null && z.Value.span != ReportTimeSpan.Empty)) {
                    DateTime zero = Shell.Viewers.GetZeroUDT(zone.Key);
                    // DateTime.MinValue and MaxValue are treated as "no value" for both lookups.
                    if (zero != DateTime.MinValue && zero != DateTime.MaxValue) {
                        this.SetTripPosition(zero, tripZones, zone.Key, true);
                        SpanSelected(Shell, zeroOffset, zone.Key, barCheckTrips.Checked, false, null);
                        return;
                    }
                    DateTime current = Shell.Viewers.GetCurrentUDT(zone.Key);
                    // A zone with neither value is skipped and the next one is tried.
                    if (current == DateTime.MinValue || current == DateTime.MaxValue) continue;
                    SetTripStartOffset(current, tripZones, zone.Key, true);
                    PositionChanged(Shell, position, zone.Key, barCheckTrips.Checked, false, null);
                    return;
                }
            }
        }
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout and wires the events. The track bar's Maximum of 10000 is the scale
        /// used by SetPosition. The track bar and button panel start disabled until SetTripZones
        /// finds spans. GroupIndex 1 and 2 make each menu pair mutually exclusive, and all four
        /// items share rangeItem_ItemClick.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.trackBarPosition = new DevExpress.XtraEditors.TrackBarControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barPlayer = new DevExpress.XtraBars.Bar();
            this.barEditSpeed = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSpeed = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barButtonSetZero = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonGoToZero = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckSkipParks = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckAutoRepeat = new DevExpress.XtraBars.BarCheckItem();
            this.barSubItemSettings = new DevExpress.XtraBars.BarSubItem();
            this.barSubItemRange = new DevExpress.XtraBars.BarSubItem();
            this.barCheckTrips = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckPeriod = new DevExpress.XtraBars.BarCheckItem();
            this.barSubItemMultiMode = new DevExpress.XtraBars.BarSubItem();
            this.barCheckSameTime = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckOriginalSpans = new DevExpress.XtraBars.BarCheckItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelBar = new DevExpress.XtraEditors.PanelControl();
            this.labelTimeSpans = new DevExpress.XtraEditors.LabelControl();
            this.labelPosition = new DevExpress.XtraEditors.LabelControl();
            this.playbackWorker = new AGInterfaces.UI.BackgroundWorkerWithToken();
            this.buttonToStart = new DevExpress.XtraEditors.SimpleButton();
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.buttonToEnd = new DevExpress.XtraEditors.SimpleButton();
            this.buttonForward = new DevExpress.XtraEditors.SimpleButton();
            this.buttonPlay = new DevExpress.XtraEditors.SimpleButton();
            this.buttonBackward = new DevExpress.XtraEditors.SimpleButton();
            this.labelZero = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBar)).BeginInit();
            this.panelBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            this.trackBarPosition.Dock = System.Windows.Forms.DockStyle.Top;
            this.trackBarPosition.EditValue = null;
            this.trackBarPosition.Enabled = false;
            this.trackBarPosition.Location = new System.Drawing.Point(0, 31);
            this.trackBarPosition.Margin = new System.Windows.Forms.Padding(0);
            this.trackBarPosition.Name = "trackBarPosition";
            this.trackBarPosition.Properties.AutoSize = false;
            this.trackBarPosition.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarPosition.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarPosition.Properties.LargeChange = 6;
            this.trackBarPosition.Properties.Maximum = 10000;
            this.trackBarPosition.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarPosition.Size = new System.Drawing.Size(543, 32);
            this.trackBarPosition.TabIndex = 1;
            this.trackBarPosition.EditValueChanged += new System.EventHandler(this.trackBarPosition_EditValueChanged);
            this.barManager.Bars.AddRange(new Bar[] { this.barPlayer });
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this.panelBar;
            this.barManager.Items.AddRange(new BarItem[] { this.barEditSpeed, this.barButtonSetZero, this.barButtonGoToZero, this.barCheckSkipParks, this.barCheckAutoRepeat, this.barSubItemSettings, this.barSubItemRange, this.barCheckTrips, this.barCheckPeriod, this.barSubItemMultiMode, this.barCheckSameTime, this.barCheckOriginalSpans });
            this.barManager.MaxItemId = 19;
            this.barManager.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemSpeed });
            this.barPlayer.BarName = "\u0553\u0578\u0580\u0571\u0578\u0572\u0578\u0582\u0569\u0575\u0578\u0582\u0576";
            this.barPlayer.DockCol = 0;
            this.barPlayer.DockRow = 0;
            this.barPlayer.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barPlayer.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.barEditSpeed),
            new LinkPersistInfo(this.barButtonSetZero, true),
            new LinkPersistInfo(this.barButtonGoToZero),
            new LinkPersistInfo(this.barCheckSkipParks, true),
            new LinkPersistInfo(this.barCheckAutoRepeat),
            new LinkPersistInfo(this.barSubItemSettings, true)});
            this.barPlayer.OptionsBar.AllowQuickCustomization = false;
            this.barPlayer.OptionsBar.DisableCustomization = true;
            this.barPlayer.OptionsBar.DrawDragBorder = false;
            this.barPlayer.OptionsBar.UseWholeRow = true;
            this.barPlayer.Text = "\u0553\u0578\u0580\u0571\u0578\u0572\u0578\u0582\u0569\u0575\u0578\u0582\u0576";
            this.barEditSpeed.Edit = this.repositoryItemSpeed;
            this.barEditSpeed.EditWidth = 75;
            this.barEditSpeed.Hint = global::StringDecoder.DecodeString("", 63551);
            this.barEditSpeed.Id = 11;
            this.barEditSpeed.Name = global::StringDecoder.DecodeString("", 59169);
            this.barEditSpeed.EditValueChanged += new System.EventHandler(this.barEditSpeed_EditValueChanged);
            this.repositoryItemSpeed.AutoComplete = false;
            this.repositoryItemSpeed.AutoHeight = false;
            this.repositoryItemSpeed.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.repositoryItemSpeed.MaxLength = 4;
            this.repositoryItemSpeed.Name = "repositoryItemComboBox1";
            this.repositoryItemSpeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.repositoryItemSpeed_KeyPress);
            this.barButtonSetZero.Hint = "\u053f\u0561\u0576\u0563\u0576\u0565\u0581\u0576\u0565\u056c";
            this.barButtonSetZero.Id = 7;
            this.barButtonSetZero.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource172;
            this.barButtonSetZero.Name = "barButtonItem2";
            this.barButtonSetZero.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSetZero_ItemClick);
            this.barButtonGoToZero.Hint = "\u054f\u0565\u0572\u0561\u0583\u0578\u056d\u0565\u056c";
            this.barButtonGoToZero.Id = 8;
            this.barButtonGoToZero.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource045;
            this.barButtonGoToZero.Name = "barButtonItem3";
            this.barButtonGoToZero.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonGoToZero_ItemClick);
            this.barCheckSkipParks.Hint = "\u053f\u0561\u0576\u0565\u0581\u0565\u056c \u0567\u0564\u0579\u078f\u0568";
            this.barCheckSkipParks.Id = 9;
            this.barCheckSkipParks.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource176;
            this.barCheckSkipParks.Name = "barCheckItem1";
            this.barCheckAutoRepeat.Hint = "\u053f\u0580\u056f\u056b\u0576\u0561\u056f\u0578\u0580\u0565\u056c";
            this.barCheckAutoRepeat.Id = 10;
            this.barCheckAutoRepeat.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource008;
            this.barCheckAutoRepeat.Name = "barCheckItem2";
            this.barSubItemSettings.Hint = "\u0540\u0561\u0574\u0561\u0580 \u055c\u0578\u0580\u0561\u0581\u0574\u0561\u0576 \u0561\u0550\u0561\u0563\u0578\u0582\u0569\u0575\u0578\u0582\u0576";
            this.barSubItemSettings.Id = 12;
            this.barSubItemSettings.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource027;
            this.barSubItemSettings.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.barSubItemRange),
            new LinkPersistInfo(this.barSubItemMultiMode)});
            this.barSubItemSettings.Name = "barSubItem1";
            this.barSubItemSettings.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barSubItemRange.Caption = "\u0533\u0578\u0580\u056e\u0578\u0572\u0578\u0582\u0569\u0575\u0578\u0582\u0576";
            this.barSubItemRange.Id = 16;
            this.barSubItemRange.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.barCheckTrips),
            new LinkPersistInfo(this.barCheckPeriod)});
            this.barSubItemRange.Name = "barSubItem2";
            this.barCheckTrips.Caption = "\u0535\u0560\u0531\u053f\u0531\u0533 \u0549\u053f\u0531";
            this.barCheckTrips.CloseSubMenuOnClick = false;
            this.barCheckTrips.GroupIndex = 1;
            this.barCheckTrips.Id = 17;
            this.barCheckTrips.ImageOptions.Image = global::AutoGRAPHShell.UI.Properties.Resources.BitmapResource135;
            this.barCheckTrips.Name = "barCheckItem3";
            this.barCheckTrips.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.rangeItem_ItemClick);
            this.barCheckPeriod.Caption = "\u0540\u0561\u0574\u0561\u0580\u0565\u056c\u056b \u0579\u0567";
            this.barCheckPeriod.CloseSubMenuOnClick = false;
            this.barCheckPeriod.GroupIndex = 1;
            this.barCheckPeriod.Id = 18;
            this.barCheckPeriod.ImageOptions.Image = global::AutoGRAPHShell.UI.Properties.Resources.BitmapResource011;
            this.barCheckPeriod.Name = "barCheckItem4";
            this.barCheckPeriod.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.rangeItem_ItemClick);
            this.barSubItemMultiMode.Caption = "\u0532\u0561\u0566\u0574\u0561\u0572\u0565\u0584\u0583\u0561\u0576\u056b";
            this.barSubItemMultiMode.Id = 14;
            this.barSubItemMultiMode.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.barCheckSameTime),
            new LinkPersistInfo(this.barCheckOriginalSpans)});
            this.barSubItemMultiMode.Name = "barSubItem3";
            this.barCheckSameTime.Caption = "\u0540\u0561\u057e\u0561\u057d\u0580\u0578\u0582\u056c\u056b";
            this.barCheckSameTime.CloseSubMenuOnClick = false;
            this.barCheckSameTime.GroupIndex = 2;
            this.barCheckSameTime.Id = 13;
            this.barCheckSameTime.ImageOptions.Image = global::AutoGRAPHShell.UI.Properties.Resources.BitmapResource107;
            this.barCheckSameTime.Name = "barCheckItem6";
            this.barCheckSameTime.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.rangeItem_ItemClick);
            this.barCheckOriginalSpans.Caption = "\u0540\u0561\u0574\u0561\u0580\u0565\u056c\u056b \u0579\u0567";
            this.barCheckOriginalSpans.CloseSubMenuOnClick = false;
            this.barCheckOriginalSpans.GroupIndex = 2;
            this.barCheckOriginalSpans.Id = 15;
            this.barCheckOriginalSpans.ImageOptions.Image = global::AutoGRAPHShell.UI.Properties.Resources.BitmapResource103;
            this.barCheckOriginalSpans.Name = "barCheckItem5";
            this.barCheckOriginalSpans.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.rangeItem_ItemClick);
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(418, 31);
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 31);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(418, 0);
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 0);
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(418, 31);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 0);
            this.panelBar.AutoSize = true;
            this.panelBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBar.Controls.Add(this.barDockControlLeft);
            this.panelBar.Controls.Add(this.barDockControlRight);
            this.panelBar.Controls.Add(this.barDockControlBottom);
            this.panelBar.Controls.Add(this.barDockControlTop);
            this.panelBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBar.Location = new System.Drawing.Point(125, 0);
            this.panelBar.Name = "panelControl1";
            this.panelBar.Size = new System.Drawing.Size(418, 31);
            this.panelBar.TabIndex = 6;
            this.labelTimeSpans.Appearance.Options.UseTextOptions = true;
            this.labelTimeSpans.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelTimeSpans.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelTimeSpans.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTimeSpans.Location = new System.Drawing.Point(0, 63);
            this.labelTimeSpans.Name = "txtttt";
            this.labelTimeSpans.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.labelTimeSpans.Size = new System.Drawing.Size(272, 45);
            this.labelTimeSpans.TabIndex = 2;
            this.labelPosition.Appearance.Options.UseTextOptions = true;
            this.labelPosition.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelPosition.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelPosition.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelPosition.Location = new System.Drawing.Point(272, 63);
            this.labelPosition.Name = "txtUDT";
            this.labelPosition.Size = new System.Drawing.Size(172, 45);
            this.labelPosition.TabIndex = 3;
            this.playbackWorker.WorkerReportsProgress = true;
            this.playbackWorker.WorkerSupportsCancellation = true;
            this.playbackWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.playbackWorker_DoWork);
            this.playbackWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.playbackWorker_ProgressChanged);
            this.playbackWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.playbackWorker_RunWorkerCompleted);
            this.buttonToStart.AllowFocus = false;
            this.buttonToStart.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonToStart.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonToStart.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource044;
            this.buttonToStart.Location = new System.Drawing.Point(0, 0);
            this.buttonToStart.Name = "simpleButton2";
            this.buttonToStart.Size = new System.Drawing.Size(25, 31);
            this.buttonToStart.TabIndex = 0;
            this.buttonToStart.ToolTip = "\u054d\u056f\u056b\u0566\u0562 \u0569\u0578\u0582\u0575\u056c\u0561\u057f\u0580\u0565\u056c";
            this.buttonToStart.Click += new System.EventHandler(this.jumpButton_Click);
            this.panelButtons.AutoSize = true;
            this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelButtons.Controls.Add(this.panelBar);
            this.panelButtons.Controls.Add(this.buttonToEnd);
            this.panelButtons.Controls.Add(this.buttonForward);
            this.panelButtons.Controls.Add(this.buttonPlay);
            this.panelButtons.Controls.Add(this.buttonBackward);
            this.panelButtons.Controls.Add(this.buttonToStart);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Enabled = false;
            this.panelButtons.Location = new System.Drawing.Point(0, 0);
            this.panelButtons.Name = global::StringDecoder.DecodeString("", 61874);
            this.panelButtons.Size = new System.Drawing.Size(543, 31);
            this.panelButtons.TabIndex = 0;
            this.buttonToEnd.AllowFocus = false;
            this.buttonToEnd.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonToEnd.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonToEnd.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource043;
            this.buttonToEnd.Location = new System.Drawing.Point(100, 0);
            this.buttonToEnd.Name = "simpleButton4";
            this.buttonToEnd.Size = new System.Drawing.Size(25, 31);
            this.buttonToEnd.TabIndex = 5;
            this.buttonToEnd.ToolTip = "\u054e\u0565\u0580\u057b \u0569\u0578\u0582\u0575\u056c\u0561\u057f\u0580\u0565\u056c";
            this.buttonToEnd.Click += new System.EventHandler(this.jumpButton_Click);
            this.buttonForward.AllowFocus = false;
            this.buttonForward.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonForward.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonForward.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource039;
            this.buttonForward.Location = new System.Drawing.Point(75, 0);
            this.buttonForward.Name = "btnbsNext";
            this.buttonForward.Size = new System.Drawing.Size(25, 31);
            this.buttonForward.TabIndex = 4;
            this.buttonForward.ToolTip = "\u0540\u0565\u057f\u0587\u056b\u0576";
            this.buttonForward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.seekButton_MouseDown);
            this.buttonForward.MouseUp += new System.Windows.Forms.MouseEventHandler(this.seekButton_MouseUp);
            this.buttonPlay.AllowFocus = false;
            this.buttonPlay.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonPlay.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonPlay.Location = new System.Drawing.Point(50, 0);
            this.buttonPlay.Name = "btnPlay";
            this.buttonPlay.Size = new System.Drawing.Size(25, 31);
            this.buttonPlay.TabIndex = 2;
            this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
            this.buttonBackward.AllowFocus = false;
            this.buttonBackward.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonBackward.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonBackward.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource084;
            this.buttonBackward.Location = new System.Drawing.Point(25, 0);
            this.buttonBackward.Name = "btnbsBackward";
            this.buttonBackward.Size = new System.Drawing.Size(25, 31);
            this.buttonBackward.TabIndex = 1;
            this.buttonBackward.ToolTip = "\u0540\u0565\u057f\u0587\u056b\u0576";
            this.buttonBackward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.seekButton_MouseDown);
            this.buttonBackward.MouseUp += new System.Windows.Forms.MouseEventHandler(this.seekButton_MouseUp);
            this.labelZero.Appearance.Options.UseTextOptions = true;
            this.labelZero.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelZero.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelZero.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelZero.Location = new System.Drawing.Point(444, 63);
            this.labelZero.Name = "txtZeroUDT";
            this.labelZero.Size = new System.Drawing.Size(99, 45);
            this.labelZero.TabIndex = 4;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelZero);
            this.Controls.Add(this.labelPosition);
            this.Controls.Add(this.labelTimeSpans);
            this.Controls.Add(this.trackBarPosition);
            this.Controls.Add(this.panelButtons);
            this.Name = "ViewersPlayerPanel";
            this.ShowInFullScreen = true;
            this.Size = new System.Drawing.Size(543, 108);
            this.Text = "\u0531\u057c\u0561\u0581\u056b\u0576 \u0578\u0582\u056d\u056b";
            this.SetControlSettings += new ControlSettingsEventHandler(this.ViewersPlayerPanel_SetControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(this.ViewersPlayerPanel_GetControlSettings);
            this.Load += new System.EventHandler(this.ViewersPlayerPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBar)).EndInit();
            this.panelBar.ResumeLayout(false);
            this.panelBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
