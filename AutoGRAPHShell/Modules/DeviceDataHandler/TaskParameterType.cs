namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>The kind of a parameter a task condition watches, and of the heading groups that list them.</summary>
    public enum TaskParameterType
    {
        GeoZones,
        Sensor,
        FlnaAndOtherValues,
        numeric,
        onoff,
        time
    }
}
