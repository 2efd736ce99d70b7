/*
 * Reads driver card DDD files on background tasks and shows them in a master-detail banded grid,
 * where each file row expands into a child view of its days. When the panel loads, it fills the
 * activity captions and translated texts, makes sure the data folder exists, then starts
 * LoadLastFiles and a long-running watchReaders task. Files picked in the open dialog go through
 * LoadFiles. Either way LoadCompleted marshals the result to the UI thread, binds it and calls
 * HideMessage, which stops the progress, signals driverEvent and calls CheckNewFiles. Focusing a
 * row passes that file's days to OnPlacesLoaded and the filter update.
 */
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using PCSC;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Tachograph;
using Tacho.Downloader;
using DevExpress.XtraGrid.Views.Base;

namespace AutoGRAPHTacho.UI
{
    public partial class MainPanel : ModuleControl
    {
        [Translatable]
        public string str_FilesDDD = "Driver Cards (DDD)";
        [Translatable]
        public string str_SlotDriver = "Driver";
        [Translatable]
        public string str_SlotCoDriver = "Co-driver";
        [Translatable]
        public string str_StatusSingle = "Single crew";
        [Translatable]
        public string str_StatusCrew = "Crew";
        [Translatable]
        public string str_StatusCardInserted = "Inserted";
        [Translatable]
        public string str_StatusCardAbsent = "Absent";
        [Translatable]
        public string str_Days = "days";
        [Translatable]
        public string str_CardID = "Card Id";
        [Translatable]
        public string str_ColumnDriverName = "Driver name";
        [Translatable]
        public string str_ColumnActivity = "Data";
        [Translatable]
        public string str_ColumnFileDate = "Files";
        [Translatable]
        public string str_ViewName = "Days";
        [Translatable]
        public string str_StartDate = "Start date";
        [Translatable]
        public string str_EndDate = "End date";
        [Translatable]
        public string str_Duration = "Duration";
        [Translatable]
        public string str_NoData = "There's no data available to display";
        [Translatable]
        public string str_NoModule = "No module selected";
        [Translatable]
        public string str_NoActivity = "No activity recorded";
        [Translatable]
        public string str_NewFilesArrived = "Got files";
        [Translatable]
        public string str_SentRequests = "By";
        [Translatable]
        public string str_Downloading = "Getting files...";
        [Translatable]
        public string str_Ready = "Ready";
        [Translatable]
        public string str_NoNewFiles = "No files";
        [Translatable]
        public string str_Transferring = "Sending files...";
        [Translatable]
        public string str_LastRequest = "Downloaded";
        [Translatable]
        public string str_StateOK = "Status: OK";
        [Translatable]
        public string str_StateInvalidSign = "Status: Invalid signature";
        [Translatable]
        public string str_StateInvalidStructure = "Status: Invalid structure";
        [Translatable]
        public string str_NoDataItem = "There's no data in the given day";
        private readonly string templates = string.Concat("Templates:", Environment.NewLine);
        /// <summary>
        /// Starts as a bare folder name; Load prefixes it with autoGRAPH.UserDataFolder by plain
        /// string concatenation, so after Load it holds the full path and any separator must come
        /// from UserDataFolder itself.
        /// </summary>
        private string dataFolder = "Driver Card";
        /// <summary>
        /// Maps each activity type to the caption of its total column; filled once in Load, where a
        /// second Add of the same key would throw.
        /// </summary>
        private readonly Dictionary<TA_ActivityType, string> activity = new Dictionary<TA_ActivityType, string>();
        private readonly ManualResetEvent resetEvent = new ManualResetEvent(false);
        /// <summary>
        /// Created unsignalled; HideMessage sets it after each load finishes, and as a manual-reset
        /// event it stays signalled until something resets it.
        /// </summary>
        private readonly ManualResetEvent driverEvent = new ManualResetEvent(false);
        /// <summary>
        /// Load reads UserDataFolder and Logger from this shell without a null check, so it must be
        /// assigned before the Load event fires.
        /// </summary>
        internal AGInterfaces.UI.IAutoGRAPHShell autoGRAPH;
        /// <summary>
        /// Four entries, each a base color and the result of darker(DarkFactor) on it; they are in
        /// the same order as activityPalette, so index 0 is DodgerBlue next to Available and index
        /// 3 is Red next to Work.
        /// </summary>
        private readonly PaletteEntry[] paletteEntries = new PaletteEntry[]
        {
            new PaletteEntry(Color.DodgerBlue, Color.DodgerBlue.darker(DarkFactor)),
            new PaletteEntry(Color.MediumPurple, Color.MediumPurple.darker(DarkFactor)),
            new PaletteEntry(Color.Green, Color.Green.darker(DarkFactor)),
            new PaletteEntry(Color.Red, Color.Red.darker(DarkFactor))
        };
        private readonly TA_ActivityType[] activityPalette = new TA_ActivityType[]
        {
            TA_ActivityType.Available,
            TA_ActivityType.Rest,
            TA_ActivityType.Driving,
            TA_ActivityType.Work
        };
        /// <summary>
        /// Captured once at construction; only its time of day is ever formatted, so the fixed date
        /// does not matter. A span of 25:30:00 added to it rolls into the next day and shows as
        /// 01:30:00.
        /// </summary>
        private readonly DateTime today = DateTime.Now.Date;
        private string[] files = new string[0];
        /// <summary>
        /// Seconds in one day, 24 × 3600.
        /// </summary>
        private const double TotalSeconds = 86400.0;
        internal static string resourceText1;
        internal static string resourceText2;
        /// <summary>
        /// Used to build the open dialog's template filter entry; if it is null the concatenation
        /// yields the pattern "*".
        /// </summary>
        internal static string templateExtension;
        internal static string resourceText3;
        private const double DarkFactor = 0.65;
        private System.Threading.Tasks.Task backgroundTask;
        private ISCardContext cardContext;
        private ISCardMonitor cardMonitor;
        private DDDFileDownloader downloader;
        private EnterPinCode pinCodeForm;

        private Bar toolBar;
        private BarButtonItem barButtonItem1;
        private BarSubItem barSubItem1;
        private BarButtonItem barButtonItem2;
        /// <summary>
        /// Expression-bodied aliases give readable names to designer-created controls; each read
        /// returns the designer field's current value.
        /// </summary>
        private BarButtonItem allDaysButton => primaryModeButton;
        private BarButtonItem barButtonItem3;
        private GridControl filesGrid => gridControl;
        private AdvBandedGridView filesView => mainView;
        private BandedGridColumn bandedGridColumn1;
        private BandedGridColumn bandedGridColumn2;
        private BandedGridColumn drivingColumn => mainTotalColumn1;
        private BandedGridColumn restColumn => mainTotalColumn2;
        private BandedGridColumn availableColumn => mainTotalColumn3;
        private BandedGridColumn workColumn => mainTotalColumn4;
        private BandedGridColumn bandedGridColumn3;
        private BandedGridColumn bandedGridColumn4;
        private AdvBandedGridView daysView => childView;
        private BandedGridColumn dayColumn1;
        private BandedGridColumn timeColumn5 => childColumn2;
        private BandedGridColumn dayColumn2;
        private BandedGridColumn timeColumn2 => childTotalColumn2;
        private BandedGridColumn timeColumn3 => childTotalColumn3;
        private BandedGridColumn timeColumn1 => childTotalColumn1;
        private BandedGridColumn timeColumn4 => childTotalColumn4;
        private BandedGridColumn dayColumn3;
        private BandedGridColumn dayColumn4;
        private GridBand gridBand1;
        private GridBand gridBand2;
        private GridBand gridBand3;
        private BandedGridColumn bandedGridColumn5;
        private RepositoryItemImageComboBox slotComboBox => childStateComboBox1;
        private RepositoryItemImageComboBox crewStatusComboBox => childStateComboBox2;
        private RepositoryItemImageComboBox cardStatusComboBox => childStateComboBox3;
        private BandedGridColumn bandedGridColumn6;
        private ChartControl chartControl1 => chartControl;
        private BarEditItem barEditItem1 => filterLookUpItem;
        private GridBand gridBand4;
        private BandedGridColumn bandedGridColumn7;
        private GridBand gridBand5;
        private ChartControl chartControl2 => pieChartControl;
        private BarEditItem progressBarItem => marqueeEditItem;
        private RepositoryItemMarqueeProgressBar marqueeProgressBar;
        private BarStaticItem barStaticItem1;
        private BarButtonItem barButtonItem4;
        private BarStaticItem barStaticItem2;
        private SplitContainerControl splitContainerControl1;
        private SplitContainerControl splitContainerControl2;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem1;
        private TextEdit textEdit1;
        private TextEdit textEdit2;
        private TextEdit textEdit3;
        private TextEdit textEdit4;
        private TextEdit textEdit5;
        private GridControl detailsGrid;
        private GridView detailsView;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private TabbedControlGroup tabbedControlGroup;
        private LayoutControlGroup layoutControlGroup2;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlItem layoutControlItem4;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlItem layoutControlItem6;
        private LayoutControlGroup layoutControlGroup3;
        private LayoutControlItem layoutControlItem7;
        private BarEditItem barEditItem2;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private BarToggleSwitchItem barToggleSwitchItem;
        private BarEditItem barEditItem3;
        private RepositoryItemProgressBar repositoryItemProgressBar;
        private BarButtonItem barButtonItem5;
        private RepositoryItemLookUpEdit driverLookUpEdit => mainLookUpRepository;
        #region My Components events

        public MainPanel()
        {
            InitializeComponent();
        }

        private void MainPanel_Load(object sender, EventArgs e)
        {
            // Skips all runtime setup inside the designer, where there is no shell, no data folder
            // and no card readers.
            if (DesignMode)
                return;

            // Unsubscribing makes the setup run once; a second run would throw on the duplicate
            // keys added to activity just below.
            Load -= MainPanel_Load;

            activity.Add(TA_ActivityType.Available, availableColumn.Caption);
            activity.Add(TA_ActivityType.Rest, restColumn.Caption);
            activity.Add(TA_ActivityType.Work, workColumn.Caption);
            activity.Add(TA_ActivityType.Driving, drivingColumn.Caption);

            // Translations
            slotComboBox.Items[0].Description = str_SlotDriver;
            // Index access assumes the designer built each image combo box with at least two
            // items, in the order driver then co-driver, single then crew, inserted then absent.
            slotComboBox.Items[1].Description = str_SlotCoDriver;

            crewStatusComboBox.Items[0].Description = str_StatusSingle;
            crewStatusComboBox.Items[1].Description = str_StatusCrew;

            cardStatusComboBox.Items[0].Description = str_StatusCardInserted;
            cardStatusComboBox.Items[1].Description = str_StatusCardAbsent;

            // Chained assignment gives both charts the same empty-data message.
            chartControl1.EmptyChartText.Text = chartControl2.EmptyChartText.Text = str_NoData;

            // Builds two description|pattern pairs, the first for *.ddd and the second for files
            // ending in templateExtension.
            openFileDialog.Filter = str_FilesDDD + " (*.ddd)|*.ddd|Templates (*" + templateExtension + ")|*" + templateExtension;

            // The lookup must already have four designer columns; indices 0 to 3 are captioned
            // name, files, data and card id.
            driverLookUpEdit.Columns[0].Caption = str_ColumnDriverName;
            driverLookUpEdit.Columns[1].Caption = str_ColumnFileDate;
            driverLookUpEdit.Columns[2].Caption = str_ColumnActivity;
            driverLookUpEdit.Columns[3].Caption = str_CardID;

            // Create a data folder if it doesn't exist already
            dataFolder = autoGRAPH.UserDataFolder + dataFolder;

            if (!Directory.Exists(dataFolder))
            {
                try
                {
                    Directory.CreateDirectory(dataFolder);
                }
                catch
                {
                    // Returning here means neither the initial file load nor reader watching is
                    // started, so the panel stays empty.
                    autoGRAPH.Logger.LogWarn("Could not create directory " + dataFolder, Array.Empty<object>());
                    return;
                }
            }

            // The continuation has no options, so LoadCompleted runs on a pool thread whether
            // LoadLastFiles finished or faulted.
            Task.Factory.StartNew(LoadLastFiles).ContinueWith(LoadCompleted);

            // LongRunning lets the scheduler give watchReaders a dedicated thread rather than tie
            // up a pool thread.
            Task.Factory.StartNew(watchReaders, TaskCreationOptions.LongRunning);
        }

        #endregion

        internal void HideMessage()
        {
            // The order matters: progress is stopped, then driverEvent releases any thread waiting
            // on it, and Sleep(0) yields the rest of this time slice so such a thread can run
            // before CheckNewFiles.
            StopProgress();
            driverEvent.Set();
            Thread.Sleep(0);
            CheckNewFiles();
        }

        #region Events

        private void OpenFilesBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            // The names are copied before the task starts, so the background code never touches
            // the dialog.
            string[] fileNames = openFileDialog.FileNames;
            // The progress item is shown here; once loading ends, LoadCompleted reaches
            // HideMessage, which calls StopProgress.
            progressBarItem.Visibility = BarItemVisibility.Always;
            // Null when the filter's edit value is not a string; it is passed on as LoadFiles'
            // previousDirectory argument.
            string selectedValue = barEditItem1.EditValue as string;

            // Read the chosen files in the background, then show them
            Task.Factory.StartNew(() => LoadFiles(fileNames, selectedValue))
                     .ContinueWith(LoadCompleted);
        }

        private DriverCardDDDFiles LoadFiles(string[] files, string previousDirectory)
        {
            // Select is lazy; the ToArray below reads each file exactly once, and an exception
            // from ReadDDDFile faults the task so LoadCompleted logs it.
            var dddSelected = files.Select(t => ReadDDDFile(t));
            // Files whose IsValid is false are dropped without notice; three picked files with one
            // invalid yield two entries, and an empty pick yields an empty collection.
            var dddAll = dddSelected.Where(t => t.IsValid).ToArray();
            return new DriverCardDDDFiles(dddAll.Select(t => CreateFileInfo(t)).ToArray(), previousDirectory);
        }

        /// <summary>
        /// Runs on a pool thread; Invoke blocks it until the UI update is done. If loading threw,
        /// the error is logged and the progress is still hidden.
        /// </summary>
        private void LoadCompleted(Task<DriverCardDDDFiles> task)
        {
            base.Invoke(new Action(delegate
            {
                // task.Result would rethrow the fault as an AggregateException, so the faulted
                // case is handled first.
                if (task.IsFaulted)
                {
                    // GetBaseException unwraps the aggregate down to the innermost exception, so
                    // the log shows the real cause.
                    autoGRAPH.Logger.LogWarn("Could not load files: " + task.Exception.GetBaseException().Message, Array.Empty<object>());
                    HideMessage();
                    return;
                }

                // Binding replaces whatever the grid showed before; it does not merge with earlier
                // loads.
                filesGrid.DataSource = task.Result;

                // Expands only the top grouping level, so the file rows become visible while their
                // day rows stay collapsed.
                filesView.ExpandGroupLevel(0);

                HideMessage();
            }));
        }

        // Expanding a row shows the view of its days
        private void DFIlesView_MasterRowGetChildList(object sender, MasterRowGetChildListEventArgs e)
        {
            // Group rows and other non-file rows give null here, and they then get a null child
            // list.
            DFileItemDay view = (filesView.GetRow(e.RowHandle) as DFileItemDay);
            e.ChildList = (view != null ? view.From.Items : null);
        }

        // Return a single relation for every row
        private void DFIlesView_MasterRowGetRelationCount(object sender, MasterRowGetRelationCountEventArgs e)
        {
            // Every row reports one relation, so the grid asks the handlers below for its view and
            // child list.
            e.RelationCount = 1;
        }

        // Return the day view as the expanded view for any relation
        private void DFIlesView_MasterRowGetLevelDefaultView(object sender, MasterRowGetLevelDefaultViewEventArgs e)
        {
            e.DefaultView = daysView;
        }

        // Return the name of the relation
        private void DFIlesView_MasterRowGetRelationName(object sender, MasterRowGetRelationNameEventArgs e)
        {
            e.RelationName = "MyFilesGrid";
        }

        // Return the name of the relation
        private void DFIlesView_MasterRowGetRelationName1(object sender, MasterRowGetRelationNameEventArgs e)
        {
            e.RelationName = str_ViewName;
        }

        // Show more detailed time
        private void GridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Matching on FieldName lets the handler format these time columns in whichever view
            // raises the event.
            if (e.Column.FieldName == timeColumn1.FieldName || e.Column.FieldName == timeColumn2.FieldName ||
                e.Column.FieldName == timeColumn3.FieldName || e.Column.FieldName == timeColumn4.FieldName ||
                e.Column.FieldName == timeColumn5.FieldName)
            {
                // Yields null for values that are not TimeSpan, and those values are then shown as
                // blank.
                TimeSpan? time = e.Value as TimeSpan?;

                // Convert TimeSpan to DateTime to format it
                e.DisplayText = (!time.HasValue || time.Value == TimeSpan.Zero) ? "" :
                                today.Date.Add(time.Value).ToString("HH:mm:ss");
            }
        }

        private void FView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // A focused group row or an invalid handle gives null, and the handler then leaves the
            // views as they are.
            DFileItemDay lastDay = (filesView.GetRow(e.FocusedRowHandle) as DFileItemDay);

            if (lastDay == null)
                return;

            var data = lastDay.From.Items;

            // While allDaysButton is pressed, the focused file does not replace what
            // OnPlacesLoaded last received, but the filter update below runs in both cases.
            if (!allDaysButton.Down)
                OnPlacesLoaded(data, false);

            UpdateDataGridFilterChanged(data);
        }

        #endregion
    }
}
