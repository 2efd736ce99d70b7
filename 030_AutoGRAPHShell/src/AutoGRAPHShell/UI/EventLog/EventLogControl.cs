/*
 * A DevExpress grid that lists log messages from one of three sources: a list passed to the
 * constructor, entries parsed from a log file, or, if no source is set by the time the control
 * loads, a binding list over the in-memory log target tied to the UI thread's synchronization
 * context. While drawing, rows are tinted by level. The view follows new rows only when the old
 * last row was on screen, and Ctrl+C copies the selected rows. Double-clicking a row raises
 * TimeSelected with its time of day, and SetTime does the reverse, focusing the first row at or
 * after a given time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using NLog;
using NLog.Targets;

namespace AutoGRAPHShell.UI.EventLog
{
	// ReSharper disable once InconsistentNaming
    public partial class EventLogControl : XtraUserControl
    {
        /// <summary>
        /// Path the control was built from; null for the other constructors, so ShowFile then falls
        /// back to the NLog target named "logfile".
        /// </summary>
        private readonly string _lastReadFile;
        /// <summary>
        /// Row count seen at the last RowCountChanged, used to tell whether the previous last row
        /// was visible; reset to -1 when the live list is bound.
        /// </summary>
        private int _lastRowCount;

	    // Fields set on InitializeComponent():
	    private IContainer _components;

		/// <summary>
		/// Fatal and Error tint the background red at alpha 48 and 32, so Fatal is the stronger
		/// tint; Debug and Trace only gray the text.
		/// </summary>
		private readonly Color _clrLogRow = Color.Gray;
        private readonly Color _clrError = Color.FromArgb(32, Color.Red);
        private readonly Color _clrFatal = Color.FromArgb(48, Color.Red);
        private readonly Color _clrWarn = Color.FromArgb(32, Color.Yellow);

        public event EventHandler<TimeSelectedEventArgs> TimeSelected;

		/// <summary>
		/// Generic Constructor
		/// </summary>
		public EventLogControl()
        {
            InitializeComponent();
			// Makes a right-click on the grid open the menu with the "Show File..." item.
			m_BarManager.SetPopupContextMenu(m_GridControl, m_ContextMenu);
        }

		/// <summary>
		/// Constructor using messages in memory
		/// </summary>
		public EventLogControl(string caption, IList<LogMessage> messages) : this()
		{
			Text = caption;
			m_GridControl.DataSource = messages;
		}

		/// <summary>
		/// Constructor using filename
		/// </summary>
		public EventLogControl(string filename) : this()
		{
			_lastReadFile = filename;
			Text = Path.GetFileName(filename);
			// ToList makes the lazy parser read the whole file right here and gives the grid an
			// indexable list that GetTimeRow can scan.
			m_GridControl.DataSource = LoadMessagesFromFile(filename).ToList();
		}

		public void ScrollToEnd()
		{
			// Turns the last visible index into a row handle, so the row scrolled to is the last
			// one under the current sort and filter.
			var toVisible = m_GridView.GetVisibleRowHandle((m_GridView.RowCount) - 1);
			m_GridView.MakeRowVisible(toVisible);
		}

		public void ShowFile()
        {
            var fileName = _lastReadFile;
	        // ReSharper disable once ConstantNullCoalescingCondition
	        if (fileName == null && LogManager.Configuration.FindTargetByName("logfile") is FileTarget fileTarget)
	        {
		        var logEventInfo = new LogEventInfo { TimeStamp = DateTime.Now };
		        fileName = fileTarget.FileName.Render(logEventInfo);
	        }

	        // If the file does not exist, nothing is opened and no error is shown.
	        if (File.Exists(fileName))
                Process.Start("notepad.exe","/A " + "\"" + fileName + "\"");
        }

        /// <summary>
        /// Set the focus to the nearest time.
        /// </summary>
        /// <param name="time">The time to target.</param>
        public void SetTime(TimeSpan time)
        {
            // This is an index into the data source, not a grid row handle.
            var atRow = GetTimeRow(time);

            if (atRow < 0) return;

            var atLogRow = m_GridView.GetRowHandle(atRow);
            if (atLogRow < 0) return;

            m_GridView.FocusedRowHandle = atLogRow;
            // Selecting and then clearing leaves the row focused and scrolled into view with no
            // rows selected.
            m_GridView.SelectRow(atLogRow);
            m_GridView.ClearSelection();
			m_GridView.MakeRowVisible(atLogRow);
		}

		/// <summary>
		/// Gets the row closest to the provided time.
		/// </summary>
		/// <param name="time"></param>
		/// <returns></returns>
		private int GetTimeRow(TimeSpan time)
		{
			// A typed list (from either list constructor) is checked first; any other IList, such
			// as the live binding list, goes through the untyped overload, and any other source
			// gives -1.
			if (m_GridControl.DataSource is IList<LogMessage> collection)
				return GetTimeRow(collection, time);
			if (m_GridControl.DataSource is IList list)
				return GetTimeRow(list, time);

			return -1;
		}

		/// <summary>
		/// Gets the row closest to the provided time given a collection.
		/// </summary>
		/// <param name="collection"></param>
		/// <param name="time"></param>
		/// <returns></returns>
		private static int GetTimeRow(IList<LogMessage> collection, TimeSpan time)
		{
			// Linear scan for the first message whose time of day is at or after time, e.g. rows
			// at 10:00:01 and 10:00:05 with time 10:00:03 give index 1; -1 when every row is
			// earlier. Dates are ignored, and the first match in list order is nearest only if the
			// list is in time order.
			for (var i = 0; i < collection.Count; i++)
			{
				var row = collection[i];

				if (row.DT.TimeOfDay >= time)
					return i;
			}

			return -1;
		}

		/// <summary>
		/// Gets the row closest to the provided time given a list.
		/// </summary>
		/// <param name="list"></param>
		/// <param name="time"></param>
		/// <returns></returns>
		private static int GetTimeRow(IList list, TimeSpan time)
        {
			for (var i = 0; i < list.Count; i++)
            {
                // Items that are not LogMessage are skipped but still count toward the returned
                // index.
                if (!(list[i] is LogMessage logMessage)) continue;

                var rowTime = logMessage.DT;

                if (rowTime.TimeOfDay >= time)
                    return i;
            }

            return -1;
        }

        private void OnDataSourceChanged(object sender, EventArgs e)
        {
            // Runs on Load; the live list is bound only when no constructor has already set a
            // source.
            if (m_GridControl.DataSource == null)
            {
                var messages = new SynchronizedBindingList(InMemoryTarget.Messages,
                    SynchronizationContext.Current);
                _lastRowCount = -1;
                m_GridControl.DataSource = messages;
            }
        }

        private void OnCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var rowHandle = e.RowHandle;
            if (rowHandle >= 0)
            {
                // The focused row keeps the grid's default look.
                if (m_GridView.FocusedRowHandle == e.RowHandle) return;

                var row = m_GridView.GetRow(e.RowHandle) as LogMessage;

                if (!(row is LogMessage lm)) return;

                if (lm.LevelInternal == LogLevel.Fatal)
                    e.Appearance.BackColor = _clrFatal;
                else if (lm.LevelInternal == LogLevel.Error)
                    e.Appearance.BackColor = _clrError;
                else if (lm.LevelInternal == LogLevel.Debug)
                    e.Appearance.ForeColor = _clrLogRow;
                else if (lm.LevelInternal == LogLevel.Trace)
                    e.Appearance.ForeColor = _clrLogRow;
                else if (lm.LevelInternal == LogLevel.Warn)
                    e.Appearance.BackColor = _clrWarn;
            }

            return;
        }

        private void OnGridControlRowCountChanged(object sender, EventArgs e)
        {
            // If the row that was last before the change is visible, the user is at the bottom and
            // the view jumps to the new end; otherwise the scroll position is kept.
            var prevRow = m_GridView.GetVisibleRowHandle(_lastRowCount -1);
            if (m_GridView.IsRowVisible(prevRow) == RowVisibleState.Visible)
                ScrollToEnd();

            _lastRowCount = m_GridView.RowCount;
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Determine if the key is CTRL+C (copy)
            if (e.Control && e.KeyCode == Keys.C)
                Clipboard.SetText(m_GridView.GetSelectedRowsAsText(null).Item2, TextDataFormat.Text);
        }



        private void OnDoubleClick(object sender, EventArgs e)
        {
			// Clicks that do not land on a data row are ignored.
			var args = DXMouseEventArgs.GetMouseArgs(m_GridControl, e);
			var hit = m_GridView.CalcHitInfo(args.Location);
	        var r = hit.InDataRow;
	        if (!r) return;

			var item = m_GridView.GetRow(hit.RowHandle) as LogMessage;
            if (item != null) OnTimeSelected(item.DT.TimeOfDay);
        }

        private void OnShowFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowFile();
        }

        protected virtual void OnTimeSelected(TimeSpan time)
        {
            TimeSelected?.Invoke(this, new TimeSelectedEventArgs(time));
        }

	    /// <summary>
	    /// Reads lazily with the system default encoding; a missing file yields nothing. Lines that
	    /// do not parse as a header are appended, on a new line, to the message before them, and
	    /// those before the first header are dropped.
	    /// </summary>
	    public static IEnumerable<LogMessage> LoadMessagesFromFile(string filename)
	    {
		    string line;
		    LogMessage logMessage = null, currentLogMessage = null;

		    if (!File.Exists(filename))
			    yield break;

		    using (var reader = File.ReadLines(filename, Encoding.Default).GetEnumerator())
		    {
			    while (reader.MoveNext())
			    {
				    line = reader.Current;

				    currentLogMessage = ParseLogMessage(line);
				    if (currentLogMessage == null)
				    {
					    if (logMessage != null) logMessage.Message += Environment.NewLine + line;
					    continue;
				    }

				    if (logMessage == null)
				    {
					    logMessage = currentLogMessage;
					    continue;
				    }

				    // A message is yielded only when the next header starts, because lines that
				    // follow may still belong to it.
				    yield return logMessage;
				    logMessage = currentLogMessage;
				}

				// The last message has no following header, so it is yielded after the loop.
				if (logMessage != null) yield return logMessage;
	        }
	    }

        /// <summary>
        /// Expects "timestamp|level|text": for "&lt;timestamp&gt;|Warn|Disk low" the level is Warn
        /// and the message is "Disk low". The text may hold more '|' characters. Null means the
        /// line is not a header.
        /// </summary>
        private static LogMessage ParseLogMessage(string value)
        {
            int a = value.IndexOf(@"|", StringComparison.InvariantCulture);
            if (a == -1) return null;

            string dt = value.Substring(0, a);
            if (string.IsNullOrWhiteSpace(dt)) return null;
            // DateTime.TryParse uses the current culture, so the timestamp must match it.
            if (!DateTime.TryParse(dt, out DateTime time)) return null;

            int b = value.IndexOf(@"|", a + 1, StringComparison.InvariantCulture);
            if (b == -1) return null;

            string levelString = value.Substring((a + 1), (b - a - 1));
            if (!GetLogLevel(levelString, out LogLevel level)) return null;

            string remaining = value.Substring((b + 1));
            return new LogMessage(time, levelString, level, remaining);

        }

        /// <summary>
        /// Matches the six level names without regard to case; on any other text it returns false
        /// and leaves level as Off.
        /// </summary>
        private static bool GetLogLevel(string value, out LogLevel level)
        {
            level = LogLevel.Off;
            if (@"Trace".Equals(value, StringComparison.InvariantCultureIgnoreCase))
                level = LogLevel.Trace;
	        else if (@"Debug".Equals(value, StringComparison.InvariantCultureIgnoreCase))
				level = LogLevel.Debug;
	        else if (@"Info".Equals(value, StringComparison.InvariantCultureIgnoreCase))
				level = LogLevel.Info;
	        else if (@"Warn".Equals(value, StringComparison.InvariantCultureIgnoreCase))
				level = LogLevel.Warn;
	        else if (@"Error".Equals(value, StringComparison.InvariantCultureIgnoreCase))
				level = LogLevel.Error;
	        else if (@"Fatal".Equals(value, StringComparison.InvariantCultureIgnoreCase))
				level = LogLevel.Fatal;
	        else return false;

			return true;
        }
    }
}
