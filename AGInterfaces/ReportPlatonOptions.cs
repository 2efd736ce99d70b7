namespace AGInterfaces
{
    /// <summary>
    /// Options of the street report of the map module.
    /// </summary>
    public class ReportPlatonOptions
    {
        public bool IsReportPlaton;
        public object HandleVectorMap;
    }
}
