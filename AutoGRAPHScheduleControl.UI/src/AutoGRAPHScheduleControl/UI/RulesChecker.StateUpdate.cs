using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using AGInterfaces;
using AGInterfaces.UI;
using IAutoGRAPHShell = AGInterfaces.UI.IAutoGRAPHShell;

namespace AutoGRAPHScheduleControl.UI
{
    public partial class RuleChecker
    {
        /// <summary>
        /// Checks the rules of each container against the trips of its device: the trips selector
        /// computes the device over the report span from the device data base, the parameter
        /// parmName gives per sample the geofence the device was in, its ranges are matched to the
        /// rules. Times of the span are universal; rules are judged up to the end of the span or
        /// now, whichever is earlier.
        /// </summary>
        private bool UpdateContainersStates(List<SCContainer> containers, string parmName, ReportTimeSpan reportSpan)
        {
            try
            {
                var trips = (AGInterfaces.UI.ITripsSelector)tripDatesModuleInfo.module;
                var tripsShell = (IAutoGRAPHShell)(object)tripDatesModuleInfo.shellProvider;
                DateTime endSampling = reportSpan.endDateTime.ToLocalTime();
                if (endSampling > DateTime.Now)
                    endSampling = DateTime.Now;

                for (int i = 0; i < containers.Count; i++)
                {
                    SCContainer container = containers[i];
                    SCRuleSimple[] rules = container.Rules.OfType<SCRuleSimple>().Concat(container.Rules.OfType<SCRuleBatch>().SelectMany(b => b.Rules)).ToArray();

                    (trips as ITripsSelectorComputing)?.StartComputing(tripsShell, container.IDDevice, radarDataBase, reportSpan);
                    while (trips.TripsSelectorIsBusy(tripsShell))
                        Thread.Sleep(20);

                    GraphArrays graph = trips.GetCurrentTripGraph(tripsShell, parmName, AbscissType.Time);
                    List<DateRange> ranges = graph == null || graph.ordinate == null ? new List<DateRange>() : graph.ordinate.GroupDateRanges(graph.udt);

                    CalculateSpans(rules, ranges, endSampling);
                    _onUpdateStateProgress?.Invoke(i + 1, containers.Count);
                }
                return true;
            }
            finally
            {
                InProgress = false;
            }
        }
    }
}

internal static partial class SourceRangeExtensions
{
    /// <summary>
    /// A sample's source identifier: a Guid, or its text; anything else (null included) is Guid.Empty.
    /// </summary>
    private static Guid ToSourceGuid(object value)
    {
        if (value is Guid guid)
            return guid;
        if (value is string text && Guid.TryParse(text, out guid))
            return guid;
        return Guid.Empty;
    }
}
