/*
 * Fills a FastReport report with data for the configured objects and time span, then prepares it.
 * Execute calls PrepareDataForReport and then PrepareReport in that order, because Prepare works
 * on whatever data has been registered. PrepareDataForReport swaps in the AG styles and writes the
 * title. It then sorts the report's enabled data sources by name into parameter stages, "Param_"
 * datasets and "List_" lists. It asks the viewer for the matching data, registers it, and finally
 * corrects the assembly references.
 */
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.ReportDynamicData;
using LorneDor;
using FastReport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using FastReport.Data;

namespace LorneDor
{
    public class ReportCoreGenerator : BasicReportGenerator
    {
        #region Constructor

        public ReportCoreGenerator(IAutoGRAPHShell baseShellProvider, AGStyleCollection styleCollection,
            ExportTrackSettings exportTrackSettings, ReportTimeSpan currTimeSpan = default,
            SourceInfo sourceInfo = null, IEnumerable<Guid> GUIDArray = null, IEnumerable<Guid> gfList = null,
            IEnumerable<Guid> mchpList = null, bool loadMaps = false, SourceType sourceType = SourceType.GPS_148,
            ReportProgress reportProgress = null, CancellationToken cancel = default) :
            base(baseShellProvider, styleCollection, exportTrackSettings, currTimeSpan, sourceInfo, GUIDArray,
                gfList, mchpList, loadMaps, sourceType, reportProgress, cancel)
        { }

        #endregion

        #region Iterface implementation

        public void Execute(Report workReport, string reportName, int TripsSeparate = -1,
            NeedParamsForReport needParamsReport = null, Func<HandlerArrays, Guid, ImplementTimeSpan[]> shareTrips = null)
        {
            PrepareDataForReport(workReport, reportName, TripsSeparate, needParamsReport, shareTrips);
            // The generator's stored cancel token decides whether preparation runs.
            PrepareReport(workReport, cancel);
        }

        public void PrepareDataForReport(Report workReport, string reportName, int TripsSeparate,
            NeedParamsForReport needParamsReport = null, Func<HandlerArrays, Guid, ImplementTimeSpan[]> shareTrips = null)
        {
            // With no style collection, the report keeps its own styles.
            if (styleCollection != null)
            {
                foreach (AGStyles style in Enum.GetValues(typeof(AGStyles)))
                {
                    string styleName = style.ToString();
                    var findStyleIndex = workReport.Styles.IndexOf(styleName);
                    // Existing styles with an AG name are removed first so that the added
                    // collection does not create duplicate names.
                    if (findStyleIndex > -1) workReport.Styles.Remove(workReport.Styles[findStyleIndex]);
                }
                // ApplyStyles then pushes the replaced style definitions onto the report objects
                // that reference them.
                workReport.Styles.AddRange(styleCollection.Styles.Cast<Style>().ToArray());
                workReport.ApplyStyles();
            }

            // This applies only when the report has a text object named TextReportName. Its text
            // becomes two lines: the name, then "start - end" of the time span.
            if (workReport.FindObject("TextReportName") is TextObject reportTitle)
                reportTitle.Text = reportName + Environment.NewLine + $"{currTimeSpan.startDateTime.ToString()} - " +
                                   currTimeSpan.endDateTime.ToString();

            List<DevPrmsType> existingParameters = new List<DevPrmsType>();
            List<string> existingDatasets = new List<string>();
            List<string> additionalReportData = new List<string>();

            foreach (DataSourceBase rds in
                     workReport.Dictionary.DataSources.Cast<DataSourceBase>().Where(a => a.Enabled))
            {
                // The first four characters are skipped and the rest is parsed case-insensitively.
                // For example, "Param_PrmDev" yields "m_PrmDev", which fails, so it falls through
                // to the prefix checks.
                if (Enum.TryParse(rds.Name.Substring(4), true, out DevPrmsType devPrmsType))
                    existingParameters.Add(devPrmsType);
                else
                {
                    // Replace removes every occurrence of the prefix, so "Param_Trips" is
                    // requested as "Trips".
                    if (rds.Name.StartsWith(DatasetPrefix))
                        existingDatasets.Add(rds.Name.Replace(DatasetPrefix, ""));
                    else if (rds.Name.StartsWith("List_"))
                        additionalReportData.Add(rds.Name);
                }
            }

            //Данные отчёта 2.0
            ReportDataStorage datasetStorage =
                baseShellProvider.Viewer.GetDataStorageForReport(existingParameters.ToArray(),
                    existingDatasets.ToArray(), GUIDArray.ToArray(), sourceType, currTimeSpan, sourceInfo,
                    TripsSeparate, shareTrips, exportTrackSettings, ImagesSize.TripImages,
                    ImagesSize.TripHeaderMarkers, null, null, gfList, mchpList, cancel, reportProgress, true,
                    needParamsReport: needParamsReport);

            // Previously registered data, for example from an earlier run on the same report, is
            // dropped before the new data is registered.
            workReport.Dictionary.ClearRegisteredData();
            if (datasetStorage != null && datasetStorage.Count > 0)
            {
                foreach (KeyValuePair<string, ReportDataSet> dataStorageElement in datasetStorage)
                {
                    IReadOnlyCollection<object> listData = dataStorageElement.Value.GetDataList();
                    // An empty dataset gets one added record before registration, mirroring
                    // RefreshAllParametersDataTables.
                    if (!listData.Any()) dataStorageElement.Value.AddNewRecord();
                    workReport.RegisterData(listData, DatasetPrefix + dataStorageElement.Key);
                }
            }

            //Получение данных в классическом виде...
            var dataList = baseShellProvider.Viewer.GetClassicDataLists(additionalReportData.ToArray(),
                GUIDArray.ToArray(), sourceType, currTimeSpan, sourceInfo, TripsSeparate, shareTrips, exportTrackSettings,
                null, null, gfList, mchpList, cancel, reportProgress, needPrmsVal: needParamsReport)?.Item1;

            if (dataList != null && dataList.Length != 0)
            {
                // i advances only when an element is registered, so null entries and unrecognised
                // list types do not consume a name from additionalReportData.
                var i = 0;
                foreach (var dataElement in dataList.Where(a => a != null))
                {
                    if (dataElement is List<AGListFields> data1)
                        workReport.RegisterData(data1, additionalReportData[i++]);
                    if (dataElement is List<AGDataFields> data2)
                        workReport.RegisterData(data2, additionalReportData[i++]);
                    if (dataElement is List<CarListDatasetFields> data3)
                        workReport.RegisterData(data3, additionalReportData[i++]);
                }
            }

            // This runs after registration so that the report script compiles with the required
            // references when Prepare runs.
            AssembliesCorrection(workReport);
        }

        public static void PrepareReport(Report workReport, CancellationToken cancel)
        {
            // Cancellation is checked only once, before Prepare starts.
            if (!cancel.IsCancellationRequested) workReport.Prepare(); //Обработка отчёта(подготовка данных)
        }
        #endregion
    }
}
