namespace AutoGRAPHShell.Modules.TripsSelector
{
    /// <summary>
    /// What a trip sharer splits the trips by: an event of the device (engine, ignition, power, a checked value, a
    /// geofence entered or left, a new data file), a date, day or time of day, a sensor, counter, event or status
    /// condition, a geofence, or processed areas.
    /// </summary>
    public enum TripSharerType
    {
        EngineSwitchOff,
        EngineStart,
        IgnitionOn,
        IgnitionOff,
        ExternalPowerOn,
        ExternalPowerOff,
        VoltageCheck,
        LevelCheck,
        SensorCheck,
        GFStartStop,
        DowFileChange,
        DateTime,
        DayOfYear,
        DayOfMonth,
        DayOfWeek,
        TimeOfDay,
        Sensor,
        Counter,
        Event,
        Status,
        GeoFence,
        Areas,
        Area = Areas
    }
}
