namespace AGInterfaces
{
    /// <summary>
    /// A street segment a track passed, as the street report lists it.
    /// </summary>
    public class ReportStreetsMap
    {
        public string Name;
        public double Length;
    }
}
