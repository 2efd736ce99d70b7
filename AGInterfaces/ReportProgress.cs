namespace AGInterfaces
{
    /// <summary>
    /// Reports the progress of long work in percent, with an optional state.
    /// </summary>
    public delegate void ReportProgress(int percentProgress, object userState);
}
