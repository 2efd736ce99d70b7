namespace AGInterfaces
{
    /// <summary>
    /// Reports the progress of one computing stage of the device data handler, in percent.
    /// </summary>
    public delegate void ReportProgressPercent(int percentProgress);
}
