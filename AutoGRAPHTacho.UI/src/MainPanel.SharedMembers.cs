using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DataLoader;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using PCSC;
using Tacho;
using Tacho.Downloader;
using Tachograph;

namespace AutoGRAPHTacho.UI
{
    /// <summary>
    /// The members of the panel that its parts use and none holds. The parts name the designer's controls and the
    /// panel's state under other names; each such name is the control or field it stands for.
    /// </summary>
    public partial class MainPanel
    {
        [Translatable]
        public string str_NoReaders = "No card reader found";

        /// <summary>The shell the panel was made for (set by the module).</summary>
        internal AGInterfaces.UI.IAutoGRAPHShell bShell { get { return autoGRAPH; } set { autoGRAPH = value; } }
        private AGInterfaces.UI.IAutoGRAPHShell eq => autoGRAPH;

        // The days grid, the places grid and the card details.
        private GridControl fy => gridControl;
        private AdvBandedGridView fz => mainView;
        private BandedGridColumn hf => mainColumn4;
        private GridControl hy => detailGridControl;
        private TextEdit ht => infoTextEdit1;
        private TextEdit hu => infoTextEdit2;
        private TextEdit hv => infoTextEdit3;
        private TextEdit hw => infoTextEdit4;
        private TextEdit hx => infoTextEdit5;

        // The charts, their hints and the chosen file and mode.
        private ChartControl hc => chartControl;
        private ChartControl hh => pieChartControl;
        private DevExpress.Utils.ToolTipController hb => toolTipController;
        private BarEditItem hd => mainLookUpItem;
        private BarButtonItem fx => secondaryModeButton;
        private PaletteEntry[] fd => paletteEntries;
        private TA_ActivityType[] fe => activityPalette;
        private Dictionary<TA_ActivityType, string> ey => activity;

        // Server requests: the work under way, its stop signal, its progress and cancel items.
        private Task ez => backgroundTask;
        private ManualResetEvent fa => resetEvent;
        private BarEditItem hk => marqueeEditItem;
        private BarButtonItem hl => statusButton;

        // Files: the data folder and the extensions of templates and driver card files.
        private string ew => dataFolder;
        internal static string es { get { return templateExtension; } set { templateExtension = value; } }
        internal static string et;
        internal static string eu;
        internal static string ev;

        // Card readers: the reader list, the card switch, the read button and its progress, the reader and card
        // watch, the downloader and the PIN dialog.
        // No list seen yet: unlike any list of reader names, so the first look reports what it finds (none too).
        private string[] _lastReaders = { null };
        private readonly ManualResetEvent _readerWatcher = new ManualResetEvent(false);
        private string[] fg => _lastReaders;
        private BarEditItem _readers => filterLookUpItem;
        private BarEditItem ip => filterLookUpItem;
        private RepositoryItemLookUpEdit _readersSource => filterLookUpRepository;
        private RepositoryItemLookUpEdit iq => filterLookUpRepository;
        private BarToggleSwitchItem _v2Toggler => toggleSwitchItem;
        private BarButtonItem _getAutoSymButton => commandButton;
        private BarEditItem _progressBar => progressEditItem;
        private ISCardContext _cardContext { get { return cardContext; } set { cardContext = value; } }
        private ISCardMonitor _cardMonitor { get { return cardMonitor; } set { cardMonitor = value; } }
        private DDDFileDownloader _fileDownloader { get { return downloader; } set { downloader = value; } }
        private DDDFileDownloader fj => downloader;
        private EnterPinCode _idForm => pinCodeForm ?? (pinCodeForm = new EnterPinCode());

        private System.Windows.Forms.BindingSource dataSource = new System.Windows.Forms.BindingSource();

        /// <summary>The module goes away: server requests, the reader watch and the card watch stop.</summary>
        internal void DownloadCaseForces()
        {
            StopServerRequest();
            _readerWatcher.Set();
            stopWatch();
        }

        /// <summary>The driver card files kept in the data folder.</summary>
        private DriverCardDDDFiles LoadLastFiles()
        {
            var local = LocalDrivers();
            return new DriverCardDDDFiles(local.Rows, local.BasedOn);
        }

        private DriverSource Process(string[] fileNames, string basedOn)
        {
            return new DriverSource(fileNames.Select(ReadDDDFile).Where(f => f.IsValid).ToArray(), basedOn);
        }

        /// <summary>The row of a file; a file that can't be read gives a row that is not valid.</summary>
        private DFileInfo ReadDDDFile(string fileName)
        {
            return CreateFileRowItem(TryParseFile(fileName));
        }

        private DFileInfo CreateFileInfo(DFileInfo row)
        {
            return row;
        }

        private void StopProgress()
        {
            progressBarItem.Visibility = BarItemVisibility.Never;
        }

        /// <summary>
        /// The files listed now against those listed before: the status tells whether new ones came, and the driver
        /// list offers the listed files.
        /// </summary>
        private void CheckNewFiles()
        {
            var rows = (filesGrid.DataSource as IEnumerable<DFileInfo>)?.ToArray() ?? new DFileInfo[0];
            var names = rows.Select(r => r.FileName).ToArray();
            int arrived = names.Except(files).Count();
            files = names;
            driverLookUpEdit.DataSource = rows;
            statusStaticItem.Caption = arrived > 0 ? str_NewFilesArrived + ": " + arrived : str_NoNewFiles;
        }

        /// <summary>The activities in the time chart, one series a kind of activity.</summary>
        private void OnPlacesLoaded(CalculatedDriverActivityItem[] items, bool allDays)
        {
            chartControl.Series.Clear();
            if (items == null || !items.Any())
                return;

            foreach (var kind in items.GroupBy(i => i.ActivityType))
            {
                var series = new Series(ey.ContainsKey(kind.Key) ? ey[kind.Key] : kind.Key.ToString(), ViewType.Line);
                foreach (var item in kind.OrderBy(i => i.DT))
                    series.Points.Add(new SeriesPoint(item.DT, item.Duration.TotalHours) { Tag = item });
                chartControl.Series.Add(series);
            }

            var gantt = chartControl.Diagram as GanttDiagram;
            if (gantt != null)
                PrepareTimeAxisY(gantt, items.Min(i => i.DT), items.Max(i => i.DT.Add(i.Duration)), allDays);
        }

        /// <summary>The share of each activity in the pie chart.</summary>
        private void UpdateDataGridFilterChanged(CalculatedDriverActivityItem[] items)
        {
            DrawGanttInfo(items);
        }

        /// <summary>The devices asked for new files: their file lists are watched on the server until stopped.</summary>
        private void DeleteFile(Dictionary<IServerLoader, List<ENode>> requests)
        {
            foreach (var item in requests)
            {
                var loader = LoaderHelper.CreateDataLoader(item.Key.GetServerInfo(), eq.ProxyProvider) as DddLoader;
                if (loader == null)
                    continue;
                var nodes = item.Value.ToArray();
                hk.Visibility = hl.Visibility = BarItemVisibility.Always;
                backgroundTask = Task.Factory.StartNew(() => MonitorFileList(loader, nodes), TaskCreationOptions.LongRunning);
            }
        }

        /// <summary>The readers found: the reader list offers them, and the reader item of the status bar names them or says there is none.</summary>
        private void updateReaders()
        {
            UpdateVisibilityOfSerialSelect();
            iconStaticItem.Caption = _lastReaders.Any() ? string.Join(", ", _lastReaders) : str_NoReaders;
            iconStaticItem.Visibility = BarItemVisibility.Always;
            updateAutoSym();
        }

        /// <summary>A card was put in or taken out: reading is offered while a reader is chosen and the switch is on.</summary>
        private void updateAutoSym()
        {
            if (!_readers.Enabled)
                return;
            _getAutoSymButton.Enabled = _v2Toggler.Checked && !string.IsNullOrEmpty(_readers.EditValue as string);
        }

        private void onProgress(int current, int total)
        {
            BeginInvoke(new Action(() => _progressBar.EditValue = total > 0 ? current * 100 / total : 0));
        }

        /// <summary>A card read ended: its file is kept in the data folder and listed, or why not is shown.</summary>
        private void DDDLoadingProgress(Task<DDDFileDownloadResult> task)
        {
            resetDownload();
            if (task.IsFaulted)
            {
                XtraMessageBox.Show(DevExpress.LookAndFeel.UserLookAndFeel.Default, task.Exception.InnerException?.Message ?? task.Exception.Message);
                return;
            }
            var result = task.Result;
            if (!result.Success)
            {
                XtraMessageBox.Show(DevExpress.LookAndFeel.UserLookAndFeel.Default, result.Error);
                return;
            }
            string name = Path.Combine(dataFolder, DateTime.Now.ToString("yyyyMMdd_HHmmss") + ev);
            File.WriteAllBytes(name, result.File.Data);
            Task.Factory.StartNew(LoadLastFiles).ContinueWith(LoadCompleted);
        }

        /// <summary>Files fetched from the server: kept in the data folder and listed.</summary>
        private void onAutoSymDataLoaded(GetFileItem[] items)
        {
            foreach (var item in items.Where(i => i.Data != null))
                File.WriteAllBytes(Path.Combine(dataFolder, Path.GetFileName(item.FileName)), item.Data);
            Task.Factory.StartNew(LoadLastFiles).ContinueWith(LoadCompleted);
        }
    }
}
