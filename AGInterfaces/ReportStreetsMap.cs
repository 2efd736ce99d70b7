namespace AGInterfaces
{
    /// <summary>
    /// A street segment a track passed, as the street report lists it.
    /// </summary>
    public class ReportStreetsMap
    {
        public string Name;
        public double Length;
        /// <summary>The first and the last track point on the street.</summary>
        public int StartIndex;
        public int EndIndex;

        public ReportStreetsMap()
        {
        }

        public ReportStreetsMap(string name, int startIndex, int endIndex)
        {
            Name = name;
            StartIndex = startIndex;
            EndIndex = endIndex;
        }
    }
}
