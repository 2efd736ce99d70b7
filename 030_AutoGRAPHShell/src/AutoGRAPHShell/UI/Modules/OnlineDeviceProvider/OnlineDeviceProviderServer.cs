/*
 * A WinForms control that lists online devices in a DevExpress grid, drawing a progress bar, a
 * status icon and footer totals for each device, with a timestamped log of at most 500 lines below
 * a splitter. It implements DeviceContext: callers push a whole device dictionary through
 * ItemsUpdate, single-device changes through DeviceItemUpdate, log text through Write and the
 * loader state through LoaderState. Each of these returns early if the control is disposing or has
 * no handle, moves the work to the UI thread with Invoke when needed, and swallows any exception.
 * ApplyItems replaces _items and rebuilds _rowHandles, the map from serial to row handle that
 * single-row refreshes depend on, so an update for a serial that was not in the last ApplyItems is
 * ignored. Double-clicking a row sends the device ID to every shell module that is an
 * IDeviceSelector.
 */
#region

#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Properties;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

#endregion

#endregion

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public class OnlineDeviceProviderServer : UserControl, DeviceContext
    {
        /// <summary>
        /// Once this many writes are in the log, each new write removes the oldest line.
        /// </summary>
        private const int MaxLogLines = 500;
        /// <summary>
        /// Counts up to MaxLogLines and then stays there, because after that each write removes one
        /// line and adds one.
        /// </summary>
        private int _lineCount;
        private string _host;
        private int _progress;
        private LoaderState _loaderState;
        private IDeviceProviderView _providerView;
        internal IAutoGRAPHShell Shell;
        /// <summary>
        /// ApplyItems replaces this with the caller's dictionary itself, not a copy, and the footer
        /// sums read it whenever the footer is painted.
        /// </summary>
        private Dictionary<int, PDeviceItem> _items = new Dictionary<int, PDeviceItem>();

        /// <summary>
        /// Maps serial to grid row handle. ApplyItems rebuilds it while holding a Monitor lock on
        /// the dictionary itself, and the row refreshes read it.
        /// </summary>
        private readonly Dictionary<int, int> _rowHandles = new Dictionary<int, int>();
        /// <summary>
        /// Alpha 90 makes the silver progress fill translucent.
        /// </summary>
        private readonly Brush _progressBrush = new SolidBrush(Color.FromArgb(90, Color.Silver));

        public OnlineDeviceProviderServer()
        {
            InitializeComponent();
            if (DesignMode) return;
            // The grid is bound to an array snapshot, so later changes to _items show only after
            // ApplyItems rebinds.
            gridControl1.DataSource = _items.Values.ToArray();
            this.TranslateForm();
        }

        public string Host
        {
            get => _host;
            set => _host = value;
        }

        public int Progress
        {
            get => _progress;
            set => _progress = value;
        }

        #region Implementation of DeviceContext

        /// <summary>
        /// An unknown serial returns a new zero-valued placeholder item instead of null.
        /// </summary>
        PDeviceItem DeviceContext.this[int serial] =>
            !_items.TryGetValue(serial, out var result)
                ? new PDeviceItem(0, null, "", 0)
                : result;

        PDeviceItem[] DeviceContext.Items() => _items.Values.ToArray();

        IDeviceProviderView DeviceContext.ProxyWorking
        {
            get => _providerView;
            set => _providerView = value;
        }

        LoaderState DeviceContext.LoaderState
        {
            get => _loaderState;
            // The state is stored before the UI checks, so the getter reports it even when the
            // icon cannot be updated.
            set
            {
                // Устанавливаем значок
                _loaderState = value;

                try
                {
                    // Проверим не в состоянии ли мы ликвидации
                    if (Disposing || !IsHandleCreated) return;

                    // Invoke is synchronous: the calling thread waits until the UI thread has
                    // applied the icon.
                    if (InvokeRequired) Invoke(new Action<LoaderState>(ApplyLoaderState), value);
                    else ApplyLoaderState(value);
                }
                catch
                {
                }
            }
        }


        private void ApplyLoaderState(LoaderState state)
        {
            // Only LoaderState.False shows an icon; any other state clears it.
            var image = state == LoaderState.False ? Resources.wma : null;

            // Значок показываем на закладке, если панель размещена на ней, иначе в заголовке группы
            if (Parent is XtraTabPage)
                (Parent as XtraTabPage).Image = image;
            else
                groupControl1.CaptionImage = image;
        }

        public bool ShowCaption
        {
            get => groupControl1.ShowCaption;
            set => groupControl1.ShowCaption = value;
        }

        #endregion

        #region Обработчики событий

        /// <summary>
        /// The caption is taken from Host once, at Load, so Host must be set before the control
        /// loads.
        /// </summary>
        private void OnlineDeviceProviderServer_Load(object sender, EventArgs e) => groupControl1.Text = Host;

        void DeviceContext.DeviceItemUpdate(PDeviceItem item)
        {
            try
            {
                // Проверка в состоянии ликвидации
                if (Disposing || !IsHandleCreated) return;

                // UpdateItem checks again for disposal and for the UI thread, and then refreshes a
                // single row.
                if (InvokeRequired) Invoke(new Action<PDeviceItem>(UpdateItem), item);
                else UpdateItem(item);
            }
            catch
            {
            }
        }

        void DeviceContext.ItemsUpdate(Dictionary<int, PDeviceItem> items)
        {
            try
            {
                // Проверка в состоянии ликвидации
                if (Disposing || !IsHandleCreated) return;

                if (InvokeRequired) Invoke(new Action<Dictionary<int, PDeviceItem>>(ApplyItems), items);
                else ApplyItems(items);
            }
            catch
            {
            }
        }

        private void ApplyItems(Dictionary<int, PDeviceItem> items)
        {
            _items = items;

            // One snapshot serves both as the data source and as the source of indexes for the
            // row-handle map, so the two always agree.
            var data = _items.Values.ToArray();
            try
            {
                // The finally block calls EndUpdate even if rebinding throws, so the grid does not
                // stay frozen.
                gridControl1.BeginUpdate();

                // Сохраним текущие параметры
                var topRowIndex = gridView1.TopRowIndex;
                var focusedRowHandle = gridView1.FocusedRowHandle;

                // Setting null first makes the grid drop the old array before it binds the new
                // one.
                gridControl1.DataSource = null;
                gridControl1.DataSource = data;

                // Scroll and focus are restored by position, not by device, so if the order
                // changes the focus can land on a different device.
                gridView1.TopRowIndex = topRowIndex;
                gridView1.FocusedRowHandle = focusedRowHandle;
            }
            catch
            {
            }
            finally
            {
                //Завершим обновление
                gridControl1.EndUpdate();
            }

            // Ускорим доступ к записям
            var dict = _rowHandles;

            var locked = false;

            try
            {
                // The ref flag records whether the lock was taken, so the finally block releases
                // it only if it was.
                Monitor.Enter((dict), ref locked);

                dict.Clear();
                // GetRowHandle turns each index in the data source into a row handle, so lookups
                // still work when the grid is sorted. A repeated Serial makes Add throw, which
                // leaves the map partly filled and sends the exception up to the caller's catch.
                for (var i = 0; i < data.Length; i++)
                    dict.Add(data[i].Serial, gridView1.GetRowHandle(i));
            }
            finally
            {
                if (locked) Monitor.Exit(dict);
            }
        }

        private void UpdateItem(PDeviceItem item)
        {
            if (item == null) return;

            try
            {
                // Проверка в состоянии ликвидации
                if (Disposing || !IsHandleCreated) return;

                if (InvokeRequired) Invoke(new Action<PDeviceItem>(RefreshItemRow), item);
                else
                {
                    // A serial missing from the map is ignored, so the row is not refreshed.
                    if (!_rowHandles.TryGetValue(item.Serial, out var rh)) return;

                    try
                    {
                        // Wrapping the refresh in BeginSort and EndSort makes the grid re-sort
                        // once, afterwards, and the finally block always calls EndSort.
                        gridView1.BeginSort();

                        // обновляем записи
                        gridView1.RefreshRow(rh);

                        // Обновляем футер
                        gridView1.InvalidateFooter();
                    }
                    finally
                    {
                        gridView1.EndSort();
                    }
                }
            }
            catch
            {
            }
        }

        void DeviceContext.Write(string text, string matchingString)
        {
            try
            {
                if (Disposing || !IsHandleCreated) return;

                if (InvokeRequired) Invoke(new Action<string, string>(WriteLine), text, matchingString);
                else WriteLine(text, matchingString);
            }
            catch
            {
            }
        }

        private void WriteLine(string text, string matchingString)
        {
            if (text == null) return;

            // The newline is added only when the log already has text, so the first entry has no
            // blank line above it. The "zzz" specifier writes the UTC offset, such as +03:00.
            var insertString = (string.IsNullOrEmpty(memoEdit1.Text)
                ? string.Empty
                : Environment.NewLine) + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss.zzz ") + text;

            // At the limit, everything up to and including the first newline is cut. For example,
            // "A⏎B⏎…" becomes "B⏎…⏎new", so the line count stays at 500.
            if (_lineCount >= MaxLogLines)
            {
                memoEdit1.Text = memoEdit1.Text.Substring(
                                     memoEdit1.Text.IndexOf(Environment.NewLine, StringComparison.Ordinal) +
                                     Environment.NewLine.Length) +
                                 insertString;
            }
            else
            {
                _lineCount++;
                memoEdit1.Text += insertString;
            }

            // Moving the caret to the end and scrolling keeps the newest entry in view.
            memoEdit1.SelectionStart = memoEdit1.Text.Length;
            memoEdit1.ScrollToCaret();
        }

        private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var handle = e.RowHandle;

            // Negative handles are special grid rows with no device behind them.
            if (handle < 0) return;

            var item = gridView1.GetRow(handle) as PDeviceItem;

            if (item == null) return;

            // Draws the filled rectangle for the progress bar in the Percent column.
            void Lines(Graphics graphics, Brush brush, int x, int y, int width, int height)
            {
                graphics.FillRectangle(brush, x, y, width, height);
            }

            try
            {
                var column = e.Column;
                if (column == gridColumn3)
                {
                    var percent = item.Percent;
                    // No bar is drawn at 0% or at 100%. For example, a 65-pixel cell at 40% gives
                    // a fill 65*40/100 = 26 pixels wide.
                    if (percent != 0 && percent != 100)
                    {
                        // Ширина полосы прогресса
                        var i = (int) (e.Bounds.Width * item.Percent / 100d);

                        // A fill that rounds down to 0 pixels is skipped, for example 1% of 65
                        // pixels.
                        if (i == 0) return;

                        Lines(e.Graphics, _progressBrush, e.Bounds.Left, e.Bounds.Top, i, e.Bounds.Height);
                    }
                }

                // Колонка состояния
                else if (e.Column == gridColumn5)
                {
                    // Ищем рисунок по состоянию
                    Image image = null;
                    // The status column has no FieldName and is drawn only here. States other than
                    // these three get no icon.
                    switch ((DeviceItemState) item.State)
                    {
                        case DeviceItemState.Waiting:
                            image = Resources.wha;
                            break;
                        case DeviceItemState.BillingDisabled:
                            image = Resources.wnh;
                            break;
                        case DeviceItemState.OK:
                            image = Resources.wmu;
                            break;
                    }

                    if (image == null) return;

                    // The icon is drawn at its own size, centred horizontally and aligned to the
                    // top of the 22-pixel cell.
                    e.Graphics.DrawImageUnscaled(image, e.Bounds.Left + (e.Bounds.Width - image.Width) / 2,
                        e.Bounds.Top);
                }
            }
            catch
            {
            }
        }

        private void gridView1_CustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            // With no items, every footer is drawn blank, including the Count summary on Serial.
            if (_items == null || !_items.Any())
            {
                e.Info.DisplayText = "";
                return;
            }

            try
            {
                // Only the Percent and RecvTotalKB footers are replaced here. RecvTotalKB shows
                // the sum formatted as N2, and the other summaries keep their designer settings.
                var column = e.Column;
                if (column == gridColumn3)
                {
                    // Процент полученных данных
                    var expected = _items.Sum(pair => pair.Value.Expected);
                    if (expected > 0)
                    {
                        // The overall percentage is total received divided by total expected, so
                        // it is weighted by volume. For example, 30 of 100 and 10 of 100 give
                        // 40/200 = 20.00%. The expected > 0 check prevents a division by zero.
                        var z = _items.Sum(pair => pair.Value.Recv) / (double) expected * 100;
                        e.Info.DisplayText = z.ToString("N2") + "%";
                    }
                    else
                        e.Info.DisplayText = "";
                }
                else if (e.Column == gridColumn4)
                {
                    // Отображаем объём полученных данных (в КБайт)
                    e.Info.DisplayText = _items.Sum(pair => pair.Value.RecvTotalKB).ToString("N2");
                }
            }
            catch
            {
            }
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            var item = gridView1.GetFocusedRow() as PDeviceItem;
            if (item == null) return;

            // Finds every module that is an IDeviceSelector and, through each module's own
            // provider, asks it to select this device ID as the current source.
            var infos = Shell.GetModulesGuidArray(elem => elem is IDeviceSelector)
                .Select(result => Shell.GetModuleInfo(result));

            foreach (var info in infos)
                Shell.ExecuteByAnotherProvider(
                    autoGRAPHShell =>
                    {
                        ((global::AGInterfaces.UI.IDeviceSelector) autoGRAPHShell.module).SetCurrentGroupOrDevice(
                            (global::AGInterfaces.UI.IAutoGRAPHShell) autoGRAPHShell, item.ID, SourceType.Current);
                        return null;
                    }, info.GUID);
        }

        /// <summary>
        /// Does the same as the UI-thread branch of UpdateItem, and runs when UpdateItem was called
        /// from another thread.
        /// </summary>
        private void RefreshItemRow(PDeviceItem item)
        {
            if (!_rowHandles.TryGetValue(item.Serial, out var rh)) return;

            try
            {
                gridView1.BeginSort();

                // обновляем записи
                gridView1.RefreshRow(rh);

                // Обновляем футер
                gridView1.InvalidateFooter();
            }
            finally
            {
                gridView1.EndSort();
            }
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not from the
            // finalizer.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid fills the group box, with the splitter and the log docked at the bottom. A
        /// format condition greys Recv cells whose value is 0. The VisibleIndex values give the
        /// display order Serial, Recv, Percent, Volume, Status, ID, Name. The grid events and Load
        /// are hooked up here.
        /// </summary>
        private void InitializeComponent()
        {
            var styleFormatCondition1 = new StyleFormatCondition();
            gridColumn2 = new GridColumn();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            gridColumn7 = new GridColumn();
            gridColumn6 = new GridColumn();
            gridColumn1 = new GridColumn();
            gridColumn3 = new GridColumn();
            gridColumn4 = new GridColumn();
            gridColumn5 = new GridColumn();
            memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            splitter1 = new DevExpress.XtraEditors.SplitterControl();
            ((System.ComponentModel.ISupportInitialize) groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize) gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize) memoEdit1.Properties).BeginInit();
            SuspendLayout();
            // 
            // styleFormatCondition1
            // 
            styleFormatCondition1.Appearance.ForeColor = Color.Silver;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.Column = gridColumn2;
            styleFormatCondition1.Condition = FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = 0;
            // 
            // groupControl1
            // 
            groupControl1.CaptionImagePadding = new System.Windows.Forms.Padding(-8, 0, 0, 0);
            groupControl1.Controls.Add(gridControl1);
            groupControl1.Controls.Add(splitter1);
            groupControl1.Controls.Add(memoEdit1);
            groupControl1.Dock = DockStyle.Fill;
            groupControl1.Location = new Point(0, 0);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new Size(494, 373);
            groupControl1.TabIndex = 0;
            // 
            // gridControl1
            // 
            gridControl1.Cursor = Cursors.Default;
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.Location = new Point(2, 20);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new Size(490, 272);
            gridControl1.TabIndex = 0;
            gridControl1.ViewCollection.AddRange(new BaseView[] {gridView1});
            // 
            // gridView1
            // 
            gridView1.Columns.AddRange(new[]
            {
                gridColumn7, gridColumn6, gridColumn1, gridColumn2, gridColumn3, gridColumn4, gridColumn5
            });
            gridView1.FormatConditions.AddRange(new[] {styleFormatCondition1});
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsBehavior.ReadOnly = true;
            gridView1.OptionsView.ShowDetailButtons = false;
            gridView1.OptionsView.ShowFooter = true;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.OptionsView.ShowIndicator = false;
            gridView1.CustomDrawCell += gridView1_CustomDrawCell;
            gridView1.CustomDrawFooterCell += gridView1_CustomDrawFooterCell;
            gridView1.DoubleClick += gridView1_DoubleClick;
            // 
            // gridColumn7
            // 
            gridColumn7.Caption = @"Наименование";
            gridColumn7.FieldName = "Name";
            gridColumn7.Name = "DeviceName";
            gridColumn7.Visible = true;
            gridColumn7.VisibleIndex = 6;
            gridColumn7.Width = 98;
            // 
            // gridColumn6
            // 
            gridColumn6.Caption = "ID";
            gridColumn6.FieldName = "ID";
            gridColumn6.Name = "ID";
            gridColumn6.Visible = true;
            gridColumn6.VisibleIndex = 5;
            gridColumn6.Width = 95;
            // 
            // gridColumn1
            // 
            gridColumn1.Caption = "Serial";
            gridColumn1.FieldName = "Serial";
            gridColumn1.Name = "Serial";
            gridColumn1.OptionsColumn.FixedWidth = true;
            gridColumn1.Summary.AddRange(new[]
            {
                new GridColumnSummaryItem(SummaryItemType.Count)
            });
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 0;
            gridColumn1.Width = 80;
            // 
            // gridColumn2
            // 
            gridColumn2.AppearanceCell.Options.UseTextOptions = true;
            gridColumn2.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn2.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            gridColumn2.Caption = @"Получено";
            gridColumn2.DisplayFormat.FormatString = "F";
            gridColumn2.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn2.FieldName = "Recv";
            gridColumn2.Name = "Recv";
            gridColumn2.OptionsColumn.FixedWidth = true;
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 1;
            gridColumn2.Width = 60;
            // 
            // gridColumn3
            // 
            gridColumn3.AppearanceCell.Options.UseTextOptions = true;
            gridColumn3.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn3.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            gridColumn3.Caption = @"Прогресс";
            gridColumn3.FieldName = "Percent";
            gridColumn3.Name = "Percent";
            gridColumn3.OptionsColumn.FixedWidth = true;
            gridColumn3.Summary.AddRange(new[]
            {
                new GridColumnSummaryItem(SummaryItemType.Custom)
            });
            gridColumn3.Visible = true;
            gridColumn3.VisibleIndex = 2;
            gridColumn3.Width = 65;
            // 
            // gridColumn4
            // 
            gridColumn4.AppearanceCell.Options.UseTextOptions = true;
            gridColumn4.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn4.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Far;
            gridColumn4.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            gridColumn4.Caption = @"Объем,  кБайт";
            gridColumn4.DisplayFormat.FormatString = "F";
            gridColumn4.DisplayFormat.FormatType = FormatType.Numeric;
            gridColumn4.FieldName = "RecvTotalKB";
            gridColumn4.Name = "RecvTotalKB";
            gridColumn4.OptionsColumn.FixedWidth = true;
            gridColumn4.Summary.AddRange(new[]
            {
                new GridColumnSummaryItem(SummaryItemType.Sum, "RecvTotalKB", "{0:XXXX}")
            });
            gridColumn4.Visible = true;
            gridColumn4.VisibleIndex = 3;
            gridColumn4.Width = 70;
            // 
            // gridColumn5
            // 
            gridColumn5.AppearanceCell.Options.UseTextOptions = true;
            gridColumn5.AppearanceCell.TextOptions.Trimming = Trimming.None;
            gridColumn5.Caption = @"Статус";
            gridColumn5.Name = "StateStr";
            gridColumn5.OptionsColumn.FixedWidth = true;
            gridColumn5.Visible = true;
            gridColumn5.VisibleIndex = 4;
            gridColumn5.Width = 22;
            // 
            // memoEdit1
            // 
            memoEdit1.Dock = DockStyle.Bottom;
            memoEdit1.Location = new Point(2, 297);
            memoEdit1.Name = "memoEdit1";
            memoEdit1.Properties.Appearance.Font = new Font("Tahoma", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            memoEdit1.Properties.Appearance.Options.UseFont = true;
            memoEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            memoEdit1.Properties.ReadOnly = true;
            memoEdit1.Properties.UseReadOnlyAppearance = false;
            memoEdit1.Size = new Size(490, 74);
            memoEdit1.TabIndex = 1;
            // 
            // splitter1
            // 
            splitter1.BorderStyle = BorderStyle.FixedSingle;
            splitter1.Dock = DockStyle.Bottom;
            splitter1.Location = new Point(2, 292);
            splitter1.MinExtra = 40;
            splitter1.MinSize = 40;
            splitter1.Name = "splitter1";
            splitter1.Size = new Size(490, 5);
            splitter1.TabIndex = 15;
            splitter1.TabStop = false;
            // 
            // OnlineDeviceProviderServer
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupControl1);
            Name = "OnlineDeviceProviderServer";
            Size = new Size(494, 373);
            Load += OnlineDeviceProviderServer_Load;
            ((System.ComponentModel.ISupportInitialize) groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize) gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize) memoEdit1.Properties).EndInit();
            ResumeLayout(false);
        }

        private IContainer components;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private GridView gridView1;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private GridColumn gridColumn5;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private GridControl gridControl1;
        private GridColumn gridColumn6;
        private GridColumn gridColumn7;
        private DevExpress.XtraEditors.SplitterControl splitter1;

        #endregion
    }
}
