using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AGInterfaces;
using AGInterfaces.ReportDynamicData;

namespace AutoGRAPHShell.Classes.ModuleProviders
{
    public abstract partial class ViewerProvider
    {
        /// <summary>
        /// The report datasets of the devices over the period. With computeArrays each device's report is computed
        /// first through the data handler the viewer reads through. Each kind of parameters asked gives a dataset
        /// named by the kind whose columns are the device's parameters of that kind (as the data handler lists
        /// them), each dataset name one with the common columns; every dataset gets a record per device with its
        /// guid, name and the period.
        /// </summary>
        public ReportDataStorage GetDataStorageForReport(DevPrmsType[] parameterTypes, string[] datasetNames, Guid[] deviceGuids,
            SourceType sourceType, ReportTimeSpan reportTimeSpan, SourceInfo sourceInfo, int tripsSeparate,
            Func<HandlerArrays, Guid, ImplementTimeSpan[]> shareTrips, AGInterfaces.Classes.ExportTrackSettings exportTrackSettings,
            ImagesSize imagesSize, ImagesSize markersSize, Guid[] slaveGuids, Guid[] areaGuids, IEnumerable<Guid> geoFenceGuids,
            IEnumerable<Guid> checkPointGuids, CancellationToken cancellationToken, ReportProgress reportProgress, bool computeArrays,
            bool onlyFinal = false, NeedParamsForReport needParamsReport = null)
        {
            var devices = (deviceGuids ?? new Guid[0]).Distinct().ToArray();
            if (computeArrays && devices.Length > 0)
                GetClassicDataLists(new string[0], devices, sourceType, reportTimeSpan, sourceInfo, tripsSeparate, shareTrips,
                    exportTrackSettings, slaveGuids, areaGuids, geoFenceGuids, checkPointGuids, cancellationToken, reportProgress,
                    true, false, onlyFinal, needParamsReport);

            var generators = new List<StageTypeGenerator>();
            foreach (var type in parameterTypes ?? new DevPrmsType[0])
            {
                var columns = CommonReportColumns();
                foreach (var device in devices)
                    foreach (var prm in Flatten(GetDevPrmsGroupInfoArray(device, type, imagesSize)))
                        if (!columns.ContainsKey(prm.name))
                            columns[prm.name] = typeof(object);
                generators.Add(new StageTypeGenerator(type, new List<string> { type.ToString() }, columns));
            }
            foreach (var name in datasetNames ?? new string[0])
                generators.Add(new StageTypeGenerator(DevPrmsType.None, new List<string> { name }, CommonReportColumns()));

            var storage = new ReportDataStorage(generators);
            foreach (var dataSet in storage.Values)
            {
                foreach (var device in devices)
                {
                    if (cancellationToken.IsCancellationRequested)
                        return storage;
                    var record = dataSet.AddNewRecord();
                    record["guid"] = device.ToString();
                    record["DisplayName"] = Shell.GetElementNodeInfo(ElementType.Device, device)?.Name;
                    record["periodBegin"] = reportTimeSpan.startDateTime;
                    record["periodEnd"] = reportTimeSpan.endDateTime;
                }
            }
            return storage;
        }

        private static Dictionary<string, Type> CommonReportColumns() => new Dictionary<string, Type>
        {
            { "guid", typeof(string) }, { "DisplayName", typeof(string) }, { "periodBegin", typeof(DateTime) }, { "periodEnd", typeof(DateTime) }
        };

        private static IEnumerable<DevPrmsGroupInfo> Flatten(IEnumerable<DevPrmsGroupInfo> groups)
        {
            foreach (var group in groups ?? Enumerable.Empty<DevPrmsGroupInfo>())
            {
                if (group.devPrmInfoArray == null || group is DevPrmInfo)
                    yield return group;
                foreach (var prm in Flatten(group.devPrmInfoArray))
                    yield return prm;
            }
        }

        /// <summary>
        /// Names of the status parameters (those that have statuses) the data handler the viewer reads through
        /// lists for the current device or group; null without a handler.
        /// </summary>
        public List<string> GetCommonStatusNameArray()
        {
            if (GetDataHandler() == null)
                return null;
            return Flatten(GetDevPrmsGroupInfoArray(Guid.Empty, DevPrmsType.PrmDev, ImagesSize.ml))
                .Where(p => p.hasStatuses && !string.IsNullOrEmpty(p.name)).Select(p => p.name).Distinct().ToList();
        }

        /// <summary>
        /// The parameters of the kind the data handler the viewer reads through lists for the current device or
        /// group: each name with the value type of its return type (object where it has none).
        /// </summary>
        public Dictionary<string, Type> GetParametersDictionary(AGInterfaces.IAutoGRAPHShell shell, DevPrmsType type)
        {
            var parameters = new Dictionary<string, Type>();
            foreach (var prm in Flatten(GetDevPrmsGroupInfoArray(Guid.Empty, type, ImagesSize.ml)))
            {
                if (string.IsNullOrEmpty(prm.name) || parameters.ContainsKey(prm.name))
                    continue;
                int index = (int)prm.returnType;
                parameters[prm.name] = index >= 0 && index < DevPrmInfo.returnTypes.Length && DevPrmInfo.returnTypes[index] != null
                    ? DevPrmInfo.returnTypes[index] : typeof(object);
            }
            return parameters;
        }
    }
}
