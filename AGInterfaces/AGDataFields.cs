namespace AGInterfaces
{
    /// <summary>
    /// One row of a classic data dataset (the device's records), filled by the device data handlers
    /// through AddClassicDataEntries2 and written by the reports and the DBF export. No caller reads
    /// a column by name, so the row declares none here.
    /// </summary>
    public class AGDataFields
    {
    }
}
