namespace AGInterfaces.ReportDynamicData
{
    /// <summary>
    /// The parameters (and sub-reports) a report reads, so that a calculation for it works out
    /// only those.
    /// </summary>
    public class NeedParamsForReport
    {
    }
}
