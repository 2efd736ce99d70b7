using System.Collections.Generic;

namespace AGInterfaces.ReportDynamicData
{
    /// <summary>
    /// The parameters (and sub-reports) a report reads, so that a calculation for it works out
    /// only those.
    /// </summary>
    public class NeedParamsForReport
    {
        public HashSet<string> NeededPrmsNameForReport { get; }
        public HashSet<string> SubReports { get; }

        public NeedParamsForReport()
            : this(new HashSet<string>(), new HashSet<string>())
        {
        }

        public NeedParamsForReport(HashSet<string> @params, HashSet<string> subReports)
        {
            NeededPrmsNameForReport = @params ?? new HashSet<string>();
            SubReports = subReports ?? new HashSet<string>();
        }
    }
}
