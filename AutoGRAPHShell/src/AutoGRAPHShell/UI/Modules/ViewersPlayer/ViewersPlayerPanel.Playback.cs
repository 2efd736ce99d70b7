using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.ViewersPlayer
{
    // Pieces of the panel the rest of it calls and the first commit lacks: the playing mode, the worker's state, starting
    // the playback, the speed list's handler and the skipping of stops.
    public partial class ViewersPlayerPanel
    {
        /// <summary>How the position moves: playing, or held rewind / fast forward buttons.</summary>
        private enum DisplayMode
        {
            Normal,
            Rewind,
            FastForward
        }

        /// <summary>
        /// One run of the playback worker: whether it plays (IsEnabled) or only seeks, the position it
        /// started from (Interval) at StartTime, the duration it stops at (Timeout), how long the last step
        /// took (RetryCount, the worker's next wait), and how it ended: a step was made (IsCompleted), the
        /// end was reached (IsExpired), a jump to Remaining (IsPaused), or a restart asked (IsRunning).
        /// </summary>
        private sealed class TimerState
        {
            public bool IsEnabled;
            public bool IsRunning;
            public bool IsCompleted;
            public bool IsExpired;
            public bool IsPaused;
            public TimeSpan? Remaining;
            public int RetryCount;
            public TimeSpan Interval;
            public DateTime StartTime;
            public readonly TimeSpan Timeout;

            public TimerState(bool enabled, TimeSpan interval, TimeSpan timeout)
            {
                IsEnabled = enabled;
                Interval = interval;
                Timeout = timeout;
                StartTime = DateTime.Now;
            }
        }

        /// <summary>Starts playing from the current position (from the start when at the end and not repeating).</summary>
        private void StartPlayback()
        {
            if (duration == TimeSpan.Zero)
                return;
            if (position >= duration && !barCheckAutoRepeat.Checked)
                this.SetPosition(TimeSpan.Zero);
            isPlaying = true;
            updatePlayPauseButton();
            if (playbackWorker.IsBusy)
            {
                // A seek button keeps the worker running: it now goes on playing from here.
                timerState.IsEnabled = true;
                ResetTimerOrigin();
            }
            else
                this.StartWorker(true);
        }

        /// <summary>Takes the speed typed or picked ("60x" or "60"), kept within the module's limits.</summary>
        private void barEditSpeed_EditValueChanged(object sender, EventArgs e)
        {
            string text = Convert.ToString(barEditSpeed.EditValue);
            int value;
            if (int.TryParse(new string((text ?? string.Empty).Where(char.IsDigit).ToArray()), out value))
                Speed = value;
            barEditSpeed.EditValue = Speed.ToString() + "x";
            if (playbackWorker.IsBusy)
                ResetTimerOrigin();
        }

        /// <summary>
        /// When newPosition falls in a stop (no trip, no data or parking) of a viewer, moves it to the
        /// stop's end and returns that viewer and stop; otherwise returns null. A stop shorter than
        /// what the player passes in one step at this rate is played through.
        /// </summary>
        private Tuple<Guid, ReportTimeSpanAndType> SkipParksForward(int rate, ref TimeSpan newPosition)
        {
            if (tripZones == null)
                return null;
            foreach (KeyValuePair<Guid, ReportTimeSpanAndType> spanAt in GetSpansAt(newPosition))
            {
                TimeSpan end = spanAt.Value.span.endDateTime - tripZones[spanAt.Key].initDateTime;
                if (end - newPosition > TimeSpan.FromSeconds(rate))
                {
                    newPosition = end;
                    return Tuple.Create(spanAt.Key, spanAt.Value);
                }
            }
            return null;
        }

        /// <summary>As SkipParksForward, going back: the position moves to the stop's start.</summary>
        private Tuple<Guid, ReportTimeSpanAndType> SkipParksBackward(int rate, ref TimeSpan newPosition)
        {
            if (tripZones == null)
                return null;
            foreach (KeyValuePair<Guid, ReportTimeSpanAndType> spanAt in GetSpansAt(newPosition))
            {
                TimeSpan start = spanAt.Value.span.startDateTime - tripZones[spanAt.Key].initDateTime;
                if (newPosition - start > TimeSpan.FromSeconds(rate))
                {
                    newPosition = start;
                    return Tuple.Create(spanAt.Key, spanAt.Value);
                }
            }
            return null;
        }
    }
}
