/*
 * Provides the shared setup that concrete report generators inherit, along with two helpers that
 * prepare a FastReport report. The constructor stores the shell, styles, export settings, time
 * span, source and the GUID lists in protected fields, and derived generators read those fields.
 * AssembliesCorrection adds the assembly references the report script needs, with extra ones on
 * OSX. RefreshAllParametersDataTables registers a one-record dataset for each parameter stage
 * under the "Param_" prefix. It then registers the classic lists named in DatasetsList.DSlist,
 * both fetched through the shell's viewer.
 */
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.ReportDynamicData;
using FastReport;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LorneDor
{
    public abstract partial class BasicReportGenerator
    {
        #region Constructors, Finalizers & Ddata

        protected BasicReportGenerator(IAutoGRAPHShell baseShellProvider, AGStyleCollection styleCollection,
            ExportTrackSettings exportTrackSettings, ReportTimeSpan currTimeSpan = default,
            SourceInfo sourceInfo = null, IEnumerable<Guid> GUIDArray = null, IEnumerable<Guid> gfList = null,
            IEnumerable<Guid> mchpList = null, bool loadMaps = false, SourceType sourceType = SourceType.GPS_148,
            ReportProgress reportProgress = null, System.Threading.CancellationToken cancel = default)
        {
            this.baseShellProvider = baseShellProvider;
            this.styleCollection = styleCollection;
            // A null argument is replaced with default settings, so the next assignment to
            // NeedMaps cannot fail; loadMaps always overwrites whatever NeedMaps the caller's
            // settings held.
            this.exportTrackSettings = exportTrackSettings ?? new ExportTrackSettings();
            this.GUIDArray = GUIDArray;
            this.exportTrackSettings.NeedMaps = loadMaps;
            this.sourceInfo = sourceInfo;
            this.sourceType = sourceType;
            this.gfList = gfList;
            this.reportProgress = reportProgress;
            this.currTimeSpan = currTimeSpan;
            this.mchpList = mchpList;
            this.cancel = cancel;
        }

        #endregion

        public void AssembliesCorrection(Report workReport)
        {
            // ReferencedAssemblies is written back as an array at the end, so the names are copied
            // into a list to allow appending.
            var referencedAssemblies = workReport.ReferencedAssemblies.ToList();

            // Each Contains check is an exact string match, so calling this more than once adds no
            // duplicate references.
            if (!referencedAssemblies.Contains("AGInterfaces")) referencedAssemblies.Add("AGInterfaces");

            // The assembly name comes from the resource string table and is added only if absent,
            // like the others.
            if (!referencedAssemblies.Contains(ResourceStrings.GetString(12561)))
                referencedAssemblies.Add(ResourceStrings.GetString(12561));

            // Only on OSX are the System.Runtime and System.Drawing.Common references added.
            if (RuntimePlatform.Kind == RuntimePlatformKind.OSX)
            {
                if (!referencedAssemblies.Contains("System.Runtime.dll")) referencedAssemblies.Add("System.Runtime.dll");

                if (!referencedAssemblies.Contains("System.Drawing.Common"))
                    referencedAssemblies.Add("System.Drawing.Common");
            }

            workReport.ReferencedAssemblies = referencedAssemblies.ToArray();
        }

        public static void RefreshAllParametersDataTables(IAutoGRAPHShell baseShellProvider, Report report,
            Dictionary<string, Type> tripParameters, Dictionary<string, Type> tabularParameters,
            Dictionary<string, Type> finalParameters)
        {
            // The device-parameter name is appended so the trip stage carries it alongside the
            // common status names; when the viewer returns null, the list holds only that name.
            var commonParamList = baseShellProvider.Viewer.GetCommonStatusNameArray();
            if (commonParamList != null)
                commonParamList.Add(DevPrmsType.PrmDev.ToString());
            else
                commonParamList = new List<string> { DevPrmsType.PrmDev.ToString() };

            // If any of the three type maps is null, nothing is registered, including the classic
            // lists below.
            if (tripParameters == null || tabularParameters == null || finalParameters == null) return;
            List<StageTypeGenerator> prmStCols = new List<StageTypeGenerator>
            {
                new StageTypeGenerator(DevPrmsType.PrmDev, commonParamList, tripParameters),
                new StageTypeGenerator(DevPrmsType.PrmCurr, new List<string> { DevPrmsType.PrmCurr.ToString() },
                    tabularParameters),
                new StageTypeGenerator(DevPrmsType.PrmFinal, new List<string> { DevPrmsType.PrmFinal.ToString() },
                    finalParameters)
            };

            // The storage is built from the three stage generators and enumerated as name/dataset
            // pairs.
            ReportDataStorage ds = new ReportDataStorage(prmStCols);
            foreach (KeyValuePair<string, ReportDataSet> dataPair in ds)
            {
                // A storage key "X" is registered as "Param_X", the same naming
                // PrepareDataForReport later strips.
                string dataNamePair = DatasetPrefix + dataPair.Key;
                // One record is added before registering, so each parameter table has a row for
                // the report designer to bind to.
                dataPair.Value.AddNewRecord();
                report.RegisterData(dataPair.Value.GetDataList(), dataNamePair);
            }

            List<string> datasetNames = new List<string>();
            datasetNames.AddRange(DatasetsList.DSlist.Select(a => a.Name));

            // The call passes no GUIDs and a default time span, so this fetches list data that
            // depends on neither; a null result or Item1 stops here.
            object[] dataList = baseShellProvider.Viewer.GetClassicDataLists(datasetNames.ToArray(), null,
                SourceType.GPS_148, default, null, -1, null, null, null, null, null, null, default, null, false, true,
                false, null)?.Item1;
            if (dataList == null) return;

            // Position i in the returned array is paired with name i in datasetNames. Elements of
            // any other type are skipped.
            for (int i = 0; i < dataList.Length; i++)
            {
                if (dataList[i] is List<AGListFields> data1)
                    report.RegisterData(data1, datasetNames[i]);
                if (dataList[i] is List<AGDataFields> data2)
                    report.RegisterData(data2, datasetNames[i]);
                if (dataList[i] is List<CarListDatasetFields> data3)
                    report.RegisterData(data3, datasetNames[i]);
            }
        }

        /// <summary>
        /// This prefix is static and mutable, and it is shared by every generator both for
        /// registering and for recognising parameter datasets.
        /// </summary>
        public static string DatasetPrefix = "Param_";

        /// <summary>
        /// Each member name is used as a style name; PrepareDataForReport removes report styles
        /// with these names before adding the collection's styles.
        /// </summary>
        public enum AGStyles
        {
            AG_Report_Caption,
            AG_Report_SubCaption,
            AG_Data_Caption,
            AG_Group,
            AG_Data,
            AG_Even_Data,
            AG_Report_Footer,
            AG_Page_Footer,
            AG_Fill
        }

        #region Variables

        protected IAutoGRAPHShell baseShellProvider;
        protected AGStyleCollection styleCollection;
        protected ExportTrackSettings exportTrackSettings;
        protected ReportTimeSpan currTimeSpan;
        protected SourceInfo sourceInfo;
        protected IEnumerable<Guid> GUIDArray;
        protected IEnumerable<Guid> gfList;
        protected IEnumerable<Guid> mchpList;
        protected SourceType sourceType;
        protected ReportProgress reportProgress;
        protected System.Threading.CancellationToken cancel;

        #endregion
    }
}
