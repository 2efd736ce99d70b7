using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AGInterfaces;

namespace AutoGRAPHShell.Classes.ModuleProviders
{
    public abstract partial class ViewerProvider
    {
        /// <summary>Prefix of the names of the classic list datasets (DS_trip, ...): rows of AGListFields.</summary>
        private const string ClassicListPrefix = "DS_";

        /// <summary>
        /// The classic datasets of the devices over the period: with computeArrays the report of each device is
        /// computed through the data handler the viewer reads through (GetReportInfo), then, with fillLists, each
        /// classic list dataset gets the rows the handler makes of every device's arrays. A name that is no
        /// classic list gets null. tripsSeparate, shareTrips, exportTrackSettings and needPrmsVal belong to the
        /// report builder and are not used for the classic lists.
        /// </summary>
        public Tuple<object[], DataArrays[]> GetClassicDataLists(string[] dataSetNames, Guid[] deviceGuids, SourceType sourceType,
            ReportTimeSpan reportTimeSpan, SourceInfo sourceInfo, int tripsSeparate, object shareTrips, object exportTrackSettings,
            Guid[] slaveGuids, Guid[] areaGuids, IEnumerable<Guid> geoFenceGuids, IEnumerable<Guid> checkPointGuids,
            CancellationToken cancellationToken = default(CancellationToken), ReportProgress reportProgress = null,
            bool computeArrays = true, bool fillLists = true, bool onlyFinal = false, object needPrmsVal = null)
        {
            var devices = deviceGuids ?? new Guid[0];
            var arrays = devices.Distinct().ToDictionary(guid => guid, guid => new DataArrays());

            if (computeArrays && arrays.Count > 0)
            {
                var geoFences = geoFenceGuids?.Concat(checkPointGuids ?? Enumerable.Empty<Guid>()).Distinct().ToArray()
                    ?? checkPointGuids?.Distinct().ToArray();
                GetReportInfo(Guid.Empty, sourceType, new Dictionary<Guid, OnlineInfo>(), arrays, true, reportTimeSpan,
                    ImagesSize.TripImages, ImagesSize.TripHeaderMarkers, null, slaveGuids, geoFences, areaGuids,
                    cancellationToken, reportProgress, onlyFinal);
            }

            var dataArrays = devices.Select(guid => arrays[guid]).ToArray();
            var handler = GetDataHandler();
            var lists = new object[dataSetNames?.Length ?? 0];
            for (int i = 0; i < lists.Length; i++)
            {
                if (dataSetNames[i] == null || !dataSetNames[i].StartsWith(ClassicListPrefix, StringComparison.OrdinalIgnoreCase))
                    continue;

                var rows = new List<AGListFields>();
                if (fillLists && handler != null)
                {
                    foreach (var deviceArrays in dataArrays)
                    {
                        if (cancellationToken.IsCancellationRequested)
                            break;
                        ((AGInterfaces.UI.IDeviceDataHandler)handler.Module).AddClassicDataEntries2(
                            (AGInterfaces.UI.IAutoGRAPHShell)handler.CreateShellProvider(Shell), rows, DevPrmsType.DSG_CLASSIC, deviceArrays, null, -1);
                    }
                }
                lists[i] = rows;
            }

            return Tuple.Create(lists, dataArrays);
        }
    }
}
