/*
 * Fills a FastReport report with data, taking one of two paths by report type. Tabular, Trip and
 * Final reports are built by DynamicReportGeneratorUI, after the panel's localized strings are
 * copied into static fields of DynamicReportGenerator. Every other type has its data prepared by
 * ReportCoreGenerator. When template optimization is on, a list of needed parameter names is first
 * gathered from the template and from the enabled data source names, and the static
 * hasNeededParams flag records whether that happened. The remaining handlers open the user
 * template folder, tie the interval spin to its checkbox and release designer components.
 */
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.ReportDynamicData;
using AGInterfaces.UI;
using LorneDor;
using LorneDor.UI.Properties;
using DevExpress.XtraBars;
using FastReport;
using FastReport.Data;
using FastReport.Dialog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace LorneDor.UI
{
    public partial class ReporterPanel : ModuleControl
    {
        /// <summary>
        /// Returns null on success, or the exception after logging it. Only the two generator calls
        /// are guarded, so anything thrown while gathering parameters still propagates. Being
        /// static, it reads the panel's settings and name lists through static members shared by
        /// every panel.
        /// </summary>
        public static Exception StartReport(IAutoGRAPHShell baseShellProvider,
                                                    ReportItem reportItem,
                                                    Report workReport,
                                                    ReportTimeSpan currTimeSpan,
                                                    SourceInfo sourceInfo,
                                                    IEnumerable<Guid> GUIDArray,
                                                    IEnumerable<Guid> gfList,
                                                    IEnumerable<Guid> mchpList,
                                                    bool LoadMaps,
                                                    int TripsSeparate,
                                                    SourceType sourceType, ReportProgress reportProgress, UCWait ucWait, CancellationToken cancel)
        {
            List<string> templatePaths = null;
            ReportType currentReportType = default;

            #region Определения параметров для динамическиз отчетов
            NeedParamsForReport prmForDinamicReport = null;
            // Parameters are only gathered when the item names a non-blank template and its
            // optimization setting is on. Otherwise prmForDinamicReport stays null and both
            // generators receive null.
            if (!string.IsNullOrWhiteSpace(reportItem?.TemplateName) && reportItem.AdditionalReportSettings.Optimization)
            {
                prmForDinamicReport = ReportFieldsParser.GetReportParameters(reportItem.TemplateName, baseShellProvider.Logger);
            }
            if (prmForDinamicReport != null)
            {
                baseShellProvider.Logger.LogInfo("Необходимые параметры:");
                // Disabled data sources are ignored, so they add no parameter names.
                var dataSources = workReport.Dictionary.DataSources.Cast<DataSourceBase>().Where(w => w.Enabled);
                foreach (var dataSource in dataSources)
                {
                    string dataName = dataSource.Name;
                    // For the additional-info table, each common status name from the viewer is
                    // added with "Параметры_" removed, e.g. "Параметры_X" becomes "X".
                    if (dataName == (BasicReportGenerator.DatasetPrefix + BasicReportGenerator.tbl_AdditionalInfo))
                    {
                        var commonStatusGuidArray = baseShellProvider.Viewer.GetCommonStatusNameArray();
                        if (commonStatusGuidArray != null)
                        {
                            foreach (var statusName in commonStatusGuidArray)
                            {
                                // A null name list makes every status be skipped instead of
                                // failing on Add.
                                if (prmForDinamicReport.NeededPrmsNameForReport == null) continue;
                                prmForDinamicReport.NeededPrmsNameForReport.Add(statusName.Replace("Параметры_", ""));
                            }
                        }
                    }
                    if (dataName.StartsWith(BasicReportGenerator.DatasetPrefix + "Параметры_"))
                    {
                        // Here continue skips the rest of this data source and moves to the next
                        // one.
                        if (prmForDinamicReport.NeededPrmsNameForReport == null) continue;
                        prmForDinamicReport.NeededPrmsNameForReport.Add(dataName.Replace(BasicReportGenerator.DatasetPrefix + "Параметры_", ""));
                    }

                }
                // Set whenever a parameter object exists, even if no names were added to it.
                hasNeededParams = true;
            }
            else
            {
                hasNeededParams = false;
            }
            #endregion

            if (ucWait != null)
            {
                // The wait control is given the report before generation starts.
                ucWait.Report = workReport;
            }

            List<Guid> guids = GUIDArray.ToList();

            currentReportType = reportItem.reportType;
            // Every type except Tabular, Trip and Final goes through ReportCoreGenerator and
            // returns early. The dynamic setup below is never reached for these types.
            if (currentReportType != ReportType.Tabular && currentReportType != ReportType.Trip && currentReportType != ReportType.Final)
            {
                // Hides the dialog page named "DevProperties" if the template contains one.
                var dialogPageFld = workReport.AllObjects.OfType<DialogPage>().Select(el => el).FirstOrDefault(p => p.Name == "DevProperties");
                if (dialogPageFld != null)
                    dialogPageFld.Visible = false;

                var prepareGen = new LorneDor.ReportCoreGenerator(baseShellProvider, selectedStyles, exportTrackSettings, currTimeSpan, sourceInfo, guids, gfList, mchpList, LoadMaps, sourceType, reportProgress, cancel);

                try
                {
                    prepareGen.PrepareDataForReport(workReport, reportItem.ReportName, TripsSeparate, prmForDinamicReport, null);
                }
                catch (Exception ex)
                {
                    baseShellProvider.Logger.LogError(str_Error, ex);
                    return ex;
                }
                // Reached only if PrepareDataForReport completed without throwing.
                return null;
            }

            // Tabular reports use primaryNameList and Trip reports use secondaryNameList, each
            // created on first use. Final reports leave templatePaths null.
            if (currentReportType == ReportType.Tabular)
            {
                if (primaryNameList == null)
                    primaryNameList = new List<string>();
                templatePaths = primaryNameList;
            }
            else if (currentReportType == ReportType.Trip)
            {
                if (secondaryNameList == null)
                    secondaryNameList = new List<string>();
                templatePaths = secondaryNameList;
            }
            try
            {
                var repGen = new DynamicReportGeneratorUI(baseShellProvider, selectedStyles, exportTrackSettings, currTimeSpan, sourceInfo, guids, gfList, mchpList, LoadMaps, sourceType, reportProgress, cancel);
                // Passes the panel's additional float settings, the chosen template list, two
                // image resources and the application version to the generator before anything is
                // built.
                repGen.SetAdditionalSettings(additionalFloatOne, additionalFloatTwo, additionalFloatThree, additionalFloatFour, additionalFloatFive, additionalFloatSix, templatePaths, Resources.ImageResourceOne, Resources.ImageResourceTwo, Application.ProductVersion);
                repGen.AssembliesCorrection(workReport);
                // These are static fields, so each assignment affects every
                // DynamicReportGenerator. They are set before CreateDynamicReport, which runs
                // after them.
                DynamicReportGenerator.str_DynamicTripReport = str_DynamicTripReport;
                DynamicReportGenerator.str_DynamicTabularReport = str_DynamicTabularReport;
                DynamicReportGenerator.str_DynamicFinalReport = str_DynamicFinalReport;
                DynamicReportGenerator.str_Filter = str_Filter;
                DynamicReportGenerator.str_SelectAll = str_SelectAll;
                DynamicReportGenerator.str_ClearAll = str_ClearAll;
                DynamicReportGenerator.str_Cancel = str_Cancel;
                DynamicReportGenerator.str_Trip = str_Trip;
                DynamicReportGenerator.str_NoData = str_NoData;
                DynamicReportGenerator.str_TripInfo = str_TripInfo;
                DynamicReportGenerator.str_Model = str_Model;
                DynamicReportGenerator.str_Created = str_Created;
                DynamicReportGenerator.str_Version = str_Version;
                DynamicReportGenerator.str_StageDesc = str_StageDesc;
                DynamicReportGenerator.str_Status = str_Status;
                repGen.CreateDynamicReport(reportItem, workReport, guids, LoadMaps, TripsSeparate, null);
            }
            catch (Exception ex)
            {
                baseShellProvider.Logger.LogError(str_Error, ex);
                return ex;
            }
            return null;
        }

        private void OpenOutputFolder(object sender, ItemClickEventArgs e)
        {
            // Does nothing when the folder is missing, so Process.Start is only given an existing
            // path.
            if (Directory.Exists(userTemplatesPath))
            {
                Process.Start(userTemplatesPath);
            }
        }

        private void OnEnableCheckChanged(object sender, EventArgs e)
        {
            // The interval can only be edited while the offset checkbox is checked.
            intervalSpin.Enabled = applyOffsetCheck.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, and base.Dispose runs
            // in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
