namespace AGInterfaces
{
    /// <summary>A trip over the loaded entries: its first and last entry, and its period as the trips' sharer gives it.</summary>
    public class TripRange
    {
        public int startPos;
        public int endPos;
        public ReportTimeSpan timeSpanBySharer;
    }
}
