/*
 * Shows NLog messages in a read-only DevExpress grid. The rows come from a caller's list, from a
 * log file parsed line by line, or, when neither is given, from the live in-memory message list,
 * which is bound on Load. In a file, a line shaped "time|level|text" starts a new message and any
 * other line is appended to the previous message. Rows are tinted by level, and Ctrl+C copies the
 * selected rows. Double-clicking a row raises TimeSelected with its time of day, while SetTime
 * does the reverse and selects the first row at or after a given time. The context menu opens
 * Explorer on the shown file, or on the file rendered by the NLog target named "file".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using NLog;
using NLog.Targets;
using Application=System.Windows.Forms.Application;
using AutoScaleMode=System.Windows.Forms.AutoScaleMode;
using Clipboard=System.Windows.Forms.Clipboard;
using Control=System.Windows.Forms.Control;
using Cursors=System.Windows.Forms.Cursors;
using DockStyle=System.Windows.Forms.DockStyle;
using Keys=System.Windows.Forms.Keys;
using KeyEventArgs=System.Windows.Forms.KeyEventArgs;
using TextDataFormat=System.Windows.Forms.TextDataFormat;

namespace AutoGRAPHShell.UI.EventLog
{
    public partial class EventLogControl : XtraUserControl
    {
        /// <summary>
        /// Splits only at the first two pipes, so "10:15:00|warn|a|b" yields level Warn and text
        /// "a|b". A null result means either separator is missing, the time is blank or unparsable,
        /// or the level is unknown; LoadMessagesFromFile treats that line as a continuation.
        /// </summary>
        private static LogMessage ParseLogMessage(string input)
        {
            int timeEnd = input.IndexOf("|", StringComparison.InvariantCulture);
            if (timeEnd == -1)
                return null;
            string sTime = input.Substring(0, timeEnd);
            if (string.IsNullOrWhiteSpace(sTime))
                return null;
            DateTime parsedDate;
            // TryParse uses the current culture, so the accepted time formats follow the machine's
            // settings. A time with no date parses as that time on today's date.
            if (!DateTime.TryParse(sTime, out parsedDate))
                return null;
            int levelEnd = input.IndexOf("|", timeEnd + 1, StringComparison.InvariantCulture);
            if (levelEnd == -1)
                return null;
            string sLogLevel = input.Substring(timeEnd + 1, levelEnd - timeEnd - 1);
            NLog.LogLevel level;
            if (!TryParse(sLogLevel, out level))
                return null;
            string sMessage = input.Substring(levelEnd + 1);
            return new LogMessage(
                parsedDate,
                sLogLevel,
                level,
                sMessage);
        }

        /// <summary>
        /// Matches the six NLog level names regardless of case; "Off" is not accepted, and on
        /// failure level stays Off.
        /// </summary>
        private static bool TryParse(string text, out NLog.LogLevel level)
        {
            level = LogLevel.Off;
            if ("Trace".Equals(text, StringComparison.InvariantCultureIgnoreCase))
            {
                level = LogLevel.Trace;
                return true;
            }
            if ("Debug".Equals(text, StringComparison.InvariantCultureIgnoreCase))
            {
                level = LogLevel.Debug;
                return true;
            }
            if ("Info".Equals(text, StringComparison.InvariantCultureIgnoreCase))
            {
                level = LogLevel.Info;
                return true;
            }
            if ("Warn".Equals(text, StringComparison.InvariantCultureIgnoreCase))
            {
                level = LogLevel.Warn;
                return true;
            }
            if ("Error".Equals(text, StringComparison.InvariantCultureIgnoreCase))
            {
                level = LogLevel.Error;
                return true;
            }
            if ("Fatal".Equals(text, StringComparison.InvariantCultureIgnoreCase))
            {
                level = LogLevel.Fatal;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Set only by the file constructor; when it is null, ShowFile falls back to the NLog file
        /// target.
        /// </summary>
        private readonly string _filename;
        /// <summary>
        /// The alpha values 48 and 32 make translucent tints, so Fatal rows are a stronger red than
        /// Error rows.
        /// </summary>
        private readonly Color _fatalColor = Color.FromArgb(48, System.Drawing.Color.Red);
        private readonly Color _errorColor = Color.FromArgb(32, System.Drawing.Color.Red);
        private readonly Color _traceColor = Color.Gray;
        private readonly Color _warnColor = Color.FromArgb(32, System.Drawing.Color.Yellow);
        /// <summary>
        /// The row count seen at the previous RowCountChanged, used to tell whether the former last
        /// row was on screen.
        /// </summary>
        private int _rowCount;

        private System.ComponentModel.IContainer components;
        private GridControl _gc;
        private GridView _gv;
        private GridColumn _colTime;
        private GridColumn _colLevel;
        private GridColumn _colMessage;
        private PopupMenu _messagesMenu;
        private BarButtonItem _showFile;
        private BarManager _barManager;
        private BarDockControl _barDockControlTop;
        private BarDockControl _barDockControlBottom;
        private BarDockControl _barDockControlLeft;
        private BarDockControl _barDockControlRight;
        private ToolTipController _toolTipController;
        private GridColumn _colSource;

        public event EventHandler<TimeSelectedEventArgs> TimeSelected;

        public EventLogControl()
        {
            InitializeComponent();
            // Attaches the popup menu to the grid so that a right-click shows the show-file item.
            _barManager.SetPopupContextMenu(_gc, _messagesMenu);
        }

        public EventLogControl(string caption, IList<LogMessage> messages)
            : this()
        {
            Text = caption;
            _gc.DataSource = messages;
        }

        public EventLogControl(string filename)
            : this()
        {
            _filename = filename;
            Text = Path.GetFileName(filename);
            // LoadMessagesFromFile is lazy, so ToList reads the whole file here; a missing file
            // gives an empty list.
            _gc.DataSource = LoadMessagesFromFile(filename).ToList();
        }

        public void ScrollToEnd()
        {
            // RowCount - 1 is a visible index, so this reaches the last row in the current sort
            // and filter, not the last item in the list.
            int rowHandle = _gv.GetVisibleRowHandle(_gv.RowCount - 1);
            _gv.MakeRowVisible(rowHandle);
        }

        public void ShowFile()
        {
            string fileName = _filename;
            if (fileName == null)
            {
                // Does nothing if the configuration has no target named "file" or that target is
                // not a FileTarget.
                FileTarget fileTarget = LogManager.Configuration.FindTargetByName("file") as FileTarget;
                if (fileTarget == null)
                    return;
                // FileName is a layout, so it is rendered with the current time stamp to resolve
                // date-based names to the current file.
                var logEventInfo = new NLog.LogEventInfo {TimeStamp = DateTime.Now};
                fileName = fileTarget.FileName.Render(logEventInfo);
            }
            if (File.Exists(fileName))
                System.Diagnostics.Process.Start("explorer.exe", "/select," + "\"" + fileName + "\"");
        }

        public void SetTime(TimeSpan time)
        {
            int index = FindMessageIndex(time);
            if (index < 0)
                return;
            // The index refers to the data source, so it must be mapped to a grid row handle; a
            // negative handle is ignored.
            int rowHandle = _gv.GetRowHandle(index);
            if (rowHandle < 0)
                return;
            _gv.FocusedRowHandle = rowHandle;
            // Clearing first matters because multi-select is on; otherwise earlier selections
            // would stay alongside the matched row.
            _gv.ClearSelection();
            _gv.SelectRow(rowHandle);
            _gv.MakeRowVisible(rowHandle);
        }

        private int FindMessageIndex(TimeSpan e)
        {
            if (_gc.DataSource is IList<LogMessage>)
                return FindMessageIndex(_gc.DataSource as IList<LogMessage>, e);
            if (_gc.DataSource is IList)
                return FindMessageIndex(_gc.DataSource as IList, e);
            return -1;
        }

        /// <summary>
        /// A linear scan that compares time of day only. For messages at 09:00, 09:05 and 09:10, a
        /// time of 09:03 returns 1. In a log spanning days, the first day's match wins. An empty
        /// list, or one where every message is earlier, returns -1.
        /// </summary>
        private static int FindMessageIndex(IList<LogMessage> messages, TimeSpan time)
        {
            DateTime dt = default(DateTime);
            for (int index = 0; index < messages.Count; ++index)
            {
                dt = messages[index].DT;
                if (dt.TimeOfDay >= time)
                    return index;
            }
            return -1;
        }

        private void EventLogControl_Load(object sender, EventArgs e)
        {
            // Runs only when no constructor supplied data. The wrapper captures the Load-time
            // SynchronizationContext, which is the UI thread's.
            if (_gc.DataSource == null)
            {
                SynchronizedBindingList messages = new SynchronizedBindingList(AutoGRAPHShell.Classes.InMemoryTarget.Messages, SynchronizationContext.Current);
                _rowCount = -1;
                _gc.DataSource = messages;
            }
        }

        private void _gv_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Negative handles, such as the auto-filter row, get no level colouring.
            if (e.RowHandle < 0)
                return;
            // The focused row keeps the grid's own focus look.
            if (_gv.FocusedRowHandle == e.RowHandle)
                return;
            LogMessage message = _gv.GetRow(e.RowHandle) as LogMessage;
            if (message == null)
                return;
            // Fatal and Error get red backgrounds, Warn gets yellow, Debug and Trace get grey
            // text, and Info keeps the defaults.
            if (message.LevelInternal == LogLevel.Fatal)
                e.Appearance.BackColor = _fatalColor;
            else if (message.LevelInternal == LogLevel.Error)
                e.Appearance.BackColor = _errorColor;
            else if (message.LevelInternal == LogLevel.Debug)
                e.Appearance.ForeColor = _traceColor;
            else if (message.LevelInternal == LogLevel.Trace)
                e.Appearance.ForeColor = _traceColor;
            else if (message.LevelInternal == LogLevel.Warn)
                e.Appearance.BackColor = _warnColor;
        }

        private void _gv_RowCountChanged(object sender, EventArgs e)
        {
            // This is auto-follow. If the row that was last before the change is still visible,
            // the view scrolls to the new end. For example, with 50 rows and visible row 49 on
            // screen, new rows are followed; if the user has scrolled up, the position stays.
            int visibleRowHandle = _gv.GetVisibleRowHandle(_rowCount - 1);
            if (_gv.IsRowVisible(visibleRowHandle) == RowVisibleState.Visible)
                ScrollToEnd();
            _rowCount = _gv.RowCount;
        }

        private void _gv_KeyDown(object sender, KeyEventArgs e)
        {
            Keys keyCode = e.KeyCode;
            // Only Ctrl+C is handled; every other key is left to the grid.
            if (keyCode != Keys.C || !e.Control)
                return;
            Clipboard.SetText(_gv.GetSelectedRowsAsText(null).Item2, TextDataFormat.Text);
        }

        private void _gv_DoubleClick(object sender, EventArgs e)
        {
            // Hit-testing at the mouse position keeps double-clicks on headers, the filter row or
            // empty space from raising the event.
            DXMouseEventArgs mouseEventArgs = DXMouseEventArgs.GetMouseArgs(_gc, e);
            GridHitInfo hitInfo = _gv.CalcHitInfo(mouseEventArgs.Location);
            if (!hitInfo.InDataRow)
                return;
            LogMessage message = _gv.GetRow(hitInfo.RowHandle) as LogMessage;
            if (message == null)
                return;
            // Only the time of day is passed, matching how SetTime compares times.
            OnTimeSelected(message.DT.TimeOfDay);
        }

        private void _showFile_Click(object sender, ItemClickEventArgs e)
        {
            ShowFile();
        }

        protected virtual void OnTimeSelected(TimeSpan time)
        {
            // Copying to a local first keeps an unsubscribe between the check and the call from
            // causing a null invocation.
            EventHandler<TimeSelectedEventArgs> handler = TimeSelected;
            if (handler == null)
                return;
            handler(this, new TimeSelectedEventArgs(time));
        }

        /// <summary>
        /// Each message is held back until the next header line or the end of the file, because
        /// later lines may extend it. Lines before the first header are dropped. For example,
        /// "10:00:00|Error|boom", "  at X()" and "10:00:01|Info|ok" give two messages, the first
        /// with the text "boom", a newline, then "  at X()".
        /// </summary>
        public static IEnumerable<LogMessage> LoadMessagesFromFile(string filename)
        {
            // A missing file yields nothing instead of throwing.
            if (!File.Exists(filename))
                yield break;
            LogMessage message = null;
            foreach (string log in File.ReadLines(filename, System.Text.Encoding.Default))
            {
                LogMessage parsed = ParseLogMessage(log);
                if (parsed != null)
                {
                    if (message != null)
                    {
                        yield return message;
                    }
                    message = parsed;
                }
                else if (message != null)
                {
                    message.Message = message.Message + Environment.NewLine + log;
                }
            }
            // The last message has no following header, so it is emitted here.
            if (message != null)
                yield return message;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip controller, popup menu and bar manager, which were
            // created with it.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a non-editable, multi-select grid with an auto-filter row and four columns, where
        /// the message column filters by "contains". It also adds a popup menu holding the
        /// show-file item and wires the grid events and Load to the handlers in this class.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _gc = new GridControl();
            _gv = new GridView();
            _colTime = new GridColumn();
            _colLevel = new GridColumn();
            _colSource = new GridColumn();
            _colMessage = new GridColumn();
            _toolTipController = new ToolTipController(components);
            _messagesMenu = new PopupMenu(components);
            _showFile = new BarButtonItem();
            _barManager = new BarManager(components);
            _barDockControlTop = new BarDockControl();
            _barDockControlBottom = new BarDockControl();
            _barDockControlLeft = new BarDockControl();
            _barDockControlRight = new BarDockControl();
            ((System.ComponentModel.ISupportInitialize)_gc).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_gv).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_messagesMenu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_barManager).BeginInit();
            SuspendLayout();
            // 
            // _gc
            // 
            _gc.Cursor = Cursors.Default;
            _gc.Dock = DockStyle.Fill;
            _gc.Location = new Point(0, 0);
            _gc.MainView = _gv;
            _gc.Name = StringDecoder.DecodeString("", 61222);
            _gc.Size = new Size(981, 587);
            _gc.TabIndex = 0;
            _gc.ToolTipController = _toolTipController;
            _gc.ViewCollection.AddRange(new BaseView[] { _gv });
            // 
            // _gv
            // 
            _gv.Columns.AddRange(new GridColumn[] { _colTime, _colLevel, _colSource, _colMessage });
            _gv.FocusRectStyle = DrawFocusRectStyle.RowFullFocus;
            _gv.GridControl = _gc;
            _gv.Name = StringDecoder.DecodeString("", 61848);
            _gv.OptionsBehavior.Editable = false;
            _gv.OptionsSelection.EnableAppearanceFocusedCell = false;
            _gv.OptionsSelection.MultiSelect = true;
            _gv.OptionsView.ShowAutoFilterRow = true;
            _gv.OptionsView.ShowDetailButtons = false;
            _gv.OptionsView.ShowGroupPanel = false;
            _gv.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            _gv.OptionsView.ShowIndicator = false;
            _gv.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            _gv.CustomDrawCell += _gv_CustomDrawCell;
            _gv.KeyDown += _gv_KeyDown;
            _gv.DoubleClick += _gv_DoubleClick;
            _gv.RowCountChanged += _gv_RowCountChanged;
            // 
            // _colTime
            // 
            _colTime.AppearanceHeader.Options.UseTextOptions = true;
            _colTime.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            _colTime.Caption = StringDecoder.DecodeString("", 58375);
            _colTime.DisplayFormat.FormatString = StringDecoder.DecodeString("", 59317);
            _colTime.DisplayFormat.FormatType = FormatType.DateTime;
            _colTime.FieldName = StringDecoder.DecodeString("", 59497);
            _colTime.Name = StringDecoder.DecodeString("", 62520);
            _colTime.OptionsColumn.FixedWidth = true;
            _colTime.Visible = true;
            _colTime.VisibleIndex = 0;
            _colTime.Width = 90;
            // 
            // _colLevel
            // 
            _colLevel.AppearanceHeader.Options.UseTextOptions = true;
            _colLevel.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            _colLevel.Caption = StringDecoder.DecodeString("", 59782);
            _colLevel.FieldName = StringDecoder.DecodeString("", 59782);
            _colLevel.Name = StringDecoder.DecodeString("", 60117);
            _colLevel.OptionsColumn.AllowSort = DefaultBoolean.False;
            _colLevel.OptionsColumn.FixedWidth = true;
            _colLevel.Visible = true;
            _colLevel.VisibleIndex = 1;
            _colLevel.Width = 90;
            // 
            // _colSource
            // 
            _colSource.AppearanceHeader.Options.UseTextOptions = true;
            _colSource.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            _colSource.Caption = StringDecoder.DecodeString("", 62352);
            _colSource.FieldName = StringDecoder.DecodeString("", 58260);
            _colSource.Name = StringDecoder.DecodeString("", 57657);
            _colSource.OptionsColumn.AllowSort = DefaultBoolean.False;
            _colSource.OptionsColumn.FixedWidth = true;
            _colSource.Visible = true;
            _colSource.VisibleIndex = 2;
            _colSource.Width = 126;
            // 
            // _colMessage
            // 
            _colMessage.Caption = StringDecoder.DecodeString("", 60696);
            _colMessage.FieldName = StringDecoder.DecodeString("", 60696);
            _colMessage.Name = StringDecoder.DecodeString("", 58117);
            _colMessage.OptionsColumn.AllowSort = DefaultBoolean.False;
            _colMessage.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
            _colMessage.Visible = true;
            _colMessage.VisibleIndex = 3;
            _colMessage.Width = 579;
            // 
            // _toolTipController
            // 
            _toolTipController.AutoPopDelay = 20000;
            _toolTipController.CloseOnClick = DefaultBoolean.True;
            _toolTipController.ToolTipLocation = ToolTipLocation.Fixed;
            // 
            // _messagesMenu
            // 
            _messagesMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(_showFile) });
            _messagesMenu.Manager = _barManager;
            _messagesMenu.Name = StringDecoder.DecodeString("", 61223);
            // 
            // _showFile
            // 
            _showFile.Caption = StringDecoder.DecodeString("", 61735);
            _showFile.Id = 0;
            _showFile.Name = StringDecoder.DecodeString("", 59899);
            _showFile.ItemClick += _showFile_Click;
            // 
            // _barManager
            // 
            _barManager.DockControls.Add(_barDockControlTop);
            _barManager.DockControls.Add(_barDockControlBottom);
            _barManager.DockControls.Add(_barDockControlLeft);
            _barManager.DockControls.Add(_barDockControlRight);
            _barManager.Form = this;
            _barManager.Items.AddRange(new BarItem[] { _showFile });
            _barManager.MaxItemId = 3;
            // 
            // _barDockControlTop
            // 
            _barDockControlTop.CausesValidation = false;
            _barDockControlTop.Dock = DockStyle.Top;
            _barDockControlTop.Location = new Point(0, 0);
            _barDockControlTop.Manager = _barManager;
            _barDockControlTop.Size = new Size(981, 0);
            // 
            // _barDockControlBottom
            // 
            _barDockControlBottom.CausesValidation = false;
            _barDockControlBottom.Dock = DockStyle.Bottom;
            _barDockControlBottom.Location = new Point(0, 587);
            _barDockControlBottom.Manager = _barManager;
            _barDockControlBottom.Size = new Size(981, 0);
            // 
            // _barDockControlLeft
            // 
            _barDockControlLeft.CausesValidation = false;
            _barDockControlLeft.Dock = DockStyle.Left;
            _barDockControlLeft.Location = new Point(0, 0);
            _barDockControlLeft.Manager = _barManager;
            _barDockControlLeft.Size = new Size(0, 587);
            // 
            // _barDockControlRight
            // 
            _barDockControlRight.CausesValidation = false;
            _barDockControlRight.Dock = DockStyle.Right;
            _barDockControlRight.Location = new Point(981, 0);
            _barDockControlRight.Manager = _barManager;
            _barDockControlRight.Size = new Size(0, 587);
            // 
            // EventLogControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_gc);
            Controls.Add(_barDockControlLeft);
            Controls.Add(_barDockControlRight);
            Controls.Add(_barDockControlBottom);
            Controls.Add(_barDockControlTop);
            Name = StringDecoder.DecodeString("", 57717);
            Size = new Size(981, 587);
            Load += EventLogControl_Load;
            ((System.ComponentModel.ISupportInitialize)_gc).EndInit();
            ((System.ComponentModel.ISupportInitialize)_gv).EndInit();
            ((System.ComponentModel.ISupportInitialize)_messagesMenu).EndInit();
            ((System.ComponentModel.ISupportInitialize)_barManager).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
