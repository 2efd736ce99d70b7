/*
 * Provides a playback panel that moves one shared time offset through the trips of one or more
 * selected vehicles and reports each new position to the shell. The offset curTime is added to
 * each entry's initDateTime, so a single value positions every selected trip at once; maxTime
 * bounds it and the track bar shows it on a 0–10000 scale. Play and held seek buttons run a
 * BackgroundWorkerWithToken that wakes at least every 40 ms and reports progress with a TimedJob.
 * The UI thread hands positions back by setting fields on that job and cancelling the worker, so
 * RunWorkerCompleted applies them. A separate zero offset can be set and returned to, and changes
 * go out through the ZeroTimeAction, ApplyReportAction and CloseAction delegates, which are
 * invoked without null checks and so must be assigned before the controls are used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ViewersPlayer;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using PlayerModule = AutoGRAPHShell.Modules.ViewersPlayer.ViewersPlayer;

namespace AutoGRAPHShell.UI.Modules.ViewersPlayer
{
	public partial class ViewersPlayerPanel : ModuleControl
	{
	    /// <summary>
	    /// Public fields marked Translatable hold the panel's user-visible texts; str_Play is the
	    /// tooltip shown while stopped and str_Pause the one shown while playing.
	    /// </summary>
	    [Translatable]
	    public string str_Play = "Proceed";
	    [Translatable]
	    public string str_Pause = "Stop";
	    [Translatable]
	    public string str_from = "from";
	    [Translatable]
	    public string str_to = "to";
	    [Translatable]
	    public string str_pos = "Begin";
	    [Translatable]
	    public string str_zero = "Zero";
	    [Translatable]
        public string str_NoTripsSelector = "No vehicles selected";
	    [Translatable]
        public string str_NoTimeSpan = "No trips for vehicle";

		/// <summary>
		/// Passed as the first argument to every delegate call below.
		/// </summary>
		internal IAutoGRAPHShell Shell;

		/// <summary>
		/// Called when the zero offset changes, with the shell, the offset, the trip key or
		/// Guid.Empty, whether the vehicle-interval range is checked, false and null.
		/// </summary>
		internal Action<IAutoGRAPHShell, TimeSpan, Guid, bool, bool, Tuple<Guid, ReportTimeSpanAndType>> ZeroTimeAction;
        /// <summary>
        /// Called with curTime whenever the position is applied outside the worker loop, using the
        /// same argument layout as ZeroTimeAction.
        /// </summary>
        internal Action<IAutoGRAPHShell, TimeSpan, Guid, bool, bool, Tuple<Guid, ReportTimeSpanAndType>> ApplyReportAction;
        /// <summary>
        /// Invoked first when the range or multi-span mode is switched, before the position is
        /// recomputed.
        /// </summary>
        internal Action<IAutoGRAPHShell> CloseAction;
        /// <summary>
        /// True while continuous playback is on; drives the play/pause icon and decides whether
        /// releasing a seek button stops the worker.
        /// </summary>
        private bool play = false;
		/// <summary>
		/// Set while a seek button is held; Resume/PauseHeldPlayback do nothing while it is not
		/// None.
		/// </summary>
		private HoldDirection holdDirection;
		/// <summary>
		/// Job of the current worker run, shared with the worker thread; UI handlers write
		/// LastElapsed, IsCompleted, IsFaulted or the timing base into it before cancelling or
		/// rebasing.
		/// </summary>
		private TimedJob timedJob;
		/// <summary>
		/// Per-vehicle trip data keyed by Guid; a null value marks a vehicle with no trip span and
		/// is skipped by every time calculation.
		/// </summary>
		private Dictionary<Guid, ReportTimeSpanAndZone> playSelectedReportsCollection = null;
		/// <summary>
		/// Offset of the zero point from each entry's initDateTime; TimeSpan.Zero hides the zero
		/// label.
		/// </summary>
		private TimeSpan zeroTime = TimeSpan.Zero;
		private TimeSpan curTime = TimeSpan.Zero;
		/// <summary>
		/// Length of the playable range, set by ApplyTripZones; zero leaves the track bar at
		/// position 0.
		/// </summary>
		private TimeSpan maxTime = TimeSpan.Zero;

		private IContainer components;
		private TrackBarControl trackBarControlTimer;
		private Bar barPlayer;
		private BarEditItem barEditItemSpeed;
		private RepositoryItemComboBox repositoryItemComboBoxSpeeds;
		private BarButtonItem barButtonItemSetZero;
		private BarButtonItem barButtonItemGoToZero;
		private BarCheckItem barCheckItemSkipParks;
		private BarCheckItem barCheckItemAutoRepeat;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarManager barManager;
		private LabelControl labelControlVehicleType;
		private LabelControl labelControlCurrentTime;
		private BackgroundWorkerWithToken backgroundWorker;
		private PanelControl panelControlBar;
		private SimpleButton simpleButtonStart;
		private PanelControl panelControl_ButtonsPlayPause;
		private SimpleButton simpleButtonEnd;
		private SimpleButton simpleButtonForward;
		private SimpleButton simpleButtonPlayPause;
		private SimpleButton simpleButtonBackward;
		private BarSubItem barSubItemSettings;
		private BarSubItem barSubItemPlayerRange;
		private BarCheckItem radioGroupVehicleInterval;
		private BarCheckItem radioGroupPlayInterval;
		private BarSubItem barSubItemTimeSpanMode;
		private BarCheckItem checkItemSameInterval;
		private BarCheckItem checkItemSameTime;
		private LabelControl labelControlZeroTime;

		/// <summary>
		/// Clamps any assigned value into PlayerModule.speedmin..speedmax, so settings or typed
		/// text outside that range are pulled to the nearest bound.
		/// </summary>
		private int SpeedPlayer
		{
			get => speed;
            set
            {
                if (value < PlayerModule.speedmin)
                    value = PlayerModule.speedmin;
                else if (value > PlayerModule.speedmax)
                    value = PlayerModule.speedmax;

                speed = value;
            }
		}
		int speed = 60;

        public ViewersPlayerPanel()  
		{
			InitializeComponent();
		}

		public void updatePlayPauseButton()
		{
			if (play)
			{
				simpleButtonPlayPause.ImageOptions.SvgImage = Properties.Resources.wna;
				simpleButtonPlayPause.ToolTip = str_Pause;
			}
			else
			{
				simpleButtonPlayPause.ImageOptions.SvgImage = Properties.Resources.wnb;
				simpleButtonPlayPause.ToolTip = str_Play;
			}
		}

		/// <summary>
		/// Fills the speed list as "&lt;n&gt;x", shows the current speed, applies any trips stored
		/// before the control loaded, then unsubscribes so this runs only on the first Load.
		/// </summary>
		private void ViewersPlayerPanel_Load(object sender, EventArgs e)
		{
			updatePlayPauseButton();
			repositoryItemComboBoxSpeeds.Items.AddRange(PlayerModule.speeds.Select((x) => x.ToString() + "x").ToArray());
			repositoryItemComboBoxSpeeds.DropDownRows = PlayerModule.speeds.Length;
			barEditItemSpeed.EditValue = SpeedPlayer + "x";
			ApplyTripZones(playSelectedReportsCollection);
			Load -= ViewersPlayerPanel_Load;
        }

		/// <summary>
		/// Lets through only digits, Backspace and 'x' or 'X'; any other key is blanked and marked
		/// handled so it never reaches the combo box text.
		/// </summary>
		private void repositoryItemComboBoxSpeeds_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (char.IsDigit(e.KeyChar) || e.KeyChar == (char)Keys.Back) return;
			if (char.ToLower(e.KeyChar) == 'x') return;

			e.KeyChar = '\0';
			e.Handled = true;
		}

		/// <summary>
		/// Takes the number from regex group 1, clamps it through SpeedPlayer and rewrites the text
		/// in "&lt;n&gt;x" form; the handler is detached during the rewrite so it does not call
		/// itself. Input that fails to parse is swallowed and leaves the speed unchanged.
		/// </summary>
		private void barEditItemSpeed_EditValueChanged(object sender, EventArgs e)
		{
			try
			{
				SpeedPlayer = int.Parse(PlayerModule.regex.Match(barEditItemSpeed.EditValue.ToString()).Groups[1].Value);

				barEditItemSpeed.EditValueChanged -= barEditItemSpeed_EditValueChanged;
				barEditItemSpeed.EditValue = SpeedPlayer + "x";
				barEditItemSpeed.EditValueChanged += barEditItemSpeed_EditValueChanged;
			}
			catch { }

			// A running job is rebased at the current position so the new speed applies from now
			// rather than from when the job started.
			if (backgroundWorker.IsBusy)
				RestartJobTimer();
        }

		/// <summary>
		/// Either starts a worker for playback or, if a held seek is already running, turns the
		/// same job into playback by enabling it.
		/// </summary>
		private void StartPlayback()
		{
			play = true;
			updatePlayPauseButton();
			holdDirection = HoldDirection.None;

			if (backgroundWorker.IsBusy == false)
			{
				StartWorker(true);
				return;
			}

			timedJob.IsEnabled = true;
		}

		private void simpleButtonPlayPause_Click(object sender, EventArgs e)
		{
			if (play)
			{
				StopWorker();
				return;
			}
			StartPlayback();
        }

		/// <summary>
		/// Used by outside callers to pause and resume around other actions; both are ignored
		/// during a held seek so they do not fight the seek buttons.
		/// </summary>
		internal void ResumeHeldPlayback()
		{
			if (play || holdDirection != HoldDirection.None) return;

			StartPlayback();
		}

		internal void PauseHeldPlayback()
		{
			if (!play || holdDirection != HoldDirection.None) return;

			StopWorker();
		}

		/// <summary>
		/// A new TimedJob starts at curTime with maxTime as its limit; the flag is true for
		/// playback and false for a held seek.
		/// </summary>
		private void StartWorker(bool inv)
		{
			backgroundWorker.RunWorkerAsync(timedJob = new TimedJob(inv, curTime, maxTime));
        }

		/// <summary>
		/// Only requests cancellation; the position is applied later in RunWorkerCompleted on the
		/// UI thread.
		/// </summary>
		internal void StopWorker()
		{
			backgroundWorker.CancelAsync();
		}

		/// <summary>
		/// The held direction is taken from which button raised the event; anything other than the
		/// backward button counts as forward.
		/// </summary>
		private void seekButton_MouseDown(object sender, MouseEventArgs e)
		{
			holdDirection = sender != simpleButtonBackward ? HoldDirection.Forward : HoldDirection.Backward;

			// With a worker already running, the job is rebased at the current position so the new
			// direction takes effect from the press.
			if (backgroundWorker.IsBusy)
			{
				RestartJobTimer();
				return;
			}

			if (play) return;

			StartWorker(false);
        }

		/// <summary>
		/// Releasing rebases a running job so playback continues from where the seek left off; if
		/// playback was not on, the seek worker is cancelled.
		/// </summary>
		private void seekButton_MouseUp(object sender, MouseEventArgs e)
		{
			holdDirection = HoldDirection.None;

			if (backgroundWorker.IsBusy)
				RestartJobTimer();

			if (play) return;

			StopWorker();
        }

		/// <summary>
		/// When idle, the jump is applied at once; when running, the target goes into the job with
		/// IsCompleted set, so RunWorkerCompleted sets it and calls ApplyReportAction.
		/// </summary>
		private void simpleButtonStartEnd_Click(object sender, EventArgs e)
		{
			TimeSpan time = sender == simpleButtonStart ? TimeSpan.Zero : maxTime;

			if (backgroundWorker.IsBusy == false)
			{
				SetCurrentTime(time);
				ApplyReportAction(Shell, curTime, Guid.Empty, radioGroupVehicleInterval.Checked, false, null);
				return;
			}

			timedJob.LastElapsed = time;
			timedJob.IsCompleted = true;
			StopWorker();
		}

		/// <summary>
		/// Runs on the worker thread and only paces the loop; each ReportProgress call hands the
		/// job to the ProgressChanged handler on the UI thread.
		/// </summary>
		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorkerWithToken worker = (BackgroundWorkerWithToken)sender;
			TimedJob job = (TimedJob)e.Argument;

			while (true)
			{
				int num = job.RetryCount;

				// A RetryCount below 40 is raised to 40, so the loop never wakes more often than
				// every 40 ms.
				if (num < 40) num = 40;

				Thread.Sleep(num);

				worker.ReportProgress(0, job);

				if (worker.CancellationToken.IsCancellationRequested) break;

				job.IsCanceled = true;

				if (job.IsPaused) break;
			}

			// The same job object comes back in RunWorkerCompleted, carrying any fields the UI
			// thread set on it.
			e.Result = job;
        }

		/// <summary>
		/// Turns playback off unless the run was a restart request, applies any position handed
		/// over in LastElapsed, and pushes it to the shell when the job was cancelled or completed.
		/// </summary>
		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			TimedJob job = (TimedJob)e.Result;

			if (job.IsEnabled && !job.IsFaulted)
			{
				play = false;
				updatePlayPauseButton();
			}

			var needUpdate = job.IsCanceled;
			if (job.LastElapsed.HasValue)
			{
				SetCurrentTime(job.LastElapsed.Value);
				if (job.IsCompleted)
					needUpdate = true;
			}

			if (needUpdate)
			{
				ApplyReportAction(Shell, curTime, Guid.Empty, radioGroupVehicleInterval.Checked, false, null);
			}

			// IsFaulted is the restart request set by SetTripPosition; the worker is started again
			// in the same mode from the new curTime.
			if (job.IsFaulted)
				StartWorker(job.IsEnabled);
		}

		/// <summary>
		/// Among trips whose current span ends more than minRemainingSeconds after the position,
		/// picks the one that entered its span most recently and moves time back to that span's
		/// start. Example: trip A 30 s and trip B 90 s into their spans, both with time left: A is
		/// chosen and time drops by 30 s. Returns null and leaves time unchanged if none qualifies;
		/// playSelectedReportsCollection must not be null.
		/// </summary>
		private Tuple<Guid, ReportTimeSpanAndType> FindNearestTrip(int minRemainingSeconds, ref TimeSpan time)
		{
			var currentSpans = GetTripsIntervalDateTimes(time);

			TimeSpan minElapsed = TimeSpan.MaxValue;
			Guid foundKey = Guid.Empty;
			ReportTimeSpanAndType foundSpan = null;

			foreach (var trip in playSelectedReportsCollection.Where(x => x.Value != null))
			{
				ReportTimeSpanAndType span;
				if (!currentSpans.TryGetValue(trip.Key, out span))
					continue;

				var nowDateTime = trip.Value.initDateTime.Add(time);

				TimeSpan remaining = span.span.endDateTime - nowDateTime;
				if (!(remaining.TotalSeconds > minRemainingSeconds))
					continue;

				// Never negative, because GetTripsIntervalDateTimes returns only spans that
				// contain nowDateTime.
				TimeSpan elapsed = nowDateTime - span.span.startDateTime;
				if (minElapsed > elapsed)
				{
					minElapsed = elapsed;
					foundKey = trip.Key;
					foundSpan = span;
				}
			}

			if (foundKey == Guid.Empty)
				return null;

			time = time - minElapsed;
			return new Tuple<Guid, ReportTimeSpanAndType>(foundKey, foundSpan);
		}

		/// <summary>
		/// Saves the panel state into a ViewSettings object; a range or mode with neither item
		/// checked leaves the stored value as it was.
		/// </summary>
		private void ViewersPlayerPanel_SetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			ViewSettings settings = e.SettingsObject as ViewSettings;
			if (settings == null) return;

			settings.skipParks = barCheckItemSkipParks.Checked;
			settings.autoRepeat = barCheckItemAutoRepeat.Checked;
			settings.speed = SpeedPlayer;

			if (radioGroupVehicleInterval.Checked)
				settings.playerRange = TimeSpanType.blindZone;
			else if (radioGroupPlayInterval.Checked)
				settings.playerRange = TimeSpanType.trips;

			if (checkItemSameInterval.Checked)
				settings.multiTimeSpanMode = MultiTimeSpanMode.sameInterval;
			else if (checkItemSameTime.Checked)
				settings.multiTimeSpanMode = MultiTimeSpanMode.sameDateTime;
		}

		/// <summary>
		/// Restores state through PerformClick, which raises the same ItemClick handler as a user
		/// click, so viewModeItem_ItemClick also runs and repositions the player.
		/// </summary>
		private void ViewersPlayerPanel_GetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			ViewSettings settings = e.SettingsObject as ViewSettings;
			if (settings == null) return;

			barCheckItemSkipParks.Checked = settings.skipParks;
			barCheckItemAutoRepeat.Checked = settings.autoRepeat;
			SpeedPlayer = settings.speed;

			TimeSpanType playerRange = settings.playerRange;
			if (playerRange == TimeSpanType.blindZone)
				radioGroupVehicleInterval.PerformClick();
			else if (playerRange == TimeSpanType.trips)
				radioGroupPlayInterval.PerformClick();

			MultiTimeSpanMode mode = settings.multiTimeSpanMode;
			if (mode == MultiTimeSpanMode.sameInterval)
				checkItemSameInterval.PerformClick();
			else if (mode == MultiTimeSpanMode.sameDateTime)
				checkItemSameTime.PerformClick();
		}

		/// <summary>
		/// Any state other than the play-interval item being checked reads as blindZone.
		/// </summary>
		internal TimeSpanType PlayerRange => radioGroupPlayInterval.Checked ? TimeSpanType.trips : TimeSpanType.blindZone;

		internal MultiTimeSpanMode TimeSpanMode => checkItemSameTime.Checked ? MultiTimeSpanMode.sameDateTime : MultiTimeSpanMode.sameInterval;

		/// <summary>
		/// Stores the selection, lists one "from … to …" line per vehicle in its own time zone and
		/// derives maxTime. Example: spans of 2 h and 3 h give 3 h in same-interval mode; in
		/// same-time mode maxTime runs from the earliest initDateTime to the latest span end. With
		/// no spans the controls are disabled and a running worker is stopped.
		/// </summary>
		internal void ApplyTripZones(Dictionary<Guid, ReportTimeSpanAndZone> selectedDict)
		{
			playSelectedReportsCollection = selectedDict;
			bool hasSpans = false;

            if (selectedDict != null)
            {
                string vehicleNames = null;
                foreach (var viewer in selectedDict)
                {
                    if (vehicleNames != null)
                        vehicleNames += Environment.NewLine;
                    
                    if (viewer.Value != null)
                    {
                        vehicleNames += string.Format("{0}  {1}  {2}  {3}", str_from, TimeZoneInfo.ConvertTimeFromUtc(viewer.Value.span.startDateTime, viewer.Value.zone), str_to, TimeZoneInfo.ConvertTimeFromUtc(viewer.Value.span.endDateTime, viewer.Value.zone));
                        hasSpans = true;
                    }
                    else
                        vehicleNames += str_NoTimeSpan;
                }

                labelControlVehicleType.Text = vehicleNames;

                var largestTrip = selectedDict.Where(e => e.Value != null);
                TimeSpan minInterval;
                if (largestTrip.Any() == false)
                    minInterval = TimeSpan.Zero;
                else if (checkItemSameTime.Checked == false)
                    minInterval = largestTrip.Max(x => x.Value.span.endDateTime - x.Value.span.startDateTime);
                else
                    minInterval = largestTrip.Max(x => x.Value.span.endDateTime) - largestTrip.Min(x => x.Value.initDateTime);

                maxTime = minInterval;
            }
            else
            {
                labelControlVehicleType.Text = str_NoTripsSelector;
                maxTime = TimeSpan.Zero;
            }

            trackBarControlTimer.Enabled = panelControl_ButtonsPlayPause.Enabled = hasSpans;

            UpdateZeroTimeLabel();
            UpdateCurrentTimeLabel();

            if (!hasSpans && backgroundWorker.IsBusy)
                StopWorker();
		}

		/// <summary>
		/// Sets the zero offset as curDateTime minus the key's initDateTime; a null dictionary, a
		/// MinValue or MaxValue date or an unknown key gives zero, which clears the zero label.
		/// </summary>
		internal void SetSelectedTrip(DateTime curDateTime, Dictionary<Guid, ReportTimeSpanAndZone> selectedDict, Guid key, bool restart)
		{
			playSelectedReportsCollection = selectedDict;

			TimeSpan ts = TimeSpan.Zero;
			if (
					selectedDict != null
				&&	curDateTime != DateTime.MinValue && curDateTime != DateTime.MaxValue
			)
			{
				ReportTimeSpanAndZone st;

				selectedDict.TryGetValue(key, out st);

				if (st != null)
					ts = curDateTime - st.initDateTime;
			}

			zeroTime = ts;
			UpdateZeroTimeLabel();
		}

		/// <summary>
		/// Computes the offset the same way as SetSelectedTrip; when idle it is applied directly,
		/// otherwise it goes into the job and, with restart true, RunWorkerCompleted starts the
		/// worker again from it.
		/// </summary>
		internal void SetTripPosition(DateTime curDateTime, Dictionary<Guid, ReportTimeSpanAndZone> selectedDict, Guid key, bool restart)
		{
			playSelectedReportsCollection = selectedDict;

			TimeSpan ts = TimeSpan.Zero;
			if (selectedDict != null
					&& curDateTime != DateTime.MinValue && curDateTime != DateTime.MaxValue)
			{
				ReportTimeSpanAndZone st;

				selectedDict.TryGetValue(key, out st);

				if (st != null)
				{
					ts = curDateTime - st.initDateTime;
				}
			}

			if (backgroundWorker.IsBusy == false)
			{
				SetCurrentTime(ts);

				return;
			}

			timedJob.LastElapsed = ts;
			timedJob.IsFaulted = restart;
			StopWorker();
		}

		/// <summary>
		/// Maps curTime onto the track bar's range. Example: maxTime 2 h and curTime 30 min give
		/// 10000 × 1 800 000 / 7 200 000 = 2500. The change handler is detached while the thumb is
		/// moved so this update is not taken as a user drag.
		/// </summary>
		private void SetCurrentTime(TimeSpan value)
		{
			curTime = value;
			int num = maxTime != TimeSpan.Zero ? (int)Math.Round(trackBarControlTimer.Properties.Maximum * curTime.TotalMilliseconds / maxTime.TotalMilliseconds, MidpointRounding.AwayFromZero) : 0;
			if (trackBarControlTimer.Value != num)
			{
				trackBarControlTimer.EditValueChanged -= trackBarControlTimer_EditValueChanged;
				trackBarControlTimer.Value = num;
				trackBarControlTimer.EditValueChanged += trackBarControlTimer_EditValueChanged;
			}

			UpdateCurrentTimeLabel();
        }

		/// <summary>
		/// Makes the job measure elapsed play time from now, starting at curTime, so speed or
		/// direction changes do not jump the position.
		/// </summary>
		private void RestartJobTimer()
		{
			timedJob.StartedAt = DateTime.Now;
			timedJob.Interval = curTime;
		}

		/// <summary>
		/// Writes one line per vehicle: the position clamped into its trip span in the vehicle's
		/// time zone, with a marker appended when clamping happened; vehicles without data get an
		/// empty line.
		/// </summary>
		private void UpdateCurrentTimeLabel()
		{
			if (playSelectedReportsCollection == null)
			{
				labelControlCurrentTime.Text = string.Empty;
				return;
			}

			string text = null;
			foreach (var trip in playSelectedReportsCollection)
			{
				if (text != null)
					text += Environment.NewLine;

				if (trip.Value != null)
				{
					var nowDateTime = trip.Value.initDateTime.Add(curTime);

					string offsetText = null;

					if (nowDateTime < trip.Value.span.startDateTime)
					{
						nowDateTime = trip.Value.span.startDateTime;
						offsetText = StringResolver.Decode("", 61804);
					}
					else if (nowDateTime > trip.Value.span.endDateTime)
					{
						nowDateTime = trip.Value.span.endDateTime;
						offsetText = StringResolver.Decode("", 61789);
					}

					text += string.Format("{0}: {1} {2}", str_pos, TimeZoneInfo.ConvertTimeFromUtc(nowDateTime, trip.Value.zone), offsetText);
				}
				else
					text += string.Empty;
			}

			labelControlCurrentTime.Text = text;
        }

		/// <summary>
		/// Same layout as the current-time label but for zeroTime, using its own format string and
		/// markers.
		/// </summary>
		private void UpdateZeroTimeLabel()
		{
			if (playSelectedReportsCollection == null || zeroTime == TimeSpan.Zero)
			{
				labelControlZeroTime.Text = string.Empty;
				return;
			}

			string text = null;
			foreach (var trip in playSelectedReportsCollection)
			{
				if (text != null)
					text += Environment.NewLine;

				if (trip.Value != null)
				{
					var zeroDateTime = trip.Value.initDateTime.Add(zeroTime);

					string offsetText = null;

					if (zeroDateTime < trip.Value.span.startDateTime)
					{
						zeroDateTime = trip.Value.span.startDateTime;
						offsetText = StringResolver.Decode("", 61097);
					}
					else if (zeroDateTime > trip.Value.span.endDateTime)
					{
						zeroDateTime = trip.Value.span.endDateTime;
						offsetText = StringResolver.Decode("", 57389);
					}

					text += string.Format(StringResolver.Decode("", 59101), str_zero, TimeZoneInfo.ConvertTimeFromUtc(zeroDateTime, trip.Value.zone), offsetText);
				}
				else
					text += string.Empty;
			}

			labelControlZeroTime.Text = text;
		}

		/// <summary>
		/// For each vehicle, looks up the span containing its current moment, checking trip spans
		/// first, then blind spans, then park spans; the first hit sets the type, and vehicles in
		/// none are left out.
		/// </summary>
		private Dictionary<Guid, ReportTimeSpanAndType> GetTripsIntervalDateTimes(TimeSpan curTime)
		{
			var result = new Dictionary<Guid, ReportTimeSpanAndType>();
			using (var tripsEnumerator = playSelectedReportsCollection.Where(x => x.Value != null).GetEnumerator())
			{
				while (tripsEnumerator.MoveNext())
				{
					var trip = tripsEnumerator.Current;

					var nowDateTime = trip.Value.initDateTime.Add(curTime);

					var timeSpanType = ReportTimeSpanType.trips;
					var timeSpan = FindDateTimeSpan(trip.Value.noTripSpans, nowDateTime);
					if (timeSpan == ReportTimeSpan.Empty)
					{
						timeSpanType = ReportTimeSpanType.blindZone;
						timeSpan = FindDateTimeSpan(trip.Value.blindSpans, nowDateTime);
						if (timeSpan == ReportTimeSpan.Empty)
						{
							timeSpanType = ReportTimeSpanType.parkZone;
							timeSpan = FindDateTimeSpan(trip.Value.parkSpans, nowDateTime);

							if (timeSpan == ReportTimeSpan.Empty)
							{
								continue;
							}
						}
					}

					result.Add(trip.Key, new ReportTimeSpanAndType(timeSpanType, timeSpan, trip.Value.zone));
				}
			}

			return result;
		}

		/// <summary>
		/// Binary search for the last span starting at or before nowDateTime, so spans must be
		/// sorted by startDateTime; the result counts only if nowDateTime also lies within it, ends
		/// included. Rounding mid up keeps min = mid from looping forever. Example: starts 10:00,
		/// 11:00, 12:00 and now 11:30: mid 1 sets min 1, mid 2 sets max 1, and span 1 is checked.
		/// </summary>
		private static ReportTimeSpan FindDateTimeSpan(ReportTimeSpan[] spans, DateTime nowDateTime)
		{
			if (spans == null)
			{
				return ReportTimeSpan.Empty;
			}

			var min = 0;
			var max = spans.Length - 1;
			while (min < max)
			{
				var mid = ((min + max + 1) >> 1);
				var span = spans[mid];
				if (nowDateTime < span.startDateTime)
				{
					max = mid - 1;
				}
				else
				{
					min = mid;
				}
			}

			var lastSpan = spans[min];
			return lastSpan.startDateTime <= nowDateTime && nowDateTime <= lastSpan.endDateTime
				? lastSpan
				: ReportTimeSpan.Empty;
		}

		/// <summary>
		/// Marks the current position as the zero point and notifies the shell with no specific
		/// trip.
		/// </summary>
		private void barButtonItemSetZero_ItemClick(object sender, ItemClickEventArgs e)
		{
            zeroTime = curTime;
            UpdateZeroTimeLabel();

            ZeroTimeAction(Shell, zeroTime, Guid.Empty, radioGroupVehicleInterval.Checked, false, null);
        }

		/// <summary>
		/// Jumps to the zero point and applies it; a running job is rebased so playback continues
		/// from there.
		/// </summary>
		private void barButtonItemGoToZero_ItemClick(object sender, ItemClickEventArgs e)
		{
            SetCurrentTime(zeroTime);

            ApplyReportAction(Shell, curTime, Guid.Empty, radioGroupVehicleInterval.Checked, false, null);

            if (backgroundWorker.IsBusy)
                RestartJobTimer();

            // Re-marks and announces the zero point only if the position differs from it after the
            // apply.
            if (zeroTime != curTime)
            {
                zeroTime = curTime;
                UpdateZeroTimeLabel();

                ZeroTimeAction(Shell, zeroTime, Guid.Empty, radioGroupVehicleInterval.Checked, false, null);
            }
        }

		/// <summary>
		/// Handles every range and multi-span mode item: after CloseAction, the first vehicle with
		/// a span decides the result, taking the shell's zero time when it has one, otherwise its
		/// current time with a worker restart. Vehicles with neither time are skipped; with none
		/// left, nothing is repositioned.
		/// </summary>
		private void viewModeItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			CloseAction(Shell);

			if (playSelectedReportsCollection != null)
			{
				foreach (var tripZone in playSelectedReportsCollection.Where(x => x.Value != null && x.Value.span != ReportTimeSpan.Empty))
				{
					DateTime zeroDateTime = Shell.Viewers.GetZeroUDT(tripZone.Key);

					if (zeroDateTime != DateTime.MinValue && zeroDateTime != DateTime.MaxValue)
					{
						SetSelectedTrip(zeroDateTime, playSelectedReportsCollection, tripZone.Key, true);

						ZeroTimeAction(Shell, zeroTime, tripZone.Key, radioGroupVehicleInterval.Checked, false, null);

						return;
					}

					DateTime todayDateTime = Shell.Viewers.GetCurrentUDT(tripZone.Key);
					if (	todayDateTime == DateTime.MinValue
						||	todayDateTime == DateTime.MaxValue)
					{
						continue;
                    }

					SetTripPosition(todayDateTime, playSelectedReportsCollection, tripZone.Key, true);

					ApplyReportAction(Shell, curTime, tripZone.Key, radioGroupVehicleInterval.Checked, false, null);

					return;
				}
            }
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Builds the layout; the track bar's Maximum of 10000 is the scale SetCurrentTime converts
		/// to, and the Load handler subscribed here fills the speed list.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			trackBarControlTimer = new TrackBarControl();
			barManager = new BarManager(components);
			barPlayer = new Bar();
			barEditItemSpeed = new BarEditItem();
			repositoryItemComboBoxSpeeds = new RepositoryItemComboBox();
			barButtonItemSetZero = new BarButtonItem();
			barButtonItemGoToZero = new BarButtonItem();
			barCheckItemSkipParks = new BarCheckItem();
			barCheckItemAutoRepeat = new BarCheckItem();
			barSubItemSettings = new BarSubItem();
			barSubItemPlayerRange = new BarSubItem();
			radioGroupVehicleInterval = new BarCheckItem();
			radioGroupPlayInterval = new BarCheckItem();
			barSubItemTimeSpanMode = new BarSubItem();
			checkItemSameInterval = new BarCheckItem();
			checkItemSameTime = new BarCheckItem();
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			panelControlBar = new PanelControl();
			labelControlVehicleType = new LabelControl();
			labelControlCurrentTime = new LabelControl();
			backgroundWorker = new BackgroundWorkerWithToken();
			simpleButtonStart = new SimpleButton();
			panelControl_ButtonsPlayPause = new PanelControl();
			simpleButtonEnd = new SimpleButton();
			simpleButtonForward = new SimpleButton();
			simpleButtonPlayPause = new SimpleButton();
			simpleButtonBackward = new SimpleButton();
			labelControlZeroTime = new LabelControl();
			((ISupportInitialize)bs).BeginInit();
			((ISupportInitialize)trackBarControlTimer).BeginInit();
			((ISupportInitialize)trackBarControlTimer.Properties).BeginInit();
			((ISupportInitialize)barManager).BeginInit();
			((ISupportInitialize)repositoryItemComboBoxSpeeds).BeginInit();
			((ISupportInitialize)panelControlBar).BeginInit();
			panelControlBar.SuspendLayout();
			((ISupportInitialize)panelControl_ButtonsPlayPause).BeginInit();
			panelControl_ButtonsPlayPause.SuspendLayout();
			SuspendLayout();
			// 
			// trackBarControlTimer
			// 
			trackBarControlTimer.Dock = DockStyle.Top;
			trackBarControlTimer.EditValue = null;
			trackBarControlTimer.Enabled = false;
			trackBarControlTimer.Location = new Point(0, 31);
			trackBarControlTimer.Margin = new System.Windows.Forms.Padding(0);
			trackBarControlTimer.Name = StringResolver.Decode("", 59107);
			trackBarControlTimer.Properties.AutoSize = false;
			trackBarControlTimer.Properties.LabelAppearance.Options.UseTextOptions = true;
			trackBarControlTimer.Properties.LabelAppearance.TextOptions.HAlignment = HorzAlignment.Center;
			trackBarControlTimer.Properties.LargeChange = 6;
			trackBarControlTimer.Properties.Maximum = 10000;
			trackBarControlTimer.Properties.TickStyle = TickStyle.None;
			trackBarControlTimer.Size = new Size(543, 32);
			trackBarControlTimer.TabIndex = 1;
			trackBarControlTimer.EditValueChanged += trackBarControlTimer_EditValueChanged;
			// 
			// barManager
			// 
			barManager.Bars.AddRange(new Bar[] { barPlayer });
			barManager.DockControls.Add(barDockControlTop);
			barManager.DockControls.Add(barDockControlBottom);
			barManager.DockControls.Add(barDockControlLeft);
			barManager.DockControls.Add(barDockControlRight);
			barManager.Form = panelControlBar;
			barManager.Items.AddRange(new BarItem[] {
				barEditItemSpeed,
				barButtonItemSetZero,
				barButtonItemGoToZero,
				barCheckItemSkipParks,
				barCheckItemAutoRepeat,
				barSubItemSettings,
				barSubItemPlayerRange,
				radioGroupVehicleInterval,
				radioGroupPlayInterval,
				barSubItemTimeSpanMode,
				checkItemSameInterval,
				checkItemSameTime});
			barManager.MaxItemId = 19;
			barManager.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemComboBoxSpeeds });
			// 
			// barPlayer
			// 
			barPlayer.BarName = StringResolver.Decode("", 60575);
			barPlayer.DockCol = 0;
			barPlayer.DockRow = 0;
			barPlayer.DockStyle = BarDockStyle.Top;
			barPlayer.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(barEditItemSpeed),
				new LinkPersistInfo(barButtonItemSetZero, true),
				new LinkPersistInfo(barButtonItemGoToZero),
				new LinkPersistInfo(barCheckItemSkipParks, true),
				new LinkPersistInfo(barCheckItemAutoRepeat),
				new LinkPersistInfo(barSubItemSettings, true)});
			barPlayer.OptionsBar.AllowQuickCustomization = false;
			barPlayer.OptionsBar.DisableCustomization = true;
			barPlayer.OptionsBar.DrawDragBorder = false;
			barPlayer.OptionsBar.UseWholeRow = true;
			barPlayer.Text = StringResolver.Decode("", 60575);
			// 
			// barEditItemSpeed
			// 
			barEditItemSpeed.Edit = repositoryItemComboBoxSpeeds;
			barEditItemSpeed.EditWidth = 75;
			barEditItemSpeed.Hint = StringResolver.Decode("", 57703);
			barEditItemSpeed.Id = 11;
			barEditItemSpeed.Name = StringResolver.Decode("", 59940);
			barEditItemSpeed.EditValueChanged += barEditItemSpeed_EditValueChanged;
			// 
			// repositoryItemComboBoxSpeeds
			// 
			repositoryItemComboBoxSpeeds.AutoComplete = false;
			repositoryItemComboBoxSpeeds.AutoHeight = false;
			repositoryItemComboBoxSpeeds.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			repositoryItemComboBoxSpeeds.MaxLength = 4;
			repositoryItemComboBoxSpeeds.Name = StringResolver.Decode("", 58451);
			repositoryItemComboBoxSpeeds.KeyPress += repositoryItemComboBoxSpeeds_KeyPress;
			// 
			// barButtonItemSetZero
			// 
			barButtonItemSetZero.Hint = StringResolver.Decode("", 62237);
			barButtonItemSetZero.Id = 7;
			barButtonItemSetZero.ImageOptions.SvgImage = Properties.Resources.wrd;
			barButtonItemSetZero.Name = StringResolver.Decode("", 57766);
			barButtonItemSetZero.ItemClick += barButtonItemSetZero_ItemClick;
			// 
			// barButtonItemGoToZero
			// 
			barButtonItemGoToZero.Hint = StringResolver.Decode("", 59201);
			barButtonItemGoToZero.Id = 8;
			barButtonItemGoToZero.ImageOptions.SvgImage = Properties.Resources.wji;
			barButtonItemGoToZero.Name = StringResolver.Decode("", 60962);
			barButtonItemGoToZero.ItemClick += barButtonItemGoToZero_ItemClick;
			// 
			// barCheckItemSkipParks
			// 
			barCheckItemSkipParks.Hint = StringResolver.Decode("", 58568);
			barCheckItemSkipParks.Id = 9;
			barCheckItemSkipParks.ImageOptions.SvgImage = Properties.Resources.wri;
			barCheckItemSkipParks.Name = StringResolver.Decode("", 61397);
			// 
			// barCheckItemAutoRepeat
			// 
			barCheckItemAutoRepeat.Hint = StringResolver.Decode("", 63451);
			barCheckItemAutoRepeat.Id = 10;
			barCheckItemAutoRepeat.ImageOptions.SvgImage = Properties.Resources.wgu;
			barCheckItemAutoRepeat.Name = StringResolver.Decode("", 57604);
			// 
			// barSubItemSettings
			// 
			barSubItemSettings.Hint = StringResolver.Decode("", 59629);
			barSubItemSettings.Id = 12;
			barSubItemSettings.ImageOptions.SvgImage = Properties.Resources.why;
			barSubItemSettings.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(barSubItemPlayerRange),
				new LinkPersistInfo(barSubItemTimeSpanMode)});
			barSubItemSettings.Name = StringResolver.Decode("", 59725);
			barSubItemSettings.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			// 
			// barSubItemPlayerRange
			// 
			barSubItemPlayerRange.Caption = StringResolver.Decode("", 61208);
			barSubItemPlayerRange.Id = 16;
			barSubItemPlayerRange.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(radioGroupVehicleInterval),
				new LinkPersistInfo(radioGroupPlayInterval)});
			barSubItemPlayerRange.Name = StringResolver.Decode("", 61298);
			// 
			// radioGroupVehicleInterval
			// 
			radioGroupVehicleInterval.Caption = StringResolver.Decode("", 59420);
			radioGroupVehicleInterval.CloseSubMenuOnClick = false;
			radioGroupVehicleInterval.GroupIndex = 1;
			radioGroupVehicleInterval.Id = 17;
			radioGroupVehicleInterval.ImageOptions.Image = Properties.Resources.wtr;
			radioGroupVehicleInterval.Name = StringResolver.Decode("", 57727);
			radioGroupVehicleInterval.ItemClick += viewModeItem_ItemClick;
			// 
			// radioGroupPlayInterval
			// 
			radioGroupPlayInterval.Caption = StringResolver.Decode("", 61973);
			radioGroupPlayInterval.CloseSubMenuOnClick = false;
			radioGroupPlayInterval.GroupIndex = 1;
			radioGroupPlayInterval.Id = 18;
			radioGroupPlayInterval.ImageOptions.Image = Properties.Resources.whl;
			radioGroupPlayInterval.Name = StringResolver.Decode("", 61019);
			radioGroupPlayInterval.ItemClick += viewModeItem_ItemClick;
			// 
			// barSubItemTimeSpanMode
			// 
			barSubItemTimeSpanMode.Caption = StringResolver.Decode("", 60511);
			barSubItemTimeSpanMode.Id = 14;
			barSubItemTimeSpanMode.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(checkItemSameInterval),
				new LinkPersistInfo(checkItemSameTime)});
			barSubItemTimeSpanMode.Name = StringResolver.Decode("", 62777);
			// 
			// checkItemSameInterval
			// 
			checkItemSameInterval.Caption = StringResolver.Decode("", 59860);
			checkItemSameInterval.CloseSubMenuOnClick = false;
			checkItemSameInterval.GroupIndex = 2;
			checkItemSameInterval.Id = 13;
			checkItemSameInterval.ImageOptions.Image = Properties.Resources.wsh;
			checkItemSameInterval.Name = StringResolver.Decode("", 63182);
			checkItemSameInterval.ItemClick += viewModeItem_ItemClick;
			// 
			// checkItemSameTime
			// 
			checkItemSameTime.Caption = StringResolver.Decode("", 61052);
			checkItemSameTime.CloseSubMenuOnClick = false;
			checkItemSameTime.GroupIndex = 2;
			checkItemSameTime.Id = 15;
			checkItemSameTime.ImageOptions.Image = Properties.Resources.wrg;
			checkItemSameTime.Name = StringResolver.Decode("", 62186);
			checkItemSameTime.ItemClick += viewModeItem_ItemClick;
			// 
			// barDockControlTop
			// 
			barDockControlTop.CausesValidation = false;
			barDockControlTop.Dock = DockStyle.Top;
			barDockControlTop.Location = new Point(0, 0);
			barDockControlTop.Manager = barManager;
			barDockControlTop.Size = new Size(418, 31);
			// 
			// barDockControlBottom
			// 
			barDockControlBottom.CausesValidation = false;
			barDockControlBottom.Dock = DockStyle.Bottom;
			barDockControlBottom.Location = new Point(0, 31);
			barDockControlBottom.Manager = barManager;
			barDockControlBottom.Size = new Size(418, 0);
			// 
			// barDockControlLeft
			// 
			barDockControlLeft.CausesValidation = false;
			barDockControlLeft.Dock = DockStyle.Left;
			barDockControlLeft.Location = new Point(0, 31);
			barDockControlLeft.Manager = barManager;
			barDockControlLeft.Size = new Size(0, 0);
			// 
			// barDockControlRight
			// 
			barDockControlRight.CausesValidation = false;
			barDockControlRight.Dock = DockStyle.Right;
			barDockControlRight.Location = new Point(418, 31);
			barDockControlRight.Manager = barManager;
			barDockControlRight.Size = new Size(0, 0);
			// 
			// panelControlBar
			// 
			panelControlBar.AutoSize = true;
			panelControlBar.BorderStyle = BorderStyles.NoBorder;
			panelControlBar.Controls.Add(barDockControlLeft);
			panelControlBar.Controls.Add(barDockControlRight);
			panelControlBar.Controls.Add(barDockControlBottom);
			panelControlBar.Controls.Add(barDockControlTop);
			panelControlBar.Dock = DockStyle.Fill;
			panelControlBar.Location = new Point(125, 0);
			panelControlBar.Name = StringResolver.Decode("", 59678);
			panelControlBar.Size = new Size(418, 31);
			panelControlBar.TabIndex = 6;
			// 
			// labelControlVehicleType
			// 
			labelControlVehicleType.Appearance.Options.UseTextOptions = true;
			labelControlVehicleType.Appearance.TextOptions.VAlignment = VertAlignment.Top;
			labelControlVehicleType.AutoSizeMode = LabelAutoSizeMode.Horizontal;
			labelControlVehicleType.Dock = DockStyle.Left;
			labelControlVehicleType.Location = new Point(0, 63);
			labelControlVehicleType.Name = StringResolver.Decode("", 61856);
			labelControlVehicleType.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			labelControlVehicleType.Size = new Size(272, 45);
			labelControlVehicleType.TabIndex = 2;
			// 
			// labelControlCurrentTime
			// 
			labelControlCurrentTime.Appearance.Options.UseTextOptions = true;
			labelControlCurrentTime.Appearance.TextOptions.VAlignment = VertAlignment.Top;
			labelControlCurrentTime.AutoSizeMode = LabelAutoSizeMode.Horizontal;
			labelControlCurrentTime.Dock = DockStyle.Left;
			labelControlCurrentTime.Location = new Point(272, 63);
			labelControlCurrentTime.Name = StringResolver.Decode("", 60198);
			labelControlCurrentTime.Size = new Size(172, 45);
			labelControlCurrentTime.TabIndex = 3;
			// 
			// backgroundWorker
			// 
			backgroundWorker.WorkerReportsProgress = true;
			backgroundWorker.WorkerSupportsCancellation = true;
			backgroundWorker.DoWork += backgroundWorker_DoWork;
			backgroundWorker.ProgressChanged += backgroundWorker_ProgressChanged;
			backgroundWorker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;
			// 
			// simpleButtonStart
			// 
			simpleButtonStart.AllowFocus = false;
			simpleButtonStart.Dock = DockStyle.Left;
			simpleButtonStart.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			simpleButtonStart.ImageOptions.SvgImage = Properties.Resources.wjh;
			simpleButtonStart.Location = new Point(0, 0);
			simpleButtonStart.Name = StringResolver.Decode("", 59257);
			simpleButtonStart.Size = new Size(25, 31);
			simpleButtonStart.TabIndex = 0;
			simpleButtonStart.ToolTip = StringResolver.Decode("", 59405);
			simpleButtonStart.Click += simpleButtonStartEnd_Click;
			// 
			// panelControl_ButtonsPlayPause
			// 
			panelControl_ButtonsPlayPause.AutoSize = true;
			panelControl_ButtonsPlayPause.BorderStyle = BorderStyles.NoBorder;
			panelControl_ButtonsPlayPause.Controls.Add(panelControlBar);
			panelControl_ButtonsPlayPause.Controls.Add(simpleButtonEnd);
			panelControl_ButtonsPlayPause.Controls.Add(simpleButtonForward);
			panelControl_ButtonsPlayPause.Controls.Add(simpleButtonPlayPause);
			panelControl_ButtonsPlayPause.Controls.Add(simpleButtonBackward);
			panelControl_ButtonsPlayPause.Controls.Add(simpleButtonStart);
			panelControl_ButtonsPlayPause.Dock = DockStyle.Top;
			panelControl_ButtonsPlayPause.Enabled = false;
			panelControl_ButtonsPlayPause.Location = new Point(0, 0);
			panelControl_ButtonsPlayPause.Name = StringResolver.Decode("", 61322);
			panelControl_ButtonsPlayPause.Size = new Size(543, 31);
			panelControl_ButtonsPlayPause.TabIndex = 0;
			// 
			// simpleButtonEnd
			// 
			simpleButtonEnd.AllowFocus = false;
			simpleButtonEnd.Dock = DockStyle.Left;
			simpleButtonEnd.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			simpleButtonEnd.ImageOptions.SvgImage = Properties.Resources.wjg;
			simpleButtonEnd.Location = new Point(100, 0);
			simpleButtonEnd.Name = StringResolver.Decode("", 60635);
			simpleButtonEnd.Size = new Size(25, 31);
			simpleButtonEnd.TabIndex = 5;
			simpleButtonEnd.ToolTip = StringResolver.Decode("", 62839);
			simpleButtonEnd.Click += simpleButtonStartEnd_Click;
			// 
			// simpleButtonForward
			// 
			simpleButtonForward.AllowFocus = false;
			simpleButtonForward.Dock = DockStyle.Left;
			simpleButtonForward.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			simpleButtonForward.ImageOptions.SvgImage = Properties.Resources.wjb;
			simpleButtonForward.Location = new Point(75, 0);
			simpleButtonForward.Name = StringResolver.Decode("", 60525);
			simpleButtonForward.Size = new Size(25, 31);
			simpleButtonForward.TabIndex = 4;
			simpleButtonForward.ToolTip = StringResolver.Decode("", 58457);
			simpleButtonForward.MouseDown += seekButton_MouseDown;
			simpleButtonForward.MouseUp += seekButton_MouseUp;
			// 
			// simpleButtonPlayPause
			// 
			simpleButtonPlayPause.AllowFocus = false;
			simpleButtonPlayPause.Dock = DockStyle.Left;
			simpleButtonPlayPause.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			simpleButtonPlayPause.Location = new Point(50, 0);
			simpleButtonPlayPause.Name = StringResolver.Decode("", 60187);
			simpleButtonPlayPause.Size = new Size(25, 31);
			simpleButtonPlayPause.TabIndex = 2;
			simpleButtonPlayPause.Click += simpleButtonPlayPause_Click;
			// 
			// simpleButtonBackward
			// 
			simpleButtonBackward.AllowFocus = false;
			simpleButtonBackward.Dock = DockStyle.Left;
			simpleButtonBackward.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			simpleButtonBackward.ImageOptions.SvgImage = Properties.Resources.wnt;
			simpleButtonBackward.Location = new Point(25, 0);
			simpleButtonBackward.Name = StringResolver.Decode("", 59984);
			simpleButtonBackward.Size = new Size(25, 31);
			simpleButtonBackward.TabIndex = 1;
			simpleButtonBackward.ToolTip = StringResolver.Decode("", 61738);
			simpleButtonBackward.MouseDown += seekButton_MouseDown;
			simpleButtonBackward.MouseUp += seekButton_MouseUp;
			// 
			// labelControlZeroTime
			// 
			labelControlZeroTime.Appearance.Options.UseTextOptions = true;
			labelControlZeroTime.Appearance.TextOptions.VAlignment = VertAlignment.Top;
			labelControlZeroTime.AutoSizeMode = LabelAutoSizeMode.Horizontal;
			labelControlZeroTime.Dock = DockStyle.Fill;
			labelControlZeroTime.Location = new Point(444, 63);
			labelControlZeroTime.Name = StringResolver.Decode("", 61170);
			labelControlZeroTime.Size = new Size(99, 45);
			labelControlZeroTime.TabIndex = 4;
			// 
			// ViewersPlayerPanel
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(labelControlZeroTime);
			Controls.Add(labelControlCurrentTime);
			Controls.Add(labelControlVehicleType);
			Controls.Add(trackBarControlTimer);
			Controls.Add(panelControl_ButtonsPlayPause);
			Name = StringResolver.Decode("", 62709);
			ShowInFullScreen = true;
			Size = new Size(543, 108);
			Text = StringResolver.Decode("", 60575);
			SetControlSettings += ViewersPlayerPanel_SetControlSettings;
			GetControlSettings += ViewersPlayerPanel_GetControlSettings;
			Load += ViewersPlayerPanel_Load;
			((ISupportInitialize)bs).EndInit();
			((ISupportInitialize)trackBarControlTimer.Properties).EndInit();
			((ISupportInitialize)trackBarControlTimer).EndInit();
			((ISupportInitialize)barManager).EndInit();
			((ISupportInitialize)repositoryItemComboBoxSpeeds).EndInit();
			((ISupportInitialize)panelControlBar).EndInit();
			panelControlBar.ResumeLayout(false);
			panelControlBar.PerformLayout();
			((ISupportInitialize)panelControl_ButtonsPlayPause).EndInit();
			panelControl_ButtonsPlayPause.ResumeLayout(false);
			panelControl_ButtonsPlayPause.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
