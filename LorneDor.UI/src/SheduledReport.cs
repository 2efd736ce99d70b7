using System;
using System.IO;
using System.Linq;
using System.Threading;
using AGInterfaces;
using FastReport;
using FastReport.Export;
using MsgPack.Serialization;
using Polenter.Serialization;

namespace LorneDor.UI
{
    /// <summary>
    /// A report of a scheduled task as the module runs it: checked, then made for its devices over its period
    /// (counted back from the task's run time) and exported in its format into the task's export folder.
    /// </summary>
    public class SheduledReport : LorneDor.SheduledReport
    {
        [MessagePackIgnore, ExcludeFromSerialization]
        public IAutoGRAPHShell baseShellProvider { get; set; }

        public SheduledReport(IAutoGRAPHShell shellProvider)
        {
            baseShellProvider = shellProvider;
        }

        public SheduledReport(IAutoGRAPHShell shellProvider, LorneDor.SheduledReport report) : base(report)
        {
            baseShellProvider = shellProvider;
        }

        /// <summary>Whether the report can run: a known report, devices and a period; ErrorMessage says what is missing.</summary>
        public bool IsCorrect()
        {
            ErrorMessage = null;
            if (string.IsNullOrEmpty(ReportID))
                ErrorMessage = str_ReportNotSet;
            else if (ReportsList.GetItemByID(ReportID) == null)
                ErrorMessage = str_ReportNotFound;
            else if (GuidsList == null || GuidsList.Count == 0)
                ErrorMessage = str_ListOfTransportNotSet;
            else if (ReportPeriodType == ReportPeriodTypes.RPT_Diff && ShiftTimeS <= ShiftTimeE)
                ErrorMessage = str_ReportPeriodError;
            return ErrorMessage == null;
        }

        /// <summary>The period of the report run at the time: a span counted back from it, or the day, week or month it is in or before.</summary>
        public ReportTimeSpan GetPeriod(DateTime at)
        {
            DateTime day = at.Date;
            DateTime week = day.AddDays(-(((int)day.DayOfWeek + 6) % 7));
            DateTime month = new DateTime(day.Year, day.Month, 1);
            switch (ReportPeriodType)
            {
                case ReportPeriodTypes.RPT_CurrDay: return new ReportTimeSpan(day, at);
                case ReportPeriodTypes.RPT_CurrWeek: return new ReportTimeSpan(week, at);
                case ReportPeriodTypes.RPT_CurrMonth: return new ReportTimeSpan(month, at);
                case ReportPeriodTypes.RPT_PrevDay: return new ReportTimeSpan(day.AddDays(-1), day);
                case ReportPeriodTypes.RPT_PrevWeek: return new ReportTimeSpan(week.AddDays(-7), week);
                case ReportPeriodTypes.RPT_PrevMonth: return new ReportTimeSpan(month.AddMonths(-1), month);
                default: return new ReportTimeSpan(at.AddMinutes(-ShiftTimeS), at.AddMinutes(-ShiftTimeE));
            }
        }

        /// <summary>Makes the report for the task's run and exports it into the task's export folder; a failure is logged and kept in ErrorMessage.</summary>
        public void MakeAndExport(SheduleTask task)
        {
            ReportItem item = ReportsList.GetItemByID(ReportID);
            if (item == null)
            {
                ErrorMessage = str_ReportNotFound + ReportID;
                baseShellProvider.Logger.LogError(ErrorMessage);
                return;
            }
            var report = new Report();
            if (!string.IsNullOrEmpty(item.TemplateName))
            {
                try
                {
                    report.LoadFromString(item.FixOldDataSets());
                    report.FileName = item.TemplateName;
                }
                catch (Exception ex)
                {
                    ErrorMessage = str_FailedToLoadTemplate;
                    baseShellProvider.Logger.LogError(ErrorMessage + " " + item.TemplateName, ex);
                    return;
                }
            }
            ReportTimeSpan period = GetPeriod(task.NextSheduledTime ?? DateTime.Now);
            Exception error = ReporterPanel.StartReport(baseShellProvider, item, report, period, null, GuidsList, null, null, LoadMaps,
                TripsSeparate ? TripsSeparateIndex : -1, SourceType.Unknown, null, null, CancellationToken.None);
            if (error != null)
            {
                ErrorMessage = error.Message;
                return;
            }
            ReportCoreGenerator.PrepareReport(report, CancellationToken.None);
            try
            {
                string name = string.Concat(item.ReportName.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c));
                report.Export(new ExportBase(), Path.Combine(task.CurrExportDirectory, name + Extension(ExportFormat)));
            }
            catch (Exception ex)
            {
                ErrorMessage = str_ExportError;
                baseShellProvider.Logger.LogError(ErrorMessage, ex);
            }
        }

        private static string Extension(ReportExportFormat format)
        {
            switch (format)
            {
                case ReportExportFormat.REF_PDF: return ".pdf";
                case ReportExportFormat.REF_HTML: return ".html";
                case ReportExportFormat.REF_ExcelXML: return ".xml";
                case ReportExportFormat.REF_Excel2007: return ".xlsx";
                case ReportExportFormat.REF_Word: return ".docx";
                case ReportExportFormat.REF_BMP: return ".bmp";
                case ReportExportFormat.REF_PNG: return ".png";
                case ReportExportFormat.REF_JPG: return ".jpg";
                case ReportExportFormat.REF_GIF: return ".gif";
                case ReportExportFormat.REF_TIFF: return ".tiff";
                default: return ".fpx";
            }
        }
    }
}
