/*
 * Lists the devices that have a serial number and data sorting turned on, binds them to the banded
 * grid, and then scans each device's result folder on a background task to refresh the row
 * statistics. Load builds the rows and starts ThreadWork. OK starts the same scan again over the
 * current data source. Cancel, or answering No when closing, sets the shared ManualResetEvent,
 * which the loop polls after each row. All control updates from the worker go through Invoke, and
 * btnStop.Enabled tells FormClosing whether a scan is running.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.Extenders;
using AGInterfaces;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using AutoGRAPHShell.UI;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class ForceResortData : XtraForm
    {
        #region Translate        

        [Translatable] public string str_DataChecking = "$I18N_DataChecking";
        [Translatable] public string str_DataSorting = "$I18N_DataSorting";
        [Translatable] public string str_SortCompleted = "$I18N_SortCompleted";
        [Translatable] public string str_InProgress = "$I18N_InProgress";
        [Translatable] public string str_Stopping = "$I18N_Stopping";

        #endregion

        /// <summary>
        /// Both must be set before the form loads, because Load and ThreadWork read them without
        /// checks.
        /// </summary>
        internal string resultFolder;
        internal IAutoGRAPHShell autoGraphShell;
        /// <summary>
        /// Stop signal shared by the UI and the worker: it starts unsignaled, Stop and FormClosing
        /// set it, and each scan resets it.
        /// </summary>
        private readonly ManualResetEvent manual = new ManualResetEvent(false);

        public ForceResortData()
        {
            InitializeComponent();
        }
        private void ForceResortData_Load(object sender, EventArgs e)
        {
            if (DesignMode) return;
            TranslateExtendersUi.TranslateForm(this);
            GroupOrElementInfo[] elements = autoGraphShell.GetElementNodes(ElementType.Device, default, true);
            var dataSortSettings =
                from eInfo in elements.Where(x => x.Type == GroupNodeType.Device)
                select new { eInfo, SerialNumber = autoGraphShell.GetSerialNumber(eInfo.GUID), DataSortSettings = (DataSortSettings)autoGraphShell.GetMySettings(SettingsType.Data, ElementType.Device, eInfo.GUID)[0] };
            // Devices whose serial number is null or whose sortData flag is off are dropped here,
            // so the grid can be empty.
            RALTATIXElement[] newArr =
                (from dse in dataSortSettings
                 where dse.SerialNumber is object && dse.DataSortSettings.sortData
                 select new RALTATIXElement(dse.eInfo, (int)dse.SerialNumber)).ToArray();
            // Clearing the source first makes the grid drop its old binding before the new array
            // is attached.
            dgdData.DataSource = null;
            dgdData.DataSource = newArr;
            Application.DoEvents();
            // LongRunning asks for a dedicated thread, because the scan blocks for the whole
            // device list.
            Task.Factory.StartNew(ThreadWork, newArr, TaskCreationOptions.LongRunning);
        }
        private void ThreadWork(object obj)
        {
            RALTATIXElement[] elements = (RALTATIXElement[])obj;
            int rowIndex = 0;
            // The worker runs off the UI thread, so setup is marshalled: the progress bar gets one
            // step per device, and every button except Stop is disabled.
            prgDatasetProcessing.Invoke((MethodInvoker)(() =>
            {
                prgDatasetProcessing.Maximum = elements.Length;
                prgDatasetProcessing.Value = 0;
                prgDatasetProcessing.Visible = lblStatus.Visible = true;
                lblStatus.Text = str_DataChecking;
                btnSelectAll.Enabled = btnUnselectAll.Enabled = btnSave.Enabled = false;
                btnStop.Enabled = true;
                Application.DoEvents();
            }));
            // The reset comes after setup, so a Stop signal left from an earlier run is cleared
            // before the loop begins.
            manual.Reset();

            for (int i = 0; i < elements.Length; i++)
            {
                RALTATIXElement element = elements[i];
                string deviceFolder = Path.Combine(resultFolder, element.Serial.ToString("$SerialFolderFormat"));
                element.UpdateFileStats(deviceFolder, Path.Combine(deviceFolder, "$StatsFileName"));

                // Progress is pushed on every third row only. The post-increment means that with 7
                // rows, updates fire at i = 0, 3 and 6, passing 1, 4 and 7.
                if (rowIndex++ % 3 == 0)
                {
                    try
                    {
                        // Any exception from Invoke, such as the form being gone mid-scan, is
                        // swallowed so the loop keeps going.
                        this.Invoke((MethodInvoker)(() => UpdateRowProgress(rowIndex)));
                    }
                    catch
                    {
                    }
                }

                // WaitOne(0) polls without blocking, so a stop takes effect only after the current
                // device's stats finish.
                if (manual.WaitOne(0))
                {
                    break;
                }
            }
            try
            {
                // Re-enabling the buttons and disabling Stop marks the scan as finished for
                // FormClosing.
                this.Invoke((MethodInvoker)(() =>
                {
                    dgdData.RefreshDataSource();
                    lblStatus.Visible = prgDatasetProcessing.Visible = false;
                    btnSelectAll.Enabled = btnUnselectAll.Enabled = btnSave.Enabled = true;
                    btnStop.Enabled = false;
                }));
            }
            catch
            {
            }
        }
        private void btnStop_Click(object sender, EventArgs e)
        {
            manual.Set();
            // Sleep(0) yields the rest of the time slice after signalling.
            Thread.Sleep(0);
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            manual.Reset();
            // The scan runs over the array already bound to the grid, so the rows keep their
            // Checked flags.
            Task.Factory.StartNew(ThreadWork, dgdData.DataSource as RALTATIXElement[], TaskCreationOptions.LongRunning);
        }
        private void btnSelectorAction_Click(object sender, EventArgs e)
        {
            RALTATIXElement[] elements = dgdData.DataSource as RALTATIXElement[];
            if (elements is object)
            {
                for (int i = 0; i < elements.Length; i++)
                {
                    // Both select buttons share this handler, and the sender decides whether every
                    // row is checked or cleared.
                    elements[i].Checked = sender == btnSelectAll;
                }
                dgdData.RefreshDataSource();
            }
        }
        private void ForceResortData_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (btnStop.Enabled)
            {
                // The close is cancelled only when the user answers No, and then the stop signal
                // is set.
                e.Cancel = DevExpress.XtraEditors.XtraMessageBox.Show(
                    str_InProgress,
                    Application.ProductName,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.No;

                if (e.Cancel)
                {
                    manual.Set();
                    Thread.Sleep(0);
                }
            }
        }

        private void ForceResortData_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            int eventRow = e.RowHandle;
            int focusedRow = gvData.FocusedRowHandle;
            // The focused row and negative handles keep their default appearance.
            if (eventRow == focusedRow || e.RowHandle < 0)
                return;
            var element = gvData.GetRow(e.RowHandle) as RALTATIXElement;
            // A zero value in the memory or date columns is drawn in silver, and only the first
            // matching column applies before returning.
            if (e.Column == bgcNMemories)
            {
                if (element.UFiles == 0)
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Silver;
                    return;
                }
            }
            if (e.Column == bgcSMemories)
            {
                if (element.SFiles == 0)
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Silver;
                    return;
                }
            }
            if (e.Column == bgcNData)
            {
                if (element.UData == 0)
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Silver;
                    return;
                }
            }
            if (e.Column == bgcSData)
            {
                if (element.SData == 0)
                    e.Appearance.ForeColor = System.Drawing.Color.Silver;
            }
        }
    }
}
