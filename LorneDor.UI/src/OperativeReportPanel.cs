/*
 * Shows the selected operative report in a FastReport preview for a selection (run guid, source,
 * period) that callers push in through UpdateSelection. The template picker, the trips-separate
 * check box, its spin index and the maps check box all call FillReport on change. FillReport
 * either starts the background worker or, if it is busy, cancels it and aborts the running report,
 * flagging ReportIsBroken so the completion handler starts one fresh run. On the worker thread
 * StartReport builds a new Report, loads the template and hands off to ReporterPanel.StartReport,
 * whose progress callback is forwarded through the worker. The completion handler prepares and
 * shows the result, and the settings handlers restore and store the control state through a
 * ViewSettings object.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

using DevExpress.XtraGrid;
using FastReport;
using DevExpress.XtraEditors;
using AGInterfaces;

using AGInterfaces.UI;

namespace LorneDor.UI
{
    public partial class OperativeReportPanel : ModuleControl
    {
        /// <summary>
        /// Translatable captions, assigned to the picker buttons on Load and shown in message
        /// boxes.
        /// </summary>
        [AGInterfaces.Translatable]
        public static string str_EditTemplate = "Edit template";

        [AGInterfaces.Translatable]
        public static string str_Clear = "Clear";

        [AGInterfaces.Translatable]
        public static string str_ReportNotFound = "Report not found";

        [AGInterfaces.Translatable]
        public static string str_FailedToLoadTemplate = "Failed to load template";

        /// <summary>
        /// Raised with the report ID after the template designer closes, so listeners can reload
        /// that template.
        /// </summary>
        public event ReportTemplateWasChangedDelegate ReportTemplateWasChanged;

        /// <summary>
        /// Host shell used for the panel visibility check and for logging; it must be assigned
        /// before any report run or designer call, because those paths dereference it.
        /// </summary>
        internal AGInterfaces.UI.IAutoGRAPHShell autoGraphShell;

        public OperativeReportPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load handler: per the designer's button order, index 1 is the Glyph (edit) button and
        /// index 2 is the Delete (clear) button; index 0, the Combo button, keeps its default
        /// caption.
        /// </summary>
        void OperativeReportPanel_TranslateRequest(object sender, EventArgs e)
        {
            this.treeListLookUpEdit1.Properties.Buttons[1].Caption = this.treeListLookUpEdit1.Properties.Buttons[1].ToolTip = str_EditTemplate;
            this.treeListLookUpEdit1.Properties.Buttons[2].Caption = this.treeListLookUpEdit1.Properties.Buttons[2].ToolTip = str_Clear;
        }


        List<string> vlist;
        /// <summary>
        /// Wired to the GetControlSettings event; applies a ViewSettings object to the controls.
        /// Each handler is unhooked while its value is set, so restoring does not start a report
        /// per control; for the same reason spinEdit1.Enabled is synced by hand here instead of by
        /// checkEdit2_CheckedChanged.
        /// </summary>
        void OperativeReportPanel_SetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
        {
            ViewSettings settings = e.SettingsObject as ViewSettings;
            if (settings == null) return;
            
            vlist = settings.OperativeVisibleList;
            ReportsList.SetOperativeReportsVisibility(vlist);

            this.treeListLookUpEdit1.EditValueChanged -= new EventHandler(comboBoxEdit1_SelectedIndexChanged);
            this.treeListLookUpEdit1.EditValue = settings.LastOperativeReportID;
            this.treeListLookUpEdit1.EditValueChanged += new EventHandler(comboBoxEdit1_SelectedIndexChanged);

            this.checkEdit2.CheckedChanged -= this.checkEdit2_CheckedChanged;
            this.checkEdit2.Checked = settings.OperativeTripsSeparate;
            this.checkEdit2.CheckedChanged += this.checkEdit2_CheckedChanged;
            this.spinEdit1.Enabled = this.checkEdit2.Checked;

            this.spinEdit1.EditValueChanged    -= new EventHandler(spinEdit1_EditValueChanged);
            this.spinEdit1.EditValue = settings.OperativeTripsSeparateIndex;
            this.spinEdit1.EditValueChanged           += new EventHandler(spinEdit1_EditValueChanged);

            this.checkEdit1.CheckedChanged     -= new EventHandler(checkEdit1_CheckedChanged);
            this.checkEdit1.Checked = settings.OperativeLoadMaps;
            this.checkEdit1.CheckedChanged            += new EventHandler(checkEdit1_CheckedChanged);

            RefreshReportsList(); 
        }

        /// <summary>
        /// Wired to the SetControlSettings event; copies the control state into ViewSettings. With
        /// nothing selected, LastOperativeReportID keeps its stored value.
        /// </summary>
        void OperativeReportPanel_GetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
        {
            ViewSettings settings = e.SettingsObject as ViewSettings;
            if (settings == null) return;

            if (null != this.treeListLookUpEdit1.EditValue) 
                settings.LastOperativeReportID = (string)this.treeListLookUpEdit1.EditValue;
            settings.OperativeTripsSeparate = checkEdit2.Checked;
            settings.OperativeLoadMaps = checkEdit1.Checked;

            // The cast relies on EditValue holding a decimal; the designer starts it at decimal 1
            // within the range 1 to 10.
            settings.OperativeTripsSeparateIndex = (int)(decimal) spinEdit1.EditValue;
        }

        /// <summary>
        /// Rebinds the picker to the reports flagged as operative, or to all reports when none is
        /// flagged, then restores the previous selection if it is still listed. Otherwise,
        /// including when nothing was selected and no report has an empty ID, the selection and the
        /// preview are cleared.
        /// </summary>
        public void RefreshReportsList()
        {
            string LastSelected = string.Empty;
            if(null != this.treeListLookUpEdit1.EditValue)
                LastSelected = (string) this.treeListLookUpEdit1.EditValue;

            List<ReportItem> operativeReports = ReportsList.reports.Where(p => p.IsOperativeReport).ToList();
            if (operativeReports.Count == 0) operativeReports = ReportsList.reports;
            this.treeListLookUpEdit1.Properties.DataSource = operativeReports;

            if (null == operativeReports.FirstOrDefault(s => s.ReportID == LastSelected))
            {
                this.treeListLookUpEdit1.EditValue = null;
                preview1_Click(null, null);
            }
            else
                if (!string.IsNullOrEmpty(LastSelected))
                    this.treeListLookUpEdit1.EditValue = LastSelected;
        }

        /// <summary>
        /// Regenerates only if the changed template is the one currently selected; any other ID is
        /// ignored.
        /// </summary>
        public void ReloadReport(string ReportID)
        {
            if (null != this.treeListLookUpEdit1.EditValue && ReportID == (string)this.treeListLookUpEdit1.EditValue) FillReport();
        }

        /// <summary>
        /// A null settings object leaves the bars and the edit button as they are.
        /// </summary>
        public void SetBarSettings(ModComSettings settings)
        {
            if (settings == null) return;
            this.fastReportPreviewControl1.ToolbarVisible = settings.ShowMenuBar;
            this.fastReportPreviewControl1.StatusbarVisible = settings.ShowToolBar;
            this.treeListLookUpEdit1.Properties.Buttons[1].Visible = settings.ShowEditTemplateButton;
        }

        /// <summary>
        /// Selection last passed to UpdateSelection; StartReport reads these on the worker thread.
        /// </summary>
        System.Guid runGuid = Guid.Empty;
        SourceInfo srcInfo = null;
        ReportTimeSpan repRange = null;

        bool doReportGeneration;
        /// <summary>
        /// Always marks generation as requested, but starts a fill only if at least one of the
        /// three values differs from the stored one. For example, the same guid and source with a
        /// new period object cause exactly one FillReport.
        /// </summary>
        internal void UpdateSelection(Guid guid, SourceInfo srcInfo, ReportTimeSpan reportPeriod)
        {
            bool RequestReportFill = false;
            if (this.runGuid != guid)
            {
                this.runGuid = guid;
                RequestReportFill = true;
            }
            if (this.srcInfo != srcInfo)
            {
                this.srcInfo = srcInfo;
                RequestReportFill = true;
            }
            if (this.repRange != reportPeriod)
            {
                this.repRange = reportPeriod;
                RequestReportFill = true;
            }
            doReportGeneration = true;
            if (RequestReportFill) FillReport();
        }

        private void backgroundWorkerWithToken1_DoWork(object sender, DoWorkEventArgs e)
        {
            StartReport();
        }

        /// <summary>
        /// Runs on the UI thread; the bar's maximum is 1000, so the position is scaled to 0–1000 by
        /// the progress info, or reset to 0 when the state carries none.
        /// </summary>
        void fr_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            GroupReportProgressInfo progressInfo = e.UserState as GroupReportProgressInfo;
            progressBarControl1.Position = (progressInfo == null) ? 0 : progressInfo.getProgressPosition(e.ProgressPercentage, 1000);
        }


        /// <summary>
        /// Finishes the run on the UI thread: prepares fr with the worker's token and shows the
        /// pages only if the run was neither aborted nor superseded. ShowProgress is turned back on
        /// because StartReport switches it off. If a fill was requested during the run, the flag is
        /// cleared and one new run starts with the current selections.
        /// </summary>
        void fr_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            FastReport.Report report = fr;
            CancellationToken cancellationToken = backgroundWorkerWithToken1.CancellationToken;

            LorneDor.ReportCoreGenerator.PrepareReport(report, cancellationToken);

            if (!fr.Aborted && !ReportIsBroken)
            {
                if (fr.PreparedPages != null)
                {
                    fr.Preview     = fastReportPreviewControl1;
                    fr.ShowPrepared();
                    fastReportPreviewControl1.ZoomPageWidth();
                }
            }
            progressBarControl1.Position = 0;
            this.Cursor = Cursors.Default;
            fReportSettings.ReportSettings.ShowProgress = true;
            progressBarControl1.Visible = false;

            if (ReportIsBroken)
            {
                ReportIsBroken = false;
                FillReport();
            }
        }

        /// <summary>
        /// Calls that arrive while the worker is busy only set ReportIsBroken, so any number of
        /// changes during a run collapse into a single restart from fr_RunWorkerCompleted.
        /// </summary>
        private void FillReport()
        {
            if (backgroundWorkerWithToken1.IsBusy)
            {
                backgroundWorkerWithToken1.CancelAsync();
                if (this.fr != null && this.fr.IsRunning) this.fr.Abort();
                ReportIsBroken = true;
            }
            else
            {

                ReportIsBroken = false;
                progressBarControl1.Visible = true;
                Cursor = Cursors.WaitCursor;
                backgroundWorkerWithToken1.RunWorkerAsync();
                progressBarControl1.Position = 0;
            }
        }

        /// <summary>
        /// Empties the preview and hides its outline; used whenever the selection is cleared.
        /// </summary>
        private void preview1_Click(object sender, EventArgs e)
        {
            fastReportPreviewControl1.Clear();
            fastReportPreviewControl1.OutlineVisible = false;
        }

        /// <summary>
        /// Passed to ReporterPanel.StartReport as the ReportProgress callback; it routes progress
        /// through the worker so the bar is updated by the ProgressChanged handler on the UI
        /// thread.
        /// </summary>
        void fr_ProgressChanged(int percentage, object progressArgs)
        {
            this.backgroundWorkerWithToken1.ReportProgress(percentage, progressArgs);
        }

        /// <summary>
        /// fr is replaced before any early return, so the completion handler always works on the
        /// report created by this run, even when that report stays empty.
        /// </summary>
        internal void StartReport()
        {
            fr = new FastReport.Report();
            fr.Preview = fastReportPreviewControl1;
            fReportSettings.ReportSettings.ShowProgress = false;

            if (!autoGraphShell.GetPanelVisibility(1, true)) return;   //Panel is not visible - doesn't need calculation
            if (!this.doReportGeneration) return;   //Nothing requested
            if (this.treeListLookUpEdit1.EditValue == null) return; //Report not selected
            string operativeReportID = this.treeListLookUpEdit1.EditValue as string; //ID selected report

            ///////////////////////////////////////////////////////////////////
            //Step 2: Change FastReport parametrs//////////////////////////////
            ///////////////////////////////////////////////////////////////////

            Exception ex = FastReportsXMLDESIGN_DataSetLoad(fr, operativeReportID);
            // A template that fails to load is logged and ends the run with an empty report.
            if (ex != null)
            {
                ((AGInterfaces.IAutoGRAPHShell)autoGraphShell).Logger.LogError(ex.Message, ex);
                return;
            }
            PrepareFastReport(fr);

            ReportItem item = ReportsList.reports.FirstOrDefault(s => s.ReportID == operativeReportID);
            // A selected ID missing from ReportsList ends the run here.
            if (null == item) return; //not found

            //Step 2.9.2 (устанавливаем даты начала и окончания отчёта)
            fr.SetParameterValue("startDateTime", repRange.startDateTime);
            // In the call below, the trip index is passed zero-based: spin value 3 with checkEdit2
            // checked gives 2, and unchecked gives -1.
            fr.SetParameterValue("endDateTime", repRange.endDateTime);

            //Step 4: CALC
            ReporterPanel.StartReport(autoGraphShell, item, fr, repRange, srcInfo,
                new Guid[] { runGuid }, null, null,
                checkEdit1.Checked,
                checkEdit2.Checked ? (int)(decimal)spinEdit1.EditValue - 1 : -1,
                AGInterfaces.SourceType.Unknown,
                new ReportProgress(fr_ProgressChanged), null, backgroundWorkerWithToken1.CancellationToken);
        }

        /// <summary>
        /// Wired to OnControlPanelVisibleChanged; regenerates only when the shell reports panel 1
        /// as visible.
        /// </summary>
        private void btnReportDesign_Click(object sender, EventArgs e)
        {
            if (autoGraphShell.GetPanelVisibility(1, true))
            {
                FillReport();
            }
        }

        /// <summary>
        /// Created by the designer, then replaced by a new instance in each StartReport.
        /// </summary>
        Report fr;//FastReport
        private FastReport.EnvironmentSettings fReportSettings;

        /// <summary>
        /// Set by FillReport when a fill is requested while the worker is busy;
        /// fr_RunWorkerCompleted reads and clears it.
        /// </summary>
        bool ReportIsBroken;

        /// <summary>
        /// Applies only to reports with dialog pages: it hides the first dialog page (the loop
        /// breaks after one), adds the two assemblies the report script may need, and prepares the
        /// report. Errors are logged. The script's ReportPrepared event is then invoked with null
        /// arguments, and any exception it throws is ignored.
        /// </summary>
        private void PrepareFastReport(Report fr)
        {
            if (fr == null || !fr.HasDialogs) return;

            foreach (FastReport.Dialog.DialogPage dialog in fr.AllObjects.OfType<FastReport.Dialog.DialogPage>().Select(s => s))
            {
                dialog.Visible = false;
                break;
            }

            try
            {
                List<string> refAssms = fr.ReferencedAssemblies.ToList();
                if (!refAssms.Contains("LorneDor.UI.dll")) refAssms.Add("LorneDor.UI.dll");
                if (!refAssms.Contains("LorneDor.dll")) refAssms.Add("LorneDor.dll");
                fr.ReferencedAssemblies = refAssms.ToArray();
                if (fr.HasDialogs)
                    fr.Prepare();
            }
            catch (Exception ex)
            {
                ((AGInterfaces.IAutoGRAPHShell)autoGraphShell).Logger.LogError(ex.Message, ex);
            }
            try
            {
                fr.InvokeEvent("ReportPrepared", new object[] { null, null });
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Any change of the selected template regenerates the report.
        /// </summary>
        private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillReport();
        }

        void spinEdit1_EditValueChanged(object sender, EventArgs e)
        {
            FillReport();
        }

        /// <summary>
        /// The spin index only matters when trips are separated, so it is enabled together with the
        /// check box.
        /// </summary>
        private void checkEdit2_CheckedChanged(object sender, EventArgs e)
        {
            this.spinEdit1.Enabled = this.checkEdit2.Checked;
            FillReport();
        }

        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            FillReport();
        }

        /// <summary>
        /// Handles the picker's buttons: Combo only opens the dropdown, Glyph opens the template
        /// designer, and Delete clears the selection.
        /// </summary>
        private void repositoryItemButtonEdit1_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) return; //Opens Grid

            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)        //Edit
            {
                // The designer works on its own Report instance, disposed afterwards, so the
                // preview's fr is not touched.
                using (FastReport.Report report = new FastReport.Report())
                {
                string operativeReportID = this.treeListLookUpEdit1.EditValue as string;

                if (!string.IsNullOrEmpty(operativeReportID))
                {
                    ReportItem item;
                    item = ReportsList.GetItemByID(operativeReportID);
                    // Groups and non-report entries cannot be designed, so they are skipped
                    // silently.
                    if (null == item || item.IsGroup) return;
                    if (item.reportType != ReportType.Report) { return; }

                    Exception loadEx = FastReportsXMLDESIGN_DataSetLoad(report, operativeReportID);
                    if (null != loadEx)
                    {
                        ((AGInterfaces.IAutoGRAPHShell)autoGraphShell).Logger.LogError(loadEx.Message, loadEx);
                        XtraMessageBox.Show(str_FailedToLoadTemplate);
                        return;
                    }
                    // isDesignerMode lets the template tell a designer session from a normal run.
                    report.SetParameterValue("isDesignerMode", true);
                    report.SetParameterValue("startDateTime", repRange.startDateTime);
                    report.SetParameterValue("endDateTime", repRange.endDateTime);
                    List<string> refAssms = report.ReferencedAssemblies.ToList();
                    if (!refAssms.Contains("AGDialogs.dll")) refAssms.Add("AGDialogs.dll");
                    if (!refAssms.Contains("LorneDor.dll")) refAssms.Add("LorneDor.dll");
                    report.ReferencedAssemblies = refAssms.ToArray();
                    // Modal, so the event and the regeneration below run only after the designer
                    // closes.
                    report.Design(true);
                    if (this.ReportTemplateWasChanged != null) ReportTemplateWasChanged(this, item.ReportID);
                    FillReport();
                }
                }
            }
            // Clearing the selection also empties the preview.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)      //Clear
            {
                this.treeListLookUpEdit1.EditValue = null;
                preview1_Click(null, null);
            }

        }

        /// <summary>
        /// Disposes the designer-created component container before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
