/*
 * Shows per-device loading progress in a DevExpress grid, with a scrolling text log below it, as a
 * WinForms control implementing IDevicePanel. Callers on any thread push a whole device dictionary
 * through LoadItems, single-device updates through AddItem, log lines through StartLoading and the
 * loader state through State. Each call is marshalled to the UI thread with Invoke and silently
 * dropped if the control is disposing, has no handle yet, or throws. LoadItems rebinds the grid
 * and rebuilds _serials, the serial-to-row-handle map that AddItem needs in order to refresh a
 * single row. Custom-draw handlers paint progress bars, state icons and footer totals from _items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using AGInterfaces;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraGrid;
using AutoGRAPHShell.UI.Properties;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using System.ComponentModel;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProviderServer : UserControl, IDevicePanel
    {
        /// <summary>
        /// Cap on log lines kept; once reached, every new entry drops the oldest line, so the count
        /// stays at this value.
        /// </summary>
        const int _maxLines = 500;
        /// <summary>
        /// Counts appended log lines and stops growing at _maxLines.
        /// </summary>
        int _countLinesLog;

        public string Host { get; set; }

        public int Progress { get; set; }

        /// <summary>
        /// An unknown serial yields a new placeholder item built from zero, null and empty
        /// arguments instead of throwing.
        /// </summary>
        PDeviceItem IDevicePanel.this[int serial] => _items.TryGetValue(serial, out var v) ? v : new PDeviceItem(0, null, "", 0);
        PDeviceItem[] IDevicePanel.GetItems() => _items.Values.ToArray();

        IDeviceProviderView _view;

        IDeviceProviderView IDevicePanel.View
        {
            get { return _view; }
            set { _view = value; }
        }

        internal IAutoGRAPHShell shell;

        #region .Ctor

        /// <summary>
        /// LoadItems replaces this with the caller's dictionary itself; the grid is bound to an
        /// array snapshot of its values.
        /// </summary>
        Dictionary<int, PDeviceItem> _items = new Dictionary<int, PDeviceItem>();
        /// <summary>
        /// Maps each device serial to its grid row handle; rebuilt after every reload and read when
        /// a single device changes.
        /// </summary>
        private readonly Dictionary<int, int> _serials = new Dictionary<int, int>();

        public OnlineDeviceProviderServer()
        {
            InitializeComponent();

            // At runtime the grid is bound to an empty array before the first load arrives, and
            // the control is translated.
            if (DesignMode == false)
            {
                _gridLoader.DataSource = _items.Values.ToArray();
                this.TranslateForm();
            }
        }
        #endregion

        void IDevicePanel.AddItem(PDeviceItem item)
        {
            try
            {
                // Calls made before the handle exists are discarded, not queued.
                if (!Disposing && IsHandleCreated)
                {
                    if (InvokeRequired)
                        Invoke(new Action<PDeviceItem>(_OnOnlineDeviceProviderServer_DevicesChanged), item);
                    else
                        _OnOnlineDeviceProviderServer_DevicesChanged(item);
                }
            }
            catch
            { }
        }

        void IDevicePanel.LoadItems(Dictionary<int, PDeviceItem> devices)
        {
            try
            {
                if (!Disposing && IsHandleCreated)
                {
                    if (InvokeRequired)
                        Invoke(new Action<Dictionary<int, PDeviceItem>>(_OnOnlineDeviceProviderServer_RefreshServer), devices);
                    else
                        _OnOnlineDeviceProviderServer_RefreshServer(devices);
                }
            }
            catch
            { }
        }

        void IDevicePanel.StartLoading(string devices, string time)
        {
            try
            {
                if (!Disposing && IsHandleCreated)
                {
                    if (InvokeRequired)
                        Invoke(new Action<string, string>(_OnUI_OnOnlineDeviceProviderServer_WriteLog), devices, time);
                    else
                        _OnUI_OnOnlineDeviceProviderServer_WriteLog(devices, time);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Stored even when the UI update below is skipped, so the getter always returns the last
        /// value set.
        /// </summary>
        LoaderState recordingOnlineDeviceProviderState;
        private global::System.ComponentModel.IContainer components;

        LoaderState IDevicePanel.State
        {
            get { return recordingOnlineDeviceProviderState; }
            set
            {
                recordingOnlineDeviceProviderState = value;

                try
                {
                    if (Disposing == false)
                    {
                        if (IsHandleCreated != false)
                        {
                            if (InvokeRequired)
                            {
                                Invoke(new Action<LoaderState>(OnRecordingOnlineDeviceProviderStateUIHandler), value);
                            }
                            else
                            {
                                OnRecordingOnlineDeviceProviderStateUIHandler(value);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Only Stopped has an icon; every other state clears it to null. The icon goes on the
        /// hosting tab page header if there is one, otherwise on the group caption.
        /// </summary>
        void OnRecordingOnlineDeviceProviderStateUIHandler(LoaderState e)
        {
            Image img = null;

            switch (e)
            {
                case LoaderState.Stopped:
                    img = Resources.BitmapResource089;
                    break;
            }

            if (Parent is DevExpress.XtraTab.XtraTabPage)
                (Parent as DevExpress.XtraTab.XtraTabPage).Image = img;
            else
                _contLoader.CaptionImage = img;
        }

        public bool ShowCaption
        {
            get => _contLoader.ShowCaption;
            set => _contLoader.ShowCaption = value;
        }

        /// <summary>
        /// The caption is read once on Load, so Host must be set before the control loads.
        /// </summary>
        private void OnOnlineDeviceProviderServer_Load(object sender, EventArgs e)
        {
            _contLoader.Text = Host;
        }


        /// <summary>
        /// Null items are ignored; otherwise the item is marshalled a second time to the UI thread
        /// before the row is refreshed.
        /// </summary>
        void _OnOnlineDeviceProviderServer_DevicesChanged(PDeviceItem e)
        {
            if (e == null)
                return;

            try
            {
                if (!Disposing && IsHandleCreated)
                {
                    if (InvokeRequired)
                        Invoke(new Action<PDeviceItem>(_OnUI_OnOnlineDeviceProviderServer_DevicesChanged), e);
                    else
                        _OnUI_OnOnlineDeviceProviderServer_DevicesChanged(e);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Nulling DataSource before assigning the new array forces a full rebind. The top row and
        /// the focused handle are saved first and restored afterwards, so the user's scroll
        /// position and selection survive a reload.
        /// </summary>
        void _OnOnlineDeviceProviderServer_RefreshServer(Dictionary<int, PDeviceItem> e)
        {
            int firstIndex = 0, indexFocus = 0;
            _items = e;
            PDeviceItem[] vs = _items.Values.ToArray();

            try
            {
                _gridLoader.BeginUpdate();
                firstIndex = _gridViewLoader.TopRowIndex;
                indexFocus = _gridViewLoader.FocusedRowHandle;
                _gridLoader.DataSource = null;
                _gridLoader.DataSource = vs;
                _gridViewLoader.TopRowIndex = firstIndex;
                _gridViewLoader.FocusedRowHandle = indexFocus;
            }
            catch
            {
            }
            finally
            {
                _gridLoader.EndUpdate();
            }

            var s = _serials;
            lock (s)
            {
                _serials.Clear();
                for (int i = 0; i < vs.Length; i++)
                {
                    // Row i of the bound array becomes a row handle via GetRowHandle, so the map
                    // reflects the grid's current ordering.
                    _serials.Add(vs[i].Serial, _gridViewLoader.GetRowHandle(i));
                }
            }
        }

        /// <summary>
        /// Serials absent from the last load are ignored; the passed item is not stored, and only
        /// the row bound at that handle is redrawn.
        /// </summary>
        void _OnUI_OnOnlineDeviceProviderServer_DevicesChanged(PDeviceItem e)
        {
            if (!_serials.TryGetValue(e.Serial, out var handle))
                return;

            try
            {
                // The finally block guarantees EndSort runs even if the refresh throws.
                _gridViewLoader.BeginSort();
                _gridViewLoader.RefreshRow(handle);
                _gridViewLoader.InvalidateFooter();
            }
            finally
            {
                _gridViewLoader.EndSort();
            }
        }

        void _OnUI_OnOnlineDeviceProviderServer_WriteLog(string item, string currentTime)
        {
            if (item == null)
                return;

            // No separator goes before the first entry.
            var newLine = _textLog.Text.Any() ? Environment.NewLine : string.Empty;
            // The "hh" format gives a 12-hour clock.
            var text = newLine + DateTime.Now.ToString("[hh:mm:ss] ") + item;

            // At the cap, everything up to and including the first newline is cut off. For "A⏎B"
            // plus the new text "⏎C", the result is "B⏎C", and the count stays at 500.
            if (_countLinesLog >= _maxLines)
                _textLog.Text = _textLog.Text.Substring(_textLog.Text.IndexOf(Environment.NewLine, StringComparison.Ordinal) + Environment.NewLine.Length) + text;
            else
            {
                _textLog.Text += text;
                _countLinesLog++;
            }

            // Moves the caret to the end so the newest entry is visible.
            _textLog.SelectionStart = _textLog.Text.Length;
            _textLog.ScrollToCaret();
        }

        #region GRID events handlers

        /// <summary>
        /// Translucent fill (alpha 90) so the cell text stays readable under the bar.
        /// </summary>
        readonly Brush _percentBrush = new SolidBrush(Color.FromArgb(90, Color.Silver));
        private void _gridViewLoader_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Negative handles are not data rows.
            if (e.RowHandle < 0)
                return;

            var item = _gridViewLoader.GetRow(e.RowHandle) as PDeviceItem;
            if (item == null)
                return;

            try
            {
                if (e.Column == colCount)
                {
                    // No bar is drawn for a device that has not started or is complete.
                    if (item.Percent == 0 || item.Percent == 100)
                        return;
                    // The bar width is proportional to Percent; for example, a 65 px cell at 40
                    // gives 26 px.
                    var percentSize = (int)(e.Bounds.Width * (double)item.Percent / 100);
                    if (percentSize == 0)
                        return;
                    e.Graphics.FillRectangle(_percentBrush, e.Bounds.Left, e.Bounds.Top, percentSize, e.Bounds.Height);
                }
                else if (e.Column == colPercent)
                {
                    Image image = null;
                    // States other than these three draw no icon.
                    switch ((DeviceItemState) item.State)
                    {
                        case DeviceItemState.Waiting:
                            image = Resources.BitmapResource005;
                            break;
                        case DeviceItemState.BillingDisabled:
                            image = Resources.BitmapResource102;
                            break;
                        case DeviceItemState.OK:
                            image = Resources.BitmapResource098;
                            break;
                    }

                    if (image == null)
                        return;

                    // The icon is centred horizontally; for example, a 22 px cell with a 16 px
                    // image starts 3 px in.
                    e.Graphics.DrawImageUnscaled(image,
                        e.Bounds.Left + (e.Bounds.Width - image.Width) / 2,
                        e.Bounds.Top);
                }
            }
            catch
            {
            }
        }

        private void _gridViewLoader_CustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            // Clears the footers when there are no items.
            if (_items == null || !_items.Any())
            {
                e.Info.DisplayText = "";
                return;
            }

            try
            {
                if (e.Column == colCount)
                {
                    // The Count footer shows total received over total expected. For example, Recv
                    // values 30 and 20 against 100 expected give "50.0%"; if the expected total is
                    // zero, the footer is left blank.
                    var totalExpected = _items.Sum((x) => x.Value.Expected);
                    if (totalExpected > 0)
                    {
                        var percent = (double) _items.Sum((x) => x.Value.Recv) / totalExpected * 100;

                        e.Info.DisplayText = percent.ToString("F1") + "%";
                    }
                    else
                        e.Info.DisplayText = "";
                }
                else if (e.Column == colRecv)
                {
                    // The Received footer's text is replaced with the sum of RecvTotalKB, shown to
                    // one decimal.
                    e.Info.DisplayText = _items.Sum((x) => x.Value.RecvTotalKB).ToString("F1");
                }
            }
            catch
            {
            }
        }

        #endregion
    }
}
