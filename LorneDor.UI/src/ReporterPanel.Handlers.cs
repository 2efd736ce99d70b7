using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using FastReport;

namespace LorneDor.UI
{
    public partial class ReporterPanel
    {
        /// <summary>Takes the page size and margins (cm) the dynamic reports are laid out on from the module's settings.</summary>
        internal static void SetShellProvider(ModComSettings settings)
        {
            additionalFloatOne = settings.PageWidth;
            additionalFloatTwo = settings.PageHeight;
            additionalFloatThree = settings.LeftMargin;
            additionalFloatFour = settings.RightMargin;
            additionalFloatFive = settings.TopMargin;
            additionalFloatSix = settings.BottomMargin;
        }

        /// <summary>Applies the module's settings: the page of the dynamic reports and whether the toolbar shows.</summary>
        private void SettingsChanged(ModComSettings settings)
        {
            SetShellProvider(settings);
            mainBar.Visible = settings.ShowMenuBar;
        }

        private void OnReportsListUpdated(object sender, EventArgs e)
        {
            tlReportsList.Refresh();
        }

        private void ReporterPanel_Resize(object sender, EventArgs e)
        {
            PerformLayout();
        }

        private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            LoadSelectedReport();
        }

        /// <summary>
        /// The generation ended: the wait panel shows the error if it failed, otherwise it goes, and the report
        /// made is prepared and shown (unless it was cancelled).
        /// </summary>
        private void OnReportWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Cursor = Cursors.Default;
            Exception error = e.Error ?? (e.Cancelled ? null : e.Result as Exception);
            bool cancelled = e.Cancelled || backgroundWorker.CancellationToken.IsCancellationRequested;
            if (error != null && !cancelled)
            {
                progressWait?.ShowException(shell, error, layoutControl);
                return;
            }
            if (progressWait != null)
            {
                Controls.Remove(progressWait);
                progressWait.Dispose();
                progressWait = null;
            }
            layoutControl.Visible = true;
            if (cancelled)
                return;
            ReportCoreGenerator.PrepareReport(ReportDocument, backgroundWorker.CancellationToken);
            if (!ReportDocument.Aborted && ReportDocument.PreparedPages != null)
                ReportDocument.ShowPrepared();
        }

        /// <summary>
        /// Points the template's SQLite connections at their databases: a relative data source is taken from the
        /// template's folder, or else from the program's folder.
        /// </summary>
        private static void runSqlQueries(Report report, string templateName, string shellFolder)
        {
            foreach (var connection in report.Dictionary.Connections.OfType<FastReport.Data.SQLiteDataConnection>())
            {
                const string key = "Data Source=";
                string text = connection.ConnectionString ?? string.Empty;
                int start = text.IndexOf(key, StringComparison.OrdinalIgnoreCase);
                if (start < 0)
                    continue;
                start += key.Length;
                int end = text.IndexOf(';', start);
                string source = end < 0 ? text.Substring(start) : text.Substring(start, end - start);
                if (Path.IsPathRooted(source))
                    continue;
                string nearTemplate = Path.Combine(Path.GetDirectoryName(templateName) ?? string.Empty, source);
                string resolved = File.Exists(nearTemplate) ? nearTemplate : Path.Combine(shellFolder ?? string.Empty, source);
                connection.ConnectionString = text.Substring(0, start) + resolved + (end < 0 ? string.Empty : text.Substring(end));
            }
        }

        /// <summary>Loads the template for the designer (its old dataset names brought up to date) and points its connections.</summary>
        private static void LoadTemplate(Report report, string templateName, string shellFolder)
        {
            var lines = File.ReadAllLines(templateName);
            report.LoadFromString(ReportHelpers.FixOldDataSets(lines, out _));
            report.FileName = templateName;
            runSqlQueries(report, templateName, shellFolder);
        }

        private void SetPeriodFourRange()
        {
            var dtToday = DateTime.Today;

            // From the start of the month to midnight ending today.
            SetEditValues(new DateTime(dtToday.Year, dtToday.Month, 1), dtToday.AddDays(1));
        }

        private void SetPeriodSixRange()
        {
            var dtNow = DateTime.Now;
            dtNow = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, dtNow.Hour, dtNow.Minute, dtNow.Second, 0);

            // The last 24 hours.
            SetEditValues(dtNow.AddDays(-1), dtNow);
        }

        private void SetPeriodNineRange()
        {
            var dtNow = DateTime.Now;
            var hourStart = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, dtNow.Hour, 0, 0, 0);

            // The previous whole hour.
            SetEditValues(hourStart.AddHours(-1), hourStart);
        }
    }
}
