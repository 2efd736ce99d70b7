namespace AGInterfaces
{
    /// <summary>
    /// Progress state of a processed-area calculation, reported through its ReportProgress.
    /// </summary>
    public class AreaProgressInfo
    {
    }
}
